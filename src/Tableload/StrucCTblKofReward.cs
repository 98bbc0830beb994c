/*
 * Holds a score and a reward string, defaulting to 0 and "", which Serialize and Deserialize
 * handle in the same order.
 */
namespace Tableload {
using System;
using System.IO;
using GameData;
[Serializable]
public class StrucCTblKofReward
{
	public int m_nScore;
	public string m_strReward;
	public StrucCTblKofReward()
	{
		m_nScore = 0; 
		m_strReward = ""; 
	}
	public void Deserialize(BinaryReader br)
	{
		m_nScore = br.ReadInt32(); 
		m_strReward = DataUtil.ReadString(br); 
	}
	public void Serialize(BinaryWriter bw)
	{
		bw.Write(m_nScore); 
		DataUtil.Write(bw,m_strReward); 
	}
}
}
