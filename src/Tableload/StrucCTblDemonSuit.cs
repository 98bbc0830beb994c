/*
 * Defines the demon suit row type, whose binary Serialize and Deserialize methods write and read
 * its fields in one fixed order.
 */
using System;
using System.IO;
using GameData;
using LitJson;

namespace Tableload
{
	[Serializable]
	public class StrucCTblDemonSuit
	{
		/// <summary>
		/// The id starts at 0 and every string starts empty rather than null.
		/// </summary>
		public StrucCTblDemonSuit() { m_nsuit_id = 0;m_stricon = "";m_strname = "";m_strdesc = "";m_stritem_quality = "";m_strattr = "";m_strsuit_skill = "";m_strsuit_skill_desc = "";}
		public int m_nsuit_id;
		public string m_stricon;
		public string m_strname;
		public string m_strdesc;
		public string m_stritem_quality;
		public string m_strattr;
		public string m_strsuit_skill;
		public string m_strsuit_skill_desc;
	
		/// <summary>
		/// Reads one Int32 and then seven strings through DataUtil, in the same order Serialize
		/// writes them.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nsuit_id = br.ReadInt32();
			m_stricon = DataUtil.ReadString(br);
			m_strname = DataUtil.ReadString(br);
			m_strdesc = DataUtil.ReadString(br);
			m_stritem_quality = DataUtil.ReadString(br);
			m_strattr = DataUtil.ReadString(br);
			m_strsuit_skill = DataUtil.ReadString(br);
			m_strsuit_skill_desc = DataUtil.ReadString(br);
		}
		
		/// <summary>
		/// Writes the fields in the order Deserialize reads them, so reordering either side shifts
		/// every later field.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			
			bw.Write(m_nsuit_id);
			DataUtil.Write(bw,m_stricon);
			DataUtil.Write(bw,m_strname);
			DataUtil.Write(bw,m_strdesc);
			DataUtil.Write(bw,m_stritem_quality);
			DataUtil.Write(bw,m_strattr);
			DataUtil.Write(bw,m_strsuit_skill);
			DataUtil.Write(bw,m_strsuit_skill_desc);
		}
	}
}
