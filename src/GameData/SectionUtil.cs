/*
 * Picks the entry of a threshold table that applies to a value. Tables are dictionaries keyed by
 * int, or lists and arrays whose items carry an int field read by reflection under the given name.
 * The sorting variants sort first and match the first threshold not below the value. The NotSort
 * variants use the data's existing order and match the first threshold strictly above it.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    public class SectionUtil
    {

        #region 区间匹配-无状态


        public static TItemType GetSectionItem<TItemType>(Dictionary<int, TItemType> data, int pCurValue)
        {
            // Keys are copied and sorted ascending, and an empty dictionary makes keys[0] throw.
            // With keys 10, 20 and 30, a value of 15 or 20 returns the item for 20.
            var keys = new List<int>();
            foreach (var key in data.Keys)
                keys.Add(key);
            keys.Sort((p1, p2) => { return p1 - p2; });
            var item = data[keys[0]];
            var count = keys.Count;
            for (var i = 0; i < count; ++i)
            {
                var curKey = keys[i];
                if (pCurValue > curKey) continue;

                item = data[curKey];
                return item;
            }

            return item;
        }

        public static TItemType GetSectionItemNotSort<TItemType>(Dictionary<int, TItemType> data, int pCurValue)
        {
            TItemType item = default(TItemType);
            // Without an exact key, the first entry in enumeration order with a larger key wins.
            // If no key is larger, default(TItemType) is returned.
            if (data.TryGetValue(pCurValue, out item)) // 直接匹配
                return item;
            foreach (var cur in data)
            {
                if (pCurValue < cur.Key)
                {
                    item = cur.Value;
                    break;
                }
            }
            return item;
        }

        /// <summary>
        /// pName must name a public int field of the item. The items are sorted ascending by that
        /// field, then the first item whose field is not below pCurValue is returned, else the last
        /// item.
        /// </summary>
        public static TItemType GetSectionItem<TItemType>(List<TItemType> list, int pCurValue, string pName = "id")
        {
            LSUtils.Sort(list, (p1, p2) =>
            {
                var v1 = (int)p1.GetType().GetField(pName).GetValue(p1);
                var v2 = (int)p2.GetType().GetField(pName).GetValue(p2);
                return v1 - v2;
            });

            // An empty list throws here. With ids 5, 10 and 20, a value of 10 returns item 10 and
            // a value of 25 returns item 20.
            var item = list[0];
            var count = list.Count;
            for (var i = 0; i < count; ++i)
            {
                item = list[i];
                var curC = (int)item.GetType().GetField(pName).GetValue(item);
                if (pCurValue > curC) continue;

                return item;
            }
            return item;
        }

        /// <summary>
        /// 注：传进来的数据需要是有序的！
        /// 不排序的区间匹配，可以提高一些性能
        /// </summary>
        public static TItemType GetSectionItemNotSort<TItemType>(List<TItemType> list, int pCurValue, string pName = "id")
        {
            var item = list[0];
            var count = list.Count;
            for (var i = 0; i < count; ++i)
            {
                item = list[i];
                var curC = (int) item.GetType().GetField(pName).GetValue(item);
                // The test is strictly greater, so with ids 5, 10 and 20 a value of 10 returns
                // item 20, whereas the sorted variant returns item 10. Past the end, the last item
                // is returned.
                if (pCurValue < curC)
                {
                    return item;
                }
            }

            return item;
        }


        public static TItemType GetSectionItem<TItemType>(TItemType[] arr, int pCurValue, string pName = "id")
        {
            // Copying into a new list keeps the sort from touching the array itself.
            var list = new List<TItemType>();
            for (int i = 0, iMax = arr.Length; i < iMax; i++)
                list.Add(arr[i]);
            return GetSectionItem<TItemType>(list, pCurValue, pName);
        }

        #endregion


    }
}
