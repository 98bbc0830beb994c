/*
 * Holds one row of a refine table and reads or writes it in a fixed binary layout: SlotID, then
 * Name and Cost as strings through DataUtil, then seven ints.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
	[Serializable]
	public class StrucCTblFightSoulRefine
	{
		public int m_nSlotID;
		public string m_strName;
		/// <summary>
		/// 材料
		/// </summary>
		public string m_strCost;
		/// <summary>
		/// 成功率
		/// </summary>
		public int m_nActiveOdds;
		/// <summary>
		/// 激活成功后跳转
		/// </summary>
		public int m_nActiveNextID;
		public int m_nFailNextID;
		/// <summary>
		/// 该节点需要的洗炼池等级
		/// </summary>
		public int m_nLevel;
		/// <summary>
		/// 失败掉落ID
		/// </summary>
		public int m_nDropID;
		/// <summary>
		/// 当前奖励检验次数，检验多少次才重置计数，并返回奖励，如果失败 10次后，拿一次奖励。
		/// </summary>
		public int m_nRoundTimes;
		public int m_nSpecialDropID;
		
		/// <summary>
		/// The strings start empty rather than null, so Serialize never passes null for a new
		/// instance.
		/// </summary>
		public StrucCTblFightSoulRefine()
		{
			m_nSlotID = 0;
			m_strName = "";
			m_strCost = "";
			m_nActiveOdds = 0;
			m_nActiveNextID = 0;
			m_nFailNextID = 0;
			m_nLevel = 0;
			m_nDropID = 0;
			m_nRoundTimes = 0;
			m_nSpecialDropID = 0;
		}
		
		/// <summary>
		/// Must read in exactly the order Serialize writes, ending with the seven ints from
		/// ActiveOdds to SpecialDropID; changing one side without the other shifts every later
		/// field.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nSlotID = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_strCost = DataUtil.ReadString(br);
			m_nActiveOdds = br.ReadInt32();
			m_nActiveNextID = br.ReadInt32();
			m_nFailNextID = br.ReadInt32();
			m_nLevel = br.ReadInt32();
			m_nDropID = br.ReadInt32();
			m_nRoundTimes = br.ReadInt32();
			m_nSpecialDropID = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write((int)m_nSlotID);
			DataUtil.Write(bw, m_strName);
			DataUtil.Write(bw, m_strCost);
			bw.Write((int)m_nActiveOdds);
			bw.Write((int)m_nActiveNextID);
			bw.Write((int)m_nFailNextID);
			bw.Write((int)m_nLevel);
			bw.Write((int)m_nDropID);
			bw.Write((int)m_nRoundTimes);
			bw.Write((int)m_nSpecialDropID);
		}
	}
}
