/*
 * Holds one record of three integers and a text value, with binary Deserialize and Serialize
 * methods that read and write the fields in the same order.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
	#region STRUCT 
	#region COMMON

	#endregion
	#region TABLE
	[Serializable]
    public class StrucCTblHeroFarmLevel
	{			
		public int m_nCityID;
		public int m_nCityLevel;
		public int m_nPlayerLevel;
		public string m_strProduceItem;
		//------------------------------------------------------------
		public StrucCTblHeroFarmLevel()
		{
			m_nCityID = 0;
			m_nCityLevel = 0;
			m_nPlayerLevel = 0;
			m_strProduceItem = "";
		}
		//------------------------------------------------------------
		public void Deserialize( System.IO.BinaryReader br )
		{
			// Mirrors Serialize field for field, with the text read last through DataUtil;
			// reordering either method shifts every later value.
			m_nCityID = br.ReadInt32();
			m_nCityLevel = br.ReadInt32();
			m_nPlayerLevel = br.ReadInt32();
			m_strProduceItem = DataUtil.ReadString( br );
		}
		//------------------------------------------------------------
		public void Serialize( System.IO.BinaryWriter bw )
		{
			bw.Write( m_nCityID );
			bw.Write( m_nCityLevel );
			bw.Write( m_nPlayerLevel );
			DataUtil.Write( bw, m_strProduceItem );
		}
	}
	#endregion

	#endregion
}
