using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    public class CTblRunningWin
    {
        /// <summary>
        /// Resolved to a path by replacing $area$ with the area argument. This value contains no
        /// such token, so Replace leaves it as it is and the area makes no difference.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/running_win";
        
        /// <summary>
        /// Filled only through _AddItem, which refuses a second row with the same ID, so each key
        /// is unique.
        /// </summary>
        public Dictionary<int, StrucCTblRunningWin> m_hTblRunningWin = new Dictionary<int, StrucCTblRunningWin>();
		 //Cells
        private Dictionary<int, String> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions whose integer cell was empty in the text. Such
        /// fields load as 0, and the save writes these positions empty instead of "0".
        /// </summary>
        private Dictionary<StrucCTblRunningWin, List<int>> spaceList = new Dictionary<StrucCTblRunningWin, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblRunningWin, string[]> cellList = new Dictionary<StrucCTblRunningWin, string[]>();

        /// <summary>
        /// Only membership is checked against the header, so the text may order its columns freely
        /// and still load into the right fields.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            @"ID",
            @"ZhDesc",
            @"Desc",
            @"Type",
            @"Condition",
        };

        /// <summary>
        /// Set only when LoadFromFile reads the text itself. It is path plus the table name without
        /// its first nine characters ("gamedata/") plus ".txt", so an empty path gives
        /// "tbdata/table/running_win.txt". A load fed by preloaded bytes leaves it unchanged.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;

        // 异步预加载文件
        private byte[] textBytes;
        /// <summary>
        /// Only the area is used. The callback receives m_strFile rather than the resolved name,
        /// and the bytes wait in textBytes until the next LoadFromFile consumes and clears them.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land",Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            // 使用Helper的异步加载方法
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile,(bytes)=>{
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
            
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblRunningWin.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$",area);

            // Preloaded bytes take priority; only without them is the text read here and filePath
            // set.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                filePath = path + strFile.Substring(9) +".txt";
            }

            if(textBytes == null) return false;
            Stream sr = new MemoryStream(textBytes);
            
            // StreamReader detects a byte order mark and otherwise reads UTF-8, so the UTF-16 text
            // written by SaveToFile loads back correctly.
            StreamReader sl = new StreamReader(sr);
            var strLine = sl.ReadLine();
            oVecLines.Add(strLine); 
            while (strLine != null) 
            {
                strLine = sl.ReadLine();
                // Blank lines are logged but still kept, so the row numbers in later messages
                // match the file. The data-row loop skips a blank row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat($"File:{m_strFile} row:{oVecLines.Count + 1} is empty!");
                if (strLine != null) 
                    oVecLines.Add(strLine);
            }
            sl.Close();
            // read key cells
            var keyCellNames = oVecLines[1].Split('\t');
            // A count mismatch is only logged; loading goes on by name.
            if ( keyCellNames.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Load, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }
            for (uint i = 0; i < keyCellNames.Length; i++)
            {
                string oTempKeyName = keyCellNames[i];
                if (!keyList.Contains(oTempKeyName))
                {
                    LSLog.Log(LSLogTag.Load, $"Load File{m_strFile} has changed, , {keyCellNames[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
                    // Unknown columns map to NODEFINE. Their values are kept on load and
                    // written back on save, so edits in such columns survive.
                    oTempKeyName = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if(anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = oTempKeyName;
                }else
                {
                    anIndex.Add((int)i, oTempKeyName);
                }
            }

            // load data
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Error messages report i + 1 as the row, which is the 1-based line in the text,
                // because blank lines stay in oVecLines.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var items = oVecLines[(int)i].Split('\t');
                StrucCTblRunningWin poItem = new StrucCTblRunningWin();
                
                // A row shorter than the header leaves its later fields as the new object had
                // them, and those fields are not recorded as blank.
                for (int j = 0; j < items.Length; j++)
                {
                     string item = items[j];
                     if(j > anIndex.Count -1){
                        continue;
                     }
                     // If two header columns share a name, both set the same field and the later
                     // cell wins.
                     switch (anIndex[j])
                    {
                        case "ID":
                            if (item.Length > 0) {
                                // int.TryParse accepts surrounding spaces and a sign, so " -3 "
                                // gives -3. Text such as "2.5", or a value beyond int range,
                                // fails, leaves 0 and is logged, and the save then writes 0.
                                if (!int.TryParse(item, out poItem.m_nID)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nID"} is incorrect!");
                                }
                            }else
                            {
                                // An empty ID still gives the row key 0, so a second row with an
                                // empty ID fails as a duplicate.
                                poItem.m_nID = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> pos)){
                                    pos.Add(j);
                                }else{
                                    pos = new List<int>();
                                    pos.Add(j);
                                    spaceList.Add(poItem, pos);
                                }
                            }
                           break;
                        case "ZhDesc":
                            if (keyCellNames.Length > j) {
                                poItem.m_strZhDesc = item;
                            }
                           break;
                        case "Desc":
                            if (keyCellNames.Length > j) {
                                poItem.m_strDesc = item;
                            }
                           break;
                        case "Type":
                            if (keyCellNames.Length > j) {
                                poItem.m_strType = item;
                            }
                           break;
                        case "Condition":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nCondition)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nCondition"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nCondition = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> conditionPos)){
                                    conditionPos.Add(j);
                                }else{
                                    conditionPos = new List<int>();
                                    conditionPos.Add(j);
                                    spaceList.Add(poItem, conditionPos);
                                }
                            }
                           break;
                        case "NODEFINE":
                           // The whole row is stored rather than one cell, so the save can take
                           // the cell for each NODEFINE position by its index.
                           cellList[poItem] = items;
                           break;
                    }
                    
                }
                // A duplicate ID stops the load with false. Rows added before it stay in
                // m_hTblRunningWin until the next load clears them.
                if (!_AddItem(poItem.m_nID, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes both header lines and any blank lines; the column count is
            // keyList's, not the header's.
            LSLog.Log(LSLogTag.Load, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            if(string.IsNullOrEmpty(filePath))return;
            sb = new StringBuilder();
            // 保存文件头
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            // 保存索引头
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows come out in the dictionary's enumeration order, which Dictionary does not
            // promise to match the text order. Blank lines are not written back.
            foreach (KeyValuePair<int, StrucCTblRunningWin> itmeKv in m_hTblRunningWin)
            {
                var item = itmeKv.Value;
                List<int> pos ;
                bool bE = spaceList.TryGetValue(item, out pos);
                
                for (int j = 0,n = anIndex.Count; j < n; j++)
                {
                    // Example with five columns and an empty Condition cell: ID 7, ZhDesc a, Desc
                    // b and Type c are written as "7\ta\tb\tc\t\r\n", which keeps the empty last
                    // cell.
                    if(bE && pos.Contains(j))
                    {
                        sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }
                    switch (anIndex[j])
                    {
                        case "ID":
                                sb.Append(item.m_nID.ToString()); 
                           break;
                        case "ZhDesc":
                                sb.Append(item.m_strZhDesc.ToString()); 
                           break;
                        case "Desc":
                                sb.Append(item.m_strDesc.ToString()); 
                           break;
                        case "Type":
                                sb.Append(item.m_strType.ToString()); 
                           break;
                        case "Condition":
                                sb.Append(item.m_nCondition.ToString()); 
                           break;
                        case "NODEFINE":
                                string[] cells;
                                if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                           break;
                    }
                    
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
             // 设置文件为可写
            if (File.Exists(filePath)) File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // 保存文件到本地
            System.IO.StreamWriter file = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            // Encoding.Unicode writes UTF-16 little-endian, starting with a byte order mark, and
            // the false argument replaces any existing content.
            file.Write(sb);
            file.Close();
            file.Dispose();
        }
         public StrucCTblRunningWin Get(int nID)
        {
            // Returns null for an unknown ID rather than throwing; _AddItem relies on this to
            // detect duplicates.
            if (m_hTblRunningWin.ContainsKey(nID)) return m_hTblRunningWin[nID];
            return null;
        }

        public bool _AddItem(int nID, StrucCTblRunningWin poItem)
        {
            if (Get(nID) != null) {
                // The ID is cast to uint for the message, so -1 appears as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, ((uint)nID)));
                return false;
            }
            m_hTblRunningWin.Add(nID, poItem);
            return true;
        }
	}
};
