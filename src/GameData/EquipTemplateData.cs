/*
 * Turns loaded tablemgr configuration tables into keyed template dictionaries for master
 * equipment, stones, jewelry, star levels, upgrade experts, item sources and item-type buttons,
 * plus a filtered set of resource-show items. Initialize allocates the dictionaries and then runs
 * the Parse methods. Each of these walks one table and decodes its packed strings into template
 * objects: entries are split by '|' and an id and its value by ';'. All of them except
 * ParseResourceShowItemData and PareseUpgradeExpert then set their tablemgr table reference to
 * null. The public getters only read these dictionaries, and most return null or 0 for an absent
 * key, so Initialize must run before any of them. IconNeedState and IsHighLv compare stone
 * templates by type, level and next-ID link.
 */
using System;
using System.Collections.Generic;
using Tableload;

namespace GameData {
    /// <summary>
    /// Derives from StaticData and is reached at runtime through DataLayer.Instance.equipTplData,
    /// as IsHighLv shows.
    /// </summary>
    public class EquipTemplateData : StaticData {
        private Dictionary<int, EquipTemplate>              m_dictEquipTpl;
        private Dictionary<int, StoneTemplate>              m_dictStoneTpl;
        private Dictionary<int, EquipQhConsume>             m_dictEquipQHConsume;
        private Dictionary<int, MasterEquipTemplate>        m_dicMasterEquipTpl;
        private Dictionary<int, MasterEquipQHConsume>       m_dicMasterEquipQhConsume;
        private Dictionary<int, MasterStoneTemplate>        m_dicMasterStoneTpl;
        private Dictionary<int, ItemSourceTemplate>         m_dicItemSources;
        private Dictionary<int, ItemTypeUseTemplate>        m_dicItemTypeUse;
        private Dictionary<int, MasterJewelryTemplate>      m_dicMasterJewelryTpl;
        /// <summary>
        /// Each key holds a list of refine rows; GetJewelryRefine treats the key as jewelry quality
        /// and searches the list by refine level.
        /// </summary>
        private Dictionary<int, List<JewelryRefine>>        m_dicJewelryRefine;
        private Dictionary<int, MasterJewelryYFData>        m_dictMasterJewelryYF;
        private Dictionary<int, MasterFightSoulTemplate>    m_dictMasterFightSoulTpl;
        private Dictionary<int, MasterFightSoulExpTemplate> m_dictMasterFightSoulExpTpl;
        /// <summary>
        /// Handed out as-is by GetEquipYFItemIDList, so every caller shares this one list object.
        /// </summary>
        private List<int>                                   itemList = new List<int>();
        private Dictionary<int, ItemData> m_dictResourceShowItemData = null;//过滤道具表的数据
        /// <summary>
        /// These three upgrade-expert maps share the same key, the upgrade-expert table key, which
        /// the getters look up as (int)ExpertType.
        /// </summary>
        private Dictionary<int, List<UpgradeExpertData>>    m_dictUpgrageExpert;
        private Dictionary<int,int>                         m_upgradeExpertMaxLevelDict;
        private Dictionary<int,string[]>                    m_upgradeExpertDescDict;
        /// <summary>
        /// Keyed by star level; GetEquipStarMaxLevel derives the top level from this dictionary's
        /// count.
        /// </summary>
        private Dictionary<int, MasterEquipStarTemplate>    m_dicMasterEquipStar;
        /// <summary>
        /// Every dictionary is created before any parse runs, because the Parse methods and getters
        /// write to and read them without null checks. The method returns true unconditionally.
        /// </summary>
        public override bool Initialize() {
            this.m_dictEquipTpl                     = new Dictionary<int, EquipTemplate>();
            this.m_dictStoneTpl                     = new Dictionary<int, StoneTemplate>();
            this.m_dictEquipQHConsume               = new Dictionary<int, EquipQhConsume>();
            this.m_dictResourceShowItemData         = new Dictionary<int, ItemData>();
            this.m_dicMasterEquipTpl                = new Dictionary<int, MasterEquipTemplate>();
            this.m_dicMasterEquipQhConsume          = new Dictionary<int, MasterEquipQHConsume>();
            this.m_dicMasterStoneTpl                = new Dictionary<int, MasterStoneTemplate>();
            this.m_dicItemSources                   = new Dictionary<int, ItemSourceTemplate>();
            this.m_dicItemTypeUse                   = new Dictionary<int, ItemTypeUseTemplate>();
            this.m_dicMasterJewelryTpl              = new Dictionary<int, MasterJewelryTemplate>();
            this.m_dicJewelryRefine                 = new Dictionary<int, List<JewelryRefine>>();
            this.m_dictMasterJewelryYF              = new Dictionary<int, MasterJewelryYFData>();
            this.m_dictMasterFightSoulTpl		    = new Dictionary<int, MasterFightSoulTemplate>();
            this.m_dictMasterFightSoulExpTpl = new Dictionary<int, MasterFightSoulExpTemplate>();
            this.m_dictUpgrageExpert                = new Dictionary<int, List<UpgradeExpertData>>();
            this.m_upgradeExpertMaxLevelDict        = new Dictionary<int, int>();
            this.m_upgradeExpertDescDict = new Dictionary<int, string[]>();
            this.m_dicMasterEquipStar = new Dictionary<int, MasterEquipStarTemplate>();
            {//资源展示界面的数据
                ParseResourceShowItemData();
            }
            {
                // Every Parse call here except PareseUpgradeExpert sets its tablemgr table to null
                // when done, so running Initialize a second time without reloading those tables
                // would dereference null.
                ParseMasterEquipData();
                ParseMasterEquipConsumeData();
                ParseMasterStoneData();
                ParseItemSource();
                ParseItemTypeUse();
                ParseMasterJewelryData();
                ParseMasterJewelryRefineData();
                ParseMasterJewelryYFData();
                PareseUpgradeExpert();
                ParseMasterEquipStarData();
            }
            return true;
        }

        /// <summary>
        /// Probes item IDs 0 through 50 only. For each ID it builds a throwaway ItemData and lets
        /// UpdateItemData(false) fill it. The ID is kept when its type is Item_Type_Frag and its
        /// m_nResourceShowType is 1.
        /// </summary>
        void ParseResourceShowItemData() 
        {
            for (int i = 0; i < 51; i++) 
            {
                ItemData itemdata = new ItemData();
                itemdata.m_nItemID = i;
                itemdata.UpdateItemData(false);
                if (itemdata.m_nType == (int)ItemType.Item_Type_Frag && itemdata.m_nResourceShowType == 1) 
                {
                    // guid is set to the item ID, so each kept entry's guid equals its dictionary
                    // key.
                    itemdata.guid =i;
                    this.m_dictResourceShowItemData.Add(i, itemdata);
                }
            }
        }


        /// <summary>
        /// Copies the values out, sorts them with T.CompareTo, then clears the caller's dictionary
        /// and re-adds the items in sorted order keyed by m_nItemID. The dictionary is changed in
        /// place; if two values share an m_nItemID, Add throws after Clear has already emptied it.
        /// </summary>
        public void ItemSort<T>(Dictionary<int, T> data) where T : ItemData
        {
            List<T> items = new List<T>();
            foreach (KeyValuePair<int, T> pair in data)
            {
                items.Add(pair.Value);
            }

            items.Sort((T p1, T p2) => p1.CompareTo(p2));
            data.Clear();
            foreach (T item in items)
            {
                data.Add(item.m_nItemID, item);
            }
        }
        /// <summary>
        /// Returns null when the ID was not kept by ParseResourceShowItemData.
        /// </summary>
        public ItemData GetResourceShowItemData(int itemID) 
        {
            ItemData item = null;
            this.m_dictResourceShowItemData.TryGetValue(itemID, out item);
            return item;
        }
        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by a caller affect later
        /// lookups.
        /// </summary>
        public Dictionary<int, ItemData> GetResourceShowItemDict() 
        {
            return this.m_dictResourceShowItemData;
        }
        /// <summary>
        /// Builds a fresh list on every call; the list is new but the ItemData objects in it are
        /// the stored ones.
        /// </summary>
        public List<ItemData> GetResourceShowItemList() 
        {
            List<ItemData> itemList = new List<ItemData>();
            foreach (var item in m_dictResourceShowItemData)
            {
                itemList.Add(item.Value);
            }
            return itemList;
        }

        /// <summary>
        /// Builds one MasterEquipStarTemplate per star-table row, decoding six slots of base and
        /// percent attributes and accumulating total experience.
        /// </summary>
        private void ParseMasterEquipStarData()
        {
            var tblEquipStar = tablemgr.Instance.g_oTblMasterEquipStar.m_hTblMasterEquipStar;
            var itor = tblEquipStar.GetEnumerator();
            // Running sum of nNeedExp over the rows already processed in this loop.
            int totalExp = 0;
            while (itor.MoveNext())
            {
                int nStarLevel = itor.Current.Key;
                if (this.m_dicMasterEquipStar.ContainsKey(nStarLevel))
                {
                    continue;
                }
                StrucCTblMasterEquipStar oInfo = itor.Current.Value;
                MasterEquipStarTemplate oStarInfo = new MasterEquipStarTemplate();
                oStarInfo.nStarLevel = oInfo.m_nLevel;
                oStarInfo.nQuality = oInfo.m_nQuality;
                oStarInfo.nStar = oInfo.m_nStar;
                oStarInfo.nNeedExp = oInfo.m_nExp;
                oStarInfo.nNeedPlayerLevel = oInfo.m_nNeedPlayerLevel;
                // nNeedAllExp is the sum of nNeedExp over rows enumerated before this one, so it
                // depends on the table enumerating star levels in ascending order. With exps 10,
                // 20, 30 the values come out 0, 10, 30.
                oStarInfo.nNeedAllExp = totalExp;
                totalExp += oStarInfo.nNeedExp;

                // Each of the six slots has a base and a percent attribute string; the raw string
                // is kept alongside its decoded id-to-value dictionary.
                oStarInfo.nSlot1BaseAttr = oInfo.m_strSlot1BaseAttr;
                oStarInfo.Slot1BaseAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot1BaseAttr, oStarInfo.Slot1BaseAttrDic);

                oStarInfo.nSlot1PercentAttr = oInfo.m_strSlot1PercentAttr;
                oStarInfo.Slot1PercentAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot1PercentAttr, oStarInfo.Slot1PercentAttrDic);

                oStarInfo.nSlot2BaseAttr = oInfo.m_strSlot2BaseAttr;
                oStarInfo.Slot2BaseAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot2BaseAttr, oStarInfo.Slot2BaseAttrDic);

                oStarInfo.nSlot2PercentAttr = oInfo.m_strSlot2PercentAttr;
                oStarInfo.Slot2PercentAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot2PercentAttr, oStarInfo.Slot2PercentAttrDic);

                oStarInfo.nSlot3BaseAttr = oInfo.m_strSlot3BaseAttr;
                oStarInfo.Slot3BaseAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot3BaseAttr, oStarInfo.Slot3BaseAttrDic);

                oStarInfo.nSlot3PercentAttr = oInfo.m_strSlot3PercentAttr;
                oStarInfo.Slot3PercentAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot3PercentAttr, oStarInfo.Slot3PercentAttrDic);

                oStarInfo.nSlot4BaseAttr = oInfo.m_strSlot4BaseAttr;
                oStarInfo.Slot4BaseAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot4BaseAttr, oStarInfo.Slot4BaseAttrDic);

                oStarInfo.nSlot4PercentAttr = oInfo.m_strSlot4PercentAttr;
                oStarInfo.Slot4PercentAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot4PercentAttr, oStarInfo.Slot4PercentAttrDic);

                oStarInfo.nSlot5BaseAttr = oInfo.m_strSlot5BaseAttr;
                oStarInfo.Slot5BaseAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot5BaseAttr, oStarInfo.Slot5BaseAttrDic);

                oStarInfo.nSlot5PercentAttr = oInfo.m_strSlot5PercentAttr;
                oStarInfo.Slot5PercentAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot5PercentAttr, oStarInfo.Slot5PercentAttrDic);

                oStarInfo.nSlot6BaseAttr = oInfo.m_strSlot6BaseAttr;
                oStarInfo.Slot6BaseAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot6BaseAttr, oStarInfo.Slot6BaseAttrDic);

                oStarInfo.nSlot6PercentAttr = oInfo.m_strSlot6PercentAttr;
                oStarInfo.Slot6PercentAttrDic = new Dictionary<int, int>();
                this.SetAttrDicInfo(oStarInfo.nSlot6PercentAttr, oStarInfo.Slot6PercentAttrDic);
                this.m_dicMasterEquipStar[nStarLevel] = oStarInfo;
            }
            // Releases the source table once it has been copied; a later call to this method
            // without reloading the table would fail.
            tablemgr.Instance.g_oTblMasterEquipStar = null;
        }

        /// <summary>
        /// Decodes "id;value|id;value" into attrDic, truncating each float value toward zero:
        /// "3;12.5|7;4" gives {3: 12, 7: 4}. The literal "0" means no attributes. A part with fewer
        /// than two fields is skipped, a repeated id keeps the last value, and a non-numeric field
        /// makes Parse throw.
        /// </summary>
        private void SetAttrDicInfo(string attrStr, Dictionary<int,int> attrDic)
        {
            if (attrStr.Equals("0"))
            {
                return;
            }
            string[] strArr = attrStr.Split('|');
            if (strArr == null || strArr.Length <= 0)
            {
                return;
            }
            for (int i = 0; i < strArr.Length; i++)
            {
                string[] strTemp = strArr[i].Split(';');
                if (strTemp.Length >= 2)
                {
                    int nID = int.Parse(strTemp[0]);
                    float fValue = float.Parse(strTemp[1]);

                    attrDic[nID] = (int)fValue;
                }
            }
        }

        /// <summary>
        /// Returns null when the star level has no entry.
        /// </summary>
        public MasterEquipStarTemplate GetCurStarLevelEquipInfo(int starLevel)
        {
            if (this.m_dicMasterEquipStar != null && this.m_dicMasterEquipStar.ContainsKey(starLevel))
            {
                return this.m_dicMasterEquipStar[starLevel];
            }
            return null;
        }

        /// <summary>
        /// Looks up starLevel + 1, so it returns null at the top level.
        /// GetNextStarLevelEquipInfo(4) returns the same entry as GetCurStarLevelEquipInfo(5).
        /// </summary>
        public MasterEquipStarTemplate GetNextStarLevelEquipInfo(int starLevel)
        {
            int nNextLevel = starLevel + 1;
            if (this.m_dicMasterEquipStar != null && this.m_dicMasterEquipStar.ContainsKey(nNextLevel))
            {
                return this.m_dicMasterEquipStar[nNextLevel];
            }
            return null;
        }
        /// <summary>
        /// Returns the live dictionary rather than a copy.
        /// </summary>
        public Dictionary<int, MasterEquipStarTemplate> GetAllEquipStarData()
        {
            if (this.m_dicMasterEquipStar != null)
            {
                return this.m_dicMasterEquipStar;
            }
            return null;
        }
        /// <summary>
        /// Copies the values into a new list on each call, in the dictionary's enumeration order.
        /// </summary>
        public List<MasterEquipStarTemplate> GetAllEquipStarDataList()
        {
            List<MasterEquipStarTemplate> list = new List<MasterEquipStarTemplate>();
            list.Clear();
            if (this.m_dicMasterEquipStar != null)
            {
                var iter = this.m_dicMasterEquipStar.GetEnumerator();
                while (iter.MoveNext())
                {
                    list.Add(iter.Current.Value);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Returns the entry count minus one, so 11 star rows give 10. Falls back to 0 when the
        /// dictionary is null.
        /// </summary>
        public int GetEquipStarMaxLevel()
        {
            if (this.m_dicMasterEquipStar != null)
            {
                return this.m_dicMasterEquipStar.Count - 1;
            }
            return 0;
        }
        /// <summary>
        /// Each table value is the list of rows for one key, and every row becomes an
        /// UpgradeExpertData with its conditions and reward attributes. Each key also records the
        /// highest nLevel among its rows and the description split from its first row.
        /// </summary>
        private void PareseUpgradeExpert()
        {
            int maxLevel = 0;
            var expertDicIter = tablemgr.Instance.g_oTblUpgradeExpert.m_hTblUpgradeExpert.GetEnumerator();
            while (expertDicIter.MoveNext())
            {
                // Reset for each key so a type's maximum comes only from its own rows.
                maxLevel = 0;
                List<UpgradeExpertData> list = new List<UpgradeExpertData>();
                for (int i = 0; i < expertDicIter.Current.Value.Count; i++)
                {
                    UpgradeExpertData item = new UpgradeExpertData();
                    item.nType = expertDicIter.Current.Value[i].m_nType;
                    item.nLevel = expertDicIter.Current.Value[i].m_nLevel;
                    if (item.nLevel > maxLevel)
                    {
                        maxLevel = item.nLevel;
                    }
                    // Conditions are "type;value|type;value" with empty pieces dropped, and a
                    // piece lacking both fields is skipped. For example "1;30|2;5" yields two
                    // ConditionStrcut entries.
                    string[] conditionArray = expertDicIter.Current.Value[i].m_strCondition.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < conditionArray.Length; j++)
                    {
                        string[] conditionItem = conditionArray[j].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (conditionItem.Length > 1)
                        {
                            ConditionStrcut condition = default(ConditionStrcut);
                            condition.nConditionType = int.Parse(conditionItem[0]);
                            condition.nCondition = int.Parse(conditionItem[1]);
                            item.conditionList.Add(condition);
                        }
                    }

                    // Reward attributes use the same "id;value|id;value" layout; a repeated id
                    // keeps the last value.
                    string[] attrArray = expertDicIter.Current.Value[i].m_strRewardAttr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int j = 0; j < attrArray.Length; j++)
                    {
                        string[] attrItem = attrArray[j].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (attrItem.Length > 1)
                        {
                            item.attrDict[int.Parse(attrItem[0])] = int.Parse(attrItem[1]);
                        }
                    }
                    list.Add(item);
                }

                // Only the first row's m_strDesc is used, so a key whose row list is empty would
                // throw here.
                string[] descArray = expertDicIter.Current.Value[0].m_strDesc.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                this.m_upgradeExpertDescDict[expertDicIter.Current.Key] = descArray;
                this.m_upgradeExpertMaxLevelDict[expertDicIter.Current.Key] = maxLevel;
                this.m_dictUpgrageExpert[expertDicIter.Current.Key] = list;
            }
        }

        /// <summary>
        /// Indexes m_dictUpgrageExpert directly, so an ExpertType with no entry throws
        /// KeyNotFoundException. For a known type it returns the first row whose nLevel equals
        /// expertLevel, or null.
        /// </summary>
        public UpgradeExpertData GetUpgradeExpertData(ExpertType type, int expertLevel)
        {
            UpgradeExpertData data = null;
            for (int i = 0; i < this.m_dictUpgrageExpert[(int)type].Count; i++)
            {
                if (this.m_dictUpgrageExpert[(int)type][i].nLevel == expertLevel)
                {
                    data = this.m_dictUpgrageExpert[(int)type][i];
                    break;
                }
            }
            return data;
        }
        /// <summary>
        /// Returns 0 when the type has no entry.
        /// </summary>
        public int GetUpgradeExpertMaxLevel(ExpertType nType)
        {
            int level = 0;
            this.m_upgradeExpertMaxLevelDict.TryGetValue((int)nType, out level);
            return level;
        }
        /// <summary>
        /// Returns null when the type has no entry; otherwise the '|'-split pieces of the first
        /// row's description.
        /// </summary>
        public string[] GetUpgradeExpertDesc(ExpertType nType)
        {
            string[] desc = null;
            this.m_upgradeExpertDescDict.TryGetValue((int)nType, out desc);
            return desc;
        }

        public MasterJewelryYFData GetMasterJewelryYFData(int nItemID) {
            MasterJewelryYFData tpl = null;
            this.m_dictMasterJewelryYF.TryGetValue(nItemID, out tpl);
            return tpl;
        }

        /// <summary>
        /// Returns the field itself, so a caller that changes the list changes it for everyone.
        /// </summary>
        public List<int> GetEquipYFItemIDList() {
            return itemList;
        }



        /// <summary>
        /// Returns null when the item ID has no equip template.
        /// </summary>
        public EquipTemplate GetEquipTemplateByItemID(int nItemID) {            
            EquipTemplate tpl = null;
            this.m_dictEquipTpl.TryGetValue(nItemID, out tpl);
            return tpl;
        }

        /// <summary>
        /// Keyed by the consume table's key; returns null for an unknown level.
        /// </summary>
        public MasterEquipQHConsume GetMasterEquipConsumeByLevel(int level){
            MasterEquipQHConsume consume = null;
            this.m_dicMasterEquipQhConsume.TryGetValue(level, out consume);
            return consume;
        }

        public MasterJewelryTemplate GetMasterJewelryTemplateByItemID(int nItemID){
            MasterJewelryTemplate tpl = null;
            this.m_dicMasterJewelryTpl.TryGetValue(nItemID, out tpl);
            return tpl;
        }
        /// <summary>
        /// Returns null when the item ID has no master equip template.
        /// </summary>
        public MasterEquipTemplate GetMasterEquipTemplateByItemID(int nItemID) {
            MasterEquipTemplate tpl = null;
            this.m_dicMasterEquipTpl.TryGetValue(nItemID, out tpl);
            return tpl;
        }

        public MasterStoneTemplate GetMasterStoneTemplateByItemID(int nItemID)
        {
            MasterStoneTemplate tpl = null;
            this.m_dicMasterStoneTpl.TryGetValue(nItemID, out tpl);
            return tpl;
        }

        /// <summary>
        /// Linear scan over all stone templates that returns the first one whose nType and nLevel
        /// both match, or null. If several match, enumeration order decides which one is returned.
        /// </summary>
        public MasterStoneTemplate GetMasterStoneTemplateByType(int type,int level) {
            var stoneIter = this.m_dicMasterStoneTpl.GetEnumerator();
            while(stoneIter.MoveNext()) {
                if (stoneIter.Current.Value.nLevel == level && stoneIter.Current.Value.nType == type)
                    return stoneIter.Current.Value;
            }
            return null;
        }

		/// <summary>
		/// Returns null when the ID has no entry.
		/// </summary>
		public MasterFightSoulTemplate GetMasterFightSoulTemplateById(int id)
		{
			if (m_dictMasterFightSoulTpl.ContainsKey(id))
				return m_dictMasterFightSoulTpl [id];
			else
				return null;
		}

		/// <summary>
		/// Returns the whole experience template for the quality, not a per-level value. It does so
		/// only when that quality's dicLevelExp contains the level; otherwise it returns null.
		/// </summary>
		public MasterFightSoulExpTemplate GetMasterFightSoulExp(int quality,int level)
		{
			if (m_dictMasterFightSoulExpTpl.ContainsKey (quality)) 
			{
				if (m_dictMasterFightSoulExpTpl [quality].dicLevelExp.ContainsKey (level))
					return m_dictMasterFightSoulExpTpl [quality];
			}
			return null;
		}

		/// <summary>
		/// Same shape as GetMasterFightSoulExp, but the level is checked against dicExp instead of
		/// dicLevelExp.
		/// </summary>
		public MasterFightSoulExpTemplate GetMasterFightSoulConsumeExp(int quality,int level)
		{
			if (m_dictMasterFightSoulExpTpl.ContainsKey (quality)) 
			{
				if (m_dictMasterFightSoulExpTpl[quality].dicExp.ContainsKey(level))
					return m_dictMasterFightSoulExpTpl [quality];
			}
			return null;
		}

        /// <summary>
        /// Returns null for an item type with no button configuration.
        /// </summary>
        public ItemTypeUseTemplate GetItemTypeUse(int type) {
            ItemTypeUseTemplate tpl = null;
            this.m_dicItemTypeUse.TryGetValue(type, out tpl);
            return tpl;
        }


        /// <summary>
        /// Keyed by nSourceType; returns null when no source of that type exists.
        /// </summary>
        public ItemSourceTemplate GetItemSource(int type) {
            ItemSourceTemplate tpl = null;
            this.m_dicItemSources.TryGetValue(type, out tpl);
            return tpl;
        }

        public StoneTemplate GetStoneTemplateByItemID(int nItemID) {
            StoneTemplate tpl = null;
            this.m_dictStoneTpl.TryGetValue(nItemID, out tpl);
            return tpl;
        }

        /// <summary>
        /// Returns null when the quality has no list or an empty one, or when no entry has the
        /// requested refine level. Otherwise it returns the first matching entry.
        /// </summary>
        public JewelryRefine GetJewelryRefine(int nQuality, int nRefineLevel) {
            List<JewelryRefine> dicRefine = null; //通过品质找到 对应的 精炼列表 再通过 某个精炼找到精炼数据
            this.m_dicJewelryRefine.TryGetValue(nQuality, out dicRefine);
            if (null == dicRefine || dicRefine.Count <= 0) {
                return null;
            } else {
                for (int i = 0; i < dicRefine.Count; i++) {
                    if (dicRefine[i].nRefineLevel == nRefineLevel) {
                        return dicRefine[i];
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Returns null for a level with no consume entry.
        /// </summary>
        public EquipQhConsume GetEquipQHConsumeByQhLevel(int nQHLevel) {
            EquipQhConsume tpl = null;
            this.m_dictEquipQHConsume.TryGetValue(nQHLevel, out tpl);
            return tpl;
        }

        /// <summary>
        /// Each consume row has 40 consume columns. They are decoded by DataUtil.GetDoubleIntList
        /// and added in column order, so consumeList[0] comes from m_strConsume1 and
        /// consumeList[39] from m_strConsume40.
        /// </summary>
        void ParseMasterEquipConsumeData() {
            var mEquipConsumeIter = tablemgr.Instance.g_oTblMasterEquipConsume.m_hTblMasterEquipConsume.GetEnumerator();
            while (mEquipConsumeIter.MoveNext()) {
                if (m_dicMasterEquipQhConsume.ContainsKey(mEquipConsumeIter.Current.Key)) {
                    continue;
                }
                StrucCTblMasterEquipConsume mEquipConsume = mEquipConsumeIter.Current.Value;
                MasterEquipQHConsume consume = new MasterEquipQHConsume();
                consume.nLevel = mEquipConsume.m_nLevel;
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume1));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume2));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume3));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume4));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume5));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume6));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume7));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume8));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume9));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume10));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume11));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume12));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume13));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume14));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume15));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume16));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume17));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume18));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume19));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume20));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume21));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume22));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume23));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume24));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume25));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume26));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume27));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume28));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume29));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume30));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume31));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume32));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume33));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume34));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume35));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume36));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume37));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume38));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume39));
                consume.consumeList.Add(DataUtil.GetDoubleIntList(mEquipConsume.m_strConsume40));
                m_dicMasterEquipQhConsume[mEquipConsumeIter.Current.Key] = consume;
            }
            // Releases the source table after copying it.
            tablemgr.Instance.g_oTblMasterEquipConsume = null;
        }

        /// <summary>
        /// Finds the template enumerated just before itemID that shares its EquipPos. It walks the
        /// dictionary, remembers the last template with the same position, and stops on reaching
        /// itemID. With order A (pos 1), B (pos 2), C (pos 1), asking for C returns A. The first
        /// template of a position returns null, and so does an unknown itemID.
        /// </summary>
        public MasterEquipTemplate GetPreEquipTemplate(int itemID) 
        {
            if (!this.m_dicMasterEquipTpl.ContainsKey(itemID)) return null;
            MasterEquipTemplate ret = null;
            var itor = this.m_dicMasterEquipTpl.GetEnumerator();
            while(itor.MoveNext())
            {
                // Stopping here means only templates enumerated earlier can be chosen, so the
                // result relies on the dictionary's enumeration order.
                if (itor.Current.Value.ID == itemID)
                {
                    break;
                }
                if (itor.Current.Value.EquipPos == m_dicMasterEquipTpl[itemID].EquipPos)
                    ret = itor.Current.Value;
            }
            return ret;
        }

        /// <summary>
        /// Copies the scalar columns and decodes three packed strings. Base and added (qh)
        /// attributes become id-to-double maps, and consume materials become an id-to-int map. For
        /// each string, the literal "0" means empty.
        /// </summary>
        void ParseMasterEquipData() {
            var mEquipIter = tablemgr.Instance.g_oTblMasterEquip.m_hTblMasterEquip.GetEnumerator();
            while (mEquipIter.MoveNext()) {
                if (m_dicMasterEquipTpl.ContainsKey(mEquipIter.Current.Key)) {
                    continue;
                }
                StrucCTblMasterEquip mEquip = mEquipIter.Current.Value;
                MasterEquipTemplate template = new MasterEquipTemplate();
                template.ID = mEquip.m_nItemID;
                template.Name = mEquip.m_strName;
                template.EquipPos = mEquip.m_nEquipPos;
                template.Quality = mEquip.m_nQuality;
                template.PJLevel = mEquip.m_nPJLevel;
                template.MaxLevel = mEquip.m_nMaxLevel;
                template.Icon = mEquip.m_strIcon;
                template.Atals = mEquip.m_strAtlas;
                template.Desc = mEquip.m_strEquipDesc;

                template.baseAttr = new Dictionary<int, double>();
                if (!mEquip.m_strBaseAttr.Equals("0")) {
                    string[] strArr = mEquip.m_strBaseAttr.Split('|');
                    if (strArr != null && strArr.Length > 0) {
                        for (int j = 0; j < strArr.Length; j++) {
                            string[] strTemp = strArr[j].Split(';');
                            int length = strTemp.Length;
                            // Unlike SetAttrDicInfo, a part must have exactly two fields, so
                            // "3;1.5;9" is skipped. The float is kept fractional and widened to
                            // double when stored.
                            if (length == 2) {
                                int nID = int.Parse(strTemp[0]);
                                float fValue = float.Parse(strTemp[1]);

                                template.baseAttr[nID] = fValue;
                            }
                        }
                    }
                }

                template.qhAttr = new Dictionary<int, double>();
                if (!mEquip.m_strAddAttr.Equals("0")) {
                    string[] strArr = mEquip.m_strAddAttr.Split('|');
                    if (strArr != null && strArr.Length > 0) {
                        for (int j = 0; j < strArr.Length; j++) {
                            string[] strTemp = strArr[j].Split(';');
                            int length = strTemp.Length;
                            if (length == 2) {
                                int nID = int.Parse(strTemp[0]);
                                float fValue = float.Parse(strTemp[1]);

                                template.qhAttr[nID] = fValue;
                            }
                        }
                    }
                }

                template.consumeMataril = new Dictionary<int, int>();
                if (!mEquip.m_strConsume.Equals("0")) {
                    string[] strArr = mEquip.m_strConsume.Split('|');
                    if (strArr != null && strArr.Length > 0) {
                        for (int j = 0; j < strArr.Length; j++) {
                            string[] strTemp = strArr[j].Split(';');
                            int length = strTemp.Length;
                            // Material parts also need exactly two fields, and both must parse as
                            // int.
                            if (length == 2) {
                                int nID = int.Parse(strTemp[0]);
                                int Ccy = int.Parse(strTemp[1]);

                                template.consumeMataril[nID] = Ccy;
                            }
                        }
                    }
                }

                template.DownLevel = mEquip.m_nDownLevel;
                template.NewEquipID = mEquip.m_nNewEquipID;
                m_dicMasterEquipTpl[mEquipIter.Current.Key] = template;
            }
            // Releases the source table after copying it.
            tablemgr.Instance.g_oTblMasterEquip = null;
        }

        /// <summary>
        /// Each row has up to five YF strings, and columns that are empty or "0" are skipped. A
        /// string that ParseJewelryYFStr cannot split returns null and is left out, so jewelryList
        /// holds only the decoded entries, in column order.
        /// </summary>
        void ParseMasterJewelryYFData() {
            var itor = tablemgr.Instance.g_oTblMasterJewelryYf.m_hTblMasterJewelryYf.GetEnumerator();
            while (itor.MoveNext()) {
                if (m_dictMasterJewelryYF.ContainsKey(itor.Current.Key)) {
                    continue;
                }
                StrucCTblMasterJewelryYf oInfo = itor.Current.Value;

                MasterJewelryYFData data = new MasterJewelryYFData();
                data.nItemID = oInfo.m_nItemID;
                data.sItemName = oInfo.m_strName;

                // Reused for every column; each value is added to the list before the next column
                // overwrites the variable.
                JewelryYF yf = null;
                if (!string.IsNullOrEmpty(oInfo.m_strJewelryYF1) && oInfo.m_strJewelryYF1 != "0") {
                    yf = ParseJewelryYFStr(oInfo.m_strJewelryYF1);
                    if (yf != null) {
                        data.jewelryList.Add(yf);
                    }
                }

                if (!string.IsNullOrEmpty(oInfo.m_strJewelryYF2) && oInfo.m_strJewelryYF2 != "0") {
                    yf = ParseJewelryYFStr(oInfo.m_strJewelryYF2);
                    if (yf != null) {
                        data.jewelryList.Add(yf);
                    }
                }

                if (!string.IsNullOrEmpty(oInfo.m_strJewelryYF3) && oInfo.m_strJewelryYF3 != "0") {
                    yf = ParseJewelryYFStr(oInfo.m_strJewelryYF3);
                    if (yf != null) {
                        data.jewelryList.Add(yf);
                    }
                }

                if (!string.IsNullOrEmpty(oInfo.m_strJewelryYF4) && oInfo.m_strJewelryYF4 != "0") {
                    yf = ParseJewelryYFStr(oInfo.m_strJewelryYF4);
                    if (yf != null) {
                        data.jewelryList.Add(yf);
                    }
                }

                if (!string.IsNullOrEmpty(oInfo.m_strJewelryYF5) && oInfo.m_strJewelryYF5 != "0") {
                    yf = ParseJewelryYFStr(oInfo.m_strJewelryYF5);
                    if (yf != null) {
                        data.jewelryList.Add(yf);
                    }
                }
                this.m_dictMasterJewelryYF[itor.Current.Key] = data;
            }
            tablemgr.Instance.g_oTblMasterJewelryYf = null;
        }

        /// <summary>
        /// Expects "condition-attribute". The condition part is ';'-separated with the TypeYF
        /// number first, and the attribute part is "attrID;value". For Quality_YF and Suit_YF the
        /// second condition field is a count. For Item_YF every field after the type is an item ID,
        /// so "type;1001;1002-5;200" gives itemIDList [1001, 1002], nAttrID 5 and nAttrValue 200.
        /// </summary>
        private JewelryYF ParseJewelryYFStr(string temp) {
            string[] yfArr = temp.Split('-');
            JewelryYF jewelryYF = null;
            if (yfArr.Length >= 2) {
                string[] conditionArr = yfArr[0].Split(';');
                string[] attrArr = yfArr[1].Split(';');
                int nType = 0;
                // TryParse leaves nType at 0 when the first field is not a number.
                int.TryParse(conditionArr[0], out nType);

                // The object is created before the switch, so a type number matching none of the
                // three cases still returns a JewelryYF holding only its default fields.
                jewelryYF = new JewelryYF();
                switch ((TypeYF)nType) {
                    case TypeYF.Quality_YF:
                        jewelryYF.nTypeYF = TypeYF.Quality_YF;
                        jewelryYF.nCount = int.Parse(conditionArr[1]);
                        jewelryYF.nAttrID = int.Parse(attrArr[0]);
                        jewelryYF.nAttrValue = int.Parse(attrArr[1]);
                        break;
                    case TypeYF.Suit_YF:
                        jewelryYF.nTypeYF = TypeYF.Suit_YF;
                        jewelryYF.nCount = int.Parse(conditionArr[1]);
                        jewelryYF.nAttrID = int.Parse(attrArr[0]);
                        jewelryYF.nAttrValue = int.Parse(attrArr[1]);
                        break;
                    case TypeYF.Item_YF:
                        jewelryYF.nTypeYF = TypeYF.Item_YF;
                        for (int i = 1; i < conditionArr.Length; i++) {
                            jewelryYF.itemIDList.Add(int.Parse(conditionArr[i]));
                        }
                        jewelryYF.nAttrID = int.Parse(attrArr[0]);
                        jewelryYF.nAttrValue = int.Parse(attrArr[1]);
                        break;
                }
            } else {
                // Fewer than two '-' parts logs an error and returns null, which
                // ParseMasterJewelryYFData skips.
                LSLog.LogError("Please Check MasterJewelryYf table!");
            }
            return jewelryYF;
        }

        /// <summary>
        /// Each table value is the list of refine-level rows for one key. The rows become
        /// JewelryRefine objects in the same order, and GetJewelryRefine later searches that list
        /// by nRefineLevel.
        /// </summary>
        void ParseMasterJewelryRefineData() {
            var itor = tablemgr.Instance.g_oTblMasterJewelryRefine.m_hTblMasterJewelryRefine.GetEnumerator();
            while (itor.MoveNext()) {
                if (m_dicJewelryRefine.ContainsKey(itor.Current.Key)) {
                    continue;
                }
                List<StrucCTblMasterJewelryRefine> oRefineLevelList = itor.Current.Value;
                List<JewelryRefine> pRefineList = new List<JewelryRefine>();
                for (int i = 0; i < oRefineLevelList.Count; i++) {
                    JewelryRefine refine = new JewelryRefine();
                    refine.nJewelryQuality = oRefineLevelList[i].m_nQuality;
                    refine.nRefineLevel = oRefineLevelList[i].m_nRefineLevel;
                    // The currency cost is "id;value"; an empty string or "0" leaves both currency
                    // fields at their defaults.
                    if (!string.IsNullOrEmpty(oRefineLevelList[i].m_strConsumeCCY) && oRefineLevelList[i].m_strConsumeCCY != "0") {
                        string[] dataArr = oRefineLevelList[i].m_strConsumeCCY.Split(';');
                        if (dataArr.Length >= 1) {
                            refine.nConsumeCCYID = int.Parse(dataArr[0]);
                            refine.nConsumeCCYValue = int.Parse(dataArr[1]);
                        }
                    }
                    refine.nConsumJLStone = oRefineLevelList[i].m_nConsumeJLStone;
                    refine.nConsumJewelry = oRefineLevelList[i].m_nConsumeJewelry;
                    // The item cost is "id;count"; an empty string or "0" leaves it unset.
                    if (oRefineLevelList[i].m_strConsumeItem != "" && oRefineLevelList[i].m_strConsumeItem != "0") {
                        string[] temps = oRefineLevelList[i].m_strConsumeItem.Split(';');
                        refine.nConsumItemID = int.Parse(temps[0]);
                        refine.nConsumItemCount = int.Parse(temps[1]);
                    }
                    pRefineList.Add(refine);
                }
                m_dicJewelryRefine[itor.Current.Key] = pRefineList;
            }
            // Releases the source table after copying it.
            tablemgr.Instance.g_oTblMasterJewelryRefine = null;
        }


        /// <summary>
        /// Copies the scalar columns and fills the template's baseAttr, addAttr and refineList.
        /// This method appends to those collections without creating them.
        /// </summary>
        void ParseMasterJewelryData() {
            var itor = tablemgr.Instance.g_oTblMasterJewelry.m_hTblMasterJewelry.GetEnumerator();
            while (itor.MoveNext()) {
                if (m_dicMasterJewelryTpl.ContainsKey(itor.Current.Key)) {
                    continue;
                }
                StrucCTblMasterJewelry oInfo = itor.Current.Value;

                MasterJewelryTemplate tpl = new MasterJewelryTemplate();
                tpl.nItemID = oInfo.m_nItemID;
                tpl.sName = oInfo.m_strName;
                tpl.nJewelryPos = oInfo.m_nJewelryPos;
                tpl.nSuitID = oInfo.m_nSuitID;
                tpl.sSuitName = oInfo.m_strSuitName;
                tpl.nNeedLevel = oInfo.m_nNeedLevel;

                // The decompose string is handed whole to RewardData.GetShowListItems_New, which
                // produces the list shown for decomposing.
                tpl.decomposeList = RewardData.GetShowListItems_New(oInfo.m_strDecompose);

                if (oInfo.m_strBaseAttr != "0") {
                    string[] strArr = oInfo.m_strBaseAttr.Split('|');
                    if (strArr != null && strArr.Length > 0) {
                        for (int j = 0; j < strArr.Length; j++) {
                            string[] strTemp = strArr[j].Split(';');
                            // Here two or more fields are accepted and extra ones ignored. Values
                            // are parsed as int, so "3;1.5" would throw.
                            if (strTemp.Length >= 2) {
                                int nID = int.Parse(strTemp[0]);
                                int fValue = int.Parse(strTemp[1]);

                                tpl.baseAttr[nID] = fValue;
                            }
                        }
                    }
                }

                if (oInfo.m_strAddAttr != "0") {
                    string[] attrArr = oInfo.m_strAddAttr.Split('|');
                    if (attrArr != null && attrArr.Length > 0) {
                        for (int i = 0; i < attrArr.Length; i++) {
                            string[] valueArr = attrArr[i].Split(';');
                            if (valueArr.Length >= 2) {
                                int attrID = int.Parse(valueArr[0]);
                                int attrValue = int.Parse(valueArr[1]);

                                tpl.addAttr[attrID] = attrValue;
                            }
                        }
                    }
                }

                tpl.nJLLevelMax = oInfo.m_nJLLevelMax;
                // Refine steps are split by '|' and each is parsed by RefineInfo.ParseRefineInfo.
                // Null results are dropped, so refineList can be shorter than the number of
                // pieces.
                if (oInfo.m_strJlAttr != "0") {
                    string[] jlArr = oInfo.m_strJlAttr.Split('|');
                    RefineInfo refine;
                    for (int i = 0; i < jlArr.Length; i++) {
                        refine = RefineInfo.ParseRefineInfo(jlArr[i]);
                        if (null != refine) tpl.refineList.Add(refine);
                    }
                }

                m_dicMasterJewelryTpl[itor.Current.Key] = tpl;
            }
            // Releases the source table after copying it.
            tablemgr.Instance.g_oTblMasterJewelry = null;
        }

        /// <summary>
        /// Decodes attributes and consume materials from "id;value|id;value" into int maps,
        /// accepting only parts with exactly two fields, and keeps the nNextID/nPreID links that
        /// IconNeedState relies on.
        /// </summary>
        void ParseMasterStoneData() {
            var itor = tablemgr.Instance.g_oTblMasterStone.m_hTblMasterStone.GetEnumerator();
            while (itor.MoveNext()) {
                if (m_dicMasterStoneTpl.ContainsKey(itor.Current.Key)) {
                    continue;
                }
                MasterStoneTemplate template = new MasterStoneTemplate();
                template.nItemID = itor.Current.Value.m_nItemID;
                template.strName = itor.Current.Value.m_strName;
                template.nType = itor.Current.Value.m_nType;
                template.strTypeName = itor.Current.Value.m_strTypeName;
                template.nLevel = itor.Current.Value.m_nLevel;
                // Both maps are created fresh for every template before decoding, so templates
                // never share them.
                template.baseAttr = new Dictionary<int, int>();
                template.consumeMaterial = new Dictionary<int, int>();

                if (!itor.Current.Value.m_strAttr.Equals("0")) {
                    string[] strArr = itor.Current.Value.m_strAttr.Split('|');
                    if (strArr != null && strArr.Length > 0) {
                        for (int j = 0; j < strArr.Length; j++) {
                            string[] strTemp = strArr[j].Split(';');
                            int length = strTemp.Length;
                            if (length == 2) {
                                int nID = int.Parse(strTemp[0]);
                                int fValue = int.Parse(strTemp[1]);

                                template.baseAttr[nID] = fValue;
                            }
                        }
                    }
                }

                if (!itor.Current.Value.m_strConsume.Equals("0")) {
                    string[] strArr = itor.Current.Value.m_strConsume.Split('|');
                    if (strArr != null && strArr.Length > 0) {
                        for (int j = 0; j < strArr.Length; j++) {
                            string[] strTemp = strArr[j].Split(';');
                            int length = strTemp.Length;
                            if (length == 2) {
                                int nID = int.Parse(strTemp[0]);
                                int fValue = int.Parse(strTemp[1]);

                                template.consumeMaterial[nID] = fValue;
                            }
                        }
                    }
                }
                // nNextID is compared directly with the candidate item ID in IconNeedState.
                template.nNextID = itor.Current.Value.m_nNextID;
                template.nPreID = itor.Current.Value.m_nPreID;
                m_dicMasterStoneTpl[itor.Current.Key] = template;
            }
            tablemgr.Instance.g_oTblMasterStone = null;
        }

        /// <summary>
        /// The skip check uses the table key, but entries are stored under nSourceType, which
        /// GetItemSource looks up. Two rows with the same nSourceType leave the later one in place.
        /// </summary>
        void ParseItemSource() {
            var itor = tablemgr.Instance.g_oTblItemSource.m_hTblItemSource.GetEnumerator();
            while (itor.MoveNext()) {
                if (m_dicItemSources.ContainsKey(itor.Current.Key)) {
                    continue;
                }
                ItemSourceTemplate tpl = new ItemSourceTemplate();
                tpl.nSourceType = itor.Current.Value.m_nSourceType;
                tpl.strName = itor.Current.Value.m_strname;
                tpl.strAtlas = itor.Current.Value.m_strAtlas;
                tpl.strIcon = itor.Current.Value.m_strIcon;
                tpl.strDescription1 = itor.Current.Value.m_strDescription1;
                tpl.strDescription2 = itor.Current.Value.m_strDescription2;
                tpl.strDescription3 = itor.Current.Value.m_strDescription3;
                m_dicItemSources[tpl.nSourceType] = tpl;
            }
            tablemgr.Instance.g_oTblItemSource = null;
        }

        /// <summary>
        /// Button columns are "label;use". A value of "0", or anything other than exactly two
        /// fields, leaves that button unset. Entries are stored under nId, which GetItemTypeUse
        /// looks up.
        /// </summary>
        void ParseItemTypeUse() {
            var itor = tablemgr.Instance.g_oTblItemTypeUse.m_hTblItemTypeUse.GetEnumerator();
            while (itor.MoveNext()) {
                if (m_dicItemTypeUse.ContainsKey(itor.Current.Key)) {
                    continue;
                }
                ItemTypeUseTemplate tpl = new ItemTypeUseTemplate();
                tpl.nId = itor.Current.Value.m_nid;
                tpl.nTypeSortID = itor.Current.Value.m_nsortID;
                if (!itor.Current.Value.m_strbutton1.Equals("0")) {
                    string[] strArr = itor.Current.Value.m_strbutton1.Split(';');
                    if (strArr != null && strArr.Length == 2) {
                        tpl.strButton1 = strArr[0];
                        tpl.nButton1Use = int.Parse(strArr[1]);
                    }
                }
                if (!itor.Current.Value.m_strbutton2.Equals("0")) {
                    string[] strArr = itor.Current.Value.m_strbutton2.Split(';');
                    if (strArr != null && strArr.Length == 2) {
                        tpl.strButton2 = strArr[0];
                        tpl.nButton2Use = int.Parse(strArr[1]);
                    }
                }
                m_dicItemTypeUse[tpl.nId] = tpl;
            }
            tablemgr.Instance.g_oTblItemTypeUse = null;
        }

        /// <summary>
        /// Applies "id;value|id;value" to refData through SetAttrDouble, casting each id to AttrID;
        /// an empty string or "0" does nothing. Every part must contain both fields, because
        /// indexing happens without a length check.
        /// </summary>
        void ParseAttrs(string strAttr, BaseItem refData) {
            if (strAttr == "" || strAttr == "0") return;
            int nID = 0;
            int value = 0;
            string[] strTemp;
            string[] strArr = strAttr.Split('|');
            for (int i = 0; i < strArr.Length; i++) {
                strTemp = strArr[i].Split(';');
                nID = int.Parse(strTemp[0]);
                value = int.Parse(strTemp[1]);
                refData.SetAttrDouble((AttrID)nID, value);
            }
        }

        /// <summary>
        /// Classifies a candidate stone itemID against the stone in template. The result is CanRef
        /// when the ID is exactly template.nNextID, Highlight when IsHighLv finds the same type at
        /// a higher level, and NoNeed otherwise or when template is null. The CanRef check comes
        /// first, so the next stone is reported as CanRef even though it may also be higher.
        /// </summary>
        public int IconNeedState(int itemID, MasterStoneTemplate template) {
            if (template == null) return (int)MasterItemIcon.NoNeed;
            if (template.nNextID == itemID) //将要镶嵌上的宝石
                return (int)MasterItemIcon.CanRef;
            else if (IsHighLv(itemID, template)) //高于要镶嵌宝石的宝石
                return (int)MasterItemIcon.Highlight;
            else
                return (int)MasterItemIcon.NoNeed;
        }

        /// <summary>
        /// Reads the candidate's template through DataLayer.Instance.equipTplData rather than
        /// through this instance. An unknown itemID is logged and gives false. The result is true
        /// only for the same nType with a strictly higher nLevel, so an equal level gives false.
        /// </summary>
        public bool IsHighLv(int itemID, MasterStoneTemplate template) {
            EquipTemplateData data = DataLayer.Instance.equipTplData;
            MasterStoneTemplate tpl = data.GetMasterStoneTemplateByItemID(itemID);
            if (tpl == null) {
                LSLog.Log(LSLogTag.COMMON, "itemID:" + itemID + " 不存在的!");
                return false;
            }
            if (tpl.nType == template.nType && tpl.nLevel > template.nLevel)
                return true;
            else
                return false;
        }
    }
}
