/*
 * Describes one star level of master equipment: quality, star, and the experience and player level
 * it needs. For each of six slots it keeps a base and a percent attribute, both as raw strings and
 * as integer dictionaries.
 */
using System.Collections.Generic;

namespace GameData
{
    public class MasterEquipStarTemplate
    {
        public int nStarLevel;
        public int nQuality;
        public int nStar;
        public int nNeedExp;
        public int nNeedPlayerLevel;
        /// <summary>
        /// Despite the n prefix, these twelve slot fields are strings, not numbers.
        /// </summary>
        public string nSlot1BaseAttr;
        public string nSlot1PercentAttr;
        public string nSlot2BaseAttr;
        public string nSlot2PercentAttr;
        public string nSlot3BaseAttr;
        public string nSlot3PercentAttr;
        public string nSlot4BaseAttr;
        public string nSlot4PercentAttr;
        public string nSlot5BaseAttr;
        public string nSlot5PercentAttr;
        public string nSlot6BaseAttr;
        public string nSlot6PercentAttr;
        public int nNeedAllExp;

        /// <summary>
        /// All twelve dictionaries are left null at construction, so each must be filled before any
        /// lookup.
        /// </summary>
        public Dictionary<int, int> Slot1BaseAttrDic;
        public Dictionary<int, int> Slot1PercentAttrDic;
        public Dictionary<int, int> Slot2BaseAttrDic;
        public Dictionary<int, int> Slot2PercentAttrDic;
        public Dictionary<int, int> Slot3BaseAttrDic;
        public Dictionary<int, int> Slot3PercentAttrDic;
        public Dictionary<int, int> Slot4BaseAttrDic;
        public Dictionary<int, int> Slot4PercentAttrDic;
        public Dictionary<int, int> Slot5BaseAttrDic;
        public Dictionary<int, int> Slot5PercentAttrDic;
        public Dictionary<int, int> Slot6BaseAttrDic;
        public Dictionary<int, int> Slot6PercentAttrDic;
    }
}
