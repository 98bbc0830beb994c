/*
 * Defines a guild battle order record of four Int32 fields, all zeroed by the constructor.
 * Deserialize reads them in the same order that Serialize writes them, 16 little-endian bytes per
 * record, so the two methods must change together.
 */
using System;
using System.IO;

//guildpkbattleorder

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblGuildPkBattleOrder
    {
        public StrucCTblGuildPkBattleOrder()
        {
            m_nID = 0;
            m_nBattleRank = 0;
            m_nRank = 0;
            m_nGroup = 0;
        }
        public int m_nID;		//id [导出Y类]
        public int m_nBattleRank;		//战场排名 [导出Y类]
        public int m_nRank;		//帮派排名 [导出Y类]
        public int m_nGroup;		//战场索引 [导出Y类]
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_nBattleRank = br.ReadInt32();
            m_nRank = br.ReadInt32();
            m_nGroup = br.ReadInt32();
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            bw.Write(m_nBattleRank);
            bw.Write(m_nRank);
            bw.Write(m_nGroup);

        }
    }
}
