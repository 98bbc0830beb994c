/*
 * Loads a tab-separated table into one StrucCTblGateItemLevelUpConsume per Level, and can write
 * the rows back to the text file. LoadFromFile maps header names to column positions, parses each
 * data row and adds it through _AddItem, which fails the load on a repeated Level. Blank Level
 * cells and unknown columns are recorded during the load, so SaveToFile can write them back as
 * they were.
 */
namespace Tableload
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Text;

    public class CTblGateItemLevelUpConsume
    {
        #region 变量
        /// <summary>
        /// Holds one row per Level; a row with a blank Level cell is stored under key 0.
        /// </summary>
        public Dictionary<int, StrucCTblGateItemLevelUpConsume> m_hTblGateItemLevelUpConsume = new Dictionary<int, StrucCTblGateItemLevelUpConsume>();
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Keyed by the row object, since the class does not override equality. Each entry lists
        /// the positions of blank Level cells, which are saved blank instead of as "0".
        /// </summary>
        private Dictionary<StrucCTblGateItemLevelUpConsume, List<int>> spaceList = new Dictionary<StrucCTblGateItemLevelUpConsume, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGateItemLevelUpConsume, string[]> cellList = new Dictionary<StrucCTblGateItemLevelUpConsume, string[]>();
        /// <summary>
        /// The text file path is built from this path minus its first nine characters, "gamedata/".
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/gateitemlevelupconsume";
        /// <summary>
        /// Header names outside this list become NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string> {"Level","Consume",};
        #endregion

        #region Excel导出函数
        /// <summary>
        /// Unset until a LoadFromFile reads the file itself; SaveToFile skips the write while it is
        /// unset.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Preloaded bytes; the next LoadFromFile parses them and then clears them.
        /// </summary>
        private byte[] textBytes = null;
        /// <summary>
        /// Stores the bytes when they arrive, then passes m_strFile to the callback.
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
        /// Returns false when there are no bytes or on a repeated Level; rows added before the
        /// repeat stay in the map.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblGateItemLevelUpConsume.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            var asset_path = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, asset_path);
                // Worked example: path "E:/w/" gives
                // "E:/w/tbdata/table/gateitemlevelupconsume.txt".
                filePath = (path + asset_path.Substring(9)) + ".txt";
            }
            if (textBytes == null)
                return false;
            Stream stream = new MemoryStream(textBytes);
            StreamReader streamReader = new StreamReader(stream);
            // All lines are kept and empty ones are logged, so row numbers in messages count the
            // lines of the file.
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
            // The column names come from the second line, so the file needs at least two lines.
            string[] strs = oVecLines[1].Split('\t');
            if (strs.Length != keyList.Count)
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            uint i;
            for (i = 0u; i < strs.Length; i++)
            {
                var key = strs[i];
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
            // Data rows start at index 2; blank rows are skipped.
            for (i = 2u; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int) i].Trim()))
                    continue;
                var strs1 = oVecLines[(int) i].Split('\t');
                StrucCTblGateItemLevelUpConsume oTblStruct = new StrucCTblGateItemLevelUpConsume();
                int j = 0;
                int length = strs1.Length;
                while (j < length)
                {
                    var str = strs1[j];
                    // Cells past the header's columns are ignored.
                    if (j > anIndex.Count - 1) {} else
                        switch (anIndex[j])
                        {
                            case "Level":
                                if (str.Length > 0)
                                {
                                    // A bad number is logged and left at 0 without being marked
                                    // blank. A blank Level and a non-numeric Level in the same
                                    // file therefore both map to 0, and the second one fails as a
                                    // repeat.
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
                            case "Consume":
                                // Consume is stored as text, blank included.
                                if (strs.Length > j) oTblStruct.m_strConsume = str;
                                break;
                            case "NODEFINE":
                                // The whole row is kept, so each NODEFINE position can be written
                                // back.
                                cellList[oTblStruct] = strs1;
                                break;
                        }
                    j++;
                }
                // The parsed Level is the key.
                if (!_AddItem(oTblStruct.m_nLevel, oTblStruct))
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
        /// Writes the header lines as read, then one line per Level in the dictionary's enumeration
        /// order, to filePath in UTF-16.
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
            foreach (var the_item in m_hTblGateItemLevelUpConsume)
            {
                StrucCTblGateItemLevelUpConsume oTblStruct = the_item.Value;
                List<int> intList;
                var hasSpace = spaceList.TryGetValue(oTblStruct, out intList);
                for (int i = 0, length = anIndex.Count; i < length; i++)
                {
                    // With no grouping here, every cell that was blank on load is written blank,
                    // Level included.
                    if (hasSpace && intList.Contains(i))
                        sb.Append("");
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "Level":
                                sb.Append(oTblStruct.m_nLevel.ToString());
                                break;
                            case "Consume":
                                sb.Append(oTblStruct.m_strConsume.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The cell is left empty when the row kept no NODEFINE cells.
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
            // Resetting the attributes lets a read-only file be replaced.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            var streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            streamWriter.Write((object) sb);
            streamWriter.Close();
            streamWriter.Dispose();
        }
        #endregion

        #region 函数
        /// <summary>
        /// Returns null if no row has that Level.
        /// </summary>
        public StrucCTblGateItemLevelUpConsume Get(int nLevel)
        {
            if (m_hTblGateItemLevelUpConsume.ContainsKey(nLevel))
                return m_hTblGateItemLevelUpConsume[nLevel];
            return null;
        }
        public bool _AddItem(int nLevel, StrucCTblGateItemLevelUpConsume poItem)
        {
            if (null != Get(nLevel))
            {
                // The cast shows a negative Level as unsigned; for example, -1 is logged as
                // 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (uint) nLevel));
                return false;
            }
            m_hTblGateItemLevelUpConsume.Add(nLevel, poItem);
            return true;
        }
        #endregion
    }
}
