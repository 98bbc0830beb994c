/*
 * Holds one row of a reward table and moves it to and from a binary stream. Serialize writes the
 * fields in a fixed order, the ints as four-byte little-endian values and the strings through
 * GameData.DataUtil, and Deserialize reads them back in that same order.
 */
using System.IO;



namespace Tableload
{
    [System.Serializable]
    public class StrucCTblTimeReward
    {
        public int m_nID;
        public string m_strStartTime;
        public string m_strEndTime;
        public string m_strReward;
        public int m_nVIPLevel;
        public string m_strReplaceCost;
        public int m_nType;
        public StrucCTblTimeReward()
        {
            m_nID = 0;
            m_strStartTime = "";
            m_strEndTime = "";
            m_strReward = "";
            m_nVIPLevel = 0;
            m_strReplaceCost = "";
            m_nType = 0;
        }
        /// <summary>
        /// The read order must mirror Serialize field for field; changing one side alone misaligns
        /// every later field in the stream.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strStartTime = GameData.DataUtil.ReadString(br);
            m_strEndTime = GameData.DataUtil.ReadString(br);
            m_strReward = GameData.DataUtil.ReadString(br);
            m_nVIPLevel = br.ReadInt32();
            m_strReplaceCost = GameData.DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            GameData.DataUtil.Write(bw, m_strStartTime);
            GameData.DataUtil.Write(bw, m_strEndTime);
            GameData.DataUtil.Write(bw, m_strReward);
            bw.Write(m_nVIPLevel);
            GameData.DataUtil.Write(bw, m_strReplaceCost);
            bw.Write(m_nType);
        }
    }
}
