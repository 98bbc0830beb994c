/*
 * Loads a tab-separated text table of task descriptions into a dictionary keyed by TaskID, and can
 * write it back in the same layout. PreLoadFileBundle may store the file bytes ahead of time, and
 * LoadFromFile uses those bytes if present; otherwise it reads from disk and records filePath,
 * which SaveToFile requires. Header names on the second line are matched against keyList into
 * anIndex. Cells of unknown columns are kept in cellList, and blank numeric cells are kept in
 * spaceList, so a save reproduces them. The row class also has binary Serialize and Deserialize
 * methods that use the same field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
    /// <summary>
    ///  凡人任务_任务内容 结构体
    /// </summary>
    [Serializable]
    public class StrucCTblBuddyTaskDesc
    {
        /// <summary>
        /// 任务ID 类型ID
        /// </summary>
        public int m_nTaskID;

        /// <summary>
        /// 标题
        /// </summary>
        public string m_strName;

        /// <summary>
        /// 描述
        /// </summary>
        public string m_strDesc;

        /// <summary>
        /// 类型
        /// </summary>
        public int m_nType;

        /// <summary>
        /// 所需凡人数量 1个 2个
        /// </summary>
        public int m_nBuddyCount;

        /// <summary>
        /// 开启条件 条件编号 职业 种族 门派 上层条件
        /// </summary>
        public string m_strCondition;

        /// <summary>
        /// 派遣时间 分钟
        /// </summary>
        public int m_nConsumeTime;

        /// <summary>
        /// 任务奖励 类似 2#int#1000,2#int#2000 前 属性iD 后 数量
        /// </summary>
        public string m_strReward;

        /// <summary>
        /// 最高星数 产出星级上限
        /// </summary>
        public int m_nStarLevel;

        /// <summary>
        ///  构造函数
        /// </summary>
        public StrucCTblBuddyTaskDesc()
        {
            // A row with fewer cells than the header keeps these defaults for the missing columns.
            // The save then writes "0" or an empty string for them, because spaceList records only
            // cells that exist and are empty.
            m_nTaskID = 0;
            m_strName = "";
            m_strDesc = "";
            m_nType = 0;
            m_nBuddyCount = 0;
            m_strCondition = "";
            m_nConsumeTime = 0;
            m_strReward = "";
            m_nStarLevel = 0;
        }
        /// <summary>
        /// The stream must hold the fields in exactly the order Serialize writes them below. Four
        /// integers and four strings are interleaved, so a change in either method must be mirrored
        /// in the other.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nTaskID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
            m_nBuddyCount = br.ReadInt32();
            m_strCondition = DataUtil.ReadString(br);
            m_nConsumeTime = br.ReadInt32();
            m_strReward = DataUtil.ReadString(br);
            m_nStarLevel = br.ReadInt32();
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nTaskID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strDesc);
            bw.Write(m_nType);
            bw.Write(m_nBuddyCount);
            DataUtil.Write(bw, m_strCondition);
            bw.Write(m_nConsumeTime);
            DataUtil.Write(bw, m_strReward);
            bw.Write(m_nStarLevel);

        }
    };

    /// <summary>
    ///  凡人任务_任务内容 表格操作类
    /// </summary>
    public class CTblBuddyTaskDesc
    {
        #region "---表格名---"
        /// <summary>
        /// The "$area$" replacement leaves this path unchanged because it has no placeholder. The
        /// first nine characters are dropped when the disk path is built, so the path must keep its
        /// leading "gamedata/".
        /// </summary>
        public static String m_strFile = "gamedata/tbdata/table/buddytask_desc"; /* xls Filename*/
        #endregion

        #region "---表格使用的变量---"
        /// <summary>
        /// Holds one row per TaskID. A repeated TaskID stops the load in _AddItem.
        /// </summary>
        public Dictionary<int, StrucCTblBuddyTaskDesc> m_hTblBuddyTaskDesc = new System.Collections.Generic.Dictionary<int, StrucCTblBuddyTaskDesc>( ); /* 保存纪录的哈希表 */
        /// <summary>
        /// Maps column position to header name. Unknown headers become "NODEFINE", whose cells are kept
        /// on load and written back on save.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>(); //下标对应的列名；当列为空时，放入NODEFINE
        #endregion

        #region "---功能函数---"
        /// <summary>
        /// 预加载
        /// </summary>
        /// <param name="path"></param>
        /// <param name="area"></param>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // The callback receives m_strFile itself, not the replaced filename.
            string filename = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(filename, delegate (byte[] bytes)
            {
                // These bytes stay stored until the next LoadFromFile consumes and clears them.
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        // 读取表格数据
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All per-load state is reset, so a reload never mixes rows, blank-cell records or
            // extra cells from an earlier file.
            m_hTblBuddyTaskDesc.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string filename = m_strFile.Replace("$area$", area);
            // Bytes from PreLoadFileBundle take priority. Only this disk branch sets filePath.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filename);
                // For example, "gamedata/tbdata/table/buddytask_desc" with path "D:/x/" becomes
                // "D:/x/tbdata/table/buddytask_desc.txt".
                filePath = path + filename.Substring(9) + ".txt";
            }
            // With no bytes from either source, the load fails and leaves the table empty, because
            // it was cleared above.
            if (textBytes == null) return false;


            //根据utf-8的编码格式把bytes转换为string
            Stream stream = new MemoryStream(textBytes);
            // StreamReader detects a byte-order mark and otherwise reads UTF-8. This lets it read
            // both UTF-8 input and the UTF-16 file that SaveToFile writes.
            StreamReader streamReader = new StreamReader(stream);
            // The first line is the remark line and is kept in oVecLines[0]. The header is
            // expected in oVecLines[1].
            string sLine = streamReader.ReadLine();
            oVecLines.Add(sLine);
            while (sLine != null)
            {
                // Whitespace-only lines are logged with the 1-based row number they are about to
                // take.
                sLine = streamReader.ReadLine();
                // Whitespace-only lines are logged with their 1-based row number but still kept.
                // They are then skipped as rows.
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!",
                         m_strFile, oVecLines.Count + 1);

                // Blank lines are still stored, so each oVecLines index matches the file row and
                // nLine + 1 below is the 1-based row in error messages.
                if (sLine != null)
                    oVecLines.Add(sLine);
            }
            streamReader.Close();


            //检查列名
            string[] colNames = oVecLines[1].Split('\t');
            // A header count that differs from keyList only logs. Columns are still matched by
            // name, so a reordered or extended header loads correctly.
            if (colNames.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.LockStep, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            // Each header position gets a name. For example, "TaskID\tName\tNote" maps 0 to
            // TaskID, 1 to Name and 2 to NODEFINE.
            for (uint i = 0; i < colNames.Length; i++)
            {
                string key = colNames[i];
                // The match is exact and case-sensitive, so "taskid" would be treated as an
                // unknown column.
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
                // Blank lines are skipped here, and SaveToFile does not write them back.
                if (string.IsNullOrEmpty(strLine.Trim())) continue;
                var strDatas = strLine.Split('\t');

                StrucCTblBuddyTaskDesc poItem = new StrucCTblBuddyTaskDesc();

                for (int i = 0; i < strDatas.Length; i++)
                {
                    var str = strDatas[i];
                    // Cells past the header width have no column name and are ignored.
                    if (i > anIndex.Count - 1)
                        continue;
                    //跳过新增数据
                    switch (anIndex[i])
                    {
                        case "TaskID":
                            // If a non-empty cell fails to parse, such as "12a", the error is
                            // logged and TryParse leaves the field at 0. The row is still added
                            // under whatever TaskID it ends with.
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
                                // The column index is recorded against this row object so the save
                                // writes an empty cell here instead of "0". The row class does not
                                // override Equals, so each row object is its own dictionary key.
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
                        // Text columns keep the cell exactly as split, including an empty string.
                        // They are not recorded in spaceList, because saving writes the same empty
                        // string anyway.
                        case "Name":
                            //有新增
                            if (colNames.Length > i)
                            {
                                {
                                    poItem.m_strName = str;
                                }
                            }
                            
                            break;
                        case "Desc":
                            //有新增
                            if (colNames.Length > i)
                            {
                                {
                                    poItem.m_strDesc = str;
                                }

                            }
                            
                            break;
                        case "Type":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nType))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, nLine + 1, ("nType"));
                                }
                            }
                            else
                            {
                                poItem.m_nType = 0;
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
                        case "BuddyCount":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nBuddyCount))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, nLine + 1, ("nBuddyCount"));
                                }
                            }
                            else
                            {
                                poItem.m_nBuddyCount = 0;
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
                        // Condition text is stored raw; nothing here parses its parts.
                        case "Condition":
                            //有新增
                            if (colNames.Length > i)
                            {
                                {
                                    poItem.m_strCondition = str;
                                }

                            }
                            
                            break;
                        case "ConsumeTime":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nConsumeTime))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, nLine + 1, ("nConsumeTime"));
                                }
                            }
                            else
                            {
                                poItem.m_nConsumeTime = 0;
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
                        // Reward text such as "2#int#1000,2#int#2000" is stored unparsed.
                        case "Reward":
                            //有新增
                            if (colNames.Length > i)
                            {
                                {
                                    poItem.m_strReward = str;
                                }

                            }
                            
                            break;
                        // StarLevel follows the same rules as the other numeric columns: blank
                        // cells are recorded, and bad cells log an error and become 0.
                        case "StarLevel":
                            if (str.Length > 0)
                            {
                                if (!int.TryParse(str, out poItem.m_nStarLevel))
                                {
                                    if (!string.IsNullOrEmpty(str))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!",
                                            m_strFile, nLine + 1, ("nStarLevel"));
                                }
                            }
                            else
                            {
                                poItem.m_nStarLevel = 0;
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
                            // The whole split row is stored once per row. Several unknown columns
                            // share this array, and SaveToFile picks each one's cell by its column
                            // index.
                            cellList[poItem] = strDatas;
                            // continue moves to the next cell, the same effect break would have
                            // here.
                            continue;
                    }
                }


                // Add an item to the table based on the key
                if (_AddItem(poItem.m_nTaskID, poItem) == false)
                {
                    // On a duplicate TaskID the buffer is dropped and false is returned. Rows
                    // added before the duplicate stay in the table.
                    textBytes = null;
                    return false;  // Return false if Load was canceled due to an error
                }
            }

            // The line count includes the remark, the header and any blank lines.
            LSLog.Log(LSLogTag.LockStep,
                string.Format("Load File{0} ok, {1} lines, {2} cols",
                    m_strFile, oVecLines.Count, keyList.Count));

            // The buffer is cleared so a later load reads fresh data instead of reusing this one.
            textBytes = null;
            return true;
        }
        public void SaveToFile()
        {
            // Without a disk load, filePath is empty and nothing is written.
            if (string.IsNullOrEmpty(filePath)) return;
            sb = new StringBuilder();

            // The remark and header are written back as loaded, so unknown column names keep their
            // place in the header.
            sb.Append(oVecLines[0]); //备注
            sb.AppendLine();
            sb.Append(oVecLines[1]); //列名
            sb.AppendLine();
            // Rows are written in dictionary enumeration order, one line each.
            foreach (KeyValuePair<int, StrucCTblBuddyTaskDesc> kv in m_hTblBuddyTaskDesc)
            {
                StrucCTblBuddyTaskDesc poItem = kv.Value;
                List<int> space;
                bool bContainsKey = spaceList.TryGetValue(poItem, out space);
                // Each row gets exactly anIndex.Count cells, so data lines match the header width.
                for (int j = 0, len = anIndex.Count; j < len; j++)
                {
                    // Numeric cells that were blank on load are written blank again rather than as
                    // "0".
                    if (bContainsKey && space.Contains(j))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        switch (anIndex[j])
                        {
                            case "TaskID":
                                sb.Append(poItem.m_nTaskID.ToString());
                                break;
                            case "Name":
                                // A null string field would throw here. The constructor and the
                                // load keep these fields as strings rather than null.
                                sb.Append(poItem.m_strName.ToString());
                                break;
                            case "Desc":
                                sb.Append(poItem.m_strDesc.ToString());
                                break;
                            case "Type":
                                sb.Append(poItem.m_nType.ToString());
                                break;
                            case "BuddyCount":
                                sb.Append(poItem.m_nBuddyCount.ToString());
                                break;
                            case "Condition":
                                sb.Append(poItem.m_strCondition.ToString());
                                break;
                            case "ConsumeTime":
                                sb.Append(poItem.m_nConsumeTime.ToString());
                                break;
                            case "Reward":
                                sb.Append(poItem.m_strReward.ToString());
                                break;
                            case "StarLevel":
                                sb.Append(poItem.m_nStarLevel.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // Unknown-column cells come from the row's original split array.
                                // If that row had fewer cells, the cell is written empty.
                                if (cellList.TryGetValue(poItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                break;
                        }
                    }

                    // Cells are separated by tabs, and the last cell of a row ends with CRLF.
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Resetting the attributes clears a read-only flag, which would otherwise make the
            // write below fail.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is overwritten as UTF-16 with a byte-order mark, and the next load detects
            // it.
            StreamWriter streamWriter = new StreamWriter(filePath, false, Encoding.Unicode);
            streamWriter.Write(sb);
            streamWriter.Close();
            streamWriter.Dispose();
        }
        /// <summary>
        /// 得到表格数据
        /// </summary>
        /// <param name="nTaskID"></param>
        /// <returns></returns>
        public StrucCTblBuddyTaskDesc Get(int nTaskID)
        {
            // Returns the stored row object itself, or null when the TaskID is unknown.
            if (m_hTblBuddyTaskDesc.ContainsKey(nTaskID))
                return m_hTblBuddyTaskDesc[nTaskID];

            return null;
        }

     
        /// <summary>
        /// 增加一条表格数据
        /// </summary>
        /// <param name="nTaskID">编号</param>
        /// <param name="poItem">数据</param>
        public bool _AddItem(int nTaskID, StrucCTblBuddyTaskDesc poItem)
        {
            // Each TaskID may appear only once. A second row with the same id fails the load. Two
            // rows that both failed to parse share TaskID 0 and trigger this check.
            if (null != Get(nTaskID))
            {
                // The id is cast to uint for the message, so -1 is printed as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTaskID {1} repeat", m_strFile, (uint)nTaskID));
                return false;
            }
            else
            {
                m_hTblBuddyTaskDesc.Add(nTaskID, poItem);
            }
            return true;
        }
        #endregion
        /// <summary>
        /// These are the expected header names. Load matches them by name, and only their count is
        /// compared against the file's header.
        /// </summary>
        public List<string> keyList = new List<string>() { "TaskID", "Name", "Desc", "Type", "BuddyCount", "Condition", "ConsumeTime", "Reward", "StarLevel" };
        /// <summary>
        /// This path is set only when LoadFromFile reads from disk, and SaveToFile writes only when
        /// it is set.
        /// </summary>
        string filePath;
        List<string> oVecLines = null;
        /// <summary>
        /// Maps each row object to the column indexes of its numeric cells that were blank on load.
        /// </summary>
        Dictionary<StrucCTblBuddyTaskDesc, List<int>> spaceList = new Dictionary<StrucCTblBuddyTaskDesc, List<int>>(); //空白的单元格
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblBuddyTaskDesc, string[]> cellList = new Dictionary<StrucCTblBuddyTaskDesc, string[]>();
        /// <summary>
        /// The last saved text stays here after SaveToFile returns.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// This buffer is shared by PreLoadFileBundle and LoadFromFile; it holds bytes only between
        /// a preload or disk read and the end of the load.
        /// </summary>
        byte[] textBytes;
    };
}
