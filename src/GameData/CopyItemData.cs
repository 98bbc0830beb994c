/*
 * Holds the state of one in-dungeon item and builds it in one of three ways through the static
 * AddData factories: from an item ID, from a server gate-item message or from a drop message. Each
 * factory sets raw fields and then calls UpdateItemData to load the item table row. Development
 * data (devInfo) is looked up lazily by item ID and drives the talent list. InitTalent builds that
 * list once, SetTalent applies server levels, ResetUnlockState assigns lock states from star and
 * intensify levels, and GetAllAddition sums the CD, use-count and damage bonuses of unlocked
 * talents. Those sums feed realUseCD, GetUseCount, the description text and GetGateItemDamage,
 * while trial status comes from isForever, invalidTimestamp and the isUseTryout flag.
 */
using System.Collections.Generic;
using GFramework;

namespace GameData
{
    public abstract class CopyItemData : ItemData
    {

        /// <summary>
        /// Backing value for isForever. IsTryout treats 0 as a trial copy and IsHas treats 1 as
        /// owned. The initial -1 counts as neither, and CheckTryoutValid sets it back to -1 when a
        /// trial expires.
        /// </summary>
        private int m_isForever = -1;

        public bool isChosen;
        /// <summary>
        /// Drives every star lookup: starInfo, GetStarUpData and GetNextStarLv. GetBigLevel divides
        /// it by 10.
        /// </summary>
        public int star_level;
        public int intensify_level;
        public int mwCurrentExp;
        /// <summary>
        /// Expiry time of a trial copy, compared against TimeUtil.TimeStamp by
        /// GetInvalidRemainString and CheckTryoutValid.
        /// </summary>
        public int invalidTimestamp;

        #region 副本使用的数据
        // 是否携带出去
        public bool bTakeout = false;
        // 是否自动使用
        public bool bAutoUse = false;
        // 触碰自动拾取
        public bool touch_autoPickup = false;
        // 限制英雄
        public List<int> heroOwnerId = new List<int>();
        //0新手商店、女妖、背包、1英雄召唤出的掉落、2杀怪掉落、3右下角自动获得
        public long state = -1;
        // 真正的id
        public int pid = 0;
        // 附加容量
        public bool bAddBoxingMaxNum = false;
        // 无视字典中的ID，使用的CD
        public int m_nUseCD = 0;
        /// <summary>
        /// Both values are filled by UpdateItemData from the table's PvE and PvP CDs, which are
        /// already converted to frames. UpdateItemData then copies one of them into m_nUseCD,
        /// chosen by its isPvp argument.
        /// </summary>
        public int m_nUseCDPve = 0;
        public int m_nUseCDPvp = 0;
        // 使用类型，例如道具，灵丹，战车等
        public int m_nUseType = 0;
        //使用时加的buff
        public int m_nUseValue = 0;
        // 道具显示的名称
        public string m_strPickUpShowName;
        /// <summary>
        /// 道具描述
        /// </summary>
        public string effDesc;
        /// <summary>
        /// 可出售金额
        /// </summary>
        public int PveSell;
        // 使用道具后改变的属性集合
        [IgnoreSnapshot]
        protected List<CopyItemTalentInfo> copyItemTalent;
        /// <summary>
        /// Holds the last list passed to SetTalent. It is stored before the devInfo check, so it is
        /// kept even for items without development data.
        /// </summary>
        [IgnoreSnapshot]
        public List<protocol.ItemEffInfo> copyItemTalentServerInfo { get; private set; }

        // 最大使用次数
        public int m_pveMaxCount = 0;
        /// <summary>
        /// Starts at 1 until UpdateItemData loads the table value. The gate-item AddData then
        /// overwrites it with the server pcount.
        /// </summary>
        public int mMaxUseCount = 1;

        //道具使用者绑定的技能
        public List<int> m_listAbilityID = new List<int>();
        // 道具是否显示图标
        public bool bIsShowUI = false;
        // 第二皮肤
        public string strCustom;
        // 道具图标的atlas
        public string strAtlas;
        // 道具图标的spritename
        public string strSpriteName;

        // 五行属性
        public FiveElements fiveElements;

        // 拾取积分
        public int pickUpScore;

        // 掉落包的资源
        public string strDropMainAsset;

        // 是否使用了神器
        public bool bIsRelicUsing = false;

        // 拾取人的id
        public int nPicker;

        /// <summary>
        /// Set by SetToTryoutItem and cleared by SetToNormalItem. UpdateData and the gate-item
        /// AddData clear it before loading server data.
        /// </summary>
        bool isUseTryout;

        #region 法器处理
        /// <summary>
        /// Makes InitTalent fill copyItemTalent only once; without it, each later call would append
        /// duplicate talent entries.
        /// </summary>
        bool m_isInitedTalentData = false;
        // 是否是法器
        public bool isMagic = false;
        // 道具存在时间
        public int existTime = 0;
        protected ItemData m_partItemData;
        #endregion
        #endregion

        // 0为关闭，2为打开
        public int toggleType;

        public bool bForbidPvpUse = false;
        #region 试用接口 携带的作用 设定的持续时间 中断的时间戳
        /// <summary>
        /// 0 means a trial copy, 1 together with a positive guid means owned, and -1 is the state
        /// after a trial expires.
        /// </summary>
        public int isForever 
        {
            get { return m_isForever; }
            set { m_isForever = value; }
        }
        /// <summary>
        /// Set from the server's integer flag by SetNewState, where only 1 counts as new.
        /// </summary>
        public bool isNew { get; set; }
        /// <summary>
        /// Cached by the tryoutData getter. A null lookup result is not cached, so the lookup
        /// repeats on the next access.
        /// </summary>
        TryoutData m_tryoutData = null;
        #endregion
        #region 挑战副本的属性
        //吃道具的CD时间
        public int realUseCD
        {
            // Subtracts the talent CD reduction in frames from the base CD. For example, m_nUseCD
            // 300 with a reduction of 60 gives 240. Each read runs GetAllAddition, which also
            // recomputes every talent's lock state.
            get
            {
                return m_nUseCD - GetTalentCDAdd();
            }
        }

        public int pveMaxCount
        {
            get
            {
                return m_pveMaxCount;
            }
            set
            {
                m_pveMaxCount = value;
            }
        }

        public int nMaxUseCount
        {
            get
            {
                return mMaxUseCount;
            }
            set
            {
                mMaxUseCount = value;
            }
        }

        /// <summary>
        /// Count minus one, so a count of 0 yields -1.
        /// </summary>
        public long surplus
        {
            get
            {
                return count - 1;
            }
        }
        #endregion

        #region 装备项、天赋命令
        // 额定的信息
        CopyItemDevInfo m_devInfo = null;
        #endregion

        public CopyItemData()
        {
            // The list starts empty and is filled on demand by InitTalent once devInfo is
            // available.
            copyItemTalent = new List<CopyItemTalentInfo>();
        }

        #region 试用接口 携带的作用 设定的持续时间 中断的时间戳

        public bool IsTryout()
        {
            return isForever == 0;
        }

        //获取试用道具是否可用
        public bool IsCanUseTryout()
        {
            // True only when the item is flagged for trial use but is not itself a trial copy
            // (isForever is not 0).
            return isUseTryout && !IsTryout();
        }

        public bool IsHas()
        {
            // Ownership needs both a positive server guid and isForever equal to 1.
            return guid > 0 && isForever == 1;
        }

        public string GetActiveOrStarUpExpString()
        {
            string consumeStr = "";
            // Owned items show the exp cost of the next star. GetNextStarLv keeps the current star
            // when at the cap. Unowned items show the star-0 activation cost, and the text stays
            // empty when no star row exists.
            if (IsHas())
            {
                var starInfo = devModel.GetStarInfo(m_nQuality, GetNextStarLv());
                if (starInfo != null)
                {
                    consumeStr = Languagedata.FormatLabel(PromptData.GetPrompt("StarUpExpDes"), starInfo.bookExp);
                }
            }
            else
            {
                var starInfo = devModel.GetStarInfo(m_nQuality, 0);
                if (starInfo != null)
                {
                    consumeStr = Languagedata.FormatLabel(PromptData.GetPrompt("ActiveExpDes"), starInfo.bookExp);
                }
            }
            return consumeStr;
        }

        /// <summary>
        /// Integer counterpart of GetActiveOrStarUpExpString, with the same owned/unowned
        /// branching. It returns 0 when no star row is found.
        /// </summary>
        public int GetActiveOrStarUpExpInt()
        {
            int exp = 0;
            if (IsHas())
            {
                var starInfo = devModel.GetStarInfo(m_nQuality, GetNextStarLv());
                if (starInfo != null)
                {
                    exp = starInfo.bookExp;
                }
            }
            else
            {
                var starInfo = devModel.GetStarInfo(m_nQuality, 0);
                if (starInfo != null)
                {
                    exp = starInfo.bookExp;
                }
            }

            return exp;
        }

        public ItemData GetStarUpResItemData()
        {
            // Uses the consume row for the current quality and star_level, looked up fresh on each
            // starInfo access.
            if (starInfo != null)
            {
                return starInfo.GetSilverConsumeItemData();
            }
            return null;
        }

        /// <summary>
        /// Requires devInfo to be non-null; SetTalent and GetAllAddition check this before calling.
        /// Each effect ID with no entry in the development model is skipped, so the list can be
        /// shorter than effectList.
        /// </summary>
        public void InitTalent()
        {
            if (m_isInitedTalentData)
                return;
            for (int i = 0; i < devInfo.effectList.Count; i++)
            {
                int talentID = devInfo.effectList[i];
                CopyItemEffectInfo tblTalent = devModel.GetTalentInfoByTalentID(talentID);
                if (tblTalent != null)
                {
                    copyItemTalent.Add(new CopyItemTalentInfo(tblTalent, m_nItemID));
                }
            }
            m_isInitedTalentData = true;
        }


        /// <summary>
        /// For unowned items, a talent whose row needs any star shows StarLvNotEnough, and any
        /// other shows LvNotEnough. For owned items, the checks run in a fixed order: max level,
        /// then star, then intensify level. For example, a row needing star 3 and level 5 on an
        /// item at star 2 gives StarLvNotEnough even if the intensify level is enough.
        /// </summary>
        public void ResetUnlockState()
        {
            bool isHas = IsHas();
            InitTalent();
            for (int i = 0; i < copyItemTalent.Count; i++)
            {
                CopyItemTalentInfo talentInfo = copyItemTalent[i];

                // Reset first so that a talent whose row lookup fails ends as None rather than
                // keeping an earlier state.
                talentInfo.lockState = CopyItemLockState.None;

                var row = talentInfo.tblInfo.GetRow(talentInfo.lv);
                if (row != null)
                {
                    if (!isHas)
                    {
                        if (row.unlockStarLv > 0)
                        {
                            talentInfo.lockState = CopyItemLockState.StarLvNotEnough;
                        }
                        else
                        {
                            talentInfo.lockState = CopyItemLockState.LvNotEnough;
                        }
                    }
                    else
                    {
                        if (talentInfo.lv >= talentInfo.tblInfo.GetMaxLv()) {
                            talentInfo.lockState = CopyItemLockState.LvMax;
                        }else if (row.unlockStarLv > star_level) {
                            talentInfo.lockState = CopyItemLockState.StarLvNotEnough;
                        } else if (row.unlockLv > intensify_level) {      
                            talentInfo.lockState = CopyItemLockState.LvNotEnough;
                        } else {
                            talentInfo.lockState = CopyItemLockState.Unlock;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty addition when devInfo is null. Otherwise it recomputes the lock states
        /// and sums only unlocked talents. Buff and Attr talent types add nothing here; only the
        /// CD, UseCount and Damage types change the result.
        /// </summary>
        public CopyItemRemakeAddition GetAllAddition()
        {
            CopyItemRemakeAddition additionData = new CopyItemRemakeAddition();
            if (devInfo == null)
                return additionData;

            ResetUnlockState();
            for (int i = 0; i < copyItemTalent.Count; i++)
            {
                CopyItemTalentInfo info = copyItemTalent[i];
                if (!info.IsUnlock)
                    continue;

                var row = info.tblInfo.GetRow(info.lv);
                if (row != null)
                {
                    switch (info.tblInfo.talentType)
                    {
                        case CopyItemTalentType.Buff_Attr:
                        case CopyItemTalentType.Buff_Duration:
                            break;
                        case CopyItemTalentType.Attr:                           
                            break;
                        case CopyItemTalentType.CD:
                            additionData.subCD += row.cd;
                            break;
                        case CopyItemTalentType.UseCount:
                            additionData.useCount += row.useCount;
                            break;
                        case CopyItemTalentType.Damage:
                            additionData.AddDamage(row.damageAdd);
                            break;
                    }
                }
            }
            return additionData;
        }

        // 获得节点星级提升表
        public CopyItemStarUpRow GetNotGetStarUpData()
        {
            if (devInfo == null)
                return null;
            // Always queries star 1, whatever the item's current star_level.
            return devModel.GetStarUpRowInfo(m_nItemID, 1);
        }

        public CopyItemStarUpRow GetStarUpData()
        {
            if (devInfo == null)
                return null;
            return devModel.GetStarUpRowInfo(m_nItemID, star_level);
        }

        public List<CopyItemStarUpRow> GetStarUpRowList()
        {
            if (devInfo == null)
            {
                return null;
            }

            return devModel.GetStarUpRowInfoList(m_nItemID);
        }

        public CopyItemStarUpRow GetStarUpNextData()
        {
            if (devInfo == null)
                return null;
            // Uses GetNextStarLv, so at the star cap this returns the current star's row.
            return devModel.GetStarUpRowInfo(m_nItemID, GetNextStarLv());
        }

        public void SetNewState(int isNew)
        {
            this.isNew = isNew == 1;
        }

        /// <summary>
        /// The server list is stored first. Each entry then sets the level of the matching talent
        /// by effect ID, and IDs not in the list are ignored by SetTalentLv. Afterwards, any
        /// Skill_Replace talent with a level above 0 replaces m_nUseValue with its buff ID, and
        /// when several qualify, the last one in the list wins.
        /// </summary>
        public void SetTalent(List<protocol.ItemEffInfo> serverRes)
        {
            copyItemTalentServerInfo = serverRes;
            if (devInfo == null)
                return;
            InitTalent();
            for (int i = 0; i < serverRes.Count; i++)
            {
                var item = serverRes[i];
                SetTalentLv(item.item_eff_id, item.item_lvl);
            }

            if (copyItemTalent != null && copyItemTalent.Count > 0)
            {
                using (var itr = copyItemTalent.GetEnumerator())
                {
                    while (itr.MoveNext())
                    {
                        CopyItemTalentInfo talent = itr.Current;
                        CopyItemEffectInfo copyItem = copyItemDevData.GetTalentInfoByTalentID(talent.id);
                        if (copyItem != null && copyItem.buffLvType == (int)CopyItemTalentType.Skill_Replace && itr.Current.lv > 0)
                        {
                            m_nUseValue = copyItem.buffID;
                        }
                    }
                }
            }          
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so a caller's changes affect this item.
        /// </summary>
        public List<CopyItemTalentInfo> GetTalentInfos()
        {
            InitTalent();
            return copyItemTalent;
        }

        /// <summary>
        /// Linear search by talent ID that returns the first match, or null when no talent has that
        /// ID.
        /// </summary>
        public CopyItemTalentInfo GetTalentInfo(int talentID)
        {
            InitTalent();
            for (int i = 0; i < copyItemTalent.Count; i++)
            {
                if (copyItemTalent[i].id == talentID)
                {
                    return copyItemTalent[i];
                }
            }
            return null;
        }

        public void SetTalentLv(int talentID, int lv)
        {
            CopyItemTalentInfo talentInfo = GetTalentInfo(talentID);
            if (talentInfo != null)
            {
                talentInfo.RefreshInfo(lv);
            }
        }

        /// <summary>
        /// Returns 0 when no consume row exists for the current quality and star.
        /// </summary>
        public int GetCurPartConsume()
        {
            //获取当前星级激活成功所需的碎片
            CopyItemStarUpConsume starInfo = this.starInfo;
            if (starInfo == null)
                return 0;
            return starInfo.consumeCount;
        }

        /// <summary>
        /// Adds the talent use-count bonus to the table's max use count; for example, a table value
        /// of 2 and a bonus of 1 give 3. Without devInfo, the bonus is 0.
        /// </summary>
        public int GetUseCount()
        {
            int useCount = 0;
            if (devInfo != null)
            {
                CopyItemRemakeAddition additionData = GetAllAddition();
                useCount = additionData.useCount;
            }
            int useDefaultCount = tablemgr.Instance.g_oTblCopyItem.Get(m_nItemID).m_nMaxUseCount;
            useDefaultCount = useDefaultCount + useCount;
            return useDefaultCount;
        }

        public bool IsShowInCopyItem()
        {
            return devInfo != null;
        }

        public TryoutData tryoutData
        {
            get
            {
                if (m_tryoutData == null)
                {
                    m_tryoutData = itemTryoutData.GetTryoutDataByOriginID(m_nItemID);
                }
                return m_tryoutData;
            }
        }

        /// <summary>
        /// Not cached: each access queries the model by quality and star_level, so it always
        /// reflects the current star.
        /// </summary>
        public CopyItemStarUpConsume starInfo
        {
            get
            {
                return devModel.GetCurStarInfo(m_nQuality, star_level);
            }
        }

        public CopyItemStarUpConsume nextLvStarInfo
        {
            get
            {
                return devModel.GetCurStarInfo(m_nQuality, star_level + 1);
            }
        }

        /// <summary>
        /// Cached after the first non-null lookup. A null result is not stored, so items without
        /// development data repeat the lookup on each access.
        /// </summary>
        public CopyItemDevInfo devInfo
        {
            get
            {
                if (m_devInfo == null)
                {
                    m_devInfo = devModel.GetDevInfo(m_nItemID);
                }
                return m_devInfo;
            }
        }

        public CopyItemUIType GetCopyItemType() {
            if (devInfo == null)
                return CopyItemUIType.None;

            return (CopyItemUIType)devInfo.copyItemType;
        }

        public string GetCopyItemTypeName() {
            // The prompt key is built from the enum's integer value.
            return PromptData.GetPrompt(string.Format("CopyItemType_{0}", (int)GetCopyItemType()));
        }

        /// <summary>
        /// Reports max when there is no devInfo, which keeps GetNextStarLv from advancing.
        /// </summary>
        public bool IsStarLvMax()
        {
            if (devInfo != null) {
                return star_level >= devInfo.starLvLimit;
            }
            return true;
        }

        public void SetToTryoutItem()
        {
            isUseTryout = true;
        }

        public int GetBigLevel()
        {
            // Integer division groups stars in tens, so star 25 gives 2.
            return star_level/10;
        }

        public void SetToNormalItem()
        {
            isUseTryout = false;
        }

        /// <summary>
        /// A trial copy shows the seconds left until invalidTimestamp, clamped at 0. A normal item
        /// flagged for trial use shows the full trial length: timeLimit is multiplied by 3600, so 2
        /// gives 7200. All other cases give an empty string.
        /// </summary>
        public string GetInvalidRemainString()
        {
            if (IsTryout())
            {
                long time = invalidTimestamp - TimeUtil.TimeStamp;
                if (time < 0)
                {
                    time = 0;
                }

                return TimeUtil.formatLongToTimeStr((int)time);
            }
            else
            {
                if (isUseTryout)
                {
                    if (tryoutData != null)
                    {
                        int last = tryoutData.timeLimit * 60 * 60;
                        return TimeUtil.formatLongToTimeStr(last);
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Returns true only for a trial copy whose expiry time has been reached. It then sets
        /// isForever to -1 and count to 0, so later IsTryout calls return false and a second call
        /// returns false.
        /// </summary>
        public bool CheckTryoutValid()
        {
            if (!IsTryout())
            {
                return false;
            }
            //invalidTimestamp是试用道具过期时间戳，且为-1后就置为永久，并重置数量（3月18号功能更新）
            long time = invalidTimestamp - TimeUtil.TimeStamp;
            if (time > 0)
            {
                return false;
            }
            isForever = -1;
            count = 0;
            return true;
        }

        public int GetNextStarLv()
        {
            return IsStarLvMax() ? star_level : star_level + 1;
        }

        public int GetStarLvMax()
        {
            if (devInfo != null) {
                return devInfo.starLvLimit;
            }
            return 0;
        }

        public string GetTeamAttrName(AttrID attrID)
        {
            return string.Format("{0}:", GetAttrName(attrID));
        }

        ItemTryoutData _itemTryoutData;
        ItemTryoutData itemTryoutData
        {
            get
            {
                if (_itemTryoutData == null)
                {
                    _itemTryoutData = DataLayer.Instance.itemTryoutData;
                }
                return _itemTryoutData;
            }
        }

        CopyItemDevData _devModel;
        public CopyItemDevData devModel
        {
            get
            {
                if (_devModel == null)
                {
                    _devModel = DataLayer.Instance.copyItemDevData;
                }
                return _devModel;
            }
        }

        public string GetAttrName(AttrID attrID)
        {
            return attrExchangeData.GetAttrName((int)attrID, false);
        }

        string _ToString(AttrID type, double value)
        {
            return PromptData.GetAttrValue(type, value);
        }

        /// <summary>
        /// Returns null without devInfo, and an empty dictionary when lvUpInfo is null. Each base
        /// attribute also needs an entry in the star-add table; otherwise it is logged and skipped.
        /// The lv argument is passed on to GetFinalTeamAttr.
        /// </summary>
        public Dictionary<AttrID, int> GetTeamAttrDict(int lv, int starLv)
        {
            if (devInfo != null)
            {
                Dictionary<AttrID, int> attrDict = new Dictionary<AttrID, int>();

                if (devInfo.lvUpInfo != null)
                {
                    var starBaseAttrDict = devInfo.starBaseAttrDict;
                    var starAddAttrDict = devInfo.starAddAttrDict;
                    using (var e = starBaseAttrDict.GetEnumerator())
                    {
                        while (e.MoveNext())
                        {
                            AttrID attrId = e.Current.Key;
                            if (!starBaseAttrDict.ContainsKey(attrId) || !starAddAttrDict.ContainsKey(attrId))
                            {
                                LSLog.LogError(string.Format("基础属性有{0}但是升星配置里没有！请检查配置", attrId));
                                continue;
                            }
                            float attValue = GetFinalTeamAttr(lv, starLv, starBaseAttrDict[attrId], starAddAttrDict[attrId]);
                            // The cast truncates, so 132.6 becomes 132. Add throws if the same
                            // attribute ID appears twice, but dictionary enumeration yields unique
                            // keys.
                            attrDict.Add(attrId, (int)attValue);
                        }
                    }
                }
                return attrDict;
            }
            return null;
        }

        /// <summary>
        /// Stars are grouped in blocks of ten, and every full block adds ten steps while the last
        /// block adds the remainder. Each step adds starAttrAdd percent of one unit scaled by the
        /// block's ratio. Example: starLv 23 gives 3 blocks of 10, 10 and 3 steps, and with base
        /// 100, add 50 and ratios 1, 1 and 2 the result is 100+5+5+3=113. Star 20 gives two full
        /// blocks, and star 0 returns the base.
        /// </summary>
        public float GetFinalTeamAttr(int lv, int starLv, int starAttrBase, int starAttrAdd)
        {
            float finalAttValue = starAttrBase;
            int bigStarLv = starLv / 10 + (starLv % 10 > 0 ? 1 : 0);
            for (int i = 0; i < bigStarLv; i++)
            {
                float ratio = devInfo.GetStarRatio(i);
                int starValue = (i == bigStarLv - 1 ? starLv - i * 10 : 10);
                finalAttValue += starAttrAdd * 0.01f * ratio * starValue;
            }
            return finalAttValue;
        }

        public string GetAttrNameString(AttrID id)
        {
            // Attribute ID 0 gives an empty string without a name lookup.
            int idIndex = (int)id;
            if (idIndex != 0)
            {
                return attrExchangeData.GetAttrName(idIndex, false);
            }
            return "";
        }

        public string GetAttrNameAndValueString(AttrID id, int value, string temp)
        {
            int idIndex = (int)id;
            if (idIndex != 0)
            {
                var name = attrExchangeData.GetAttrName(idIndex, false);
                // temp is placed between the attribute name and the formatted value.
                return name + temp + attrExchangeData.GetAttrValueView(idIndex, value, false, false);
            }
            return "";
        }

        AttrExchangeData attrExchangeData
        {
            get
            {
                return DataLayer.Instance.attrExchangeData;
            }
        }

        /// <summary>
        /// For example, ("Atk", "50", true) gives "Atk:+50", and with bShow false it gives
        /// "Atk+50".
        /// </summary>
        protected string GetTeamAttrStr(string attrName, string value, bool bShow)
        {
            string wh = bShow ? ":" : "";
            return string.Format("{0}{1}+{2}", attrName, wh, value);
        }

        public string GetEffectDescription()
        {
            if (devInfo == null)
                return "";
            // Expands the {…} placeholders after the language lookup. It returns an empty string
            // without devInfo.
            return ReplaceDescriptionValue(Languagedata.AppendString(devInfo.description));
        }

        public string GetItemDescription()
        {
            if (devInfo == null)
                return "";

            return Languagedata.AppendString(devInfo.itemDescription);
        }

        /// <summary>
        /// Splitting on both braces drops them and leaves text pieces alternating with placeholder
        /// contents. For example, "Deal {d:1} damage" becomes "Deal ", "d:1" and " damage". Pieces
        /// with a known prefix are replaced, and all other pieces are kept as they are.
        /// </summary>
        private string ReplaceDescriptionValue(string str)
        {
            string s = "";
            string[] sArr = str.Split(new char[] { '{', '}' });
            for (int i = 0; i < sArr.Length; i++)
            {
                string value = sArr[i];
                CopyItemDes des = GetDesType(value);
                string desStr = "";
                if (des.type == CopyItemDesType.None)
                {
                    desStr = value;
                }
                else
                {
                    desStr = GetDesString(des);
                }
                s += desStr;
            }
            return s;
        }

        /// <summary>
        /// Result of GetDesType: the prefix-derived kind and the remaining text after the prefix.
        /// </summary>
        struct CopyItemDes
        {
            public CopyItemDesType type;
            public string value;
        }
        enum CopyItemDesType
        {
            None,
            Damage,
            Attr,
            Effect,
            BuffDuration,
        }

        /// <summary>
        /// Damage pieces become the item's base attack plus the talent damage bonus. Effect pieces
        /// become the talent's description at its current level, or an empty string when this item
        /// has no talent with that ID.
        /// </summary>
        private string GetDesString(CopyItemDes des) {
            switch (des.type) {
               case CopyItemDesType.Damage:      
                      int id; 
                      int.TryParse(des.value, out id);                                  
                      return GetDamageString();
               case CopyItemDesType.Effect:
                   int effid = 0;
                   // TryParse leaves effid at 0 for non-numeric text, which then matches only a
                   // talent whose ID is 0.
                   int.TryParse(des.value, out effid);
                   CopyItemTalentInfo talentinfo = GetTalentInfo(effid);
                   if (talentinfo != null)
                   {
                       return devModel.GetTalentDes(effid,talentinfo.lv);
                   }
                   return "";
            }
            return "";
        }

        private string GetDamageString() {
            if (devInfo != null) {
               return _ToString(devInfo.attackBase.attrID, devInfo.attackBase.value + GetTalentDamageAdd());               
            }
            return "";           
        }

        /// <summary>
        /// Each call runs GetAllAddition and so recomputes every talent's lock state.
        /// </summary>
        private int GetTalentDamageAdd()
        {
            int value = 0;
            if (devInfo != null)
            {
                CopyItemRemakeAddition additionData = GetAllAddition();
                value = additionData.addDamage.value;
            }
            return value;
        }

        public int GetTalentCDAdd()
        {
            int value = 0;
            if (devInfo != null)
            {
                CopyItemRemakeAddition additionData = GetAllAddition();
                value = additionData.subCD;
            }
            // Uses the same TimeToFrame-then-/1000 conversion that UpdateItemData applies to the
            // table CDs, so realUseCD subtracts values in the same unit.
            return LSDefine.TimeToFrame(value) / 1000;
        }

        CopyItemDes GetDesType(string str)
        {
            CopyItemDes des;
            des.type = CopyItemDesType.None;
            des.value = "";
            // The prefix must start the piece. Replace removes every occurrence of the prefix in
            // the piece, not only the leading one.
            if (str.IndexOf("d:") == 0)
            {
                des.type = CopyItemDesType.Damage;
                des.value = str.Replace("d:", "");
            }    
            else if (str.IndexOf("t:") == 0)
            {
                des.type = CopyItemDesType.Attr;
                des.value = str.Replace("t:", "");
            }
            else if (str.IndexOf("e:") == 0)
            {
                des.type = CopyItemDesType.Effect;
                des.value = str.Replace("e:", "");
            }
            return des;
        }

        public string GetCDString()
        {
            // Converts the frame CD into seconds by dividing by the frame rate, then formats it
            // with up to two decimals.
            string cdStr = (realUseCD / LSDefine.LS_FRAME_RATE).ToString("0.##");
            return string.Format(PromptData.GetPrompt("CopyItemDuration"), cdStr);
        }

        /// <summary>
        /// Reused on every call: GetGateItemDamage returns this same instance, and a later call
        /// clears it.
        /// </summary>
        Dictionary<int, int> m_dictDamageData = new Dictionary<int, int>();

        public Dictionary<int, int> GetGateItemDamage()
        {
            if (devInfo != null)
            {
                m_dictDamageData.Clear();
                // When devInfo is null, the earlier contents are returned unchanged.
                m_dictDamageData.Add((int)devInfo.attackBase.attrID, devInfo.attackBase.value + GetTalentDamageAdd());
            }
            return m_dictDamageData;
        }

        public void SetAttrAddition()
        {
            if (devInfo != null) {

            }
        }
        public LVector3 GetModelRotation()
        {
            // Without devInfo, rotation and offset default to zero and scale defaults to one.
            if (devInfo == null) return LVector3.zero;
            return devInfo.rotation;
        }

        public LVector3 GetModelScale()
        {
            if (devInfo == null) return LVector3.one;
            return devInfo.scale;
        }

        public LVector3 GetModelOffset()
        {
            if (devInfo == null) return LVector3.zero;
            return devInfo.offset;
        }

        /// <summary>
        /// Clamped into the range 0 to pveMaxCount. With pveMaxCount 5, setting 8 stores 5 and
        /// setting -2 stores 0.
        /// </summary>
        public int copyCount
        {
            get
            {
                return _CopyCount;
            }
            set
            {
                _CopyCount = value;
                if (_CopyCount <= 0)
                    _CopyCount = 0;
                if (_CopyCount >= pveMaxCount)
                    _CopyCount = pveMaxCount;
            }
        }

        public void UpdateData(CopyItemData data)
        {
            // Only merges the count; every other field keeps this item's values.
            count += data.count;
        }

        /// <summary>
        /// Refreshes the server fields in place and clears the trial flag. Unlike the gate-item
        /// AddData, it does not reload the table row, guid, level or exp.
        /// </summary>
        public void UpdateData(protocol.GateItemInfo arg)
        {
            SetToNormalItem();
            count = arg.count;
            pCount = arg.pcount;
            state = arg.status;
            intensify_level = arg.level;
            star_level = arg.star_level;
            invalidTimestamp = arg.time_limit;
            isForever = arg.is_forever;
            SetNewState(arg.is_new);
            SetTalent(arg.effs);
        }

        public override long GetEquipCount()
        {
            // Caps the count at pveMaxCount; for example, count 7 with a cap of 5 returns 5.
            return count > pveMaxCount ? pveMaxCount : count;
        }

        [IgnoreSnapshot]
        static int nIndexFlage = -1; // 标志位>
        public static void AddData<T>(int nItemID, out T outData) where T : CopyItemData, new()
        {
			// 根据副本道具id加入到背包
            T copyitemdata = new T();
            // A locally created item gets pid 1, count 1 and state 0 before the table row fills in
            // the rest.
            copyitemdata.pid = 1;
            copyitemdata.m_nItemID = nItemID;
			copyitemdata.count = 1;
			copyitemdata.state = 0;
			copyitemdata.UpdateItemData();
			outData = copyitemdata;
		}

        public static void AddData<T>(protocol.GateItemInfo arg, out T outData, bool isPvp = false) where T : CopyItemData, new()
        {			
			// 加入背包
            T copyitemdata = new T();
            // The raw server fields are set before UpdateItemData(isPvp) so that the table load
            // runs with the item ID and the PvP choice in place.
            copyitemdata.SetToNormalItem();
			copyitemdata.m_nItemID = arg.item_id;
			copyitemdata.guid = arg.item_guid;
			copyitemdata.count = arg.count;
			copyitemdata.pid = nIndexFlage--; // 自己生成一个pid
			copyitemdata.pCount = arg.pcount;
			copyitemdata.state = arg.status;
			copyitemdata.intensify_level = arg.level;
            copyitemdata.star_level = arg.star_level;
            copyitemdata.level = arg.level;
            // A level of 0 or below is forced to 1 and logged.
            if (copyitemdata.level <= 0)
            {
                copyitemdata.level = 1;
                LSLog.LogError("Magic Level == 0 Id = " + copyitemdata.m_nItemID);
            }
			copyitemdata.mwCurrentExp = arg.exp;
            copyitemdata.isForever = arg.is_forever;
            copyitemdata.invalidTimestamp = arg.time_limit;
            copyitemdata.UpdateItemData(isPvp);

            // Must come after UpdateItemData, which would otherwise overwrite it with the table's
            // max use count.
            copyitemdata.nMaxUseCount = arg.pcount;
            copyitemdata.copyCount = 0;
            copyitemdata.SetTalent(arg.effs);
            copyitemdata.SetNewState(arg.is_new);

            // Applied last, so server attribute values replace the Life, Rage and Energy values
            // that UpdateItemData took from the table whenever the IDs match.
            foreach (protocol.GateItemProp prop in arg.prop_list)
            {
                copyitemdata.SetAttrDouble((AttrID)prop.id, prop.value);
            }
            outData = copyitemdata;
		}

        public static void AddData<T>(protocol.DropItem Dropdata, out T outData) where T : CopyItemData, new()
        {
            // A null drop message yields null, since default(T) is null for a class type.
            if (Dropdata == null)
                outData = default(T);
            else
            {
                T copyitemdata = new T();
                copyitemdata.pid = Dropdata.pid;
                copyitemdata.m_nItemID = Dropdata.template_id;
                copyitemdata.count = Dropdata.count;
                copyitemdata.pCount = Dropdata.count;
                copyitemdata.nPicker = Dropdata.pos;
                copyitemdata.state = 1; // 掉落的都设1（具体查文件）
                copyitemdata.UpdateItemData();
                outData = copyitemdata;
            }
        }

        // 更新道具数据
        public override void UpdateItemData(bool isPvp = false)
        {
            // The base data loads first. If the item has no table row, the method returns with
            // only the base fields set.
            base.UpdateItemData(isPvp);
            Tableload.StrucCTblCopyItem tblCopyItem = tablemgr.Instance.g_oTblCopyItem.Get(m_nItemID);
            if (tblCopyItem == null)
            {
                return;
            }
            EntityTempData entitytemplate = DataLayer.Instance.entityTempData;
            if (entitytemplate != null)
            {
                DropedTplData dropinfo = entitytemplate.GetEntityTempByID(m_nItemID) as DropedTplData;
                if (dropinfo != null)
                    strDropMainAsset = dropinfo.strMainAssetID;
            }          
            m_nSubType = tblCopyItem.m_nSubtype;
            // The table CDs are converted to frames and then divided by 1000 with integer
            // division, which truncates any remainder.
            m_nUseCDPve = LSDefine.TimeToFrame(tblCopyItem.m_nUseCD) / 1000;
            m_nUseCDPvp = LSDefine.TimeToFrame(tblCopyItem.m_nPvpUseCD) / 1000;
            if (isPvp)
                m_nUseCD = m_nUseCDPvp;
            else
                m_nUseCD = m_nUseCDPve;
            bAutoUse = tblCopyItem.m_nAutoUse == 1;
            bTakeout = tblCopyItem.m_nTakeOut == 1;
            existTime = tblCopyItem.m_nExistTime;
            touch_autoPickup = tblCopyItem.m_nTouchAutoPickUp == 1;
            bAddBoxingMaxNum = tblCopyItem.m_nAddBoxingMaxNum == 1;

            m_nUseType = tblCopyItem.m_nUseType;
            m_nUseValue = tblCopyItem.m_nUseValue;
            m_strPickUpShowName = tblCopyItem.m_strPickUpShowName;

            pveMaxCount = tblCopyItem.m_nMaxCount;
            mMaxUseCount = tblCopyItem.m_nMaxUseCount;
            effDesc = tblCopyItem.m_strEffDesc;
            PveSell = tblCopyItem.m_nPveSell;

            // "0" means no abilities. Otherwise the semicolon-separated IDs are appended to the
            // existing list, and int.Parse throws on any non-numeric entry.
            if (!tblCopyItem.m_strAbilityID.Equals("0"))
            {
                string[] m_arrAbilityID = tblCopyItem.m_strAbilityID.Split(new char[] { ';' });
                int m_nLength = m_arrAbilityID.Length;
                for (int m_nCnt = 0; m_nCnt < m_nLength; ++m_nCnt)
                {
                    m_listAbilityID.Add(int.Parse(m_arrAbilityID[m_nCnt]));
                }
            }
            bIsShowUI = tblCopyItem.m_nShowUI == 1;

            SetAttrDouble(AttrID.Attr_Life, tblCopyItem.m_nAttr_Life);
            SetAttrDouble(AttrID.Attr_RageInit, tblCopyItem.m_nAttr_Rage);
            SetAttrDouble(AttrID.Attr_EnergyInit, tblCopyItem.m_nAttr_Tired);

            string[] strHeroOwnArr = null;
            // A null value or "0" means no hero restriction. Otherwise each semicolon-separated ID
            // is appended, using the same parsing rule as the ability list.
            if (tblCopyItem.m_strHeroOwner != null && tblCopyItem.m_strHeroOwner != "0")
            {
                strHeroOwnArr = tblCopyItem.m_strHeroOwner.Split(new char[] { ';' });
                if (strHeroOwnArr != null && strHeroOwnArr.Length != 0)
                {
                    for (int i = 0; i < strHeroOwnArr.Length; i++)
                    {
                        heroOwnerId.Add(int.Parse(strHeroOwnArr[i]));
                    }
                }
            }

            fiveElements = (FiveElements)tblCopyItem.m_nFiveElements;
            pickUpScore = tblCopyItem.m_nPickupScore;

            // A null table string keeps the field's previous value.
            if (tblCopyItem.m_strCustom != null)
            {
                strCustom = tblCopyItem.m_strCustom;
            }

            if (tblCopyItem.m_strCopyItemAtlas != null)
            {
                strAtlas = tblCopyItem.m_strCopyItemAtlas;
            }

            if (tblCopyItem.m_strSpriteName != null)
            {
                strSpriteName = tblCopyItem.m_strSpriteName;
            }

            // A direct lookup that does not fill the cached m_devInfo. isMagic is true only when
            // development data exists for the item.
            CopyItemDevInfo devInfo = copyItemDevData.GetDevInfo(m_nItemID);
            isMagic = devInfo != null;
            if (devInfo != null)
                bForbidPvpUse = devInfo.bForbidPvpUse;
        }

        public string GetShowName() {
            return m_strName;
        }

        public string GetLevelStr()
        {
            // Only owned, non-trial items show a level string; all others get an empty string.
            return IsHas() && !IsTryout() ? string.Format(PromptData.GetPrompt("LV"), intensify_level) : "";       
        }

        LanguageData Languagedata
        {
            // Read from DataLayer on every access rather than cached, unlike devModel and
            // itemTryoutData.
            get
            {
                return DataLayer.Instance.languageData;
            }
        }

        CopyItemDevData copyItemDevData
        {
            get
            {
                return DataLayer.Instance.copyItemDevData;
            }
        }

        #endregion

    }
}
