/*
 * Holds one row of the win table and converts it to and from a binary stream. Deserialize reads
 * the fields in exactly the order Serialize writes them, so the two methods must change together.
 */
using System;
using System.IO;
//***************************************************************
//RunningWin.CTblRunningWin数据结构 
//***************************************************************
using GameData;

namespace Tableload
{
	[Serializable]
	public class StrucCTblRunningWin
	{
							
		public int		m_nID;							//ID
		public string		m_strZhDesc;							//中文描述
		public string		m_strDesc;							//描述
		public string		m_strType;							//类型
		public int		m_nCondition;							//条件
		
		/// <summary>
		/// Strings default to "", so a freshly built row holds no null strings.
		/// </summary>
		public StrucCTblRunningWin()
		{
							m_nID = 0;
							m_strZhDesc = "";
							m_strDesc = "";
							m_strType = "";
							m_nCondition = 0;
					}

		public void Deserialize(BinaryReader br)
		{				
			m_nID = br.ReadInt32();
			m_strZhDesc = DataUtil.ReadString(br);
			m_strDesc = DataUtil.ReadString(br);
			m_strType = DataUtil.ReadString(br);
			m_nCondition = br.ReadInt32();
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nID);
			DataUtil.Write(bw,m_strZhDesc);
			DataUtil.Write(bw,m_strDesc);
			DataUtil.Write(bw,m_strType);
			bw.Write(m_nCondition);
		}
	}
}
