/*
 * Holds one row of the delegate-task table and moves it to and from a binary stream. Serialize
 * writes the nine fields in exactly the order Deserialize reads them, so the two methods must
 * change together.
 */
using System;
using System.IO;
using GameData;
namespace Tableload
{
    // table columns' data struct
    [Serializable]
    public class StrucCTblDelegateTask// 配置数据结构
    {		
        public int	m_nCopyID;	// CopyID 
        public string	m_strFirstPrize;	// 一等奖 
        public string	m_strSecondPrize;	// 二等奖 
        public string	m_strThirdPrize;	// 三等奖 
        public int	m_nMaxBuddyCnt;	// 搭档人数上限 
        public int	m_nSpecialBuddyId;	// 招募兔英雄ID 
        public int	m_nRatio;	// 出现概率 
        public string	m_strTime;	// 委派任务时间 
        public int	m_nExtraPrize;	// 额外奖励 
        /// <summary>
        /// Starts numbers at 0 and strings at empty, so a row that is never deserialized still has
        /// no null string fields.
        /// </summary>
        public StrucCTblDelegateTask()
        {
            m_nCopyID = 0;
            m_strFirstPrize = "";
            m_strSecondPrize = "";
            m_strThirdPrize = "";
            m_nMaxBuddyCnt = 0;
            m_nSpecialBuddyId = 0;
            m_nRatio = 0;
            m_strTime = "";
            m_nExtraPrize = 0;
        }

        /// <summary>
        /// The stream carries no field names or count, so a stream written with a field added,
        /// removed or moved shifts every later read.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nCopyID = br.ReadInt32();
            m_strFirstPrize = DataUtil.ReadString(br);
            m_strSecondPrize = DataUtil.ReadString(br);
            m_strThirdPrize = DataUtil.ReadString(br);
            m_nMaxBuddyCnt = br.ReadInt32();
            m_nSpecialBuddyId = br.ReadInt32();
            m_nRatio = br.ReadInt32();
            m_strTime = DataUtil.ReadString(br);
            m_nExtraPrize = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nCopyID);
            DataUtil.Write(bw, m_strFirstPrize);
            DataUtil.Write(bw, m_strSecondPrize);
            DataUtil.Write(bw, m_strThirdPrize);
            bw.Write(m_nMaxBuddyCnt);
            bw.Write(m_nSpecialBuddyId);
            bw.Write(m_nRatio);
            DataUtil.Write(bw, m_strTime);
            bw.Write(m_nExtraPrize);
        }
    }
}
