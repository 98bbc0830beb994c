/*
 * Holds one row of two integers and writes them to a binary stream as two Int32 values, in the
 * same order Deserialize reads them back.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
	[System.Serializable]
	public class StrucCTblPkSteakWinGradeAdd
	{
		public int m_nStreakWinTimes;
		public int m_nGradeAdd;
		public  StrucCTblPkSteakWinGradeAdd()
		{
			m_nStreakWinTimes = 0;
			m_nGradeAdd = 0;
		}
		public void Deserialize(BinaryReader br)
		{
			m_nStreakWinTimes = br.ReadInt32();
			m_nGradeAdd = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nStreakWinTimes);
			bw.Write(m_nGradeAdd);
		}
	}
}
