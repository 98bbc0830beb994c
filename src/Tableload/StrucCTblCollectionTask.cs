/*
 * Holds one task row with six fields and converts it to and from a binary stream. Ints are written
 * as 4-byte Int32 and strings through DataUtil, in one fixed order.
 */
using System;
using System.IO;
using GameData;
using Tableload;
 
namespace Tableload {
    [System.Serializable]
    public class StrucCTblCollectionTask
    {
        public int m_nID;
        public string m_strTitle;
        public int m_nType;
        public string m_strCondition;
        public string m_strReward;
        public string m_strDesc;

        /// <summary>
        /// Defaults are "" for strings and 0 for ints.
        /// </summary>
        public StrucCTblCollectionTask()
        {
            m_nID = 0;
            m_strTitle = "";
            m_nType = 0;
            m_strCondition = "";
            m_strReward = "";
            m_strDesc = "";
        }

        /// <summary>
        /// Reads the fields in Serialize's order: ID, Title, Type, Condition, Reward, Desc.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strTitle = DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
            m_strCondition = DataUtil.ReadString(br);
            m_strReward = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write((Int32)m_nID);
            DataUtil.Write(bw, m_strTitle);
            bw.Write((Int32)m_nType);
            DataUtil.Write(bw, m_strCondition);
            DataUtil.Write(bw, m_strReward);
            DataUtil.Write(bw, m_strDesc);
        }
    }
}
