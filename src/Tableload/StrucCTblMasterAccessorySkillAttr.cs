/*
 * Holds one skill-attribute row of five fields and converts it to and from binary. Serialize
 * writes the three ints and then the two strings through DataUtil, and Deserialize must read them
 * back in exactly that order, or every later field shifts.
 */
namespace Tableload
{
	using System;
	using System.IO;
	using GameData;
	
	[System.Serializable]
	public class StrucCTblMasterAccessorySkillAttr
	{
		public int m_nAttrGroupID; //  词条组ID
		public int m_nQuality; //  品质ID
		public int m_nWeight; //  词条组词条权重
		public string m_strAttrDatas; //  属性增益[类型&类型值&ID，权重值+...]
		public string m_strDesc; //  描述
	
		public StrucCTblMasterAccessorySkillAttr()
		{
			m_nAttrGroupID = 0;
			m_nQuality = 0;
			m_nWeight = 0;
			m_strAttrDatas = "";
			m_strDesc = "";
		}
	
		public void Deserialize(BinaryReader br)
		{
			m_nAttrGroupID = br.ReadInt32();
			m_nQuality = br.ReadInt32();
			m_nWeight = br.ReadInt32();
			m_strAttrDatas = DataUtil.ReadString(br);
			m_strDesc = DataUtil.ReadString(br);
		}
	
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nAttrGroupID);
			bw.Write(m_nQuality);
			bw.Write(m_nWeight);
			DataUtil.Write(bw, m_strAttrDatas);
			DataUtil.Write(bw, m_strDesc);
		}
	}
}
