using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
#if OTHER_VERSION
    // Another copy of StrucCTblBuddyTask (the row with Serialize/Deserialize in StrucCTblBuddyTask.cs is built).
    /// <summary>
    ///  凡人任务表 结构体
    /// </summary>
    [Serializable]
    public class StrucCTblBuddyTask
    {
        /// <summary>
        /// 格子ID 每个类型格子id_GridID
        /// </summary>
        public int m_nGridID;

        /// <summary>
        /// 凡人任务
        /// </summary>
        public int m_nTaskID;

        /// <summary>
        /// 最低等级 最低等级
        /// </summary>
        public int m_nMinLevel;

        /// <summary>
        /// 最高等级 最高等级
        /// </summary>
        public int m_nMaxLevel;

        /// <summary>
        /// 属性 权重
        /// </summary>
        public int m_nProp;

        /// <summary>
        ///  构造函数
        /// </summary>
        public StrucCTblBuddyTask()
        {
            m_nGridID = 0;
            m_nTaskID = 0;
            m_nMinLevel = 0;
            m_nMaxLevel = 0;
            m_nProp = 0;
        }
    };
#endif

    /// <summary>
    ///  凡人任务表 表格操作类
    /// </summary>
    public class CTblBuddyTask
    {
        #region "---表格名---"
        /// <summary>
        /// The "$area$" placeholder is replaced with the area argument before loading. This path
        /// has no placeholder, so the area value does not change the file name.
        /// </summary>
        public static String m_strFile = "gamedata/tbdata/table/buddytask"; /* xls Filename*/
        #endregion

        #region "---表格使用的变量---"
        /// <summary>
        /// Each GridID maps to a list of rows. A row whose GridID cell is blank joins the list of
        /// the last keyed row above it.
        /// </summary>
        public Dictionary<int, List<StrucCTblBuddyTask>> m_hTblBuddyTask = new System.Collections.Generic.Dictionary<int, List< StrucCTblBuddyTask > >( ); /* 保存纪录的哈希表 */
        /// <summary>
        /// Maps column position to column name, so cells are matched by header name rather than by
        /// position. A header not in keyList maps to "NODEFINE", and its cells are kept on load
        /// and written back on save.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>(); //下标对应的列名；当列为空时，放入NODEFINE
        /// <summary>
        /// This is static, so every CTblBuddyTask instance shares it. It is reset in
        /// LoadFromFile.
        /// </summary>
        public static int m_nLastKey = 0; /* 纪录最后一次处理的行的key值 */
        #endregion

        #region "---功能函数---"
        /// <summary>
        /// 预加载
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string filename = m_strFile.Replace("$area$", area);
            // The bytes are only stored here. LoadFromFile then uses them instead of reading from
            // disk, and in that case filePath stays unset.
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filename, delegate (byte[] bytes)
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        // 读取表格数据
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblBuddyTask.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string filename = m_strFile.Replace("$area$", area);

            // Bytes from PreLoadFileBundle take priority. filePath is set only on this disk path,
            // which is what later allows SaveToFile to write.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
                // Substring(9) drops the leading "gamedata/". For example,
                // "gamedata/tbdata/table/buddytask" becomes path + "tbdata/table/buddytask.txt".
                filePath = path + filename.Substring(9) + ".txt";
            }
            if (textBytes == null) return false;


            //根据utf-8的编码格式把bytes转换为string
            Stream stream = new MemoryStream(textBytes);
            StreamReader streamReader = new StreamReader(stream);
            // Line 0 is a remark line and line 1 holds the column names. Both are kept so
            // SaveToFile can write them back unchanged.
            string sLine = streamReader.ReadLine();
            oVecLines.Add(sLine);
            while (sLine != null)
            {
                sLine = streamReader.ReadLine();
                // A blank line is logged and kept, but skipped as a row. Count + 1 is the 1-based
                // row number it is about to take.
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!",
                         m_strFile, oVecLines.Count + 1);

                if (sLine != null)
                    oVecLines.Add(sLine);
            }
            streamReader.Close();

            //检查列名
            string[] colNames = oVecLines[1].Split('\t');
            // A column count that differs from keyList only logs. Loading continues and maps
            // columns by name.
            if (colNames.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.LockStep, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < colNames.Length; i++)
            {
                string key = colNames[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.LockStep, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, colNames[i]));
                    key = "NODEFINE";
                }

                // anIndex is cleared at the start of each load.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }

            }

            //Loop through the lines, starting at the third - The First line should be a header
            for (uint nLine = 2; nLine < oVecLines.Count; nLine++)
            {
                var strLine = oVecLines[(int)nLine];
                if (string.IsNullOrEmpty(strLine.Trim())) continue;
                var strDatas = strLine.Split('\t');

                StrucCTblBuddyTask poItem = new StrucCTblBuddyTask();

                for (int i = 0; i < strDatas.Length; i++)
                {
                    var str = strDatas[i];
                    // Cells beyond the header width have no column name and are skipped.
                    if (i > anIndex.Count - 1)
                        continue;
                    //跳过新增数据
                    switch (anIndex[i])
                    {
                        case "GridID":
                            // If TryParse fails, the out field is left at 0 and an error is
                            // logged, but the row is still added.
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nGridID))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, nLine + 1, ("nGridID"));
                                }
                            }
                            else
                            {
                                // A blank GridID is stored as 0, which _AddItem reads as "continue
                                // the previous group". The column index goes into spaceList so
                                // save can write the cell blank again.
                                poItem.m_nGridID = 0;
                                List<int> space;
                                // spaceList is keyed by row object. StrucCTblBuddyTask does not
                                // override Equals, so each row gets its own entry by reference.
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(i);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(i);
                                    spaceList.Add(poItem, space);
                                }
                            }

                            break;
                        case "TaskID":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nTaskID))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, nLine + 1, ("nTaskID"));
                                }
                            }
                            else
                            {
                                // The blank is recorded so save writes an empty cell, not "0". The
                                // same applies to the other numeric columns below.
                                poItem.m_nTaskID = 0;
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(i);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(i);
                                    spaceList.Add(poItem, space);
                                }
                            }

                            break;
                        case "MinLevel":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nMinLevel))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, nLine + 1, ("nMinLevel"));
                                }
                            }
                            else
                            {
                                poItem.m_nMinLevel = 0;
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(i);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(i);
                                    spaceList.Add(poItem, space);
                                }
                            }

                            break;
                        case "MaxLevel":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nMaxLevel))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, nLine + 1, ("nMaxLevel"));
                                }
                            }
                            else
                            {
                                poItem.m_nMaxLevel = 0;
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(i);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(i);
                                    spaceList.Add(poItem, space);
                                }
                            }

                            break;
                        case "Prop":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nProp))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, nLine + 1, ("nProp"));
                                }
                            }
                            else
                            {
                                poItem.m_nProp = 0;
                                List<int> space;
                                if (spaceList.TryGetValue(poItem, out space))
                                {
                                    space.Add(i);
                                }
                                else
                                {
                                    space = new List<int>();
                                    space.Add(i);
                                    spaceList.Add(poItem, space);
                                }
                            }

                            break;
                        case "NODEFINE":
                            cellList[poItem] = strDatas;
                            // Here continue skips to the next cell, the same effect as break.
                            continue;
                    }
                }


                // Rows are grouped by GridID. The first rejected row stops the load and returns
                // false, leaving the rows added so far in the table.
                if (_AddItem(poItem.m_nGridID, poItem) == false)
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.LockStep,
                string.Format("Load File{0} ok, {1} lines, {2} cols",
                    m_strFile, oVecLines.Count, keyList.Count));

            // The bytes are cleared so the next LoadFromFile reads fresh data instead of reusing
            // this buffer.
            textBytes = null;
            return true;
        }
        public void SaveToFile()
        {
            // Nothing is written when the table came from PreLoadFileBundle, because filePath was
            // never set in that case.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();

            sb.Append(oVecLines[0]); //备注
            sb.AppendLine();
            sb.Append(oVecLines[1]); //列名
            sb.AppendLine();
            foreach (KeyValuePair<int, List<StrucCTblBuddyTask>> kv in m_hTblBuddyTask)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    StrucCTblBuddyTask poItem = kv.Value[i];

                    List<int> space;
                    bool bContainsKey = spaceList.TryGetValue(poItem, out space);
                    // Every row is written with anIndex.Count cells, including NODEFINE columns,
                    // so column positions match the saved header.
                    for (int j = 0, len = anIndex.Count; j < len; j++)
                    {
                        // The first row of a group always writes its key cell, even if it was
                        // blank on load. That is where later rows take their GridID from.
                        if (!(i == 0 && j == 0) && bContainsKey && space.Contains(j))
                        {
                            sb.Append("");
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "GridID":
                                    //第一行不为空；第二行开始才可以写入空字符串，代表分组格子沿用上一个格子的值
                                    if (i == 0)
                                    {
                                        sb.Append(poItem.m_nGridID.ToString());
                                        break;

                                    }

                                    sb.Append("");
                                    break;
                                case "TaskID":
                                    sb.Append(poItem.m_nTaskID.ToString());
                                    break;
                                case "MinLevel":
                                    sb.Append(poItem.m_nMinLevel.ToString());
                                    break;
                                case "MaxLevel":
                                    sb.Append(poItem.m_nMaxLevel.ToString());
                                    break;
                                case "Prop":
                                    sb.Append(poItem.m_nProp.ToString());
                                    break;
                                case "NODEFINE":
                                    string[] cells;
                                    if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;
                            }
                        }

                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                        {
                            // "\r\n" is used here while the header lines use AppendLine. Both
                            // produce CRLF on Windows.
                            sb.Append("\r\n");
                        }
                    }
                }
            }

            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is written as UTF-16 with a byte-order mark. StreamReader's default BOM
            // detection reads it back on the next load.
            StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            streamWriter.Write(sb);
            streamWriter.Close();
            streamWriter.Dispose();
        }
        /// <summary>
        /// 得到表格数据
        /// </summary>
        /// <param name="nGridID"></param>
        /// <returns></returns>
        public List<StrucCTblBuddyTask> Get(int nGridID)
        {
            // Returns null for an unknown GridID. Otherwise it returns the live group list, which
            // callers can mutate.
            if (m_hTblBuddyTask.ContainsKey(nGridID))
                return m_hTblBuddyTask[nGridID];

            return null;
        }


        /// <summary>
        /// 增加一条表格数据
        /// </summary>
        /// <param name="nGridID">编号</param>
        /// <param name="poItem">数据</param>
        public bool _AddItem(int nGridID, StrucCTblBuddyTask poItem)
        {
            // Key 0 means the GridID cell was blank or unparsable. The row is attached to the
            // group of the last keyed row.
            if (nGridID == 0)
            {
                nGridID = m_nLastKey;
                // A blank key on the first data row has no group to join, so the load fails.
                if (nGridID == 0)
                {
                    LSLog.LogErrorFormat(string.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                // The resolved key is written into the row, so every row in a group reports the
                // same GridID.
                poItem.m_nGridID = nGridID;
                List<StrucCTblBuddyTask> GetList = Get(nGridID);
                GetList.Add(poItem);
                return true;
            }

            // A non-zero GridID may start only one group. Repeating it fails the load.
            if (null != Get(nGridID))
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nGridID:{1} is repeated!", m_strFile, nGridID));
                return false;
            }

            List<StrucCTblBuddyTask> aList = new List<StrucCTblBuddyTask>();
            aList.Add(poItem);
            m_hTblBuddyTask.Add(nGridID, aList);
            // Only rows with a non-zero key update m_nLastKey. Blank-key rows keep the group open.
            m_nLastKey = nGridID;
            return true;
        }
        #endregion
        /// <summary>
        /// This is the expected header set. Header names outside this list become NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>() { "GridID", "TaskID", "MinLevel", "MaxLevel", "Prop" };
        string filePath;
        List<string> oVecLines = null;
        /// <summary>
        /// Holds the column indexes of cells that were blank on load, per row object. It is cleared
        /// at the start of each load.
        /// </summary>
        Dictionary<StrucCTblBuddyTask, List<int>> spaceList = new Dictionary<StrucCTblBuddyTask, List<int>>(); //空白的单元格
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblBuddyTask, string[]> cellList = new Dictionary<StrucCTblBuddyTask, string[]>();
        public StringBuilder sb;

        byte[] textBytes;
    };
}
