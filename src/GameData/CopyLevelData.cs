/*
 * Reads the copy-level tables held by tablemgr. Initialize first collects every copy ID into
 * levelCopyIDList and then parses each row's challenge-limit string into CopylimitTemplate
 * objects, which go to DataLayer.Instance.copyLimitData. The lookup methods after that read the
 * tables directly on each call, using a linear scan over the rows of one copy ID and matching on
 * difficulty level or template ID. They do not cache anything.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using GFramework;
using Tableload;
using protocol;

namespace GameData
{
    public class CopyLevelData : StaticData
    {
       
        public override bool Initialize()
        {
            // Runs the two passes in order and always reports success. A failure in the limit
            // parsing shows up as an exception, not as a false return.
            InitLevelCopyIDList();
            InitCopyLimit();
            return true;
        }

        //CopyIdList存储由表格初始化局内动态ID表
        public void InitLevelCopyIDList()
        {
            // The list is cleared first, so calling this again rebuilds the list instead of adding
            // a second copy of every ID. The IDs follow the dictionary's enumeration order.
            levelCopyIDList.Clear();
            Dictionary<int, List<StrucCTblCopyLevelInfo>>.Enumerator iter = tablemgr.Instance.g_oTblCopyLevelInfo.m_hTblCopyLevelInfo.GetEnumerator();
            while (iter.MoveNext())
            {
                levelCopyIDList.Add(iter.Current.Key);
            }
        }

        /// <summary>
        /// Each limit string holds entries joined by '|', and each entry is
        /// "type;param[;desc[;dialog]]". For example, "1;30|2;5;tip" yields two templates for the
        /// row's copy ID: type 1 with param 30, and type 2 with param 5 and slimitDesc "tip". Rows
        /// whose string is "0" or empty add nothing.
        /// </summary>
        public void InitCopyLimit()
        {
            Dictionary<int, List<StrucCTblCopyLevelInfo>>.Enumerator iter = tablemgr.Instance.g_oTblCopyLevelInfo.m_hTblCopyLevelInfo.GetEnumerator();
            while (iter.MoveNext())
            {
                foreach (StrucCTblCopyLevelInfo value  in iter.Current.Value)
                {
             
                    if (value.m_strcopylimit != "0" && value.m_strcopylimit != "")
                    {
                        string strStage = value.m_strcopylimit;
                        string[] strStageList = strStage.Split('|');
                        //循环添加挑战限制
                        for (int j = 0, jLen = strStageList.Length; j < jLen; j++)
                        {
                            string[] strLimit = strStageList[j].Split(';');

                            int strLimitLen = strLimit.Length;
                            CopylimitTemplate limitTemplate = new CopylimitTemplate();
                            limitTemplate.nCopyId = value.m_nCopyID;
                            // Field 1 is read before field 0 is checked, so an entry with fewer
                            // than two ';' parts throws IndexOutOfRangeException. A part that is
                            // not an integer throws FormatException from int.Parse.
                            limitTemplate.nlimitParam = int.Parse(strLimit[1]);
                            limitTemplate.nlimitType = int.Parse(strLimit[0]);
                            // Both descriptions default to an empty string, so later readers never
                            // get null when the optional third or fourth field is absent.
                            limitTemplate.slimitDesc = "";
                            limitTemplate.sDialogDesc = "";

                            if (strLimitLen >= 3)
                                limitTemplate.slimitDesc = strLimit[2];

                            if (strLimitLen >= 4)
                                limitTemplate.sDialogDesc = strLimit[3];

                             DataLayer.Instance.copyLimitData.AddDiffCopyLimitTemp(limitTemplate);

                        }
                    }
                }

            }

        }

        /// <summary>
        /// 获取建议战力值
        /// </summary>
        /// <param name="copyID"></param>
        /// <param name="copyLevel"></param>
        /// <returns></returns>
        public StrucCTblCopyLevelInfo GetSuggestionFight(int copyID, int copyLevel)
        {
            // Returns the first row of copyID whose m_nCopyLevel equals copyLevel. It returns null
            // when the ID is unknown or no row has that level.
            if (tablemgr.Instance.g_oTblCopyLevelInfo.m_hTblCopyLevelInfo.ContainsKey(copyID))
            {
                List<StrucCTblCopyLevelInfo> listInfo = tablemgr.Instance.g_oTblCopyLevelInfo.m_hTblCopyLevelInfo[copyID];
                for (int i = 0; i < listInfo.Count; i++)
                {
                    if (listInfo[i].m_nCopyLevel == copyLevel)
                        return listInfo[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 通过副本ID和难度获取评星
        /// </summary>
        /// <param name="copyID"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public int GetFightScoreByCopyIdandLevel(int copyID, int level)
        {
            // Same search as GetSuggestionFight, but it returns only m_nFightScore. It gives 0
            // when nothing matches, which a caller cannot tell apart from a real score of 0.
            if (tablemgr.Instance.g_oTblCopyLevelInfo.m_hTblCopyLevelInfo.ContainsKey(copyID))
            {
                List<StrucCTblCopyLevelInfo> listInfo = tablemgr.Instance.g_oTblCopyLevelInfo.m_hTblCopyLevelInfo[copyID];
                for (int i = 0; i < listInfo.Count; i++)
                {
                    if (listInfo[i].m_nCopyLevel == level)
                        return listInfo[i].m_nFightScore;
                }
            }
            return 0;
        }

        /// <summary>
        /// 通过副本ID和难度获取是否在主菜单显示
        /// </summary>
        /// <param name="copyID"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public string GetVisibleByCopyIdandLevel(int copyID, int level)
        {
            string strValue = null;
            // The loop has no break, so when several rows share the level, the last one's
            // m_strVisible wins. The result stays null when nothing matches.
            if (tablemgr.Instance.g_oTblCopyLevelInfo.m_hTblCopyLevelInfo.ContainsKey(copyID))
            {
                List<StrucCTblCopyLevelInfo> listInfo = tablemgr.Instance.g_oTblCopyLevelInfo.m_hTblCopyLevelInfo[copyID];
                for (int i = 0; i < listInfo.Count; i++)
                {
                    if (listInfo[i].m_nCopyLevel == level)
                        strValue = listInfo[i].m_strVisible;
                }
            }
            return strValue;
        }

        public StrucCTblCopyLevel GetCopyLevel(int level)
        {
            // Looks the level up directly in the single-row CopyLevel table and returns null for
            // an unknown key.
            if (tablemgr.Instance.g_oTblCopyLevel.m_hTblCopyLevel.ContainsKey(level))
            {
                return tablemgr.Instance.g_oTblCopyLevel.m_hTblCopyLevel[level];
            }
            return null;
        }

        public StrucCTblCopyLevelReplace GetCopyReplace(int index, int buddyid)
        {
            // Within the rows stored under index, returns the first one whose m_nTemplateID equals
            // buddyid, or null.
            if (tablemgr.Instance.g_oTblCopyLevelReplace.m_hTblCopyLevelReplace.ContainsKey(index))
            {
                List<StrucCTblCopyLevelReplace> listInfo = tablemgr.Instance.g_oTblCopyLevelReplace.m_hTblCopyLevelReplace[index];
                for (int i = 0; i < listInfo.Count; i++)
                {
                    if (listInfo[i].m_nTemplateID == buddyid)
                    {
                        return listInfo[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Filled only by InitLevelCopyIDList. It stays empty until Initialize has run.
        /// </summary>
        public List<int> levelCopyIDList = new List<int>();
    }
}
