/*
 * Holds one count and one reward string, stored as an Int32 followed by a DataUtil string, and
 * Deserialize must read them in the order that Serialize writes them.
 */
using System.IO;
using GameData;

namespace Tableload
{
	[System.Serializable]
	public class StrucCTblGuildDonateCountReward{
			public	int	m_nCount	;
			public	string	m_strReward	;

			public StrucCTblGuildDonateCountReward() 
			{
				m_nCount	=	0;
				m_strReward	=	""	;
			}

			public void Deserialize( BinaryReader br ){
				m_nCount	=	br.ReadInt32();
				m_strReward =  GameData.DataUtil.ReadString(br);
			}
			public void Serialize( BinaryWriter bw ){
				bw.Write(m_nCount);
				GameData.DataUtil.Write(bw, m_strReward);
			}
	}
}
