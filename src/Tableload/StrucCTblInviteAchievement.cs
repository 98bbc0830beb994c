using System;
using GameData;
using System.IO;
namespace Tableload
{
    /// <summary>
    /// 邀请成就表
    /// </summary>
    [Serializable]
	public class StrucCTblInviteAchievement
	{
		/// <summary>
		///	获得/设置 编号 读取字段: ID 数据类型: int
		/// </summary>
		public int m_nID;

		/// <summary>
		///	获得/设置 成就名称 读取字段: Name 数据类型: string
		/// </summary>
		public string m_strName;

		/// <summary>
		///	获得/设置 成就描述 读取字段: Description 数据类型: string
		/// </summary>
		public string m_strDescription;

		/// <summary>
		///	获得/设置 奖励 读取字段: Prize 数据类型: string
		/// </summary>
		public string m_strPrize;

		/// <summary>
		///	获得/设置 达成条件 读取字段: Condition 数据类型: int
		/// </summary>
		public int m_nCondition;

		/// <summary>
		///	获得/设置 达成数量 读取字段: Times 数据类型: int
		/// </summary>
		public int m_nTimes;

    	//Construction
		public StrucCTblInviteAchievement()
        {
			m_nID = 0;
			m_strName = "";
			m_strDescription = "";
			m_strPrize = "";
			m_nCondition = 0;
			m_nTimes = 0;

        }
		/// <summary>
		/// Field order must match Serialize exactly: ID, Name, Description, Prize, Condition,
		/// Times. The stream carries no field tags, so a reordering silently shifts every value
		/// after it.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nID = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_strDescription = DataUtil.ReadString(br);
			m_strPrize = DataUtil.ReadString(br);
			m_nCondition = br.ReadInt32();
			m_nTimes = br.ReadInt32();
		}
		/// <summary>
		/// Writes in the order Deserialize expects. Integers use the BinaryWriter int32 layout, and
		/// strings go through DataUtil.
		/// </summary>
		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nID);
			DataUtil.Write(bw, m_strName);
			DataUtil.Write(bw, m_strDescription);
			DataUtil.Write(bw, m_strPrize);
			bw.Write(m_nCondition);
			bw.Write(m_nTimes);
		}
    } //StrucCTblInviteAchievement
}
