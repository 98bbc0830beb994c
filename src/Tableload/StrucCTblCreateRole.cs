/*
 * Holds one row of a role-creation table with a binary form. Serialize writes an int, three
 * strings through DataUtil, an int and a string, and Deserialize reads them back in that order, so
 * a change to one needs the same change in the other.
 */
using System;
using System.IO;

namespace Tableload
{
	[System.Serializable]
	public class StrucCTblCreateRole
	{
		public int m_nBuddyTemplateID ;
		public string m_strName ;
		public string m_strName_Note ;
		public string m_strDesc ;
		public int m_nSort ;
		public string m_strIcon ;

		/// <summary>
		/// Strings default to empty, not null, and ints to zero.
		/// </summary>
		public StrucCTblCreateRole()
		{
			m_nBuddyTemplateID  = 0 ;
			m_strName  = "" ;
			m_strName_Note  = "" ;
			m_strDesc  = "" ;
			m_nSort  = 0 ;
			m_strIcon  = "" ;
		}

		public void Deserialize( BinaryReader br )
		{
		m_nBuddyTemplateID  = br.ReadInt32() ;
		m_strName  = GameData.DataUtil.ReadString(br) ;
		m_strName_Note  = GameData.DataUtil.ReadString(br) ;
		m_strDesc  = GameData.DataUtil.ReadString(br) ;
		m_nSort  = br.ReadInt32() ;
		m_strIcon  = GameData.DataUtil.ReadString(br) ;
		}

		public void Serialize( BinaryWriter bw )
		{
		bw.Write( m_nBuddyTemplateID ) ;
		GameData.DataUtil.Write(bw, m_strName) ;
		GameData.DataUtil.Write(bw, m_strName_Note) ;
		GameData.DataUtil.Write(bw, m_strDesc) ;
		bw.Write( m_nSort ) ;
		GameData.DataUtil.Write(bw, m_strIcon) ;
		}
	}
}
