/*
 * Loads a tab-separated table into lists of StrucCTblGateItemLevelUpAttr rows keyed by ItemId, and
 * can write those rows back to the text file. A row whose ItemId cell is blank or 0 joins the list
 * of the most recent non-zero ItemId, so one key can hold several rows. LoadFromFile reads the
 * column positions from the header line and records blank integer cells and unknown columns.
 * SaveToFile uses those records to reproduce the file's layout.
 */
namespace Tableload
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Text;

    public class CTblGateItemLevelUpAttr
    {
        #region 变量
        /// <summary>
        /// Holds the rows for each ItemId in file order; only the first row of each list carried
        /// the ItemId in the file.
        /// </summary>
        public Dictionary<int, List<StrucCTblGateItemLevelUpAttr>> m_hTblGateItemLevelUpAttr = new Dictionary<int, List<StrucCTblGateItemLevelUpAttr>>();
        /// <summary>
        /// Maps each header position to its column name, or to NODEFINE for a name not in keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by the row object itself, since StrucCTblGateItemLevelUpAttr does not override
        /// equality. Each entry lists the positions of the row's ItemId or Level cells that were
        /// blank, and SaveToFile writes those back blank rather than as 0.
        /// </summary>
        private Dictionary<StrucCTblGateItemLevelUpAttr, List<int>> spaceList = new Dictionary<StrucCTblGateItemLevelUpAttr, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGateItemLevelUpAttr, string[]> cellList = new Dictionary<StrucCTblGateItemLevelUpAttr, string[]>();
        /// <summary>
        /// The text file path is built from this path minus its first nine characters, "gamedata/".
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/gateitemlevelupattr";
        /// <summary>
        /// Static, so it is shared by all instances; LoadFromFile resets it.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// A header with a different column count is only logged; loading continues.
        /// </summary>
        public List<string> keyList = new List<string> {"ItemId","Level","BaseAttr","AddAttr",};
        #endregion

        #region Excel导出函数
        /// <summary>
        /// Set only by a LoadFromFile that read the file itself; SaveToFile does nothing while it
        /// is unset.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Bytes from PreLoadFileBundle, which the next LoadFromFile consumes and clears.
        /// </summary>
        private byte[] textBytes = null;
        /// <summary>
        /// The callback receives m_strFile, not the asset path. LoadFromFile uses the stored bytes
        /// only if this callback has run before it.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            var asset_path = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(asset_path, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Fails when no bytes are available or when a row is rejected; rows added before a
        /// rejected row stay in the map.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblGateItemLevelUpAttr.Clear();
            anIndex.Clear();
            // Resetting this keeps a continuation row from joining a list left over from an
            // earlier load.
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var asset_path = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, asset_path);
                // Worked example: with path "C:/t/" this gives
                // "C:/t/tbdata/table/gateitemlevelupattr.txt".
                filePath = (path + asset_path.Substring(9)) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream stream = new MemoryStream(textBytes);
            StreamReader streamReader = new StreamReader(stream);
            // Empty lines are logged but kept, so the row numbers in messages match the lines of
            // the file.
            string line = streamReader.ReadLine();
            oVecLines.Add(line);
            while (line != null)
            {
                line = streamReader.ReadLine();
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null)
                    oVecLines.Add(line);
            }
            streamReader.Close();
            string[] strs = oVecLines[1].Split('\t');
            if (strs.Length != keyList.Count)
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            uint i;
            for (i = 0u; i < strs.Length; i++)
            {
                var key = strs[i];
                // An unknown header name becomes NODEFINE, so its cells are kept for the save
                // instead of being read into a field.
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strs[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int) i))
                    anIndex[(int) i] = key;
                else
                    anIndex.Add((int) i, key);
            }
            // Data starts at the third line; i + 1 is the 1-based line number used in error
            // messages.
            for (i = 2u; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                var strs1 = oVecLines[(int) i].Split('\t');
                StrucCTblGateItemLevelUpAttr oTblStruct = new StrucCTblGateItemLevelUpAttr();
                int j = 0;
                int length = strs1.Length;
                while (j < length)
                {
                    var str = strs1[j];
                    // Cells beyond the header's columns are dropped.
                    if (j > anIndex.Count - 1) {} else
                        switch (anIndex[j])
                        {
                            case "ItemId":
                                if (str.Length > 0)
                                {
                                    // On a parse failure the error is logged and the field is left
                                    // at 0. The cell is not marked blank, so it is saved as "0".
                                    if (!int.TryParse(str, out oTblStruct.m_nItemId))
                                        if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nItemId");
                                }
                                else
                                {
                                    // A blank ItemId is set to 0, which makes _AddItem append this
                                    // row to the last ItemId's list.
                                    oTblStruct.m_nItemId = 0;
                                    List<int> intList;
                                    if (spaceList.TryGetValue(oTblStruct, out intList))
                                        intList.Add(j);
                                    else
                                    {
                                        intList = new List<int>();
                                        intList.Add(j);
                                        spaceList.Add(oTblStruct, intList);
                                    }
                                }
                                break;
                            case "Level":
                                if (str.Length > 0)
                                {
                                    if (!int.TryParse(str, out oTblStruct.m_nLevel))
                                        if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                                }
                                else
                                {
                                    oTblStruct.m_nLevel = 0;
                                    List<int> intList;
                                    if (spaceList.TryGetValue(oTblStruct, out intList))
                                        intList.Add(j);
                                    else
                                    {
                                        intList = new List<int>();
                                        intList.Add(j);
                                        spaceList.Add(oTblStruct, intList);
                                    }
                                }
                                break;
                            case "BaseAttr":
                                // String cells are copied as they are; a blank one is saved back
                                // blank without a spaceList entry.
                                if (strs.Length > j) oTblStruct.m_strBaseAttr = str;
                                break;
                            case "AddAttr":
                                if (strs.Length > j) oTblStruct.m_strAddAttr = str;
                                break;
                            case "NODEFINE":
                                // The whole row array is kept, so the save can pick out each
                                // NODEFINE cell by its position.
                                cellList[oTblStruct] = strs1;
                                break;
                        }
                    j++;
                }
                // On failure the bytes are dropped, so a retry reads the file again.
                if (!_AddItem(oTblStruct.m_nItemId, oTblStruct))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two header lines as read, then one line per stored row with each ItemId's
        /// rows together, to filePath in UTF-16.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var the_item in m_hTblGateItemLevelUpAttr)
            {
                for (int index = 0; index < the_item.Value.Count; index++) {
                    StrucCTblGateItemLevelUpAttr oTblStruct = the_item.Value[index];
                    List<int> intList;
                    var hasSpace = spaceList.TryGetValue(oTblStruct, out intList);
                    for (int i = 0, length = anIndex.Count; i < length; i++)
                    {
                        // Cells that were blank on load stay blank, except the first cell of each
                        // ItemId's first row.
                        if ((index != 0 || i != 0) && hasSpace && intList.Contains(i))
                            sb.Append("");
                        else
                        {
                            switch (anIndex[i])
                            {
                                case "ItemId":
                                    // Rows after the first in a list are saved with a blank
                                    // ItemId, so a reload puts them back in the same list. Worked
                                    // example: rows 101/1, blank/2 and blank/3 load as three rows
                                    // under 101 and are saved the same way.
                                    if (index == 0)
                                        sb.Append(oTblStruct.m_nItemId.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "Level":
                                    sb.Append(oTblStruct.m_nLevel.ToString());
                                    break;
                                case "BaseAttr":
                                    sb.Append(oTblStruct.m_strBaseAttr.ToString());
                                    break;
                                case "AddAttr":
                                    sb.Append(oTblStruct.m_strAddAttr.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // The cell is left empty when the row kept no NODEFINE data.
                                    if (cellList.TryGetValue(oTblStruct, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
                            }
                        }
                        // Tabs separate the cells and CRLF ends the row.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Normal attributes let a read-only file be overwritten.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            streamWriter.Write((object) sb);
            streamWriter.Close();
            streamWriter.Dispose();
        }
        #endregion

        #region 函数
        /// <summary>
        /// Returns null for an ItemId that was not loaded.
        /// </summary>
        public List<StrucCTblGateItemLevelUpAttr> Get(int nItemId)
        {
            if (m_hTblGateItemLevelUpAttr.ContainsKey(nItemId))
                return m_hTblGateItemLevelUpAttr[nItemId];
            return null;
        }
        /// <summary>
        /// Worked example: ItemIds 101, 0, 0, 102 put three rows under 101 and one under 102, and
        /// each 0 is rewritten to 101 in its row. A first row of 0 fails the load, and so does 101
        /// appearing again after 102.
        /// </summary>
        public bool _AddItem(int nItemId, StrucCTblGateItemLevelUpAttr poItem)
        {
            if (0 == nItemId)
            {
                nItemId = m_nLastKey;
                if (0 == nItemId)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nItemId = nItemId;
                // The list exists because m_nLastKey is set only after its list is added.
                Get(nItemId).Add(poItem);
                return true;
            }
            if (null != Get(nItemId))
            {
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nItemId:{1} is repeated!", m_strFile, nItemId));
                return false;
            }
            List<StrucCTblGateItemLevelUpAttr> oTblGateItemLevelUpAttr = new List<StrucCTblGateItemLevelUpAttr>();
            oTblGateItemLevelUpAttr.Add(poItem);
            m_hTblGateItemLevelUpAttr.Add(nItemId, oTblGateItemLevelUpAttr);
            m_nLastKey = nItemId;
            return true;
        }
        #endregion
    }
}
