/*
 * Loads a tab-separated table into StrucCTblPkTitle rows keyed by PostionID, and can write those
 * rows back out in the same column layout. The bytes come either from PreLoadFileBundle, which
 * stores them for the next LoadFromFile, or from LoadTableTxt inside LoadFromFile. The first text
 * line is kept verbatim, the second names the columns, and every later non-blank line is one row.
 * anIndex maps each column position to a known field name or NODEFINE, and the load fills
 * spaceList and cellList so that SaveToFile can reproduce empty numeric cells and unrecognised
 * columns. SaveToFile reuses the lines, column map and path left by the most recent load, so it
 * has nothing to write before a load.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;


namespace Tableload
{
    public class CTblPkTitle
    {
        /// <summary>
        /// Relative table name. The loaders replace a $area$ token in it with the area argument,
        /// but this value has no such token, so the name is used unchanged.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/pktitle";

        /// <summary>
        /// Target of SaveToFile. It stays empty until a load reads through LoadTableTxt, and while
        /// it is empty SaveToFile writes nothing.
        /// </summary>
        private string filePath = "";

        /// <summary>
        /// Every text line of the last load, blank lines included. Entries 0 and 1 are copied
        /// verbatim by SaveToFile, and data rows start at entry 2.
        /// </summary>
        private List<string> oVecLines = null;

        /// <summary>
        /// Output text built by the most recent SaveToFile; each call replaces it.
        /// </summary>
        public StringBuilder sb = null;

        /// <summary>
        /// Raw table bytes waiting for LoadFromFile, set by PreLoadFileBundle's callback or by
        /// LoadTableTxt. They are reset to null when a load finishes or stops on a repeated id, so
        /// preloaded bytes are parsed once.
        /// </summary>
        private byte[] textBytes = null;

        /// <summary>
        /// Fetches the bundle bytes asynchronously and only stores them; parsing waits for a later
        /// LoadFromFile. The callback receives m_strFile, not the data.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback = null)
        {
            string fileName = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileName, (bytes) =>
            {
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
        }

        /// <summary>
        /// Parses the table into m_hTblPkTitle and returns true. It returns false when no bytes are
        /// available or when a PostionID repeats.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // Everything is cleared first, so a reload replaces the table rather than merging with
            // it. A failed load keeps only the rows parsed before the failure.
            m_hTblPkTitle.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();

            oVecLines = new List<string>();
            string fileName = m_strFile.Replace("$area$", area);
            if (textBytes == null)
            {
                // This branch runs only when nothing was preloaded, and it is the only place
                // filePath is set. On a fresh instance, a load from preloaded bytes therefore
                // leaves SaveToFile with no path.
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, fileName);
                // Substring(9) drops the leading "gamedata/" (9 characters). With path "data/",
                // the file becomes "data/tbdata/table/pktitle.txt".
                this.filePath = path + fileName.Substring(9) + ".txt";
            }

            if (textBytes == null)
                return false;

            // The StreamReader honours a byte-order mark and otherwise reads UTF-8, so the UTF-16
            // file that SaveToFile writes reads back correctly.
            Stream stream = new MemoryStream(textBytes);
            StreamReader sr = new StreamReader(stream);

            // The first line is stored even if it is null. At least the header line and the
            // column-name line are required, because oVecLines[1] is indexed below without a
            // length check.
            string line = sr.ReadLine();
            oVecLines.Add(line);
            while (line != null)
            {
                line = sr.ReadLine();
                // Blank lines are logged but still stored, so positions in oVecLines match file
                // rows. Count + 1 is the 1-based row: a blank third line logs row 3, because Count
                // is 2 when it is read.
                if (line != null && string.IsNullOrEmpty(line.Trim()))
                    LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                if (line != null)
                    oVecLines.Add(line);
            }
            sr.Close();

            // The second line holds the column names. A count that differs from keyList is only
            // logged and loading goes on, because columns are matched by name, not by position.
            string[] key = oVecLines[1].Split('\t');
            if(key.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Common, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            }

            for (uint i = 0; i < key.Length; i++)
            {
                string index = key[i];
                if (!keyList.Contains(index))
                {
                    LSLog.Log(LSLogTag.Common, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, key[i]));
                    // A column name missing from keyList is mapped to NODEFINE, so its cells are
                    // kept on load and written back on save. The column itself stays in
                    // place.
                    index = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if (this.anIndex.ContainsKey((int)i))
                {
                    this.anIndex[(int)i] = index;
                }
                else
                {
                    this.anIndex.Add((int)i, index);
                }
            }

            // Rows start at index 2. Blank lines are skipped here, so they disappear on save, and
            // i + 1 in the messages is the 1-based file row.
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                // Each row gets a fresh item, and each cell is routed by the column name at its
                // position. If a row has fewer cells than columns, the missing fields keep the
                // values StrucCTblPkTitle's constructor gives them, and SaveToFile writes those
                // values.
                string[] arrays = oVecLines[(int)i].Split('\t');
                StrucCTblPkTitle item = new StrucCTblPkTitle();
                int j = 0, count = arrays.Length;
                while (j < count)
                {
                    string str = arrays[j];
                    // Cells beyond the named columns are ignored and are not kept for saving.
                    if (j  > this.anIndex.Count -1)
                    {
                        j++;
                        continue;
                    }

                    switch (this.anIndex[j])
                    {
        			// int m_nPostionID
        			case "PostionID":
        			// Split never yields null, so Length > 0 only tells empty cells from filled
        			// ones. When parsing fails, TryParse leaves the field at 0 and the row is
        			// still added, so SaveToFile writes 0 in place of the bad text.
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nPostionID))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPostionID");
        				}
        			}
                    else
                    {
                        // An empty cell becomes 0 in memory, and its position j is recorded under
                        // this item in spaceList so SaveToFile writes the cell empty instead of 0.
                        // An empty PostionID also makes the row key 0, so a second row with an
                        // empty PostionID fails as a duplicate.
                        item.m_nPostionID = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nPositon
        			case "Positon":
        			// Every numeric column repeats the PostionID pattern with its own field: bad
        			// text is logged and left at 0, and an empty cell is recorded in spaceList.
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nPositon))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPositon");
        				}
        			}
                    else
                    {
                        item.m_nPositon = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nStar
        			case "Star":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nStar))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nStar");
        				}
        			}
                    else
                    {
                        item.m_nStar = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nExp
        			case "Exp":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nExp))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nExp");
        				}
        			}
                    else
                    {
                        item.m_nExp = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// string m_strDesc
        			case "Desc":
                    // j is already below anIndex.Count here, which equals key.Length, so this check
                    // always passes.
                    if ((uint)(j) < key.Length)
                    {
        			    // Text is stored as read. An empty Desc is not put in spaceList, because
        			    // writing the empty string back already produces an empty cell.
        			    item.m_strDesc = str;
        			}
        			break;

        			// int m_nBaseSkillPoint
        			case "BaseSkillPoint":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nBaseSkillPoint))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nBaseSkillPoint");
        				}
        			}
                    else
                    {
                        item.m_nBaseSkillPoint = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nRewardTimes
        			case "RewardTimes":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nRewardTimes))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nRewardTimes");
        				}
        			}
                    else
                    {
                        item.m_nRewardTimes = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nJunGongMax
        			case "JunGongMax":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nJunGongMax))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nJunGongMax");
        				}
        			}
                    else
                    {
                        item.m_nJunGongMax = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nSectionMax
        			case "SectionMax":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nSectionMax))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nSectionMax");
        				}
        			}
                    else
                    {
                        item.m_nSectionMax = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nKofJunGong
        			case "KofJunGong":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nKofJunGong))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nKofJunGong");
        				}
        			}
                    else
                    {
                        item.m_nKofJunGong = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nFreedomJunGong
        			case "FreedomJunGong":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nFreedomJunGong))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFreedomJunGong");
        				}
        			}
                    else
                    {
                        item.m_nFreedomJunGong = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nKofLoseJG
        			case "KofLoseJG":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nKofLoseJG))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nKofLoseJG");
        				}
        			}
                    else
                    {
                        item.m_nKofLoseJG = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nFreedomLoseJG
        			case "FreedomLoseJG":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nFreedomLoseJG))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nFreedomLoseJG");
        				}
        			}
                    else
                    {
                        item.m_nFreedomLoseJG = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// int m_nPositionPrice
        			case "PositionPrice":
        			if (str.Length > 0)
        			{
        				if (!int.TryParse(str, out item.m_nPositionPrice))
        				{
        					if (!string.IsNullOrEmpty(str))
                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, i + 1, "nPositionPrice");
        				}
        			}
                    else
                    {
                        item.m_nPositionPrice = 0;
                        List<int> list;
                        if(spaceList.TryGetValue(item, out list))
                        {
                            list.Add(j);
                        }
                        else
                        {
                            list = new List<int>();
                            list.Add(j);
                            spaceList.Add(item, list);
                        }
                    }
        			break;

        			// string m_strPostionIcon
        			case "PostionIcon":
                    // The icon name is kept as raw text with no parsing, so an empty cell stays
                    // empty.
                    if ((uint)(j) < key.Length)
                    {
        			    item.m_strPostionIcon = str;
        			}
        			break;

        			case "NODEFINE":
        			// This stores the whole split row, not just this cell. With several
        			// unrecognised columns the same array is stored again, and SaveToFile picks
        			// each cell by its position.
        			cellList[item] = arrays;
        			break;

                    }
                    j++;
                }

                // Rows are keyed by PostionID. A repeat aborts the load, keeps the earlier rows in
                // m_hTblPkTitle and drops the bytes.
                if (!_AddItem(item.m_nPostionID, item))
                {
                    textBytes = null;
                    return false;
                }
            }

            // The reported line count includes the two header lines and any blank lines. The
            // column count is keyList's, not the file's.
            LSLog.Log(LSLogTag.Common, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // With the bytes dropped, the next load reads through LoadTableTxt unless
            // PreLoadFileBundle runs again first.
            textBytes = null;

            return true;
        }

        /// <summary>
        /// Maps each column position to its field name, or to NODEFINE for names not in keyList. It
        /// is rebuilt on each load, and SaveToFile uses it to lay out every row.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();

        /// <summary>
        /// For each row item, the column positions whose numeric cells were empty, so SaveToFile
        /// leaves those cells blank.
        /// </summary>
        private Dictionary<StrucCTblPkTitle, List<int>> spaceList = new Dictionary<StrucCTblPkTitle, List<int>>();
        // The cells of each row that has a NODEFINE column, so the save writes those cells back.
        private Dictionary<StrucCTblPkTitle, string[]> cellList = new Dictionary<StrucCTblPkTitle, string[]>();

        /// <summary>
        /// Loaded rows keyed by PostionID. LoadFromFile adds rows only through _AddItem, which
        /// keeps the ids unique.
        /// </summary>
        public Dictionary<int, StrucCTblPkTitle> m_hTblPkTitle = new Dictionary<int, StrucCTblPkTitle>();

        /// <summary>
        /// Column names this class parses; a file column whose name is missing here becomes
        /// NODEFINE. The order of this list does not affect loading, because membership is checked
        /// with Contains.
        /// </summary>
        public List<string> keyList = new List<string>()
        {
			"PostionID",	//id
			"Positon",	//荣誉职位
			"Star",		//需求荣誉星数
			"Exp",		//需求奖励荣誉经验
			"Desc",		//效果描述
			"BaseSkillPoint",	//每天领取技能点
			"RewardTimes",	//每天领取技能点次数
			"JunGongMax",	//军团贡献上限(集合)
			"SectionMax",	//阶段上限(时间:天)
			"KofJunGong",	//跨服军团贡献
			"FreedomJunGong", //个人自由竞拍军团贡献
			"KofLoseJG", //跨服军团落选返回军团贡献
			"FreedomLoseJG", //个人自由竞拍落选返回军团贡献
			"PositionPrice", //个人自由竞拍单价
			"PostionIcon", //徽章icon名称
		};

        /// <summary>
        /// Adds the row unless its id is already present. On a repeat it logs the id cast to
        /// UInt32, so -1 shows as 4294967295, and returns false without changing the table.
        /// </summary>
        public bool _AddItem(int nPostionID, StrucCTblPkTitle poItem)
        {
            StrucCTblPkTitle pStrucKey = Get(nPostionID);
            if (pStrucKey != null)
            {
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nPostionID {1} repeat", m_strFile, (UInt32)nPostionID));
                return false;
            }

            m_hTblPkTitle.Add(nPostionID, poItem);
            return true;
        }

        /// <summary>
        /// Returns the row with this PostionID, or null when no such row is loaded.
        /// </summary>
        public StrucCTblPkTitle Get(int nPostionID)
        {
            if (m_hTblPkTitle.ContainsKey(nPostionID))
                return (StrucCTblPkTitle)m_hTblPkTitle[nPostionID];
            return null;
        }

        /// <summary>
        /// Rebuilds the whole text file from m_hTblPkTitle: both header lines verbatim, then one
        /// line per stored row in the dictionary's enumeration order. The code does not sort the
        /// rows, and the file at filePath is overwritten.
        /// </summary>
        public void SaveToFile()
        {
            if (filePath == "")
                return;

            sb = new StringBuilder();

            // 开头
            sb.Append(oVecLines[0]);
            sb.AppendLine();

            sb.Append(oVecLines[1]);
            sb.AppendLine();

            foreach(var ele in m_hTblPkTitle)
            {
                var item = ele.Value;
                List<int> list;
                // A row with no empty numeric cell has no spaceList entry, so list stays null;
                // isEmptyLine guards its use.
                bool isEmptyLine = spaceList.TryGetValue(item, out list);
                // 内容
                for (int i = 0, count = (int)anIndex.Count; i < count; ++i)
                {
                    // Each row gets exactly anIndex.Count cells, so every line matches the
                    // column-name line even if its source row was shorter or longer.
                    if(isEmptyLine && list.Contains(i))
                    {
                        // Appending nothing leaves the cell empty; the separator after it is still
                        // added below.
                        sb.Append("");
                    }
                    else
                    {                    
                        switch (anIndex[i])
                        {
                            case "PostionID":		//id
                        		sb.Append(item.m_nPostionID.ToString());
                            break;
                                
                            case "Positon":		//荣誉职位
                        		sb.Append(item.m_nPositon.ToString());
                            break;
                                
                            case "Star":		//需求荣誉星数
                        		sb.Append(item.m_nStar.ToString());
                            break;
                                
                            case "Exp":		//需求奖励荣誉经验
                        		sb.Append(item.m_nExp.ToString());
                            break;
                                
                            case "Desc":		//效果描述
                        		sb.Append(item.m_strDesc.ToString());
                            break;
                                
                            case "BaseSkillPoint":		//每天领取技能点
                        		sb.Append(item.m_nBaseSkillPoint.ToString());
                            break;
                                
                            case "RewardTimes":		//每天领取技能点次数
                        		sb.Append(item.m_nRewardTimes.ToString());
                            break;
                                
                            case "JunGongMax":		//军团贡献上限(集合)
                        		sb.Append(item.m_nJunGongMax.ToString());
                            break;
                                
                            case "SectionMax":		//阶段上限(时间:天)
                        		sb.Append(item.m_nSectionMax.ToString());
                            break;
                                
                            case "KofJunGong":		//跨服军团贡献
                        		sb.Append(item.m_nKofJunGong.ToString());
                            break;
                                
                            case "FreedomJunGong":		//个人自由竞拍军团贡献
                        		sb.Append(item.m_nFreedomJunGong.ToString());
                            break;
                                
                            case "KofLoseJG":		//跨服军团落选返回军团贡献
                        		sb.Append(item.m_nKofLoseJG.ToString());
                            break;
                                
                            case "FreedomLoseJG":		//个人自由竞拍落选返回军团贡献
                        		sb.Append(item.m_nFreedomLoseJG.ToString());
                            break;
                                
                            case "PositionPrice":		//个人自由竞拍单价
                        		sb.Append(item.m_nPositionPrice.ToString());
                            break;
                                
                            case "PostionIcon":		//徽章icon名称
                        		sb.Append(item.m_strPostionIcon.ToString());
                            break;
                                
                            case "NODEFINE":
                        		string[] cells;
                        		// cells is the row's original split. The i < cells.Length test
                        		// covers a source row shorter than the header, which then gets an
                        		// empty cell.
                        		if (cellList.TryGetValue(item, out cells) && i < cells.Length) sb.Append(cells[i]);
                            break;
                        }
                    }

                    // The last cell ends the line with \r\n and the others are followed by a tab,
                    // so three columns give a\tb\tc\r\n. The two header lines use AppendLine's
                    // platform line ending instead.
                    if (i >= anIndex.Count - 1)
                    {
                        sb.Append("\r\n");
                    }
                    else
                    {
                        sb.Append("\t");
                    }
                }
            }

            // Attributes such as read-only are cleared so the overwrite can open the file.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark, whatever
            // encoding the source had. The false argument replaces the file instead of appending
            // to it.
            var sw = new StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            sw.Close();
            sw.Dispose();
        }

    };
    
};
