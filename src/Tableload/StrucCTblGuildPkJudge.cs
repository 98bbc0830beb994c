/*
 * Holds two integers, times and rank, and writes or reads them in binary as two 32-bit values in
 * that order.
 */
using System;
using System.IO;
namespace Tableload
{
	[Serializable]
	public class StrucCTblGuildPkJudge
	{
		public int m_nTimes;
		public int m_nRank;
		public StrucCTblGuildPkJudge()
		{
			this.m_nTimes = 0;
			this.m_nRank = 0;
		}
		public void Deserialize(BinaryReader br)
		{
			this.m_nTimes = br.ReadInt32();
			this.m_nRank = br.ReadInt32();
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(this.m_nTimes);
			bw.Write(this.m_nRank);
		}
	}
}
