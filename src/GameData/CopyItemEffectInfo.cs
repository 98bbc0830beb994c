/*
 * Holds the parsed row types for copy item talents, star-up, level-up and their costs, each built
 * from tablemgr rows. CopyItemEffectInfo takes its shared fields from a talent's first row and
 * keeps one CopyItemEffectRow per level. CopyItemStarUpInfo and CopyItemLvUpInfo likewise wrap
 * per-level rows. The level lookups assume the rows come in ascending level order, as in the table
 * lists. CopyItemDevData builds these during its parse and queries them.
 */
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    public class CopyItemEffectInfo
    {
        public int effectId { get; private set; }
        public string name { get; private set; }
        public string spriteName { get; private set; }

        public string atlasName { get; private set; }

        public int buffID { get; private set; }

        public CopyItemTalentType talentType { get; private set; }

        public string desc { get; private set; }

        /// <summary> 天赋类型 </summary>
        public int buffLvType => (int)talentType;

        public List<CopyItemEffectRow> copyItemEffectRowList;

        public CopyItemEffectInfo(List<StrucCTblGateItemEffect> tblList)
        {
            // The table list must not be empty. Name, icon, buff and type are read from its first
            // row only.
            StrucCTblGateItemEffect materialInfo = tblList[0];
            effectId = materialInfo.m_nEffectId;
            name = materialInfo.m_strName;


            string[] splits = materialInfo.m_strIcon.Split(';');
            // An icon string without exactly one semicolon leaves both names null. For example,
            // "Common;icon_01" gives atlas Common and sprite icon_01.
            if (splits.Length == 2)
            {
                atlasName = splits[0];
                spriteName = splits[1];
            }
            buffID = materialInfo.m_nBuffId;
            talentType = (CopyItemTalentType)materialInfo.m_nBuffLvType;
            desc = materialInfo.m_strDesc;

            copyItemEffectRowList = new List<CopyItemEffectRow>();
            for (int j = 0; j < tblList.Count; j++)
            {
                copyItemEffectRowList.Add(new CopyItemEffectRow(tblList[j]));
            }
        }

        // 获取星级对应的属性表
        public CopyItemEffectRow GetRow(int lv)
        {
            // A level at or above the last row's lv returns the last row; otherwise the first row
            // with lv at least the level is returned. For example, with rows at 1, 3 and 5, lv 2
            // gives row 3 and lv 7 gives row 5. An empty list returns null.
            if (copyItemEffectRowList.Count > 0 && copyItemEffectRowList[copyItemEffectRowList.Count - 1].lv <= lv)
            { return copyItemEffectRowList[copyItemEffectRowList.Count - 1]; }
            else
            {
                for (int i = 0; i < copyItemEffectRowList.Count; i++)
                {
                    if (lv <= copyItemEffectRowList[i].lv) { return copyItemEffectRowList[i]; }
                }
                return null;
            }
        }
        public int GetMaxLv()
        {
            // Throws on an empty row list.
            return copyItemEffectRowList[copyItemEffectRowList.Count - 1].lv;
        }
    }

    /// <summary>
    /// One cost item of a talent level: a base amount and an added amount for the same item ID.
    /// </summary>
    public class CopyItemEffConsumeInfo
    {
        public int itemID { get; private set; }
        public int consumeBase { get; private set; }
        public int consumeAdd { get; private set; }

        public CopyItemEffConsumeInfo(int itemid, int consumeBase, int consumeAdd)
        {
            itemID = itemid;
            this.consumeBase = consumeBase;
            this.consumeAdd = consumeAdd;
        }
    }


    /// <summary>
    /// 策划不务正业，加属性的描述不走这里直接解析表
    /// </summary>
    public class CopyItemEffectRow
    {
        public int lv { get; private set; }

        public AttrStruct damageAdd { get; private set; }
        public int cd { get; private set; }
        public int useCount { get; private set; }
        /// <summary>
        /// 解锁魔宠天赋等级
        /// </summary>
        public int unlockLv { get; private set; }
        /// <summary>
        /// 解锁星级等级
        /// </summary>
        public int unlockStarLv { get; private set; }
        public int preEffectId { get; private set; }
        
        // 增加的属性字段表现（）
        public Dictionary<int,int> addAttrs;
        
        /// <summary>
        /// A format string that GetTalentAddDes fills with name and value pairs taken from
        /// addAttrs.
        /// </summary>
        public string addAttrDes;

        public List<CopyItemEffConsumeInfo> consume { get; private set; }

        public CopyItemEffectRow(StrucCTblGateItemEffect tbl)
        {
            consume = new List<CopyItemEffConsumeInfo>();
            lv = tbl.m_nLevel;
            damageAdd = new AttrStruct(tbl.m_strDamageAdd);
            cd = tbl.m_nCDSub;
            useCount = tbl.m_nUseCountAdd;
            // The base and added cost strings are parallel "|" lists of "id;count" entries, and
            // the item ID comes from the base entry only. For example, base "10;5" with add "10;2"
            // gives item 10, base 5 and add 2. An empty base string or a shorter added list
            // throws.
            string[] consumeSplits = tbl.m_strAddConsume.Split('|');
            string[] baseConsumeSplits = tbl.m_strBaseConsume.Split('|');

            for (int i = 0; i < baseConsumeSplits.Length; i++)
            {
                string[] splitBase = baseConsumeSplits[i].Split(';');
                string[] splitAdd = consumeSplits[i].Split(';');
                int itemID = int.Parse(splitBase[0]);
                int consumeBase = int.Parse(splitBase[1]);
                int consumeAdd = int.Parse(splitAdd[1]);
                consume.Add(new CopyItemEffConsumeInfo(itemID, consumeBase, consumeAdd));
            }
            addAttrs = new Dictionary<int, int>();
            // An empty string leaves addAttrs empty. Otherwise "1;50|2;30" maps attribute 1 to 50
            // and attribute 2 to 30, and a repeated attribute ID throws.
            if (tbl.m_strAddAttr != "")
            {
                string[] addValueSplits = tbl.m_strAddAttr.Split('|');
                for (int i = 0; i < addValueSplits.Length; i++)
                {
                    var splits = addValueSplits[i].Split(';');
                    addAttrs.Add(int.Parse(splits[0]),int.Parse(splits[1]));
                }
            }
            addAttrDes = tbl.m_strAddAttrDes;
            unlockLv = tbl.m_nUnlockLevel;
            unlockStarLv = tbl.m_nUnlockStar;
            preEffectId = tbl.m_nPreEffectId;
        }
    }

    /// <summary>
    /// Display holder for an attribute name with its current and next values as strings.
    /// </summary>
    public class CopyItemAttrShowInfo
    {
        public string attrName;
        public string curValue;
        public string nextValue;

        public CopyItemAttrShowInfo(string attrName,string curValue,string nextValue)
        {
            this.attrName = attrName;
            this.curValue = curValue;
            this.nextValue = nextValue;
        }
    }
    
    /// <summary>
    /// 魔宠星级消耗
    /// </summary>
    public class CopyItemStarUpConsume
    {
        // 品质
        public int quality;
        // 星级
        public int level;
        // 消耗数量
        public int consumeCount;
        public int coinCount;
        public int bookExp;
        // 额外消耗
        public List<DoubleIntClass> consumeOtherList = new List<DoubleIntClass>();
        public CopyItemStarUpConsume(StrucCTblGateItemStarUpConsume tbl)
        {
            quality = tbl.m_nQuality;
            level = tbl.m_nStar;
            consumeCount = tbl.m_nPartCount;
            bookExp = tbl.m_nBookExp;
            // coinCount takes the value of the first base cost pair, so m_strBaseConsume must
            // yield at least one pair.
            consumeOtherList = DataUtil.GetDoubleIntList(tbl.m_strBaseConsume);
            coinCount = consumeOtherList[0].nValue;
        }

        private        ItemData m_cacheItemData;
        // 想法是走背包内的东西考虑之间定义一个
        public ItemData GetSilverConsumeItemData()
        {
            // Built once from the first base cost pair and cached, so later calls return the same
            // instance. With no pairs it returns null and is retried on each call.
            if (m_cacheItemData == null)
            {
                if (consumeOtherList.Count > 0)
                {
                    var data = consumeOtherList[0];
                    m_cacheItemData = new ItemData();

                    m_cacheItemData.m_nItemID = data.nKey;
                    m_cacheItemData.count = data.nValue;
                    
                    m_cacheItemData.UpdateItemData();

                }
            }
            return m_cacheItemData;
        }
    }
    public class CopyItemStarUpInfo
    {

        public int copyItemID { get; private set; }

        /// <summary> 魔宠星升阶信息 </summary>
        public List<CopyItemStarUpRow> rowList;

        public CopyItemStarUpInfo(List<StrucCTblGateItemStarUp> tblList)
        {
            rowList = new List<CopyItemStarUpRow>();
            // The item ID is read from the first row, so the list must not be empty.
            StrucCTblGateItemStarUp materialInfo = tblList[0];
            copyItemID = materialInfo.m_nCopyItemID;



            for (int j = 0; j < tblList.Count; j++)
            {
                rowList.Add(new CopyItemStarUpRow(tblList[j]));
            }
        }

        // 获取星级对应的属性表
        public CopyItemStarUpRow GetRow(int starLv)
        {
            // Only an exact star match counts; a star with no row returns null.
            for (int i = 0; i < rowList.Count; i++)
            {
                if (starLv == rowList[i].starLv) { return rowList[i]; }
            }
            return null;
        }
    }
    public class CopyItemStarUpRow
    {
        public int starLv { get; private set; }
        public int skillID { get; private set; }
        public string description { get; private set; }

        public bool cacheLock = false;
        public CopyItemStarUpRow(StrucCTblGateItemStarUp tbl)
        {
            starLv = tbl.m_nStarLv;
            skillID = tbl.m_nSkillID;
            description = tbl.m_strDesc;
        }
    }

    public class CopyItemLvUpInfo
    {
        public List<CopyItemLvUpAttr> lvUpAttrList;
        public int copyItemID { get; private set; }
        public CopyItemLvUpInfo(int copyItemID, List<StrucCTblGateItemLevelUpAttr> tblList)
        {
            lvUpAttrList = new List<CopyItemLvUpAttr>();
            this.copyItemID = copyItemID;
            for (int i = 0; i < tblList.Count; i++)
            {
                var tbl = tblList[i];
                lvUpAttrList.Add(new CopyItemLvUpAttr(tbl));
            }
        }

        /// <summary>
        /// Returns the last row whose lv is at or below the level, stopping at the first higher
        /// row. For example, with rows at 1, 10 and 20, lv 15 gives row 10 and lv 0 gives null.
        /// </summary>
        public CopyItemLvUpAttr GetAttrInfo(int lv)
        {
            CopyItemLvUpAttr attrInfo = null;
            for (int i = 0; i < lvUpAttrList.Count; i++)
            {
                if (lv >= lvUpAttrList[i].lv)
                {
                    attrInfo = lvUpAttrList[i];
                }
                else
                {
                    break;
                }
            }
            return attrInfo;
        }
    }

    public class CopyItemLvUpAttr
    {
        public int lv { get; private set; }
        public Dictionary<AttrID, int> baseAttr { get; private set; }
        public Dictionary<AttrID, int> addAttr { get; private set; }

        public CopyItemLvUpAttr(StrucCTblGateItemLevelUpAttr tbl)
        {

            lv = tbl.m_nLevel;
            baseAttr = GetAttrDict(tbl.m_strBaseAttr);
            addAttr = GetAttrDict(tbl.m_strAddAttr);
        }

        /// <summary>
        /// Parses "id;value|id;value" into a map. An empty string or a repeated attribute ID
        /// throws.
        /// </summary>
        private Dictionary<AttrID, int> GetAttrDict(string str)
        {
            Dictionary<AttrID, int> dict = new Dictionary<AttrID, int>();
            string[] splits = str.Split('|');
            for (int i = 0; i < splits.Length; i++)
            {
                string[] valSplits = splits[i].Split(';');
                dict.Add((AttrID)int.Parse(valSplits[0]), int.Parse(valSplits[1]));
            }
            return dict;
        }
    }

    public class CopyItemLvUpConsume
    {
        public int lv { get; private set; }
        public List<ItemData> consumeList { get; private set; }

        public CopyItemLvUpConsume(StrucCTblGateItemLevelUpConsume tbl)
        {
            consumeList = new List<ItemData>();
            lv = tbl.m_nLevel;
            // Each id and count pair becomes one ItemData, kept in table order.
            var splits = DataUtil.GetDoubleIntList(tbl.m_strConsume);
            for (int i = 0; i < splits.Count; i++)
            {
                DoubleIntClass valDic = splits[i];
                ItemData item = new ItemData();
                item.m_nItemID = valDic.nKey;
                item.count = valDic.nValue;
                item.UpdateItemData();
                consumeList.Add(item);
            }
        }
    }
}
