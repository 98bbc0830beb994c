/*
 * Builds a dictionary of MatchInfo from the match table and answers queries by match ID or by
 * scanning for field values. The scans return the first match in dictionary enumeration order,
 * which Dictionary does not define, so table rows that share the searched fields may give any of
 * them. Misses return 0, null or the GlobleDefine invalid constants.
 */
using System;
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    public class MatchModuleData : StaticData
    {
        // key == parameter key 
        private Dictionary<int, MatchInfo> m_dicMatch;
        /// <summary>
        /// Exposes the live dictionary itself, not a copy.
        /// </summary>
        public Dictionary<int, MatchInfo> dicMatch { get { return m_dicMatch; } }

        public override bool Initialize()
        {
            m_dicMatch = new Dictionary<int, MatchInfo>();

            initMatchTbl();

            return base.Initialize();
        }

        /// <summary>
        /// Public, but running it after Initialize dereferences the nulled g_oTblMatch.
        /// </summary>
        public void initMatchTbl()
        {
			var tbl=tablemgr.Instance.g_oTblMatch.m_hTblMatch;
			var iter = tablemgr.Instance.g_oTblMatch.m_hTblMatch.GetEnumerator();
			while (iter.MoveNext()) {
                var key = iter.Current.Key;
                var info = iter.Current.Value;
                // Keyed by the table's key, not by the row's m_nMatchId. A repeated key keeps the
                // first row and skips later ones.
                if (!m_dicMatch.ContainsKey(key))
                {
                    var m = new MatchInfo();
                    m.UpdataData(info);
                    m_dicMatch.Add(key, m);
                }
			}
			tablemgr.Instance.g_oTblMatch = null;
		}

        public int GetMaxByMatchID(int matchid)
        {
            if (m_dicMatch.ContainsKey(matchid))
            {
                return m_dicMatch[matchid].m_nMax;
            }
            else
            {
                return 0;
            }
        }

        public int GetTypeByMatchId(int matchid)
        {
            if (m_dicMatch.ContainsKey(matchid))
            {
                return m_dicMatch[matchid].m_nType;
            }
            else
            {
                return GlobleDefine.MATCHTYPE_INVALID;
            }
        }

        public int GetSubTypeByMatchId(int matchid)
        {
            if (m_dicMatch.ContainsKey(matchid))
            {
                return m_dicMatch[matchid].m_nSubtype;
            }
            else
            {
                return GlobleDefine.MATCHSUBTYPE_INVALID;
            }
        }


        /// <summary>
        /// Returns the first match on copy, level and type together, or 0 when none exists.
        /// </summary>
        public int CalculateMatchId(int nCopyId, int nLevel, int nMatchType)
        {
            foreach (MatchInfo info in m_dicMatch.Values)
            {
                if (info.m_nCopyId == nCopyId && info.m_nLevel == nLevel && info.m_nType == nMatchType)
                {
                    return info.m_nMatchId;
                }
            }
            return 0;
        }
        /// <summary>
        /// Returns the first match on type alone, ignoring copy and level.
        /// </summary>
        public int GetPVPMatchId(int nMatchType )
        {

            foreach (MatchInfo info in m_dicMatch.Values)
            {
                if (info.m_nType == nMatchType)
                {
                    return info.m_nMatchId;
                }
            }
            return 0;
        }

        public MatchInfo GetKofPkCopyInfo()
        {
            foreach (MatchInfo info in m_dicMatch.Values)
            {
                if (info.m_nType == 1 && info.m_nSubtype == 2)
                {
                    return info;
                }
            }
            return null;
        }

        public MatchInfo GetPracticeGameCopyInfo()
        {
            foreach (MatchInfo info in m_dicMatch.Values)
            {
                if (info.m_nType == 3 && info.m_nSubtype == 4)
                    return info;
            }
            return null;
        }

        public MatchInfo GetSecretGameCopyInfo( int matchID )
        {
            if( m_dicMatch.ContainsKey( matchID ))
            {
                return m_dicMatch[matchID];
            }

            return null;
        }

        public MatchInfo GetMatchInfoByType(int matchType)
        {
            foreach (MatchInfo info in m_dicMatch.Values)
            {
                if (info.m_nType == matchType)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Both outputs are 0 for an unknown match ID.
        /// </summary>
        public void GetCopyIDByMatchID(int matchid, out int m_copyID, out int m_level)
        {
            if (m_dicMatch.ContainsKey(matchid))
            {
                m_level = m_dicMatch[matchid].m_nLevel;
                m_copyID = m_dicMatch[matchid].m_nCopyId;
            }
            else
            {
                m_level = 0;
                m_copyID = 0;
            }
        }

        /// <summary>
        /// Splits the condition on '|', then splits each segment on ',' and adds up the integer
        /// parsed from each segment's final part. For example, "a,30|b,c,45" gives 75. An unknown
        /// match ID gives 0. An empty condition gives one empty segment, and Convert.ToInt32 throws
        /// FormatException on it, as it does on any non-numeric final part.
        /// </summary>
        public int GetMatchLimitTime(int matchid)
        {
            int timeLimit =0;
            if (m_dicMatch.ContainsKey(matchid))
            {
                string str = m_dicMatch[matchid].m_sCondition;
                string[] datas = str.Split('|');

                if (datas.Length == 0) return timeLimit;

                foreach (var item in datas)
                {
                    string[] infos = item.Split(',');
                    int tempValue = Convert.ToInt32(infos[infos.Length - 1]);     //取最后一个为时间的值
                    timeLimit += tempValue;
                }
            }
            return timeLimit;
        }
    }
}
