/*
 * Loads a tab-separated table of StrucCTblCollectionRelicLevel rows keyed by Level, and can save
 * it back as text. The bytes come either from PreLoadFileBundle's asynchronous callback or, if
 * none are pending, from disk, which also records the save path. LoadFromFile maps the header line
 * to column keys, parses each later non-blank row, and adds it through _AddItem, which refuses a
 * repeated Level. SaveToFile then writes the kept title and header lines plus one line per stored
 * row, restoring blank integer cells and unknown-column cells.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Tableload;
 
namespace Tableload {
    public class CTblCollectionRelicLevel {
        /// <summary>
        /// Holds no "$area$" token, so area does not change it; the disk path drops its first nine
        /// characters, "gamedata/".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/collection_relic_level";

        /// <summary>
        /// Rows are keyed by Level; a second row with the same Level makes the load fail.
        /// </summary>
        public Dictionary<int, StrucCTblCollectionRelicLevel> m_hTblCollectionRelicLevel = new Dictionary<int, StrucCTblCollectionRelicLevel>();

        /// <summary>
        /// Stores column position → header name, or "NODEFINE", and decides both how each cell is
        /// parsed and what the save writes in that position.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Records, per row object, the positions of blank Level or Point cells, so those cells are
        /// saved empty instead of "0".
        /// </summary>
        private Dictionary<StrucCTblCollectionRelicLevel, List<int>> spaceList = new Dictionary<StrucCTblCollectionRelicLevel, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblCollectionRelicLevel, string[]> cellList = new Dictionary<StrucCTblCollectionRelicLevel, string[]>();
        /// <summary>
        /// Holds the four recognised header names; column order comes from the file.
        /// </summary>
        public List<string> keyList = new List<string>() {"Level", "Point", "Reward", "Desc"};
        /// <summary>
        /// Set only by a disk read, e.g. path "" gives "tbdata/table/collection_relic_level.txt".
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        private byte[] textBytes;

        /// <summary>
        /// Only stores the bytes when the bundle load completes, then calls the callback with
        /// m_strFile; LoadFromFile must run afterwards to parse them.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null) {
            string file = m_strFile.Replace("$area$",area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, delegate(byte[] bytes) {
                this.textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land") {
            // Resets all parsed state, so reloading does not report the previous rows as repeats.
            m_hTblCollectionRelicLevel.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            this.oVecLines = new List<string>();

            string file = m_strFile.Replace("$area$",area);
            if (textBytes == null) {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }

            // Without a preload or disk data the method returns false and the table is empty.
            if (textBytes == null) return false;

            Stream sm = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(sm);
                        
            //read title
            string line = reader.ReadLine();
            oVecLines.Add(line);

            while(line != null)
            {
                line = reader.ReadLine();
                
                // Blank rows are logged and kept in oVecLines, but skipped as rows.
                if (line!=null && String.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count+1));
                
                // Every non-null line is kept, including blank ones.
                if (line != null)
                    oVecLines.Add(line);
            }
                        
            reader.Close();

            string[] line1Names = oVecLines[1].Split('\t');
                        
            // A header count that differs from keyList is only reported; loading continues.
            if (line1Names.Length != keyList.Count) {
                LSLog.Log(LSLogTag.Editor, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (UInt32 i = 0; i < line1Names.Length; i++) {
                string key = line1Names[i];
                // Unknown columns map to "NODEFINE"; their cells are kept on load and written back
                // on save.
                if (!keyList.Contains(key)) {
                    LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, line1Names[i]));
                    key = "NODEFINE";
                }
                if(anIndex.ContainsKey((int)i)) {
                    anIndex[(int)i] = key;
                } else {
                    anIndex.Add((int)i, key);
                }
            }

            // Data rows begin at index 2; a row at index 5 is logged as row 6.
            for (UInt32 i = 2; i < oVecLines.Count; i++) {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] items = oVecLines[(int)i].Split('\t');
                StrucCTblCollectionRelicLevel poItem = new StrucCTblCollectionRelicLevel();
                for (int j = 0; j < items.Length; j++) {
                    string item = items[j];
                    // Cells beyond the header count are dropped.
                    if(j > anIndex.Count - 1) continue;
                    switch(anIndex[j]) {
                        case "Level":
                            if (item.Length > 0) {
                                // A failed parse leaves m_nLevel at 0 and logs the row. The row is
                                // still added, so another row with Level 0 would then be reported
                                // as a repeat.
                                if (!int.TryParse(item, out poItem.m_nLevel)) {
                                    if (!String.IsNullOrEmpty(item)) 
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nLevel");
                                }
                            } else {
                                // Blank Level means key 0 plus a spaceList entry for column j. For
                                // example, a blank Level in column 0 is saved back empty while
                                // still stored under key 0.
                                poItem.m_nLevel = 0;
                                List<int> laSpaceIndex;
                                if(this.spaceList.TryGetValue(poItem, out laSpaceIndex)) {
                                    laSpaceIndex.Add(j);
                                } else {
                                    laSpaceIndex = new List<int>();
                                    laSpaceIndex.Add(j);
                                    this.spaceList.Add(poItem, laSpaceIndex);
                                }
                            }
                            break;
                        case "Point":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nPoint)) {
                                    if (!String.IsNullOrEmpty(item)) 
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nPoint");
                                }
                            } else {
                                poItem.m_nPoint = 0;
                                List<int> laSpaceIndex;
                                if(this.spaceList.TryGetValue(poItem, out laSpaceIndex)) {
                                    laSpaceIndex.Add(j);
                                } else {
                                    laSpaceIndex = new List<int>();
                                    laSpaceIndex.Add(j);
                                    this.spaceList.Add(poItem, laSpaceIndex);
                                }
                            }
                            break;
                        case "Reward":
                            if (line1Names.Length > j) {
                                // Reward and Desc keep the raw cell text, empty or not.
                                poItem.m_strReward = item;
                            }
                            break;
                        case "Desc":
                            if (line1Names.Length > j) {
                                poItem.m_strDesc = item;
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole row's cells; the save reads back only the positions
                            // mapped to NODEFINE.
                            cellList[poItem] = items;
                            break;
                        default:
                            break;
                    }
                }
    
                // A repeated Level aborts with false, keeping earlier rows and clearing textBytes.
                if (!this._AddItem(poItem.m_nLevel, poItem)) {
                    textBytes = null;
                    return false;
                }
            }
                        
            // The "cols" figure is keyList's count, not the header count.
            LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes makes the next load go back to disk unless a fresh preload
            // arrives.
            textBytes = null;
            return true;
        }

        public void SaveToFile() {
            if (string.IsNullOrEmpty(this.filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var item in this.m_hTblCollectionRelicLevel) {
                StrucCTblCollectionRelicLevel poItem = item.Value;
                List<int> laSpaceIndex;
                bool lbHaveSpaceIndex = this.spaceList.TryGetValue(poItem, out laSpaceIndex);
                for (int j = 0, jmax = this.anIndex.Count; j < jmax; j++) {
                    // Positions recorded as blank are written empty, so they do not turn into "0".
                    if (lbHaveSpaceIndex && laSpaceIndex.Contains(j)) {
                        sb.Append("");
                    } else {
                        switch (anIndex[j])
                        {
                            case "Level":
                                sb.Append(poItem.m_nLevel.ToString());
                                break;
                            case "Point":
                                sb.Append(poItem.m_nPoint.ToString());
                                break;
                            case "Reward":
                                // Reward and Desc start as "" in the constructor, so a row without
                                // those cells saves them empty.
                                sb.Append(poItem.m_strReward.ToString());
                                break;
                            case "Desc":
                                sb.Append(poItem.m_strDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the kept cell at this position, or nothing if the row had
                                // no cell there.
                                if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // Tabs go between cells, and "\r\n" ends each data row.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else {
                        sb.Append("\r\n");
                    }
                }
            }
                        
            // Clears read-only attributes before overwriting; skipped if the file is missing.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // Replaces the file completely, encoded as UTF-16 (Encoding.Unicode).
            StreamWriter output = new StreamWriter(this.filePath, false, Encoding.Unicode);
            output.Write(sb);
            output.Close();
            output.Dispose();
        }

        /// <summary>
        /// Returns null when no row has this Level.
        /// </summary>
        public StrucCTblCollectionRelicLevel Get(int nLevel) {
            if (m_hTblCollectionRelicLevel.ContainsKey(nLevel))
                return m_hTblCollectionRelicLevel[nLevel];
            return null;
        }

        public bool _AddItem(int nLevel, StrucCTblCollectionRelicLevel poItem) {
            if (this.Get(nLevel) != null) {
                // The UInt32 cast in the log shows a Level of -1 as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (UInt32)nLevel));
                return false;
            }

            m_hTblCollectionRelicLevel.Add(nLevel, poItem);
            return true;
        }
    }
}
