/*
 * Holds one rank-capacity row of five integers and moves it to and from a binary stream.
 */
using System;

namespace Tableload
{
	[Serializable]
	public class StrucCTblRankCapacity
	{
		public int m_nRankId;
		public int m_nCapacity;
		public int m_nPageSize;
		public int m_nResetPeriodType;
		public int m_nKeepDay;

		public StrucCTblRankCapacity()
		{
			m_nRankId = 0;
			m_nCapacity = 0;
			m_nPageSize = 0;
			m_nResetPeriodType = 0;
			m_nKeepDay = 0;
		}

		/// <summary>
		/// Reads five Int32 fields, 20 bytes, in the same order Serialize writes them.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nRankId = br.ReadInt32();
			m_nCapacity = br.ReadInt32();
			m_nPageSize = br.ReadInt32();
			m_nResetPeriodType = br.ReadInt32();
			m_nKeepDay = br.ReadInt32();
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nRankId);
			bw.Write(m_nCapacity);
			bw.Write(m_nPageSize);
			bw.Write(m_nResetPeriodType);
			bw.Write(m_nKeepDay);
		}

	}
}
