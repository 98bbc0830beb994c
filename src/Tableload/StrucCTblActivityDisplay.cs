/*
 * Holds one row of an activity display table: an ID, type fields, an activity ID, a tab name and a
 * tab order. Serialize and Deserialize handle the same fields in the same order, so the two must
 * change together.
 */
using System;
using System.IO;
using GameData;
namespace Tableload
{
[Serializable]
public class StrucCTblActivityDisplay
{
	public	int		 m_nID;
	public	int		 m_nActSysType;//活动类型
	public	int		 m_nTypeID;//类型ID
	public	int		 m_nActID;//活动ID
	public	string		 m_strTabName;//页签名字
	public	int		 m_nTabOrder;//页签排序
	public StrucCTblActivityDisplay() 
	{
		m_nID = 0;
		m_nActSysType = 0;
		m_nTypeID = 0;
		m_nActID = 0;
		m_strTabName = "";
		m_nTabOrder = 0;
	}
	public void	Deserialize(BinaryReader br)
	{
		m_nID = br.ReadInt32();
		m_nActSysType = br.ReadInt32();//活动类型
		m_nTypeID = br.ReadInt32();//类型ID
		m_nActID = br.ReadInt32();//活动ID
		m_strTabName = DataUtil.ReadString(br);//页签名字
		m_nTabOrder = br.ReadInt32();//页签排序
	}
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nID);
		bw.Write(m_nActSysType);
		bw.Write(m_nTypeID);
		bw.Write(m_nActID);
		DataUtil.Write(bw, m_strTabName);
		bw.Write(m_nTabOrder);
	}
}
}
