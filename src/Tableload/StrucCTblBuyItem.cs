/*
 * Holds one row of eight fields and converts it to and from a binary stream in a fixed field
 * order. Integers go through BinaryReader and BinaryWriter, and strings go through
 * GameData.DataUtil.
 */
using System;
using System.IO;

namespace Tableload
{
	[System.Serializable]
	public class StrucCTblBuyItem
	{
		//商品ID
		public Int32 m_nID;
		//商品数量
		public Int32 m_nCount;
		//消耗物品
		public String m_strCostItem;
		//系统ID
		public Int32 m_nSystemId;
		//商品限购总数
		public Int32 m_nLimit;
		//商品价格浮动
		public Int32 m_nPriceFloat;
		//折扣类型
		public Int32 m_nDiscount;
		//价格描述
		public String m_strPriceDesc;

		public StrucCTblBuyItem()
		{
			m_nID = 0;
			m_nCount = 0;
			m_strCostItem = "";
			m_nSystemId = 0;
			m_nLimit = 0;
			m_nPriceFloat = 0;
			m_nDiscount = 0;
			m_strPriceDesc = "";
		}

		/// <summary>
		/// Reads fields in exactly the order Serialize writes them: two ints, a string, four ints,
		/// then a string. Reordering either method alone misaligns every later field.
		/// </summary>
		public void Deserialize(System.IO.BinaryReader br)
		{
			this.m_nID = br.ReadInt32();
			this.m_nCount = br.ReadInt32();
			this.m_strCostItem = GameData.DataUtil.ReadString(br);
			this.m_nSystemId = br.ReadInt32();
			this.m_nLimit = br.ReadInt32();
			this.m_nPriceFloat = br.ReadInt32();
			this.m_nDiscount = br.ReadInt32();
			this.m_strPriceDesc = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nID);
			bw.Write(m_nCount);
			GameData.DataUtil.Write(bw, m_strCostItem);
			bw.Write(m_nSystemId);
			bw.Write(m_nLimit);
			bw.Write(m_nPriceFloat);
			bw.Write(m_nDiscount);
			GameData.DataUtil.Write(bw, m_strPriceDesc);
		}
	}
}
