/*
 * Defines one reward row (a type, a rank and a reward string) with binary read and write methods,
 * and a table class that loads tab-separated reward text into lists grouped by reward type. A row
 * with a type starts a group; following rows whose type is blank or 0 are treated as continuation
 * rows and appended to that group through m_nLastKey in _AddItem. LoadFromFile records blank cells
 * and unknown columns in spaceList and cellList, and SaveToFile writes each group back with the
 * type only on its first row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GameData;

namespace Tableload
{
    /// <summary>
    /// 结构 排行榜奖励表格
    /// </summary>
    [Serializable]
    public class StrucCTblRankReward
    {
        /// <summary>
        /// 排行奖励类型
        /// </summary>
        public Int32  m_nRankBoardRewardType;
        /// <summary>
        /// 名次段
        /// </summary>
        public Int32  m_nRank;
        /// <summary>
        /// 奖励列表
        /// </summary>
        public String m_strReward;


        /// <summary>
        /// 设定结构内容默认值
        /// </summary>
        public StrucCTblRankReward()
        {
            // Reward defaults to an empty string rather than null, so a row whose Reward column is
            // missing still holds a usable string.
            m_nRankBoardRewardType = 0;
            m_nRank = 0;
            m_strReward = "";
        }

        /// <summary>
        /// BinaryReader读取
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nRankBoardRewardType = br.ReadInt32();
            m_nRank = br.ReadInt32();
            // The string is read through DataUtil.ReadString, so its byte layout is whatever
            // DataUtil.Write produces in Serialize; the two must stay paired.
            m_strReward = DataUtil.ReadString(br);
        }

        /// <summary>
        /// BinaryWriter序列化
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nRankBoardRewardType);
            bw.Write(m_nRank);
            // Writes fields in the order Deserialize reads them: type, rank, then the reward
            // string.
            DataUtil.Write(bw, m_strReward);
        }
    }

    /// <summary>
    /// 数据表 排行榜奖励表格
    /// </summary>
    public class CTblRankReward
    {
        /// <summary>
        /// 数据表名
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/rank_reward";

        private String filePath;
        private List<String> oVecLines;
        public StringBuilder sb;
        /// <summary>
        /// Reward type to its rows in file order; a type's list is created by its first row and
        /// grows with each continuation row.
        /// </summary>
        public Dictionary<Int32 , List<StrucCTblRankReward >> m_hTblRankReward = new Dictionary<Int32 , List<StrucCTblRankReward >>();
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        private Dictionary<StrucCTblRankReward, List<int>> spaceList = new Dictionary<StrucCTblRankReward , List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblRankReward, string[]> cellList = new Dictionary<StrucCTblRankReward , string[]>();
        /// <summary>
        /// Static, so it is shared by all instances; LoadFromFile resets it. It remembers the
        /// type of the last row that gave a type, for continuation rows.
        /// </summary>
        public static int m_nLastKey = 0;

        private byte[] textBytes = null;

        public void PreLoadFileBundle(string path="", string area="land", Action<string> callback=null)
        {
            string strFileNew = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFileNew, bytes =>
            {
                textBytes = bytes;
                if (callback != null)
                    callback(m_strFile);
            });
        }

        /// <summary>
        /// Parses each data row and hands it to _AddItem, which groups rows by type. Returns false
        /// when no bytes are available or when _AddItem rejects a row.
        /// </summary>
        public Boolean LoadFromFile(String path = "", string area = "land")
        {
            m_hTblRankReward.Clear();
            anIndex.Clear();
            m_nLastKey = 0;
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            string strFileNew = m_strFile.Replace("$area$", area);

            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFileNew);
                // Only the text path sets filePath; bundle bytes leave it as it was.
                filePath = path + strFileNew.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream str = new MemoryStream(textBytes);
            StreamReader stm = new StreamReader(str);
            String s = stm.ReadLine(); // comment line
            oVecLines.Add(s);
            while (s != null)
            {
                s = stm.ReadLine();
                if (s != null && string.IsNullOrEmpty(s.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if(s != null)
                    oVecLines.Add(s);
            }
            stm.Close();

            // The second line is the header; a mismatch with keyList is only logged.
            String[] sKeys = oVecLines[1].Split('\t');
            if (sKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Tableload, String.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            for (uint i = 0; i < sKeys.Length; ++i)
            {
                string key = sKeys[i];
                if (!keyList.Contains(key))
                {
                    LSLog.Log(LSLogTag.Tableload, String.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, sKeys[i]));
                    key = "NODEFINE";
                }
                if (anIndex.ContainsKey((int) i))
                {
                    anIndex[(int) i] = key;
                }
                else
                {
                    anIndex.Add((int) i, key);
                }
            }
            // Data rows start after the comment and header lines; whitespace-only rows add nothing
            // and do not change m_nLastKey.
            for (uint i = 2; i < oVecLines.Count; ++i)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                String[] sLine = oVecLines[(int)i].Split('\t');
                StrucCTblRankReward stu = new StrucCTblRankReward();
                for (int ii = 0, max = sLine.Length; ii < max; ii++)
                {
                    String s2 = sLine[ii];
                    if (ii > anIndex.Count - 1) continue;

                    switch (anIndex[ii])
                    {
                        case ("RankBoardRewardType"):
                        {
                            if (s2.Length > 0)
                            {
                                // A blank, unparsable or literal 0 type all end as 0 here, which
                                // _AddItem treats as a continuation row; only the blank case
                                // records column 0 in spaceList.
                                if (!Int32.TryParse(s2, out stu.m_nRankBoardRewardType))
                                {
                                    if(!string.IsNullOrEmpty(s2))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRankBoardRewardType");
                                }
                            }
                            else
                            {
                                stu.m_nRankBoardRewardType = 0;
                                List<int> fields;
                                if (spaceList.TryGetValue(stu, out fields))
                                {
                                    fields.Add(ii);
                                }
                                else
                                {
                                    fields = new List<int>();
                                    fields.Add(ii);
                                    spaceList.Add(stu, fields);
                                }
                            }
                            break;
                        }
                        case ("Rank"):
                        {
                            if (s2.Length > 0)
                            {
                                if (!Int32.TryParse(s2, out stu.m_nRank))
                                {
                                    if(!string.IsNullOrEmpty(s2))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRank");
                                }
                            }
                            else
                            {
                                stu.m_nRank = 0;
                                List<int> fields;
                                if (spaceList.TryGetValue(stu, out fields))
                                {
                                    fields.Add(ii);
                                }
                                else
                                {
                                    fields = new List<int>();
                                    fields.Add(ii);
                                    spaceList.Add(stu, fields);
                                }
                            }
                            break;
                        }
                        case ("Reward"):
                        {
                            // Reward is kept as the raw cell text, so an empty cell stays empty
                            // and needs no spaceList entry.
                            if (sKeys.Length > ii) stu.m_strReward = (s2);
                            break;
                        }
                        case ("NODEFINE"):
                            // Keeps the whole split row for writing unknown columns back by
                            // position.
                            cellList[stu] = sLine;
                            break;
                    }
                }
                // For example, type cells 2, blank, 5 give key 2 with two rows and key 5 with one;
                // a later row with type 2 fails as repeated, since 2 already has a list.
                if (!_AddItem(stu.m_nRankBoardRewardType, stu))
                {
                    textBytes = null;
                    return false;
                }
            }
            // Counts include the two header lines; columns are counted from keyList.
            LSLog.Log(LSLogTag.Tableload, String.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the header lines as loaded, then every row of every group, groups in the
        /// dictionary's enumeration order and rows in list order. Only the first row of a group (i
        /// == 0) writes its type, so the grouping survives a reload.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            sb.Append(oVecLines[0]); sb.AppendLine();
            sb.Append(oVecLines[1]); sb.AppendLine();
            foreach (KeyValuePair<Int32  , List<StrucCTblRankReward >> pair in m_hTblRankReward)
            {
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    StrucCTblRankReward stu = pair.Value[i];
                    List<Int32> fields;
                    bool bNeedSpace = spaceList.TryGetValue(stu, out fields);
                    for (int ii = 0, max = anIndex.Count; ii < max; ii++)
                    {
                        // The blank-cell shortcut is skipped only for the type cell of a group's
                        // first row, so that row always writes its type even if it was recorded as
                        // blank.
                        if (i != 0 || ii != 0)
                        {
                            if (bNeedSpace && fields.Contains(ii))
                            {
                                sb.Append(ii < anIndex.Count - 1 ? "\t" : "\r\n");
                                continue;
                            }
                        }
                        switch (anIndex[ii])
                        {
                            case ("RankBoardRewardType"):
                            {
                                // Continuation rows carry the group's type in memory, set by
                                // _AddItem, but are written with an empty type cell; a row whose
                                // type was a literal 0 arrives here and is written empty as well.
                                if (i == 0)
                                {
                                    sb.Append(stu.m_nRankBoardRewardType.ToString());
                                }
                                else
                                {
                                    sb.Append("");
                                }
                                break;
                            }
                            case ("Rank"):
                            {
                                sb.Append(stu.m_nRank.ToString());
                                break;
                            }
                            case ("Reward"):
                            {
                                sb.Append(stu.m_strReward.ToString());
                                break;
                            }
                            case ("NODEFINE"):
                            {
                                string[] cells;
                                // Unknown columns come from the row's stored cells; a short row
                                // gives an empty cell.
                                if (cellList.TryGetValue(stu, out cells) && ii < cells.Length) sb.Append(cells[ii]);
                                break;
                            }
                        }
                        if (ii < anIndex.Count - 1) sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");                        
                        }
                    }

                }
            }

            // Clears read-only and other attributes before the overwrite; the file is written as
            // UTF-16 with a byte-order mark.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);

            StreamWriter stw;
            stw = new StreamWriter(filePath, false, Encoding.Unicode);

            stw.Write(sb);
            stw.Close();
            stw.Dispose();
        }

        /// <summary>
        /// Returns the whole group for a type, or null if none; the list returned is the one held
        /// in the dictionary, so changes to it change the table.
        /// </summary>
        public List<StrucCTblRankReward > Get(int nRankBoardRewardType)
        {
            if (m_hTblRankReward.ContainsKey(nRankBoardRewardType))
                return m_hTblRankReward[nRankBoardRewardType];
            return null;
        }

        /// <summary>
        /// A type of 0 means a continuation row: it takes m_nLastKey, has its own type field
        /// overwritten with it, and joins that group's list. A nonzero type must be new; it starts
        /// a list and becomes the new m_nLastKey.
        /// </summary>
        public bool _AddItem(Int32  nRankBoardRewardType, StrucCTblRankReward poItem)
        {
            if (nRankBoardRewardType == 0)
            {
                nRankBoardRewardType = m_nLastKey;
                // m_nLastKey is reset in LoadFromFile, so a load whose first row has a blank type
                // fails here.
                if (nRankBoardRewardType == 0)
                {
                    LSLog.LogErrorFormat(String.Format("Load File {0} failed, key of first row is null", m_strFile));
                    return false;
                }
                poItem.m_nRankBoardRewardType = nRankBoardRewardType;
                Get(nRankBoardRewardType).Add(poItem);
                return true;
            }
            if (Get(nRankBoardRewardType) != null)
            {
                LSLog.LogErrorFormat(String.Format("Load File {0} failed, nRankBoardRewardType:{1} is repeated!", m_strFile, nRankBoardRewardType));
                return false;
            }
            List<StrucCTblRankReward > lst = new List<StrucCTblRankReward >();
            lst.Add(poItem);
            m_hTblRankReward.Add(nRankBoardRewardType, lst);
            m_nLastKey = nRankBoardRewardType;
            return true;
        }

        /// <summary>
        /// Column names parsed and written by this class; other header names map to NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>(){"RankBoardRewardType","Rank","Reward",};
    }
}
