/**
 * auto generate, don't edit it!!
 **/
using System;
using System.IO;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One row of the group table. The loader relies on the field defaults of 0 and an empty string
    /// for cells it never fills.
    /// </summary>
    [System.Serializable]
    public class StrucCTblMonsterGroupAdd
    {
        public int m_nGroupID = 0;                    //组ID
        public string m_strDes = "";                  //说明
        public int m_nHeadCount = 0;                  //折算人数
        public int m_nAttackParam = 0;                //攻击力因子
        public int m_nDefenceParam = 0;               //防御力因子
        public int m_nHPParam = 0;                    //血量因子
        /// <summary>
        /// Reads fields in the order Serialize writes them, so a field added to one must go at the
        /// same position in the other.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nGroupID = br.ReadInt32();
            m_strDes = DataUtil.ReadString(br);
            m_nHeadCount = br.ReadInt32();
            m_nAttackParam = br.ReadInt32();
            m_nDefenceParam = br.ReadInt32();
            m_nHPParam = br.ReadInt32();
        }
        /// <summary>
        /// BinaryWriter writes each int as four little-endian bytes.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nGroupID);
            DataUtil.Write(bw, m_strDes);
            bw.Write(m_nHeadCount);
            bw.Write(m_nAttackParam);
            bw.Write(m_nDefenceParam);
            bw.Write(m_nHPParam);
        }
    }
}
