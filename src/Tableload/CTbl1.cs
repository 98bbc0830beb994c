/*
 * Loads tab-separated game tables into dictionaries keyed by one integer column, writes them back
 * as text, and defines row classes that read and write their fields in a fixed binary order. Each
 * table class gets its text bytes from PreLoadFileBundle's asynchronous callback or, when none are
 * waiting, from a disk read inside LoadFromFile, which also records the path SaveToFile writes to.
 * LoadFromFile maps each header column by name, parses each data row into a new row object and
 * adds it through _AddItem, which rejects a repeated key and ends the load. While loading it
 * records which numeric cells were empty and keeps the cells of rows with unknown columns, and
 * SaveToFile uses both to rebuild the file with the same header, blanks and extra columns.
 * SaveToFile and Get rely on a LoadFromFile having run first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameData;

namespace Tableload
{

    /// <summary>
    /// 39欢迎来到游戏的理由 (welcomeplayeractivity)
    /// </summary>
    public class CTblWelcomePlayerActivity
    {
        /// <summary>
        /// Filled only through _AddItem, so each KeyId appears once. A load that meets a repeated
        /// key returns false with the rows added before it still here; nothing clears them until
        /// the next LoadFromFile.
        /// </summary>
        public Dictionary<int, StrucCTblWelcomePlayerActivity> m_hTblWelcomePlayerActivity = new Dictionary<int, StrucCTblWelcomePlayerActivity>(); // id 
        /// <summary>
        /// 文件名
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/welcomeplayeractivity";  // 文件名

        /// <summary>
        /// Filled from the file's second line. The key is the zero-based column position, and the
        /// value is the column name or "NODEFINE". SaveToFile writes exactly anIndex.Count cells
        /// per row, so the saved width follows the loaded header, not keyList.
        /// </summary>
        Dictionary<int, string> anIndex = new Dictionary<int, string>(); // 文件格式Index到列名映射
        /// <summary>
        /// For each row object, the positions of numeric cells that were empty. The field itself
        /// holds 0, but SaveToFile writes an empty cell at these positions, so blanks survive a
        /// load and save round trip.
        /// </summary>
        Dictionary<StrucCTblWelcomePlayerActivity, List<int>> spaceList = new Dictionary<StrucCTblWelcomePlayerActivity, List<int>>();//空列
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblWelcomePlayerActivity, string[]> cellList = new Dictionary<StrucCTblWelcomePlayerActivity, string[]>();
        /// <summary>
        /// The column names this class can parse. The header check below compares only the count
        /// with it, and any header name not in it turns that column into "NODEFINE".
        /// </summary>
        public List<string> keyList = new List<string>{"KeyId","Day","ActID","TabName","SortId","DayName","TaskID","TaskType","TaskCondition","TaskName","TaskDesc","TaskReward","Version"};
        /// <summary>
        /// Set only when LoadFromFile reads the bytes itself; SaveToFile returns without writing
        /// while it is null or empty.
        /// </summary>
        string filePath;
        /// <summary>
        /// Every line of the last loaded file, blank ones included. SaveToFile copies the first two
        /// from here, so it needs a LoadFromFile first.
        /// </summary>
        List<string> oVecLines;
        /// <summary>
        /// Rebuilt on each SaveToFile call and left holding the text that was written.
        /// </summary>
        public System.Text.StringBuilder sb;
        /// <summary>
        /// Bytes waiting for the next LoadFromFile, set by PreLoadFileBundle's callback or by the
        /// disk read. LoadFromFile clears them when it returns after parsing rows, on success and
        /// on a repeated key alike.
        /// </summary>
        byte[] textBytes;

        /// <summary>
        /// The callback stores the bytes so the next LoadFromFile parses them instead of reading
        /// from disk, and it passes m_strFile, not the replaced name, to the caller. If
        /// LoadFromFile runs before the callback fires, it reads from disk, and the late bytes then
        /// wait for the load after that.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Returns false when no bytes are found or a key repeats, and true otherwise. All tables
        /// and maps are cleared first, so after a failed load only the rows parsed before the
        /// failure remain.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblWelcomePlayerActivity.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            //为单个area，替换文件名
            string strFile = m_strFile.Replace("$area$", area);

            // Waiting bundle bytes take priority. Only a disk read sets filePath, so a table
            // loaded from a bundle keeps the filePath of an earlier disk load, or none, and
            // SaveToFile then returns at once.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // Substring(9) drops the first nine characters, the "gamedata/" prefix, and ".txt"
                // is appended. With path "" the save target is
                // "tbdata/table/welcomeplayeractivity.txt".
                filePath = path +strFile.Substring(9)+ ".txt";
            }
            if (textBytes == null)
                return false;

            // A StreamReader given no encoding reads UTF-8 unless the bytes start with a byte
            // order mark, which it detects. That covers the UTF-16 text SaveToFile writes.
            Stream s1 = new MemoryStream(textBytes);
            StreamReader sr1 = new StreamReader(s1);
            // The first line is stored before the loop, even when it is null because the bytes are
            // empty. The loop then stores each further line until the reader returns null at the
            // end.
            string strLine = sr1.ReadLine();

            oVecLines.Add(strLine);

            while (strLine != null)
            {
                strLine = sr1.ReadLine();
                // The row number is oVecLines.Count + 1 because the line is not stored yet: after
                // three stored lines, an empty line is reported as row 4. Blank lines are still
                // stored, so later row numbers match the file.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr1.Close();

            //check format
            string[] stringKeys = oVecLines[1].Split(new char[] { '\t' });

            // A width mismatch is only logged. Columns are matched by name below, so a file with
            // reordered columns still loads.
            if (stringKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TblLoader, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile)); // 未配置的文件
            }

            // Every header position gets an anIndex entry. If two columns share a name, both map
            // to it, and the later cell in a row overwrites the field set by the earlier one.
            System.UInt32 nName = 0;
            for (; nName < stringKeys.Length; nName++)
            {
                string fieldName = stringKeys[nName];
                // Unknown column names map to "NODEFINE". Their cells are kept on load and written
                // back on save, so the column stays in place with its data.
                if (!keyList.Contains(fieldName))
                {
                    LSLog.Log(LSLogTag.TblLoader, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, stringKeys[nName])); // 未配置的文件
                    fieldName = "NODEFINE";
                }
                // anIndex is cleared at the start of each load, so it holds only this header's
                // columns.
                if (anIndex.ContainsKey((int)nName))
                {
                    anIndex[(int)nName] = fieldName;
                }
                else
                {
                    anIndex.Add((int)nName, fieldName);
                }
            }

            // 从3行開始读表
            for (System.UInt32 nRow = 2; nRow < oVecLines.Count; nRow++)
            {
                // Data starts at index 2, the third line. Blank or whitespace-only lines are
                // skipped, so they create no row and SaveToFile does not write them back.
                if (string.IsNullOrEmpty(oVecLines[(int)nRow].Trim()))
                    continue;
                // Split keeps the empty strings between adjacent tabs, so "5\t\t7" gives three
                // cells with an empty middle one. A row shorter than the header leaves its
                // remaining fields as the new item had them and records nothing for them in
                // spaceList.
                string[] cols = oVecLines[(int)nRow].Split(new char[] { '\t' });
                // A new object per row, so the spaceList and cellList entries made below are keyed
                // by this row's object alone.
                StrucCTblWelcomePlayerActivity item = new StrucCTblWelcomePlayerActivity();
                for (int nCol = 0; nCol < cols.Length; nCol++)
                {
                    string defStr = cols[nCol];
                    // Cells beyond the header width have no column name and are dropped, so
                    // SaveToFile does not write them back.
                    if (nCol > anIndex.Count - 1) //文件格式不对，解析完，退出
                        continue;
                    // Each cell is routed by its column name, and the continue ending each branch
                    // skips the remaining name checks.
                    if (anIndex[nCol] == "KeyId")
                    {

                        if (defStr.Length > 0)
                        {
                            // On failure TryParse leaves the field at 0 and the error gives the
                            // 1-based row, so the row at index 2 is reported as row 3. Text like
                            // "12a" or "3.5" fails, and so does "3000000000", which exceeds
                            // int.MaxValue.
                            if (!int.TryParse(defStr, out item.m_nKeyId))
                            {
                                if (!string.IsNullOrEmpty(defStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nKeyId");
                            }
                        }
                        else //accumulating empty cells
                        {
                            // An empty KeyId cell gives key 0. A second such row in the same file
                            // repeats key 0 and makes the load fail.
                            item.m_nKeyId = 0;
                            List<int> list;
                            // The list is created at this row's first empty numeric cell and
                            // extended by later ones. With the header in keyList order, empty Day
                            // and SortId cells in one row give the list [1, 4].
                            if (spaceList.TryGetValue(item, out list))
                            {
                                list.Add(nCol);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(nCol);
                                spaceList.Add(item, list);
                            }
                        }

                        continue;
                    }


                    if (anIndex[nCol] == "Day")
                    {

                        if (defStr.Length > 0)
                        {
                            // Same rule as KeyId: a bad value becomes 0 and is logged, while an
                            // empty one becomes 0 and is recorded in spaceList, so only the empty
                            // cell is saved blank.
                            if (!int.TryParse(defStr, out item.m_nDay))
                            {
                                if (!string.IsNullOrEmpty(defStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nDay");
                            }
                        }
                        else //accumulating empty cells
                        {
                            item.m_nDay = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(item, out list))
                            {
                                list.Add(nCol);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(nCol);
                                spaceList.Add(item, list);
                            }
                        }

                        continue;
                    }


                    if (anIndex[nCol] == "ActID")
                    {

                        if (defStr.Length > 0)
                        {
                            if (!int.TryParse(defStr, out item.m_nActID))
                            {
                                if (!string.IsNullOrEmpty(defStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nActID");
                            }
                        }
                        else //accumulating empty cells
                        {
                            item.m_nActID = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(item, out list))
                            {
                                list.Add(nCol);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(nCol);
                                spaceList.Add(item, list);
                            }
                        }

                        continue;
                    }


                    if (anIndex[nCol] == "TabName")
                    {
                        // stringKeys.Length is always greater than nCol here, because nCol is
                        // below anIndex.Count, which is the header width. String cells
                        // are therefore copied as-is, including empty ones.
                        if (stringKeys.Length > nCol)
                        {
                            // Empty text is stored as "" and nothing is recorded in spaceList,
                            // because SaveToFile writes "" for it anyway.
                            item.m_strTabName = defStr;
                        }
                        continue;
                    }


                    if (anIndex[nCol] == "SortId")
                    {

                        if (defStr.Length > 0)
                        {
                            // SortId follows the same rules. A failed parse is saved as "0", not
                            // as the original text.
                            if (!int.TryParse(defStr, out item.m_nSortId))
                            {
                                if (!string.IsNullOrEmpty(defStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nSortId");
                            }
                        }
                        else //accumulating empty cells
                        {
                            item.m_nSortId = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(item, out list))
                            {
                                list.Add(nCol);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(nCol);
                                spaceList.Add(item, list);
                            }
                        }

                        continue;
                    }


                    if (anIndex[nCol] == "DayName")
                    {
                        if (stringKeys.Length > nCol)
                        {
                            // Copied without trimming, so spaces around the text are kept and
                            // written back unchanged.
                            item.m_strDayName = defStr;
                        }
                        continue;
                    }


                    if (anIndex[nCol] == "TaskID")
                    {

                        if (defStr.Length > 0)
                        {
                            if (!int.TryParse(defStr, out item.m_nTaskID))
                            {
                                if (!string.IsNullOrEmpty(defStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nTaskID");
                            }
                        }
                        else //accumulating empty cells
                        {
                            item.m_nTaskID = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(item, out list))
                            {
                                list.Add(nCol);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(nCol);
                                spaceList.Add(item, list);
                            }
                        }

                        continue;
                    }


                    if (anIndex[nCol] == "TaskType")
                    {

                        if (defStr.Length > 0)
                        {
                            // TaskType follows the same rules: leading and trailing spaces that
                            // int.TryParse accepts still parse, but the saved cell is the plain
                            // number.
                            if (!int.TryParse(defStr, out item.m_nTaskType))
                            {
                                if (!string.IsNullOrEmpty(defStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nTaskType");
                            }
                        }
                        else //accumulating empty cells
                        {
                            item.m_nTaskType = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(item, out list))
                            {
                                list.Add(nCol);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(nCol);
                                spaceList.Add(item, list);
                            }
                        }

                        continue;
                    }


                    if (anIndex[nCol] == "TaskCondition")
                    {
                        if (stringKeys.Length > nCol)
                        {
                            item.m_strTaskCondition = defStr;
                        }
                        continue;
                    }


                    if (anIndex[nCol] == "TaskName")
                    {
                        if (stringKeys.Length > nCol)
                        {
                            item.m_strTaskName = defStr;
                        }
                        continue;
                    }


                    if (anIndex[nCol] == "TaskDesc")
                    {
                        if (stringKeys.Length > nCol)
                        {
                            item.m_strTaskDesc = defStr;
                        }
                        continue;
                    }


                    if (anIndex[nCol] == "TaskReward")
                    {
                        if (stringKeys.Length > nCol)
                        {
                            item.m_strTaskReward = defStr;
                        }
                        continue;
                    }


                    if (anIndex[nCol] == "Version")
                    {

                        if (defStr.Length > 0)
                        {
                            // An empty Version cell is saved blank again. A value that failed to
                            // parse is logged and saved as "0".
                            if (!int.TryParse(defStr, out item.m_nVersion))
                            {
                                if (!string.IsNullOrEmpty(defStr))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nVersion");
                            }
                        }
                        else //accumulating empty cells
                        {
                            item.m_nVersion = 0;
                            List<int> list;
                            if (spaceList.TryGetValue(item, out list))
                            {
                                list.Add(nCol);
                            }
                            else
                            {
                                list = new List<int>();
                                list.Add(nCol);
                                spaceList.Add(item, list);
                            }
                        }

                        continue;
                    }


                    if (anIndex[nCol] == "NODEFINE")
                    {
                        // The whole cell array of the row is stored. Extra NODEFINE columns in the
                        // same row store the same array again, and SaveToFile picks each one out
                        // by its position.
                        cellList[item] = cols;
                        continue;
                    }

                }

                // The key is taken from the KeyId field only after every cell has been read, so
                // the key column can be anywhere in the header. On a repeated key, later rows are
                // not read and rows already added stay in the table.
                if (!_AddItem(item.m_nKeyId, item))
                {
                    textBytes = null;
                    return false;
                }

            }
            // The count is of stored lines, the two header lines and any blank lines included. The
            // column figure is keyList.Count, not the file's width.
            LSLog.Log(LSLogTag.TblLoader, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Dropping the bytes means the next load re-reads from disk unless PreLoadFileBundle
            // supplies new bytes first. The failed-load return above drops them too.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the text from the loaded rows and overwrites filePath. It needs an earlier
        /// LoadFromFile that read from disk, since only that sets filePath and fills oVecLines and
        /// anIndex.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();
            // The first two lines are copied unchanged, so the header text and any unknown columns
            // in it persist. AppendLine ends them with Environment.NewLine, while each data row
            // below ends with "\r\n".
            sb.Append(oVecLines[0]); // line 1
            sb.AppendLine();
            sb.Append(oVecLines[1]); // line 2
            sb.AppendLine();
            // Rows are written in the dictionary's enumeration order, and only rows that were
            // added during loading appear.
            foreach (var item in m_hTblWelcomePlayerActivity)
            {
                StrucCTblWelcomePlayerActivity stuct = item.Value;
                List<int> list;
                // When no entry exists, list is null, and the bHave check below keeps it from
                // being read.
                bool bHave = spaceList.TryGetValue(stuct, out list);
                for (int nCol = 0, cnt = anIndex.Count; nCol < cnt; nCol++)
                {
                    // A recorded empty cell is written blank instead of the stored 0, so a row
                    // loaded as "5\t\t7" is saved as "5\t\t7" rather than "5\t0\t7".
                    if (bHave && list.Contains(nCol))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        // Cells are written by header position, so the saved column order matches
                        // the loaded file whatever the order of keyList.
                        switch (anIndex[nCol])
                        {
                            case "KeyId":
                                sb.Append(stuct.m_nKeyId.ToString());
                                break;
                            case "Day":
                                sb.Append(stuct.m_nDay.ToString());
                                break;
                            case "ActID":
                                sb.Append(stuct.m_nActID.ToString());
                                break;
                            case "TabName":
                                sb.Append(stuct.m_strTabName.ToString());
                                break;
                            case "SortId":
                                sb.Append(stuct.m_nSortId.ToString());
                                break;
                            case "DayName":
                                sb.Append(stuct.m_strDayName.ToString());
                                break;
                            case "TaskID":
                                sb.Append(stuct.m_nTaskID.ToString());
                                break;
                            case "TaskType":
                                sb.Append(stuct.m_nTaskType.ToString());
                                break;
                            case "TaskCondition":
                                sb.Append(stuct.m_strTaskCondition.ToString());
                                break;
                            case "TaskName":
                                sb.Append(stuct.m_strTaskName.ToString());
                                break;
                            case "TaskDesc":
                                sb.Append(stuct.m_strTaskDesc.ToString());
                                break;
                            case "TaskReward":
                                sb.Append(stuct.m_strTaskReward.ToString());
                                break;
                            case "Version":
                                sb.Append(stuct.m_nVersion.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // The cell comes from the row's original cells at the same
                                // position. A row with no stored cells, or with fewer cells, gets
                                // an empty cell here.
                                if (cellList.TryGetValue(stuct, out cells) && nCol < cells.Length) sb.Append(cells[nCol]);
                                break;
                            default:
                                break;
                        }
                    }
                    // Tabs go between cells and "\r\n" after the last, so a 13-column header gives
                    // 12 tabs per row.
                    if (nCol < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // The read-only attribute is cleared first so the overwrite does not fail. If the file
            // does not exist, this call is skipped.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // false replaces any existing content. Encoding.Unicode writes UTF-16 little-endian
            // with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            // Close flushes the buffered text to the file, which is why no Flush call comes before
            // it.
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns null for an unknown key, so callers must check the result before using it.
        /// </summary>
        public StrucCTblWelcomePlayerActivity Get(int nKeyId)
        {
            if (m_hTblWelcomePlayerActivity.ContainsKey(nKeyId))
                return m_hTblWelcomePlayerActivity[nKeyId];
            return null;
        }

        /// <summary>
        /// The repeat check goes through Get. The key is cast to UInt32 only in the message, so key
        /// -1 is reported as 4294967295.
        /// </summary>
        public bool _AddItem(int nKeyId, StrucCTblWelcomePlayerActivity poItem)
        {
            if (Get(nKeyId) != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nKeyId {1} repeat", m_strFile, (System.UInt32)nKeyId));
                return false;
            }
            m_hTblWelcomePlayerActivity.Add(nKeyId, poItem);
            return true;
        }
    }



    /// <summary>
    /// 结构体
    /// </summary>
    [System.Serializable]
    public class StrucCTblWelcomePlayer_ActiveReward
    {
        /// <summary>
        /// These five fields are read and written in this order by Deserialize and Serialize, and
        /// the order is the binary layout.
        /// </summary>
        public int m_nIndex;
        public int m_nID;
        public int m_nNeedActiveDegree;
        public string m_strReward;
        public int m_nVersion;

        /// <summary>
        /// Reward starts as "", not null, so Serialize and SaveToFile have a string even for rows
        /// whose Reward cell is missing.
        /// </summary>
        public StrucCTblWelcomePlayer_ActiveReward()
        {
            m_nIndex = 0;
            m_nID = 0;
            m_nNeedActiveDegree = 0;
            m_strReward = "";
            m_nVersion = 0;
        }


        /// <summary>
        /// Reads three Int32 values, one string through DataUtil, then one more Int32. It must
        /// match Serialize field for field, or every value after a change is read from the wrong
        /// bytes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nIndex = br.ReadInt32();
            m_nID = br.ReadInt32();
            m_nNeedActiveDegree = br.ReadInt32();
            m_strReward = DataUtil.ReadString(br);
            m_nVersion = br.ReadInt32();

        }

        /// <summary>
        /// Writes in the same order that Deserialize reads; a change here must be made there too.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nIndex);
            bw.Write(m_nID);
            bw.Write(m_nNeedActiveDegree);
            DataUtil.Write(bw, m_strReward);
            bw.Write(m_nVersion);
        }
    }

    /// <summary>
    /// Loads and saves the five-column active-reward table by the same scheme as
    /// CTblWelcomePlayerActivity, keyed by Index, with a switch on the column name in place of the
    /// if chain.
    /// </summary>
    public class CTblWelcomePlayer_ActiveReward
    {
        /// <summary>
        /// Keyed by the Index column. A repeated Index makes LoadFromFile return false with the
        /// earlier rows still stored.
        /// </summary>
        public Dictionary<int, StrucCTblWelcomePlayer_ActiveReward> m_hTblWelcomePlayer_ActiveReward = new Dictionary<int, StrucCTblWelcomePlayer_ActiveReward>(); // Index 
        /// <summary>
        /// 文件名
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/welcomeplayer_activereward";  // 文件名

        Dictionary<int, string> anIndex = new Dictionary<int, string>(); // 文件格式Index到列名映射
        /// <summary>
        /// The row class shown above does not override Equals, so entries are keyed by object
        /// reference, one per row.
        /// </summary>
        Dictionary<StrucCTblWelcomePlayer_ActiveReward, List<int>> spaceList = new Dictionary<StrucCTblWelcomePlayer_ActiveReward, List<int>>();//空列
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        Dictionary<StrucCTblWelcomePlayer_ActiveReward, string[]> cellList = new Dictionary<StrucCTblWelcomePlayer_ActiveReward, string[]>();
        /// <summary>
        /// The header is compared with this list only by count; a column outside it becomes
        /// "NODEFINE".
        /// </summary>
        public List<string> keyList = new List<string>{"Index","ID","NeedActiveDegree","Reward","Version"};
        string filePath;
        List<string> oVecLines;
        public System.Text.StringBuilder sb;
        byte[] textBytes;

        /// <summary>
        /// The bytes arrive later through the callback, and only a LoadFromFile after that uses
        /// them instead of reading from disk.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Returns false when no bytes are found or an Index repeats. State is cleared first, so a
        /// failed load keeps only the rows parsed before the failure.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblWelcomePlayer_ActiveReward.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            //为单个area，替换文件名
            string strFile = m_strFile.Replace("$area$", area);

            // Only a disk read sets filePath; after a bundle load, SaveToFile uses any earlier
            // path or does nothing.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // With path "", the save target is "tbdata/table/welcomeplayer_activereward.txt",
                // because the first nine characters are dropped.
                filePath = path +strFile.Substring(9)+ ".txt";
            }
            if (textBytes == null)
                return false;

            Stream s1 = new MemoryStream(textBytes);
            StreamReader sr1 = new StreamReader(s1);
            string strLine = sr1.ReadLine();

            oVecLines.Add(strLine);

            while (strLine != null)
            {
                strLine = sr1.ReadLine();
                // The reported row is the 1-based number of the line about to be stored, and blank
                // lines are stored too.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr1.Close();

            //check format
            string[] stringKeys = oVecLines[1].Split(new char[] { '\t' });

            // Only logged. Columns are matched by name, so reordered columns still load.
            if (stringKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.TblLoader, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile)); // 未配置的文件
            }

            System.UInt32 nName = 0;
            for (; nName < stringKeys.Length; nName++)
            {
                string fieldName = stringKeys[nName];
                // Unknown names become "NODEFINE", so their cells are kept and written back by
                // SaveToFile.
                if (!keyList.Contains(fieldName))
                {
                    LSLog.Log(LSLogTag.TblLoader, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, stringKeys[nName])); // 未配置的文件
                    fieldName = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)nName))
                {
                    anIndex[(int)nName] = fieldName;
                }
                else
                {
                    anIndex.Add((int)nName, fieldName);
                }
            }

            // 从3行開始读表
            for (System.UInt32 nRow = 2; nRow < oVecLines.Count; nRow++)
            {
                // Cells past the header width are skipped, cells of unknown columns are kept for the
                // save, and empty numeric cells are recorded in spaceList.
                if (string.IsNullOrEmpty(oVecLines[(int)nRow].Trim()))
                    continue;
                // Adjacent tabs give empty cells, and a short row leaves its remaining fields at
                // the constructor's defaults.
                string[] cols = oVecLines[(int)nRow].Split(new char[] { '\t' });
                StrucCTblWelcomePlayer_ActiveReward item = new StrucCTblWelcomePlayer_ActiveReward();
                for (int nCol = 0; nCol < cols.Length; nCol++)
                {
                    string defStr = cols[nCol];
                    // Cells beyond the header width have no name and are not saved.
                    if (nCol > anIndex.Count - 1) //文件格式不对，解析完，退出
                        continue;
                    // Each name in anIndex is either a keyList name or "NODEFINE", and each has a
                    // case here.
                    switch (anIndex[nCol])
                    {
                        case "Index":
                            {

                                if (defStr.Length > 0)
                                {
                                    // A failed parse sets the field to 0 and logs the 1-based row.
                                    // An empty cell also gives 0 and is recorded so it is saved
                                    // blank.
                                    if (!int.TryParse(defStr, out item.m_nIndex))
                                    {
                                        if (!string.IsNullOrEmpty(defStr))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nIndex");
                                    }
                                }
                                else //accumulating empty cells
                                {
                                    // An empty Index cell gives key 0, so two such rows make the
                                    // load fail as a repeat.
                                    item.m_nIndex = 0;
                                    List<int> list;
                                    if (spaceList.TryGetValue(item, out list))
                                    {
                                        list.Add(nCol);
                                    }
                                    else
                                    {
                                        list = new List<int>();
                                        list.Add(nCol);
                                        spaceList.Add(item, list);
                                    }
                                }

                                break;
                            }
                        case "ID":
                            {

                                if (defStr.Length > 0)
                                {
                                    if (!int.TryParse(defStr, out item.m_nID))
                                    {
                                        if (!string.IsNullOrEmpty(defStr))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nID");
                                    }
                                }
                                else //accumulating empty cells
                                {
                                    item.m_nID = 0;
                                    List<int> list;
                                    if (spaceList.TryGetValue(item, out list))
                                    {
                                        list.Add(nCol);
                                    }
                                    else
                                    {
                                        list = new List<int>();
                                        list.Add(nCol);
                                        spaceList.Add(item, list);
                                    }
                                }

                                break;
                            }
                        case "NeedActiveDegree":
                            {

                                if (defStr.Length > 0)
                                {
                                    // A degree like "50%" fails to parse, is logged, and is saved
                                    // later as "0".
                                    if (!int.TryParse(defStr, out item.m_nNeedActiveDegree))
                                    {
                                        if (!string.IsNullOrEmpty(defStr))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nNeedActiveDegree");
                                    }
                                }
                                else //accumulating empty cells
                                {
                                    item.m_nNeedActiveDegree = 0;
                                    List<int> list;
                                    if (spaceList.TryGetValue(item, out list))
                                    {
                                        list.Add(nCol);
                                    }
                                    else
                                    {
                                        list = new List<int>();
                                        list.Add(nCol);
                                        spaceList.Add(item, list);
                                    }
                                }

                                break;
                            }
                        case "Reward":
                            {
                                if (stringKeys.Length > nCol)
                                {
                                    // Reward text is stored untrimmed, and an empty cell stores
                                    // "".
                                    item.m_strReward = defStr;
                                }
                                break;
                            }
                        case "Version":
                            {

                                if (defStr.Length > 0)
                                {
                                    if (!int.TryParse(defStr, out item.m_nVersion))
                                    {
                                        if (!string.IsNullOrEmpty(defStr))
                                            LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nRow + 1, "nVersion");
                                    }
                                }
                                else //accumulating empty cells
                                {
                                    item.m_nVersion = 0;
                                    List<int> list;
                                    if (spaceList.TryGetValue(item, out list))
                                    {
                                        list.Add(nCol);
                                    }
                                    else
                                    {
                                        list = new List<int>();
                                        list.Add(nCol);
                                        spaceList.Add(item, list);
                                    }
                                }

                                break;
                            }
                        case "NODEFINE":
                            {
                                // The full cell array is kept, and SaveToFile picks the unknown
                                // column's value by position.
                                cellList[item] = cols;
                                break;
                            }
                    }

                }
                // The key is read after every cell, so the Index column may sit anywhere. A repeat
                // ends the load and drops the waiting bytes.
                if (!_AddItem(item.m_nIndex, item))
                {
                    textBytes = null;
                    return false;
                }

            }
            LSLog.Log(LSLogTag.TblLoader, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // Clearing the bytes makes the next load read from disk unless PreLoadFileBundle
            // supplies new bytes first.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Needs an earlier disk load, because filePath, oVecLines and anIndex all come from it.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new System.Text.StringBuilder();
            sb.Append(oVecLines[0]); // line 1
            sb.AppendLine();
            sb.Append(oVecLines[1]); // line 2
            sb.AppendLine();
            foreach (var item in m_hTblWelcomePlayer_ActiveReward)
            {
                StrucCTblWelcomePlayer_ActiveReward stuct = item.Value;
                List<int> list;
                bool bHave = spaceList.TryGetValue(stuct, out list);
                // Each row gets exactly anIndex.Count cells, matching the loaded header.
                for (int nCol = 0, cnt = anIndex.Count; nCol < cnt; nCol++)
                {
                    // Cells recorded as empty are written blank, so an empty NeedActiveDegree does
                    // not come back as "0".
                    if (bHave && list.Contains(nCol))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        // Values are written by header position, so the column order of the loaded
                        // file is kept.
                        switch (anIndex[nCol])
                        {
                            case "Index":
                                sb.Append(stuct.m_nIndex.ToString());
                                break;
                            case "ID":
                                sb.Append(stuct.m_nID.ToString());
                                break;
                            case "NeedActiveDegree":
                                sb.Append(stuct.m_nNeedActiveDegree.ToString());
                                break;
                            case "Reward":
                                sb.Append(stuct.m_strReward.ToString());
                                break;
                            case "Version":
                                sb.Append(stuct.m_nVersion.ToString());
                                break;
                            case "NODEFINE":
                                string[] cells;
                                // A row without stored cells, or with fewer cells, writes an empty
                                // value here.
                                if (cellList.TryGetValue(stuct, out cells) && nCol < cells.Length) sb.Append(cells[nCol]);
                                break;
                            default:
                                break;
                        }
                    }
                    // A tab after each cell but the last, then "\r\n", so five columns give four
                    // tabs per row.
                    if (nCol < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Overwrites the file as UTF-16 little-endian with a byte order mark.
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Returns null when the Index is absent.
        /// </summary>
        public StrucCTblWelcomePlayer_ActiveReward Get(int nIndex)
        {
            if (m_hTblWelcomePlayer_ActiveReward.ContainsKey(nIndex))
                return m_hTblWelcomePlayer_ActiveReward[nIndex];
            return null;
        }

        /// <summary>
        /// Logs and refuses a repeated Index. A negative key shows as its unsigned value in the
        /// message, so -1 appears as 4294967295.
        /// </summary>
        public bool _AddItem(int nIndex, StrucCTblWelcomePlayer_ActiveReward poItem)
        {
            if (Get(nIndex) != null)
            {
                // The key is cast to UInt32 only for the message; the stored key keeps its sign.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nIndex {1} repeat", m_strFile, (System.UInt32)nIndex));
                return false;
            }
            m_hTblWelcomePlayer_ActiveReward.Add(nIndex, poItem);
            return true;
        }
    }



    /// <summary>
    /// 翅膀 (Wing)
    /// </summary>
    [System.Serializable]
    public class StrucCTblWing
    {
        /// <summary>
        /// The sixteen fields below are serialized in this order, which is the binary layout shared
        /// by Deserialize and Serialize.
        /// </summary>
        public int m_nID;
        public string m_strName;
        public string m_strResourceID;
        public string m_strImageName;
        public string m_strEffect;
        public string m_strEffectPath;
        public int m_nQuality;
        public int m_nWearLevel;
        public string m_strBaseAttr;
        public string m_strImproveAttr;
        public string m_strStarAttr;
        public int m_nMaxLevel;
        public int m_nMaxStar;
        public int m_nSortID;
        public string m_strStone;
        public int m_nWingSkill;

        /// <summary>
        /// The string fields start as "" rather than null, so a new row can be serialized before
        /// any data is set.
        /// </summary>
        public StrucCTblWing()
        {
            m_nID = 0;
            m_strName = "";
            m_strResourceID = "";
            m_strImageName = "";
            m_strEffect = "";
            m_strEffectPath = "";
            m_nQuality = 0;
            m_nWearLevel = 0;
            m_strBaseAttr = "";
            m_strImproveAttr = "";
            m_strStarAttr = "";
            m_nMaxLevel = 0;
            m_nMaxStar = 0;
            m_nSortID = 0;
            m_strStone = "";
            m_nWingSkill = 0;
        }


        /// <summary>
        /// Reads one Int32, five strings, two Int32, three strings, three Int32, one string and one
        /// Int32. Serialize writes the same sequence, and changing one method without the other
        /// shifts every later field.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strResourceID = DataUtil.ReadString(br);
            m_strImageName = DataUtil.ReadString(br);
            m_strEffect = DataUtil.ReadString(br);
            m_strEffectPath = DataUtil.ReadString(br);
            m_nQuality = br.ReadInt32();
            m_nWearLevel = br.ReadInt32();
            m_strBaseAttr = DataUtil.ReadString(br);
            m_strImproveAttr = DataUtil.ReadString(br);
            m_strStarAttr = DataUtil.ReadString(br);
            m_nMaxLevel = br.ReadInt32();
            m_nMaxStar = br.ReadInt32();
            m_nSortID = br.ReadInt32();
            m_strStone = DataUtil.ReadString(br);
            m_nWingSkill = br.ReadInt32();

        }

        /// <summary>
        /// Mirrors Deserialize field for field. The string fields go through DataUtil, and the
        /// integers go through BinaryWriter as four-byte values.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strResourceID);
            DataUtil.Write(bw, m_strImageName);
            DataUtil.Write(bw, m_strEffect);
            DataUtil.Write(bw, m_strEffectPath);
            bw.Write(m_nQuality);
            bw.Write(m_nWearLevel);
            DataUtil.Write(bw, m_strBaseAttr);
            DataUtil.Write(bw, m_strImproveAttr);
            DataUtil.Write(bw, m_strStarAttr);
            bw.Write(m_nMaxLevel);
            bw.Write(m_nMaxStar);
            bw.Write(m_nSortID);
            DataUtil.Write(bw, m_strStone);
            bw.Write(m_nWingSkill);
        }
    }

}
