/*
 * Holds one row of a times-cost table: four integer fields and thirty-four string fields. The
 * constructor gives every field a default of zero or an empty string. Deserialize and Serialize
 * read and write the fields in one fixed order. Integers go through BinaryReader and BinaryWriter
 * as 4-byte values, and strings go through GameData.DataUtil. Data written by one Serialize call
 * is therefore consumed field for field by one Deserialize call.
 */
using System;
using System.IO;

namespace Tableload
{
    /*表格数据结构*/
    [Serializable]
    public class StrucCTblTimesCost
    {

        /// <summary>
        /// Strings start as "" rather than null, so no field is null before Deserialize runs.
        /// </summary>
        public StrucCTblTimesCost()
        {
            m_nTimes = 0;
            m_strBuyThewCost = "";
            m_strBuyFightSoulExpCost = "";
            m_nBuyFightSoulExpAdd = 0;
            m_strBuyGoldCost = "";
            m_nBuyGoldLevelParam = 0;
            m_strBuyGoldCritRange = "";
            m_nBuyGoldCritProb = 0;
            m_strShenMiStoreRefreshCost = "";
            m_strArenaStoreRefreshCost = "";
            m_strTeamStoreRefreshCost = "";
            m_strLevelTeamStoreRefreshCost = "";
            m_strTreasureStoreRefreshCost = "";
            m_strFightSoulStoreRefreshCost = "";
            m_strForgingBankStoreRefreshCost = "";
            m_strRunningHeroStoreRefreshCost = "";
            m_strStoneStoreRefreshCost = "";
            m_strTopstoneStoreRefreshCost = "";
            m_strResignCost = "";
            m_strBuyAsyncTimesCost = "";
            m_strLevelTeamChallengeBuyCost = "";
            m_strTreaSureBuyCost = "";
            m_strContestBuyCost = "";
            m_strFairylanBuyCost = "";
            m_strMysticCanyonBuyCost = "";
            m_strEffectivePKBuyCost = "";
            m_strBuyBreakthroughStoneCost = "";
            m_strRunningHeroReviveCost = "";
            m_strYBFightSoulRefineCost = "";
            m_strGuildTimesBuyCost = "";
            m_strBuyVigorCost = "";
            m_strBuyResetCost = "";
            m_strMythicBuyCost = "";
            m_strMoba3v3BuyCost = "";
            m_strSeasonTreasureExpCost = "";
            m_strGuildChallengeBuyCost = "";
            m_strWorldBossBuyCost = "";
            m_strHerosWarBuyCost = "";
        }

        /// <summary>
        /// Reads in exactly the order Serialize writes, with no tags or per-field lengths in the
        /// stream. Adding, removing or reordering a field on only one side shifts every later read,
        /// and the reader must be positioned at the start of a row.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            // ReadInt32 consumes 4 little-endian bytes; for example, bytes 05 00 00 00 give
            // m_nTimes = 5.
            m_nTimes = br.ReadInt32();
            // The string format is decided by DataUtil.ReadString and has to match DataUtil.Write
            // in Serialize.
            m_strBuyThewCost = GameData.DataUtil.ReadString(br);
            m_strBuyFightSoulExpCost = GameData.DataUtil.ReadString(br);
            // The integers sit at positions 1, 4, 6 and 8 of the 38-field order, between strings,
            // and Serialize must place them the same way.
            m_nBuyFightSoulExpAdd = br.ReadInt32();
            m_strBuyGoldCost = GameData.DataUtil.ReadString(br);
            m_nBuyGoldLevelParam = br.ReadInt32();
            m_strBuyGoldCritRange = GameData.DataUtil.ReadString(br);
            m_nBuyGoldCritProb = br.ReadInt32();
            // From here on, all 30 remaining fields are strings.
            m_strShenMiStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strArenaStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strTeamStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strLevelTeamStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strTreasureStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strFightSoulStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strForgingBankStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strRunningHeroStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strStoneStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strTopstoneStoreRefreshCost = GameData.DataUtil.ReadString(br);
            m_strResignCost = GameData.DataUtil.ReadString(br);
            m_strBuyAsyncTimesCost = GameData.DataUtil.ReadString(br);
            m_strLevelTeamChallengeBuyCost = GameData.DataUtil.ReadString(br);
            m_strTreaSureBuyCost = GameData.DataUtil.ReadString(br);
            m_strContestBuyCost = GameData.DataUtil.ReadString(br);
            m_strFairylanBuyCost = GameData.DataUtil.ReadString(br);
            m_strMysticCanyonBuyCost = GameData.DataUtil.ReadString(br);
            m_strEffectivePKBuyCost = GameData.DataUtil.ReadString(br);
            m_strBuyBreakthroughStoneCost = GameData.DataUtil.ReadString(br);
            m_strRunningHeroReviveCost = GameData.DataUtil.ReadString(br);
            m_strYBFightSoulRefineCost = GameData.DataUtil.ReadString(br);
            m_strGuildTimesBuyCost = GameData.DataUtil.ReadString(br);
            m_strBuyVigorCost = GameData.DataUtil.ReadString(br);
            m_strBuyResetCost = GameData.DataUtil.ReadString(br);
            m_strMythicBuyCost = GameData.DataUtil.ReadString(br);
            m_strMoba3v3BuyCost = GameData.DataUtil.ReadString(br);
            m_strSeasonTreasureExpCost = GameData.DataUtil.ReadString(br);
            m_strGuildChallengeBuyCost = GameData.DataUtil.ReadString(br);
            m_strWorldBossBuyCost = GameData.DataUtil.ReadString(br);
            // After this last read, the reader sits just past this row, ready for the next one.
            m_strHerosWarBuyCost = GameData.DataUtil.ReadString(br);
        }

        /// <summary>
        /// Writes the same 38 fields in the same order that Deserialize reads them.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            // Write(int) emits 4 little-endian bytes, which matches ReadInt32 in Deserialize.
            bw.Write(m_nTimes);
            // DataUtil.Write decides how a string is encoded, and DataUtil.ReadString must read it
            // back the same way.
            GameData.DataUtil.Write(bw, m_strBuyThewCost);
            GameData.DataUtil.Write(bw, m_strBuyFightSoulExpCost);
            bw.Write(m_nBuyFightSoulExpAdd);
            GameData.DataUtil.Write(bw, m_strBuyGoldCost);
            bw.Write(m_nBuyGoldLevelParam);
            GameData.DataUtil.Write(bw, m_strBuyGoldCritRange);
            bw.Write(m_nBuyGoldCritProb);
            GameData.DataUtil.Write(bw, m_strShenMiStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strArenaStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strTeamStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strLevelTeamStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strTreasureStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strFightSoulStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strForgingBankStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strRunningHeroStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strStoneStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strTopstoneStoreRefreshCost);
            GameData.DataUtil.Write(bw, m_strResignCost);
            GameData.DataUtil.Write(bw, m_strBuyAsyncTimesCost);
            GameData.DataUtil.Write(bw, m_strLevelTeamChallengeBuyCost);
            GameData.DataUtil.Write(bw, m_strTreaSureBuyCost);
            GameData.DataUtil.Write(bw, m_strContestBuyCost);
            GameData.DataUtil.Write(bw, m_strFairylanBuyCost);
            GameData.DataUtil.Write(bw, m_strMysticCanyonBuyCost);
            GameData.DataUtil.Write(bw, m_strEffectivePKBuyCost);
            GameData.DataUtil.Write(bw, m_strBuyBreakthroughStoneCost);
            GameData.DataUtil.Write(bw, m_strRunningHeroReviveCost);
            GameData.DataUtil.Write(bw, m_strYBFightSoulRefineCost);
            GameData.DataUtil.Write(bw, m_strGuildTimesBuyCost);
            GameData.DataUtil.Write(bw, m_strBuyVigorCost);
            GameData.DataUtil.Write(bw, m_strBuyResetCost);
            GameData.DataUtil.Write(bw, m_strMythicBuyCost);
            GameData.DataUtil.Write(bw, m_strMoba3v3BuyCost);
            GameData.DataUtil.Write(bw, m_strSeasonTreasureExpCost);
            GameData.DataUtil.Write(bw, m_strGuildChallengeBuyCost);
            GameData.DataUtil.Write(bw, m_strWorldBossBuyCost);
            // The last field written here must also be the last one Deserialize reads.
            GameData.DataUtil.Write(bw, m_strHerosWarBuyCost);
        }
        /// <summary>
        /// The declaration order of these fields does not affect the stream format; only the order
        /// in Serialize and Deserialize does.
        /// </summary>
        public int m_nTimes;
        /// <summary>
        /// Cost fields are kept as raw strings, and nothing in this class parses them.
        /// </summary>
        public string m_strBuyThewCost;
        public string m_strBuyFightSoulExpCost;
        public int m_nBuyFightSoulExpAdd;
        public string m_strBuyGoldCost;
        public int m_nBuyGoldLevelParam;
        public string m_strBuyGoldCritRange;
        /// <summary>
        /// An integer read directly from the stream with no range check.
        /// </summary>
        public int m_nBuyGoldCritProb;
        public string m_strShenMiStoreRefreshCost;
        public string m_strArenaStoreRefreshCost;
        public string m_strTeamStoreRefreshCost;
        public string m_strLevelTeamStoreRefreshCost;
        public string m_strTreasureStoreRefreshCost;
        public string m_strFightSoulStoreRefreshCost;
        public string m_strForgingBankStoreRefreshCost;
        public string m_strRunningHeroStoreRefreshCost;
        public string m_strStoneStoreRefreshCost;
        public string m_strTopstoneStoreRefreshCost;
        public string m_strResignCost;
        public string m_strBuyAsyncTimesCost;
        public string m_strLevelTeamChallengeBuyCost;
        public string m_strTreaSureBuyCost;
        public string m_strContestBuyCost;
        public string m_strFairylanBuyCost;
        public string m_strMysticCanyonBuyCost;
        public string m_strEffectivePKBuyCost;
        public string m_strBuyBreakthroughStoneCost;
        public string m_strRunningHeroReviveCost;
        public string m_strYBFightSoulRefineCost;
        public string m_strGuildTimesBuyCost;
        public string m_strBuyVigorCost;
        public string m_strBuyResetCost;
        public string m_strMythicBuyCost;
        public string m_strMoba3v3BuyCost;
        public string m_strSeasonTreasureExpCost;
        public string m_strGuildChallengeBuyCost;
        public string m_strWorldBossBuyCost;
        /// <summary>
        /// Last field in declaration order and also last in stream order.
        /// </summary>
        public string m_strHerosWarBuyCost;
    }
}
