/*
 * Value pair of item ID and count, parsed from "id;count" text; ParseReward builds lists of them
 * from "|"-separated reward strings.
 */
using System;
using System.Collections.Generic;


namespace GameData
{
    public struct ItemDataStruct
    {
        public int id;
        public int count;
        public ItemDataStruct(int _id, int _count)
        {
            id = _id;
            count = _count;
        }
        /// <summary>
        /// Text without exactly two parts, or a part that TryParse rejects, leaves that value at 0.
        /// </summary>
        public ItemDataStruct(string str)
        {
            int _id = 0, _count = 0;
            var arr = str.Split(';');
            if (arr.Length == 2)
            {
                int.TryParse(arr[0], out _id);
                int.TryParse(arr[1], out _count);
            }
            id = _id;
            count = _count;
        }

        /// <summary>
        /// Every segment becomes an entry, so "5;2|" yields {5,2} and {0,0}.
        /// </summary>
        public static List<ItemDataStruct> ParseReward(string str)
        {
            List<ItemDataStruct> items = new List<ItemDataStruct>();
            var rewardArr = str.Split('|');
            for (int i = 0; i < rewardArr.Length; i++)
            {
                items.Add(new ItemDataStruct(rewardArr[i]));
            }
            return items;
        }
    }
}
