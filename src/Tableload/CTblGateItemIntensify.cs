/*
 * Loads a tab-separated table into lists of StrucCTblGateItemIntensify rows grouped by an integer
 * ID, and can write the loaded rows back to a text file. PreLoadFileBundle can supply the bytes
 * ahead of time; otherwise LoadFromFile reads them itself and records where the file lives.
 * LoadFromFile maps each header name to a column position, parses each data row and passes it to
 * _AddItem. _AddItem either starts a new group for a new ID or appends a row with a blank ID to
 * the group of the last ID seen. SaveToFile rebuilds the text from the state the last LoadFromFile
 * left behind, including its records of blank cells and unknown columns.
 */
namespace Tableload
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Text;

    public class CTblGateItemIntensify
    {
        #region 变量
        /// <summary>
        /// Each ID maps to the rows that share it, in file order: first the row that carried the
        /// ID, then the rows after it whose ID cell was blank or parsed to 0, up to the next
        /// non-zero ID.
        /// </summary>
        public Dictionary<int, List<StrucCTblGateItemIntensify>> m_hTblGateItemIntensify = new Dictionary<int, List<StrucCTblGateItemIntensify>>();
        /// <summary>
        /// Maps each column position to a column name from the header line, with NODEFINE for names
        /// not in keyList; its count is the header's column count, which drives both parsing and
        /// saving.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Holds, for each row, the positions of integer cells that were blank in the file; those
        /// fields read as 0, but SaveToFile writes them back blank so an empty cell does not turn
        /// into "0".
        /// </summary>
        private Dictionary<StrucCTblGateItemIntensify, List<int>> spaceList = new Dictionary<StrucCTblGateItemIntensify, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblGateItemIntensify, string[]> cellList = new Dictionary<StrucCTblGateItemIntensify, string[]>();
        /// <summary>
        /// LoadFromFile drops the first nine characters of this path, the "gamedata/" prefix, when
        /// it builds the text file path.
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/gateitemintensify";
        /// <summary>
        /// Static, so it is shared by every instance; LoadFromFile resets it, so a file whose
        /// first row has a blank ID fails the load.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// The expected column names. A header whose column count differs from this list is only
        /// logged, and a header name missing from it is read as NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string> {"ID","Level","TeamBassAttr","TeamAddAttr","BaseAttr","AddAttr","BuffIntensifyAdd","BuffBaseDuration",};
        #endregion

        #region Excel导出函数
        /// <summary>
        /// Set only when LoadFromFile reads the bytes itself; SaveToFile writes to this path and
        /// does nothing while it is unset.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last loaded file: index 0 is kept only to be written back, index 1
        /// holds the column names, and data rows start at index 2.
        /// </summary>
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Bytes handed over by PreLoadFileBundle; the next LoadFromFile parses them and then sets
        /// this back to null.
        /// </summary>
        private byte[] textBytes = null;
        /// <summary>
        /// Stores the bytes once the asynchronous load finishes and then passes m_strFile to the
        /// callback. LoadFromFile uses these bytes only if the callback has run before LoadFromFile
        /// is called; otherwise it reads the file itself.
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
        /// Returns false when no bytes can be had or when _AddItem rejects a row; after a rejected
        /// row, the rows added before it stay in the map.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Both maps and anIndex are cleared.
            m_hTblGateItemIntensify.Clear();
            anIndex.Clear();
            // Resetting this keeps a continuation row from joining a group left over from an
            // earlier load.
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var asset_path = m_strFile.Replace("$area$", area);
            // Preloaded bytes take precedence; only when there are none is the file read here and
            // filePath recorded.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, asset_path);
                // Worked example: with path "D:/data/", Substring(9) turns the asset path into
                // "tbdata/table/gateitemintensify", giving
                // "D:/data/tbdata/table/gateitemintensify.txt".
                filePath = (path + asset_path.Substring(9)) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream stream = new MemoryStream(textBytes);
            StreamReader streamReader = new StreamReader(stream);
            // The first line is stored even if it is null, and the rest are added until ReadLine
            // returns null. Blank lines are logged with their 1-based row number but still stored,
            // so the indexes match the file; the row loop then skips them.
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
            // The file must have at least two lines, because the column names are read from index
            // 1.
            string[] strs = oVecLines[1].Split('\t');
            if (strs.Length != keyList.Count)
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            uint i;
            for (i = 0u; i < strs.Length; i++)
            {
                var key = strs[i];
                // Unknown columns map to NODEFINE, so a new column in the file is kept for the save
                // rather than read into the wrong field.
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
            // Data rows begin at index 2; i + 1 in the error messages is the 1-based line number
            // in the file.
            for (i = 2u; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                var strs1 = oVecLines[(int) i].Split('\t');
                StrucCTblGateItemIntensify oTblStruct = new StrucCTblGateItemIntensify();
                int j = 0;
                int length = strs1.Length;
                // Cells past the last header column are ignored. In a row with fewer cells than
                // the header, the missing fields keep the values the new object was given, and
                // nothing is recorded in spaceList for them.
                while (j < length)
                {
                    var str = strs1[j];
                    if (j > anIndex.Count - 1) {} else
                        switch (anIndex[j])
                        {
                            case "ID":
                                // A non-empty cell that fails to parse is logged and leaves the
                                // field at 0, since TryParse writes 0 on failure. Unlike a blank
                                // cell it is not recorded in spaceList, so it is saved back as
                                // "0".
                                if (str.Length > 0)
                                {
                                    if (!int.TryParse(str, out oTblStruct.m_nID))
                                        if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                                }
                                else
                                {
                                    // A blank ID becomes 0, which _AddItem treats as a
                                    // continuation of the previous ID's group.
                                    oTblStruct.m_nID = 0;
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
                            case "TeamBassAttr":
                                // String cells are taken as they are, blank included, with no
                                // spaceList entry, because a blank string is written back blank
                                // anyway.
                                if (strs.Length > j) oTblStruct.m_strTeamBassAttr = str;
                                break;
                            case "TeamAddAttr":
                                if (strs.Length > j) oTblStruct.m_strTeamAddAttr = str;
                                break;
                            case "BaseAttr":
                                if (strs.Length > j) oTblStruct.m_strBaseAttr = str;
                                break;
                            case "AddAttr":
                                if (strs.Length > j) oTblStruct.m_strAddAttr = str;
                                break;
                            case "BuffIntensifyAdd":
                                if (str.Length > 0)
                                {
                                    if (!int.TryParse(str, out oTblStruct.m_nBuffIntensifyAdd))
                                        if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuffIntensifyAdd");
                                }
                                else
                                {
                                    oTblStruct.m_nBuffIntensifyAdd = 0;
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
                            case "BuffBaseDuration":
                                if (str.Length > 0)
                                {
                                    if (!int.TryParse(str, out oTblStruct.m_nBuffBaseDuration))
                                        if (!string.IsNullOrEmpty(str)) LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBuffBaseDuration");
                                }
                                else
                                {
                                    oTblStruct.m_nBuffBaseDuration = 0;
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
                            case "NODEFINE":
                                // Stores the whole row, not just this cell, so SaveToFile can look
                                // up each NODEFINE column by its position; a row with several such
                                // columns stores the same array each time.
                                cellList[oTblStruct] = strs1;
                                break;
                        }
                    j++;
                }
                // Clearing the bytes on failure makes the next load read again instead of reusing
                // the same preloaded data.
                if (!_AddItem(oTblStruct.m_nID, oTblStruct))
                {
                    textBytes = null;
                    return false;
                }
            }
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Preloaded bytes are used only once; a later LoadFromFile without a new preload reads
            // the file itself.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the two stored header lines, then one line per row, with each ID's rows kept
        /// together and in the order they were added. The result overwrites filePath in UTF-16
        /// (Encoding.Unicode).
        /// </summary>
        public void SaveToFile()
        {
            // filePath is null, not empty, when only preloaded bytes were used, so this check skips
            // the save.
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // The first two lines are copied as read, so any header changes are kept.
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (var the_item in m_hTblGateItemIntensify)
            {
                for (int index = 0; index < the_item.Value.Count; index++) {
                    StrucCTblGateItemIntensify oTblStruct = the_item.Value[index];
                    List<int> intList;
                    var hasSpace = spaceList.TryGetValue(oTblStruct, out intList);
                    // Columns come from anIndex, so each saved row has the header's column count,
                    // not keyList's.
                    for (int i = 0, length = anIndex.Count; i < length; i++)
                    {
                        // A cell that was blank on load is written blank, except the first cell of
                        // a group's first row, which always goes through the switch.
                        if ((index != 0 || i != 0) && hasSpace && intList.Contains(i))
                            sb.Append("");
                        else
                        {
                            switch (anIndex[i])
                            {
                                case "ID":
                                    // Only a group's first row writes its ID; the rows after it
                                    // write it blank, so the next load attaches them to the same
                                    // group again. Worked example: rows loaded as 5, blank, blank
                                    // are saved as 5, blank, blank.
                                    if (index == 0)
                                        sb.Append(oTblStruct.m_nID.ToString());
                                    else
                                        sb.Append("");
                                    break;
                                case "Level":
                                    sb.Append(oTblStruct.m_nLevel.ToString());
                                    break;
                                case "TeamBassAttr":
                                    sb.Append(oTblStruct.m_strTeamBassAttr.ToString());
                                    break;
                                case "TeamAddAttr":
                                    sb.Append(oTblStruct.m_strTeamAddAttr.ToString());
                                    break;
                                case "BaseAttr":
                                    sb.Append(oTblStruct.m_strBaseAttr.ToString());
                                    break;
                                case "AddAttr":
                                    sb.Append(oTblStruct.m_strAddAttr.ToString());
                                    break;
                                case "BuffIntensifyAdd":
                                    sb.Append(oTblStruct.m_nBuffIntensifyAdd.ToString());
                                    break;
                                case "BuffBaseDuration":
                                    sb.Append(oTblStruct.m_nBuffBaseDuration.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    // Writes the row's original cell at this position if the row
                                    // kept any NODEFINE cells; otherwise the cell is left empty.
                                    if (cellList.TryGetValue(oTblStruct, out cells) && i < cells.Length) sb.Append(cells[i]);
                                    break;
                            }
                        }
                        // Cells are separated by tabs and each data row ends with "\r\n", while
                        // the two header lines end with AppendLine's newline.
                        if (i < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            // Resetting the attributes lets the writer overwrite a file marked read-only.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            streamWriter.Write((object) sb);
            streamWriter.Close();
            streamWriter.Dispose();
        }
        #endregion

        #region 函数
        /// <summary>
        /// Returns the rows stored for an ID, or null when no row had that ID.
        /// </summary>
        public List<StrucCTblGateItemIntensify> Get(int nID)
        {
            if (m_hTblGateItemIntensify.ContainsKey(nID))
                return m_hTblGateItemIntensify[nID];
            return null;
        }
        /// <summary>
        /// An nID of 0 means the row had no usable ID: the row takes m_nLastKey and joins that
        /// group, and the load fails if no row with an ID came before it. A non-zero ID that is
        /// already present fails as a repeat; otherwise it starts a new group and becomes
        /// m_nLastKey. Worked example: IDs 3, 0, 8, 0 give key 3 two rows and key 8 two rows; 3, 0,
        /// 3 fails on the second 3.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblGateItemIntensify poItem)
        {
            if (0 == nID)
            {
                nID = m_nLastKey;
                if (0 == nID)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nID = nID;
                // m_nLastKey is set only right after its list is added, so the group already
                // exists when a continuation row arrives in the same load.
                Get(nID).Add(poItem);
                return true;
            }
            if (null != Get(nID))
            {
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nID:{1} is repeated!", m_strFile, nID));
                return false;
            }
            List<StrucCTblGateItemIntensify> oTblGateItemIntensify = new List<StrucCTblGateItemIntensify>();
            oTblGateItemIntensify.Add(poItem);
            m_hTblGateItemIntensify.Add(nID, oTblGateItemIntensify);
            m_nLastKey = nID;
            return true;
        }
        #endregion
    }
}
