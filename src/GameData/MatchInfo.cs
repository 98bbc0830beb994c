/*
 * Holds one match table row. UpdataData copies each field from a StrucCTblMatch and strips every
 * double quote from the condition text.
 */
using System;
using Tableload;

namespace GameData
{    
    public class MatchInfo
    {
        public int m_nMatchId;      // matchid
		public int m_nCopyId;       // 副本id
		public int m_nType;         // 类型
		public int m_nPriority;     // 优先级
		public int m_nMin;          // 人数下限
		public int m_nMax;          // 人数上限
		public int m_nLevel;        // 难度
		public int m_nSubtype;      // 子类型
        public string m_sCondition; // 条件

        public void UpdataData(StrucCTblMatch value)
        {
            m_nMatchId = value.m_nMatchId;
            m_nCopyId = value.m_nCopyId;
            m_nType = value.m_nType;
            m_nPriority = value.m_nPriority;
            m_nMin = value.m_nMin;
            m_nMax = value.m_nMax;
            m_nLevel = value.m_nLevel;
            m_nSubtype = value.m_nSubtype;
            // Removes every double quote, so a stored text of "30" (with the quotes) becomes 30
            // before GetMatchLimitTime parses it.
            m_sCondition =  value.m_strCondition.Replace("\"", "");
        }
    }
}
