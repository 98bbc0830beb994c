/*
 * Holds one task table row as public fields and converts it to and from a binary stream. The
 * constructor sets every integer to 0 and every string to empty. Deserialize and Serialize read
 * and write the same fields in one fixed order, integers as 4-byte values and strings through
 * GameData.DataUtil, so the two methods must change together for a written record to read back.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Tableload
{
[Serializable]
public class StrucCTblTask
{
	public Int32 m_nTaskID;
	public string m_strDesc;
	public string m_strTaskName;
	public string m_strTaskDescription;
	public string m_strTaskDetail;
	public Int32 m_nTaskType;
	public Int32 m_nLevelLimit;
	public string m_strPreTask;
	public Int32 m_nNextTask;
	public string m_strStartCondition;
	public string m_strFinishCondition;
	public Int32 m_nStartDialog;
	public Int32 m_nFinishDialog;
	public Int32 m_nFinishEvent;
	public string m_strAwardID;
	public string m_strFinishType;
	public string m_strPlaceHolder;
	public string m_strTaskJump;

	/// <summary>
	/// Strings start empty rather than null and integers start at 0, so a new record reads as blank
	/// in every field.
	/// </summary>
	public StrucCTblTask()
	{
		this.m_nTaskID = (int)0;
		this.m_strDesc = "";
		this.m_strTaskName = "";
		this.m_strTaskDescription = "";
		this.m_strTaskDetail = "";
		this.m_nTaskType = (int)0;
		this.m_nLevelLimit = (int)0;
		this.m_strPreTask = "";
		this.m_nNextTask = (int)0;
		this.m_strStartCondition = "";
		this.m_strFinishCondition = "";
		this.m_nStartDialog = (int)0;
		this.m_nFinishDialog = (int)0;
		this.m_nFinishEvent = (int)0;
		this.m_strAwardID = "";
		this.m_strFinishType = "";
		this.m_strPlaceHolder = "";
		this.m_strTaskJump = "";
	}

	/// <summary>
	/// Reads the fields in the order Serialize writes them. The reader must be at the start of a
	/// record and is left just past it. A stream that ends early makes ReadInt32 throw.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{
		m_nTaskID = br.ReadInt32();
		m_strDesc = GameData.DataUtil.ReadString(br);
		m_strTaskName = GameData.DataUtil.ReadString(br);
		m_strTaskDescription = GameData.DataUtil.ReadString(br);
		m_strTaskDetail = GameData.DataUtil.ReadString(br);
		m_nTaskType = br.ReadInt32();
		m_nLevelLimit = br.ReadInt32();
		m_strPreTask = GameData.DataUtil.ReadString(br);
		m_nNextTask = br.ReadInt32();
		m_strStartCondition = (GameData.DataUtil.ReadString(br));
		m_strFinishCondition = GameData.DataUtil.ReadString(br);
		m_nStartDialog = br.ReadInt32();
		m_nFinishDialog = br.ReadInt32();
		m_nFinishEvent = br.ReadInt32();
		m_strAwardID = GameData.DataUtil.ReadString(br);
		m_strFinishType = GameData.DataUtil.ReadString(br);
		m_strPlaceHolder = GameData.DataUtil.ReadString(br);
		m_strTaskJump = GameData.DataUtil.ReadString(br);
	}

	/// <summary>
	/// Writes TaskID and then the remaining fields in declaration order, which is the order
	/// Deserialize expects.
	/// </summary>
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nTaskID);
		GameData.DataUtil.Write(bw, m_strDesc);
		GameData.DataUtil.Write(bw, m_strTaskName);
		GameData.DataUtil.Write(bw, m_strTaskDescription);
		GameData.DataUtil.Write(bw, m_strTaskDetail);
		bw.Write(m_nTaskType);
		bw.Write(m_nLevelLimit);
		GameData.DataUtil.Write(bw, m_strPreTask);
		bw.Write(m_nNextTask);
		GameData.DataUtil.Write(bw, m_strStartCondition);
		GameData.DataUtil.Write(bw, m_strFinishCondition);
		bw.Write(m_nStartDialog);
		bw.Write(m_nFinishDialog);
		bw.Write(m_nFinishEvent);
		GameData.DataUtil.Write(bw, m_strAwardID);
		GameData.DataUtil.Write(bw, m_strFinishType);
		GameData.DataUtil.Write(bw, m_strPlaceHolder);
		GameData.DataUtil.Write(bw, m_strTaskJump);
	}
}
}
