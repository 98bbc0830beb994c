/*
 * Defines a record of fifteen fields, eight strings and seven ints, that starts empty or zero and
 * is read and written as one binary sequence in a fixed field order.
 */
using System;
using System.IO;


namespace Tableload
{
    /// <summary>
    /// [Serializable] serves runtime serialization; the Serialize and Deserialize pair below
    /// defines its own separate binary layout.
    /// </summary>
    [Serializable]
    public class StrucCTblShenTong
    {
        public StrucCTblShenTong()
        {
            m_nItemID = 0;
            m_strName = ("");
            m_strDesc = ("");
            m_nType = 0;
            m_nMaxLevel = 0;
            m_strBaseAttr = ("");
            m_strAddAttr = ("");
            m_nBest = 0;
            m_strBestIcon = ("");
            m_nFragID = 0;
            m_strResetItem = ("");
            m_strMainAttrPool = ("");
            m_nSecAttrCnt = 0;
            m_strSecAttrPool = ("");
            m_nSuitId = 0;
            
        }
    		
            public int	m_nItemID;	//ID
            public string m_strName;	//神通名称
            public string m_strDesc;	//神通描述
            public int	m_nType;	//调整神通类型已修改为职业对应
            public int	m_nMaxLevel;	//神通最大等级
            public string m_strBaseAttr;	//神通基础属性数据描述
            public string m_strAddAttr;	//神通升级增加属性数据描述
            public int	m_nBest;	//神通是否上阵
            public string m_strBestIcon;	//神通上阵显示图标
            public int	m_nFragID;	//神通碎片ID
            public string m_strResetItem;	//神通重置后返回道具
            public string m_strMainAttrPool;	//神通主属性池
            public int	m_nSecAttrCnt;	//神通副属性个数
            public string m_strSecAttrPool;	//神通副属性池
            public int	m_nSuitId;	//神通所属套装ID
    		
    		
        /// <summary>
        /// Reads each field in exactly Serialize's order. Ints come from BinaryReader as 4-byte
        /// little-endian values and strings from DataUtil. Inserting, removing or reordering a
        /// field on one side alone misreads every field after it.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
        	m_nItemID	= br.ReadInt32();
            m_strName	= GameData.DataUtil.ReadString(br);
            m_strDesc	= GameData.DataUtil.ReadString(br);
        	m_nType	= br.ReadInt32();
        	m_nMaxLevel	= br.ReadInt32();
            m_strBaseAttr	= GameData.DataUtil.ReadString(br);
            m_strAddAttr	= GameData.DataUtil.ReadString(br);
        	m_nBest	= br.ReadInt32();
            m_strBestIcon	= GameData.DataUtil.ReadString(br);
        	m_nFragID	= br.ReadInt32();
            m_strResetItem	= GameData.DataUtil.ReadString(br);
            m_strMainAttrPool	= GameData.DataUtil.ReadString(br);
        	m_nSecAttrCnt	= br.ReadInt32();
            m_strSecAttrPool	= GameData.DataUtil.ReadString(br);
        	m_nSuitId	= br.ReadInt32();
        }
        /// <summary>
        /// The field order must mirror Deserialize. Each int goes out through BinaryWriter as four
        /// bytes, and each string through DataUtil.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(	m_nItemID	);
            GameData.DataUtil.Write(bw,	m_strName	);
            GameData.DataUtil.Write(bw,	m_strDesc	);
            bw.Write(	m_nType	);
            bw.Write(	m_nMaxLevel	);
            GameData.DataUtil.Write(bw,	m_strBaseAttr	);
            GameData.DataUtil.Write(bw,	m_strAddAttr	);
            bw.Write(	m_nBest	);
            GameData.DataUtil.Write(bw,	m_strBestIcon	);
            bw.Write(	m_nFragID	);
            GameData.DataUtil.Write(bw,	m_strResetItem	);
            GameData.DataUtil.Write(bw,	m_strMainAttrPool	);
            bw.Write(	m_nSecAttrCnt	);
            GameData.DataUtil.Write(bw,	m_strSecAttrPool	);
            bw.Write(	m_nSuitId	);
        }
        
    }

}
