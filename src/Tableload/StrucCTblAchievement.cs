/*
 * Defines one achievement row: 32 public int and string fields, defaults for all of them, and a
 * binary form. Deserialize and Serialize walk the fields in the same fixed declaration order. Ints
 * go through BinaryReader and BinaryWriter and strings through DataUtil, so data written by one is
 * read back field for field by the other.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    /// <summary>
    /// The binary layout used by Serialize and Deserialize is set by the order of their calls, not
    /// by the order of these field declarations.
    /// </summary>
    [Serializable]
    public class StrucCTblAchievement
    {
        public int m_nID;
        public string m_strName;
        public string m_strDescription;
        public string m_strMemo;
        public string m_strIcon;
        public string m_strPrize;
        public string m_strShow;
        public int m_nMinLevel;
        public int m_nMaxLevel;
        public int m_nPlayerLevel;
        public int m_nVIPMin;
        public int m_nVIPMax;
        public string m_strStage;
        public int m_nPreID;
        public int m_nPostID;
        public int m_nWaitPreFinish;
        public string m_strCondition1;
        public string m_strCondition2;
        public string m_strCondition3;
        public int m_nType;
        public int m_nShowType;
        public string m_strShowTime;
        public int m_nHide;
        public int m_nReset;
        public string m_strPeriod;
        public int m_nRandType;
        public int m_nRandPer;
        public string m_strTrack;
        public int m_nTimer;
        public int m_nSortID;
        public int m_nTabType;
        public int m_nStars;

	/// <summary>
	/// Every string starts empty and every number 0, so a record that is never deserialized has no
	/// null fields.
	/// </summary>
	public StrucCTblAchievement()
        {
            m_nID = 0;
            m_strName = "";
            m_strDescription = "";
            m_strMemo = "";
            m_strIcon = "";
            m_strPrize = "";
            m_strShow = "";
            m_nMinLevel = 0;
            m_nMaxLevel = 0;
            m_nPlayerLevel = 0;
            m_nVIPMin = 0;
            m_nVIPMax = 0;
            m_strStage = "";
            m_nPreID = 0;
            m_nPostID = 0;
            m_nWaitPreFinish = 0;
            m_strCondition1 = "";
            m_strCondition2 = "";
            m_strCondition3 = "";
            m_nType = 0;
            m_nShowType = 0;
            m_strShowTime = "";
            m_nHide = 0;
            m_nReset = 0;
            m_strPeriod = "";
            m_nRandType = 0;
            m_nRandPer = 0;
            m_strTrack = "";
            m_nTimer = 0;
            m_nSortID = 0;
            m_nTabType = 0;
            m_nStars = 0;
	}

        /// <summary>
        /// Reads each field in declaration order, with no tags or count in the stream, so the data
        /// must come from Serialize with the same field list; one missing or moved field shifts
        /// every later value.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strDescription = DataUtil.ReadString(br);
            m_strMemo = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_strPrize = DataUtil.ReadString(br);
            m_strShow = DataUtil.ReadString(br);
            m_nMinLevel = br.ReadInt32();
            m_nMaxLevel = br.ReadInt32();
            m_nPlayerLevel = br.ReadInt32();
            m_nVIPMin = br.ReadInt32();
            m_nVIPMax = br.ReadInt32();
            // m_strStage sits between the VIP range and m_nPreID in the stream; Serialize keeps it
            // at that same position.
            m_strStage = DataUtil.ReadString(br);
            m_nPreID = br.ReadInt32();
            m_nPostID = br.ReadInt32();
            m_nWaitPreFinish = br.ReadInt32();
            // The three condition strings are read back to back; swapping them in only one of the
            // two methods would silently exchange their values.
            m_strCondition1 = DataUtil.ReadString(br);
            m_strCondition2 = DataUtil.ReadString(br);
            m_strCondition3 = DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
            m_nShowType = br.ReadInt32();
            m_strShowTime = DataUtil.ReadString(br);
            m_nHide = br.ReadInt32();
            m_nReset = br.ReadInt32();
            m_strPeriod = DataUtil.ReadString(br);
            m_nRandType = br.ReadInt32();
            m_nRandPer = br.ReadInt32();
            m_strTrack = DataUtil.ReadString(br);
            m_nTimer = br.ReadInt32();
            m_nSortID = br.ReadInt32();
            m_nTabType = br.ReadInt32();
            m_nStars = br.ReadInt32();
        }
        /// <summary>
        /// Writes the fields in the order Deserialize reads them; each int is four little-endian
        /// bytes from BinaryWriter, and strings go through DataUtil.Write, matching the
        /// DataUtil.ReadString calls in Deserialize.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strDescription);
            DataUtil.Write(bw, m_strMemo);
            DataUtil.Write(bw, m_strIcon);
            DataUtil.Write(bw, m_strPrize);
            DataUtil.Write(bw, m_strShow);
            bw.Write(m_nMinLevel);
            bw.Write(m_nMaxLevel);
            bw.Write(m_nPlayerLevel);
            bw.Write(m_nVIPMin);
            bw.Write(m_nVIPMax);
            DataUtil.Write(bw, m_strStage);
            bw.Write(m_nPreID);
            bw.Write(m_nPostID);
            bw.Write(m_nWaitPreFinish);
            DataUtil.Write(bw, m_strCondition1);
            DataUtil.Write(bw, m_strCondition2);
            DataUtil.Write(bw, m_strCondition3);
            bw.Write(m_nType);
            bw.Write(m_nShowType);
            DataUtil.Write(bw, m_strShowTime);
            bw.Write(m_nHide);
            bw.Write(m_nReset);
            DataUtil.Write(bw, m_strPeriod);
            bw.Write(m_nRandType);
            bw.Write(m_nRandPer);
            DataUtil.Write(bw, m_strTrack);
            bw.Write(m_nTimer);
            bw.Write(m_nSortID);
            bw.Write(m_nTabType);
            // m_nStars is written last; a field appended after it must also be read last in
            // Deserialize.
            bw.Write(m_nStars);
        }
    };
}
