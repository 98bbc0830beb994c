/*
 * Holds one row with an integer key and two string cells, and writes and reads them in binary in
 * one fixed order, the int first and then both strings through DataUtil.
 */
using System;
using System.IO;

//表格基础数据类
namespace Tableload {
	[Serializable]
	public class StrucCTblBossDrop
	{
		public int m_nTemplateID;
		public string m_strFirstDropPrize;
		public string m_strDropPrize;


		public StrucCTblBossDrop()
		{
			m_nTemplateID = 0;
			m_strFirstDropPrize = "";
			m_strDropPrize = "";
		}

		public void Deserialize(BinaryReader br)
		{
			m_nTemplateID = br.ReadInt32();
			m_strFirstDropPrize = GameData.DataUtil.ReadString(br);
			m_strDropPrize = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nTemplateID);
			GameData.DataUtil.Write(bw, m_strFirstDropPrize);
			GameData.DataUtil.Write(bw, m_strDropPrize);
		}

	}

}
