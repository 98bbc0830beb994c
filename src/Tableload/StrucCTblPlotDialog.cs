/*
 * Holds one row of a dialog table as public fields and converts it to and from a binary stream.
 * Deserialize reads the fields in the exact order and types that Serialize writes them: integers
 * as four-byte Int32 values and strings through DataUtil. Because of this, the two methods and any
 * data already written in this format must change together.
 */
using System;
using System.IO;

using GameData;


namespace Tableload
{
	//表的元素
	[System.SerializableAttribute]
	public class StrucCTblPlotDialog
	{
			public int m_nID;	//ID
			public int m_nUnitID;	//所属序列ID
			public int m_nType;	//类型
			public int m_nSkip;	//是否跳过
			public int m_nSimpleDialog;	//是否是简易对话框
			public int m_nWaitTime;	//等待时间
			public int m_nActorType;	//演员类型
			public int m_nActorId;	//执行演员ID
			public int m_nCamFollow;	//执行演员是否被相机跟随
			public string m_strDialogueBg;	//对白背景
			public string m_strCharacterName;	//演员名称
			public string m_strIcon;	//演员头像
			public string m_strText;	//文本内容
			public string m_strMusic;	//背景音乐
			public string m_strVoice;	//配音
			public string m_strChoice1;	//选项1
			public int m_nJump1;	//选项1跳转ID
			public string m_strChoice2;	//选项2
			public int m_nJump2;	//选项2跳转ID
			public string m_strChoice3;	//选项3
			public int m_nJump3;	//选项3跳转ID
			public string m_strChoice4;	//选项4
			public int m_nJump4;	//选项4跳转ID
			public string m_strDesc;	//备注

		/// <summary>
		/// Every integer starts at 0 and every string at "", so a fresh instance has no null
		/// strings.
		/// </summary>
		public StrucCTblPlotDialog()
        {
				m_nID = 0;
				m_nUnitID = 0;
				m_nType = 0;
				m_nSkip = 0;
				m_nSimpleDialog = 0;
				m_nWaitTime = 0;
				m_nActorType = 0;
				m_nActorId = 0;
				m_nCamFollow = 0;
				m_strDialogueBg = "";
				m_strCharacterName = "";
				m_strIcon = "";
				m_strText = "";
				m_strMusic = "";
				m_strVoice = "";
				m_strChoice1 = "";
				m_nJump1 = 0;
				m_strChoice2 = "";
				m_nJump2 = 0;
				m_strChoice3 = "";
				m_nJump3 = 0;
				m_strChoice4 = "";
				m_nJump4 = 0;
				m_strDesc = "";
        }
        /// <summary>
        /// Reads one record from the reader's current position and leaves the reader just past it,
        /// so records stored one after another can be read back in sequence.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
				m_nID = br.ReadInt32();
				m_nUnitID = br.ReadInt32();
				m_nType = br.ReadInt32();
				m_nSkip = br.ReadInt32();
				m_nSimpleDialog = br.ReadInt32();
				m_nWaitTime = br.ReadInt32();
				m_nActorType = br.ReadInt32();
				m_nActorId = br.ReadInt32();
				m_nCamFollow = br.ReadInt32();
				m_strDialogueBg = DataUtil.ReadString(br);
				m_strCharacterName = DataUtil.ReadString(br);
				m_strIcon = DataUtil.ReadString(br);
				m_strText = DataUtil.ReadString(br);
				m_strMusic = DataUtil.ReadString(br);
				m_strVoice = DataUtil.ReadString(br);
				m_strChoice1 = DataUtil.ReadString(br);
				m_nJump1 = br.ReadInt32();
				m_strChoice2 = DataUtil.ReadString(br);
				m_nJump2 = br.ReadInt32();
				m_strChoice3 = DataUtil.ReadString(br);
				m_nJump3 = br.ReadInt32();
				m_strChoice4 = DataUtil.ReadString(br);
				m_nJump4 = br.ReadInt32();
				m_strDesc = DataUtil.ReadString(br);
        }
        /// <summary>
        /// The binary layout is only this field order, and no record count or version is written
        /// here. Adding a field means adding it at the same position in Deserialize.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
				bw.Write(m_nID);
				bw.Write(m_nUnitID);
				bw.Write(m_nType);
				bw.Write(m_nSkip);
				bw.Write(m_nSimpleDialog);
				bw.Write(m_nWaitTime);
				bw.Write(m_nActorType);
				bw.Write(m_nActorId);
				bw.Write(m_nCamFollow);
				DataUtil.Write(bw, m_strDialogueBg);
				DataUtil.Write(bw, m_strCharacterName);
				DataUtil.Write(bw, m_strIcon);
				DataUtil.Write(bw, m_strText);
				DataUtil.Write(bw, m_strMusic);
				DataUtil.Write(bw, m_strVoice);
				DataUtil.Write(bw, m_strChoice1);
				bw.Write(m_nJump1);
				DataUtil.Write(bw, m_strChoice2);
				bw.Write(m_nJump2);
				DataUtil.Write(bw, m_strChoice3);
				bw.Write(m_nJump3);
				DataUtil.Write(bw, m_strChoice4);
				bw.Write(m_nJump4);
				DataUtil.Write(bw, m_strDesc);
		}

	}
}
