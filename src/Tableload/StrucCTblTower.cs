using System.IO;
using System;

namespace Tableload
{
//---------一行数据---------
[Serializable]
public class StrucCTblTower
{
	//塔层id	
	public int m_ntower_id;
	//关卡id	
	public int m_ncopy_id;
	//推荐战力	
	public int m_nmin_power;
	//战力扣除	
	public int m_npower;
	//关卡说明	
	public string m_strwords;

	//奖励	
	public string m_strreward; //服务器支持的类型 list<int, int> 配置格式：xx|num;xx|num 

	//通关奖励	
	public string m_strfinal_reward; //服务器支持的类型 list<int, int> 配置格式：xx|num;xx|num 

	//boss展示	
	public string m_strboss_show; //服务器支持的类型 int 配置格式：xx;xx;xx 

	//攻略简介	
	public string m_strintro;

	
	/// <summary>
	/// Defaults match what an empty cell loads as, so empty numbers are 0 and empty strings are "".
	/// </summary>
	public StrucCTblTower()
	{
		m_ntower_id = 0;//塔层id	
		m_ncopy_id = 0;//关卡id	
		m_nmin_power = 0;//推荐战力	
		m_npower = 0;//战力扣除	
		m_strwords = "";//关卡说明	
		m_strreward = "";//奖励	
		m_strfinal_reward = "";//通关奖励	
		m_strboss_show = "";//boss展示	
		m_strintro = "";//攻略简介
	}		
  	
	/// <summary>
	/// Read order must match Serialize field for field, because the binary layout depends only on
	/// that order.
	/// </summary>
	public void Deserialize(BinaryReader br)
	{
		m_ntower_id = br.ReadInt32();//塔层id
		m_ncopy_id = br.ReadInt32();//关卡id
		m_nmin_power = br.ReadInt32();//推荐战力
		m_npower = br.ReadInt32();//战力扣除
		m_strwords = GameData.DataUtil.ReadString(br);//关卡说明
		m_strreward = GameData.DataUtil.ReadString(br);//奖励
		m_strfinal_reward = GameData.DataUtil.ReadString(br);//通关奖励
		m_strboss_show = GameData.DataUtil.ReadString(br);//boss展示
		m_strintro = GameData.DataUtil.ReadString(br);//攻略简介
	}
	
	/// <summary>
	/// The four ints are written first and then the five strings; changing this order breaks
	/// existing binary data.
	/// </summary>
	public void Serialize(BinaryWriter bw)  
	{
		bw.Write(m_ntower_id);//塔层id
		bw.Write(m_ncopy_id);//关卡id
		bw.Write(m_nmin_power);//推荐战力
		bw.Write(m_npower);//战力扣除
		GameData.DataUtil.Write(bw,m_strwords);//关卡说明
		GameData.DataUtil.Write(bw,m_strreward);//奖励
		GameData.DataUtil.Write(bw,m_strfinal_reward);//通关奖励
		GameData.DataUtil.Write(bw,m_strboss_show);//boss展示
		GameData.DataUtil.Write(bw,m_strintro);//攻略简介
	}
}
}
