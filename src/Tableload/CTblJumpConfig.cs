/*
 * Defines a record for one jump entry with a fixed binary layout, together with a loader that
 * reads the tab-separated jump table into a dictionary keyed by JumpId and can write it back.
 * Deserialize and Serialize handle the fields in one shared order. LoadFromFile takes bytes staged
 * by PreLoadFileBundle or reads the file itself, maps header columns by name, parses each row and
 * adds it through _AddItem, which fails the load on a repeated JumpId. SaveToFile rebuilds the
 * text in header column order, restoring blank numeric cells and NODEFINE columns from spaceList
 * and cellList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
    /// <summary>
    /// The binary methods below read and write every field themselves and do not rely on this
    /// attribute.
    /// </summary>
    [Serializable]
    public class StrucCTblJumpConfig
    {
        public int m_nJumpId;                   // 跳转ID

        public int m_nJumpType;                 // 跳转类型

        public string m_strJumpParam;           // 跳转参数

        public int m_nJumpConditionType;        // 条件类型

        public string m_strJumpConditionParam;  // 条件参数

        public string m_strDesc;                // 跳转描述

        /// <summary>
        /// The three strings start as "" rather than null. Text columns missing from a short row
        /// therefore stay empty, and SaveToFile can call ToString on them.
        /// </summary>
        public StrucCTblJumpConfig()
        {
            m_nJumpId = 0;
            m_nJumpType = 0;
            m_strJumpParam = "";
            m_nJumpConditionType = 0;
            m_strJumpConditionParam = "";
            m_strDesc = "";
        }

        /// <summary>
        /// The layout is int, int, string, int, string, string, matching Serialize. Changing the
        /// order in only one of the two methods shifts every later field of the stream.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nJumpId = br.ReadInt32();
            m_nJumpType = br.ReadInt32();
            m_strJumpParam = DataUtil.ReadString(br);
            m_nJumpConditionType = br.ReadInt32();
            m_strJumpConditionParam = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
        }
        /// <summary>
        /// The write order must stay in step with Deserialize.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nJumpId);
            bw.Write(m_nJumpType);
            DataUtil.Write(bw, m_strJumpParam);
            bw.Write(m_nJumpConditionType);
            DataUtil.Write(bw, m_strJumpConditionParam);
            DataUtil.Write(bw, m_strDesc);
        }
    }

    /// <summary>
    /// Loads the jump table from text, holds one record per JumpId, and saves the loaded records
    /// back in the same column layout.
    /// </summary>
    public class CTblJumpConfig
    {
        /// <summary>
        /// Assigned only when LoadFromFile reads the text itself. SaveToFile returns without
        /// writing while it is empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// All lines of the last load, blank ones included; entries 0 and 1 become the saved
        /// header.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// One record per JumpId. A blank or unparsable JumpId becomes key 0, which only one row
        /// can hold.
        /// </summary>
        public Dictionary<int, StrucCTblJumpConfig> m_hTblJumpConfig = new Dictionary<int, StrucCTblJumpConfig>();
        /// <summary>
        /// Bytes staged by PreLoadFileBundle. They are cleared whenever a parse returns, so each
        /// preload serves one load.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Has no $area$ token, so the area argument leaves the name unchanged.
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/jumpconfig";
        /// <summary>
        /// Keeps the text of the last save.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Column position to key name, or NODEFINE for a header name outside keyList.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the positions of numeric cells that were blank, so that they are
        /// saved blank rather than as 0.
        /// </summary>
        private Dictionary<StrucCTblJumpConfig, List<int>> spaceList = new Dictionary<StrucCTblJumpConfig, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblJumpConfig, string[]> cellList = new Dictionary<StrucCTblJumpConfig, string[]>();
        /// <summary>
        /// The six column names this class parses. Columns are matched by name, so their order in
        /// the file may vary.
        /// </summary>
        public List<string> keyList = new List<string>() { "JumpId", "JumpType", "JumpParam", "JumpConditionType", "JumpConditionParam", "Desc" };

        /// <summary>
        /// Fetches the bytes asynchronously and keeps them in textBytes; the callback then gets
        /// m_strFile. A following LoadFromFile parses those bytes without setting filePath.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Clears all table state and returns true after every data row is added. It returns false
        /// when no bytes can be obtained or on a repeated JumpId, keeping the records added before
        /// that row.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // 从文件中加载全部的配置信息
            m_hTblJumpConfig.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string fileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                // Only this path sets filePath, so a preloaded load cannot be saved unless an
                // earlier load set it.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops "gamedata/". With path "out/", for example, the save goes to
                // "out/tbdata/table/jumpconfig.txt".
                filePath = (path + fileName.Substring(9) + ".txt");
            }

            if (textBytes == null)
                return false;

            Stream oFileStream = new MemoryStream(textBytes);
            // StreamReader defaults to UTF-8 but follows a byte order mark, which lets it read the
            // UTF-16 text that SaveToFile writes.
            StreamReader oReader = new StreamReader(oFileStream);
            String strLine = oReader.ReadLine();
            oVecLines.Add(strLine);

            while (strLine != null)
            {
                // Blank lines are logged under their 1-based number and kept, so list indexes stay
                // aligned with file lines.
                strLine = oReader.ReadLine();
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat(@"File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (strLine != null)
                    oVecLines.Add(strLine);
            }

            oReader.Close();

            // The second line carries the column names; the first is kept only for the save.
            string[] strVecExplane = oVecLines[1].Split('\t');  //取第2行
            // A differing column count is just logged.
            if (strVecExplane.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Common, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint index = 0; index < strVecExplane.Length; index++)
            {
                string keyName = strVecExplane[index];
                if (!keyList.Contains(keyName))
                {
                    LSLog.Log(LSLogTag.Common, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strVecExplane[index]));
                    // Unrecognised columns become NODEFINE so that their cells survive a save.
                    keyName = "NODEFINE";
                }
                // After the Clear above each index is new here, so the Add branch is the one
                // taken.
                if (anIndex.ContainsKey((int)index))
                {
                    anIndex[(int)index] = keyName;
                }
                else
                {
                    anIndex.Add((int)index, keyName);
                }
            }

            // Index 2 is the first data line. Blank lines are skipped without error at this point.
            for (uint row = 2; row < oVecLines.Count; row++)//表格第3行开始才是数据
            {
                if (string.IsNullOrEmpty(oVecLines[(int)row].Trim()))
                    continue;
                String[] strLine2 = oVecLines[(int)row].Split('\t');
                StrucCTblJumpConfig stItem = new StrucCTblJumpConfig();

                for (int idx = 0, len = strLine2.Length; idx < len; idx++)
                {
                    String strCell = strLine2[idx];
                    // Cells to the right of the last header column are ignored and lost on save.
                    if (idx > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[idx])
                    {
                        case "JumpId":
                            if (strCell.Length > 0)
                            {
                                // When the parse fails the field is left 0 and the line is logged,
                                // so "x1" in JumpId ends up as key 0.
                                if (Int32.TryParse(strCell, out stItem.m_nJumpId) == false)
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat(@"File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nJumpId");
                                }
                            }
                            else
                            {
                                // A blank JumpId gives key 0. Recording the column makes the save
                                // write it blank again.
                                stItem.m_nJumpId = 0;
                                List<int> lstIndex;
                                if (spaceList.TryGetValue(stItem, out lstIndex))
                                {
                                    lstIndex.Add(idx);
                                }
                                else
                                {
                                    lstIndex = new List<int>();
                                    lstIndex.Add(idx);
                                    spaceList.Add(stItem, lstIndex);
                                }

                            }
                            break;
                        case "JumpType":
                            // JumpType and JumpConditionType follow the JumpId rule: a bad value
                            // is logged and becomes 0, and a blank is recorded in spaceList.
                            if (strCell.Length > 0)
                            {
                                if (Int32.TryParse(strCell, out stItem.m_nJumpType) == false)
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat(@"File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nJumpType");
                                }
                            }
                            else
                            {
                                stItem.m_nJumpType = 0;
                                List<int> lstIndex;
                                if (spaceList.TryGetValue(stItem, out lstIndex))
                                {
                                    lstIndex.Add(idx);
                                }
                                else
                                {
                                    lstIndex = new List<int>();
                                    lstIndex.Add(idx);
                                    spaceList.Add(stItem, lstIndex);
                                }

                            }
                            break;
                        case "JumpParam":
                            // Text columns are stored as found, empty included, and no blank is
                            // recorded for them.
                            if (strVecExplane.Length > idx)
                            {
                                stItem.m_strJumpParam = strCell;
                            }
                            break;
                        case "JumpConditionType":
                            if (strCell.Length > 0)
                            {
                                if (Int32.TryParse(strCell, out stItem.m_nJumpConditionType) == false)
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat(@"File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nJumpConditionType");
                                }
                            }
                            else
                            {
                                stItem.m_nJumpConditionType = 0;
                                List<int> lstIndex;
                                if (spaceList.TryGetValue(stItem, out lstIndex))
                                {
                                    lstIndex.Add(idx);
                                }
                                else
                                {
                                    lstIndex = new List<int>();
                                    lstIndex.Add(idx);
                                    spaceList.Add(stItem, lstIndex);
                                }

                            }
                            break;
                        case "JumpConditionParam":
                            if (strVecExplane.Length > idx)
                            {
                                stItem.m_strJumpConditionParam = strCell;
                            }
                            break;
                        case "Desc":
                            if (strVecExplane.Length > idx)
                            {
                                stItem.m_strDesc = strCell;
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row once per row; SaveToFile reads each
                            // NODEFINE column's cell from it.
                            cellList[stItem] = strLine2;
                            break;
                        default:
                            break;
                    }
                }
                // Any JumpId of 0, whether blank, bad or literal, is accepted once and then
                // rejected as a repeat.
                if (!_AddItem(stItem.m_nJumpId, stItem))
                {
                    // Clearing textBytes forces a retry to read the file instead of reusing
                    // preloaded bytes.
                    textBytes = null;
                    return false;
                }
            }
            // The logged line count includes the two header lines and any blank lines.
            LSLog.Log(LSLogTag.Common, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the records back to filePath as UTF-16 text, replacing the file. It relies on the
        /// header lines and column map from the last LoadFromFile, and it returns at once if
        /// filePath was never set.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // Header lines are copied verbatim and end with Environment.NewLine, while data rows
            // end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // One line per record, in dictionary enumeration order.
            foreach (KeyValuePair<int, StrucCTblJumpConfig> kv in m_hTblJumpConfig)
            {
                StrucCTblJumpConfig stItem = kv.Value;

                List<int> lstIndex;
                bool bHasSpace = spaceList.TryGetValue(stItem, out lstIndex);

                for (int i = 0, len = anIndex.Count; i < len; i++)
                {
                    // A recorded blank column is written empty, whatever the record now holds for
                    // it.
                    if (bHasSpace
                        && lstIndex.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "JumpId":
                                sb.Append(stItem.m_nJumpId.ToString());
                                break;
                            case "JumpType":
                                sb.Append(stItem.m_nJumpType.ToString());
                                break;
                            case "JumpParam":
                                sb.Append(stItem.m_strJumpParam.ToString());
                                break;
                            case "JumpConditionType":
                                sb.Append(stItem.m_nJumpConditionType.ToString());
                                break;
                            case "JumpConditionParam":
                                sb.Append(stItem.m_strJumpConditionParam.ToString());
                                break;
                            case "Desc":
                                sb.Append(stItem.m_strDesc.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The saved cell is written only if the original row reached this
                                // column; otherwise the cell stays empty.
                                if (cellList.TryGetValue(stItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }
                    // Tabs between columns and a line end after the last keep every row at
                    // anIndex.Count cells.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clearing a read-only flag first lets the writer below open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        //--------------------------------------------------
        public StrucCTblJumpConfig Get(int nJumpId)
        {
            // An unknown JumpId gives null. The stored record itself is returned, so edits to it
            // are saved by SaveToFile.
            if (m_hTblJumpConfig.ContainsKey(nJumpId))
                return m_hTblJumpConfig[nJumpId];
            return null;
        }

        public Boolean _AddItem(int nJumpId, StrucCTblJumpConfig poItem)
        {
            // Checking first makes a repeated key return false instead of letting Dictionary.Add
            // throw.
            if (Get(nJumpId) != null)
            {   // 重复KEY则直接报错
                // The uint cast prints a negative JumpId unsigned; -2, for example, appears as
                // 4294967294.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nJumpId {1} repeat", m_strFile, (uint)nJumpId));
                return false;
            }
            m_hTblJumpConfig.Add(nJumpId, poItem);
            return true;
        }
    };
}
