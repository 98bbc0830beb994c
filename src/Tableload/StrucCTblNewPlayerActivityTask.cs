/*
 * Holds one row of the new-player activity task table and copies it to and from a binary stream,
 * keeping its twelve fields in a fixed order.
 */
using System;

using System.IO;

namespace Tableload
{
	[System.Serializable]
	public class StrucCTblNewPlayerActivityTask
	{
		public int m_nDay;
		public string m_strDayTabName;
		public int m_nSubTabID;
		public string m_strSubTabName;
		public int m_nTaskID;
		public string m_strTaskName;
		public int m_nTaskType;
		public string m_strTaskCondition;
		public string m_strTaskDesc;
		public string m_strTaskReward;
		public int m_nExp;
		public string m_strTaskJump;
		/// <summary>
		/// Numbers start at 0 and strings at empty, so no field is null before a read.
		/// </summary>
		public StrucCTblNewPlayerActivityTask()
		{
			 m_nDay=0;
			 m_strDayTabName="";
			 m_nSubTabID=0;
			 m_strSubTabName="";
			 m_nTaskID=0;
			 m_strTaskName="";
			 m_nTaskType=0;
			 m_strTaskCondition="";
			 m_strTaskDesc="";
			 m_strTaskReward="";
			 m_nExp=0;
			 m_strTaskJump="";
		}
 
		/// <summary>
		/// Reads numbers as 4-byte integers and strings through DataUtil, in declaration order; it
		/// must match Serialize field for field, or every later field is read from the wrong bytes.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nDay = br.ReadInt32();
			m_strDayTabName = GameData.DataUtil.ReadString(br);
			m_nSubTabID = br.ReadInt32();
			m_strSubTabName = GameData.DataUtil.ReadString(br);
			m_nTaskID = br.ReadInt32();
			m_strTaskName = GameData.DataUtil.ReadString(br);
			m_nTaskType = br.ReadInt32();
			m_strTaskCondition = GameData.DataUtil.ReadString(br);
			m_strTaskDesc = GameData.DataUtil.ReadString(br);
			m_strTaskReward = GameData.DataUtil.ReadString(br);
			m_nExp = br.ReadInt32();
			m_strTaskJump = GameData.DataUtil.ReadString(br);
		}
 
		/// <summary>
		/// Writes in the order Deserialize reads; a new field has to go in the same place in both.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nDay);
			GameData.DataUtil.Write(bw,m_strDayTabName);
			bw.Write(m_nSubTabID);
			GameData.DataUtil.Write(bw,m_strSubTabName);
			bw.Write(m_nTaskID);
			GameData.DataUtil.Write(bw,m_strTaskName);
			bw.Write(m_nTaskType);
			GameData.DataUtil.Write(bw,m_strTaskCondition);
			GameData.DataUtil.Write(bw,m_strTaskDesc);
			GameData.DataUtil.Write(bw,m_strTaskReward);
			bw.Write(m_nExp);
			GameData.DataUtil.Write(bw,m_strTaskJump);
		}
	}	
}
