/*
 * Holds one guild donation table row as plain fields and copies it to and from a binary stream in
 * one fixed field order.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
	[Serializable]
	public class StrucCTblGuildDonate
	{
        public int m_nType;
		public int m_nTag;
		public string m_strName;
		public string m_strOpenTime;
		public string m_strConsume;
		public int m_nContribute;
		public int m_nGuildExp;
		public int m_nGuildPoint;
		public int m_nGuildCoin;
		public int m_nCountTimes;
		public int m_nRandomPrize;
		public string m_strRandomPrizeShow;
		/// <summary>
		/// Strings start empty rather than null, so every field has a value before any load.
		/// </summary>
		public StrucCTblGuildDonate()
		{			
			m_nType = 0;
			m_nTag = 0;
			m_strName = "";
			m_strOpenTime = "";
			m_strConsume = "";
			m_nContribute = 0;
			m_nGuildExp = 0;
			m_nGuildPoint = 0;
			m_nGuildCoin = 0;
			m_nCountTimes = 0;
			m_nRandomPrize = 0;
			m_strRandomPrizeShow = "";
		}
		/// <summary>
		/// Reads two ints, three strings, six ints and one string, the exact order Serialize
		/// writes; changing one method without the other shifts every later read.
		/// </summary>
		public void  Deserialize(System.IO.BinaryReader  br)
		{
			m_nType = br.ReadInt32();
			m_nTag = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_strOpenTime = DataUtil.ReadString(br);
			m_strConsume = DataUtil.ReadString(br);
			m_nContribute = br.ReadInt32();
			m_nGuildExp = br.ReadInt32();
			m_nGuildPoint = br.ReadInt32();
			m_nGuildCoin = br.ReadInt32();
			m_nCountTimes = br.ReadInt32();
			m_nRandomPrize = br.ReadInt32();
			m_strRandomPrizeShow = DataUtil.ReadString(br);
		}
		/// <summary>
		/// Each int goes out through BinaryWriter as four bytes; strings go through DataUtil.
		/// </summary>
		public void  Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nType);
			bw.Write(m_nTag);
			DataUtil.Write(bw , m_strName);
			DataUtil.Write(bw , m_strOpenTime);
			DataUtil.Write(bw , m_strConsume);
			bw.Write(m_nContribute);
			bw.Write(m_nGuildExp);
			bw.Write(m_nGuildPoint);
			bw.Write(m_nGuildCoin);
			bw.Write(m_nCountTimes);
			bw.Write(m_nRandomPrize);
			DataUtil.Write(bw , m_strRandomPrizeShow);
		}
	}
}
