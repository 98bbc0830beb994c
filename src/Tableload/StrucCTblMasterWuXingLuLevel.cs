/*
 * Holds one row of four fields and reads or writes it in binary as two 32-bit integers followed by
 * two strings handled by GameData.DataUtil.
 */
using System;
using System.IO;

namespace Tableload
{
    [Serializable]
    public class StrucCTblMasterWuXingLuLevel 
    {
        public int m_nItemID;
        public int m_nLevel;
        public string m_strAttr;
        public string m_strConsume;

        public StrucCTblMasterWuXingLuLevel()
        {
            m_nItemID = 0;
            m_nLevel = 0;
            m_strAttr = "";
            m_strConsume = "";
        }

        /// <summary>
        /// Reads in the exact order Serialize writes; changing either order alone shifts every
        /// later field in the stream.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nItemID = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_strAttr = GameData.DataUtil.ReadString(br);
            m_strConsume = GameData.DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nItemID);
            bw.Write(m_nLevel);
            GameData.DataUtil.Write(bw, m_strAttr);
            GameData.DataUtil.Write(bw, m_strConsume);
        }
    }
}
