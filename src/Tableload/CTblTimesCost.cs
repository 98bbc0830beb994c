using System.IO;
using System.Collections.Generic;
using System.Text;
using System;

namespace Tableload
{
    public class CTblTimesCost
    {
        /// <summary>
        /// Relative table path. Both loaders replace any "$area$" placeholder with the area
        /// argument, and because this value holds none, the path used is this value unchanged. Log
        /// messages also name this value.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/times_cost";

        /// <summary>
        /// Save target, set only when LoadFromFile reads through LoadTableTxt instead of preloaded
        /// bytes, and never cleared between loads. It is path plus the table path minus its first 9
        /// characters plus ".txt". With path "D:/data/", the 9 characters "gamedata/" are dropped,
        /// which gives "D:/data/tbdata/table/times_cost.txt". SaveToFile returns without writing
        /// while this is null or empty.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Loaded rows keyed by their Times value. A second row with the same Times makes _AddItem
        /// fail the load. It is cleared at the start of every LoadFromFile and enumerated by
        /// SaveToFile to produce the data rows.
        /// </summary>
        public Dictionary<int, StrucCTblTimesCost> m_hTblTimesCost = new Dictionary<int, StrucCTblTimesCost>();
        /// <summary>
        /// Maps each column position in the file to a known column name, or to "NODEFINE". It is
        /// cleared at the start of each load.
        /// </summary>
        private Dictionary<int, string> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// Every line read, in file order, blank ones included. Index 0 is the first line, index 1
        /// is the tab-separated header, and data starts at index 2. SaveToFile copies indexes 0 and
        /// 1 as they are, so it needs a LoadFromFile first.
        /// </summary>
        private List<string> oVecLines;
        /// <summary>
        /// For each row object, the column indexes of integer cells that were empty in the file.
        /// The parsed value there is 0, but SaveToFile writes an empty cell instead of "0", so
        /// blank cells stay blank through a load and save.
        /// </summary>
        private Dictionary<StrucCTblTimesCost, List<int>> spaceList = new Dictionary<StrucCTblTimesCost, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblTimesCost, string[]> cellList = new Dictionary<StrucCTblTimesCost, string[]>();
        /// <summary>
        /// Column names this class can parse. Any header name not in this list is mapped to
        /// NODEFINE. A header whose column count differs from this list's count is only logged and
        /// still loaded.
        /// </summary>
        public List<string> keyList = new List<string>() { "Times", "BuyThewCost", "BuyFightSoulExpCost", "BuyFightSoulExpAdd", "BuyGoldCost", "BuyGoldLevelParam", "BuyGoldCritRange", "BuyGoldCritProb", "ShenMiStoreRefreshCost", "ArenaStoreRefreshCost", "TeamStoreRefreshCost", "LevelTeamStoreRefreshCost", "TreasureStoreRefreshCost", "FightSoulStoreRefreshCost", "ForgingBankStoreRefreshCost", "RunningHeroStoreRefreshCost", "StoneStoreRefreshCost", "TopstoneStoreRefreshCost", "ResignCost", "BuyAsyncTimesCost", "LevelTeamChallengeBuyCost", "TreaSureBuyCost", "ContestBuyCost", "FairylanBuyCost", "MysticCanyonBuyCost", "EffectivePKBuyCost", "BuyBreakthroughStoneCost", "RunningHeroReviveCost", "YBFightSoulRefineCost", "GuildTimesBuyCost", "BuyVigorCost", "BuyResetCost", "MythicBuyCost", "Moba3v3BuyCost", "SeasonTreasureExpCost", "GuildChallengeBuyCost", "WorldBossBuyCost", "HerosWarBuyCost" };


        /// <summary>
        /// Text built by the most recent SaveToFile; each call replaces it with a new builder.
        /// </summary>
        public StringBuilder sb;

        /// <summary>
        /// Table bytes waiting to be parsed. PreLoadFileBundle fills this field, and LoadFromFile
        /// parses it and sets it back to null on success or on a duplicate Times. That way one
        /// preload feeds only one load.
        /// </summary>
        byte[] textBytes = null;
        /// <summary>
        /// Starts an asynchronous bundle load and keeps the bytes for a later LoadFromFile; the
        /// path argument is not used here. If LoadFromFile runs before the callback fires, it finds
        /// no bytes and reads the table directly, and bytes that arrive afterwards wait for the
        /// next load.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land", Action<string> callback = null)
        {
            string tmpFile = m_strFile.Replace("$area$", area);
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(tmpFile, (bytes) =>
            {
                // Replaces any bytes not yet consumed, so the next LoadFromFile parses whatever
                // arrived last.
                textBytes = bytes;
                // The callback receives m_strFile itself, not the area-substituted path.
                if (callback != null)
                    callback(m_strFile);

            });
        }
        /// <summary>
        /// Parses the table into m_hTblTimesCost. Returns false when no bytes could be obtained or
        /// when two rows share a Times value, and true otherwise. Header mismatches and unparsable
        /// numbers are only logged and never fail the load.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            // All per-load state is reset first, so rows, column names and blank-cell records from
            // an earlier load cannot mix with this one. filePath is not reset here.
            m_hTblTimesCost.Clear();
            anIndex.Clear();

            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string tmpFile = m_strFile.Replace("$area$", area);

            // Preloaded bytes win. Only without them does the method read the text directly, and
            // only that route sets filePath, so a table loaded from a bundle has no save path
            // unless an earlier direct load set one.
            if (textBytes == null)
            {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, tmpFile);
                filePath = path + tmpFile.Substring(9) + ".txt";
            }
            // No source gave bytes. The tables were already cleared above, so the caller is left
            // with an empty table.
            if (textBytes == null) return false;
            Stream sm = new MemoryStream(textBytes);
            // StreamReader detects a byte order mark if there is one, and otherwise decodes the
            // bytes as UTF-8.
            StreamReader sr = new StreamReader(sm);

            {
                // The first line is stored before the loop. The loop then reads until ReadLine
                // returns null and stores every non-null line.
                string strLine = sr.ReadLine();
                oVecLines.Add(strLine);
                // 读取
                while (strLine != null)
                {
                    strLine = sr.ReadLine();
                    // A blank line is reported with a 1-based row number and is still stored, but
                    // skipped as a row.
                    if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    {
                        LSLog.LogErrorFormat("File:{0} row:{1} is empty!", m_strFile, oVecLines.Count + 1);
                    }
                    if (strLine != null) oVecLines.Add(strLine);
                }
                sr.Close();
                // log not equal col

                string[] strKeys = oVecLines[1].Split('\t');
                // Only the count is compared here; each unknown name is handled individually in
                // the loop below.
                if (strKeys.Length != keyList.Count)
                {
                    LSLog.Log(LSLogTag.Tableload, string.Format("File:{0} has changed, Please Rebuild code!!(*Editor can skip*)", m_strFile));
                }

                // pair code index and text.keys
                for (uint nIndex = 0; nIndex < strKeys.Length; nIndex++)
                {
                    // Header names must match keyList entries exactly, including case and any
                    // spaces.
                    string ct = strKeys[nIndex];
                    if (!keyList.Contains(ct))
                    {
                        LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} has changed, , {1} is New Add, Please Rebuild code!!(*Editor can skip*)", m_strFile, strKeys[nIndex]));
                        // Unknown columns are tagged so parsing keeps their cells aside. On save
                        // those cells are written back.
                        ct = "NODEFINE";
                    }
                    if (anIndex.ContainsKey((int)nIndex))
                    {
                        anIndex[(int)nIndex] = ct;
                    }
                    else
                    {
                        anIndex.Add((int)nIndex, ct);
                    }
                }
                // parse
                for (uint nIndex = 2; nIndex < oVecLines.Count; nIndex++)
                {
                    if (string.IsNullOrEmpty(oVecLines[(int)nIndex].Trim()))
                        continue;
                    // Cells are split on tabs only. A row with fewer cells than the header leaves
                    // the later fields of the new item as they were constructed.
                    string[] strFields = oVecLines[(int)nIndex].Split('\t');
                    // A new item for each row. This object is also the key in spaceList and
                    // cellList, and the same object is stored in m_hTblTimesCost, which is how
                    // SaveToFile finds its records.
                    StrucCTblTimesCost poItem = new StrucCTblTimesCost();
                    // col循环
                    for (int nCol = 0, nTotalCol = (int)strFields.Length; nCol < nTotalCol; nCol++)
                    {
                        string value = strFields[(int)nCol];
                        // A cell beyond the header's column count has no name in anIndex and is
                        // dropped, so SaveToFile never writes it back.
                        if (nCol > anIndex.Count - 1)
                        {
                            continue;
                        }
                        // Dispatch uses the header name at this position, so the file may list its
                        // columns in any order.
                        switch (anIndex[(int)nCol])
                        {
                            // Times becomes the row key. For example, "5" gives 5, while "abc"
                            // logs an error and gives 0. An empty cell also gives 0, so two rows
                            // whose Times is empty or unparsable both get key 0, and the second
                            // one fails the load.
                            case "Times":
                                {
                                    if (value.Length > 0)
                                    {
                                        // When parsing fails, TryParse sets the field to 0 and the
                                        // cell is not recorded in spaceList, so a later save
                                        // writes "0" where the bad text was.
                                        if (!int.TryParse(value, out poItem.m_nTimes))
                                        {
                                            if (!String.IsNullOrEmpty(value))
                                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nIndex + 1, "nTimes");
                                        }
                                    }
                                    else
                                    {
                                        // An empty integer cell becomes 0, and its column index is
                                        // recorded for this row so that SaveToFile writes the cell
                                        // back empty instead of as 0.
                                        poItem.m_nTimes = 0;
                                        List<int> listWarnCol;
                                        // The first blank column of a row creates that row's list;
                                        // any later blank columns in the same row are appended to
                                        // it.
                                        if (spaceList.TryGetValue(poItem, out listWarnCol))
                                        {
                                            listWarnCol.Add(nCol);
                                        }
                                        else
                                        {
                                            listWarnCol = new List<int>();
                                            listWarnCol.Add(nCol);
                                            spaceList.Add(poItem, listWarnCol);
                                        }
                                    }
                                    break;
                                }
                            // Text columns are stored exactly as read, with no trimming or
                            // checking; an empty cell stays an empty string.
                            case "BuyThewCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strBuyThewCost = value;
                                    }
                                    break;
                                }
                            case "BuyFightSoulExpCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strBuyFightSoulExpCost = value;
                                    }
                                    break;
                                }
                            // Same integer handling as Times: parse the value, log text that is
                            // not a number, and record an empty cell for the save.
                            case "BuyFightSoulExpAdd":
                                {
                                    if (value.Length > 0)
                                    {
                                        if (!int.TryParse(value, out poItem.m_nBuyFightSoulExpAdd))
                                        {
                                            if (!String.IsNullOrEmpty(value))
                                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nIndex + 1, "nBuyFightSoulExpAdd");
                                        }
                                    }
                                    else
                                    {
                                        poItem.m_nBuyFightSoulExpAdd = 0;
                                        List<int> listWarnCol;
                                        if (spaceList.TryGetValue(poItem, out listWarnCol))
                                        {
                                            listWarnCol.Add(nCol);
                                        }
                                        else
                                        {
                                            listWarnCol = new List<int>();
                                            listWarnCol.Add(nCol);
                                            spaceList.Add(poItem, listWarnCol);
                                        }
                                    }
                                    break;
                                }
                            case "BuyGoldCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strBuyGoldCost = value;
                                    }
                                    break;
                                }
                            // Integer column; a blank cell is restored as blank on save through
                            // its spaceList entry.
                            case "BuyGoldLevelParam":
                                {
                                    if (value.Length > 0)
                                    {
                                        if (!int.TryParse(value, out poItem.m_nBuyGoldLevelParam))
                                        {
                                            if (!String.IsNullOrEmpty(value))
                                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nIndex + 1, "nBuyGoldLevelParam");
                                        }
                                    }
                                    else
                                    {
                                        poItem.m_nBuyGoldLevelParam = 0;
                                        List<int> listWarnCol;
                                        if (spaceList.TryGetValue(poItem, out listWarnCol))
                                        {
                                            listWarnCol.Add(nCol);
                                        }
                                        else
                                        {
                                            listWarnCol = new List<int>();
                                            listWarnCol.Add(nCol);
                                            spaceList.Add(poItem, listWarnCol);
                                        }
                                    }
                                    break;
                                }
                            case "BuyGoldCritRange":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strBuyGoldCritRange = value;
                                    }
                                    break;
                                }
                            // Integer column; a parse error is logged with the 1-based line number
                            // and this field's name.
                            case "BuyGoldCritProb":
                                {
                                    if (value.Length > 0)
                                    {
                                        if (!int.TryParse(value, out poItem.m_nBuyGoldCritProb))
                                        {
                                            if (!String.IsNullOrEmpty(value))
                                                LSLog.LogErrorFormat("File:{0} row:{1} column:{2} is incorrect!", m_strFile, nIndex + 1, "nBuyGoldCritProb");
                                        }
                                    }
                                    else
                                    {
                                        poItem.m_nBuyGoldCritProb = 0;
                                        List<int> listWarnCol;
                                        if (spaceList.TryGetValue(poItem, out listWarnCol))
                                        {
                                            listWarnCol.Add(nCol);
                                        }
                                        else
                                        {
                                            listWarnCol = new List<int>();
                                            listWarnCol.Add(nCol);
                                            spaceList.Add(poItem, listWarnCol);
                                        }
                                    }
                                    break;
                                }
                            // This and the columns below are text fields copied as they are, with
                            // no conversion.
                            case "ShenMiStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strShenMiStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "ArenaStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strArenaStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "TeamStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strTeamStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "LevelTeamStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strLevelTeamStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "TreasureStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strTreasureStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "FightSoulStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strFightSoulStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "ForgingBankStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strForgingBankStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "RunningHeroStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strRunningHeroStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "StoneStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strStoneStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "TopstoneStoreRefreshCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strTopstoneStoreRefreshCost = value;
                                    }
                                    break;
                                }
                            case "ResignCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strResignCost = value;
                                    }
                                    break;
                                }
                            case "BuyAsyncTimesCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strBuyAsyncTimesCost = value;
                                    }
                                    break;
                                }
                            case "LevelTeamChallengeBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strLevelTeamChallengeBuyCost = value;
                                    }
                                    break;
                                }
                            case "TreaSureBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strTreaSureBuyCost = value;
                                    }
                                    break;
                                }
                            case "ContestBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strContestBuyCost = value;
                                    }
                                    break;
                                }
                            case "FairylanBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strFairylanBuyCost = value;
                                    }
                                    break;
                                }
                            case "MysticCanyonBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strMysticCanyonBuyCost = value;
                                    }
                                    break;
                                }
                            case "EffectivePKBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strEffectivePKBuyCost = value;
                                    }
                                    break;
                                }
                            case "BuyBreakthroughStoneCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strBuyBreakthroughStoneCost = value;
                                    }
                                    break;
                                }
                            case "RunningHeroReviveCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strRunningHeroReviveCost = value;
                                    }
                                    break;
                                }
                            case "YBFightSoulRefineCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strYBFightSoulRefineCost = value;
                                    }
                                    break;
                                }
                            case "GuildTimesBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strGuildTimesBuyCost = value;
                                    }
                                    break;
                                }
                            case "BuyVigorCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strBuyVigorCost = value;
                                    }
                                    break;
                                }
                            case "BuyResetCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strBuyResetCost = value;
                                    }
                                    break;
                                }
                            case "MythicBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strMythicBuyCost = value;
                                    }
                                    break;
                                }
                            case "Moba3v3BuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strMoba3v3BuyCost = value;
                                    }
                                    break;
                                }
                            case "SeasonTreasureExpCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strSeasonTreasureExpCost = value;
                                    }
                                    break;
                                }
                            case "GuildChallengeBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strGuildChallengeBuyCost = value;
                                    }
                                    break;
                                }
                            case "WorldBossBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strWorldBossBuyCost = value;
                                    }
                                    break;
                                }
                            case "HerosWarBuyCost":
                                {
                                    if (strKeys.Length > nCol)
                                    {
                                        poItem.m_strHerosWarBuyCost = value;
                                    }
                                    break;
                                }
                            // An unknown column keeps the row's whole cell array. With several
                            // unknown columns, the same array is stored again for each one, and
                            // SaveToFile picks the cell it needs by column index.
                            case "NODEFINE":
                                cellList[poItem] = strFields;
                                break;
                        }
                    }
                    // col循环
                    if (!_AddItem(poItem.m_nTimes, poItem))
                    {
                        // A duplicate Times stops the load at this row. Rows added before it
                        // remain in m_hTblTimesCost, and the bytes are dropped, so the next load
                        // has to get them from a source again.
                        textBytes = null;
                        return false;
                    }
                }
                // row循环
            }
            // The logged counts are all stored lines, header and blank lines included, and the
            // number of known column names, not the file's own column count.
            LSLog.Log(LSLogTag.Tableload, string.Format("Load File{0} ok, {1} lines, {2} cols", m_strFile, oVecLines.Count, keyList.Count));
            // The bytes are released so that a later load does not parse the same preloaded data
            // again.
            textBytes = null;
            return true;
        }

        /// <summary>
        /// Writes the table back to filePath as UTF-16 text, rebuilding each row from the loaded
        /// items. It reuses oVecLines, anIndex, spaceList and cellList from the last load. Rows
        /// follow m_hTblTimesCost's enumeration order; blank source lines and cells beyond the
        /// header are not written.
        /// </summary>
        public void SaveToFile()
        {

            if (string.IsNullOrEmpty(filePath))
                return;
            sb = new StringBuilder();
            // The first two lines are copied as they were read, so the header text, unknown column
            // names included, is kept. AppendLine ends them with Environment.NewLine, while data
            // rows end with "\r\n".
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            sb.Append(oVecLines[1]);
            sb.AppendLine();
            foreach (KeyValuePair<int, StrucCTblTimesCost> item in m_hTblTimesCost)
            {

                StrucCTblTimesCost poItem = item.Value;
                List<int> _listSpaceCol;
                // A row with no blank integer cells has no entry, so isSpace is false and every
                // column is written from the item.
                bool isSpace = spaceList.TryGetValue(poItem, out _listSpaceCol);
                // col循环
                for (int nCol = 0, col = (int)anIndex.Count; nCol < col; nCol++)
                {
                    // A column recorded as blank at load time is written empty. This is checked
                    // before the column name, so it applies to whatever column it is.
                    if (isSpace && _listSpaceCol.Contains(nCol))
                    {
                        sb.Append("");
                    }
                    else
                    {
                        // The output follows the column map from the load, so columns come out in
                        // the file's header order, not in keyList's order.
                        switch (anIndex[(int)nCol])
                        {
                            // Times is written from the item, which is the same value it is stored
                            // under as a key.
                            case "Times":
                                {
                                    sb.Append(poItem.m_nTimes.ToString());
                                    break;
                                }
                            // Text fields are written exactly as loaded, so an unchanged item
                            // reproduces its original cells.
                            case "BuyThewCost":
                                {
                                    sb.Append(poItem.m_strBuyThewCost.ToString());
                                    break;
                                }
                            case "BuyFightSoulExpCost":
                                {
                                    sb.Append(poItem.m_strBuyFightSoulExpCost.ToString());
                                    break;
                                }
                            case "BuyFightSoulExpAdd":
                                {
                                    sb.Append(poItem.m_nBuyFightSoulExpAdd.ToString());
                                    break;
                                }
                            case "BuyGoldCost":
                                {
                                    sb.Append(poItem.m_strBuyGoldCost.ToString());
                                    break;
                                }
                            case "BuyGoldLevelParam":
                                {
                                    sb.Append(poItem.m_nBuyGoldLevelParam.ToString());
                                    break;
                                }
                            case "BuyGoldCritRange":
                                {
                                    sb.Append(poItem.m_strBuyGoldCritRange.ToString());
                                    break;
                                }
                            case "BuyGoldCritProb":
                                {
                                    sb.Append(poItem.m_nBuyGoldCritProb.ToString());
                                    break;
                                }
                            case "ShenMiStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strShenMiStoreRefreshCost.ToString());
                                    break;
                                }
                            case "ArenaStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strArenaStoreRefreshCost.ToString());
                                    break;
                                }
                            case "TeamStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strTeamStoreRefreshCost.ToString());
                                    break;
                                }
                            case "LevelTeamStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strLevelTeamStoreRefreshCost.ToString());
                                    break;
                                }
                            case "TreasureStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strTreasureStoreRefreshCost.ToString());
                                    break;
                                }
                            case "FightSoulStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strFightSoulStoreRefreshCost.ToString());
                                    break;
                                }
                            case "ForgingBankStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strForgingBankStoreRefreshCost.ToString());
                                    break;
                                }
                            case "RunningHeroStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strRunningHeroStoreRefreshCost.ToString());
                                    break;
                                }
                            case "StoneStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strStoneStoreRefreshCost.ToString());
                                    break;
                                }
                            case "TopstoneStoreRefreshCost":
                                {
                                    sb.Append(poItem.m_strTopstoneStoreRefreshCost.ToString());
                                    break;
                                }
                            case "ResignCost":
                                {
                                    sb.Append(poItem.m_strResignCost.ToString());
                                    break;
                                }
                            case "BuyAsyncTimesCost":
                                {
                                    sb.Append(poItem.m_strBuyAsyncTimesCost.ToString());
                                    break;
                                }
                            case "LevelTeamChallengeBuyCost":
                                {
                                    sb.Append(poItem.m_strLevelTeamChallengeBuyCost.ToString());
                                    break;
                                }
                            case "TreaSureBuyCost":
                                {
                                    sb.Append(poItem.m_strTreaSureBuyCost.ToString());
                                    break;
                                }
                            case "ContestBuyCost":
                                {
                                    sb.Append(poItem.m_strContestBuyCost.ToString());
                                    break;
                                }
                            case "FairylanBuyCost":
                                {
                                    sb.Append(poItem.m_strFairylanBuyCost.ToString());
                                    break;
                                }
                            case "MysticCanyonBuyCost":
                                {
                                    sb.Append(poItem.m_strMysticCanyonBuyCost.ToString());
                                    break;
                                }
                            case "EffectivePKBuyCost":
                                {
                                    sb.Append(poItem.m_strEffectivePKBuyCost.ToString());
                                    break;
                                }
                            case "BuyBreakthroughStoneCost":
                                {
                                    sb.Append(poItem.m_strBuyBreakthroughStoneCost.ToString());
                                    break;
                                }
                            case "RunningHeroReviveCost":
                                {
                                    sb.Append(poItem.m_strRunningHeroReviveCost.ToString());
                                    break;
                                }
                            case "YBFightSoulRefineCost":
                                {
                                    sb.Append(poItem.m_strYBFightSoulRefineCost.ToString());
                                    break;
                                }
                            case "GuildTimesBuyCost":
                                {
                                    sb.Append(poItem.m_strGuildTimesBuyCost.ToString());
                                    break;
                                }
                            case "BuyVigorCost":
                                {
                                    sb.Append(poItem.m_strBuyVigorCost.ToString());
                                    break;
                                }
                            case "BuyResetCost":
                                {
                                    sb.Append(poItem.m_strBuyResetCost.ToString());
                                    break;
                                }
                            case "MythicBuyCost":
                                {
                                    sb.Append(poItem.m_strMythicBuyCost.ToString());
                                    break;
                                }
                            case "Moba3v3BuyCost":
                                {
                                    sb.Append(poItem.m_strMoba3v3BuyCost.ToString());
                                    break;
                                }
                            case "SeasonTreasureExpCost":
                                {
                                    sb.Append(poItem.m_strSeasonTreasureExpCost.ToString());
                                    break;
                                }
                            case "GuildChallengeBuyCost":
                                {
                                    sb.Append(poItem.m_strGuildChallengeBuyCost.ToString());
                                    break;
                                }
                            case "WorldBossBuyCost":
                                {
                                    sb.Append(poItem.m_strWorldBossBuyCost.ToString());
                                    break;
                                }
                            case "HerosWarBuyCost":
                                {
                                    sb.Append(poItem.m_strHerosWarBuyCost.ToString());
                                    break;
                                }
                            case "NODEFINE":
                                string[] cells;
                                // An unknown column is filled from that row's raw cells at the
                                // same index. A row with no stored cells, or too few of them, gets
                                // an empty cell.
                                if (cellList.TryGetValue(poItem, out cells) && nCol < cells.Length) sb.Append(cells[nCol]);
                                break;
                        }
                    }
                    // Cells are separated by tabs, and the row ends with "\r\n" after the last
                    // mapped column, so each row has anIndex.Count cells.
                    if (nCol < anIndex.Count - 1) sb.Append('\t');
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
            // Clears read-only or other attributes so the overwrite succeeds. It is skipped if the
            // file does not exist.
            if (File.Exists(filePath)) File.SetAttributes(filePath, FileAttributes.Normal);
            // The file is overwritten, not appended to. Encoding.Unicode writes UTF-16
            // little-endian with a byte order mark.
            StreamWriter stream = new StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            stream.Write(sb);
            // Close flushes the buffered text to the file.
            stream.Close();
            stream.Dispose();
        }

        /// <summary>
        /// Returns the row stored under this Times value, or null when no row has it.
        /// </summary>
        public StrucCTblTimesCost Get(int nTimes)
        {
            if (m_hTblTimesCost.ContainsKey(nTimes)) return m_hTblTimesCost[nTimes];
            return null;
        }

        /// <summary>
        /// Adds a row under nTimes unless that key is already taken; in that case it logs and
        /// returns false without changing the table. LoadFromFile calls this with each row's
        /// m_nTimes and stops loading when it returns false.
        /// </summary>
        public bool _AddItem(int nTimes, StrucCTblTimesCost poItem)
        {
            if (Get(nTimes) != null)
            {
                // The key is cast to uint for the message, so a negative Times such as -1 appears
                // as 4294967295.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nTimes {1} repeat", m_strFile, (uint)nTimes));
                return false;
            }
            m_hTblTimesCost.Add(nTimes, poItem);
            return true;

        }
    }
}
