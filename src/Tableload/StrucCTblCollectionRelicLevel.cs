/*
 * Holds one relic-level row: Level, Point, Reward and Desc. Serialize and Deserialize use the same
 * field order, with ints as Int32 and strings via DataUtil.
 */
using System;
using System.IO;
using GameData;
using Tableload;
 
namespace Tableload {
    [System.Serializable]
    public class StrucCTblCollectionRelicLevel
    {
        public int m_nLevel;
        public int m_nPoint;
        public string m_strReward;
        public string m_strDesc;

        public StrucCTblCollectionRelicLevel()
        {
            m_nLevel = 0;
            m_nPoint = 0;
            m_strReward = "";
            m_strDesc = "";
        }

        /// <summary>
        /// Reads the fields in the order Serialize writes them; both must stay matched.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nLevel = br.ReadInt32();
            m_nPoint = br.ReadInt32();
            m_strReward = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write((Int32)m_nLevel);
            bw.Write((Int32)m_nPoint);
            DataUtil.Write(bw, m_strReward);
            DataUtil.Write(bw, m_strDesc);
        }
    }
}
