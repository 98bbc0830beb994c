/*
 * Holds one row of a competition table and copies it to and from a binary stream. The constructor
 * sets every field to 0 or an empty string. Deserialize reads the fields in a fixed order, and
 * Serialize writes them in that same order. Integers go straight through BinaryReader and
 * BinaryWriter, and strings go through GameData.DataUtil.
 */
using System;
using System.IO;

namespace Tableload
{
	[Serializable]
	public class StrucCTblCompetition
	{
		public Int32  m_nId;
		public String m_strName;
		public String m_strDescript;
		public Int32  m_nShowIndex;
		public String m_strOpenTime;
		public Int32  m_nOpenWeek;
		public String m_strShowPrize;
		public String m_strActEnterKuang;
		public String m_strActEnterBg;
		public Int32  m_nSystemID;
		public Int32  m_nIsShow;
		public StrucCTblCompetition()
		{
			m_nId = 0;
			m_strName = "";
			m_strDescript = "";
			m_nShowIndex = 0;
			m_strOpenTime = "";
			m_nOpenWeek = 0;
			m_strShowPrize = "";
			m_strActEnterKuang = "";
			m_strActEnterBg = "";
			m_nSystemID = 0;
			m_nIsShow = 0;
		}

		/// <summary>
		/// Reads must follow the exact order Serialize writes, from m_nId first to m_nIsShow last.
		/// Moving or adding a field on only one side shifts every later read.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nId = br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_strDescript = GameData.DataUtil.ReadString(br);
			m_nShowIndex = br.ReadInt32();
			m_strOpenTime = GameData.DataUtil.ReadString(br);
			m_nOpenWeek = br.ReadInt32();
			m_strShowPrize = GameData.DataUtil.ReadString(br);
			m_strActEnterKuang = GameData.DataUtil.ReadString(br);
			m_strActEnterBg = GameData.DataUtil.ReadString(br);
			m_nSystemID = br.ReadInt32();
			m_nIsShow = br.ReadInt32();
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nId);
			GameData.DataUtil.Write(bw, m_strName);
			GameData.DataUtil.Write(bw, m_strDescript);
			bw.Write(m_nShowIndex);
			GameData.DataUtil.Write(bw, m_strOpenTime);
			bw.Write(m_nOpenWeek);
			GameData.DataUtil.Write(bw, m_strShowPrize);
			GameData.DataUtil.Write(bw, m_strActEnterKuang);
			GameData.DataUtil.Write(bw, m_strActEnterBg);
			bw.Write(m_nSystemID);
			bw.Write(m_nIsShow);
		}

	}
}//namespace Tableload
