/*
 * Holds one player-level row of four integers and copies it to and from a binary stream.
 */
using System;
using System.IO;
namespace Tableload{
	[Serializable]
	public class StrucCTblPlayerLevel
	{
		public int		m_nLevel;
		public int		m_nShengJiJingYan;
		public int		m_nTiLiMax;
		public int		m_nSkillOpen;
		public StrucCTblPlayerLevel()
		{
			m_nLevel = 0;
			m_nShengJiJingYan = 0;
			m_nTiLiMax = 0;
			m_nSkillOpen = 0;
		}
		/// <summary>
		/// Reads the four Int32 values in the order Serialize writes them, 16 bytes per record.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nLevel = br.ReadInt32();
			m_nShengJiJingYan = br.ReadInt32();
			m_nTiLiMax = br.ReadInt32();
			m_nSkillOpen = br.ReadInt32();
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nLevel);
			bw.Write(m_nShengJiJingYan);
			bw.Write(m_nTiLiMax);
			bw.Write(m_nSkillOpen);
		}
	}

}
