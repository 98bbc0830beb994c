/*
 * Holds one fight grade row of six integers, with Deserialize and Serialize reading and writing
 * them in the same field order.
 */
using System;
using System.IO;

namespace Tableload
{
    [Serializable]
    public class StrucCTblFightGrade
    {
        public int m_nlevel;
        public int m_nrecommendFight;
        public int m_nCgrade;
        public int m_nBgrade;
        public int m_nAgrade;
        public int m_nSgrade;
        public StrucCTblFightGrade()
        {
            m_nlevel = 0;
            m_nrecommendFight = 0;
            m_nCgrade = 0;
            m_nBgrade = 0;
            m_nAgrade = 0;
            m_nSgrade = 0;
        }

        public void Deserialize(BinaryReader br)
        {
            // Reads six little-endian 32-bit integers, 24 bytes per record, in the order Serialize
            // writes them; changing one order without the other shifts every field.
            this.m_nlevel = br.ReadInt32();this.m_nrecommendFight = br.ReadInt32();this.m_nCgrade = br.ReadInt32();this.m_nBgrade = br.ReadInt32();this.m_nAgrade = br.ReadInt32();this.m_nSgrade = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(this.m_nlevel);bw.Write(this.m_nrecommendFight);bw.Write(this.m_nCgrade);bw.Write(this.m_nBgrade);bw.Write(this.m_nAgrade);bw.Write(this.m_nSgrade);
        }
    }
}
