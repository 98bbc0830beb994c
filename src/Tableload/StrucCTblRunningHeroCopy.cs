/*
 * Holds one row of the hero copy table and converts it to and from a binary stream. Deserialize
 * reads the fields in the same order Serialize writes them: ints as 4-byte values through
 * BinaryReader and BinaryWriter, strings through DataUtil. A new field must therefore be added at
 * the same position in both methods.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
	[Serializable]
	public class StrucCTblRunningHeroCopy
	{
		public int		m_nDifficultyID;
		public int		m_nAreaID;
		public string		m_strRandomCopyList;
		public string		m_strRewardOnlyShow;
		public string		m_strFirstPerfectReward;
		public string		m_strPerfectReward;
		public string		m_strReward;
		public string		m_strCertainReward;
		public string		m_strChestType;
		public string		m_strAbilityList;
		public string		m_strPerfectID;
		public string		m_strBossIdList;
		public int		m_nLockLevel;

		/// <summary>
		/// Strings start as "" rather than null, so fields that a text load never sets still work
		/// with the ToString calls in CTblRunningHeroCopy.SaveToFile.
		/// </summary>
		public StrucCTblRunningHeroCopy()
		{
			m_nDifficultyID = 0;
			m_nAreaID = 0;
			m_strRandomCopyList = "";
			m_strRewardOnlyShow = "";
			m_strFirstPerfectReward = "";
			m_strPerfectReward = "";
			m_strReward = "";
			m_strCertainReward = "";
			m_strChestType = "";
			m_strAbilityList = "";
			m_strPerfectID = "";
			m_strBossIdList = "";
			m_nLockLevel = 0;
		}

		/// <summary>
		/// Reads the whole row from the current stream position and leaves the reader just after
		/// m_nLockLevel.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nDifficultyID = br.ReadInt32();
			m_nAreaID = br.ReadInt32();
			m_strRandomCopyList = DataUtil.ReadString(br);
			m_strRewardOnlyShow = DataUtil.ReadString(br);
			m_strFirstPerfectReward = DataUtil.ReadString(br);
			m_strPerfectReward = DataUtil.ReadString(br);
			m_strReward = DataUtil.ReadString(br);
			m_strCertainReward = DataUtil.ReadString(br);
			m_strChestType = DataUtil.ReadString(br);
			m_strAbilityList = DataUtil.ReadString(br);
			m_strPerfectID = DataUtil.ReadString(br);
			m_strBossIdList = DataUtil.ReadString(br);
			m_nLockLevel = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nDifficultyID);
			bw.Write(m_nAreaID);
			DataUtil.Write(bw,m_strRandomCopyList);
			DataUtil.Write(bw,m_strRewardOnlyShow);
			DataUtil.Write(bw,m_strFirstPerfectReward);
			DataUtil.Write(bw,m_strPerfectReward);
			DataUtil.Write(bw,m_strReward);
			DataUtil.Write(bw,m_strCertainReward);
			DataUtil.Write(bw,m_strChestType);
			DataUtil.Write(bw,m_strAbilityList);
			DataUtil.Write(bw,m_strPerfectID);
			DataUtil.Write(bw,m_strBossIdList);
			bw.Write(m_nLockLevel);
		}
	}
}
