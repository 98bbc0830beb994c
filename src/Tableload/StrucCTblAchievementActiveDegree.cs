/*
 * Holds one active-degree record with zero or empty defaults and moves it through a binary stream.
 * Deserialize reads the five fields in the exact order Serialize writes them, with the reward
 * string handled by DataUtil, so changing one order without the other misaligns every later field.
 */
using System;
using System.IO;
using GameData;
namespace Tableload
{
	[Serializable]
	public class StrucCTblAchievementActiveDegree
	{
		public StrucCTblAchievementActiveDegree()
		{
			m_nID = 0;
			m_nNeedActiveDegree = 0;
			m_strReward = "";
			m_nType = 0;
			m_nLevel = 0;
		}

		public void Deserialize(BinaryReader br)
		{
			m_nID = br.ReadInt32();
			m_nNeedActiveDegree = br.ReadInt32();
			m_strReward = DataUtil.ReadString( br );
			m_nType = br.ReadInt32();
			m_nLevel = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nID);
			bw.Write(m_nNeedActiveDegree);
			DataUtil.Write( bw, m_strReward );
			bw.Write(m_nType);
			bw.Write(m_nLevel);
		}
		public int m_nID;
		public int m_nNeedActiveDegree;
		public string m_strReward;
		public int m_nType;
		public int m_nLevel;
	};
}
