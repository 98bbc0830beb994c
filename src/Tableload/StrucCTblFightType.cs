/*
 * Holds one row of a fight-type table: three integers and five strings, with a binary form.
 * Deserialize reads exactly the fields that Serialize writes, in the same order, so the two
 * methods must change together.
 */
using System;
using System.IO;

namespace Tableload
{
    [Serializable]
    public class StrucCTblFightType
    {
		public Int32 m_nMatchType;                  /* 关卡类型*/
		public Int32 m_nSystemId;                   /* 系统Id*/
		public Int32 m_nSort;                       /* 排序*/
		public string m_strName;                    /* 描述*/
		public string m_strPic;                     /* 图片*/
		public string m_strTitlePic;                /* 主题图片*/
		public string m_strListPic;                 /* 列表图标*/
		public string m_strDesc;                    /* 详细描述*/

		/// <summary>
		/// Strings start empty rather than null, so a fresh record can be serialized directly.
		/// </summary>
		public StrucCTblFightType()
		{
			m_nMatchType = 0;
			m_nSystemId = 0;
			m_nSort = 0;
			m_strName = "";
			m_strPic = "";
			m_strTitlePic = "";
			m_strListPic = "";
			m_strDesc = "";
		}

		/// <summary>
		/// The three integers are read as four-byte values before any string; how strings are
		/// encoded is left to DataUtil.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nMatchType = br.ReadInt32();
			m_nSystemId = br.ReadInt32();
			m_nSort = br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_strPic = GameData.DataUtil.ReadString(br);
			m_strTitlePic = GameData.DataUtil.ReadString(br);
			m_strListPic = GameData.DataUtil.ReadString(br);
			m_strDesc = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nMatchType);
			bw.Write(m_nSystemId);
			bw.Write(m_nSort);
			GameData.DataUtil.Write(bw, m_strName);
			GameData.DataUtil.Write(bw, m_strPic);
			GameData.DataUtil.Write(bw, m_strTitlePic);
			GameData.DataUtil.Write(bw, m_strListPic);
			GameData.DataUtil.Write(bw, m_strDesc);
		}
    }
}
