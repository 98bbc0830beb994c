/*
 * Holds one row of the AI table: an ID, a kind string, many integer settings and a
 * best-attack-distance string. Serialize writes the fields in a fixed order and Deserialize reads
 * them back in that same order, so the two field lists must change in step. Both string fields
 * pass through GameData.DataUtil in each direction. The constructor sets each integer to 0 and
 * each string to the empty string.
 */
using System;
using System.IO;

namespace Tableload
{
/// <summary>
/// Marks the type for .NET runtime serialization, separate from the explicit BinaryReader and
/// BinaryWriter methods below.
/// </summary>
[Serializable]
public class StrucCTblAI
{
	//字段:===================================
	public int	m_nID;	//数据库字段:id
	public string	m_strKind;	//数据库字段:kind
	public int	m_nNeedRunDistance;	//数据库字段:runthresholddistance
	public int	m_nRestStandTime;	//数据库字段:reststandtime
	public int	m_nRestStandTimeRange;	//数据库字段:reststandtimerange
	public int	m_nWanderDistanceRange;	//数据库字段:wanderdistancerange
	public int	m_nStandTime;	//数据库字段:standtime
	public int	m_nStandTimeRange;	//数据库字段:standtimerange
	public int	m_nStandSelectTargetProb;	//数据库字段:standselecttargetprob
	public int	m_nApproachTimeOut;	//数据库字段:approachtimeout
	public int	m_nApproachDist;	//数据库字段:approachdist
	public int	m_nApproachDistMax;	//数据库字段:approachdistmax
	public int	m_nApproachOffset;	//数据库字段:approachoffset
	public int	m_nApproachOffsetMax;	//数据库字段:approachoffsetmax
	public int	m_nPrimeTimeOut;	//数据库字段:primetimeout
	public int	m_nTargetLastAttackerTime;	//数据库字段:targetlastattackertime
	public int	m_nOppoAttackProb;	//数据库字段:oppoattackprob
	public int	m_nOppoAttackCheckStartDelay;	//数据库字段:oppoattackcheckstartdelay
	public int	m_nOppoAttackCheckCycle;	//数据库字段:oppoattackcheckcycle
	public int	m_nPrimeAttackCheckCycle;	//数据库字段:primeattackcheckcycle
	public int	m_nBeHitCounterProb;	//数据库字段:behitcounterprob
	public int	m_nAttackNumMin;	//数据库字段:attacknummin
	public int	m_nAttackNumMax;	//数据库字段:attacknummax
	public int	m_nStandProp;	//数据库字段:standprop
	public int	m_nProvokeProp;	//数据库字段:provokeprop
	public int	m_nProvokeDis;	//数据库字段:provokedis
	public int	m_nApproachMinTime;	//数据库字段:approachmintime
	public int	m_nApproachMaxTime;	//数据库字段:approachmaxtime
	public int	m_nApproachWaitTime;	//数据库字段:approachwaittime
	public int	m_nPkTargetGroundRunawayProb;	//数据库字段:pktargetgroundrunawayprob
	public int	m_nUseFleeSkillWhileBeHitDuration;	//数据库字段:usefleeskillwhilebehitduration
	/// <summary>
	/// A string, unlike the integer fields around it; it goes through GameData.DataUtil in both
	/// methods.
	/// </summary>
	public string	m_strBestAttackDistance;	//数据库字段:bestattackdistance
	/// <summary>
	/// Has no column note, unlike the others; it is the final value of the binary record.
	/// </summary>
	public int  m_nUseComboProb;
	/// <summary>
	/// Strings start empty rather than null, so a new row holds no null field.
	/// </summary>
	public StrucCTblAI()
	{
		m_nID = 0;	//数据库字段:id
		m_strKind = "";	//数据库字段:kind
		m_nNeedRunDistance = 0;	//数据库字段:runthresholddistance
		m_nRestStandTime = 0;	//数据库字段:reststandtime
		m_nRestStandTimeRange = 0;	//数据库字段:reststandtimerange
		m_nWanderDistanceRange = 0;	//数据库字段:wanderdistancerange
		m_nStandTime = 0;	//数据库字段:standtime
		m_nStandTimeRange = 0;	//数据库字段:standtimerange
		m_nStandSelectTargetProb = 0;	//数据库字段:standselecttargetprob
		m_nApproachTimeOut = 0;	//数据库字段:approachtimeout
		m_nApproachDist = 0;	//数据库字段:approachdist
		m_nApproachDistMax = 0;	//数据库字段:approachdistmax
		m_nApproachOffset = 0;	//数据库字段:approachoffset
		m_nApproachOffsetMax = 0;	//数据库字段:approachoffsetmax
		m_nPrimeTimeOut = 0;	//数据库字段:primetimeout
		m_nTargetLastAttackerTime = 0;	//数据库字段:targetlastattackertime
		m_nOppoAttackProb = 0;	//数据库字段:oppoattackprob
		m_nOppoAttackCheckStartDelay = 0;	//数据库字段:oppoattackcheckstartdelay
		m_nOppoAttackCheckCycle = 0;	//数据库字段:oppoattackcheckcycle
		m_nPrimeAttackCheckCycle = 0;	//数据库字段:primeattackcheckcycle
		m_nBeHitCounterProb = 0;	//数据库字段:behitcounterprob
		m_nAttackNumMin = 0;	//数据库字段:attacknummin
		m_nAttackNumMax = 0;	//数据库字段:attacknummax
		m_nStandProp = 0;	//数据库字段:standprop
		m_nProvokeProp = 0;	//数据库字段:provokeprop
		m_nProvokeDis = 0;	//数据库字段:provokedis
		m_nApproachMinTime = 0;	//数据库字段:approachmintime
		m_nApproachMaxTime = 0;	//数据库字段:approachmaxtime
		m_nApproachWaitTime = 0;	//数据库字段:approachwaittime
		m_nPkTargetGroundRunawayProb = 0;	//数据库字段:pktargetgroundrunawayprob
		m_nUseFleeSkillWhileBeHitDuration = 0;	//数据库字段:usefleeskillwhilebehitduration
		m_strBestAttackDistance = "";	//数据库字段:bestattackdistance
		m_nUseComboProb = 0;
	}

	/// <summary>
	/// Reads one record from the reader's current position: 31 Int32 values and two strings, in
	/// Serialize's order. A stream that ends early makes BinaryReader throw EndOfStreamException,
	/// leaving the fields read so far already set.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{
		m_nID = br.ReadInt32();
		// Kind must come straight after ID, matching the second write in Serialize.
		m_strKind = GameData.DataUtil.ReadString(br);
		m_nNeedRunDistance = br.ReadInt32();
		m_nRestStandTime = br.ReadInt32();
		m_nRestStandTimeRange = br.ReadInt32();
		m_nWanderDistanceRange = br.ReadInt32();
		m_nStandTime = br.ReadInt32();
		m_nStandTimeRange = br.ReadInt32();
		m_nStandSelectTargetProb = br.ReadInt32();
		m_nApproachTimeOut = br.ReadInt32();
		m_nApproachDist = br.ReadInt32();
		m_nApproachDistMax = br.ReadInt32();
		m_nApproachOffset = br.ReadInt32();
		m_nApproachOffsetMax = br.ReadInt32();
		m_nPrimeTimeOut = br.ReadInt32();
		m_nTargetLastAttackerTime = br.ReadInt32();
		m_nOppoAttackProb = br.ReadInt32();
		m_nOppoAttackCheckStartDelay = br.ReadInt32();
		m_nOppoAttackCheckCycle = br.ReadInt32();
		m_nPrimeAttackCheckCycle = br.ReadInt32();
		m_nBeHitCounterProb = br.ReadInt32();
		m_nAttackNumMin = br.ReadInt32();
		m_nAttackNumMax = br.ReadInt32();
		m_nStandProp = br.ReadInt32();
		m_nProvokeProp = br.ReadInt32();
		m_nProvokeDis = br.ReadInt32();
		m_nApproachMinTime = br.ReadInt32();
		m_nApproachMaxTime = br.ReadInt32();
		m_nApproachWaitTime = br.ReadInt32();
		m_nPkTargetGroundRunawayProb = br.ReadInt32();
		m_nUseFleeSkillWhileBeHitDuration = br.ReadInt32();
		// Second string of the record, placed after the thirtieth Int32.
		m_strBestAttackDistance = GameData.DataUtil.ReadString(br);
		// Read last; a record written without this value would make this read consume the first
		// bytes of the next record.
		m_nUseComboProb = br.ReadInt32();
	}

	/// <summary>
	/// Writes the record that Deserialize reads back. BinaryWriter stores each Int32 as four
	/// little-endian bytes, so the integers take 124 bytes in total, plus the space the two strings
	/// take.
	/// </summary>
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nID);
		// Stays second so that ReadString in Deserialize finds the kind at the same place.
		GameData.DataUtil.Write(bw, m_strKind);
		bw.Write(m_nNeedRunDistance);
		bw.Write(m_nRestStandTime);
		bw.Write(m_nRestStandTimeRange);
		bw.Write(m_nWanderDistanceRange);
		bw.Write(m_nStandTime);
		bw.Write(m_nStandTimeRange);
		bw.Write(m_nStandSelectTargetProb);
		bw.Write(m_nApproachTimeOut);
		bw.Write(m_nApproachDist);
		bw.Write(m_nApproachDistMax);
		bw.Write(m_nApproachOffset);
		bw.Write(m_nApproachOffsetMax);
		bw.Write(m_nPrimeTimeOut);
		bw.Write(m_nTargetLastAttackerTime);
		bw.Write(m_nOppoAttackProb);
		bw.Write(m_nOppoAttackCheckStartDelay);
		bw.Write(m_nOppoAttackCheckCycle);
		bw.Write(m_nPrimeAttackCheckCycle);
		bw.Write(m_nBeHitCounterProb);
		bw.Write(m_nAttackNumMin);
		bw.Write(m_nAttackNumMax);
		bw.Write(m_nStandProp);
		bw.Write(m_nProvokeProp);
		bw.Write(m_nProvokeDis);
		bw.Write(m_nApproachMinTime);
		bw.Write(m_nApproachMaxTime);
		bw.Write(m_nApproachWaitTime);
		bw.Write(m_nPkTargetGroundRunawayProb);
		bw.Write(m_nUseFleeSkillWhileBeHitDuration);
		// Written after UseFleeSkillWhileBeHitDuration and before UseComboProb, the same place
		// Deserialize reads it.
		GameData.DataUtil.Write(bw, m_strBestAttackDistance);
		bw.Write(m_nUseComboProb);
	}
};

}
