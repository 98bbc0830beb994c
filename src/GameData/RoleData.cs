/*
 * Read-only lookups over the tables loaded into tablemgr.Instance: skill development costs, buddy
 * star and tier rows, breakthrough rows and states, LiLian rows and items. Most methods first
 * check ContainsKey on a table keyed by quality, state or id. They then scan the list stored under
 * that key in list order and return the first matching row, or null (an empty string, empty list
 * or zero count in a few cases) when nothing matches. Star tier methods treat rows with
 * m_nShowBigStar above zero as tier boundaries. Attribute strings are parsed as '|'-separated
 * entries of ';'-separated integer fields.
 */
using System;
using System.Collections.Generic;
using Tableload;
using LitJson;


namespace GameData
{
    public class RoleData : StaticData
    {
        /// <summary>
        /// 获取技能开发消耗
        /// </summary>
        /// <param name="developID"></param>
        /// <param name="level"></param>
        /// <returns>WE[2;10;0|0;1;1|50001;18496|ST2;10000;70]</returns>
        public string GetDevelopConsume(int developID, int level)
        {
            // Returns m_strSConsume of the first row for developID whose m_nLevel equals level. An
            // unknown developID or level gives an empty string, not null.
            if (tablemgr.Instance.g_oTblSkillDevelop.m_hTblSkillDevelop.ContainsKey(developID))
            {
                List<StrucCTblSkillDevelop> lisLevel = tablemgr.Instance.g_oTblSkillDevelop.m_hTblSkillDevelop[developID];
                for (int i = 0; i < lisLevel.Count; i++)
                {
                    if (lisLevel[i].m_nLevel == level)
                        return lisLevel[i].m_strSConsume;
                }
            }
            return "";
        }

        /// <summary>
        /// 获取伯乐升星属性
        /// </summary>
        /// <param name="quality"></param>
        /// <returns></returns>
        public List<StrucCTblBuddyStar> GetBuddyStarsList(int quality)
        {
            if (tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar.ContainsKey(quality))
            {
                // Hands back the table's own list rather than a copy, so a caller that adds,
                // removes or reorders entries changes what every later lookup for this quality
                // sees.
                return tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar[quality];
            }

            return null;
        }

        public StrucCTblBuddyStar GetBuddyStarAttr(int star, int quality = 1)
        {
            // Quality defaults to 1. The first row in that quality's list whose m_nStar equals
            // star wins; an unknown quality or star gives null.
            if (tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar.ContainsKey(quality))
            {
                List<StrucCTblBuddyStar> list = tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar[quality];
                foreach (StrucCTblBuddyStar stru in list)
                {
                    if (stru.m_nStar == star)
                        return stru;
                }
            }

            return null;
        }

        /// <summary>
        /// 获取属性攻击力和防御力
        /// </summary>
        /// <param name="strAttrValue">pr;10000;0|cr;10000;0</param>
        /// <returns></returns>
        public int[] GetAttrValue(string strAttrValue, int index)
        {
            int[] values = new int[2];
            // Each '|'-separated entry is one pair, and only the entry at position index is split
            // on ';' and its first two fields parsed, so "3;100|5;200" with index 1 gives {5,
            // 200}. An entry with fewer than two fields yields {0, 0}, and an index at or past the
            // entry count yields null.
            string[] parts = strAttrValue.Split('|');
            for (int i = 0; i < parts.Length; i++)
            {
                if (i == index)
                {
                    string[] fields = parts[i].Split(';');
                    if (fields.Length > 1)
                    {
                        values[0] = int.Parse(fields[0]);
                        values[1] = int.Parse(fields[1]);
                    }
                    return values;
                }
            }
            return null;
        }

        public StrucCTblItem GetItem(int itemID)
        {
            StrucCTblItem stru;
            // TryGetValue does a single lookup and gives null for an unknown itemID instead of
            // throwing.
            if (tablemgr.Instance.g_oTblItem.m_hTblItem.TryGetValue(itemID, out stru))
                return stru;
            else
                return null;
        }

        /// <summary>
        /// 获取伯乐天赋
        /// </summary>
        /// <param name="talentList"></param>
        /// <returns></returns>
        public List<BuddyTalenTpl> GetBuddyTalent(List<int> talentList)
        {
            List<BuddyTalenTpl> list = new List<BuddyTalenTpl>();
            // Produces one entry per id in talentList, in the same order, each resolved through
            // DataLayer.Instance.buddyStartData.
            for (int i = 0; i < talentList.Count; i++)
            {
                list.Add(DataLayer.Instance.buddyStartData.GetBuddyTalenTpl(talentList[i]));
            }

            return list;
        }

        /// <summary>
        /// 获取当是第几阶
        /// </summary>
        /// <param name="curStars"></param>
        /// <param name="quality"></param>
        /// <returns></returns>
        public int GetCurIndexStar(int curStars, int quality = 1)
        {
            int i = 0;
            if (tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar.ContainsKey(quality))
            {
                List<StrucCTblBuddyStar> list = tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar[quality];
                foreach (StrucCTblBuddyStar star in list)
                {
                    // Counts the tier boundary rows already reached. With boundaries at stars 0, 5
                    // and 10 and curStars 7, rows 0 and 5 count, giving 2. An unknown quality
                    // gives 0.
                    if (star.m_nShowBigStar > 0 && star.m_nStar <= curStars)
                        i++;
                }
            }

            return i;
        }

        /// <summary>
        /// 根据阶，获取小星星
        /// </summary>
        /// <param name="bigIndex"></param>
        /// <param name="quality"></param>
        /// <returns></returns>
        public int GetstarsIndex(int bigIndex, int _stars, int quality = 1)
        {
            // Starts at _stars so that, when no boundary row lies at or below _stars, the whole
            // star count is returned.
            int i = _stars;
            if (tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar.ContainsKey(quality))
            {
                List<StrucCTblBuddyStar> list = tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar[quality];
                foreach (StrucCTblBuddyStar star in list)
                {
                    // Each qualifying boundary overwrites i, so the last one in list order
                    // decides. With boundaries at 5 and 10 and _stars 12, the result is 12 - 10 =
                    // 2 stars within the current tier. For a list in ascending star order, this is
                    // the highest boundary reached.
                    if (star.m_nStar <= _stars && star.m_nShowBigStar > 0)
                        i = _stars - star.m_nStar;
                }
            }

            return i;
        }

        /// <summary>
        /// 按阶返回  阶数/星级
        /// </summary>
        /// <param name="quality"></param>
        /// <returns></returns>
        public Dictionary<int, int> GetStarByStarIndex(int quality)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            // Tiers are numbered from 1 in list order, and only boundary rows take a number:
            // boundary rows at stars 0, 5 and 10 give {1:0, 2:5, 3:10}. An unknown quality gives
            // an empty dictionary.
            int index = 1;
            if (tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar.ContainsKey(quality))
            {
                List<StrucCTblBuddyStar> list = tablemgr.Instance.g_oTblBuddyStar.m_hTblBuddyStar[quality];
                foreach (StrucCTblBuddyStar star in list)
                {
                    if (star.m_nShowBigStar > 0)
                    {
                        dic.Add(index, star.m_nStar);
                        index++;
                    }
                }
            }

            return dic;
        }

        public List<StrucCTblBuddyBreakthrough> GetStrucCTblBuddyBreakthroughs(int quality)
        {
            if (tablemgr.Instance.g_oTblBuddyBreakthrough.m_hTblBuddyBreakthrough.ContainsKey(quality))
            {
                List<StrucCTblBuddyBreakthrough> list = tablemgr.Instance.g_oTblBuddyBreakthrough.Get(quality);
                if (list == null)
                    return null;
                // A new list is built so that the filtering leaves the table's own list untouched.
                List<StrucCTblBuddyBreakthrough> results = new List<StrucCTblBuddyBreakthrough>();
                //不包含突破等级为0
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].m_nBreakthroughLevel != 0)
                        results.Add(list[i]);
                }
                return results;
            }

            return null;
        }

        public StrucCTblBuddyBreakthrough GetStrucCTblBuddyBreakthrough(int quality, int level)
        {
            if (tablemgr.Instance.g_oTblBuddyBreakthrough.m_hTblBuddyBreakthrough.ContainsKey(quality))
            {
                List<StrucCTblBuddyBreakthrough> list = tablemgr.Instance.g_oTblBuddyBreakthrough.m_hTblBuddyBreakthrough[quality];

                for (int i = 0; i < list.Count; i++)
                {
                    // Returns the first row in the quality's list at the given breakthrough level.
                    // An unknown quality or level gives null.
                    if (list[i].m_nBreakthroughLevel == level)
                        return list[i];
                }

            }

            return null;
        }

        public StrucCTblBuddyBreakState GetTblBuddyBreakState(int state)
        {
            if (tablemgr.Instance.g_oTblBuddyBreakState.m_hTblBuddyBreakState.ContainsKey(state))
                return tablemgr.Instance.g_oTblBuddyBreakState.m_hTblBuddyBreakState[state];

            return null;

        }
        public List<StrucCTblBuddyLiLian> GetStrucTblLilianList(int state,int buddyid=1)
        {
            List<StrucCTblBuddyLiLian> list = new List<StrucCTblBuddyLiLian>();
            // An id with no LiLian rows falls back to the rows of buddy 1. The result stays empty
            // only if buddy 1 is also absent.
            if (!tablemgr.Instance.g_oTblBuddyLiLian.m_hTblBuddyLiLian.ContainsKey(buddyid))
                buddyid = 1;
            if (tablemgr.Instance.g_oTblBuddyLiLian.m_hTblBuddyLiLian.ContainsKey(buddyid))
            {
                List<StrucCTblBuddyLiLian> lilianList = tablemgr.Instance.g_oTblBuddyLiLian.m_hTblBuddyLiLian[buddyid];
                for (int i = 0; i < lilianList.Count; i++)
                {
                    if (lilianList[i].m_nState == state)
                        list.Add(lilianList[i]);
                }
            }

            // Never null: no match gives an empty list.
            return list;

        }

        public StrucCTblBuddyLiLian GetStrucCTblBuddyLiLianInfo(int id, int buddyid = 1)
        {
            // Uses the same fallback to buddy 1 as GetStrucTblLilianList, but here the row is
            // matched by m_nID rather than by state.
            if (!tablemgr.Instance.g_oTblBuddyLiLian.m_hTblBuddyLiLian.ContainsKey(buddyid))
                buddyid = 1;
            if (tablemgr.Instance.g_oTblBuddyLiLian.m_hTblBuddyLiLian.ContainsKey(buddyid))
            {
                List<StrucCTblBuddyLiLian> lilianList = tablemgr.Instance.g_oTblBuddyLiLian.m_hTblBuddyLiLian[buddyid];
                for (int i = 0; i < lilianList.Count; i++)
                {
                    if (id == lilianList[i].m_nID)
                        return lilianList[i];
                }
            }

            return null;
        }

        public List<StrucCTblBuddyBreakState> GetBuddyBreakStateList()
        {
            List<StrucCTblBuddyBreakState> list = new List<StrucCTblBuddyBreakState>();
            // Copies every break-state row into a fresh list, in the dictionary's enumeration
            // order rather than sorted by key, and disposes the enumerator after the loop.
            var em = tablemgr.Instance.g_oTblBuddyBreakState.m_hTblBuddyBreakState.GetEnumerator();
            while (em.MoveNext())
            {
                list.Add(em.Current.Value);
            }
            em.Dispose();

            return list;
        }

        public int GetBitInt64(int number, int index)
        {
            // index is 1-based, so index 1 reads the lowest bit. For number 6 (binary 110), index
            // 1 gives 0 and indexes 2 and 3 give 1.
            index--;
            return (number >> index) & 1;
        }

        public Dictionary<int, int> GetAccAttribute(int state, int index)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            // For each row of state at breakthrough level index, m_strAttr such as "1;50|2;80"
            // becomes {1:50, 2:80}. Entries with fewer than two fields are skipped. A repeated
            // attribute id keeps its last value, also across several matching rows.
            if (tablemgr.Instance.g_oTblBuddyBreakthrough.m_hTblBuddyBreakthrough.ContainsKey(state))
            {
                List<StrucCTblBuddyBreakthrough> regionList = tablemgr.Instance.g_oTblBuddyBreakthrough.m_hTblBuddyBreakthrough[state];
                for (int i = 0; i < regionList.Count; i++)
                {
                    if (regionList[i].m_nBreakthroughLevel == index)
                    {
                        string[] parts = regionList[i].m_strAttr.Split('|');
                        for (int j = 0; j < parts.Length; j++)
                        {
                            string[] fields = parts[j].Split(';');
                            if (fields.Length > 1)
                            {
                                int attID = int.Parse(fields[0]);
                                int attNuber = int.Parse(fields[1]);
                                dic[attID] = attNuber;
                            }
                        }
                    }
                }
            }
            return dic;
        }

        public Dictionary<int, int> GetLilianAttribute(int state, int index)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            return dic;
        }
    }
}
