using System;
using System.Text;	// StringBuilder
using System.IO;
namespace Tableload
{
	//通过非系统协议接口实现的序列化和反序列化

	//公会图标表

    [Serializable]
    public class StrucCTblGuildIcon
	{

        public int m_nIconIndex; //图标

		public String m_strDesc; //图标描述

		public String m_strAtlas; //图标路径

		public String m_strIcon; //图标路径该为Sprite资源



        public StrucCTblGuildIcon()
		{
			m_nIconIndex = 0;			//图标
			m_strDesc = "";			//图标描述
			m_strAtlas = "";			//图标路径
			m_strIcon = "";			//图标路径该为Sprite资源
		}
		/// <summary>
		/// Field order must match Serialize exactly: one Int32 followed by three strings in
		/// DataUtil's format.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{	
			m_nIconIndex = br.ReadInt32();	//图标
			m_strDesc = GameData.DataUtil.ReadString(br);	//图标描述
			m_strAtlas = GameData.DataUtil.ReadString(br);	//图标路径
			m_strIcon = GameData.DataUtil.ReadString(br);	//图标路径该为Sprite资源
		}

		//序列化 
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nIconIndex);	//图标
			GameData.DataUtil.Write(bw, m_strDesc);	//图标描述
			GameData.DataUtil.Write(bw, m_strAtlas);	//图标路径
			GameData.DataUtil.Write(bw, m_strIcon);	//图标路径该为Sprite资源
		}
	}

}
