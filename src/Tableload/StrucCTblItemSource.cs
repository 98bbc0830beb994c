/*
 * Holds one row of the item-source table: an integer followed by ten strings. The constructor sets
 * the strings to "", so columns a row lacks read as empty rather than null. Serialize writes the
 * integer with BinaryWriter and each string through DataUtil, in declaration order. Deserialize
 * reads them back in that same order, so both methods must change together.
 */
namespace Tableload {
using System;
using System.IO;
using GameData;
[Serializable]
public class StrucCTblItemSource
{
	public int m_nSourceType;
	public string m_strname; //名称
	public string m_strname_Note; //名称
	public string m_strAtlas;
	public string m_strIcon; //ICON
	public string m_strDescription1;
	public string m_strDescription1_Note;
	public string m_strDescription2;
	public string m_strDescription2_Note;
	public string m_strDescription3;
	public string m_strDescription3_Note;
	public StrucCTblItemSource()
	{
		m_nSourceType = 0; 
		m_strname = ""; 
		m_strname_Note = ""; 
		m_strAtlas = ""; 
		m_strIcon = ""; 
		m_strDescription1 = ""; 
		m_strDescription1_Note = ""; 
		m_strDescription2 = ""; 
		m_strDescription2_Note = ""; 
		m_strDescription3 = ""; 
		m_strDescription3_Note = ""; 
	}
	public void Deserialize(BinaryReader br)
	{
		m_nSourceType = br.ReadInt32(); 
		m_strname = DataUtil.ReadString(br); 
		m_strname_Note = DataUtil.ReadString(br); 
		m_strAtlas = DataUtil.ReadString(br); 
		m_strIcon = DataUtil.ReadString(br); 
		m_strDescription1 = DataUtil.ReadString(br); 
		m_strDescription1_Note = DataUtil.ReadString(br); 
		m_strDescription2 = DataUtil.ReadString(br); 
		m_strDescription2_Note = DataUtil.ReadString(br); 
		m_strDescription3 = DataUtil.ReadString(br); 
		m_strDescription3_Note = DataUtil.ReadString(br); 
	}
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nSourceType); 
		DataUtil.Write(bw,m_strname); 
		DataUtil.Write(bw,m_strname_Note); 
		DataUtil.Write(bw,m_strAtlas); 
		DataUtil.Write(bw,m_strIcon); 
		DataUtil.Write(bw,m_strDescription1); 
		DataUtil.Write(bw,m_strDescription1_Note); 
		DataUtil.Write(bw,m_strDescription2); 
		DataUtil.Write(bw,m_strDescription2_Note); 
		DataUtil.Write(bw,m_strDescription3); 
		DataUtil.Write(bw,m_strDescription3_Note); 
	}
}
}
