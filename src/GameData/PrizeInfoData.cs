/*
 * Wraps the prize display items of a protocol PrizeInfo in a local list. AddData builds a new
 * wrapper from a message, and Clear empties it.
 */
using System.Collections.Generic;
namespace GameData
{
    public class PrizeInfoData
    {
        public List<protocol.PrizeShowItem> prize_show_item = new List<protocol.PrizeShowItem>();

        /// <summary>
        /// Sets each slot to null before clearing the list.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < prize_show_item.Count; i++)
            {
                prize_show_item[i] = null;
            }
            prize_show_item.Clear();
        }
        /// <summary>
        /// A null info yields a null data. A null item list yields an empty list rather than null.
        /// </summary>
        public static void AddData(protocol.PrizeInfo info,out PrizeInfoData data)
        {
            if (info == null)
            {
                data = null;
                return;
            }

            PrizeInfoData d = new PrizeInfoData();

            if (info.prize_show_item != null)
            {
                for (int i = 0; i < info.prize_show_item.Count; i++)
                {
                    protocol.PrizeShowItem s = info.prize_show_item[i];
                    d.prize_show_item.Add(s);
                }
            }

            data = d;
        }
    }
}
