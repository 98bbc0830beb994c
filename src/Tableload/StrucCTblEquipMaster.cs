/*
 * Holds one equipment master row, a level and a base attribute string, and reads or writes it as
 * an int followed by a DataUtil string, in that order.
 */
using System;
using System.IO;
namespace Tableload
{
	[Serializable]
	public  class StrucCTblEquipMaster
	{
		public int m_nLevel; 
		
		public string m_strBaseAttr; 

		public StrucCTblEquipMaster()
		{
			m_nLevel = 0;
			m_strBaseAttr = "";
		}

		//二进制解包
		public void Deserialize(System.IO.BinaryReader br)
		{
			m_nLevel = br.ReadInt32();
			m_strBaseAttr = GameData.DataUtil.ReadString(br);
		}

		//二进制打包
		public void Serialize(System.IO.BinaryWriter bw)
		{
			bw.Write(m_nLevel);
			GameData.DataUtil.Write(bw, m_strBaseAttr);
		}

	} //end struct
} 
