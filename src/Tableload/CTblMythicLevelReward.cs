/*
 * Loads the mythic level reward table into a dictionary that maps each ID to a list of row
 * objects, because one ID can own several consecutive rows. It can also write the table back as
 * tab-separated text. Loading follows the level table's path: optional preloaded bytes, a column
 * map built from the header, and per-row parsing that notes empty integer cells in spaceList and
 * unknown-column rows in cellList. _AddItem links rows through the static m_nLastKey, so a row
 * whose ID parses to 0 joins the list of the last new ID. SaveToFile reverses this by writing the
 * ID only on the first row of each list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GameData;

namespace Tableload
{
    [Serializable]
    public class StrucCTblMythicLevelReward
    {
        public int m_nID;             //ID
        public int m_nLevel;             //段位
        public string m_strRewardShow;             //单次奖励展示
        public string m_strTreasureBox;             //通关奖励宝箱
        public StrucCTblMythicLevelReward()
        {
            m_nID = 0;
            m_nLevel = 0;
            m_strRewardShow = "";
            m_strTreasureBox = "";
        }

        /// <summary>
        /// Reads the fields in the exact order and types that Serialize writes them: two four-byte
        /// ints, then two strings through DataUtil. Changing the order or a type in one method
        /// without the other breaks data written by the other.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_strRewardShow = DataUtil.ReadString(br);
            m_strTreasureBox = DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            bw.Write(m_nLevel);
            DataUtil.Write(bw, m_strRewardShow);
            DataUtil.Write(bw, m_strTreasureBox);
        }
    }
    public class CTblMythicLevelReward
    {
        /// <summary>
        /// Same rule as in the level table: it is set only when LoadFromFile reads the text itself,
        /// and SaveToFile writes nothing without it.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;// 主要给批量表同步使用
        public StringBuilder sb;// 主要给导出批量修改表使用

        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            // with unity bundle
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile, bytes =>
            {
                textBytes = bytes;

                if (callback != null)
                {
                    callback(m_strFile);
                }
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblMythicLevelReward.Clear();
            anIndex.Clear();
            // Resetting the static key here means a continuation row can attach only to an ID seen
            // earlier in this same load.
            m_nLastKey = 0;

            spaceList.Clear();// 主要给批量表同步使用
            cellList.Clear();
            oVecLines = new List<string>();// 主要给批量表同步使用

            string strFile = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                // with unity bundle
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                // For example, path "out/" with "gamedata/tbdata/table/mythic_level_reward" gives
                // "out/tbdata/table/mythic_level_reward.txt".
                filePath = path + strFile.Substring(9) + ".txt"; // 主要给批量表同步使用
            }
            if (textBytes == null)
            {
                return false;
            }

            // Read as Line
            Stream oFile = new MemoryStream(textBytes);
            StreamReader oReadFile = new StreamReader(oFile);

            string szLine = oReadFile.ReadLine();
            oVecLines.Add(szLine);// 主要给批量表同步使用
            while (szLine != null)
            {
                szLine = oReadFile.ReadLine();
                if (szLine != null
                    && string.IsNullOrEmpty(szLine.Trim()))
                {
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);

                }
                if (szLine != null)
                    oVecLines.Add(szLine);// 主要给批量表同步使用
            }
            oReadFile.Close();

            //to add condition description
            string[] title = oVecLines[1].Split('\t');

            //data updated
            if (title.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.BuildFile, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));

            }
            for (uint i = 0; i < title.Length; i++)
            {
                string key = title[i];
                //data added
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.BuildFile, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, title[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = key;
                }
                else
                {
                    anIndex.Add((int)i, key);
                }

            }

            //strslit split 
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                string[] oVecData = oVecLines[(int)i].Split('\t');
                StrucCTblMythicLevelReward pstItem = new StrucCTblMythicLevelReward();
                int j = 0;
                foreach (string aszData in oVecData)
                {
                    if (j > anIndex.Count - 1)
                    {
                    }
                    else if (anIndex[j] == "ID")
                    {
                        // An empty ID cell becomes 0 and is noted in spaceList, and _AddItem then
                        // treats the row as a continuation of the previous ID. An unparseable ID
                        // also ends as 0 and is treated the same way.
                        if (aszData.Length > 0)
                        {
                            if (!int.TryParse(aszData, out pstItem.m_nID))
                            {
                                if (!string.IsNullOrEmpty(aszData))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nID");
                            }
                        }
                        else
                        {
                            pstItem.m_nID = 0;

                            // 主要给批量表同步使用
                            if (spaceList.TryGetValue(pstItem, out var list)) // 如果字典里面有新加的这个key
                            {
                                list.Add(j);// 就把列号推进对应的列表
                            }
                            else // 否则在字典里创建一个新key，添加一个新list
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(pstItem, list);
                            }
                        }
                    }
                    else if (anIndex[j] == "Level")
                    {
                        if (aszData.Length > 0)
                        {
                            if (!int.TryParse(aszData, out pstItem.m_nLevel))
                            {
                                if (!string.IsNullOrEmpty(aszData))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nLevel");
                            }
                        }
                        else
                        {
                            pstItem.m_nLevel = 0;

                            // 主要给批量表同步使用
                            if (spaceList.TryGetValue(pstItem, out var list)) // 如果字典里面有新加的这个key
                            {
                                list.Add(j);// 就把列号推进对应的列表
                            }
                            else // 否则在字典里创建一个新key，添加一个新list
                            {
                                list = new List<int>();
                                list.Add(j);
                                spaceList.Add(pstItem, list);
                            }
                        }
                    }
                    else if (anIndex[j] == "RewardShow")
                    {
                        if (title.Length > j)
                        {
                            pstItem.m_strRewardShow = aszData;
                        }
                    }
                    else if (anIndex[j] == "TreasureBox")
                    {
                        if (title.Length > j)
                        {
                            pstItem.m_strTreasureBox = aszData;
                        }
                    }
                    else if (anIndex[j] == "NODEFINE")
                    {
                        cellList[pstItem] = oVecData;
                    }
                    j++;
                }
                // Rows are keyed by ID, not Level. For example, IDs 5, empty, empty, 7 give key 5
                // with three rows and key 7 with one, and the two middle rows get m_nID set to 5.
                if (!_AddItem(pstItem.m_nID, pstItem))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.BuildFile, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            textBytes = null;

            return true;
        }

        // 主要给导出批量修改表使用
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();

            sb.Append(oVecLines[0]);
            sb.AppendLine(); // 自动换行
            sb.Append(oVecLines[1]);
            sb.AppendLine(); // 自动换行

            foreach (var kv in m_hTblMythicLevelReward)
            {
                // Each ID's list is written in stored order, and i counts the position of the row
                // within its group.
                var listPstItem = kv.Value;
                for (int i = 0; i < listPstItem.Count; i++)
                {
                    var pstItem = listPstItem[i];
                    bool hasVal = spaceList.TryGetValue(pstItem, out var list); // 是否有空格子的列
                    int j = 0;
                    int length = anIndex.Count;
                    while (j < length)
                    {
                        // The first column of a group's first row always goes through the switch,
                        // even if it was noted as empty. Every other noted cell is written empty.
                        if (!(i == 0 && j == 0) && hasVal && list.Contains(j))
                        {
                            sb.Append(""); // 把空串留给那些空值的列
                        }
                        else
                        {
                            switch (anIndex[j])
                            {
                                case "ID":
                                    // Only a group's first row carries the ID. Later rows get an
                                    // empty cell, which reproduces the continuation rows that
                                    // _AddItem folded into the group, so a reload rebuilds the
                                    // same lists.
                                    if (i == 0)
                                    {
                                        sb.Append(pstItem.m_nID.ToString());
                                    }
                                    else
                                    {
                                        sb.Append("");
                                    }
                                    break;

                                case "Level":
                                    sb.Append(pstItem.m_nLevel.ToString());
                                    break;

                                case "RewardShow":
                                    sb.Append(pstItem.m_strRewardShow.ToString());
                                    break;

                                case "TreasureBox":
                                    sb.Append(pstItem.m_strTreasureBox.ToString());
                                    break;

                                case "NODEFINE":
                                    string[] cells;
                                    // An unknown column is written from that row's stored cells,
                                    // or left empty when the source row was shorter than the
                                    // header.
                                    if (cellList.TryGetValue(pstItem, out cells) && j < cells.Length) sb.Append(cells[j]);
                                    break;

                            }
                        }
                        if (j < anIndex.Count - 1)
                            sb.Append("\t");
                        else
                            sb.Append("\r\n"); // 换行
                        j++;
                    }
                }
            }

            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is overwritten in UTF-16 with CRLF row endings, the same way as the level
            // table.
            StreamWriter fs = new StreamWriter(filePath, false, Encoding.Unicode);

            fs.Write(sb);
            fs.Close();
            fs.Dispose();
        }

        /// <summary>
        /// Each list holds one group's rows in file order. The first row had a nonzero ID in the
        /// file, and the rest had an ID that parsed to 0.
        /// </summary>
        public Dictionary<int, List<StrucCTblMythicLevelReward>> m_hTblMythicLevelReward = new Dictionary<int, List<StrucCTblMythicLevelReward>>();

        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// StrucCTblMythicLevelReward does not override equality, so each row object is its own key
        /// here and in cellList, even when two rows hold the same values.
        /// </summary>
        private Dictionary<StrucCTblMythicLevelReward, List<int>> spaceList = new Dictionary<StrucCTblMythicLevelReward, List<int>>();// 主要给批量表同步使用
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblMythicLevelReward, string[]> cellList = new Dictionary<StrucCTblMythicLevelReward, string[]>();

        //add condition field name
        public List<string> keyList = new List<string>
        {
            "ID",
            "Level",
            "RewardShow",
            "TreasureBox",
        };

        /// <summary>
        /// Static and shared by all instances; the load name and the save path are both built from
        /// it.
        /// </summary>
        public static string
            m_strFile = "gamedata/tbdata/table/mythic_level_reward";
        private byte[] textBytes;

        /// <summary>
        /// This is static, so it is shared across instances. LoadFromFile resets it, so a file
        /// whose first row has a blank ID fails to load.
        /// </summary>
        public static int m_nLastKey = 0;
        /// <summary>
        /// Returns the stored list itself, so anything added to it changes the table. _AddItem
        /// appends continuation rows through this list.
        /// </summary>
        public List<StrucCTblMythicLevelReward> Get(int nID)
        {
            if (m_hTblMythicLevelReward.ContainsKey(nID))
                return m_hTblMythicLevelReward[nID];
            else
            {
                return null;
            }
        }
        /// <summary>
        /// An ID of 0 marks a continuation row: the row takes m_nLastKey as its ID and joins that
        /// list. A nonzero ID that already exists fails, so each group must be contiguous; for
        /// example, IDs 5, 7, 5 stop the load at the third row. Only a new ID updates m_nLastKey.
        /// </summary>
        public bool _AddItem(int nID, StrucCTblMythicLevelReward poItem)
        {
            if (nID == 0)
            {
                nID = m_nLastKey;
                if (nID == 0)
                {
                    LSLog.LogErrorFormat($"Load File {m_strFile} failed, key of first row is null");
                    return false;
                }
                poItem.m_nID = nID;
                Get(nID).Add(poItem);
                return true;
            }
            else if (Get(nID) != null)
            {
                LSLog.LogErrorFormat($"Load File {m_strFile} failed, nID:{nID} is repeated!");
                return false;
            }
            List<StrucCTblMythicLevelReward> lstCTblMythicLevelReward = new List<StrucCTblMythicLevelReward>();
            lstCTblMythicLevelReward.Add(poItem);
            m_hTblMythicLevelReward.Add(nID, lstCTblMythicLevelReward);
            m_nLastKey = nID;
            return true;
        }
    }
}
