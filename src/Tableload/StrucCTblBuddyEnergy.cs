/*
 * Holds one row of the energy table as five integers and copies it to and from a binary stream.
 */
using System;
using System.IO;

namespace Tableload
{
    [Serializable]
    public class StrucCTblBuddyEnergy
    {
        public int m_nTemplateId; //模板Id
        public int m_nStageMax; //该模板最多属性条数
        public int m_nCollectEnergyPerSecond; //每收集1点能量自动掉的数量
        public int m_nUpEnergyRemainNum; //当前星阶满星后，攒到某个值，自动升到下一星阶并开始自动战斗
        public int m_nNotFullEnergyDropPerSecond; //非满星阶时，符灵不战斗时的掉落

        /// <summary>
        /// Every field starts at 0, the value the table loader leaves for blank or invalid cells.
        /// </summary>
        public StrucCTblBuddyEnergy()
        {
            m_nTemplateId = 0;
            m_nStageMax = 0;
            m_nCollectEnergyPerSecond = 0;
            m_nUpEnergyRemainNum = 0;
            m_nNotFullEnergyDropPerSecond = 0;
        }
        /// <summary>
        /// Reads fields in the order Serialize writes them, each a 4-byte little-endian int, 20
        /// bytes per record; changing one order without the other shifts every later field.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateId = br.ReadInt32();
            m_nStageMax = br.ReadInt32();
            m_nCollectEnergyPerSecond = br.ReadInt32();
            m_nUpEnergyRemainNum = br.ReadInt32();
            m_nNotFullEnergyDropPerSecond = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write((int)m_nTemplateId);
            bw.Write((int)m_nStageMax);
            bw.Write((int)m_nCollectEnergyPerSecond);
            bw.Write((int)m_nUpEnergyRemainNum);
            bw.Write((int)m_nNotFullEnergyDropPerSecond);
        }

    }
}
