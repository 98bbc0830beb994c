/*
 * Turns reward tables and reward strings into ItemData lists for display. The chest and drop-prize
 * helpers read rows from tablemgr by ID. The string helpers split text on '|' into entries and on
 * ';' into numbers. Each item gets its ID and count set and then has UpdateItemData(false) called.
 * Initialize and Finalized only call the base class.
 */
namespace GameData
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Tableload;

    public class RewardData : StaticData
    {
        public override bool Initialize()
        {
            base.Initialize();
            return true;
        }

        public override void Finalized()
        {
            base.Finalized();
        }

        /// <summary>
        /// Returns an empty list for an unknown chest. Each prize row keeps its drop probability
        /// and prize type as well as its ID and count.
        /// </summary>
        public static List<ItemData> GetChestItem(int ChestId)
        {
            List<ItemData> list = new List<ItemData>();
            List<StrucCTblPrize> prize = tablemgr.Instance.g_oTblPrize.Get(ChestId);
            if (prize == null)
            {
                return list;
            }
            for (int i = 0; i < prize.Count; i++)
            {
                ItemData item = new ItemData();
                item.m_nItemID = prize[i].m_nItemID;
                item.count = prize[i].m_nCount;
                item.DropRate = prize[i].m_nDropProb;
                item.m_iPrizeType = prize[i].m_nType;
                item.UpdateItemData(false);
                list.Add(item);
            }
            return list;
        }

        public static ItemData GetItemData(string strInfo)
        {
            // Needs at least "id;count"; extra fields are ignored, and a shorter string returns
            // null.
            string[] strArray = strInfo.Split(new char[] { ';' });
            if (strArray.Length >= 2)
            {
                int id = int.Parse(strArray[0]);
                int count = int.Parse(strArray[1]);
                return GetItemData(id, count);
            }
            return null;
        }

        public static ItemData GetItemData(int id, int count)
        {
            ItemData data = new ItemData();
            data.m_nItemID = id;
            data.count = count;
            data.UpdateItemData(false);
            return data;
        }

        public static List<ItemData> GetListItems(string strInfo)
        {
            // Stays null until a usable entry appears, so input with only empty or "0" segments
            // returns null, not an empty list.
            List<ItemData> list = null;
            string[] strArray = strInfo.Split(new char[] { '|' });
            for (int i = 0; i < strArray.Length; i++)
            {
                // A segment without ';' still adds an entry, but that entry is null.
                if ((strArray[i] != "") && (strArray[i] != "0"))
                {
                    ItemData item = GetItemData(strArray[i]);
                    if (list == null)
                    {
                        list = new List<ItemData>();
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Each entry is "dropId;index" with a 1-based index, so "12;1" looks up row 0 of drop
        /// prize 12. Rows that cannot be resolved are left out.
        /// </summary>
        public static List<ItemData> GetShowListItems(string strInfo)
        {
            List<ItemData> list = new List<ItemData>();
            string[] strArray = strInfo.Split(new char[] { '|' });
            for (int i = 0; i < strArray.Length; i++)
            {
                if ((strArray[i] != "") && (strArray[i] != "0"))
                {
                    string[] strArray2 = strArray[i].Split(new char[] { ';' });
                    int id = int.Parse(strArray2[0]);
                    int index = int.Parse(strArray2[1]);
                    ItemData showListItem = GetShowListItem(id, index - 1);
                    if (showListItem != null)
                    {
                        list.Add(showListItem);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Each entry is "id;count" with an optional third field for the drop type, which defaults
        /// to 0; "7;100;2" gives drop type 2.
        /// </summary>
        public static List<ItemData> GetShowListItems_New(string strInfo)
        {
            List<ItemData> list = new List<ItemData>();
            string[] strArray = strInfo.Split(new char[] { '|' });
            for (int i = 0; i < strArray.Length; i++)
            {
                if ((strArray[i] != "") && (strArray[i] != "0"))
                {
                    string[] strArray2 = strArray[i].Split(new char[] { ';' });
                    int id = int.Parse(strArray2[0]);
                    int count = int.Parse(strArray2[1]);
                    ItemData itemData = GetItemData(id, count);
                    if (strArray2.Length <= 2)
                        itemData.m_iDropType = 0;
                    else
                        itemData.m_iDropType = int.Parse(strArray2[2]);
                    if (itemData != null)
                    {
                        list.Add(itemData);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns null when the drop prize is unknown, the index is past the end, or the row's
        /// prize text lacks an "id;count" pair.
        /// </summary>
        public static ItemData GetShowListItem(int id, int index)
        {
            ItemData data = null;
            List<StrucCTblDropPrize> list = tablemgr.Instance.g_oTblDropPrize.Get(id);
            if (list == null)
            {
                return data;
            }
            if (index >= list.Count)
            {
                return data;
            }
            StrucCTblDropPrize prize = list[index];
            if (prize != null)
            {
                string[] strArray = prize.m_strPrize.Split(new char[] { ';' });
                if (strArray.Length < 2)
                {
                    return data;
                }
                data = new ItemData();
                data.m_nItemID = int.Parse(strArray[0]);
                data.count = int.Parse(strArray[1]);
                data.UpdateItemData(false);
            }
            return data;
        }

        /// <summary>
        /// Returns every row of a drop prize as items, skipping rows whose prize text is empty or
        /// "0".
        /// </summary>
        public static List<ItemData> GetShowListItemByPrizeId(int prizeId)
        {
            List<ItemData> list = new List<ItemData>();
            List<StrucCTblDropPrize> prizes = tablemgr.Instance.g_oTblDropPrize.Get(prizeId);
            if (prizes == null)
            {
                return list;
            }
            for (int i = 0; i < prizes.Count; i++)
            {
                StrucCTblDropPrize prize = prizes[i];
                if ((prize.m_strPrize != "") && (prize.m_strPrize != "0"))
                {
                    string[] strArray = prize.m_strPrize.Split(new char[] { ';' });
                    int id = int.Parse(strArray[0]);
                    int count = int.Parse(strArray[1]);
                    ItemData itemData = GetItemData(id, count);
                    if (itemData != null)
                    {
                        list.Add(itemData);
                    }
                }
            }
            return list;
        }
    }
}
