/*
 * Holds one guild treasure box row and converts it to and from a fixed binary layout. The
 * constructor gives each field a default, and Deserialize and Serialize walk the fields in the
 * same order, so that data written by one reads back through the other.
 */
using System;
using System.IO;
using GameData;
using Tableload;


namespace Tableload
{
	[Serializable]
	public class StrucCTblGuildTreasureBox
	{
		/// <summary>
		/// Strings start as "" and numbers as 0, so fields that are never assigned are not null.
		/// </summary>
		public StrucCTblGuildTreasureBox()
		{
			this.m_nID = 0;
			this.m_nMaxCount = 0;
			this.m_strExtraTrans = "";
			this.m_nPlayerMaxExtraCount = 0;
			this.m_strTransProp = "";
			this.m_nCoolTime = 0;
			this.m_strActive = "";
			this.m_nActiveLimit = 0;
			this.m_nMinActivePlayerCount = 0;
			this.m_strActiveTransTreasure = "";
			this.m_nDropGuarantee = 0;
			this.m_nGuaranteeDropID = 0;
			this.m_nDropID = 0;
			this.m_strItemID = "";
			this.m_strDesc = "";
			this.m_strPreviewDropID = "";
			this.m_strPreviewDesc = "";

		}
		/// <summary>
		/// Reads ints as four-byte values and strings through DataUtil, in a fixed order that must
		/// mirror Serialize. A field added or moved in only one method shifts every later read.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			this.m_nID = br.ReadInt32();
			this.m_nMaxCount = br.ReadInt32();
			this.m_strExtraTrans = DataUtil.ReadString(br);
			this.m_nPlayerMaxExtraCount = br.ReadInt32();
			this.m_strTransProp = DataUtil.ReadString(br);
			this.m_nCoolTime = br.ReadInt32();
			this.m_strActive = DataUtil.ReadString(br);
			this.m_nActiveLimit = br.ReadInt32();
			this.m_nMinActivePlayerCount = br.ReadInt32();
			this.m_strActiveTransTreasure = DataUtil.ReadString(br);
			this.m_nDropGuarantee = br.ReadInt32();
			this.m_nGuaranteeDropID = br.ReadInt32();
			this.m_nDropID = br.ReadInt32();
			this.m_strItemID = DataUtil.ReadString(br);
			this.m_strDesc = DataUtil.ReadString(br);
			this.m_strPreviewDropID = DataUtil.ReadString(br);
			this.m_strPreviewDesc = DataUtil.ReadString(br);
		}
		/// <summary>
		/// Writes fields in exactly the order Deserialize reads them. A reader expecting a
		/// different field sequence would read every field after the first mismatch at the wrong
		/// offset.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(this.m_nID);
			bw.Write(this.m_nMaxCount);
			DataUtil.Write(bw, this.m_strExtraTrans);
			bw.Write(this.m_nPlayerMaxExtraCount);
			DataUtil.Write(bw, this.m_strTransProp);
			bw.Write(this.m_nCoolTime);
			DataUtil.Write(bw, this.m_strActive);
			bw.Write(this.m_nActiveLimit);
			bw.Write(this.m_nMinActivePlayerCount);
			DataUtil.Write(bw, this.m_strActiveTransTreasure);
			bw.Write(this.m_nDropGuarantee);
			bw.Write(this.m_nGuaranteeDropID);
			bw.Write(this.m_nDropID);
			DataUtil.Write(bw, this.m_strItemID);
			DataUtil.Write(bw, this.m_strDesc);
			DataUtil.Write(bw, this.m_strPreviewDropID);
			DataUtil.Write(bw, this.m_strPreviewDesc);
		}
		public int m_nID;
		public int m_nMaxCount;
		public string m_strExtraTrans;
		public int m_nPlayerMaxExtraCount;
		public string m_strTransProp;
		public int m_nCoolTime;
		public string m_strActive;
		public int m_nActiveLimit;
		public int m_nMinActivePlayerCount;
		public string m_strActiveTransTreasure;
		public int m_nDropGuarantee;
		public int m_nGuaranteeDropID;
		public int m_nDropID;
		public string m_strItemID;
		public string m_strDesc;
		public string m_strPreviewDropID;
		public string m_strPreviewDesc;

	}
}
