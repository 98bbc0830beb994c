/*
 * Holds one store table row of integer and string fields, with default values set by the
 * constructor. Deserialize reads the fields from a binary stream and Serialize writes them, both
 * in the same fixed order: ints as 32-bit values and strings through DataUtil. The two methods
 * must change together, because any change to the field order alters the binary layout.
 */
using System;

using System.IO;






using GameData;

using ProtoBuf;



namespace Tableload

{
	[System.Serializable]
	public class StrucCTblStore

	{

		public int m_nStoreID;	//商品编号

		public string m_strStoreName;	//商品名称

		public string m_strGridID;	//物品图标

		public int m_nMount;	//货币类型

		public int m_nSortID;	//排序

		public int m_nSystemID;	//0随机1固定

		public int m_nIsShow;	//是否在商城显示

		public int m_nItemID;	//物品ID

		public string m_strDesc;	//描述

		public int m_nItemCount;	//物品数量

		public int m_nMinLevel;	//最小人物等级

		public int m_nMaxLevel;	//最大人物等级

		public int m_nMinRouse;	//最小天赋等级

		public int m_nMaxRouse;	//最大天赋等级

		public int m_nProp;	//概率

		public int m_nMaxBuyCount;	//最大购买数量

		public int m_nBuyType;	//-1无限制 0本周 1本月

		public int m_nOriginPrice;	//货币原价

		public int m_nBuyPrice;	//购买价格

		public int m_nDiscount;	//折扣

		public string m_strBuyLimit;	//购买限制

        /// <summary>
        /// Strings start as "" rather than null.
        /// </summary>
        public StrucCTblStore()

        {

			m_nStoreID = 0;

			m_strStoreName = "";

			m_strGridID = "";

			m_nMount = 0;

			m_nSortID = 0;

			m_nSystemID = 0;

			m_nIsShow = 0;

			m_nItemID = 0;

			m_strDesc = "";

			m_nItemCount = 0;

			m_nMinLevel = 0;

			m_nMaxLevel = 0;

			m_nMinRouse = 0;

			m_nMaxRouse = 0;

			m_nProp = 0;

			m_nMaxBuyCount = 0;

			m_nBuyType = 0;

			m_nOriginPrice = 0;

			m_nBuyPrice = 0;

			m_nDiscount = 0;

			m_strBuyLimit = "";

        }

        /// <summary>
        /// Reads the fields strictly in declaration order. A stream written with a different field
        /// order or count misaligns every field after the first difference.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
			m_nStoreID = br.ReadInt32();

			m_strStoreName = DataUtil.ReadString(br);

			m_strGridID = DataUtil.ReadString(br);

			m_nMount = br.ReadInt32();

			m_nSortID = br.ReadInt32();

			m_nSystemID = br.ReadInt32();

			m_nIsShow = br.ReadInt32();

			m_nItemID = br.ReadInt32();

			m_strDesc = DataUtil.ReadString(br);

			m_nItemCount = br.ReadInt32();

			m_nMinLevel = br.ReadInt32();

			m_nMaxLevel = br.ReadInt32();

			m_nMinRouse = br.ReadInt32();

			m_nMaxRouse = br.ReadInt32();

			m_nProp = br.ReadInt32();

			m_nMaxBuyCount = br.ReadInt32();

			m_nBuyType = br.ReadInt32();

			m_nOriginPrice = br.ReadInt32();

			m_nBuyPrice = br.ReadInt32();

			m_nDiscount = br.ReadInt32();

			m_strBuyLimit = DataUtil.ReadString(br);

        }

        /// <summary>
        /// Must mirror Deserialize field for field. Each int takes four bytes through BinaryWriter;
        /// each string takes whatever DataUtil.Write produces.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
			bw.Write(m_nStoreID);
			DataUtil.Write(bw, m_strStoreName);

			DataUtil.Write(bw, m_strGridID);

			bw.Write(m_nMount);

			bw.Write(m_nSortID);

			bw.Write(m_nSystemID);

			bw.Write(m_nIsShow);

			bw.Write(m_nItemID);

			DataUtil.Write(bw, m_strDesc);

			bw.Write(m_nItemCount);

			bw.Write(m_nMinLevel);

			bw.Write(m_nMaxLevel);

			bw.Write(m_nMinRouse);

			bw.Write(m_nMaxRouse);

			bw.Write(m_nProp);

			bw.Write(m_nMaxBuyCount);

			bw.Write(m_nBuyType);

			bw.Write(m_nOriginPrice);

			bw.Write(m_nBuyPrice);

			bw.Write(m_nDiscount);

			DataUtil.Write(bw, m_strBuyLimit);

        }

	}

	

}
