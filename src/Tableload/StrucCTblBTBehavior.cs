/*
 * Row record of a behavior table: two integers and ten strings, with a constructor that sets 0 and
 * empty strings and a binary read and write pair.
 */
using System;
using System.IO;

namespace Tableload
{
[Serializable]
public class StrucCTblBTBehavior
{
	public int m_nID;
	public string m_strDescription;
	public string m_strBehavior;
	public string m_strPrimeSkills;//技能出手
	public string m_strPowerfulSkills;
	public string m_strComboActions;
	public string m_strCondition;
	public string m_strParam;
	public string m_strConditionEvent;
	public string m_strTimelineActions;
	public int m_nTimelineActionInterval;
	public string m_strBeAttackLaySkillData;

	public StrucCTblBTBehavior()
	{
		m_nID = 0;
		m_strDescription = "";
		m_strBehavior = "";
		m_strPrimeSkills = "";
		m_strPowerfulSkills = "";
		m_strComboActions = "";
		m_strCondition = "";
		m_strParam = "";
		m_strConditionEvent = "";
		m_strTimelineActions = "";
		m_nTimelineActionInterval = 0;
		m_strBeAttackLaySkillData = "";
	}
	/// <summary>
	/// Reads in exactly the order Serialize writes, with m_nTimelineActionInterval as a raw 32-bit
	/// integer between two strings; adding or moving a field means changing both methods, or every
	/// later field reads shifted bytes.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{
		m_nID = br.ReadInt32();
		m_strDescription = GameData.DataUtil.ReadString(br);
		m_strBehavior = GameData.DataUtil.ReadString(br);
		m_strPrimeSkills = GameData.DataUtil.ReadString(br);
		m_strPowerfulSkills = GameData.DataUtil.ReadString(br);
		m_strComboActions = GameData.DataUtil.ReadString(br);
		m_strCondition = GameData.DataUtil.ReadString(br);
		m_strParam = GameData.DataUtil.ReadString(br);
		m_strConditionEvent = GameData.DataUtil.ReadString(br);
		m_strTimelineActions = GameData.DataUtil.ReadString(br);
		m_nTimelineActionInterval = br.ReadInt32();
		m_strBeAttackLaySkillData = GameData.DataUtil.ReadString(br);
	}
	/// <summary>
	/// Writes integers with BinaryWriter and strings through DataUtil, matching Deserialize field
	/// for field.
	/// </summary>
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nID);
		GameData.DataUtil.Write(bw, m_strDescription);
		GameData.DataUtil.Write(bw, m_strBehavior);
		GameData.DataUtil.Write(bw, m_strPrimeSkills);
		GameData.DataUtil.Write(bw, m_strPowerfulSkills);
		GameData.DataUtil.Write(bw, m_strComboActions);
		GameData.DataUtil.Write(bw, m_strCondition);
		GameData.DataUtil.Write(bw, m_strParam);
		GameData.DataUtil.Write(bw, m_strConditionEvent);
		GameData.DataUtil.Write(bw, m_strTimelineActions);
		bw.Write(m_nTimelineActionInterval);
		GameData.DataUtil.Write(bw, m_strBeAttackLaySkillData);
	}
}
}
