/*
 * Holds one type-use row: id, two button strings and sortID, defaulting to 0 and "". The binary
 * write and read methods share the same field order.
 */
namespace Tableload {
using System;
using System.IO;
using GameData;
[Serializable]
public class StrucCTblItemTypeUse
{
	public int m_nid;
	public string m_strbutton1;
	public string m_strbutton2;
	public int m_nsortID; //配置表排序ID
	public StrucCTblItemTypeUse()
	{
		m_nid = 0; 
		m_strbutton1 = ""; 
		m_strbutton2 = ""; 
		m_nsortID = 0; 
	}
	public void Deserialize(BinaryReader br)
	{
		m_nid = br.ReadInt32(); 
		m_strbutton1 = DataUtil.ReadString(br); 
		m_strbutton2 = DataUtil.ReadString(br); 
		m_nsortID = br.ReadInt32(); 
	}
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nid); 
		DataUtil.Write(bw,m_strbutton1); 
		DataUtil.Write(bw,m_strbutton2); 
		bw.Write(m_nsortID); 
	}
}
}
