/*
 * Defines the guild level record with a fixed binary layout, and a loader that parses the
 * tab-separated guild level table into a map keyed by level and can write it back as text. The
 * bytes come from PreLoadFileBundle's async callback or, if none are waiting, from a direct read
 * in LoadFromFile, and they are dropped after parsing. The second header line is mapped column by
 * column into anIndex. Each data row is then parsed into a StrucCTblGuildLevel, with blank cells
 * noted in spaceList and unknown-column cells in cellList. SaveToFile replays the two header lines
 * and rebuilds each row from the map and those two records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

//guildlevel

namespace Tableload
{
    /// <summary>
    /// One table row held as eight Int32 fields, used both for the text table and for the binary
    /// form.
    /// </summary>
    [System.Serializable]
    public class StrucCTblGuildLevel
    {
        /// <summary>
        /// These zero defaults matter because LoadFromFile sets a field only when its cell is
        /// present. A row cut short after three cells keeps ViceLimit and every later field at 0.
        /// </summary>
        public StrucCTblGuildLevel()
        {
            m_nLevel = 0;
            m_nShengJiJingYan = 0;
            m_nMemberLimit = 0;
            m_nViceLimit = 0;
            m_nMaxMissionGuildCoin = 0;
            m_nMissionTreasure = 0;
            m_nMaxSkillLevel = 0;
            m_nDonateProfit = 0;
        }
        public int m_nLevel;		//等级 [导出Y类]
        public int m_nShengJiJingYan;		//升级经验 [导出C类]
        public int m_nMemberLimit;		//成员数量上限 [导出C类]
        public int m_nViceLimit;		//副帮主数量上限 [导出C类]
        public int m_nMaxMissionGuildCoin;		//每日可完成的帮贡4人上限 [导出C类]
        public int m_nMissionTreasure;		//探险宝物品表ID <= 0不产出任何物品 [导出C类]
        public int m_nMaxSkillLevel;		//技能可升级到的最大等级 [导出C类]
        public int m_nDonateProfit;		//每次捐献增加的资产 [导出C类]
        /// <summary>
        /// Reads the eight fields in declaration order as little-endian Int32 values, 32 bytes per
        /// record. The order must match Serialize exactly, or every later field shifts.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nLevel = br.ReadInt32();
            m_nShengJiJingYan = br.ReadInt32();
            m_nMemberLimit = br.ReadInt32();
            m_nViceLimit = br.ReadInt32();
            m_nMaxMissionGuildCoin = br.ReadInt32();
            m_nMissionTreasure = br.ReadInt32();
            m_nMaxSkillLevel = br.ReadInt32();
            m_nDonateProfit = br.ReadInt32();
        }
        /// <summary>
        /// Writes the same 32-byte layout that Deserialize reads, field by field in the same order.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nLevel);
            bw.Write(m_nShengJiJingYan);
            bw.Write(m_nMemberLimit);
            bw.Write(m_nViceLimit);
            bw.Write(m_nMaxMissionGuildCoin);
            bw.Write(m_nMissionTreasure);
            bw.Write(m_nMaxSkillLevel);
            bw.Write(m_nDonateProfit);

        }
    }

    public class CTblGuildLevel
    {
        /// <summary>
        /// Rows keyed by Level. _AddItem refuses a second row with the same level.
        /// </summary>
        public Dictionary<int, StrucCTblGuildLevel> m_hTblGuildLevel = new Dictionary<int, StrucCTblGuildLevel>();
        public static string m_strFile = @"gamedata/tbdata/table/guildlevel";
        /// <summary>
        /// Target path for SaveToFile. It is set only when LoadFromFile reads the file itself, not
        /// when bytes were preloaded.
        /// </summary>
        string filePath;
        Dictionary<int, string> anIndex = new Dictionary<int, string>();
        List<string> oVecLines;
        /// <summary>
        /// Bytes waiting to be parsed. They are set by PreLoadFileBundle or a direct read, and
        /// cleared to null after parsing.
        /// </summary>
        byte[] textBytes = null;

        public StringBuilder sb;//真正写入的stringbuilder
        /// <summary>
        /// path is not used here. The caller must wait for callback before calling LoadFromFile, or
        /// that call reads the file directly and ignores the bundle.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            // m_strFile holds no "$area$" at present, so area has no effect on the path.
            string assetPath = m_strFile.Replace("$area$", area);

            tablemgr.Instance.tableHelper.LoadBundleFileAsync(assetPath, (bytes) =>
            {
                textBytes = bytes;

                callback?.Invoke(m_strFile);
            });
        }

        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Clears the rows, anIndex and the empty-cell record so a reload starts fresh.
            m_hTblGuildLevel.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();

            string filepath = m_strFile.Replace("$area$", area);
            // Preloaded bytes win. Only a direct read sets filePath, which is what SaveToFile
            // needs.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, filepath);
                // Substring(9) strips "gamedata/", so path "root/" gives
                // "root/tbdata/table/guildlevel.txt".
                filePath = path + filepath.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            Stream fs = new MemoryStream(textBytes);

            StreamReader sr = new StreamReader(fs);
            string strLine = sr.ReadLine();
            // The first line is stored without checks. SaveToFile copies it back as the first
            // header line.
            oVecLines.Add(strLine);
            while (strLine != null)
            {
                strLine = sr.ReadLine();
                // An empty line is logged but kept, so logged row numbers match the file. It is
                // skipped as a row.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (strLine != null)
                    oVecLines.Add(strLine);
            }
            sr.Close();

            //********************第二行*********************
            string[] strKeys = oVecLines[1].Split('\t');
            // A column-count mismatch only logs. Unknown headers become NODEFINE; their
            // cells are kept on load and written back on save.
            if (strKeys.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }
            //把第二行的名字和激励加载到anIndex中   int是index，string是名字
            for (UInt32 i = 0; i < strKeys.Length; i++)
            {
                string name = strKeys[i];
                if (!keyList.Contains(name))
                {
                    LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strKeys[i]));
                    name = "NODEFINE";
                }

                // anIndex was cleared above, so each position is normally new and takes the Add
                // branch.
                if (anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = name;
                }
                else
                {
                    anIndex.Add((int)i, name);
                }
            }

            //*********************真正内容*********************
            for (UInt32 strIndex = 2; strIndex < oVecLines.Count; strIndex++)
            {
                // Data rows start at index 2, after both header lines. strIndex + 1 in the logs is
                // the 1-based file row.
                if (string.IsNullOrEmpty(oVecLines[(int)strIndex].Trim()))
                    continue;
                string[] s = oVecLines[(int)strIndex].Split('\t');

                StrucCTblGuildLevel tblData = new StrucCTblGuildLevel();
                for (int i = 0, max = s.Length; i < max; i++)
                {
                    String oneData = s[i];
                    // Cells beyond the header's columns are dropped and do not come back on save.
                    if (i > anIndex.Count - 1)
                        break; 

                    // Columns are matched by header name, not position, so the file may order them
                    // freely. A header with DonateProfit first still fills m_nDonateProfit from
                    // column 0.
                    switch (anIndex[i])
                    {
                        case "Level":
                            if (oneData.Length > 0)
                            {
                                // TryParse writes 0 on failure, so "x" logs an error and gives
                                // level 0, which then clashes with any other row at level 0.
                                if (!int.TryParse(oneData, out tblData.m_nLevel))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nLevel");
                                }
                            }
                            else
                            {
                                // A blank level becomes key 0 and is noted here, so the save
                                // writes the cell blank again.
                                tblData.m_nLevel = 0;
                                List<int> temp;
                                // spaceList is keyed by this row's own instance.
                                // StrucCTblGuildLevel does not override Equals or GetHashCode, so
                                // each row gets its own entry, and its list grows as more blank
                                // cells turn up.
                                if(spaceList.TryGetValue(tblData, out temp))
                                {
                                    temp.Add(i);
                                }else
                                {
                                    temp = new List<int>();
                                    temp.Add(i);
                                    spaceList.Add(tblData, temp);
                                }
                            }
                            break;
                        case "ShengJiJingYan":
                            if (oneData.Length > 0)
                            {
                                // A value such as "1,000" fails the integer parse, logs, and
                                // leaves 0. The save then writes "0", not the original text.
                                if (!int.TryParse(oneData, out tblData.m_nShengJiJingYan))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nShengJiJingYan");
                                }
                            }
                            else
                            {
                                // With the header in keyList order, a row blank in both
                                // ShengJiJingYan and MemberLimit ends up with the list [1, 2].
                                tblData.m_nShengJiJingYan = 0;
                                List<int> temp;
                                if(spaceList.TryGetValue(tblData, out temp))
                                {
                                    temp.Add(i);
                                }else
                                {
                                    temp = new List<int>();
                                    temp.Add(i);
                                    spaceList.Add(tblData, temp);
                                }
                            }
                            break;
                        case "MemberLimit":
                            if (oneData.Length > 0)
                            {
                                // Values outside the int range, such as "3000000000", also fail
                                // the parse and become 0.
                                if (!int.TryParse(oneData, out tblData.m_nMemberLimit))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nMemberLimit");
                                }
                            }
                            else
                            {
                                tblData.m_nMemberLimit = 0;
                                List<int> temp;
                                if(spaceList.TryGetValue(tblData, out temp))
                                {
                                    temp.Add(i);
                                }else
                                {
                                    temp = new List<int>();
                                    temp.Add(i);
                                    spaceList.Add(tblData, temp);
                                }
                            }
                            break;
                        case "ViceLimit":
                            if (oneData.Length > 0)
                            {
                                // The parse allows surrounding spaces, so " 5 " reads as 5 and is
                                // saved back as "5".
                                if (!int.TryParse(oneData, out tblData.m_nViceLimit))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nViceLimit");
                                }
                            }
                            else
                            {
                                tblData.m_nViceLimit = 0;
                                List<int> temp;
                                if(spaceList.TryGetValue(tblData, out temp))
                                {
                                    temp.Add(i);
                                }else
                                {
                                    temp = new List<int>();
                                    temp.Add(i);
                                    spaceList.Add(tblData, temp);
                                }
                            }
                            break;
                        case "MaxMissionGuildCoin":
                            if (oneData.Length > 0)
                            {
                                // A leading sign is accepted, so "-3" loads as -3 and is written
                                // back the same way.
                                if (!int.TryParse(oneData, out tblData.m_nMaxMissionGuildCoin))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nMaxMissionGuildCoin");
                                }
                            }
                            else
                            {
                                tblData.m_nMaxMissionGuildCoin = 0;
                                List<int> temp;
                                if(spaceList.TryGetValue(tblData, out temp))
                                {
                                    temp.Add(i);
                                }else
                                {
                                    temp = new List<int>();
                                    temp.Add(i);
                                    spaceList.Add(tblData, temp);
                                }
                            }
                            break;
                        case "MissionTreasure":
                            if (oneData.Length > 0)
                            {
                                // An unparsed value is not noted in spaceList; only a truly empty
                                // cell is written back empty.
                                if (!int.TryParse(oneData, out tblData.m_nMissionTreasure))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nMissionTreasure");
                                }
                            }
                            else
                            {
                                tblData.m_nMissionTreasure = 0;
                                List<int> temp;
                                if(spaceList.TryGetValue(tblData, out temp))
                                {
                                    temp.Add(i);
                                }else
                                {
                                    temp = new List<int>();
                                    temp.Add(i);
                                    spaceList.Add(tblData, temp);
                                }
                            }
                            break;
                        case "MaxSkillLevel":
                            if (oneData.Length > 0)
                            {
                                // An empty cell differs from a cell holding only spaces. " " is
                                // not empty, so it goes to the parse, fails, and logs.
                                if (!int.TryParse(oneData, out tblData.m_nMaxSkillLevel))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nMaxSkillLevel");
                                }
                            }
                            else
                            {
                                tblData.m_nMaxSkillLevel = 0;
                                List<int> temp;
                                if(spaceList.TryGetValue(tblData, out temp))
                                {
                                    temp.Add(i);
                                }else
                                {
                                    temp = new List<int>();
                                    temp.Add(i);
                                    spaceList.Add(tblData, temp);
                                }
                            }
                            break;
                        case "DonateProfit":
                            if (oneData.Length > 0)
                            {
                                if (!int.TryParse(oneData, out tblData.m_nDonateProfit))
                                {
                                    if (!string.IsNullOrEmpty(oneData))
                                        LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, strIndex + 1, "nDonateProfit");
                                }
                            }
                            else
                            {
                                // The list for this row may already exist from an earlier blank
                                // column, so TryGetValue appends to it rather than replacing it.
                                tblData.m_nDonateProfit = 0;
                                List<int> temp;
                                if(spaceList.TryGetValue(tblData, out temp))
                                {
                                    temp.Add(i);
                                }else
                                {
                                    temp = new List<int>();
                                    temp.Add(i);
                                    spaceList.Add(tblData, temp);
                                }
                            }
                            break;
                        case "NODEFINE":
                            // Stores the whole split row, overwriting the same array on each
                            // further NODEFINE column. SaveToFile takes only the NODEFINE
                            // positions from it.
                            cellList[tblData] = s;
                            break;
                    }

                }

                // A repeated level ends the load with false; the rows already added stay in the
                // map.
                if (!_AddItem(tblData.m_nLevel, tblData))
                {
                    textBytes = null;
                    return false;
                }
            }

            LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, (object)oVecLines.Count, (object)keyList.Count));

            // Dropping the bytes means the next LoadFromFile reads the file again unless
            // PreLoadFileBundle runs first.
            textBytes = null;

            return true;
        }

        public void SaveToFile()
        {
            // Nothing is written when the bytes came only from a preload, since filePath is then
            // still unset.
            if (string.IsNullOrEmpty(filePath))
                return;

            sb = new StringBuilder();
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Rows come out in the map's enumeration order. Columns follow anIndex, which mirrors
            // the copied header.
            foreach (KeyValuePair<int, StrucCTblGuildLevel> pair in m_hTblGuildLevel)
            {
                StrucCTblGuildLevel oTblData = pair.Value;
                List<int> spaceLocation;
                bool getLocation = spaceList.TryGetValue(oTblData, out spaceLocation);
                for (int i = 0, max = anIndex.Count; i < max; i++)
                {
                    // Cells noted blank on load are written empty with their separator, keeping
                    // blanks distinct from real zeros.
                    if(getLocation&&spaceLocation.Contains(i))
                    {
                        sb.Append("");
                        if (i < anIndex.Count - 1) sb.Append("\t");
                        else
                        {
                            sb.Append("\r\n");
                        }
                        continue;
                    }
                    // The cases cover every keyList name plus NODEFINE, which are the only values
                    // anIndex can hold, so each column writes its text.
                    switch (anIndex[i])
                    {
                        case "Level":
                            sb.Append(oTblData.m_nLevel.ToString());
                            break;
                        case "ShengJiJingYan":
                            sb.Append(oTblData.m_nShengJiJingYan.ToString());
                            break;
                        case "MemberLimit":
                            sb.Append(oTblData.m_nMemberLimit.ToString());
                            break;
                        case "ViceLimit":
                            sb.Append(oTblData.m_nViceLimit.ToString());
                            break;
                        case "MaxMissionGuildCoin":
                            sb.Append(oTblData.m_nMaxMissionGuildCoin.ToString());
                            break;
                        case "MissionTreasure":
                            sb.Append(oTblData.m_nMissionTreasure.ToString());
                            break;
                        case "MaxSkillLevel":
                            sb.Append(oTblData.m_nMaxSkillLevel.ToString());
                            break;
                        case "DonateProfit":
                            sb.Append(oTblData.m_nDonateProfit.ToString());
                            break;
                        case "NODEFINE":
                            string[] cells;
                            // An extra column "Note" at position 8 writes cells[8] from the stored
                            // row. A row that had no cell there writes an empty cell.
                            if (cellList.TryGetValue(oTblData, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                    }
                    // A tab goes between cells and a CRLF after the last one, so each row has
                    // anIndex.Count cells.
                    if (i < anIndex.Count - 1) sb.Append("\t"); else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Resets attributes such as read-only so that the overwrite is not refused.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Replaces the file with UTF-16 text through Encoding.Unicode.
            StreamWriter sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

        public StrucCTblGuildLevel Get(int nLevel)
        {
            // Returns null for a missing level instead of throwing.
            if (m_hTblGuildLevel.ContainsKey(nLevel))
                return m_hTblGuildLevel[nLevel];
            return null;
        }

        public bool _AddItem(int nLevel, StrucCTblGuildLevel poItem)
        {
            StrucCTblGuildLevel Level = Get(nLevel);
            if (Level != null)
            {
                // The unsigned cast prints a negative level such as -1 as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nLevel {1} repeat", m_strFile, (UInt32)nLevel));
                return false;
            }
            m_hTblGuildLevel.Add(nLevel, poItem);

            return true;
        }

        //单元格有跳格，写空字符串的Item与哪行行数
        private Dictionary<StrucCTblGuildLevel, List<int>> spaceList = new Dictionary<StrucCTblGuildLevel, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblGuildLevel, string[]> cellList = new Dictionary<StrucCTblGuildLevel, string[]>();
        /// <summary>
        /// The known header names. A header row with a different count only logs, and any other
        /// name maps to NODEFINE.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            "Level", "ShengJiJingYan", "MemberLimit", "ViceLimit", "MaxMissionGuildCoin", "MissionTreasure", "MaxSkillLevel", "DonateProfit", 
        };
    }
}
