/*
 * Holds one item tryout row: three integers and three strings, defaulting to 0 and "". Serialize
 * and Deserialize use the same field order, so changing one means changing the other.
 */
namespace Tableload {
using System;
using System.IO;
using GameData;
[Serializable]
public class StrucCTblItemTryout
{
	public int m_nItemID; //试用道具ID 道具表的ID
	public string m_strComment; //试用道具名字
	public int m_nOriginID;
	public int m_nTimeLimit; //持续时间（小时）
	public string m_strActiveTip; //前端获取物品的提示
	public string m_strOwnedTip; //物品已经获得，不能再获得的提示 //重复添加提示
	public StrucCTblItemTryout()
	{
		m_nItemID = 0; 
		m_strComment = ""; 
		m_nOriginID = 0; 
		m_nTimeLimit = 0; 
		m_strActiveTip = ""; 
		m_strOwnedTip = ""; 
	}
	public void Deserialize(BinaryReader br)
	{
		m_nItemID = br.ReadInt32(); 
		m_strComment = DataUtil.ReadString(br); 
		m_nOriginID = br.ReadInt32(); 
		m_nTimeLimit = br.ReadInt32(); 
		m_strActiveTip = DataUtil.ReadString(br); 
		m_strOwnedTip = DataUtil.ReadString(br); 
	}
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nItemID); 
		DataUtil.Write(bw,m_strComment); 
		bw.Write(m_nOriginID); 
		bw.Write(m_nTimeLimit); 
		DataUtil.Write(bw,m_strActiveTip); 
		DataUtil.Write(bw,m_strOwnedTip); 
	}
}
}
