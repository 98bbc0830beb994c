using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Tableload;
 
namespace Tableload {
    public class CTblCollectionPoint {
        /// <summary>
        /// The loaders' "$area$" replacement leaves this path unchanged because it holds no such
        /// token. Building the disk path cuts the first nine characters, "gamedata/".
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/collection_point";

        public Dictionary<int, StrucCTblCollectionPoint> m_hTblCollectionPoint = new Dictionary<int, StrucCTblCollectionPoint>();

        /// <summary>
        /// Maps each column position to its header name, or to "NODEFINE" for headers not in
        /// keyList. It is rebuilt on every load and sets both how cells are parsed and the column
        /// count of the save.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Holds, per row object, the positions of integer cells that were blank in the file, so
        /// the save can write them back empty rather than as "0".
        /// </summary>
        private Dictionary<StrucCTblCollectionPoint, List<int>> spaceList = new Dictionary<StrucCTblCollectionPoint, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblCollectionPoint, string[]> cellList = new Dictionary<StrucCTblCollectionPoint, string[]>();
        public List<string> keyList = new List<string>() {"Quality", "FragNum", "Point", "Desc"};
        /// <summary>
        /// Set only when the text comes from disk: path, plus the name without its first nine
        /// characters, plus ".txt". For example, path "" gives "tbdata/table/collection_point.txt".
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Holds bytes waiting to be parsed. When it is set, LoadFromFile uses them instead of
        /// reading from disk, and it clears them once parsing ends.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Only starts an asynchronous bundle load and stores the bytes; nothing is parsed until
        /// LoadFromFile runs, so call that after the callback fires. The callback receives
        /// m_strFile, not the area-replaced name.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null) {
            string file = m_strFile.Replace("$area$",area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, delegate(byte[] bytes) {
                this.textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land") {
            // All state is cleared first, so a second load neither mixes with the previous rows
            // nor rejects them as duplicates.
            m_hTblCollectionPoint.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            this.oVecLines = new List<string>();

            string file = m_strFile.Replace("$area$",area);
            // When bytes were preloaded from a bundle, filePath is never set, so SaveToFile then
            // sees null and returns early.
            if (textBytes == null) {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }

            // With nothing preloaded and nothing found on disk, the table stays empty and false is
            // returned.
            if (textBytes == null) return false;

            Stream sm = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(sm);
                        
            //read title
            string line = reader.ReadLine();
            oVecLines.Add(line);

            while(line != null)
            {
                line = reader.ReadLine();
                
                // Whitespace-only rows are only logged; they stay in oVecLines but are not parsed.
                if (line!=null && String.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count+1));
                
                if (line != null)
                    oVecLines.Add(line);
            }
                        
            reader.Close();

            string[] line1Names = oVecLines[1].Split('\t');
                        
            // A column count that differs from keyList only logs a notice; loading carries on with
            // whichever columns match by name.
            if (line1Names.Length != keyList.Count) {
                LSLog.Log(LSLogTag.Editor, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (UInt32 i = 0; i < line1Names.Length; i++) {
                string key = line1Names[i];
                // Unknown headers map to "NODEFINE" so their cells are kept on load and written
                // back on save.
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

            // Data starts at index 2, and logged row numbers are i + 1, so index 2 is reported as
            // row 3.
            for (UInt32 i = 2; i < oVecLines.Count; i++) {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] items = oVecLines[(int)i].Split('\t');
                StrucCTblCollectionPoint poItem = new StrucCTblCollectionPoint();
                for (int j = 0; j < items.Length; j++) {
                    string item = items[j];
                    // Cells to the right of the last header are ignored.
                    if(j > anIndex.Count - 1) continue;
                    switch(anIndex[j]) {
                        case "Quality":
                            if (item.Length > 0) {
                                // On a failed parse TryParse leaves the field at 0. A cell such as
                                // "abc" is therefore logged, then saved later as "0" rather than
                                // as its original text.
                                if (!int.TryParse(item, out poItem.m_nQuality)) {
                                    if (!String.IsNullOrEmpty(item)) 
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nQuality");
                                }
                            } else {
                                // For a blank cell the field becomes 0 and this column position is
                                // added to the row's spaceList entry. For example, a blank Quality
                                // in column 0 records position 0, and the save leaves that cell
                                // empty.
                                poItem.m_nQuality = 0;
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
                        case "FragNum":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nFragNum)) {
                                    if (!String.IsNullOrEmpty(item)) 
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nFragNum");
                                }
                            } else {
                                poItem.m_nFragNum = 0;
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
                        case "Desc":
                            if (line1Names.Length > j) {
                                // Text cells are stored exactly as read, blank or not.
                                poItem.m_strDesc = item;
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row, not just this cell; the save picks each
                            // NODEFINE cell back out by its column position.
                            cellList[poItem] = items;
                            break;
                        default:
                            break;
                    }
                }
    
                // A repeated Quality aborts the load with false, leaving the rows added so far and
                // clearing textBytes.
                if (!this._AddItem(poItem.m_nQuality, poItem)) {
                    textBytes = null;
                    return false;
                }
            }
                        
            LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // With the bytes cleared, the next LoadFromFile reads from disk again unless another
            // preload has run in between.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the parsed rows, not from oVecLines. It copies the title and
        /// header lines, then writes one line per dictionary entry in enumeration order, each with
        /// anIndex.Count cells. Blank source lines are not written.
        /// </summary>
        public void SaveToFile() {
            if (String.IsNullOrEmpty(this.filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var item in this.m_hTblCollectionPoint) {
                StrucCTblCollectionPoint poItem = item.Value;
                List<int> laSpaceIndex;
                bool lbHaveSpaceIndex = this.spaceList.TryGetValue(poItem, out laSpaceIndex);
                for (int j = 0, jmax = this.anIndex.Count; j < jmax; j++) {
                    // A column recorded as blank at load comes out empty, so a blank cell does not
                    // turn into "0".
                    if (lbHaveSpaceIndex && laSpaceIndex.Contains(j)) {
                        sb.Append("");
                    } else {
                        switch (anIndex[j])
                        {
                            case "Quality":
                                sb.Append(poItem.m_nQuality.ToString());
                                break;
                            case "FragNum":
                                sb.Append(poItem.m_nFragNum.ToString());
                                break;
                            case "Point":
                                sb.Append(poItem.m_nPoint.ToString());
                                break;
                            case "Desc":
                                sb.Append(poItem.m_strDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The cell is written only if the row kept its cells and has one
                                // at this position; otherwise the column stays empty.
                                if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // Cells are tab-separated and each data row ends in "\r\n", while the two
                    // header lines end with AppendLine's Environment.NewLine.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else {
                        sb.Append("\r\n");
                    }
                }
            }
                        
            // Clears read-only or other attributes so the overwrite can succeed; skipped if the
            // file does not exist.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // Overwrites the whole file in UTF-16 (Encoding.Unicode), whatever encoding the source
            // used.
            StreamWriter output = new StreamWriter(this.filePath, false, Encoding.Unicode);
            output.Write(sb);
            output.Close();
            output.Dispose();
        }

        public StrucCTblCollectionPoint Get(int nQuality) {
            if (m_hTblCollectionPoint.ContainsKey(nQuality))
                return m_hTblCollectionPoint[nQuality];
            return null;
        }

        /// <summary>
        /// The log casts the key to UInt32, so a repeated Quality of -1 is reported as 4294967295.
        /// </summary>
        public bool _AddItem(int nQuality, StrucCTblCollectionPoint poItem) {
            if (this.Get(nQuality) != null) {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nQuality {1} repeat", m_strFile, (UInt32)nQuality));
                return false;
            }
            
            m_hTblCollectionPoint.Add(nQuality, poItem);
            return true;
        }
    }
}
