/*
 * One month card row that Serialize writes and Deserialize reads back in the same fixed field
 * order. The constructor sets every string to "" and every int to 0, so a freshly built row has no
 * null strings.
 */
using System;
using System.IO;
namespace Tableload
{
    [System.Serializable]
    public class StrucCTblMonthCard
    {
        public StrucCTblMonthCard()
        {
            m_nDirectBuyId = 0;
            m_strComment = "";
            m_strName = "";
            m_nType = 0;
            m_strBuyReward = "";
            m_strDailyReward = "";
            m_strFirstReward = "";
            m_strRenewReward = "";
            m_strTotalReward = "";
            m_nValue = 0;
            m_strTips = "";
        }

        /// <summary>
        /// Reads the fields in the order they are declared: ints as four bytes through
        /// BinaryReader, strings through GameData.DataUtil. A field moved here must move in
        /// Serialize too, or every later field is misread.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nDirectBuyId = br.ReadInt32();
            m_strComment = GameData.DataUtil.ReadString(br);
            m_strName = GameData.DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
            m_strBuyReward = GameData.DataUtil.ReadString(br);
            m_strDailyReward = GameData.DataUtil.ReadString(br);
            m_strFirstReward = GameData.DataUtil.ReadString(br);
            m_strRenewReward = GameData.DataUtil.ReadString(br);
            m_strTotalReward = GameData.DataUtil.ReadString(br);
            m_nValue = br.ReadInt32();
            m_strTips = GameData.DataUtil.ReadString(br);
        }
        /// <summary>
        /// Mirrors Deserialize field for field. Data written with one order cannot be read back
        /// with another.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nDirectBuyId);
            GameData.DataUtil.Write(bw, m_strComment);
            GameData.DataUtil.Write(bw, m_strName);
            bw.Write(m_nType);
            GameData.DataUtil.Write(bw, m_strBuyReward);
            GameData.DataUtil.Write(bw, m_strDailyReward);
            GameData.DataUtil.Write(bw, m_strFirstReward);
            GameData.DataUtil.Write(bw, m_strRenewReward);
            GameData.DataUtil.Write(bw, m_strTotalReward);
            bw.Write(m_nValue);
            GameData.DataUtil.Write(bw, m_strTips);
        }


        public int m_nDirectBuyId;
		public string m_strComment;
		public string m_strName;
		public int m_nType;
		public string m_strBuyReward;
		public string m_strDailyReward;
		public string m_strFirstReward;
		public string m_strRenewReward;
		public string m_strTotalReward;
		public int m_nValue;
		public string m_strTips;
    }
}
