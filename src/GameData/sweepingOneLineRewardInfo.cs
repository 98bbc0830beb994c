/*
 * Merges a sweep's reward entries into one ItemData per item ID with summed counts, then exposes
 * the result as rewardList.
 */
using System.Collections.Generic;
using protocol;
namespace GameData
{
    public class sweepingOneLineRewardInfo
    {
        public List<ItemData> rewardList;
        Dictionary<int, ItemData> rewardRecord;
        /// <summary>
        /// sRewardInfo must be non-null. Earlier results are cleared first. Entries (5,2), (7,1),
        /// (5,3) as item and count give item 5 with count 5 and item 7 with count 1.
        /// </summary>
        public void AddData(List<PrizeShowItem> sRewardInfo)
        {
            if (rewardRecord == null)
                rewardRecord = new Dictionary<int, ItemData>();
            else
                rewardRecord.Clear();

            for (int i = 0; i < sRewardInfo.Count; i++)
            {
                if (!rewardRecord.ContainsKey(sRewardInfo[i].item_id))
                {
                    ItemData itemData = new ItemData();
                    itemData.m_nItemID = sRewardInfo[i].item_id;
                    itemData.count = sRewardInfo[i].count;
                    itemData.UpdateItemData(false);
                    rewardRecord.Add(itemData.m_nItemID, itemData);
                }

                else
                    rewardRecord[sRewardInfo[i].item_id].count += sRewardInfo[i].count;
            }
            // The same list object is reused, so anyone holding it sees the new contents, ordered
            // by dictionary enumeration.
            if (rewardList == null)
                rewardList = new List<ItemData>();
            else
                rewardList.Clear();
            var itor = rewardRecord.GetEnumerator();
            while (itor.MoveNext())
                rewardList.Add(itor.Current.Value);
        }
    }
}
