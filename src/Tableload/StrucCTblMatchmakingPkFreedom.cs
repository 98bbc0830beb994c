/*
 * Holds one matchmaking section row (ID, description, base score, level factor) and reads or
 * writes it as binary.
 */
using System;
using System.IO;

namespace Tableload {
    [Serializable]
    public class StrucCTblMatchmakingPkFreedom
    {

        public int m_nSectionId;
        public string m_strDescSection;
        public int m_nBaseScore;
        public int m_nLevelFactor;

        public StrucCTblMatchmakingPkFreedom()
        {

            m_nSectionId = 0;
            m_strDescSection = "";
            m_nBaseScore = 0;
            m_nLevelFactor = 0;
        }
        /// <summary>
        /// Fields are read in the order Serialize writes them. The two methods must change
        /// together, or later fields read the wrong bytes.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nSectionId = br.ReadInt32();
            m_strDescSection = GameData.DataUtil.ReadString(br);
            m_nBaseScore = br.ReadInt32();
            m_nLevelFactor = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nSectionId);
            GameData.DataUtil.Write(bw, m_strDescSection);
            bw.Write(m_nBaseScore);
            bw.Write(m_nLevelFactor);
        }


    }
} // namespace Tableload
