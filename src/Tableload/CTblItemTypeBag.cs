/*
 * Defines a record for one item bag row with a fixed binary layout, together with a loader that
 * reads the tab-separated table into a dictionary keyed by ID and can write it back. The record's
 * Deserialize and Serialize handle the fields in the same order, so data written by one reads back
 * with the other. PreLoadFileBundle may stage the bytes in textBytes; otherwise LoadFromFile reads
 * the file itself, maps header columns to known names or NODEFINE, and passes each parsed row to
 * _AddItem, which rejects a repeated ID. SaveToFile rebuilds the text from the loaded rows, using
 * spaceList and cellList to restore blank cells and unknown columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
    /// <summary>
    /// The explicit binary methods below do not depend on this attribute. They read and write the
    /// fields themselves.
    /// </summary>
    [Serializable]
    public class StrucCTblItemTypeBag
    {
        public int m_nID;                       // ID

        public int m_nBagId;                    // 背包类型id

        public string m_strTypeName;            // 背包名称

        public int m_nRedDot;                   // 红点提示

        public int m_nJumpScreen;               // 跳转页面

        /// <summary>
        /// Strings start empty rather than null. A row too short to reach the TypeName column
        /// therefore keeps "", and SaveToFile's ToString call on it works.
        /// </summary>
        public StrucCTblItemTypeBag()
        {
            m_nID = 0;
            m_nBagId = 0;
            m_strTypeName = "";
            m_nRedDot = 0;
            m_nJumpScreen = 0;
        }

        /// <summary>
        /// Reads an int, an int, a string, an int and an int, the same order Serialize writes them.
        /// If a field is reordered or added in only one of the two methods, every later field in
        /// the stream is read from the wrong bytes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_nBagId = br.ReadInt32();
            m_strTypeName = DataUtil.ReadString(br);
            m_nRedDot = br.ReadInt32();
            m_nJumpScreen = br.ReadInt32();
        }
        /// <summary>
        /// The write order must mirror Deserialize field for field.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            bw.Write(m_nBagId);
            DataUtil.Write(bw, m_strTypeName);
            bw.Write(m_nRedDot);
            bw.Write(m_nJumpScreen);
        }
    }

    // 物品类型背包表
    public class CTblItemTypeBag
    {
        /// <summary>
        /// Set only when LoadFromFile reads the text itself, not when preloaded bytes are used.
        /// SaveToFile returns without writing while it is empty.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last load, blank ones included, so an index plus one is the line
        /// number. SaveToFile reuses entries 0 and 1 as the header.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// One record per ID. Blank and unparsable IDs both become key 0, so only one such row can
        /// load.
        /// </summary>
        public Dictionary<int, StrucCTblItemTypeBag> m_hTblItemTypeBag = new Dictionary<int, StrucCTblItemTypeBag>();
        /// <summary>
        /// Bytes staged by PreLoadFileBundle. LoadFromFile nulls them whenever a parse returns, so
        /// they feed a single load.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// The path has no $area$ token, so the Replace calls leave it unchanged.
        /// </summary>
        public static string m_strFile = @"gamedata/tbdata/table/itemtypebag";
        /// <summary>
        /// Holds the text built by the last SaveToFile call.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Column position to key name from the second line, with NODEFINE for names that are not
        /// in keyList. Loading and saving both read columns through it.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the positions of its blank numeric cells. These make SaveToFile
        /// write a blank instead of 0.
        /// </summary>
        private Dictionary<StrucCTblItemTypeBag, List<int>> spaceList = new Dictionary<StrucCTblItemTypeBag, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblItemTypeBag, string[]> cellList = new Dictionary<StrucCTblItemTypeBag, string[]>();
        /// <summary>
        /// The column names this class parses. Their order in the file does not matter, because
        /// columns are matched by name.
        /// </summary>
        public List<string> keyList = new List<string>() { "ID", "BagId", "TypeName", "RedDot", "JumpScreen" };

        /// <summary>
        /// Fetches the table bytes asynchronously into textBytes and then calls back with
        /// m_strFile. A following LoadFromFile uses those bytes and skips LoadTableTxt, so filePath
        /// is not set by that load.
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
        /// Clears all table state, parses every data row and returns true only when each row was
        /// added. It returns false when no bytes are available or on a repeated ID; the records
        /// added before that row remain.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // 从文件中加载全部的配置信息
            m_hTblItemTypeBag.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string fileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                // Only this path sets filePath, because preloaded bytes carry no file location.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Dropping the first 9 characters removes "gamedata/". With an empty path, for
                // example, the target is "tbdata/table/itemtypebag.txt".
                filePath = (path + fileName.Substring(9) + ".txt");
            }

            if (textBytes == null)
                return false;

            Stream oFileStream = new MemoryStream(textBytes);
            // The default StreamReader reads UTF-8 but follows a byte order mark, so the UTF-16
            // file written by SaveToFile reads back.
            StreamReader oReader = new StreamReader(oFileStream);
            String strLine = oReader.ReadLine();
            // The first line is stored before the loop so that index 0 always matches the file's
            // first line.
            oVecLines.Add(strLine);

            while (strLine != null)
            {
                strLine = oReader.ReadLine();
                // Count + 1 is the 1-based number of the line just read. Blank lines are logged
                // but still stored so the numbering holds.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat(@"File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                if (strLine != null)
                    oVecLines.Add(strLine);
            }

            oReader.Close();

            // Only the second line names the columns. The first is carried for the save.
            string[] strVecExplane = oVecLines[1].Split('\t');  //取第2行
            // A mismatch in the column count is logged and loading continues.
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
                    // Unknown columns become NODEFINE, and their cells are kept for the save.
                    keyName = "NODEFINE";
                }
                // After the Clear above every index is new, so the Add branch is the one taken.
                if (anIndex.ContainsKey((int)index))
                {
                    anIndex[(int)index] = keyName;
                }
                else
                {
                    anIndex.Add((int)index, keyName);
                }
            }

            // Data starts at index 2, after the two header lines. Blank lines are skipped here.
            for (uint row = 2; row < oVecLines.Count; row++)//表格第3行开始才是数据
            {
                if (string.IsNullOrEmpty(oVecLines[(int)row].Trim()))
                    continue;
                String[] strLine2 = oVecLines[(int)row].Split('\t');
                StrucCTblItemTypeBag stItem = new StrucCTblItemTypeBag();

                for (int idx = 0, len = strLine2.Length; idx < len; idx++)
                {
                    String strCell = strLine2[idx];
                    // Cells beyond the header's column count are ignored and are not saved.
                    if (idx > anIndex.Count - 1)
                    {
                        continue;
                    }
                    switch (anIndex[idx])
                    {
                        case "ID":
                            if (strCell.Length > 0)
                            {
                                // On a failed parse the field ends as 0 and the 1-based line
                                // number is logged. "abc" in the ID column, for example, leaves
                                // key 0.
                                if (Int32.TryParse(strCell, out stItem.m_nID) == false)
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat(@"File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nID");
                                }
                            }
                            else
                            {
                                // A blank ID still becomes key 0 in _AddItem. Recording the column
                                // makes the save write that cell blank again instead of "0".
                                stItem.m_nID = 0;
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
                        case "BagId":
                            // The numeric columns below follow the same rule as ID: a bad value is
                            // logged and left 0, and a blank is remembered in spaceList.
                            if (strCell.Length > 0)
                            {
                                if (Int32.TryParse(strCell, out stItem.m_nBagId) == false)
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat(@"File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nBagId");
                                }
                            }
                            else
                            {
                                stItem.m_nBagId = 0;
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
                        case "TypeName":
                            if (strVecExplane.Length > idx)
                            {
                                // The text is copied as is, empty included, and no blank is
                                // recorded for it.
                                stItem.m_strTypeName = strCell;
                            }
                            break;
                        case "RedDot":
                            if (strCell.Length > 0)
                            {
                                if (Int32.TryParse(strCell, out stItem.m_nRedDot) == false)
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat(@"File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nRedDot");
                                }
                            }
                            else
                            {
                                stItem.m_nRedDot = 0;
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
                        case "JumpScreen":
                            if (strCell.Length > 0)
                            {
                                if (Int32.TryParse(strCell, out stItem.m_nJumpScreen) == false)
                                {
                                    if (!string.IsNullOrEmpty(strCell))
                                        LSLog.LogErrorFormat(@"File:{0} row:{1} column:{2} is incorrect!", m_strFile, row + 1, "nJumpScreen");
                                }
                            }
                            else
                            {
                                stItem.m_nJumpScreen = 0;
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
                        case "NODEFINE":
                            // The split row is stored once for the row. SaveToFile takes the cell
                            // at each NODEFINE position from it.
                            cellList[stItem] = strLine2;
                            break;
                        default:
                            break;
                    }
                }
                // Blank, unparsable and literal 0 IDs all pass key 0 here. The first such row is
                // accepted and the next is rejected as a repeat.
                if (!_AddItem(stItem.m_nID, stItem))
                {
                    // Dropping textBytes makes a retry read the file again instead of reusing
                    // preloaded bytes.
                    textBytes = null;
                    return false;
                }
            }
            // The line count logged includes the two header lines and any blank lines.
            LSLog.Log(LSLogTag.Common, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the loaded records back to filePath as UTF-16 text, replacing the file. It
        /// depends on a prior LoadFromFile for oVecLines and anIndex, and it returns early when
        /// filePath was never set.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // The header lines go out verbatim with Environment.NewLine, while each data row ends
            // with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // One line per record, in the dictionary's enumeration order.
            foreach (KeyValuePair<int, StrucCTblItemTypeBag> kv in m_hTblItemTypeBag)
            {
                StrucCTblItemTypeBag stItem = kv.Value;

                List<int> lstIndex;
                bool bHasSpace = spaceList.TryGetValue(stItem, out lstIndex);

                for (int i = 0, len = anIndex.Count; i < len; i++)
                {
                    // Every recorded blank is written blank, the ID column included.
                    if (bHasSpace
                        && lstIndex.Contains(i))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[i])
                        {
                            case "ID":
                                // Columns go out in the header's order, because anIndex is walked
                                // by position.
                                sb.Append(stItem.m_nID.ToString());
                                break;
                            case "BagId":
                                sb.Append(stItem.m_nBagId.ToString());
                                break;
                            case "TypeName":
                                sb.Append(stItem.m_strTypeName.ToString());
                                break;
                            case "RedDot":
                                sb.Append(stItem.m_nRedDot.ToString());
                                break;
                            case "JumpScreen":
                                sb.Append(stItem.m_nJumpScreen.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The cell from the saved row is written only when the row reached
                                // this column; otherwise the cell is left empty.
                                if (cellList.TryGetValue(stItem, out cells) && i < cells.Length) sb.Append(cells[i]);
                                break;
                            default:
                                break;
                        }
                    }
                    // A tab between columns and a line end after the last one give every row
                    // anIndex.Count cells.
                    if (i < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clearing the attributes removes a read-only flag that would make the writer below
            // fail to open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        //--------------------------------------------------
        public StrucCTblItemTypeBag Get(int nID)
        {
            // An unknown ID gives null. The stored record itself is returned, so edits to it show
            // up in a later SaveToFile.
            if (m_hTblItemTypeBag.ContainsKey(nID))
                return m_hTblItemTypeBag[nID];
            return null;
        }

        public Boolean _AddItem(int nID, StrucCTblItemTypeBag poItem)
        {
            // Checking before Add makes a repeated ID return false rather than letting
            // Dictionary.Add throw.
            if (Get(nID) != null)
            {   // 重复KEY则直接报错
                // The uint cast prints a negative ID in unsigned form; -1, for example, appears as
                // 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nID {1} repeat", m_strFile, (uint)nID));
                return false;
            }
            m_hTblItemTypeBag.Add(nID, poItem);
            return true;
        }
    };
}
