/*
 * Holds one prize row of integer and string fields, and reads or writes it as binary in one fixed
 * field order.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    /// <summary>
    /// 表数据存储类
    /// </summary>
	[System.Serializable]
	public class StrucCTblPrize
	{
		/// <summary>
		/// 奖品ID
		/// </summary>
		public int     m_nPrizeID;

		/// <summary>
		/// 奖品注释
		/// </summary>
		public string  m_strPrizeComment;

		/// <summary>
		/// 0:道具，1:英雄
		/// </summary>
		public int     m_nType;

		/// <summary>
		/// 是否碎片0:非碎片，1:碎片
		/// </summary>
		public int     m_nIsChip;

		/// <summary>
		/// 物品名称
		/// </summary>
		public string  m_strItemName;

		/// <summary>
		/// 证详表
		/// </summary>
		public int     m_nItemID;

		/// <summary>
		/// 数量
		/// </summary>
		public int     m_nCount;

		/// <summary>
		/// 概率
		/// </summary>
		public int     m_nDropProb;

		/// <summary>
		/// 群组Key, 如果为0表示不分组
		/// </summary>
		public int     m_nKeyID;

		/// <summary>
		/// Integers start at 0 and strings empty, so no field is null after construction.
		/// </summary>
		public StrucCTblPrize()
		{
			m_nPrizeID = 0;
			m_strPrizeComment = "";
			m_nType = 0;
			m_nIsChip = 0;
			m_strItemName = "";
			m_nItemID = 0;
			m_nCount = 0;
			m_nDropProb = 0;
			m_nKeyID = 0;
		}


		//====序列化相关代码
		public void Deserialize( System.IO.BinaryReader br)
		{
			// The order must match Serialize field for field: integers are four-byte Int32 values
			// and strings go through DataUtil.
			m_nPrizeID = (Int32)br.ReadInt32();
			m_strPrizeComment = DataUtil.ReadString( br);
			m_nType = (Int32)br.ReadInt32();
			m_nIsChip = (Int32)br.ReadInt32();
			m_strItemName = DataUtil.ReadString( br);
			m_nItemID = (Int32)br.ReadInt32();
			m_nCount = (Int32)br.ReadInt32();
			m_nDropProb = (Int32)br.ReadInt32();
			m_nKeyID = (Int32)br.ReadInt32();
		}

		//====序列化相关代码
		public void Serialize(BinaryWriter bw)
		{
			// Keep in step with Deserialize. A field inserted in only one of them shifts every
			// later field the other reads.
			bw.Write( m_nPrizeID);					
			DataUtil.Write( bw, m_strPrizeComment);					
			bw.Write( m_nType);					
			bw.Write( m_nIsChip);					
			DataUtil.Write( bw, m_strItemName);					
			bw.Write( m_nItemID);					
			bw.Write( m_nCount);					
			bw.Write( m_nDropProb);					
			bw.Write( m_nKeyID);					
		}

	}
}
