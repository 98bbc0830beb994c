/*
 * Holds one row of an entity-group table in six fields, with Deserialize and Serialize reading and
 * writing them in one fixed order: three Int32 values, a string, then two more Int32 values.
 */
namespace Tableload
{
	using System;
	using System.IO;
	
	using GameData;
	[Serializable]
	public class StrucCTblEntityGroup
	{
		public int              m_nid;
		public int              m_nGroupType;
		public int              m_npid;
		public string           m_strName;
		public int              m_nReviveSkillId;
		public int              m_nWaitReviveTime;
		public StrucCTblEntityGroup()
		{
			m_nid           = 0;
			m_nGroupType    = 0;
			m_npid          = 0;
			m_strName       = "";
			m_nReviveSkillId = 0;
			m_nWaitReviveTime = 0;
		}
		
		/// <summary>
		/// Must match Serialize field for field; reordering either alone shifts every later value,
		/// so the string would be read from integer bytes.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nid	                            = br.ReadInt32();
			m_nGroupType	                    = br.ReadInt32();
			m_npid	                            = br.ReadInt32();
			m_strName	                        = DataUtil.ReadString(br);
			m_nReviveSkillId	                = br.ReadInt32();
			m_nWaitReviveTime	                = br.ReadInt32();
		}
		
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nid);
			bw.Write(m_nGroupType);
			bw.Write(m_npid);
			DataUtil.Write( bw, m_strName);
			bw.Write(m_nReviveSkillId);
			bw.Write(m_nWaitReviveTime);
		}
	}
}
