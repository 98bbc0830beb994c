/*
 * Holds one row of a level table as public fields and converts it to and from a binary stream.
 * Deserialize reads the fields in exactly the order Serialize writes them: three ints, eight
 * strings through DataUtil, then one int. Changing the order or the set of fields in one method
 * without the other breaks reading of existing data.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
	[Serializable]
	public class StrucCTblCopyLevelInfo
	{
		/// <summary>
		/// Defaults are 0 for ints and empty strings, the values an instance has before Deserialize
		/// fills it.
		/// </summary>
		public StrucCTblCopyLevelInfo()
		{
			m_nCopyID = 0;
			m_nCopyLevel = 0;
			m_nFightScore = 0;
			m_strFightSuppress_MonsterToHero = "";
			m_strFightSuppress_HeroToMonster = "";
			m_strStar = "";
			m_strVisible = "";
			m_strcopylimit = "";
			m_strFirstStageClearBonus = "";
			m_strStageClearBonus = "";
			m_strThreeStarReward = "";
			m_nReplaceIndex = 0;
		}

		public void Deserialize(BinaryReader br)
		{
			m_nCopyID = br.ReadInt32();
			m_nCopyLevel = br.ReadInt32();
			m_nFightScore = br.ReadInt32();
			m_strFightSuppress_MonsterToHero = DataUtil.ReadString(br);
			m_strFightSuppress_HeroToMonster = DataUtil.ReadString(br);
			m_strStar = DataUtil.ReadString(br);
			m_strVisible = DataUtil.ReadString(br);
			m_strcopylimit = DataUtil.ReadString(br);
			m_strFirstStageClearBonus = DataUtil.ReadString(br);
			m_strStageClearBonus = DataUtil.ReadString(br);
			m_strThreeStarReward = DataUtil.ReadString(br);
			// Read last, after all eight strings, matching its position in Serialize.
			m_nReplaceIndex = br.ReadInt32();
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nCopyID);
			bw.Write(m_nCopyLevel);
			bw.Write(m_nFightScore);
			DataUtil.Write(bw, m_strFightSuppress_MonsterToHero);
			DataUtil.Write(bw, m_strFightSuppress_HeroToMonster);
			DataUtil.Write(bw, m_strStar);
			DataUtil.Write(bw, m_strVisible);
			DataUtil.Write(bw, m_strcopylimit);
			DataUtil.Write(bw, m_strFirstStageClearBonus);
			DataUtil.Write(bw, m_strStageClearBonus);
			DataUtil.Write(bw, m_strThreeStarReward);
			bw.Write(m_nReplaceIndex);
		}
		public int m_nCopyID;
		public int m_nCopyLevel;
		public int m_nFightScore;
		public string m_strFightSuppress_MonsterToHero;
		public string m_strFightSuppress_HeroToMonster;
		public string m_strStar;
		public string m_strVisible;
		public string m_strcopylimit;
		public string m_strFirstStageClearBonus;
		public string m_strStageClearBonus;
		public string m_strThreeStarReward;
		public int m_nReplaceIndex;
	}
}
