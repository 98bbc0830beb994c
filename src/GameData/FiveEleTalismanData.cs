/*
 * Answers questions about the five-element talisman tables: the maximum study, level and star
 * values, and single rows picked by element and level or star. The FiveElements value is cast to
 * int to key the level and star tables, and missing data yields 0 or null instead of throwing.
 */
using Tableload;
using System.Collections.Generic;

namespace GameData
{
    public class FiveEleTalismanData:StaticData
    {
        /// <summary>
        /// 天书学习的最大精炼等级
        /// </summary>
        public int GetTalismanMaxStudy()
        {
            if (tablemgr.Instance.g_oTblMasterWuXingLuStudy.m_hTblMasterWuXingLuStudy!=null)
            {
                // The maximum equals the number of study rows.
                return tablemgr.Instance.g_oTblMasterWuXingLuStudy.m_hTblMasterWuXingLuStudy.Count;
            }
            return 0;
        }
        /// <summary>
        /// 天书的最大等级
        /// </summary>
        public int GetTalismanMaxLevel(FiveElements _ele)
        {
            // The maximum level is the number of level rows for the element.
            List<StrucCTblMasterWuXingLuLevel> list= tablemgr.Instance.g_oTblMasterWuXingLuLevel.Get((int)_ele);
            if (list==null)
            {
                return 0;
            }
            else
                return list.Count;
        }
        /// <summary>
        /// 天书的最大星级 
        /// </summary>
        public int GetTalismanMaxStar(FiveElements _ele)
        {
            var list= tablemgr.Instance.g_oTblMasterWuXingLuStar.Get((int)_ele);
            if (list==null)
            {
                return 0;
            }
            // One less than the number of star rows, so 6 rows give 5.
            return list.Count - 1;
        }

        public List<StrucCTblMasterWuXingLuStar> GetTalismanStar(FiveElements _ele)
        {
            return tablemgr.Instance.g_oTblMasterWuXingLuStar.Get((int)_ele);
        }

        public List<StrucCTblMasterWuXingLuLevel> GetTalismanLevel(FiveElements _ele)
        {
            return tablemgr.Instance.g_oTblMasterWuXingLuLevel.Get((int)_ele);
        }


        public StrucCTblMasterWuXingLuStar GetWuxingStarInfo(FiveElements _ele,int star)
        {
            var infos =  tablemgr.Instance.g_oTblMasterWuXingLuStar.Get((int)_ele);
            if (infos==null)
            {
                return null;
            }
            // Returns the first row whose m_nStar matches, or null if none does.
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].m_nStar == star)
                    return infos[i];
            }
            return null;
            
        }

        public StrucCTblMasterWuXingLuLevel GetWuxingLevelInfo(FiveElements _ele, int level)
        {
            var infos = tablemgr.Instance.g_oTblMasterWuXingLuLevel.Get((int)_ele);
            if (infos == null)
            {
                return null;
            }
            // Same search, matching on m_nLevel.
            for (int i = 0; i < infos.Count; i++)
            {
                if (infos[i].m_nLevel == level)
                    return infos[i];
            }
            return null;
        }

        public StrucCTblMasterWuXingLuStudy GetWuxingStudyInfo( int star)
        {
          // The study table is keyed directly by the star argument.
          return tablemgr.Instance.g_oTblMasterWuXingLuStudy.Get(star);
        }

    }
}
