using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Tableload;
 
namespace Tableload {
    public class CTblCollectionRelic {
        /// <summary>
        /// This path contains no "$area$", so the area argument does not change it. Cutting the
        /// first nine characters removes "gamedata/" when the disk path is formed.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/collection_relic";

        /// <summary>
        /// Rows are keyed by ID; Quality is only a field here, so several relics may share one
        /// Quality.
        /// </summary>
        public Dictionary<int, StrucCTblCollectionRelic> m_hTblCollectionRelic = new Dictionary<int, StrucCTblCollectionRelic>();

        /// <summary>
        /// Stores column position → header name, or "NODEFINE". The file's header order, not
        /// keyList's order, decides which field each column fills and the order in which the save
        /// writes them.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Lists, per row, every integer column that was blank. For example, a row with empty ID
        /// (column 0) and empty Type (column 3) maps to [0, 3], and both are saved empty.
        /// </summary>
        private Dictionary<StrucCTblCollectionRelic, List<int>> spaceList = new Dictionary<StrucCTblCollectionRelic, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblCollectionRelic, string[]> cellList = new Dictionary<StrucCTblCollectionRelic, string[]>();
        /// <summary>
        /// Holds ten recognised names; the header is checked against it by count and membership
        /// only.
        /// </summary>
        public List<string> keyList = new List<string>() {"ID", "Name", "Aicon", "Type", "Quality", "Point", "Consume", "BaseAttr", "SpecialAttr", "Desc"};
        /// <summary>
        /// Assigned only by a disk read, e.g. path "" gives "tbdata/table/collection_relic.txt"; a
        /// bundle preload leaves it unchanged.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Holds pending bytes from a preload or a disk read, and is consumed and cleared by
        /// LoadFromFile.
        /// </summary>
        private byte[] textBytes;

        /// <summary>
        /// Stores the bytes when the asynchronous load finishes and passes m_strFile to the
        /// callback; parsing waits for a later LoadFromFile call.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null) {
            string file = m_strFile.Replace("$area$",area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(file, delegate(byte[] bytes) {
                this.textBytes = bytes;
                if (callback != null) callback(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land") {
            // The table and all side data are reset, so repeated loads start from an empty state.
            m_hTblCollectionRelic.Clear();
            spaceList.Clear();
            cellList.Clear();
            anIndex.Clear();
            this.oVecLines = new List<string>();

            string file = m_strFile.Replace("$area$",area);
            // After a bundle preload filePath stays null, so SaveToFile takes its early return.
            if (textBytes == null) {
                this.textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                filePath = path + file.Substring(9) + ".txt";
            }

            // When neither a preload nor the disk read yielded bytes, false is returned with the
            // table empty.
            if (textBytes == null) return false;

            Stream sm = new MemoryStream(textBytes);
            StreamReader reader = new StreamReader(sm);
                        
            //read title
            string line = reader.ReadLine();
            oVecLines.Add(line);

            // The null that ReadLine returns at end of data ends the loop and is not added.
            while(line != null)
            {
                line = reader.ReadLine();
                
                // Blank rows are logged and kept in oVecLines, but not parsed.
                if (line!=null && String.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, (oVecLines.Count+1));
                
                if (line != null)
                    oVecLines.Add(line);
            }
                        
            reader.Close();

            string[] line1Names = oVecLines[1].Split('\t');
                        
            // A column count that does not match keyList only logs; matching columns still load.
            if (line1Names.Length != keyList.Count) {
                LSLog.Log(LSLogTag.Editor, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (UInt32 i = 0; i < line1Names.Length; i++) {
                string key = line1Names[i];
                // Unmatched headers become "NODEFINE": kept on load, their cells written back on
                // save.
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

            // Starts at index 2, past the title and headers; errors report row i + 1.
            for (UInt32 i = 2; i < oVecLines.Count; i++) {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] items = oVecLines[(int)i].Split('\t');
                StrucCTblCollectionRelic poItem = new StrucCTblCollectionRelic();
                for (int j = 0; j < items.Length; j++) {
                    string item = items[j];
                    // Cells past the final header have no entry in anIndex and are skipped.
                    if(j > anIndex.Count - 1) continue;
                    switch(anIndex[j]) {
                        case "ID":
                            if (item.Length > 0) {
                                // If parsing fails the field stays 0 and the error is logged, so
                                // the save writes "0" in place of the bad text.
                                if (!int.TryParse(item, out poItem.m_nID)) {
                                    if (!String.IsNullOrEmpty(item)) 
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nID");
                                }
                            } else {
                                // A blank ID gives key 0, so two rows with blank IDs count as a
                                // repeat and stop the load.
                                poItem.m_nID = 0;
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
                        case "Name":
                            if (line1Names.Length > j) {
                                // String columns keep the raw cell text, even when it is empty.
                                poItem.m_strName = item;
                            }
                            break;
                        case "Aicon":
                            if (line1Names.Length > j) {
                                poItem.m_strAicon = item;
                            }
                            break;
                        case "Type":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nType)) {
                                    if (!String.IsNullOrEmpty(item)) 
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nType");
                                }
                            } else {
                                poItem.m_nType = 0;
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
                        case "Quality":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nQuality)) {
                                    if (!String.IsNullOrEmpty(item)) 
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, (i + 1), "nQuality");
                                }
                            } else {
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
                        case "Consume":
                            if (line1Names.Length > j) {
                                poItem.m_strConsume = item;
                            }
                            break;
                        case "BaseAttr":
                            if (line1Names.Length > j) {
                                poItem.m_strBaseAttr = item;
                            }
                            break;
                        case "SpecialAttr":
                            if (line1Names.Length > j) {
                                poItem.m_strSpecialAttr = item;
                            }
                            break;
                        case "Desc":
                            if (line1Names.Length > j) {
                                poItem.m_strDesc = item;
                            }
                            break;
                        case "NODEFINE":
                            // Every NODEFINE column on a row stores the same full array. With two
                            // unknown columns the array is stored twice, and each is later read
                            // back at its own position.
                            cellList[poItem] = items;
                            break;
                        default:
                            break;
                    }
                }
    
                // A duplicate ID stops the load with false; rows already added remain and
                // textBytes is cleared so a later load goes back to disk.
                if (!this._AddItem(poItem.m_nID, poItem)) {
                    textBytes = null;
                    return false;
                }
            }
                        
            // Reports keyList's size as the column count, not the number of headers read.
            LSLog.Log(LSLogTag.Editor, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing here means a later LoadFromFile reads the disk again unless a new preload
            // has supplied bytes.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Output lines come from m_hTblCollectionRelic in enumeration order, not from oVecLines.
        /// Every row gets exactly anIndex.Count cells, however many it had in the source.
        /// </summary>
        public void SaveToFile() {
            if (String.IsNullOrEmpty(this.filePath)) return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var item in this.m_hTblCollectionRelic) {
                StrucCTblCollectionRelic poItem = item.Value;
                List<int> laSpaceIndex;
                bool lbHaveSpaceIndex = this.spaceList.TryGetValue(poItem, out laSpaceIndex);
                for (int j = 0, jmax = this.anIndex.Count; j < jmax; j++) {
                    // Columns recorded as blank at load are written empty rather than as "0".
                    if (lbHaveSpaceIndex && laSpaceIndex.Contains(j)) {
                        sb.Append("");
                    } else {
                        switch (anIndex[j])
                        {
                            case "ID":
                                sb.Append(poItem.m_nID.ToString());
                                break;
                            case "Name":
                                // The constructor sets strings to "" and ints to 0. A source row
                                // shorter than the header therefore saves missing text columns as
                                // empty and missing integer columns as "0", since only blank cells
                                // that were present are in spaceList.
                                sb.Append(poItem.m_strName.ToString());
                                break;
                            case "Aicon":
                                sb.Append(poItem.m_strAicon.ToString());
                                break;
                            case "Type":
                                sb.Append(poItem.m_nType.ToString());
                                break;
                            case "Quality":
                                sb.Append(poItem.m_nQuality.ToString());
                                break;
                            case "Point":
                                sb.Append(poItem.m_nPoint.ToString());
                                break;
                            case "Consume":
                                sb.Append(poItem.m_strConsume.ToString());
                                break;
                            case "BaseAttr":
                                sb.Append(poItem.m_strBaseAttr.ToString());
                                break;
                            case "SpecialAttr":
                                sb.Append(poItem.m_strSpecialAttr.ToString());
                                break;
                            case "Desc":
                                sb.Append(poItem.m_strDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Writes the cell kept at this position, or nothing when the row
                                // had no such cell.
                                if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }
                    // Cells are joined by tabs, and each data row ends in "\r\n".
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else {
                        sb.Append("\r\n");
                    }
                }
            }
                        
            // Removes read-only attributes first; skipped when the file is missing.
            if (File.Exists(this.filePath)) File.SetAttributes(this.filePath, FileAttributes.Normal);
            // The existing file is replaced entirely and written as UTF-16 (Encoding.Unicode).
            StreamWriter output = new StreamWriter(this.filePath, false, Encoding.Unicode);
            output.Write(sb);
            output.Close();
            output.Dispose();
        }

        /// <summary>
        /// Returns null for an ID not in the table; _AddItem relies on this to detect repeats.
        /// </summary>
        public StrucCTblCollectionRelic Get(int nID) {
            if (m_hTblCollectionRelic.ContainsKey(nID))
                return m_hTblCollectionRelic[nID];
            return null;
        }

        public bool _AddItem(int nID, StrucCTblCollectionRelic poItem) {
            if (this.Get(nID) != null) {
                // Because the key is cast to UInt32 here, a repeated ID of -5 is logged as
                // 4294967291.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (UInt32)nID));
                return false;
            }

            m_hTblCollectionRelic.Add(nID, poItem);
            return true;
        }
    }
}
