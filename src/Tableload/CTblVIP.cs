/*
 * Parses a tab-separated VIP table into StrucCTblVIP objects keyed by level, and can write them
 * back to a local text file. The bytes come either from PreLoadFileBundle's bundle read or from a
 * local read inside LoadFromFile. LoadFromFile takes the second line as the header and maps each
 * column position to a name in keyList or to NODEFINE. It then fills one object per data line
 * through a switch on that name. spaceList and cellList remember, per row object, its empty
 * integer cells and its raw cells, so SaveToFile can restore both. Saving needs a prior load that
 * read from disk, because only that load sets filePath.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// One instance holds the result of the most recent load, because each LoadFromFile clears the
    /// rows, the header map and both side tables before refilling them. A reload does not touch
    /// objects that Get handed out earlier. They simply drop out of m_hTblVIP, and SaveToFile only
    /// sees the new ones.
    /// </summary>
    public class CTblVIP     
    {
          		/// <summary>
          		/// Rows keyed by the value of their Level cell. The loader fills this only through
          		/// _AddItem, which refuses a level that is already present, so each key holds one
          		/// row. A Level cell that is empty or not an integer gives key 0. For example, two
          		/// rows whose Level cells are 'x' and '' both land on 0, and the second one ends
          		/// the load. The field is public, so callers can edit rows in place, and SaveToFile
          		/// writes whatever the objects hold at that moment.
          		/// </summary>
          		public Dictionary<int, StrucCTblVIP> m_hTblVIP = new Dictionary<int, StrucCTblVIP>();
		/// <summary>
		/// Maps each column position of the current header to its column name, with unknown names
		/// stored as NODEFINE. Its Count is the header width: it sets where the row loop stops
		/// reading cells and how many cells SaveToFile writes per row. Example: header
		/// 'Level\tExp\tFoo' gives {0: Level, 1: Exp, 2: NODEFINE}, so each saved row has exactly
		/// three cells.
		/// </summary>
		private Dictionary<int, string> anIndex = new Dictionary<int, string>();         
        /// <summary>
        /// Destination of SaveToFile. It is set only when LoadFromFile reads the bytes itself. A
        /// load fed by PreLoadFileBundle leaves it as it was, either null or the path of an earlier
        /// local load. It is built from the load's path argument, then the table name without its
        /// first nine characters, then '.txt'. With the current m_strFile and path 'root/', it
        /// becomes 'root/tbdata/table/VIP.txt'.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Every line of the last load in file order, blank ones included, so index n is file line
        /// n + 1 and the error logs can print nLine + 1. SaveToFile copies indexes 0 and 1 as they
        /// are. The data lines are rebuilt from the row objects, not copied from here.
        /// </summary>
        private List<string> oVecLines;

        /// <summary>
        /// Each SaveToFile replaces this with a new builder and leaves it holding the full text
        /// that was written, so callers can read that text after the save. It stays null until the
        /// first save that gets past the filePath check.
        /// </summary>
        public StringBuilder sb;//用于表格编辑之后的保存

        /// <summary>
        /// For each row object, the column positions whose integer cell was empty. The loader sets
        /// such fields to 0, and SaveToFile writes these positions as empty cells instead of '0',
        /// so an empty cell and a cell of '0' stay different after a load and save. String columns
        /// never add entries here.
        /// </summary>
        Dictionary<StrucCTblVIP, List<int>> spaceList = new Dictionary<StrucCTblVIP, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        Dictionary<StrucCTblVIP, string[]> cellList = new Dictionary<StrucCTblVIP, string[]>();
 

      /// <summary>
      /// Column names the loader knows, in the same order as the cases of both switches, and each
      /// name has a case in each switch. A header name not in this list is treated as NODEFINE. Its
      /// Count is compared with the header width only to log a rebuild hint, so a header with
      /// extra, missing or reordered columns still loads by name. The list is public and mutable:
      /// removing a name here turns that column into NODEFINE, whose cells are then kept only as
      /// raw text.
      /// </summary>
      public List<string> keyList = new List<string>{"Level","Exp","ExpParam","BuyThewTimes","BuyThewAdd","BuyFightSoulExpTimes","BuyGoldTimes","BuyGoldAdd","ResignTimes","CanResetCopy","CanResetEliteCopy","CanSingleWipeoutNightmare","CanResetNightmareTeamCopy","VIPSpriteName","VIPPictureName","VIPReward","VIPRewardCost","VIPRewardCostPrice","StoreRefreshTimes","TeamResetTimes","MaxSkillPoint","BuySkillPointLimit","ExtraTimes","ParkourTimes","LevelTeamChallengeNum","TreasureTimes","ContestTimes","FairylandTimes","MysticCanyonTimes","EffectivePKTimes","AsyncBuyTimes","AsyncChallengeTimes","AsyncRefreshTimes","AsyncChallengeNoCD","LevelTeamChallengeBuyTimes","TreasureBuyTimes","ContestBuyTimes","FairylandBuyTimes","MysticCanyonBuyTimes","EffectivePKBuyTimes","UseYBCombine","BuyBreakthroughStoneTimes","BuyBreakthroughStoneAdd","RunningHeroResetTimes","LevelTeamBuyTimes","YBFightSoulRefineTimes","BlackStoreRate","BuyGuildTimesLimit","GuildPkTimesLimit","BuyVigorTimes","BuyVigorAdd","TreasureAddRatio","ContestAddRatio","FairylandAddRatio","ReduceLoseGrade","KofLoseGrade","ChatColor","DelegateTaskHours","MythicBuyTimes","Moba3v3BuyTimes","Moba3v3RewardTimes","SeasonTreasureExpBuyTimes","SeasonTreasureExpAdd","HeroFarmAddTime","BuyGuildChallengeTimes","WorldBossTimes","WorldBossBuyTimes","FiveTrialDayTimes","HerosWarTimes","HerosWarBuyTimes"};

        /// <summary>
        /// Raw table bytes waiting to be parsed. Set by PreLoadFileBundle or by the local read in
        /// LoadFromFile, and cleared at the end of a load, whether it succeeds or fails.
        /// </summary>
        private byte[] textBytes;
        /// <summary>
        /// Starts a bundle read and stores the returned bytes in textBytes for the next
        /// LoadFromFile; it parses nothing, and its path argument is not used. Callers should wait
        /// for the callback before calling LoadFromFile. A load that runs first finds textBytes
        /// null and reads the table from disk instead. If the bundle delivers null, textBytes stays
        /// null and the next load falls back to the local read.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", System.Action<string> callback =null)
        {
            // The current m_strFile has no $area$ token, so the replace returns it unchanged. area
            // only matters if m_strFile is reassigned to a name that contains the token.
            string fileR = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(fileR, (bytes) =>
            {
                // Overwrites any bytes from an earlier preload that no load has used yet, so only
                // the latest delivery is parsed.
                textBytes = bytes;
                // The callback receives m_strFile as it stands, before the area replacement, not
                // fileR.
                callback?.Invoke(m_strFile); 
            });
        }
        /// <summary>
        /// Returns true after every non-blank data line has been parsed and added. Returns false
        /// when no bytes could be obtained or a level repeats. Preloaded bytes take priority, and
        /// in that case path and area are not used at all. A file with fewer than two lines throws
        /// when the header is read. A cell that fails to parse is only logged and never makes the
        /// load fail.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All four maps are cleared before the bytes are checked, so even a call that returns
            // false for missing bytes leaves the table empty.
            m_hTblVIP.Clear();//可能是重载定值表
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            // A fresh list on each load, so lines from a previous load are never mixed into this
            // one.
            oVecLines = new List<string>();
			
            string file = m_strFile.Replace("$area$", area);
            // The local read happens only when no preloaded bytes are waiting, and this is the
            // only place filePath is assigned. After a bundle-fed load, SaveToFile therefore
            // targets the path of an earlier local load, if there was one.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, file);
                // Substring(9) cuts the first nine characters, 'gamedata/' for the current
                // m_strFile, and nothing is inserted between path and the rest, so path 'root'
                // gives 'roottbdata/table/VIP.txt'. filePath is set even when LoadTableTxt has
                // just returned null.
                filePath = path + file.Substring(9) + ".txt";
            }
            // Null here means neither the preload nor LoadTableTxt produced data. Nothing has been
            // parsed, and textBytes needs no clearing.
            if (textBytes == null)
                return false;
            // The StreamReader below uses its default settings: UTF-8, unless the bytes begin with
            // a byte order mark, in which case the mark decides the encoding. That detection lets
            // it read the UTF-16 text SaveToFile writes, provided those bytes reach it unchanged.
            Stream stream = new MemoryStream(textBytes);
            StreamReader fromFile = new StreamReader(stream);
            string sLine;
            // The first line is stored even when ReadLine returns null, which happens only for
            // empty input. oVecLines then has one entry, and oVecLines[1] below throws, as it does
            // for any input with fewer than two lines.
            sLine = fromFile.ReadLine();
            oVecLines.Add(sLine);
            // ReadLine removes '\n', '\r' and '\r\n' line ends, so the last cell of a line never
            // carries a carriage return into a parse or a string field.
            while (sLine != null)
            {
                sLine = fromFile.ReadLine();
                // Blank or whitespace-only lines are reported with their 1-based line number and
                // still kept. Count lines are already stored, so this one is Count + 1. The data-row
                // loop skips such lines.
                if (sLine != null && string.IsNullOrEmpty(sLine.Trim())) LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
				
                if (sLine != null) oVecLines.Add(sLine);
            }

            // Closing the reader also closes the MemoryStream over textBytes. The array itself is
            // dropped only at the end of the method.
            fromFile.Close();


            // Index 0 is never parsed; SaveToFile only copies it back. Header names are not
            // trimmed, and Split keeps empty entries. So 'Level ' with a trailing space, or the
            // empty name left by a trailing tab, is not in keyList and becomes a NODEFINE column.
            string[] astrKeys = oVecLines[1].Split('\t');//改表暂时加在第二行，需要考虑中途加项的兼容性
            // Only the widths are compared, and the only result is a log line. A header of the
            // same width with one name changed passes this test; the per-name check below catches
            // it instead.
            if (astrKeys.Length != keyList.Count)//加项了，要重新生成代码文件
            { 
                LSLog.Log(LSLogTag.Table, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
            } 
            // The loop runs once per header cell, so anIndex ends with exactly astrKeys.Length
            // entries numbered from 0. nIndex is a uint, cast to int for the key.
            for (uint nIndex = 0; nIndex < astrKeys.Length; nIndex++)
            {
                string key = astrKeys[nIndex];
                    // A name not in keyList is logged, and its column's cells are kept for the save.
                    if (!keyList.Contains(key))
                    {
                        LSLog.Log(LSLogTag.Table, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile,astrKeys[nIndex]));
                        // Cells under a NODEFINE column are kept in cellList. SaveToFile
                        // therefore writes those cells back, and their text stays in the
                        // saved file.
                        key = "NODEFINE";
                    }
                // anIndex is cleared at the start of each load, so it holds only this header.
                if (anIndex.ContainsKey((int)nIndex))
                {
                    anIndex[(int)nIndex] = key;
                }
                else
                {
                    anIndex.Add((int)nIndex, key);
                }
            }

            // Data starts at index 2. Each line gets a new StrucCTblVIP, which is filled cell by
            // cell and then handed to _AddItem. Blank lines are skipped but still advance nLine,
            // so the row numbers in error logs match the file.
            for (var nLine = 2;nLine < oVecLines.Count;nLine++)
            {
                // Trim removes tabs too. A line of only tabs, such as '\t\t\t', therefore counts
                // as blank and is skipped, not loaded as a row of empty cells.
                if (string.IsNullOrEmpty(oVecLines[(int)nLine].Trim()))
                    continue;
                // Split('\t') keeps empty entries, so two adjacent tabs give an empty cell:
                // '5\t\tGold' yields '5', '' and 'Gold'. Cells are matched to the header by
                // position alone.
                string[] astrValues = oVecLines[(int)nLine].Split('\t');
                StrucCTblVIP poItem = new StrucCTblVIP();
				int nValue = 0;
				// nCount is this line's own width, which can differ from the header's. With header
				// 'Level\tExp\tExpParam' and line '4\t7', ExpParam keeps the value it had at
				// construction and gets no spaceList entry. SaveToFile then writes it as a number
				// rather than as an empty cell.
				int nCount = astrValues.Length;
				for (; nValue < nCount; nValue++)
				{
					// sValue is never null, because Split returns empty strings rather than nulls
					// where there is no text.
					string sValue = astrValues[nValue];
                        // Cells past the header width are kept nowhere, so SaveToFile cannot write
                        // them back. Under a three-column header, the line '1\t2\t3\t4' loses its
                        // '4'.
                        if (nValue > anIndex.Count - 1)
                        {//可能加项了没重新刷新代码
                            continue;
                        }
					// Duplicate header names reach the same case, and the later column wins.
					// Header 'Level\tExp\tExp' with line '1\t5\t9' sets m_nExp to 9, and
					// SaveToFile writes '1\t9\t9'.
					switch(anIndex[nValue])
					{
						                    // Names are compared exactly and are case-sensitive,
						                    // both in this switch and in keyList.Contains. A
						                    // header cell 'level' therefore becomes NODEFINE
						                    // instead of reaching this case. Columns may appear in
						                    // any order, and Level need not be first.
						                    case "Level":
                        // Every integer column follows this shape. A non-empty cell goes to
                        // TryParse; an empty one becomes 0 and its position is added to spaceList.
                        // Only a cell of length zero counts as empty. TryParse accepts white space
                        // around the digits, so ' 3 ' loads as 3 and is saved as '3'.
                        if (sValue.Length > 0)
                        {
                            // TryParse sets m_nLevel to 0 when it fails, so a Level cell such as
                            // 'L5' files the row under level 0. A second row at level 0 then ends
                            // the load as a duplicate, whether its cell was unparsable, empty or a
                            // real 0.
                            if (!int.TryParse(sValue, out poItem.m_nLevel))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nLevel");
                            }
                        }
                        else
                        {
                            // An empty Level also files the row under 0. Because the position goes
                            // into spaceList, SaveToFile writes that row's Level cell empty rather
                            // than as '0'.
                            poItem.m_nLevel = 0;

                            List<int> indexList = null;
                            // Each row object gets at most one list. Its first empty integer cell
                            // creates the list and later ones extend it in column order: empty Exp
                            // and ExpParam cells at positions 1 and 2 give the list [1, 2].
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                // The entry is added only together with its first position, so
                                // rows with no empty integer cell never appear in spaceList.
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "Exp":
                        if (sValue.Length > 0)
                        {
                            // Values outside the int range fail just as words do. '3000000000'
                            // logs an error for nExp and leaves m_nExp at 0, which SaveToFile
                            // writes as '0' because the cell was not empty.
                            if (!int.TryParse(sValue, out poItem.m_nExp))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nExp");
                            }
                        }
                        else
                        {
                            poItem.m_nExp = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "ExpParam":
                        if (sValue.Length > 0)
                        {
                            // TryParse accepts a sign: '-20' stores -20 and '+20' stores 20. The
                            // save writes them back as '-20' and '20', so a leading plus sign is
                            // not kept.
                            if (!int.TryParse(sValue, out poItem.m_nExpParam))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nExpParam");
                            }
                        }
                        else
                        {
                            poItem.m_nExpParam = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyThewTimes":
                        if (sValue.Length > 0)
                        {
                            // Thousands separators, decimals, hex and exponents all fail. '1,000',
                            // '2.5', '0x10' and '1e3' each log an error and load as 0.
                            if (!int.TryParse(sValue, out poItem.m_nBuyThewTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyThewTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nBuyThewTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyThewAdd":
                        if (sValue.Length > 0)
                        {
                            // The error names the field, here nBuyThewAdd, and reports the row as
                            // nLine + 1. A failing cell at index 5 of oVecLines is reported as row
                            // 6, the sixth line of the file.
                            if (!int.TryParse(sValue, out poItem.m_nBuyThewAdd))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyThewAdd");
                            }
                        }
                        else
                        {
                            poItem.m_nBuyThewAdd = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyFightSoulExpTimes":
                        if (sValue.Length > 0)
                        {
                            // A cell that fails only logs. The other cells of the row still parse
                            // and the row is still added, so a row with three such cells logs
                            // three errors, one per cell.
                            if (!int.TryParse(sValue, out poItem.m_nBuyFightSoulExpTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyFightSoulExpTimes");
                            }
                        }
                        else
                        {
                            // An empty cell and a cell of '0' both load as 0. Only the spaceList
                            // entry tells them apart when the table is saved.
                            poItem.m_nBuyFightSoulExpTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyGoldTimes":
                        if (sValue.Length > 0)
                        {
                            // The out argument is the field itself, so a failed parse overwrites a
                            // value set earlier in the same row. With header
                            // 'Level\tBuyGoldTimes\tBuyGoldTimes' and line '1\t4\tx', the 4 is
                            // replaced by 0 and an error is logged.
                            if (!int.TryParse(sValue, out poItem.m_nBuyGoldTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyGoldTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nBuyGoldTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyGoldAdd":
                        // String columns take the cell text as is, empty included, with no parse
                        // and no error. The guard always holds, because anIndex has only the
                        // current header's positions.
                        if (astrKeys.Length > nValue)
                        {
						    // The raw cell text is stored with no parse or trim, so ' 10 ' stays '
						    // 10 ' and is saved unchanged. This column never logs an error.
						    poItem.m_strBuyGoldAdd = sValue;
                        }
                    break;
                    case "ResignTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nResignTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nResignTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nResignTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                // This Add never meets an existing key, because TryGetValue has
                                // just failed for the same object.
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "CanResetCopy":
                        if (sValue.Length > 0)
                        {
                            // No integer column has a range check: 2, -1 or a large number is
                            // stored as given.
                            if (!int.TryParse(sValue, out poItem.m_nCanResetCopy))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nCanResetCopy");
                            }
                        }
                        else
                        {
                            poItem.m_nCanResetCopy = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "CanResetEliteCopy":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nCanResetEliteCopy))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nCanResetEliteCopy");
                            }
                        }
                        else
                        {
                            poItem.m_nCanResetEliteCopy = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "CanSingleWipeoutNightmare":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nCanSingleWipeoutNightmare))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nCanSingleWipeoutNightmare");
                            }
                        }
                        else
                        {
                            poItem.m_nCanSingleWipeoutNightmare = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "CanResetNightmareTeamCopy":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nCanResetNightmareTeamCopy))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nCanResetNightmareTeamCopy");
                            }
                        }
                        else
                        {
                            poItem.m_nCanResetNightmareTeamCopy = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "VIPSpriteName":
                        if (astrKeys.Length > nValue)
                        {
						    // An empty cell is stored as '' and needs no spaceList entry.
						    // SaveToFile writes the string back as it is, and an empty string
						    // already gives an empty cell.
						    poItem.m_strVIPSpriteName = sValue;
                        }
                    break;
                    case "VIPPictureName":
                        if (astrKeys.Length > nValue)
                        {
						    poItem.m_strVIPPictureName = sValue;
                        }
                    break;
                    case "VIPReward":
                        if (astrKeys.Length > nValue)
                        {
						    // The cell is stored whole; this loader applies no split or check to
						    // its contents.
						    poItem.m_strVIPReward = sValue;
                        }
                    break;
                    case "VIPRewardCost":
                        if (astrKeys.Length > nValue)
                        {
						    poItem.m_strVIPRewardCost = sValue;
                        }
                    break;
                    case "VIPRewardCostPrice":
                        if (astrKeys.Length > nValue)
                        {
						    poItem.m_strVIPRewardCostPrice = sValue;
                        }
                    break;
                    case "StoreRefreshTimes":
                        if (sValue.Length > 0)
                        {
                            // A cell of only spaces is not empty by length, so it goes to
                            // TryParse, fails, logs an error and loads 0 with no spaceList entry.
                            // The save then turns ' ' into '0'.
                            if (!int.TryParse(sValue, out poItem.m_nStoreRefreshTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nStoreRefreshTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nStoreRefreshTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "TeamResetTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nTeamResetTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTeamResetTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nTeamResetTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "MaxSkillPoint":
                        if (sValue.Length > 0)
                        {
                            // Leading zeros parse: '007' loads as 7 and is saved as '7'.
                            if (!int.TryParse(sValue, out poItem.m_nMaxSkillPoint))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMaxSkillPoint");
                            }
                        }
                        else
                        {
                            poItem.m_nMaxSkillPoint = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuySkillPointLimit":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nBuySkillPointLimit))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuySkillPointLimit");
                            }
                        }
                        else
                        {
                            poItem.m_nBuySkillPointLimit = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "ExtraTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nExtraTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nExtraTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nExtraTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "ParkourTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nParkourTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nParkourTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nParkourTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "LevelTeamChallengeNum":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nLevelTeamChallengeNum))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nLevelTeamChallengeNum");
                            }
                        }
                        else
                        {
                            poItem.m_nLevelTeamChallengeNum = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                // The positions stored in spaceList are file column positions,
                                // whatever the column's place in keyList. If this column is the
                                // fourth cell of the header, 3 is stored.
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "TreasureTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nTreasureTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTreasureTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nTreasureTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "ContestTimes":
                        // A row whose integer cells are all filled never takes the empty branch,
                        // so it gets no spaceList entry and every integer it has is saved as a
                        // number.
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nContestTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nContestTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nContestTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "FairylandTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nFairylandTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nFairylandTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nFairylandTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "MysticCanyonTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nMysticCanyonTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMysticCanyonTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nMysticCanyonTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "EffectivePKTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nEffectivePKTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nEffectivePKTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nEffectivePKTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "AsyncBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nAsyncBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nAsyncBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nAsyncBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "AsyncChallengeTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nAsyncChallengeTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nAsyncChallengeTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nAsyncChallengeTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "AsyncRefreshTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nAsyncRefreshTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nAsyncRefreshTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nAsyncRefreshTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "AsyncChallengeNoCD":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nAsyncChallengeNoCD))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nAsyncChallengeNoCD");
                            }
                        }
                        else
                        {
                            poItem.m_nAsyncChallengeNoCD = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "LevelTeamChallengeBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nLevelTeamChallengeBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nLevelTeamChallengeBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nLevelTeamChallengeBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "TreasureBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nTreasureBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTreasureBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nTreasureBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "ContestBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nContestBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nContestBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nContestBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "FairylandBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nFairylandBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nFairylandBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nFairylandBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "MysticCanyonBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nMysticCanyonBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMysticCanyonBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nMysticCanyonBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "EffectivePKBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nEffectivePKBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nEffectivePKBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nEffectivePKBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "UseYBCombine":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nUseYBCombine))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nUseYBCombine");
                            }
                        }
                        else
                        {
                            poItem.m_nUseYBCombine = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyBreakthroughStoneTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nBuyBreakthroughStoneTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyBreakthroughStoneTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nBuyBreakthroughStoneTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyBreakthroughStoneAdd":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nBuyBreakthroughStoneAdd))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyBreakthroughStoneAdd");
                            }
                        }
                        else
                        {
                            poItem.m_nBuyBreakthroughStoneAdd = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "RunningHeroResetTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nRunningHeroResetTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nRunningHeroResetTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nRunningHeroResetTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "LevelTeamBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nLevelTeamBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nLevelTeamBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nLevelTeamBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "YBFightSoulRefineTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nYBFightSoulRefineTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nYBFightSoulRefineTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nYBFightSoulRefineTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BlackStoreRate":
                        if (sValue.Length > 0)
                        {
                            // The value is stored as read, with no scaling or division, so '15'
                            // loads as 15.
                            if (!int.TryParse(sValue, out poItem.m_nBlackStoreRate))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBlackStoreRate");
                            }
                        }
                        else
                        {
                            poItem.m_nBlackStoreRate = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyGuildTimesLimit":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nBuyGuildTimesLimit))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyGuildTimesLimit");
                            }
                        }
                        else
                        {
                            poItem.m_nBuyGuildTimesLimit = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "GuildPkTimesLimit":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nGuildPkTimesLimit))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nGuildPkTimesLimit");
                            }
                        }
                        else
                        {
                            poItem.m_nGuildPkTimesLimit = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyVigorTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nBuyVigorTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyVigorTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nBuyVigorTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyVigorAdd":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nBuyVigorAdd))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyVigorAdd");
                            }
                        }
                        else
                        {
                            poItem.m_nBuyVigorAdd = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "TreasureAddRatio":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nTreasureAddRatio))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nTreasureAddRatio");
                            }
                        }
                        else
                        {
                            poItem.m_nTreasureAddRatio = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "ContestAddRatio":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nContestAddRatio))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nContestAddRatio");
                            }
                        }
                        else
                        {
                            poItem.m_nContestAddRatio = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "FairylandAddRatio":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nFairylandAddRatio))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nFairylandAddRatio");
                            }
                        }
                        else
                        {
                            poItem.m_nFairylandAddRatio = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "ReduceLoseGrade":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nReduceLoseGrade))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nReduceLoseGrade");
                            }
                        }
                        else
                        {
                            poItem.m_nReduceLoseGrade = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "KofLoseGrade":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nKofLoseGrade))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nKofLoseGrade");
                            }
                        }
                        else
                        {
                            poItem.m_nKofLoseGrade = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "ChatColor":
                        if (astrKeys.Length > nValue)
                        {
						    // ChatColor is one of seven string columns, along with BuyGoldAdd and
						    // the five whose names start with VIP. None of them is validated, and
						    // all are written back exactly as stored.
						    poItem.m_strChatColor = sValue;
                        }
                    break;
                    case "DelegateTaskHours":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nDelegateTaskHours))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nDelegateTaskHours");
                            }
                        }
                        else
                        {
                            poItem.m_nDelegateTaskHours = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "MythicBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nMythicBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMythicBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nMythicBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "Moba3v3BuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nMoba3v3BuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMoba3v3BuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nMoba3v3BuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "Moba3v3RewardTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nMoba3v3RewardTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nMoba3v3RewardTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nMoba3v3RewardTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "SeasonTreasureExpBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nSeasonTreasureExpBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nSeasonTreasureExpBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nSeasonTreasureExpBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "SeasonTreasureExpAdd":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nSeasonTreasureExpAdd))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nSeasonTreasureExpAdd");
                            }
                        }
                        else
                        {
                            poItem.m_nSeasonTreasureExpAdd = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "HeroFarmAddTime":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nHeroFarmAddTime))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nHeroFarmAddTime");
                            }
                        }
                        else
                        {
                            poItem.m_nHeroFarmAddTime = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "BuyGuildChallengeTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nBuyGuildChallengeTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nBuyGuildChallengeTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nBuyGuildChallengeTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "WorldBossTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nWorldBossTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nWorldBossTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nWorldBossTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "WorldBossBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nWorldBossBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nWorldBossBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nWorldBossBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "FiveTrialDayTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nFiveTrialDayTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nFiveTrialDayTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nFiveTrialDayTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    case "HerosWarTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nHerosWarTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nHerosWarTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nHerosWarTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
                    // This is the last named case. No default is needed, because the header loop
                    // turned every name outside keyList into NODEFINE, which has its own case
                    // below.
                    case "HerosWarBuyTimes":
                        if (sValue.Length > 0)
                        {
                            if (!int.TryParse(sValue, out poItem.m_nHerosWarBuyTimes))
                            {
                                if (!string.IsNullOrEmpty(sValue))
                                    LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nLine + 1, "nHerosWarBuyTimes");
                            }
                        }
                        else
                        {
                            poItem.m_nHerosWarBuyTimes = 0;

                            List<int> indexList = null;
                            if (spaceList.TryGetValue(poItem, out indexList))
                            {
                                indexList.Add(nValue);
                            }
                            else
                            {
                                indexList = new List<int>();
                                indexList.Add(nValue);
                                spaceList.Add(poItem, indexList);
                            }
                        }
                    break;
					// Unknown columns keep the row's cells here; the header loop has already logged them.
					case "NODEFINE":
					    // The same array is assigned once per unknown cell in the row, so two
					    // unknown columns store it twice with no change. The array holds every
					    // cell of the line, known ones included, and SaveToFile reads it only at
					    // NODEFINE positions.
					    cellList[poItem] = astrValues;
					    break;

                     }


				}
                // A repeated Level aborts the whole load at this row. Earlier rows stay in
                // m_hTblVIP and later ones are never read. textBytes is cleared, so the next
                // LoadFromFile reads the data again.
                if (!_AddItem(poItem.m_nLevel, poItem))
                {
					textBytes = null;
					// Unlike the early return for missing bytes, this exit keeps the anIndex,
					// spaceList and cellList entries built so far. A later SaveToFile uses them to
					// write the partial table.
					return false;
                }
            }

            // The counts are all stored lines, header and blank lines included, and the size of
            // keyList, not the header width. Two header lines, one blank line and ten rows under a
            // 72-column header log '13 lines, 70 cols'.
            LSLog.Log(LSLogTag.Table, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));

            // Clearing the bytes means each preload feeds exactly one load. The next call reads
            // from disk unless PreLoadFileBundle runs again first.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Rebuilds the table text from the current row objects and overwrites filePath with it. It
        /// relies on oVecLines, anIndex, spaceList and cellList from the last load, so it has to
        /// follow LoadFromFile. It returns quietly when no local load has set filePath. The header
        /// and column order are those of the loaded file, so edits to row fields are saved, but
        /// columns cannot be added or moved here.
        /// </summary>
        public void SaveToFile()
        {
            if (string.IsNullOrEmpty(filePath)) return;
            // A new builder on each call, so the text of an earlier save is never repeated.
            sb = new StringBuilder();
            // The first two lines are copied as read, so unknown header names survive. AppendLine
            // uses Environment.NewLine here, while every data row below ends with '\r\n'.
            sb.Append(oVecLines[0]);
			sb.AppendLine();
            sb.Append(oVecLines[1]);
			sb.AppendLine();
            // Rows are written in the dictionary's enumeration order, not sorted by level.
            // Dictionary does not guarantee that this matches the order the rows were read. Blank
            // source lines are not reproduced, since the load skips them.
            foreach (KeyValuePair<int, StrucCTblVIP> pair in m_hTblVIP)
            {
                // s is the same object the loader used as its spaceList and cellList key, which is
                // how its side entries are found.
                StrucCTblVIP s = pair.Value;

                List<int> list;
                // contain is false for rows with no empty integer cell. list is then null, and the
                // && below keeps it from being used.
                var contain = spaceList.TryGetValue(s, out list);

                // One cell per header column, so every saved row has the header's width whatever
                // its source line had. A two-cell line under a three-column header is saved with
                // three cells.
                for (int i = 0, j = anIndex.Count; i < j; i++)
                {
                    // A recorded position wins over the field's current value. If a row's Exp cell
                    // was empty at load and m_nExp is later set to 100, the saved cell is still
                    // empty.
                    if (contain && list.Contains(i))
                    {
                        // Appending "" writes nothing, so the cell is left empty between its tabs.
                        sb.Append("");
                    }
                    else
                    {
                        // anIndex has an entry for every i below its Count, because the header
                        // loop filled positions 0 to Count - 1.
                        switch (anIndex[i])
                        {
						                    case "Level":
                        // int.ToString() uses the current culture, as TryParse does on load. Under
                        // the same culture, the negative sign written is one the loader accepts.
                        sb.Append(s.m_nLevel.ToString());
                    break;
                    case "Exp":
                        // This is reached for Exp only when its cell was not empty at load. A cell
                        // that failed to parse was stored as 0 and is written here as '0',
                        // replacing the original text.
                        sb.Append(s.m_nExp.ToString());
                    break;
                    case "ExpParam":
                        sb.Append(s.m_nExpParam.ToString());
                    break;
                    case "BuyThewTimes":
                        sb.Append(s.m_nBuyThewTimes.ToString());
                    break;
                    case "BuyThewAdd":
                        sb.Append(s.m_nBuyThewAdd.ToString());
                    break;
                    case "BuyFightSoulExpTimes":
                        sb.Append(s.m_nBuyFightSoulExpTimes.ToString());
                    break;
                    case "BuyGoldTimes":
                        sb.Append(s.m_nBuyGoldTimes.ToString());
                    break;
                    case "BuyGoldAdd":
                        // String fields are written as stored. A tab or line break put into one
                        // after loading would split the cell or the row when the file is read
                        // again.
                        sb.Append(s.m_strBuyGoldAdd.ToString());
                    break;
                    case "ResignTimes":
                        sb.Append(s.m_nResignTimes.ToString());
                    break;
                    case "CanResetCopy":
                        sb.Append(s.m_nCanResetCopy.ToString());
                    break;
                    case "CanResetEliteCopy":
                        sb.Append(s.m_nCanResetEliteCopy.ToString());
                    break;
                    case "CanSingleWipeoutNightmare":
                        sb.Append(s.m_nCanSingleWipeoutNightmare.ToString());
                    break;
                    case "CanResetNightmareTeamCopy":
                        sb.Append(s.m_nCanResetNightmareTeamCopy.ToString());
                    break;
                    case "VIPSpriteName":
                        sb.Append(s.m_strVIPSpriteName.ToString());
                    break;
                    case "VIPPictureName":
                        sb.Append(s.m_strVIPPictureName.ToString());
                    break;
                    case "VIPReward":
                        sb.Append(s.m_strVIPReward.ToString());
                    break;
                    case "VIPRewardCost":
                        sb.Append(s.m_strVIPRewardCost.ToString());
                    break;
                    case "VIPRewardCostPrice":
                        sb.Append(s.m_strVIPRewardCostPrice.ToString());
                    break;
                    case "StoreRefreshTimes":
                        sb.Append(s.m_nStoreRefreshTimes.ToString());
                    break;
                    case "TeamResetTimes":
                        sb.Append(s.m_nTeamResetTimes.ToString());
                    break;
                    case "MaxSkillPoint":
                        sb.Append(s.m_nMaxSkillPoint.ToString());
                    break;
                    case "BuySkillPointLimit":
                        sb.Append(s.m_nBuySkillPointLimit.ToString());
                    break;
                    case "ExtraTimes":
                        sb.Append(s.m_nExtraTimes.ToString());
                    break;
                    case "ParkourTimes":
                        sb.Append(s.m_nParkourTimes.ToString());
                    break;
                    case "LevelTeamChallengeNum":
                        sb.Append(s.m_nLevelTeamChallengeNum.ToString());
                    break;
                    case "TreasureTimes":
                        sb.Append(s.m_nTreasureTimes.ToString());
                    break;
                    case "ContestTimes":
                        sb.Append(s.m_nContestTimes.ToString());
                    break;
                    case "FairylandTimes":
                        sb.Append(s.m_nFairylandTimes.ToString());
                    break;
                    case "MysticCanyonTimes":
                        sb.Append(s.m_nMysticCanyonTimes.ToString());
                    break;
                    case "EffectivePKTimes":
                        sb.Append(s.m_nEffectivePKTimes.ToString());
                    break;
                    case "AsyncBuyTimes":
                        sb.Append(s.m_nAsyncBuyTimes.ToString());
                    break;
                    case "AsyncChallengeTimes":
                        sb.Append(s.m_nAsyncChallengeTimes.ToString());
                    break;
                    case "AsyncRefreshTimes":
                        sb.Append(s.m_nAsyncRefreshTimes.ToString());
                    break;
                    case "AsyncChallengeNoCD":
                        sb.Append(s.m_nAsyncChallengeNoCD.ToString());
                    break;
                    case "LevelTeamChallengeBuyTimes":
                        sb.Append(s.m_nLevelTeamChallengeBuyTimes.ToString());
                    break;
                    case "TreasureBuyTimes":
                        sb.Append(s.m_nTreasureBuyTimes.ToString());
                    break;
                    case "ContestBuyTimes":
                        sb.Append(s.m_nContestBuyTimes.ToString());
                    break;
                    case "FairylandBuyTimes":
                        sb.Append(s.m_nFairylandBuyTimes.ToString());
                    break;
                    case "MysticCanyonBuyTimes":
                        sb.Append(s.m_nMysticCanyonBuyTimes.ToString());
                    break;
                    case "EffectivePKBuyTimes":
                        sb.Append(s.m_nEffectivePKBuyTimes.ToString());
                    break;
                    case "UseYBCombine":
                        sb.Append(s.m_nUseYBCombine.ToString());
                    break;
                    case "BuyBreakthroughStoneTimes":
                        sb.Append(s.m_nBuyBreakthroughStoneTimes.ToString());
                    break;
                    case "BuyBreakthroughStoneAdd":
                        sb.Append(s.m_nBuyBreakthroughStoneAdd.ToString());
                    break;
                    case "RunningHeroResetTimes":
                        sb.Append(s.m_nRunningHeroResetTimes.ToString());
                    break;
                    case "LevelTeamBuyTimes":
                        sb.Append(s.m_nLevelTeamBuyTimes.ToString());
                    break;
                    case "YBFightSoulRefineTimes":
                        sb.Append(s.m_nYBFightSoulRefineTimes.ToString());
                    break;
                    case "BlackStoreRate":
                        sb.Append(s.m_nBlackStoreRate.ToString());
                    break;
                    case "BuyGuildTimesLimit":
                        sb.Append(s.m_nBuyGuildTimesLimit.ToString());
                    break;
                    case "GuildPkTimesLimit":
                        sb.Append(s.m_nGuildPkTimesLimit.ToString());
                    break;
                    case "BuyVigorTimes":
                        sb.Append(s.m_nBuyVigorTimes.ToString());
                    break;
                    case "BuyVigorAdd":
                        sb.Append(s.m_nBuyVigorAdd.ToString());
                    break;
                    case "TreasureAddRatio":
                        sb.Append(s.m_nTreasureAddRatio.ToString());
                    break;
                    case "ContestAddRatio":
                        sb.Append(s.m_nContestAddRatio.ToString());
                    break;
                    case "FairylandAddRatio":
                        sb.Append(s.m_nFairylandAddRatio.ToString());
                    break;
                    case "ReduceLoseGrade":
                        sb.Append(s.m_nReduceLoseGrade.ToString());
                    break;
                    case "KofLoseGrade":
                        sb.Append(s.m_nKofLoseGrade.ToString());
                    break;
                    case "ChatColor":
                        sb.Append(s.m_strChatColor.ToString());
                    break;
                    case "DelegateTaskHours":
                        sb.Append(s.m_nDelegateTaskHours.ToString());
                    break;
                    case "MythicBuyTimes":
                        sb.Append(s.m_nMythicBuyTimes.ToString());
                    break;
                    case "Moba3v3BuyTimes":
                        sb.Append(s.m_nMoba3v3BuyTimes.ToString());
                    break;
                    case "Moba3v3RewardTimes":
                        sb.Append(s.m_nMoba3v3RewardTimes.ToString());
                    break;
                    case "SeasonTreasureExpBuyTimes":
                        sb.Append(s.m_nSeasonTreasureExpBuyTimes.ToString());
                    break;
                    case "SeasonTreasureExpAdd":
                        sb.Append(s.m_nSeasonTreasureExpAdd.ToString());
                    break;
                    case "HeroFarmAddTime":
                        sb.Append(s.m_nHeroFarmAddTime.ToString());
                    break;
                    case "BuyGuildChallengeTimes":
                        sb.Append(s.m_nBuyGuildChallengeTimes.ToString());
                    break;
                    case "WorldBossTimes":
                        sb.Append(s.m_nWorldBossTimes.ToString());
                    break;
                    case "WorldBossBuyTimes":
                        sb.Append(s.m_nWorldBossBuyTimes.ToString());
                    break;
                    case "FiveTrialDayTimes":
                        sb.Append(s.m_nFiveTrialDayTimes.ToString());
                    break;
                    case "HerosWarTimes":
                        sb.Append(s.m_nHerosWarTimes.ToString());
                    break;
                    case "HerosWarBuyTimes":
                        // Every keyList name has a case here as well. Each column therefore writes
                        // a field, the NODEFINE text, or nothing.
                        sb.Append(s.m_nHerosWarBuyTimes.ToString());
                    break;
					// The loader kept the row's cells for unknown columns, so those cells are
					// written here.
					case "NODEFINE":
					    string[] cells;
					    // cells is the whole source line, so cells[i] is the original text at this
					    // same position. The length check leaves the cell empty when the source
					    // line was shorter than the header. A row object with no cellList entry
					    // also gets an empty cell.
					    if (cellList.TryGetValue(s, out cells) && i < cells.Length) sb.Append(cells[i]);
                    break;

                        }
                    }
                    // Tabs go between cells and '\r\n' after the last one, so a three-column row
                    // gives '7\t0\tRed\r\n' and the file ends with a line break after its last
                    // row.
                    if (i < (anIndex.Count - 1)) sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }

            // Clears attributes such as read-only so the overwrite below can open the file. Skipped
            // if the file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // Passing false for append truncates any existing file. Encoding.Unicode is UTF-16
            // little-endian with a byte order mark, so a file read as UTF-8 is stored as UTF-16
            // from its first save on.
            StreamWriter sw = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
            sw.Write(sb);
            // Close flushes the buffered text to the file, so the Dispose after it has nothing
            // left to release.
            sw.Close();
            sw.Dispose();
        }
        /// <summary>
        /// Returns the row filed under nLevel, or null when there is none. The object returned is
        /// the one held in m_hTblVIP, so changes made to it are what SaveToFile writes. _AddItem
        /// uses this method as its duplicate test.
        /// </summary>
        public StrucCTblVIP Get(int nLevel)
        {
            // Level 0 is an ordinary key: Get(0) returns the row whose Level cell was 0, empty or
            // not a number.
            if (m_hTblVIP.ContainsKey(nLevel))
                return m_hTblVIP[nLevel];
            else
                return null;
        }
        /// <summary>
        /// Adds poItem under nLevel, or logs and returns false if that level is taken, keeping the
        /// existing row. nLevel need not equal poItem.m_nLevel, though the loader always passes
        /// that field. The method is public, so rows can also be added after a load.
        /// </summary>
        public bool _AddItem(int nLevel, StrucCTblVIP poItem)
        {
            if (Get(nLevel) != null)
            {
                // The level is printed cast to uint, so a negative level shows as a large number:
                // -1 prints as 4294967295. The message is formatted first and then used as the
                // format string of LogErrorFormat.
                LSLog.LogErrorFormat(
                    string.Format("Load File {0} failed, nLevel {1} repeat",
                        m_strFile, (uint)nLevel));
                return false;
            }
            // Add cannot throw for a duplicate here, because Get has just ruled it out.
            m_hTblVIP.Add(nLevel, poItem);

            return true;
        }

        /// <summary>
        /// The table name used by both load methods and in log and error messages; without its
        /// leading 'gamedata/', it also forms the save path. It holds no $area$ token. It is static
        /// and not readonly, so reassigning it changes the file for every CTblVIP instance.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/VIP";
    }
}
