/*
 * Holds one row of the market table as public fields, one per known column, and converts it to and
 * from a binary stream. The constructor sets text fields to "" and numbers to 0. Deserialize reads
 * every field in a fixed order and Serialize writes them in the same order, so the two must change
 * together. Equals and GetHashCode are not overridden, so dictionaries keyed by these objects
 * match by reference.
 */
namespace Tableload
{
    using System;
    using GameData;
    using System.IO;
    /// <summary>
    /// Marks the class for .NET runtime serialization; the Serialize and Deserialize methods below
    /// do not depend on it.
    /// </summary>
    [Serializable]
    public class StrucCTblMarket
    {
        public int m_nTabID;
        public string m_strTabName;
        public int m_nGoodsID;
        public string m_strName;
        public int m_nItemID;
        public int m_nItemCount;
        public int m_nTimesLimit;
        public int m_nVipChange;
        public int m_nMoneyType;
        public int m_nPrice;
        public int m_nDiscount;
        public int m_nRefresh;
        public string m_strStartTime;
        public string m_strEndTime;
        public int m_nMinLevel;
        public int m_nMaxLevel;
        public int m_nVipLevel;
        public int m_nSection;
        public int m_nOfficial;
        public int m_nRecommend;
        public int m_nHot;
        
        /// <summary>
        /// Text fields start as "" rather than null, so a row whose text cell is missing still
        /// saves and serializes with an empty string.
        /// </summary>
        public StrucCTblMarket()
        {
            m_nTabID = 0;
            m_strTabName = "";
            m_nGoodsID = 0;
            m_strName = "";
            m_nItemID = 0;
            m_nItemCount = 0;
            m_nTimesLimit = 0;
            m_nVipChange = 0;
            m_nMoneyType = 0;
            m_nPrice = 0;
            m_nDiscount = 0;
            m_nRefresh = 0;
            m_strStartTime = "";
            m_strEndTime = "";
            m_nMinLevel = 0;
            m_nMaxLevel = 0;
            m_nVipLevel = 0;
            m_nSection = 0;
            m_nOfficial = 0;
            m_nRecommend = 0;
            m_nHot = 0;
        }
        
        /// <summary>
        /// Each number is read as a four-byte integer and each text field through
        /// DataUtil.ReadString, in the order Serialize writes them. A stream that ends early makes
        /// BinaryReader throw.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTabID = br.ReadInt32();
            m_strTabName = DataUtil.ReadString(br);
            m_nGoodsID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_nItemID = br.ReadInt32();
            m_nItemCount = br.ReadInt32();
            m_nTimesLimit = br.ReadInt32();
            m_nVipChange = br.ReadInt32();
            m_nMoneyType = br.ReadInt32();
            m_nPrice = br.ReadInt32();
            m_nDiscount = br.ReadInt32();
            m_nRefresh = br.ReadInt32();
            m_strStartTime = DataUtil.ReadString(br);
            m_strEndTime = DataUtil.ReadString(br);
            m_nMinLevel = br.ReadInt32();
            m_nMaxLevel = br.ReadInt32();
            m_nVipLevel = br.ReadInt32();
            m_nSection = br.ReadInt32();
            m_nOfficial = br.ReadInt32();
            m_nRecommend = br.ReadInt32();
            m_nHot = br.ReadInt32();
        }
        
        /// <summary>
        /// Field order here must match Deserialize exactly, since the stream holds no field names.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTabID);
            DataUtil.Write(bw, m_strTabName);
            bw.Write(m_nGoodsID);
            DataUtil.Write(bw, m_strName);
            bw.Write(m_nItemID);
            bw.Write(m_nItemCount);
            bw.Write(m_nTimesLimit);
            bw.Write(m_nVipChange);
            bw.Write(m_nMoneyType);
            bw.Write(m_nPrice);
            bw.Write(m_nDiscount);
            bw.Write(m_nRefresh);
            DataUtil.Write(bw, m_strStartTime);
            DataUtil.Write(bw, m_strEndTime);
            bw.Write(m_nMinLevel);
            bw.Write(m_nMaxLevel);
            bw.Write(m_nVipLevel);
            bw.Write(m_nSection);
            bw.Write(m_nOfficial);
            bw.Write(m_nRecommend);
            bw.Write(m_nHot);
        }
    }
}
