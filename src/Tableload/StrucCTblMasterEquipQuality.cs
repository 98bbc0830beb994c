/*
 * Holds one MasterEquipQuality row, whose constructor sets zeros and an empty string, and reads or
 * writes it in binary. Deserialize must read Quality, Level and Consum in the order that Serialize
 * writes them.
 */
using System.IO;
//*****************************MasterEquipQuality表的 字段结构

namespace Tableload
{

	//<summary>加载的结构赋值</summary>
	[System.Serializable]
	public class StrucCTblMasterEquipQuality  //表MasterEquipQuality中的一行。tbl数据表   
	{
		public int m_nQuality;
		public int m_nLevel;
		public string m_strConsum;
		
		public StrucCTblMasterEquipQuality ()  //初始化默认值
		{
			m_nQuality = 0;
			m_nLevel = 0;
			m_strConsum = "";
		}
		
		//反序列化
		public void Deserialize(BinaryReader br)
		{
			m_nQuality = br.ReadInt32();
			m_nLevel = br.ReadInt32();
			m_strConsum = GameData.DataUtil.ReadString(br);
		}
		//序列化
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(this.m_nQuality);
			bw.Write(this.m_nLevel);
			GameData.DataUtil.Write(bw, this.m_strConsum);
		}
	}

}//namespace
