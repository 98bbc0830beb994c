/*
 * Holds one record of three 32-bit integers and writes or reads them in the fixed order Id,
 * ComboNum, Ratio, so both methods must stay in step.
 */
using System;
using System.IO;

namespace Tableload
{
	[Serializable]
	public class StrucCTblComboScoreRatio
	{
		public Int32 m_nId;
		public Int32 m_nComboNum;
		public Int32 m_nRatio;
		public StrucCTblComboScoreRatio()
		{
			m_nId = 0;
			m_nComboNum = 0;
			m_nRatio = 0;
		}
		public void Deserialize(BinaryReader br)
		{
			m_nId = br.ReadInt32();
			m_nComboNum = br.ReadInt32();
			m_nRatio = br.ReadInt32();
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nId);
			bw.Write(m_nComboNum);
			bw.Write(m_nRatio);
		}
	}
}
