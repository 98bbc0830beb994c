//该文件是机器导出，直接修改可能会丢失！

using System;
using System.IO;
using LitJson;
namespace Tableload
{
	//townNpc
	//城镇元素表
	[System.Serializable]
	public class StrucCTblTownNpc
	{
		/// <summary>
		/// One row of the town-element table. The constructor starts every int at 0 and every
		/// string at "".
		/// </summary>
		public int m_nID;
		public int m_nTemplateId;
		public string m_strName;
		public string m_strCondition;
		public string m_strPosition;
		public string m_strTriggerArea;
		public string m_strHudTriggerArea;
		public string m_strHudDialogCont;
		public string m_strTalkOffset;
		public string m_strDesc;
		
		public StrucCTblTownNpc()
		{
			m_nID = 0;
			m_nTemplateId = 0;
			m_strName = "";
			m_strCondition = "";
			m_strPosition = "";
			m_strTriggerArea = "";
			m_strHudTriggerArea = "";
			m_strHudDialogCont = "";
			m_strTalkOffset = "";
			m_strDesc = "";
		}
		
		/// <summary>
		/// Reads the two ints, then the eight strings, in the order Serialize writes them. Both
		/// methods must change together, or every later field reads the wrong bytes.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nID = br.ReadInt32();
			m_nTemplateId = br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_strCondition = GameData.DataUtil.ReadString(br);
			m_strPosition = GameData.DataUtil.ReadString(br);
			m_strTriggerArea = GameData.DataUtil.ReadString(br);
			m_strHudTriggerArea = GameData.DataUtil.ReadString(br);
			m_strHudDialogCont = GameData.DataUtil.ReadString(br);
			m_strTalkOffset = GameData.DataUtil.ReadString(br);
			m_strDesc = GameData.DataUtil.ReadString(br);
		}
		
		/// <summary>
		/// Writes the form Deserialize reads: two 4-byte ints first, then each string through
		/// GameData.DataUtil.Write in field order.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nID);
			bw.Write(m_nTemplateId);
			GameData.DataUtil.Write(bw, m_strName);
			GameData.DataUtil.Write(bw, m_strCondition);
			GameData.DataUtil.Write(bw, m_strPosition);
			GameData.DataUtil.Write(bw, m_strTriggerArea);
			GameData.DataUtil.Write(bw, m_strHudTriggerArea);
			GameData.DataUtil.Write(bw, m_strHudDialogCont);
			GameData.DataUtil.Write(bw, m_strTalkOffset);
			GameData.DataUtil.Write(bw, m_strDesc);
		}
	}
}
