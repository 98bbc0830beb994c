/*
 * Defines the section row type with a fixed binary form, and loads the section table from
 * tab-separated text into m_hTblSection, keyed by SectionId, with a save that writes the text
 * back. StrucCTblSection holds one row, and its Deserialize and Serialize pair read and write all
 * 24 fields in one fixed order; the text path does not call them. CTblSection takes bytes queued
 * by PreLoadFileBundle or reads them in LoadFromFile, maps header names to positions, and parses
 * each row into a new StrucCTblSection. It records blank integer cells and unknown-column cells,
 * so SaveToFile can reproduce the layout of the most recent load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Tableload
{
    /// <summary>
    /// One row of the section table. Fields, keyList and the binary pair list the columns in the
    /// same order, but only Deserialize and Serialize depend on that order.
    /// </summary>
    [Serializable]
    public class StrucCTblSection
    {
        /// <summary>
        /// Row key: CTblSection stores each row under this value and rejects a second row with the
        /// same one.
        /// </summary>
        public int m_nSectionId;
        public string m_strDescSection;
        public string m_strRankDesc;
        public int m_nSection;
        public int m_nStar;
        public int m_nProtectType;
        public string m_strSectionAIType;
        public string m_strFristReward;
        public string m_strLoopMonthReward;
        public string m_strSectionIcon;
        public string m_strSmallSectionIcon;
        public string m_strSectionNumIcon;
        public int m_nResetRank;
        public int m_nNotEscape;
        public string m_strDefeatedStrong;
        public int m_nBraveryDayLimit;
        public string m_strStreakWinScore;
        public string m_strKillScore;
        public int m_nWarmScoreBase;
        public int m_nUpFailedWarmScore;
        public string m_strLostGetWarmScore;
        public int m_nHiddenLowerLimit;
        public int m_nHiddenUpperLimit;
        public int m_nHiddenDiscount;

        /// <summary>
        /// Strings start as "" and integers as 0, and a text row shorter than the header keeps
        /// these for its absent columns. With a header in keyList order, the row "5\tGold" is saved
        /// as "5\tGold\t\t0\t0\t0\t\t...", because only cells that were present and empty are
        /// remembered as blank.
        /// </summary>
        public StrucCTblSection()
        {
            m_nSectionId = 0;
            m_strDescSection = "";
            m_strRankDesc = "";
            m_nSection = 0;
            m_nStar = 0;
            m_nProtectType = 0;
            m_strSectionAIType = "";
            m_strFristReward = "";
            m_strLoopMonthReward = "";
            m_strSectionIcon = "";
            m_strSmallSectionIcon = "";
            m_strSectionNumIcon = "";
            m_nResetRank = 0;
            m_nNotEscape = 0;
            m_strDefeatedStrong = "";
            m_nBraveryDayLimit = 0;
            m_strStreakWinScore = "";
            m_strKillScore = "";
            m_nWarmScoreBase = 0;
            m_nUpFailedWarmScore = 0;
            m_strLostGetWarmScore = "";
            m_nHiddenLowerLimit = 0;
            m_nHiddenUpperLimit = 0;
            m_nHiddenDiscount = 0;
        }
    
        /// <summary>
        /// Reads the 24 fields in the order Serialize writes them. Integers are 4-byte
        /// little-endian values from BinaryReader, and strings go through
        /// GameData.DataUtil.ReadString, which must match GameData.DataUtil.Write. The record has
        /// no field count or marker, so reading one written with a different field list shifts
        /// every later value. A stream that ends early makes ReadInt32 throw, with earlier fields
        /// already overwritten.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nSectionId = br.ReadInt32();
            m_strDescSection = GameData.DataUtil.ReadString(br);
            m_strRankDesc = GameData.DataUtil.ReadString(br);
            m_nSection = br.ReadInt32();
            m_nStar = br.ReadInt32();
            m_nProtectType = br.ReadInt32();
            m_strSectionAIType = GameData.DataUtil.ReadString(br);
            m_strFristReward = GameData.DataUtil.ReadString(br);
            m_strLoopMonthReward = GameData.DataUtil.ReadString(br);
            m_strSectionIcon = GameData.DataUtil.ReadString(br);
            m_strSmallSectionIcon = GameData.DataUtil.ReadString(br);
            m_strSectionNumIcon = GameData.DataUtil.ReadString(br);
            m_nResetRank = br.ReadInt32();
            m_nNotEscape = br.ReadInt32();
            m_strDefeatedStrong = GameData.DataUtil.ReadString(br);
            m_nBraveryDayLimit = br.ReadInt32();
            m_strStreakWinScore = GameData.DataUtil.ReadString(br);
            m_strKillScore = GameData.DataUtil.ReadString(br);
            m_nWarmScoreBase = br.ReadInt32();
            m_nUpFailedWarmScore = br.ReadInt32();
            m_strLostGetWarmScore = GameData.DataUtil.ReadString(br);
            m_nHiddenLowerLimit = br.ReadInt32();
            m_nHiddenUpperLimit = br.ReadInt32();
            m_nHiddenDiscount = br.ReadInt32();
        }
    
        /// <summary>
        /// Writes 12 integers and 12 strings in declaration order; the Int32 casts select
        /// BinaryWriter's 4-byte overload. Any field added, removed or moved here needs the same
        /// change in Deserialize.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write((Int32)m_nSectionId);
            GameData.DataUtil.Write(bw, m_strDescSection);
            GameData.DataUtil.Write(bw, m_strRankDesc);
            bw.Write((Int32)m_nSection);
            bw.Write((Int32)m_nStar);
            bw.Write((Int32)m_nProtectType);
            GameData.DataUtil.Write(bw, m_strSectionAIType);
            GameData.DataUtil.Write(bw, m_strFristReward);
            GameData.DataUtil.Write(bw, m_strLoopMonthReward);
            GameData.DataUtil.Write(bw, m_strSectionIcon);
            GameData.DataUtil.Write(bw, m_strSmallSectionIcon);
            GameData.DataUtil.Write(bw, m_strSectionNumIcon);
            bw.Write((Int32)m_nResetRank);
            bw.Write((Int32)m_nNotEscape);
            GameData.DataUtil.Write(bw, m_strDefeatedStrong);
            bw.Write((Int32)m_nBraveryDayLimit);
            GameData.DataUtil.Write(bw, m_strStreakWinScore);
            GameData.DataUtil.Write(bw, m_strKillScore);
            bw.Write((Int32)m_nWarmScoreBase);
            bw.Write((Int32)m_nUpFailedWarmScore);
            GameData.DataUtil.Write(bw, m_strLostGetWarmScore);
            bw.Write((Int32)m_nHiddenLowerLimit);
            bw.Write((Int32)m_nHiddenUpperLimit);
            bw.Write((Int32)m_nHiddenDiscount);
        }
    }
    
    /// <summary>
    /// Holds one loaded table. Each LoadFromFile replaces everything, and the load and the save
    /// share anIndex, spaceList, cellList, oVecLines and filePath, so a save always reflects the
    /// most recent load.
    /// </summary>
    public class CTblSection
    {
        /// <summary>
        /// $area$ in this name would be replaced by the area argument. This value has none, so the
        /// area has no effect on the path.
        /// </summary>
        public static string m_strFile = "gamedata/tbdata/table/section";
        
        /// <summary>
        /// Filled only through _AddItem, so its keys are unique SectionId values.
        /// </summary>
        public Dictionary<int, StrucCTblSection> m_hTblSection = new Dictionary<int, StrucCTblSection>();
		 //Cells
        private Dictionary<int, String> anIndex = new Dictionary<int, string>();
        /// <summary>
        /// For each row object, the column positions of integer cells that were empty. Those fields
        /// load as 0, and SaveToFile writes the positions empty instead of "0". String cells need
        /// no entry, since "" already writes back as empty.
        /// </summary>
        private Dictionary<StrucCTblSection, List<int>> spaceList = new Dictionary<StrucCTblSection, List<int>>();
        /// <summary>
        /// The cells of each row that has a NODEFINE column, so the save writes those cells back.
        /// </summary>
        private Dictionary<StrucCTblSection, string[]> cellList = new Dictionary<StrucCTblSection, string[]>();

        /// <summary>
        /// Used only to recognise header names and for the counts in two log messages. The text's
        /// own column order decides positions, so reordered columns still load into the right
        /// fields.
        /// </summary>
        public List<string> keyList = new List<string>
        {
            @"SectionId",
            @"DescSection",
            @"RankDesc",
            @"Section",
            @"Star",
            @"ProtectType",
            @"SectionAIType",
            @"FristReward",
            @"LoopMonthReward",
            @"SectionIcon",
            @"SmallSectionIcon",
            @"SectionNumIcon",
            @"ResetRank",
            @"NotEscape",
            @"DefeatedStrong",
            @"BraveryDayLimit",
            @"StreakWinScore",
            @"KillScore",
            @"WarmScoreBase",
            @"UpFailedWarmScore",
            @"LostGetWarmScore",
            @"HiddenLowerLimit",
            @"HiddenUpperLimit",
            @"HiddenDiscount",
        };

        /// <summary>
        /// Set only when LoadFromFile reads the text itself. It is path plus the table name without
        /// its first nine characters ("gamedata/") plus ".txt", so an empty path gives
        /// "tbdata/table/section.txt". Loads fed by PreLoadFileBundle leave it as it was, and
        /// SaveToFile does nothing while it is empty.
        /// </summary>
        private string filePath;
        private List<string> oVecLines;
        /// <summary>
        /// Holds the full text of the last save after SaveToFile returns.
        /// </summary>
        public StringBuilder sb;

        // 异步预加载文件
        private byte[] textBytes;
        /// <summary>
        /// Only the area is used, to resolve the name. The bytes land in textBytes for the next
        /// LoadFromFile, and the callback receives m_strFile unresolved.
        /// </summary>
        public void PreLoadFileBundle(string path = "", string area = "land",Action<string> callback = null)
        {
            string strFile = m_strFile.Replace("$area$", area);
            // 使用Helper的异步加载方法
            tablemgr.Instance.tableHelper.LoadBundleFileAsync(strFile,(bytes)=>{
                textBytes = bytes;
                callback?.Invoke(m_strFile);
            });
            
        }

        /// <summary>
        /// Returns false when no bytes can be had or a SectionId repeats, and true otherwise.
        /// Malformed integer cells do not fail the load; they are logged and become 0.
        /// </summary>
        public bool LoadFromFile(string path = "", string area = "land")
        {
            m_hTblSection.Clear();
            anIndex.Clear();
            spaceList.Clear();
            cellList.Clear();
            oVecLines = new List<string>();
            string strFile = m_strFile.Replace("$area$",area);

            // Preloaded bytes take priority; otherwise the text is read here and filePath is
            // recorded for saving.
            if (textBytes == null) {
                textBytes = tablemgr.Instance.tableHelper.LoadTableTxt(path, strFile);
                filePath = path + strFile.Substring(9) +".txt";
            }

            if(textBytes == null) return false;
            Stream sr = new MemoryStream(textBytes);
            
            // StreamReader detects a byte order mark and otherwise reads UTF-8, so the UTF-16 text
            // written by SaveToFile reads back correctly. ReadLine strips line endings, so header
            // names carry no "\r".
            StreamReader sl = new StreamReader(sr);
            var strLine = sl.ReadLine();
            oVecLines.Add(strLine); 
            while (strLine != null) 
            {
                strLine = sl.ReadLine();
                // Whitespace-only lines are logged and kept, but skipped as rows.
                if (strLine != null && string.IsNullOrEmpty(strLine.Trim()))
                    LSLog.LogErrorFormat($"File:{m_strFile} row:{oVecLines.Count + 1} is empty!");
                if (strLine != null) 
                    oVecLines.Add(strLine);
            }
            sl.Close();
            // read key cells
            var keyCellNames = oVecLines[1].Split('\t');
            // Only a warning. A header with more or fewer columns still loads: extra names become
            // NODEFINE and absent fields keep their defaults.
            if ( keyCellNames.Length != keyList.Count)
            {
                LSLog.Log(LSLogTag.Load, $"File:{m_strFile} has changed, Please Rebuild code!!(*Editor can skip*)");
            }
            // Every header position gets a name, NODEFINE included, so anIndex.Count equals the
            // header's column count and the save writes that many cells per row.
            for (uint i = 0; i < keyCellNames.Length; i++)
            {
                string oTempKeyName = keyCellNames[i];
                if (!keyList.Contains(oTempKeyName))
                {
                    // A header not in keyList is kept as NODEFINE at its position. Its values are
                    // kept on load and saved back as they were.
                    LSLog.Log(LSLogTag.Load, $"Load File{m_strFile} has changed, , {keyCellNames[i]} is New Add, Please Rebuild code!!(*Editor can skip*)");
                    oTempKeyName = "NODEFINE";
                }
                // anIndex is cleared at the start of each load.
                if(anIndex.ContainsKey((int)i))
                {
                    anIndex[(int)i] = oTempKeyName;
                }else
                {
                    anIndex.Add((int)i, oTempKeyName);
                }
            }

            // load data
            for (uint i = 2; i < oVecLines.Count; i++)
            {
                // Blank rows are skipped here, so they never reach _AddItem and are not written
                // back on save.
                if (string.IsNullOrEmpty(oVecLines[(int)i].Trim()))
                    continue;
                var items = oVecLines[(int)i].Split('\t');
                StrucCTblSection poItem = new StrucCTblSection();
                
                // Runs over the cells actually present. A row shorter than the header leaves its
                // later fields at constructor defaults without marking them blank.
                for (int j = 0; j < items.Length; j++)
                {
                     string item = items[j];
                     // Cells beyond the header's last column are dropped, and the save does not
                     // write them back.
                     if(j > anIndex.Count -1){
                        continue;
                     }
                     // Looks up the name for this position. If the header names the same column
                     // twice, both positions set the same field and the later cell wins.
                     switch (anIndex[j])
                    {
                        case "SectionId":
                            if (item.Length > 0) {
                                // With default settings, TryParse accepts surrounding spaces and a
                                // sign, so " 12 " gives 12 and "-1" gives -1. Cells such as "1.0",
                                // "abc" or "3000000000" (beyond int range) fail, set the field to
                                // 0 and are logged with the 1-based line.
                                if (!int.TryParse(item, out poItem.m_nSectionId)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nSectionId"} is incorrect!");
                                }
                            }else
                            {
                                // An empty SectionId becomes key 0, so a second row with an empty
                                // SectionId is rejected as a duplicate and ends the load.
                                poItem.m_nSectionId = 0;
                                // The first blank integer cell of a row creates that row's list;
                                // later blank cells in the same row append to it.
                                if (spaceList.TryGetValue(poItem, out List<int> pos)){
                                    pos.Add(j);
                                }else{
                                    pos = new List<int>();
                                    pos.Add(j);
                                    spaceList.Add(poItem, pos);
                                }
                            }
                           break;
                        case "DescSection":
                            // String cells are stored exactly as they appear, empty or with
                            // spaces, and are written back unchanged.
                            if (keyCellNames.Length > j) {
                                poItem.m_strDescSection = item;
                            }
                           break;
                        case "RankDesc":
                            if (keyCellNames.Length > j) {
                                poItem.m_strRankDesc = item;
                            }
                           break;
                        case "Section":
                            if (item.Length > 0) {
                                // Worked case: a cell "3" stores 3. An empty cell stores 0 and
                                // records its position (3, with the header in keyList order), so
                                // the save writes it empty again.
                                if (!int.TryParse(item, out poItem.m_nSection)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nSection"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nSection = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> sectionPos)){
                                    sectionPos.Add(j);
                                }else{
                                    sectionPos = new List<int>();
                                    sectionPos.Add(j);
                                    spaceList.Add(poItem, sectionPos);
                                }
                            }
                           break;
                        case "Star":
                            if (item.Length > 0) {
                                // A non-numeric Star such as "three" is logged and saved later as
                                // 0, so the original text does not survive a save.
                                if (!int.TryParse(item, out poItem.m_nStar)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nStar"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nStar = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> starPos)){
                                    starPos.Add(j);
                                }else{
                                    starPos = new List<int>();
                                    starPos.Add(j);
                                    spaceList.Add(poItem, starPos);
                                }
                            }
                           break;
                        case "ProtectType":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nProtectType)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nProtectType"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nProtectType = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> protectTypePos)){
                                    protectTypePos.Add(j);
                                }else{
                                    protectTypePos = new List<int>();
                                    protectTypePos.Add(j);
                                    spaceList.Add(poItem, protectTypePos);
                                }
                            }
                           break;
                        case "SectionAIType":
                            if (keyCellNames.Length > j) {
                                poItem.m_strSectionAIType = item;
                            }
                           break;
                        case "FristReward":
                            if (keyCellNames.Length > j) {
                                poItem.m_strFristReward = item;
                            }
                           break;
                        case "LoopMonthReward":
                            if (keyCellNames.Length > j) {
                                poItem.m_strLoopMonthReward = item;
                            }
                           break;
                        case "SectionIcon":
                            if (keyCellNames.Length > j) {
                                poItem.m_strSectionIcon = item;
                            }
                           break;
                        case "SmallSectionIcon":
                            if (keyCellNames.Length > j) {
                                poItem.m_strSmallSectionIcon = item;
                            }
                           break;
                        case "SectionNumIcon":
                            if (keyCellNames.Length > j) {
                                poItem.m_strSectionNumIcon = item;
                            }
                           break;
                        case "ResetRank":
                            if (item.Length > 0) {
                                // For ResetRank, as for every integer column here, an empty cell
                                // and a cell of "0" load alike but save differently: the first is
                                // written empty and the second as 0.
                                if (!int.TryParse(item, out poItem.m_nResetRank)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nResetRank"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nResetRank = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> resetRankPos)){
                                    resetRankPos.Add(j);
                                }else{
                                    resetRankPos = new List<int>();
                                    resetRankPos.Add(j);
                                    spaceList.Add(poItem, resetRankPos);
                                }
                            }
                           break;
                        case "NotEscape":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nNotEscape)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nNotEscape"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nNotEscape = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> notEscapePos)){
                                    notEscapePos.Add(j);
                                }else{
                                    notEscapePos = new List<int>();
                                    notEscapePos.Add(j);
                                    spaceList.Add(poItem, notEscapePos);
                                }
                            }
                           break;
                        case "DefeatedStrong":
                            if (keyCellNames.Length > j) {
                                poItem.m_strDefeatedStrong = item;
                            }
                           break;
                        case "BraveryDayLimit":
                            if (item.Length > 0) {
                                // A cell "+5" parses as 5 and is saved back as "5", so a round
                                // trip can change the text even when the value is kept.
                                if (!int.TryParse(item, out poItem.m_nBraveryDayLimit)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nBraveryDayLimit"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nBraveryDayLimit = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> braveryDayLimitPos)){
                                    braveryDayLimitPos.Add(j);
                                }else{
                                    braveryDayLimitPos = new List<int>();
                                    braveryDayLimitPos.Add(j);
                                    spaceList.Add(poItem, braveryDayLimitPos);
                                }
                            }
                           break;
                        case "StreakWinScore":
                            if (keyCellNames.Length > j) {
                                poItem.m_strStreakWinScore = item;
                            }
                           break;
                        case "KillScore":
                            if (keyCellNames.Length > j) {
                                poItem.m_strKillScore = item;
                            }
                           break;
                        case "WarmScoreBase":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nWarmScoreBase)) {
                                    // A cell " 10" with a leading space loads as 10 and is saved
                                    // as "10", dropping the space.
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nWarmScoreBase"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nWarmScoreBase = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> warmScoreBasePos)){
                                    warmScoreBasePos.Add(j);
                                }else{
                                    warmScoreBasePos = new List<int>();
                                    warmScoreBasePos.Add(j);
                                    spaceList.Add(poItem, warmScoreBasePos);
                                }
                            }
                           break;
                        case "UpFailedWarmScore":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nUpFailedWarmScore)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nUpFailedWarmScore"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nUpFailedWarmScore = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> upFailedWarmScorePos)){
                                    upFailedWarmScorePos.Add(j);
                                }else{
                                    upFailedWarmScorePos = new List<int>();
                                    upFailedWarmScorePos.Add(j);
                                    spaceList.Add(poItem, upFailedWarmScorePos);
                                }
                            }
                           break;
                        case "LostGetWarmScore":
                            if (keyCellNames.Length > j) {
                                poItem.m_strLostGetWarmScore = item;
                            }
                           break;
                        case "HiddenLowerLimit":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nHiddenLowerLimit)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nHiddenLowerLimit"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nHiddenLowerLimit = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> hiddenLowerLimitPos)){
                                    hiddenLowerLimitPos.Add(j);
                                }else{
                                    hiddenLowerLimitPos = new List<int>();
                                    hiddenLowerLimitPos.Add(j);
                                    spaceList.Add(poItem, hiddenLowerLimitPos);
                                }
                            }
                           break;
                        case "HiddenUpperLimit":
                            if (item.Length > 0) {
                                if (!int.TryParse(item, out poItem.m_nHiddenUpperLimit)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nHiddenUpperLimit"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nHiddenUpperLimit = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> hiddenUpperLimitPos)){
                                    hiddenUpperLimitPos.Add(j);
                                }else{
                                    hiddenUpperLimitPos = new List<int>();
                                    hiddenUpperLimitPos.Add(j);
                                    spaceList.Add(poItem, hiddenUpperLimitPos);
                                }
                            }
                           break;
                        case "HiddenDiscount":
                            if (item.Length > 0) {
                                // With the header in keyList order, an empty HiddenDiscount is the
                                // last cell, so the save writes only "\r\n" for it.
                                if (!int.TryParse(item, out poItem.m_nHiddenDiscount)) {
                                    if(!string.IsNullOrEmpty(item))LSLog.LogErrorFormat($"File:{m_strFile} row:{i + 1} column:{@"nHiddenDiscount"} is incorrect!");
                                }
                            }else
                            {
                                poItem.m_nHiddenDiscount = 0;
                                if (spaceList.TryGetValue(poItem, out List<int> hiddenDiscountPos)){
                                    hiddenDiscountPos.Add(j);
                                }else{
                                    hiddenDiscountPos = new List<int>();
                                    hiddenDiscountPos.Add(j);
                                    spaceList.Add(poItem, hiddenDiscountPos);
                                }
                            }
                           break;
                        case "NODEFINE":
                           // Every NODEFINE position of a row stores the same full cell array, so
                           // the row keeps one entry, and the save indexes it by column.
                           cellList[poItem] = items;
                           break;
                    }
                    
                }
                // The key is the parsed SectionId, which is 0 if the cell was empty or unparsable.
                // On a duplicate, textBytes is dropped and false is returned; rows accepted so far
                // stay in m_hTblSection until the next load clears them.
                if (!_AddItem(poItem.m_nSectionId, poItem))
                {
                    textBytes = null;
                    return false;
                }
            }
            // The line count includes both header lines and blank lines, and the column figure
            // comes from keyList, not from the header.
            LSLog.Log(LSLogTag.Load, $"Load File{m_strFile} ok, {oVecLines.Count} lines, {keyList.Count} cols");
            textBytes = null;
            return true;
        }

        public void SaveToFile()
        {
            // Returns without writing when no path is known, for example before any load or after
            // loads that used only preloaded bytes.
            if(string.IsNullOrEmpty(filePath))return;
            sb = new StringBuilder();
            // 保存文件头
            sb.Append(oVecLines[0]);
            sb.AppendLine();
            // 保存索引头
            sb.Append(oVecLines[1]);
            sb.AppendLine();

            // Dictionary does not promise that its enumeration order matches the text order, so
            // rows may come out reordered; blank and skipped lines are gone.
            foreach (KeyValuePair<int, StrucCTblSection> itmeKv in m_hTblSection)
            {
                var item = itmeKv.Value;
                List<int> pos ;
                // Rows added through _AddItem after a load have no entries in spaceList or
                // cellList. All their integers are then written as numbers and their NODEFINE
                // cells empty.
                bool bE = spaceList.TryGetValue(item, out pos);
                
                // One cell per header column: with 24 columns that is 23 tabs and a closing "\r\n"
                // per row.
                for (int j = 0,n = anIndex.Count; j < n; j++)
                {
                    if(bE && pos.Contains(j))
                    {
                        // A blank cell is written as its separator alone (tab or line end), since
                        // the continue skips the separator step below; the columns keep their place.
                        sb.Append(j < anIndex.Count - 1 ? "\t" : "\r\n");
                        continue;
                    }
                    // Each column writes its field's current value, so changes made to rows in
                    // m_hTblSection after loading are saved.
                    switch (anIndex[j])
                    {
                        case "SectionId":
                                // An integer cell that failed to parse on load holds 0 and is
                                // written here as 0.
                                sb.Append(item.m_nSectionId.ToString()); 
                           break;
                        case "DescSection":
                                sb.Append(item.m_strDescSection.ToString()); 
                           break;
                        case "RankDesc":
                                sb.Append(item.m_strRankDesc.ToString()); 
                           break;
                        case "Section":
                                sb.Append(item.m_nSection.ToString()); 
                           break;
                        case "Star":
                                sb.Append(item.m_nStar.ToString()); 
                           break;
                        case "ProtectType":
                                sb.Append(item.m_nProtectType.ToString()); 
                           break;
                        case "SectionAIType":
                                sb.Append(item.m_strSectionAIType.ToString()); 
                           break;
                        case "FristReward":
                                sb.Append(item.m_strFristReward.ToString()); 
                           break;
                        case "LoopMonthReward":
                                sb.Append(item.m_strLoopMonthReward.ToString()); 
                           break;
                        case "SectionIcon":
                                sb.Append(item.m_strSectionIcon.ToString()); 
                           break;
                        case "SmallSectionIcon":
                                sb.Append(item.m_strSmallSectionIcon.ToString()); 
                           break;
                        case "SectionNumIcon":
                                sb.Append(item.m_strSectionNumIcon.ToString()); 
                           break;
                        case "ResetRank":
                                sb.Append(item.m_nResetRank.ToString()); 
                           break;
                        case "NotEscape":
                                sb.Append(item.m_nNotEscape.ToString()); 
                           break;
                        case "DefeatedStrong":
                                sb.Append(item.m_strDefeatedStrong.ToString()); 
                           break;
                        case "BraveryDayLimit":
                                sb.Append(item.m_nBraveryDayLimit.ToString()); 
                           break;
                        case "StreakWinScore":
                                sb.Append(item.m_strStreakWinScore.ToString()); 
                           break;
                        case "KillScore":
                                sb.Append(item.m_strKillScore.ToString()); 
                           break;
                        case "WarmScoreBase":
                                sb.Append(item.m_nWarmScoreBase.ToString()); 
                           break;
                        case "UpFailedWarmScore":
                                sb.Append(item.m_nUpFailedWarmScore.ToString()); 
                           break;
                        case "LostGetWarmScore":
                                sb.Append(item.m_strLostGetWarmScore.ToString()); 
                           break;
                        case "HiddenLowerLimit":
                                sb.Append(item.m_nHiddenLowerLimit.ToString()); 
                           break;
                        case "HiddenUpperLimit":
                                sb.Append(item.m_nHiddenUpperLimit.ToString()); 
                           break;
                        case "HiddenDiscount":
                                sb.Append(item.m_nHiddenDiscount.ToString()); 
                           break;
                        case "NODEFINE":
                                string[] cells;
                                // Copies the raw cell from the row's stored array. A row shorter
                                // than this position, or one with no stored array, gets an empty
                                // cell.
                                if (cellList.TryGetValue(item, out cells) && j < cells.Length) sb.Append(cells[j]);
                           break;
                    }
                    
                    if (j < anIndex.Count - 1)
                        sb.Append("\t");
                    else
                    {
                        sb.Append("\r\n");
                    }
                }
            }
             // 设置文件为可写
            if (File.Exists(filePath)) File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            // 保存文件到本地
            System.IO.StreamWriter file = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.Unicode);
            // Encoding.Unicode produces UTF-16 little-endian text with a byte order mark and
            // replaces any existing content. The attribute reset just above clears a read-only
            // flag first.
            file.Write(sb);
            file.Close();
            file.Dispose();
        }
         public StrucCTblSection Get(int nSectionId)
        {
            // Null for an unknown SectionId; _AddItem relies on this to detect duplicates.
            if (m_hTblSection.ContainsKey(nSectionId)) return m_hTblSection[nSectionId];
            return null;
        }

        public bool _AddItem(int nSectionId, StrucCTblSection poItem)
        {
            if (Get(nSectionId) != null) {
                // The id is printed as uint, so a negative SectionId such as -2 shows as
                // 4294967294.
                LSLog.LogErrorFormat(string.Format("Load File {0} failed, nSectionId {1} repeat", m_strFile, ((uint)nSectionId)));
                return false;
            }
            m_hTblSection.Add(nSectionId, poItem);
            return true;
        }
	}
};
