/*
 * Holds one row of a welcome-activity table as public fields and converts it to and from a fixed
 * binary layout. Deserialize and Serialize walk the fields in the same order, handling numbers as
 * 32-bit ints and text through GameData.DataUtil. Adding or moving a field therefore means
 * changing both methods together.
 */
using System;
using System.IO;
using LitJson;
namespace Tableload
{
	[System.Serializable]
	public class StrucCTblWelcomePlayerActivity
	{
		public int m_nKeyId;
		/// <summary>
		/// 第几天
		/// </summary>
		public int m_nDay;
		/// <summary>
		/// 活动ID
		/// </summary>
		public int m_nActID;
		/// <summary>
		/// 活动标签
		/// </summary>
		public string m_strTabName;
		/// <summary>
		/// 活动排序ID
		/// </summary>
		public int m_nSortId;
		/// <summary>
		/// 活动日名称
		/// </summary>
		public string m_strDayName;
		/// <summary>
		/// 任务ID
		/// </summary>
		public int m_nTaskID;
		/// <summary>
		/// 1七天登录，2每日欢乐
		/// </summary>
		public int m_nTaskType;
		/// <summary>
		/// 满足条件
		/// </summary>
		public string m_strTaskCondition;
		/// <summary>
		/// 任务名
		/// </summary>
		public string m_strTaskName;
		/// <summary>
		/// 任务说明
		/// </summary>
		public string m_strTaskDesc;
		/// <summary>
		/// 完成奖励
		/// </summary>
		public string m_strTaskReward;
		public int m_nVersion;
		/// <summary>
		/// Every number starts at 0 and every string at "", so no string field starts as null.
		/// </summary>
		public StrucCTblWelcomePlayerActivity()
		{
			m_nKeyId = 0;
			m_nDay = 0;
			m_nActID = 0;
			m_strTabName = "";
			m_nSortId = 0;
			m_strDayName = "";
			m_nTaskID = 0;
			m_nTaskType = 0;
			m_strTaskCondition = "";
			m_strTaskName = "";
			m_strTaskDesc = "";
			m_strTaskReward = "";
			m_nVersion = 0;
		}
		/// <summary>
		/// Reads thirteen fields, key first and m_nVersion last. A stream written in another order,
		/// or missing a field, misreads everything after the gap.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nKeyId = br.ReadInt32();
			m_nDay = br.ReadInt32();
			m_nActID = br.ReadInt32();
			m_strTabName = GameData.DataUtil.ReadString(br);
			m_nSortId = br.ReadInt32();
			m_strDayName = GameData.DataUtil.ReadString(br);
			m_nTaskID = br.ReadInt32();
			m_nTaskType = br.ReadInt32();
			m_strTaskCondition = GameData.DataUtil.ReadString(br);
			m_strTaskName = GameData.DataUtil.ReadString(br);
			m_strTaskDesc = GameData.DataUtil.ReadString(br);
			m_strTaskReward = GameData.DataUtil.ReadString(br);
			m_nVersion = br.ReadInt32();
		}
		/// <summary>
		/// The exact inverse of Deserialize, field for field, so its output reads back unchanged.
		/// </summary>
		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nKeyId);
			bw.Write(m_nDay);
			bw.Write(m_nActID);
			GameData.DataUtil.Write(bw, m_strTabName);
			bw.Write(m_nSortId);
			GameData.DataUtil.Write(bw, m_strDayName);
			bw.Write(m_nTaskID);
			bw.Write(m_nTaskType);
			GameData.DataUtil.Write(bw, m_strTaskCondition);
			GameData.DataUtil.Write(bw, m_strTaskName);
			GameData.DataUtil.Write(bw, m_strTaskDesc);
			GameData.DataUtil.Write(bw, m_strTaskReward);
			bw.Write(m_nVersion);
		}
	}
}
