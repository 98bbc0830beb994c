/*
 * Builds, copies, checks and stores one inventory or reward item, and orders items for display. An
 * instance is filled from the item table row keyed by m_nItemID (UpdateItemData), from an
 * "id;count" string, or from an ItemDataClass or ItemDataStruct record. Serialize and Deserialize
 * write and read the fields tagged PartialSection("Serialize") in one fixed order, after the base
 * class's own data. Overwrite copies a wider set of fields from another ItemData, and
 * VerifyOverwrite reports each field that differs to OverwriteManager. CompareTo rebuilds a
 * per-instance Sorter through GetSorterRule, using a type sort ID that is looked up lazily from
 * the equip template data and then cached.
 */
using System.Collections.Generic;
using System.IO;
using Tableload;

namespace GameData
{
    /// <summary>
    /// Each override here calls its BaseItem counterpart (Serialize and Deserialize before their
    /// own fields, Overwrite and VerifyOverwrite after them), so the base class's state travels
    /// along with these fields.
    /// </summary>
    public class ItemData : BaseItem
    {
        /// <summary>
        /// Stored and streamed as a 64-bit integer (ReadInt64 on load), so a reader must consume
        /// eight bytes here.
        /// </summary>
        [PartialSection("Serialize")]
        public long guid = 0;
        /// <summary>
        /// Also 64-bit; GetEquipCount returns it, while UnpackItemData fills it through int.Parse,
        /// which limits values from that path to the int range.
        /// </summary>
        [PartialSection("Serialize")]
        public long count = 0;
        /// <summary>
        /// Backing field for pCount; it is the tagged field that gets serialized, and the property
        /// only forwards to it.
        /// </summary>
        [PartialSection("Serialize")]
        public int _pCount = 0;
        /// <summary>
        /// Wraps the private m_iDropRate declared further down, which is not serialized but is
        /// copied by Overwrite and compared by VerifyOverwrite.
        /// </summary>
        public int DropRate
        {
            get { return m_iDropRate; }
            set { m_iDropRate = value; }
        }

        public int pCount
        {
            get { return _pCount; }
            set { _pCount = value; }
        }
        
        /// <summary>
        /// Third rule in GetSorterRule, after type sort ID and quality.
        /// </summary>
        [PartialSection("Serialize")]
        public int level = 0;          //等级
        [PartialSection("Serialize")]
        public int m_nItemID;       //道具ID
        [PartialSection("Serialize")]
        public string m_strName;     //道具名称
        [PartialSection("Serialize")]
        public string m_strIcon;     //ICON名称
        [PartialSection("Serialize")]
        public int m_nLevelReq;     //使用需求等级
        [PartialSection("Serialize")]
        public int m_nResourceShowType;//资源显示方法
        [PartialSection("Serialize")]
        public int m_nType; //道具分类
        [PartialSection("Serialize")]
        public int m_nSubType = 0;  //道具子分类
        [PartialSection("Serialize")]
        public int m_nBoxSubType;     //宝箱子分类
        [PartialSection("Serialize")]
        public int m_nMaterialExp;    //材料道具特效作用点数
        [PartialSection("Serialize")]
        public int m_nQuality;      //部件品质 0白 1绿 2蓝 3紫 4橙 5红 6金
        [PartialSection("Serialize")]
        public int m_nOverlap;          //叠加上限
        [PartialSection("Serialize")]
        public int m_nGoldPrice;    //道具售价金币
        [PartialSection("Serialize")]
        public int m_nYBPrice;      //道具售价元宝
        [PartialSection("Serialize")]
        public int m_nIssell;       //是否摆摊出售 0是 1否
        [PartialSection("Serialize")]
        public int m_nLife;         //生命周期
        [PartialSection("Serialize")]
        public string m_strItemDesc; //道具描述
        [PartialSection("Serialize")]
        public int m_nCopyItemID;   //获取此道具的副本ID
        [PartialSection("Serialize")]
        public int m_nCombieItem;   //合成道具id 废弃
        [PartialSection("Serialize")]
        public int m_nCombieMat;    //合成所需的材料id 废弃
        [PartialSection("Serialize")]
        public int m_nNeedCount;    //合成所需的材料数 废弃
        [PartialSection("Serialize")]
        public int m_nCombieType;    //合成引导类型
        [PartialSection("Serialize")]
        public string content;      //弹出显示效果
        [PartialSection("Serialize")]
        public string atlas;        //用于显示二级图集名
        [PartialSection("Serialize")]
        public int nInternalQuality;        //道具内部品质
        [PartialSection("Serialize")]
        public int nActiveBuddy;        //道具激活聚灵

        [PartialSection("Serialize")]
        public int m_nBuyGoldPrice;    //道具售价金币
        /// <summary>
        /// Filled only by ParseItemSource in the older "group;copy;difficulty" format;
        /// UpdateItemData does not call that parser. Like the other list fields it may be null, and
        /// Serialize keeps null distinct from an empty list.
        /// </summary>
        [PartialSection("Serialize")]
        public List<CopyItemSource> m_listItemSource;   //道具副本来源信息
        [PartialSection("Serialize")]
        public List<int> m_listStoreSource;   //道具商城来源信息
        [PartialSection("Serialize")]
        public List<int> m_listArenaSource;   //道具竞技场来源信息
        [PartialSection("Serialize")]
        public List<int> m_listOtherSource;   //道具商店来源信息
        [PartialSection("Serialize")]
        public List<int> m_listActiveSource;   //道具活动来源信息
        /// <summary>
        /// Rebuilt by ParseNewItemSource on every UpdateItemData call, so after a table refresh it
        /// is an empty list rather than null even when the row has no sources.
        /// </summary>
        [PartialSection("Serialize")]
        public List<ItemSourceDefine> m_listSourceDefine;   //道具来源信息
        /// <summary>
        /// Replaced by ParseItemDecompose only when the table text holds entries; an empty or "0"
        /// text leaves the previous list in place.
        /// </summary>
        [PartialSection("Serialize")]
        public List<ItemDecompose> listItemDecompose; //分解的材料列表
        /// <summary>
        /// Carries no Serialize tag and is absent from Serialize, so it does not survive a
        /// write/read round trip; Overwrite and VerifyOverwrite do handle it.
        /// </summary>
        public int m_endTimeStamp;

        [PartialSection("Serialize")]
        public bool m_bTopLab = false;
        [PartialSection("Serialize")]
        public int fastType = 0; //0为无快捷使用类型
        /// <summary>
        /// This attribute applies to overlapUse below even though a blank line separates them.
        /// </summary>
        [PartialSection("Serialize")]

        public int overlapUse=0; //道具叠加上限 0为默认
        [PartialSection("Serialize")]
        public int nTransformCost = 0; //置换价格
        [PartialSection("Serialize")]
        public int nTransformTargetItemID = 0; //置换目标道具ID
        [PartialSection("Serialize")]
        public int nTransformGetCount = 0; //置换道具数量

        [PartialSection("Serialize")]
        public int m_iDropType = 0;
        /// <summary>
        /// From here on the fields are untagged and not written by Serialize; Overwrite copies most
        /// of them, so they survive copying but not streaming.
        /// </summary>
        public bool bRecommend = false;
        /// <summary>
        /// Set only once a template lookup succeeds; Overwrite copies it from the source together
        /// with the cached ID.
        /// </summary>
        private bool isSortInit = false;
        /// <summary>
        /// Cached result of m_nTypeSortID, meaningful only while isSortInit is true or after a
        /// failed template lookup.
        /// </summary>
        private int _m_nTypeSortID = 0;
        /// <summary>
        /// Fallback sort ID used whenever no template value is available.
        /// </summary>
        private readonly int typeSortDefault = 999;

        /// <summary>
        /// Lazily resolves the type's sort ID from the equip template data. Once cached it is kept
        /// even if m_nType changes later, until isSortInit is overwritten.
        /// </summary>
        public int m_nTypeSortID
        {
            get
            {
                if (!isSortInit)
                {
                    // With no template data loaded yet, return the fallback without caching, so a
                    // later call can still pick up the real value.
                    if (equipTemplateData == null)
                        return typeSortDefault;
                    ItemTypeUseTemplate templateData = equipTemplateData.GetItemTypeUse(m_nType);
                    // A missing template for this type stores the fallback but leaves isSortInit
                    // false, so every later read retries the lookup.
                    if (templateData == null)
                        _m_nTypeSortID = typeSortDefault;
                    else
                    {
                        _m_nTypeSortID = templateData.nTypeSortID;
                        // Only a found template ends the lazy lookup; e.g. m_nType 5 with a
                        // template whose nTypeSortID is 12 caches 12 for every later read.
                        isSortInit = true;
                    }
                }
                return _m_nTypeSortID;
            }

             
        }

        /// <summary>
        /// Filled by UpdateItemData from the table; not serialized.
        /// </summary>
        public int m_nYBCombinePrice;
        /// <summary>
        /// Within this class it is only copied by Overwrite and compared by VerifyOverwrite;
        /// derived classes can reach it.
        /// </summary>
        protected int _CopyCount = 0;
        /// <summary>
        /// Set by UpdateItemData to true for any nonzero m_nSourceHideSelf value in the table row.
        /// </summary>
        public bool bSourceHideSelf = false;

        public int nUseNow;
        public int nTurnTableNotice;
        public int nForgeTime;
        /// <summary>
        /// Not serialized and not set anywhere in this class; Overwrite copies it.
        /// </summary>
        public int curNeedCount = 0;
        /// <summary>
        /// Private store behind DropRate.
        /// </summary>
        int m_iDropRate = 0;
        public int m_iPrizeType = 0;
        public bool m_bisRemind = false;
        public bool m_bisHasHeader = true;

        /// <summary>
        /// The Sorter must exist before CompareTo or GetSorterRule runs, because GetSorterRule
        /// clears it without a null check.
        /// </summary>
        public ItemData()
        {
            m_sorter = new Sorter();
        }


        /// <summary>
        /// Copies field values from another ItemData in place, then runs the base class's copy and
        /// the custom hook.
        /// </summary>
        public override void Overwrite(BaseItem other)
        {
            // When DataStructure reports this instance as already overwritten, the method returns
            // at once, skipping the base copy and Overwrite_Custom as well.
            if (DataStructure.HasOverwrite(this)) return;
            // A non-ItemData argument skips the field copy but still reaches base.Overwrite and
            // Overwrite_Custom below.
            if(other is ItemData)
            {
                var newData = other as ItemData;
                guid = newData.guid;
                count = newData.count;
                _pCount = newData._pCount;
                level = newData.level;
                m_nItemID = newData.m_nItemID;
                m_strName = newData.m_strName;
                m_strIcon = newData.m_strIcon;
                m_nLevelReq = newData.m_nLevelReq;
                m_nResourceShowType = newData.m_nResourceShowType;
                m_nType = newData.m_nType;
                m_nSubType = newData.m_nSubType;
                m_nBoxSubType = newData.m_nBoxSubType;
                m_nMaterialExp = newData.m_nMaterialExp;
                m_nQuality = newData.m_nQuality;
                m_nOverlap = newData.m_nOverlap;
                m_nGoldPrice = newData.m_nGoldPrice;
                m_nYBPrice = newData.m_nYBPrice;
                m_nIssell = newData.m_nIssell;
                m_nLife = newData.m_nLife;
                m_strItemDesc = newData.m_strItemDesc;
                m_nCopyItemID = newData.m_nCopyItemID;
                m_nCombieItem = newData.m_nCombieItem;
                m_nCombieMat = newData.m_nCombieMat;
                m_nNeedCount = newData.m_nNeedCount;
                m_nCombieType = newData.m_nCombieType;
                content = newData.content;
                atlas = newData.atlas;
                m_bTopLab = newData.m_bTopLab;
                fastType = newData.fastType;
                overlapUse = newData.overlapUse;
                nInternalQuality = newData.nInternalQuality;
                nActiveBuddy = newData.nActiveBuddy;
                m_nBuyGoldPrice = newData.m_nBuyGoldPrice;
                // For each list: a null source makes this list null; otherwise this instance's
                // list object is kept (or created when absent) and the source is handed to the
                // list Overwrite extension.
                if (newData.m_listItemSource==null)
                {
                    m_listItemSource = null;
                }
                else
                {
                    if (m_listItemSource == null) m_listItemSource = new List<CopyItemSource>();
                    m_listItemSource.Overwrite(newData.m_listItemSource);
                }
                if (newData.m_listStoreSource==null)
                {
                    m_listStoreSource = null;
                }
                else
                {
                    if (m_listStoreSource == null) m_listStoreSource = new List<int>();
                    m_listStoreSource.Overwrite(newData.m_listStoreSource);
                }
                if (newData.m_listArenaSource==null)
                {
                    m_listArenaSource = null;
                }
                else
                {
                    if (m_listArenaSource == null) m_listArenaSource = new List<int>();
                    m_listArenaSource.Overwrite(newData.m_listArenaSource);
                }
                if (newData.m_listOtherSource==null)
                {
                    m_listOtherSource = null;
                }
                else
                {
                    if (m_listOtherSource == null) m_listOtherSource = new List<int>();
                    m_listOtherSource.Overwrite(newData.m_listOtherSource);
                }
                if (newData.m_listActiveSource==null)
                {
                    m_listActiveSource = null;
                }
                else
                {
                    if (m_listActiveSource == null) m_listActiveSource = new List<int>();
                    m_listActiveSource.Overwrite(newData.m_listActiveSource);
                }
                if (newData.m_listSourceDefine==null)
                {
                    m_listSourceDefine = null;
                }
                else
                {
                    if (m_listSourceDefine == null) m_listSourceDefine = new List<ItemSourceDefine>();
                    m_listSourceDefine.Overwrite(newData.m_listSourceDefine);
                }
                if (newData.listItemDecompose==null)
                {
                    listItemDecompose = null;
                }
                else
                {
                    if (listItemDecompose == null) listItemDecompose = new List<ItemDecompose>();
                    listItemDecompose.Overwrite(newData.listItemDecompose);
                }
                // Untagged fields are copied too, so Overwrite carries state that Serialize would
                // drop.
                nTransformCost = newData.nTransformCost;
                nTransformTargetItemID = newData.nTransformTargetItemID;
                nTransformGetCount = newData.nTransformGetCount;
                m_iDropType = newData.m_iDropType;
                bRecommend = newData.bRecommend;
                _CopyCount = newData._CopyCount;
                curNeedCount = newData.curNeedCount;
                m_iDropRate = newData.m_iDropRate;
                m_iPrizeType = newData.m_iPrizeType;
                m_bisRemind = newData.m_bisRemind;
                m_bisHasHeader = newData.m_bisHasHeader;
                m_endTimeStamp = newData.m_endTimeStamp;
                // Copying the lazy sort cache keeps m_nTypeSortID consistent with the copied
                // m_nType when the source had already resolved it.
                isSortInit = newData.isSortInit;
                _m_nTypeSortID = newData._m_nTypeSortID;
                m_nYBCombinePrice = newData.m_nYBCombinePrice;
                nUseNow = newData.nUseNow;
                nTurnTableNotice = newData.nTurnTableNotice;
                nForgeTime = newData.nForgeTime;
                bSourceHideSelf = newData.bSourceHideSelf;
            }
            // Runs after the field copy, and only when the early return above was not taken.
            base.Overwrite(other);
            Overwrite_Custom(other);
        }

        /// <summary>
        /// Compares this instance with another ItemData field by field and records every mismatch;
        /// it changes no state here. Each report carries a path of the form
        /// "&lt;path&gt;-&lt;fieldName&gt;" plus this value and the other value as text.
        /// </summary>
        public override void VerifyOverwrite(string path, BaseItem other)
        {
            if (other is ItemData)
            {
                var newData = other as ItemData;
                // Example: path "bag" and guids 10 and 11 push ("bag-guid", "10", "11").
                if (guid != newData.guid)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-guid", path), guid.ToString(), newData.guid.ToString());
                }
                if (count != newData.count)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-count", path), count.ToString(), newData.count.ToString());
                }
                if (_pCount != newData._pCount)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-_pCount", path), _pCount.ToString(), newData._pCount.ToString());
                }
                if (level != newData.level)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-level", path), level.ToString(), newData.level.ToString());
                }
                if (m_nItemID != newData.m_nItemID)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nItemID", path), m_nItemID.ToString(), newData.m_nItemID.ToString());
                }
                if (m_strName != newData.m_strName)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_strName", path), m_strName.ToString(), newData.m_strName.ToString());
                }
                if (m_strIcon != newData.m_strIcon)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_strIcon", path), m_strIcon.ToString(), newData.m_strIcon.ToString());
                }
                if (m_nLevelReq != newData.m_nLevelReq)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nLevelReq", path), m_nLevelReq.ToString(), newData.m_nLevelReq.ToString());
                }
                if (m_nResourceShowType != newData.m_nResourceShowType)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nResourceShowType", path), m_nResourceShowType.ToString(), newData.m_nResourceShowType.ToString());
                }
                if (m_nType != newData.m_nType)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nType", path), m_nType.ToString(), newData.m_nType.ToString());
                }
                if (m_nSubType != newData.m_nSubType)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nSubType", path), m_nSubType.ToString(), newData.m_nSubType.ToString());
                }
                if (m_nBoxSubType != newData.m_nBoxSubType)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nBoxSubType", path), m_nBoxSubType.ToString(), newData.m_nBoxSubType.ToString());
                }
                if (m_nMaterialExp != newData.m_nMaterialExp)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nMaterialExp", path), m_nMaterialExp.ToString(), newData.m_nMaterialExp.ToString());
                }
                if (m_nQuality != newData.m_nQuality)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nQuality", path), m_nQuality.ToString(), newData.m_nQuality.ToString());
                }
                if (m_nOverlap != newData.m_nOverlap)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nOverlap", path), m_nOverlap.ToString(), newData.m_nOverlap.ToString());
                }
                if (m_nGoldPrice != newData.m_nGoldPrice)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nGoldPrice", path), m_nGoldPrice.ToString(), newData.m_nGoldPrice.ToString());
                }
                if (m_nYBPrice != newData.m_nYBPrice)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nYBPrice", path), m_nYBPrice.ToString(), newData.m_nYBPrice.ToString());
                }
                if (m_nIssell != newData.m_nIssell)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nIssell", path), m_nIssell.ToString(), newData.m_nIssell.ToString());
                }
                if (m_nLife != newData.m_nLife)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nLife", path), m_nLife.ToString(), newData.m_nLife.ToString());
                }
                if (m_strItemDesc != newData.m_strItemDesc)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_strItemDesc", path), m_strItemDesc.ToString(), newData.m_strItemDesc.ToString());
                }
                if (m_nCopyItemID != newData.m_nCopyItemID)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nCopyItemID", path), m_nCopyItemID.ToString(), newData.m_nCopyItemID.ToString());
                }
                if (m_nCombieItem != newData.m_nCombieItem)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nCombieItem", path), m_nCombieItem.ToString(), newData.m_nCombieItem.ToString());
                }
                if (m_nCombieMat != newData.m_nCombieMat)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nCombieMat", path), m_nCombieMat.ToString(), newData.m_nCombieMat.ToString());
                }
                if (m_nNeedCount != newData.m_nNeedCount)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nNeedCount", path), m_nNeedCount.ToString(), newData.m_nNeedCount.ToString());
                }
                if (m_nCombieType != newData.m_nCombieType)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nCombieType", path), m_nCombieType.ToString(), newData.m_nCombieType.ToString());
                }
                if (content != newData.content)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-content", path), content.ToString(), newData.content.ToString());
                }
                if (atlas != newData.atlas)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-atlas", path), atlas.ToString(), newData.atlas.ToString());
                }
                if (m_bTopLab != newData.m_bTopLab)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_bTopLab", path), m_bTopLab.ToString(), newData.m_bTopLab.ToString());
                }
                if (fastType != newData.fastType)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-fastType", path), fastType.ToString(), newData.fastType.ToString());
                }
                if (overlapUse != newData.overlapUse)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-overlapUse", path), overlapUse.ToString(), newData.overlapUse.ToString());
                }
                if (nInternalQuality != newData.nInternalQuality)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-nInternalQuality", path), nInternalQuality.ToString(), newData.nInternalQuality.ToString());
                }
                if (nActiveBuddy != newData.nActiveBuddy)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-nActiveBuddy", path), nActiveBuddy.ToString(), newData.nActiveBuddy.ToString());
                }
                if (m_nBuyGoldPrice != newData.m_nBuyGoldPrice)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nBuyGoldPrice", path), m_nBuyGoldPrice.ToString(), newData.m_nBuyGoldPrice.ToString());
                }
                // A null list here with a non-null list on the other side is reported with the
                // fixed texts "null" and "not null"; two nulls report nothing.
                if (m_listItemSource==null)
                {
                    if (newData.m_listItemSource != null) OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_listItemSource", path), "null","not null");
                }
                else
                {
                    // A non-null list is handed to GameDataEx_Verify with the same path scheme,
                    // which decides how element differences are reported.
                    GameDataEx_Verify.VerifyOverwrite(m_listItemSource, string.Format("{0}-m_listItemSource", path), newData.m_listItemSource);
                }
                if (m_listStoreSource==null)
                {
                    if (newData.m_listStoreSource != null) OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_listStoreSource", path), "null","not null");
                }
                else
                {
                    GameDataEx_Verify.VerifyOverwrite(m_listStoreSource, string.Format("{0}-m_listStoreSource", path), newData.m_listStoreSource);
                }
                if (m_listArenaSource==null)
                {
                    if (newData.m_listArenaSource != null) OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_listArenaSource", path), "null","not null");
                }
                else
                {
                    GameDataEx_Verify.VerifyOverwrite(m_listArenaSource, string.Format("{0}-m_listArenaSource", path), newData.m_listArenaSource);
                }
                if (m_listOtherSource==null)
                {
                    if (newData.m_listOtherSource != null) OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_listOtherSource", path), "null","not null");
                }
                else
                {
                    GameDataEx_Verify.VerifyOverwrite(m_listOtherSource, string.Format("{0}-m_listOtherSource", path), newData.m_listOtherSource);
                }
                if (m_listActiveSource==null)
                {
                    if (newData.m_listActiveSource != null) OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_listActiveSource", path), "null","not null");
                }
                else
                {
                    GameDataEx_Verify.VerifyOverwrite(m_listActiveSource, string.Format("{0}-m_listActiveSource", path), newData.m_listActiveSource);
                }
                if (m_listSourceDefine==null)
                {
                    if (newData.m_listSourceDefine != null) OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_listSourceDefine", path), "null","not null");
                }
                else
                {
                    GameDataEx_Verify.VerifyOverwrite(m_listSourceDefine, string.Format("{0}-m_listSourceDefine", path), newData.m_listSourceDefine);
                }
                if (listItemDecompose==null)
                {
                    if (newData.listItemDecompose != null) OverwriteManager.PushErrorOverwrite(string.Format("{0}-listItemDecompose", path), "null","not null");
                }
                else
                {
                    GameDataEx_Verify.VerifyOverwrite(listItemDecompose, string.Format("{0}-listItemDecompose", path), newData.listItemDecompose);
                }
                if (nTransformCost != newData.nTransformCost)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-nTransformCost", path), nTransformCost.ToString(), newData.nTransformCost.ToString());
                }
                if (nTransformTargetItemID != newData.nTransformTargetItemID)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-nTransformTargetItemID", path), nTransformTargetItemID.ToString(), newData.nTransformTargetItemID.ToString());
                }
                if (nTransformGetCount != newData.nTransformGetCount)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-nTransformGetCount", path), nTransformGetCount.ToString(), newData.nTransformGetCount.ToString());
                }
                if (m_iDropType != newData.m_iDropType)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_iDropType", path), m_iDropType.ToString(), newData.m_iDropType.ToString());
                }
                if (bRecommend != newData.bRecommend)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-bRecommend", path), bRecommend.ToString(), newData.bRecommend.ToString());
                }
                if (_CopyCount != newData._CopyCount)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-_CopyCount", path), _CopyCount.ToString(), newData._CopyCount.ToString());
                }
                if (curNeedCount != newData.curNeedCount)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-curNeedCount", path), curNeedCount.ToString(), newData.curNeedCount.ToString());
                }
                if (m_iDropRate != newData.m_iDropRate)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_iDropRate", path), m_iDropRate.ToString(), newData.m_iDropRate.ToString());
                }
                if (m_iPrizeType != newData.m_iPrizeType)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_iPrizeType", path), m_iPrizeType.ToString(), newData.m_iPrizeType.ToString());
                }
                if (m_bisRemind != newData.m_bisRemind)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_bisRemind", path), m_bisRemind.ToString(), newData.m_bisRemind.ToString());
                }
                if (m_bisHasHeader != newData.m_bisHasHeader)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_bisHasHeader", path), m_bisHasHeader.ToString(), newData.m_bisHasHeader.ToString());
                }
                if (m_endTimeStamp != newData.m_endTimeStamp)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_endTimeStamp", path), m_endTimeStamp.ToString(), newData.m_endTimeStamp.ToString());
                }
                // The lazy sort cache is compared too, so two copies can differ here only because
                // one of them has read m_nTypeSortID.
                if (isSortInit != newData.isSortInit)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-isSortInit", path), isSortInit.ToString(), newData.isSortInit.ToString());
                }
                if (_m_nTypeSortID != newData._m_nTypeSortID)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-_m_nTypeSortID", path), _m_nTypeSortID.ToString(), newData._m_nTypeSortID.ToString());
                }
                if (m_nYBCombinePrice != newData.m_nYBCombinePrice)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-m_nYBCombinePrice", path), m_nYBCombinePrice.ToString(), newData.m_nYBCombinePrice.ToString());
                }
                if (nUseNow != newData.nUseNow)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-nUseNow", path), nUseNow.ToString(), newData.nUseNow.ToString());
                }
                if (nTurnTableNotice != newData.nTurnTableNotice)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-nTurnTableNotice", path), nTurnTableNotice.ToString(), newData.nTurnTableNotice.ToString());
                }
                if (nForgeTime != newData.nForgeTime)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-nForgeTime", path), nForgeTime.ToString(), newData.nForgeTime.ToString());
                }
                if (bSourceHideSelf != newData.bSourceHideSelf)
                {
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-bSourceHideSelf", path), bSourceHideSelf.ToString(), newData.bSourceHideSelf.ToString());
                }
            }
            // The base check runs even when the argument is not an ItemData.
            base.VerifyOverwrite(path, other);
        }

        /// <summary>
        /// Writes the tagged fields in an order that Deserialize must read back exactly; adding,
        /// removing or moving a write here needs the same change in Deserialize.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            // Base data comes first, matching base.Deserialize at the start of Deserialize.
            base.Serialize(bw);
            bw.Write(guid);
            bw.Write(count);
            bw.Write(_pCount);
            bw.Write(level);
            bw.Write(m_nItemID);
            // Strings go through DataUtil so that DataUtil.ReadString can read them back.
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strIcon);
            bw.Write(m_nLevelReq);
            bw.Write(m_nResourceShowType);
            bw.Write(m_nType);
            bw.Write(m_nSubType);
            bw.Write(m_nBoxSubType);
            bw.Write(m_nMaterialExp);
            bw.Write(m_nQuality);
            bw.Write(m_nOverlap);
            bw.Write(m_nGoldPrice);
            bw.Write(m_nYBPrice);
            bw.Write(m_nIssell);
            bw.Write(m_nLife);
            DataUtil.Write(bw, m_strItemDesc);
            bw.Write(m_nCopyItemID);
            bw.Write(m_nCombieItem);
            bw.Write(m_nCombieMat);
            bw.Write(m_nNeedCount);
            bw.Write(m_nCombieType);
            DataUtil.Write(bw, content);
            DataUtil.Write(bw, atlas);
            // These three are written after atlas and before nInternalQuality, not in declaration
            // order; the stream order is what counts.
            bw.Write(m_bTopLab);
            bw.Write(fastType);
            bw.Write(overlapUse);
            bw.Write(nInternalQuality);
            bw.Write(nActiveBuddy);
            bw.Write(m_nBuyGoldPrice);
            // Object list layout: an int count, then for each element a bool presence flag
            // followed by the element's own serialized form when present. Example: [a, null]
            // writes 2, true, a's bytes, false.
            if (m_listItemSource != null)
            {
                bw.Write(m_listItemSource.Count);
                for (int m_listItemSource_i = 0; m_listItemSource_i < m_listItemSource.Count; m_listItemSource_i++)
                {
                    if (m_listItemSource[m_listItemSource_i]!=null){
                        bw.Write(true);
                        m_listItemSource[m_listItemSource_i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                // A null list is written as count -1, which Deserialize turns back into null; an
                // empty list writes 0.
                bw.Write(-1);
            }
            // Int lists carry no per-element flag: [5, 7] writes 2, 5, 7.
            if (m_listStoreSource != null)
            {
                bw.Write(m_listStoreSource.Count);
                for (int m_listStoreSource_i = 0; m_listStoreSource_i < m_listStoreSource.Count; m_listStoreSource_i++)
                {
                    bw.Write(m_listStoreSource[m_listStoreSource_i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_listArenaSource != null)
            {
                bw.Write(m_listArenaSource.Count);
                for (int m_listArenaSource_i = 0; m_listArenaSource_i < m_listArenaSource.Count; m_listArenaSource_i++)
                {
                    bw.Write(m_listArenaSource[m_listArenaSource_i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_listOtherSource != null)
            {
                bw.Write(m_listOtherSource.Count);
                for (int m_listOtherSource_i = 0; m_listOtherSource_i < m_listOtherSource.Count; m_listOtherSource_i++)
                {
                    bw.Write(m_listOtherSource[m_listOtherSource_i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_listActiveSource != null)
            {
                bw.Write(m_listActiveSource.Count);
                for (int m_listActiveSource_i = 0; m_listActiveSource_i < m_listActiveSource.Count; m_listActiveSource_i++)
                {
                    bw.Write(m_listActiveSource[m_listActiveSource_i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_listSourceDefine != null)
            {
                bw.Write(m_listSourceDefine.Count);
                for (int m_listSourceDefine_i = 0; m_listSourceDefine_i < m_listSourceDefine.Count; m_listSourceDefine_i++)
                {
                    if (m_listSourceDefine[m_listSourceDefine_i]!=null){
                        bw.Write(true);
                        m_listSourceDefine[m_listSourceDefine_i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (listItemDecompose != null)
            {
                bw.Write(listItemDecompose.Count);
                for (int listItemDecompose_i = 0; listItemDecompose_i < listItemDecompose.Count; listItemDecompose_i++)
                {
                    if (listItemDecompose[listItemDecompose_i]!=null){
                        bw.Write(true);
                        listItemDecompose[listItemDecompose_i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            // The transform fields and drop type close the record and are read last.
            bw.Write(nTransformCost);
            bw.Write(nTransformTargetItemID);
            bw.Write(nTransformGetCount);
            bw.Write(m_iDropType);
        }

        /// <summary>
        /// Reads fields in the exact order Serialize wrote them; any mismatch shifts every later
        /// read.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            // Base data is read first, mirroring base.Serialize at the start of Serialize.
            base.Deserialize(br);
            guid = br.ReadInt64();
            count = br.ReadInt64();
            _pCount = br.ReadInt32();
            level = br.ReadInt32();
            m_nItemID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_nLevelReq = br.ReadInt32();
            m_nResourceShowType = br.ReadInt32();
            m_nType = br.ReadInt32();
            m_nSubType = br.ReadInt32();
            m_nBoxSubType = br.ReadInt32();
            m_nMaterialExp = br.ReadInt32();
            m_nQuality = br.ReadInt32();
            m_nOverlap = br.ReadInt32();
            m_nGoldPrice = br.ReadInt32();
            m_nYBPrice = br.ReadInt32();
            m_nIssell = br.ReadInt32();
            m_nLife = br.ReadInt32();
            m_strItemDesc = DataUtil.ReadString(br);
            m_nCopyItemID = br.ReadInt32();
            m_nCombieItem = br.ReadInt32();
            m_nCombieMat = br.ReadInt32();
            m_nNeedCount = br.ReadInt32();
            m_nCombieType = br.ReadInt32();
            content = DataUtil.ReadString(br);
            atlas = DataUtil.ReadString(br);
            m_bTopLab = br.ReadBoolean();
            fastType = br.ReadInt32();
            overlapUse = br.ReadInt32();
            nInternalQuality = br.ReadInt32();
            nActiveBuddy = br.ReadInt32();
            m_nBuyGoldPrice = br.ReadInt32();
            // Every list is replaced by a new one (or null), so previous contents and list objects
            // are discarded.
            int m_listItemSource_Size = br.ReadInt32();
            // Only -1 means null; any other negative size gives an empty list because the loop
            // does not run.
            if (m_listItemSource_Size != -1)
            {
                m_listItemSource = new List<CopyItemSource>();
                for (int m_listItemSource_i = 0; m_listItemSource_i < m_listItemSource_Size; m_listItemSource_i++)
                {
                    CopyItemSource m_listItemSource_value = null;
                    // A false flag keeps the null placeholder, so the element count and positions
                    // match what was written.
                    if (br.ReadBoolean()) {
                        m_listItemSource_value = new CopyItemSource();
                        m_listItemSource_value.Deserialize(br);
                    }
                    m_listItemSource.Add(m_listItemSource_value);
                }
            }
            else
            {
                m_listItemSource = null;
            }
            // Int list sizes are followed by raw ints with no presence flags.
            int m_listStoreSource_Size = br.ReadInt32();
            if (m_listStoreSource_Size != -1)
            {
                m_listStoreSource = new List<int>();
                for (int m_listStoreSource_i = 0; m_listStoreSource_i < m_listStoreSource_Size; m_listStoreSource_i++)
                {
                    int m_listStoreSource_value = br.ReadInt32();
                    m_listStoreSource.Add(m_listStoreSource_value);
                }
            }
            else
            {
                m_listStoreSource = null;
            }
            int m_listArenaSource_Size = br.ReadInt32();
            if (m_listArenaSource_Size != -1)
            {
                m_listArenaSource = new List<int>();
                for (int m_listArenaSource_i = 0; m_listArenaSource_i < m_listArenaSource_Size; m_listArenaSource_i++)
                {
                    int m_listArenaSource_value = br.ReadInt32();
                    m_listArenaSource.Add(m_listArenaSource_value);
                }
            }
            else
            {
                m_listArenaSource = null;
            }
            int m_listOtherSource_Size = br.ReadInt32();
            if (m_listOtherSource_Size != -1)
            {
                m_listOtherSource = new List<int>();
                for (int m_listOtherSource_i = 0; m_listOtherSource_i < m_listOtherSource_Size; m_listOtherSource_i++)
                {
                    int m_listOtherSource_value = br.ReadInt32();
                    m_listOtherSource.Add(m_listOtherSource_value);
                }
            }
            else
            {
                m_listOtherSource = null;
            }
            int m_listActiveSource_Size = br.ReadInt32();
            if (m_listActiveSource_Size != -1)
            {
                m_listActiveSource = new List<int>();
                for (int m_listActiveSource_i = 0; m_listActiveSource_i < m_listActiveSource_Size; m_listActiveSource_i++)
                {
                    int m_listActiveSource_value = br.ReadInt32();
                    m_listActiveSource.Add(m_listActiveSource_value);
                }
            }
            else
            {
                m_listActiveSource = null;
            }
            int m_listSourceDefine_Size = br.ReadInt32();
            if (m_listSourceDefine_Size != -1)
            {
                m_listSourceDefine = new List<ItemSourceDefine>();
                for (int m_listSourceDefine_i = 0; m_listSourceDefine_i < m_listSourceDefine_Size; m_listSourceDefine_i++)
                {
                    ItemSourceDefine m_listSourceDefine_value = null;
                    if (br.ReadBoolean()) {
                        m_listSourceDefine_value = new ItemSourceDefine();
                        m_listSourceDefine_value.Deserialize(br);
                    }
                    m_listSourceDefine.Add(m_listSourceDefine_value);
                }
            }
            else
            {
                m_listSourceDefine = null;
            }
            int listItemDecompose_Size = br.ReadInt32();
            if (listItemDecompose_Size != -1)
            {
                listItemDecompose = new List<ItemDecompose>();
                for (int listItemDecompose_i = 0; listItemDecompose_i < listItemDecompose_Size; listItemDecompose_i++)
                {
                    ItemDecompose listItemDecompose_value = null;
                    if (br.ReadBoolean()) {
                        listItemDecompose_value = new ItemDecompose();
                        listItemDecompose_value.Deserialize(br);
                    }
                    listItemDecompose.Add(listItemDecompose_value);
                }
            }
            else
            {
                listItemDecompose = null;
            }
            nTransformCost = br.ReadInt32();
            nTransformTargetItemID = br.ReadInt32();
            nTransformGetCount = br.ReadInt32();
            m_iDropType = br.ReadInt32();
            // Runs after every field, list included, has been read.
            Deserialize_End();
        }


        #region 装备专用

        /// <summary>
        /// 被拿取出来的时候(或损毁)
        /// </summary>
        public virtual void CaculatePeakData()
        {
        }
		/// <summary>
		/// Returns the stack count; derived types can override it.
		/// </summary>
		public virtual long GetEquipCount()
		{
			return count;
		}	

        #endregion

        /// <summary>
        /// 由道具数据初始化道具信息
        /// </summary>
        public virtual void UpdateItemData(bool isPvp = false)
        {
            // Looks up the table row by the current m_nItemID, so the ID must be set before
            // calling.
            var itemTableLine = tablemgr.Instance.g_oTblItem.Get(m_nItemID);
            // An unknown ID leaves every field unchanged, including any partly filled data.
            if (itemTableLine == null)
                return;
            // Fields not assigned below, such as guid, count, level, m_nSubType and content, keep
            // their current values.
            m_nItemID = itemTableLine.m_nItemID;
            m_strName = itemTableLine.m_strName;
            m_strIcon = itemTableLine.m_strIcon;
            m_nLevelReq = itemTableLine.m_nLevelReq;
            m_nResourceShowType = itemTableLine.m_nResourceShow;
            m_nType = itemTableLine.m_nType;
            m_nQuality = itemTableLine.m_nQuality;
            m_nOverlap = itemTableLine.m_nOverlap;
            m_nGoldPrice = itemTableLine.m_nGoldPrice;
            m_nBuyGoldPrice = itemTableLine.m_nBuyGoldPrice;
            m_nYBPrice = itemTableLine.m_nYBPrice;
            m_nYBCombinePrice = itemTableLine.m_nYBCombiePrice;
            m_nIssell = itemTableLine.m_nIssell;
            m_nLife = itemTableLine.m_nLife;
            m_strItemDesc = itemTableLine.m_strItemDesc;
            // Rebuilds m_listSourceDefine from the row's source text; the older source lists are
            // not touched here.
            ParseNewItemSource(itemTableLine.m_strItemSource);
            bSourceHideSelf = (itemTableLine.m_nSourceHideSelf == 0 ? false : true);
            m_nCopyItemID = itemTableLine.m_nCopyItemID;
            m_nCombieItem = itemTableLine.m_nCombieItem;
            // The combine-material text must be an integer, otherwise int.Parse throws and the
            // assignments after this line are not made.
            m_nCombieMat = int.Parse(itemTableLine.m_strCombieMaterial);
            m_nNeedCount = itemTableLine.m_nCombieReqNum;
            m_nCombieType = itemTableLine.m_nCombieType;
            atlas = itemTableLine.m_strAtlas;
            fastType = itemTableLine.m_nFastType;
            overlapUse = itemTableLine.m_nOverlapUse;
            nInternalQuality = itemTableLine.m_nInternalQuality;
            // Only these two item types take the row's conversion ID; every other type resets
            // nActiveBuddy to 0.
            if (itemTableLine.m_nType == (int)ItemType.Item_Type_Eternal || itemTableLine.m_nType == (int)ItemType.Item_Type_BuddyTicket)
                nActiveBuddy = itemTableLine.m_nConvertID;
            else
                nActiveBuddy = 0;
            nUseNow = itemTableLine.m_nUseNow;
            nTurnTableNotice = itemTableLine.m_nTurnTableNotice;
            nForgeTime = itemTableLine.m_nForgeTime;
            m_nBoxSubType = itemTableLine.m_nBoxSubType;
            m_nMaterialExp = itemTableLine.m_nMaterialExp;
            // These run last, so a parse exception in either leaves the earlier fields already
            // refreshed.
            ParseItemDecompose(itemTableLine.m_strDecompose);
            ParseItemTransform(itemTableLine.m_strTransform);
        }

        /// <summary>
        /// Maps attribute display names to their value strings from m_dictAttrStr, leaving out the
        /// fight attribute.
        /// </summary>
        public virtual Dictionary<string, string> GetAttrDesc()
        {
            var dic = new Dictionary<string, string>();
            using (var enumerator = m_dictAttrStr.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // The fight attribute entry is skipped entirely.
                    if (enumerator.Current.Key == (int)AttrID.Attr_Fight)
                    {
                        continue;
                    }
                    // Keys come from attrData.GetAttrName with false as the second argument; if
                    // two IDs yield the same name, the later entry in enumeration order replaces
                    // the earlier one.
                    dic[attrData.GetAttrName(enumerator.Current.Key, false)] =
                            enumerator.Current.Value;
                }
            }
            return dic;
        }


        /// <summary>
        /// Delegates to the rules built by GetSorterRule; since the Sorter is rebuilt per call,
        /// each comparison uses only the current pair.
        /// </summary>
        public override int CompareTo(object data)
        {
            return GetSorterRule(data).DoSort();
        }


        /// <summary>
        /// Parses "cost|target;count" into the three transform fields. Example: "500|1001;2" sets
        /// cost 500, target 1001 and count 2.
        /// </summary>
        private void ParseItemTransform(string strItemTransform)
        {
            // Empty pieces are dropped, so "|1001;2" yields one piece, "1001;2", which is then
            // read as the cost.
            string[] itemData = strItemTransform.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (itemData.Length > 0)
            {
                // On a failed parse TryParse writes 0, so in the example above the cost becomes 0
                // and target and count are left unchanged.
                int.TryParse(itemData[0], out nTransformCost);
            }
            if (itemData.Length > 1)
            {
                string[] detailData = itemData[1].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                // Target and count are set only when both are present; "500|1001" updates the cost
                // alone.
                if (detailData.Length > 1)
                {
                    int.TryParse(detailData[0], out nTransformTargetItemID);
                    int.TryParse(detailData[1], out nTransformGetCount);
                }
            }
        }

        /// <summary>
        /// Parses "itemID;num|itemID;num" into listItemDecompose; e.g. "2001;3|2002;5" gives two
        /// entries, (2001, 3) and (2002, 5).
        /// </summary>
        public void ParseItemDecompose(string strItemDecompose)
        {
            string[] item = null;
            // Null, empty or "0" text returns without touching the existing list.
            if (!string.IsNullOrEmpty(strItemDecompose) && strItemDecompose != "0")
            {
                listItemDecompose = new List<ItemDecompose>();
                string[] source = strItemDecompose.Split('|');
                for (int i = 0; i < source.Length; i++)
                {
                    // Skips empty pieces such as the one after a trailing '|'.
                    if (string.IsNullOrEmpty(source[i])) continue;
                    item = source[i].Split(';');
                    // Pieces without exactly two parts are skipped silently; non-numeric parts
                    // make int.Parse throw.
                    if (item != null && item.Length == 2)
                    {
                        ItemDecompose newItemDecompose = new ItemDecompose();
                        newItemDecompose.nItemID = int.Parse(item[0]);
                        newItemDecompose.nDecomposeNum = int.Parse(item[1]);
                        listItemDecompose.Add(newItemDecompose);
                    }
                }
            }
        }

        /// <summary>
        /// 节点解析方式
        /// </summary>
        /// <param name="strSource"></param>
        public void ParseNewItemSource(string strSource)
        {
            // Starts from a new empty list, so "0" or empty text leaves an empty list instead of
            // null.
            m_listSourceDefine = new List<ItemSourceDefine>();
            string[] item = null;
            if (!string.IsNullOrEmpty(strSource) && strSource != "0")
            {
                string[] source = strSource.Split('|');
                for (int i = 0; i < source.Length; i++)
                {
                    // Each piece is "type;param;param..."; e.g. "3;10;20|5" gives type 3 with
                    // params ["10", "20"] and type 5 with none.
                    if (string.IsNullOrEmpty(source[i])) continue;
                    ItemSourceDefine itemSourceDefine = new ItemSourceDefine();
                    itemSourceDefine.SourceParam = new List<string>();
                    item = source[i].Split(';');
                    if (item.Length == 0) continue;
                    // The first part must be an integer; the remaining parts are kept as strings.
                    itemSourceDefine.SourceType = int.Parse(item[0]);
                    for (int j = 1; j < item.Length; j++)
                        itemSourceDefine.SourceParam.Add(item[j]);
                    m_listSourceDefine.Add(itemSourceDefine);
                }
            }
        }

        /// <summary>
        /// 老的来源解析方式
        /// </summary>
        /// <param name="strSource"></param>
        /// <param name="strStoreSource"></param>
        /// <param name="strActiveSource"></param>
        /// <param name="strArenaSource"></param>
        /// <param name="strOtherSource"></param>
        public void ParseItemSource(string strSource, string strStoreSource, string strActiveSource, string strArenaSource, string strOtherSource)
        {
            // Resets the five older source lists to empty lists before parsing, so earlier
            // contents are dropped; m_listSourceDefine is left as it was.
            m_listItemSource = new List<CopyItemSource>();
            m_listActiveSource = new List<int>();
            m_listStoreSource = new List<int>();
            m_listOtherSource = new List<int>();
            m_listArenaSource = new List<int>();
            string[] item = null;
            if (!string.IsNullOrEmpty(strSource))
            {
                string[] source = strSource.Split('|');
                for (int i = 0; i < source.Length; i++)
                {
                    if (string.IsNullOrEmpty(source[i])) continue;
                    CopyItemSource copyItemSource = new CopyItemSource();
                    item = source[i].Split(';');
                    // Copy entries need at least "group;copy;difficulty"; shorter pieces are
                    // skipped and parts beyond the third are ignored.
                    if (item.Length >= 3)
                    {
                        copyItemSource.nGroupID = int.Parse(item[0]);
                        copyItemSource.nCopyID = int.Parse(item[1]);
                        copyItemSource.nDifficult = int.Parse(item[2]);
                        m_listItemSource.Add(copyItemSource);
                    }
                }
            }
            // For the arena, other, activity and store texts, "0" means no sources; otherwise each
            // ';' piece must be an integer, e.g. "12;15" adds 12 and 15.
            if (strArenaSource != "0")
            {
                var arenaSources = strArenaSource.Split(';');
                for (int j = 0; j < arenaSources.Length; j++)
                {
                    m_listArenaSource.Add(int.Parse(arenaSources[j]));
                }
            }
            if (strOtherSource != "0")
            {
                var otherSources = strOtherSource.Split(';');
                for (int j = 0; j < otherSources.Length; j++)
                {
                    m_listOtherSource.Add(int.Parse(otherSources[j]));
                }
            }
            if (strActiveSource != "0")
            {
                var activeSources = strActiveSource.Split(';');
                for (int j = 0; j < activeSources.Length; j++)
                {
                    m_listActiveSource.Add(int.Parse(activeSources[j]));
                }
            }
            if (strStoreSource != "0")
            {
                var storeSources = strStoreSource.Split(';');
                for (int j = 0; j < storeSources.Length; j++)
                {
                    m_listStoreSource.Add(int.Parse(storeSources[j]));
                }
            }
        }

        #region 静态方法
        /// <summary>
        /// Converts each record into a table-filled ItemData, preserving order.
        /// </summary>
        public static List<ItemData> GetItemDatas(List<ItemDataClass> datas)
        {
            var arr = new List<ItemData>();
            // A null input gives an empty list rather than null.
            if (datas == null)
                return arr;
            for (var i = 0; i < datas.Count; i++)
            {
                var item = datas[i];
                var itemData = GetItemData(item);
                arr.Add(itemData);
            }
            return arr;
        }

        /// <summary>
        /// Sets ID and count first because UpdateItemData looks the row up by m_nItemID; an ID
        /// missing from the table gives an item with only ID and count set.
        /// </summary>
        public static ItemData GetItemData(ItemDataClass data)
        {
            var itemData = new ItemData();
            itemData.m_nItemID = data.id;
            itemData.count = data.count;
            // Table refresh happens after count is set, and it does not touch count.
            itemData.UpdateItemData();
            return itemData;
        }

        /// <summary>
        /// Same conversion as the ItemDataClass overload, for ItemDataStruct records.
        /// </summary>
        public static List<ItemData> GetItemDatas(List<ItemDataStruct> datas)
        {
            var arr = new List<ItemData>();
            if (datas == null)
                return arr;
            for (var i = 0; i < datas.Count; i++)
            {
                var item = datas[i];
                var itemData = GetItemData(item);
                arr.Add(itemData);
            }
            return arr;
        }

        /// <summary>
        /// Same steps as the ItemDataClass version: ID and count first, then the table refresh.
        /// </summary>
        public static ItemData GetItemData(ItemDataStruct data)
        {
            var itemData = new ItemData();
            itemData.m_nItemID = data.id;
            itemData.count = data.count;
            itemData.UpdateItemData();
            return itemData;
        }

        /// <summary>
        /// Parses one "itemID;count" pair; e.g. "1001;5" gives item 1001 with count 5, filled from
        /// the table.
        /// </summary>
        public static ItemData UnpackItemData(string str)
        {
            var arr = str.Split(';');
            // Exactly two parts are required; anything else is logged and yields null.
            if (arr.Length == 2)
            {
                var item = new ItemData();
                item.m_nItemID = int.Parse(arr[0]);
                // Count goes through int.Parse, so values above the int range throw even though
                // the field is a long.
                item.count = int.Parse(arr[1]);
                item.UpdateItemData();
                return item;
            }
            else
            {
                LSLog.LogError("UnpackItemData Error : " + str);
                // Callers must handle null; UnpackItemDatas drops such results.
                return null;
            }
        }

        /// <summary>
        /// Parses a '|'-joined list of "itemID;count" pairs; e.g. "1001;5|1002;1" gives two items.
        /// </summary>
        public static List<ItemData> UnpackItemDatas(string str)
        {
            var arr = new List<ItemData>();
            // Empty pieces are not removed, so "1001;5|" also produces a "" piece, which is logged
            // and skipped.
            var strArr = str.Split('|');
            for (int i = 0; i < strArr.Length; i++)
            {
                var item = UnpackItemData(strArr[i]);
                if (item != null)
                {
                    arr.Add(item);
                }
            }
            return arr;
        }
        #endregion
        #region 装备分类算法
        /// <summary>
        /// One Sorter per instance, created in the constructor and reused by every CompareTo call,
        /// so a returned Sorter is only valid until the next GetSorterRule call on the same
        /// instance.
        /// </summary>
        protected Sorter m_sorter;
        /// <summary>
        /// Builds the comparison rules against another item; a non-ItemData argument leaves the
        /// Sorter cleared with no rules.
        /// </summary>
        public virtual Sorter GetSorterRule(object otherObj)
        {
            ItemData otherData = otherObj as ItemData;
            // Clearing first drops the rules left by the previous comparison.
            m_sorter.Clear();

            if (otherData != null)
            {
                // Rules are added in this order: type sort ID, quality, level, item ID. The flag
                // is true for type sort ID and item ID and false for quality and level. Reading
                // m_nTypeSortID here may trigger its lazy template lookup on both items.
                m_sorter.AddSortRule(m_nTypeSortID, otherData.m_nTypeSortID, true)
                        .AddSortRule(m_nQuality, otherData.m_nQuality, false)
                        .AddSortRule(level, otherData.level, false)
                        .AddSortRule(m_nItemID, otherData.m_nItemID, true);

            }
            return m_sorter;
        }
        #endregion
        /// <summary>
        /// Fetched from the DataLayer singleton on each access rather than stored, so it reflects
        /// whatever DataLayer holds at the time of the call.
        /// </summary>
        public AttrExchangeData attrData
        {
            get
            {
                return DataLayer.Instance.attrExchangeData;
            }
        }
        /// <summary>
        /// Also read from DataLayer on each access; m_nTypeSortID treats a null result as "not
        /// loaded yet" and falls back to 999.
        /// </summary>
        private EquipTemplateData equipTemplateData
        {
            get
            {
                return DataLayer.Instance.equipTplData;
            }
        }
    }
}
