/*
 * Reads the collection tables from the tablemgr singleton and turns rows into lists and attribute
 * maps for the level, ties, buddy and relic collections. Attribute strings in the level table are
 * '|'-separated entries of the form 'id;value', and entries with fewer than two parts are skipped.
 * The class keeps no state, so every call reads the tables again.
 */
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    /// <summary>
    /// 图鉴数据对象
    /// </summary>
    public class CollectionData : StaticData
    {

        #region 等级加成图鉴
        /// <summary>
        /// 获取激活属性
        /// </summary>
        public List<AttrID> GetCollectionLevelAttrList()
        {
            List<AttrID> list = new List<AttrID>();
            // Only the level 1 row is read, and it alone decides which attribute IDs are listed;
            // for example, "101;50|102;30" yields [101, 102].
            if (tablemgr.Instance.g_oTblCollectionLevel.m_hTblCollectionLevel.Count > 0)
            {
                string[] attrs = tablemgr.Instance.g_oTblCollectionLevel.Get(1).m_strAttr.Split('|');
                for (int i = 0; i < attrs.Length; i++)
                {
                    string[] attr = attrs[i].Split(';');
                    if (attr.Length > 1)
                    {
                        // Values are ignored here; int.Parse throws FormatException if the ID part
                        // is not a number.
                        AttrID attrID = (AttrID)int.Parse(attr[0]);
                        list.Add(attrID);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        public Dictionary<int, int> GetCollectionLevelAttr(int level = 0)
        {
            // Returns the attributes of a single level, or an empty map when no row exists for it;
            // the default level 0 is looked up like any other key.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            if (tablemgr.Instance.g_oTblCollectionLevel.Get(level) != null)
            {
                string[] attrs = tablemgr.Instance.g_oTblCollectionLevel.Get(level).m_strAttr.Split('|');
                for (int i = 0; i < attrs.Length; i++)
                {
                    string[] attr = attrs[i].Split(';');
                    if (attr.Length > 1)
                    {
                        int attrID = int.Parse(attr[0]);
                        int attrValue = int.Parse(attr[1]);
                        // Repeated IDs within one row are summed, so "1;10|1;5|2;3" gives {1: 15,
                        // 2: 3}.
                        if (!dic.ContainsKey(attrID))
                        {
                            dic.Add(attrID, attrValue);
                        }
                        else
                            dic[attrID] += attrValue;
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Sums the attributes of levels 1 through level, skipping levels with no row; level 0 or
        /// less gives an empty map. Example: level 2 with rows "1;10" and "1;5|2;3" gives {1: 15,
        /// 2: 3}.
        /// </summary>
        public Dictionary<int, int> GetAccCollectionAttr(int level)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            for (int i = 0; i < level; i++)
            {
                if (tablemgr.Instance.g_oTblCollectionLevel.Get(i + 1) == null)
                {
                    continue;
                }
                // Uses i + 1 because levels are keyed from 1 while the loop counts from 0.
                string[] attrs = tablemgr.Instance.g_oTblCollectionLevel.Get(i + 1).m_strAttr.Split('|');
                for (int j = 0; j < attrs.Length; j++)
                {
                    string[] attr = attrs[j].Split(';');
                    if (attr.Length > 1)
                    {
                        int attrID = int.Parse(attr[0]);
                        int attrValue = int.Parse(attr[1]);
                        if (!dic.ContainsKey(attrID))
                        {
                            dic.Add(attrID, attrValue);
                        }
                        else
                            dic[attrID] += attrValue;
                    }
                }
            }
            return dic;
        }

        public StrucCTblCollectionLevel GetCTblCollectionLevel(int level)
        {
            return tablemgr.Instance.g_oTblCollectionLevel.Get(level);
        }

        #endregion


        #region 羁绊图鉴
        /// <summary>
        /// Returns the first row of each ties group in the table's enumeration order, leaving out
        /// groups with no rows.
        /// </summary>
        public List<StrucCTblCollectionTies> GetAllCollectionTies()
        {
            List<StrucCTblCollectionTies> ListItems = new List<StrucCTblCollectionTies>();

            var enumerator = tablemgr.Instance.g_oTblCollectionTies.m_hTblCollectionTies.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value.Count > 0)
                    ListItems.Add(enumerator.Current.Value[0]);
            }
            enumerator.Dispose();
            return ListItems;
        }

        public List<StrucCTblCollectionTies> GetCTblCollectionTies(int tiesid)
        {
            return tablemgr.Instance.g_oTblCollectionTies.Get(tiesid);
        }

        /// <summary>
        /// Linear search through the tie's rows for the first one with the requested level; returns
        /// null when the tie ID is unknown or no row matches.
        /// </summary>
        public StrucCTblCollectionTies GetCtblCollectionTiesinfo(int tiesid,int level)
        {
            var list = tablemgr.Instance.g_oTblCollectionTies.Get(tiesid);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].m_nLevel == level)
                        return list[i];
                }
            }
            return null;
        }
        #endregion


        #region 名将图鉴
        /// <summary>
        /// Same pattern as the ties lookup, matching on star within the rows for one template ID.
        /// </summary>
        public StrucCTblCollectionBuddy GetCollectionBuddyInfo(int templateid, int star)
        {
            var info = tablemgr.Instance.g_oTblCollectionBuddy.Get(templateid);
            if (info != null)
            {
                for (int i = 0; i < info.Count; i++)
                {
                    if (info[i].m_nStar == star)
                        return info[i];
                }
            }
            return null;
        }
        #endregion


        #region 神器图鉴

        /// <summary>
        /// Starts from 1 point and adds each level's m_nPoint for levels 1 through level, skipping
        /// missing rows. Example: level 2 with points 3 and 4 gives 1 + 3 + 4 = 8, and level 0
        /// gives 1.
        /// </summary>
        public int GetTotalRelicPoint(int level)
        {
            int points = 1;//初始点数
            for (int i = 0; i < level; i++)
            {
                var info = tablemgr.Instance.g_oTblCollectionRelicLevel.Get(i + 1);
                if (info == null)
                {
                    continue;
                }
                else
                    points += info.m_nPoint;
            }
            return points;
        }

        public List<StrucCTblCollectionRelic> GetAllRelicByType(int type)
        {
            List<StrucCTblCollectionRelic> ListItems = new List<StrucCTblCollectionRelic>();
            // A null relic table yields an empty list rather than an exception.
            if (tablemgr.Instance.g_oTblCollectionRelic.m_hTblCollectionRelic != null)
            {
                var enumerator = tablemgr.Instance.g_oTblCollectionRelic.m_hTblCollectionRelic.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.Value.m_nType == type)
                        ListItems.Add(enumerator.Current.Value);
                }
                enumerator.Dispose();
            }
            return ListItems;
        }

        /// <summary>
        /// Copies every task row into a new list, so callers can change the list without touching
        /// the table.
        /// </summary>
        public List<StrucCTblCollectionTask> GetCollectionTaskList()
        {
            List<StrucCTblCollectionTask> ListItems = new List<StrucCTblCollectionTask>();
            var enumerator = tablemgr.Instance.g_oTblCollectionTask.m_hTblCollectionTask.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ListItems.Add(enumerator.Current.Value);

            }
            enumerator.Dispose();
            return ListItems;
        }


        /// <summary>
        /// Same copy, here for the relic level rows.
        /// </summary>
        public List<StrucCTblCollectionRelicLevel> GetCollectRelicLevelList()
        {
            List<StrucCTblCollectionRelicLevel> ListItems = new List<StrucCTblCollectionRelicLevel>();
            var enumerator = tablemgr.Instance.g_oTblCollectionRelicLevel.m_hTblCollectionRelicLevel.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ListItems.Add(enumerator.Current.Value);
            }
            enumerator.Dispose();
            return ListItems;
        }
        #endregion
    }
}
