/*
 * Holds one row of a title table: fifteen fields, twelve of them integers and three strings, all
 * defaulted by the constructor. Deserialize fills the fields from a BinaryReader and Serialize
 * writes them to a BinaryWriter in the same fixed order, with strings passed through DataUtil's
 * helpers.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using GameData;

namespace  Tableload 
{
		[Serializable]
		public class StrucCTblPkTitle
		{
			public int m_nPostionID;//ID
			public int m_nPositon;
			public int m_nStar;
			public int m_nExp;
			public string m_strDesc;
			public int m_nBaseSkillPoint;
			public int m_nRewardTimes;
			public int m_nJunGongMax;
			public int m_nSectionMax;
			public int m_nKofJunGong;
			public int m_nFreedomJunGong;
			public int m_nKofLoseJG;
			public int m_nFreedomLoseJG;
			public int m_nPositionPrice;
			public string m_strPostionIcon;
			
			/// <summary>
			/// Strings start as empty rather than null, and every integer as zero.
			/// </summary>
			public StrucCTblPkTitle()
			{
				m_nPostionID = 0;
				m_nPositon = 0;
				m_nStar = 0;
				m_nExp = 0;
				m_strDesc = "";
				m_nBaseSkillPoint = 0;
				m_nRewardTimes = 0;
				m_nJunGongMax = 0;
				m_nSectionMax = 0;
				m_nKofJunGong = 0;
				m_nFreedomJunGong = 0;
				m_nKofLoseJG = 0;
				m_nFreedomLoseJG = 0;
				m_nPositionPrice = 0;
				m_strPostionIcon = "";
			}
    		
			//反序列化
			public void Deserialize(BinaryReader br)
			{
				// The reads follow the field order of Serialize exactly; the stream carries no
				// field tags, so reordering one side alone shifts every later value.
				m_nPostionID = br.ReadInt32();
				m_nPositon = br.ReadInt32();
				m_nStar = br.ReadInt32();
				m_nExp = br.ReadInt32();
				m_strDesc = DataUtil.ReadString(br);
				m_nBaseSkillPoint = br.ReadInt32();
				m_nRewardTimes = br.ReadInt32();
				m_nJunGongMax = br.ReadInt32();
				m_nSectionMax = br.ReadInt32();
				m_nKofJunGong = br.ReadInt32();
				m_nFreedomJunGong = br.ReadInt32();
				m_nKofLoseJG = br.ReadInt32();
				m_nFreedomLoseJG = br.ReadInt32();
				m_nPositionPrice = br.ReadInt32();
				m_strPostionIcon = DataUtil.ReadString(br);
			}
			
			//序列化
			public void Serialize(BinaryWriter bw)
			{
				// Keep this order identical to Deserialize.
				bw.Write(m_nPostionID);
				bw.Write(m_nPositon);
				bw.Write(m_nStar);
				bw.Write(m_nExp);
				DataUtil.Write(bw, m_strDesc);
				bw.Write(m_nBaseSkillPoint);
				bw.Write(m_nRewardTimes);
				bw.Write(m_nJunGongMax);
				bw.Write(m_nSectionMax);
				bw.Write(m_nKofJunGong);
				bw.Write(m_nFreedomJunGong);
				bw.Write(m_nKofLoseJG);
				bw.Write(m_nFreedomLoseJG);
				bw.Write(m_nPositionPrice);
				DataUtil.Write(bw, m_strPostionIcon);
			}
		}
    	
}
