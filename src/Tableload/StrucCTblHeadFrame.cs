/*
 * Holds one head-frame row with a binary Serialize/Deserialize pair; the field order must match on
 * both sides, because the stream holds the values in sequence with no names.
 */
using System;
using System.IO;


namespace Tableload
{
	[System.Serializable]
	public class StrucCTblHeadFrame
	{
        /// <summary>
        /// New rows start with zeros and an empty m_strAttr.
        /// </summary>
        public StrucCTblHeadFrame()
		{
			m_nHeadFrameId = 0;
			m_nHeadFrameTime = 0;
			m_strAttr = "";
			m_nUnlockItem = 0;
			m_nConditionType = 0;
			m_nConditionValue = 0;
		}

        /// <summary>
        /// Integers are read as 4-byte values and the string through DataUtil, in the order
        /// Serialize writes them.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
			m_nHeadFrameId = br.ReadInt32();
			m_nHeadFrameTime = br.ReadInt32();
			m_strAttr = GameData.DataUtil.ReadString(br);
			m_nUnlockItem = br.ReadInt32();
			m_nConditionType = br.ReadInt32();
			m_nConditionValue = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
			bw.Write(m_nHeadFrameId);
			bw.Write(m_nHeadFrameTime);
			GameData.DataUtil.Write(bw, m_strAttr);
			bw.Write(m_nUnlockItem);
			bw.Write(m_nConditionType);
			bw.Write(m_nConditionValue);
        }
        
        /// 头像框Id
        public int m_nHeadFrameId;
        
        /// 头像持续时间/s
        public int m_nHeadFrameTime;
        
        /// 属性加成
        public string m_strAttr;
        
        /// 解锁需求道具
        public int m_nUnlockItem;
        
        /// 条件类型
        public int m_nConditionType;
        
        /// 条件值
        public int m_nConditionValue;
	}	
}
