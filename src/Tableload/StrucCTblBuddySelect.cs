/*
 * Holds one record of a template id, a name and a fight value, and reads or writes it in binary in
 * one fixed order: int, DataUtil string, int.
 */
using System;
using System.IO;

using GameData;
using Tableload;

namespace Tableload
{
	[Serializable]
	public class StrucCTblBuddySelect
	{
		public int m_nTemplateID;
		public string m_strName;
		public int m_nFight;
		public StrucCTblBuddySelect()
		{
			m_nTemplateID = 0;
			m_strName = "";
			m_nFight = 0;
		}

		public void Deserialize(BinaryReader br)
		{
			m_nTemplateID = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_nFight = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nTemplateID);
			DataUtil.Write(bw, m_strName);
			bw.Write(m_nFight);
		}
	}
}
