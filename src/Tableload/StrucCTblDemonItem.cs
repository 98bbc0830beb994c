/*
 * Holds one row of the demon item table as plain fields and converts it to and from a binary
 * stream, with strings going through GameData.DataUtil and every other field written as an Int32.
 */
using System;
using System.IO;

namespace Tableload
{
    [Serializable]
	public class StrucCTblDemonItem
	{
		public int m_nid;
		public string m_strname;
		public string m_strimage;
		public int m_nmaxLevel;
		public int m_nelements;
		public int m_nquality;
		public int m_nexp;
		public int m_nscore;
		public string m_strattribute_normal;
		public string m_strattribute_normal_grow;
		public int m_nattr_add_num;
		public string m_strtalent_attr;
		public string m_strtalent_buff;
		public int m_ntalent_prob;
		public int m_nlock_flag;
		
		/// <summary>
		/// Every number starts at 0 and every string starts empty, so no field is null before
		/// Deserialize fills it.
		/// </summary>
		public StrucCTblDemonItem()
		{
			m_nid = 0;
			m_strname = "";
			m_strimage = "";
			m_nmaxLevel = 0;
			m_nelements = 0;
			m_nquality = 0;
			m_nexp = 0;
			m_nscore = 0;
			m_strattribute_normal = "";
			m_strattribute_normal_grow = "";
			m_nattr_add_num = 0;
			m_strtalent_attr = "";
			m_strtalent_buff = "";
			m_ntalent_prob = 0;
			m_nlock_flag = 0;
		}
		
		/// <summary>
		/// Reads the fields in declaration order. The order has to match Serialize exactly, because
		/// the stream carries no field names.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nid = br.ReadInt32();
			m_strname = GameData.DataUtil.ReadString(br);
			m_strimage = GameData.DataUtil.ReadString(br);
			m_nmaxLevel = br.ReadInt32();
			m_nelements = br.ReadInt32();
			m_nquality = br.ReadInt32();
			m_nexp = br.ReadInt32();
			m_nscore = br.ReadInt32();
			m_strattribute_normal = GameData.DataUtil.ReadString(br);
			m_strattribute_normal_grow = GameData.DataUtil.ReadString(br);
			m_nattr_add_num = br.ReadInt32();
			m_strtalent_attr = GameData.DataUtil.ReadString(br);
			m_strtalent_buff = GameData.DataUtil.ReadString(br);
			m_ntalent_prob = br.ReadInt32();
			m_nlock_flag = br.ReadInt32();
		}
		
		/// <summary>
		/// Writes the fields in the order Deserialize reads them, so its output reads back field
		/// for field.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nid);
			GameData.DataUtil.Write(bw, m_strname);
			GameData.DataUtil.Write(bw, m_strimage);
			bw.Write(m_nmaxLevel);
			bw.Write(m_nelements);
			bw.Write(m_nquality);
			bw.Write(m_nexp);
			bw.Write(m_nscore);
			GameData.DataUtil.Write(bw, m_strattribute_normal);
			GameData.DataUtil.Write(bw, m_strattribute_normal_grow);
			bw.Write(m_nattr_add_num);
			GameData.DataUtil.Write(bw, m_strtalent_attr);
			GameData.DataUtil.Write(bw, m_strtalent_buff);
			bw.Write(m_ntalent_prob);
			bw.Write(m_nlock_flag);
		}
	}
}
