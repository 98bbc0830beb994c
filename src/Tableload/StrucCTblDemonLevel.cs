/*
 * Holds one record of six integer and three string fields and converts it to and from a binary
 * stream. Serialize and Deserialize walk the fields in the same order, with strings going through
 * GameData.DataUtil.
 */
using System;
using System.IO;

namespace Tableload
{
	// 描  述：演化机关表格
	[Serializable]
	public class StrucCTblDemonLevel
	{
		// 形态ID
		public int m_nID;
		// 形态等级
		public int m_nLevel;
		// 品质换算表
		public string m_strAttrPercent;
		// 升级材料
		public string m_strConsume;
		// 拆分返还
		public string m_strReturnItem;
		// 主属性解锁条数
		public int m_nMainAttrUnLockNum;
		// 副属性解锁条数
		public int m_nSubAttrUnLockNum;
		// 主属性池ID
		public int m_nMainPoolId;
		// 副属性池ID
		public int m_nSubPoolId;
		//! 构造函数
		public StrucCTblDemonLevel()
		{
			m_nID = 0;
			m_nLevel = 0;
			// Strings start empty rather than null, so Serialize has a value to write even for a
			// fresh record.
			m_strAttrPercent = "";
			m_strConsume = "";
			m_strReturnItem = "";
			m_nMainAttrUnLockNum = 0;
			m_nSubAttrUnLockNum = 0;
			m_nMainPoolId = 0;
			m_nSubPoolId = 0;
		}

		/// <summary>
		/// Field order must mirror Serialize exactly; adding or moving a field in one but not the
		/// other shifts every later value.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{		
			m_nID = br.ReadInt32();
			m_nLevel = br.ReadInt32();
			m_strAttrPercent = GameData.DataUtil.ReadString(br);
			m_strConsume = GameData.DataUtil.ReadString(br);
			m_strReturnItem = GameData.DataUtil.ReadString(br);
			m_nMainAttrUnLockNum = br.ReadInt32();
			m_nSubAttrUnLockNum = br.ReadInt32();
			m_nMainPoolId = br.ReadInt32();
			m_nSubPoolId = br.ReadInt32();
		}
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nID);
			bw.Write(m_nLevel);
			GameData.DataUtil.Write(bw,m_strAttrPercent);
			GameData.DataUtil.Write(bw,m_strConsume);
			GameData.DataUtil.Write(bw,m_strReturnItem);
			bw.Write(m_nMainAttrUnLockNum);
			bw.Write(m_nSubAttrUnLockNum);
			bw.Write(m_nMainPoolId);
			bw.Write(m_nSubPoolId);
		}
	};

}
