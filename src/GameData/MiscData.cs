/*
 * Loads a large set of miscellaneous game settings from the misc table into the typed fields and
 * read-only properties of one MiscData object. Initialize runs ParseData. For each setting,
 * ParseData looks up a row by its eMiscParamID through tablemgr.Instance.g_oTblMisc.Get. A null
 * row is skipped and the field keeps its declared default; otherwise the row's m_strValue text is
 * converted, and it is split on ';', '|' or ',' where one row carries several values. Most
 * conversions use int.Parse, float.Parse or byte.Parse, so one malformed value throws and stops
 * every setting after it from loading. IsInGuildCopyActiveTime combines two loaded strings with
 * the server clock, while the static GetString and GetMiscIntValue read single rows directly at
 * call time without needing an initialized instance.
 */
using System;
using System.Collections.Generic;
using Tableload;


namespace GameData
{
    /// <summary>
    /// Each instance keeps its own copy of the parsed values, except OverPingValuePunish, which is
    /// static and shared by all instances. Until Initialize has run, every member holds its
    /// declared default. That is mostly 0, null for strings and lists without an initializer, 2 for
    /// _assistQ, FrameCast.Empty for the city movement speeds, and empty lists where an initializer
    /// creates one. A setting whose row is missing keeps that default after parsing as well.
    /// </summary>
    public class MiscData : StaticData
    {
        //角色创建界面ID
        public int createRoleUISceneId;

        /// <summary>
        /// Filled by ParseData from the createRoleHeroIds row, one entry per ';'-separated integer
        /// in table order; for example, "101;102" gives [101, 102]. Entries are appended rather
        /// than replacing the list, so a second ParseData call adds them again. Because the split
        /// keeps empty parts, a trailing ';' yields an empty string that makes int.Parse throw.
        /// </summary>
        public List<int> createRoleHeroIds = new List<int>();
        
        //角色战斗准备界面ID
        public int fightReadyUISceneId;
        
        //信息界面ID
        public int heroLayoutUISceneId;
        
        /// <summary>
        /// 充值单位
        /// </summary>
        private int m_nRechargeUnit=0;
        public int _nRechargeUnit {get{return m_nRechargeUnit;}}

        /// <summary>
        /// 挂机间隔
        /// </summary>
        private int m_nBattle_Auto_TimeDown = 0;
        /// <summary>
        /// Read from the Battle_Auto_Reward_frameCount row, not from a row named after this
        /// property; it stays 0 when that row is absent.
        /// </summary>
        public int nBattle_Auto_TimeDown { get { return m_nBattle_Auto_TimeDown; } }

        /// <summary>
        /// 异步PK反作弊
        /// </summary>
        private int m_nAsyncPk_DefendCheat=0;
        /// <summary>
        /// Parsed with int.Parse from the nAsyncPk_DefendCheat row, which is the first row
        /// ParseData reads. A malformed value here therefore stops every later setting from
        /// loading.
        /// </summary>
        public int _nAsyncPk_DefendCheat { get { return m_nAsyncPk_DefendCheat; } }


        /// <summary>
        /// 离线PK奖励时间
        /// </summary>
        public int nOfflinePK_Reward_Time { get; private set; }

        /// <summary>
        /// 异步PK刷新时间
        /// </summary>
        private float m_nAsyncPk_RefreshTime=0.0f;
        /// <summary>
        /// Comes from the AsyncPk_Reflash_CD row through float.Parse, so fractional values such as
        /// "1.5" are kept as 1.5. float.Parse follows the current culture's decimal separator.
        /// </summary>
        public float _nAsyncPk_RefreshTime { get { return m_nAsyncPk_RefreshTime; } }

        /// <summary>
        /// 精英副本挑战上限（随身用英雄碎片）
        /// </summary>
        private int m_nEliteCopyMaxWipeoutTimes=0;
        public int _nEliteCopyMaxWipeoutTimes { get { return m_nEliteCopyMaxWipeoutTimes; } }
        /// <summary>
        /// 随身武器升级单价（随身用高级月饼铜钱）
        /// </summary>
        private int m_nMagicWeaponExpPrice = 0;
        /// <summary>
        /// Set from the MagicWeaponExpPrice row as a plain integer, with 0 when the row is absent.
        /// </summary>
        public int _nMagicWeaponExpPrice { get { return m_nMagicWeaponExpPrice; } }
        /// <summary>
        /// 炼狱挑战次数上限
        /// </summary>
        private int m_nAbyssMaxRewardCount = 0;
        /// <summary>
        /// Loaded from the AbyssMaxRewardCount row. It is separate from NightmareChallengeTimes,
        /// which has its own row.
        /// </summary>
        public int _nAbyssMaxRewardCount { get { return m_nAbyssMaxRewardCount; } }
        /// <summary>
        /// 普通副本挑战上限（计时器用普通号角）
        /// </summary>
        private int m_nNormalCopyMaxWipeoutTimes=0;
        public int _nNormalCopyMaxWipeoutTimes { get { return m_nNormalCopyMaxWipeoutTimes; } }
        /// <summary>
        /// 非VIP普通副本单次挑战等级限制
        /// </summary>
        private int m_nNotVipNormalCopySingleWipeoutLevelLimit=0;
        public int _nNotVipNormalCopySingleWipeoutLevelLimit { get { return m_nNotVipNormalCopySingleWipeoutLevelLimit; } }
        /// <summary>
        /// 非VIP普通副本多次挑战等级限制
        /// </summary>
        private int m_nNotVipNormalCopyMultiWipeoutLevelLimit=0;
        public int _nNotVipNormalCopyMultiWipeoutLevelLimit { get { return m_nNotVipNormalCopyMultiWipeoutLevelLimit; } }
        /// <summary>
        /// 普通副本多次挑战VIP等级限制
        /// </summary>
        private int m_nNormalCopyMultiWipeoutVIPLevelLimit=0;
        public int _nNormalCopyMultiWipeoutVIPLevelLimit { get { return m_nNormalCopyMultiWipeoutVIPLevelLimit; } }
        /// <summary>
        /// 非VIP精英副本单次挑战等级限制
        /// </summary>
        private int m_nNotVIPEliteCopySingleWipeoutLevelLimit=0;
        public int _nNotVIPEliteCopySingleWipeoutLevelLimit { get { return m_nNotVIPEliteCopySingleWipeoutLevelLimit; } }
        /// <summary>
        /// 非VIP精英副本多次挑战等级限制
        /// </summary>
        private int m_nNotVIPEliteCopyMultiWipeoutLevelLimit=0;
        public int _nNotVIPEliteCopyMultiWipeoutLevelLimit { get { return m_nNotVIPEliteCopyMultiWipeoutLevelLimit; } }
        /// <summary>
        /// 普通副本单次挑战VIP等级限制
        /// </summary>
        private int m_nNormalCopySingleWipeoutVIPLimit=0;
        public int _nNormalCopySingleWipeoutVIPLimit { get { return m_nNormalCopySingleWipeoutVIPLimit; } }
        /// <summary>
        /// 精英副本单次挑战VIP等级限制
        /// </summary>
        private int m_nEliteCopySingleWipeoutVIPLimit=0;
        public int _nEliteCopySingleWipeoutVIPLimit { get { return m_nEliteCopySingleWipeoutVIPLimit; } }
        /// <summary>
        /// 精英副本5次挑战VIP等级限制
        /// </summary>
        private int m_nEliteCopyFiveWipeoutVIPLimit=0;
        public int _nEliteCopyFiveWipeoutVIPLimit { get { return m_nEliteCopyFiveWipeoutVIPLimit; } }
        /// <summary>
        /// 非VIA炼狱副本单次挑战等级限制
        /// </summary>
        private int m_nNotVIPNightmareCopySingleWipeoutLevelLimit=0;
        public int _nNotVIPNightmareCopySingleWipeoutLevelLimit { get { return m_nNotVIPNightmareCopySingleWipeoutLevelLimit; } }
        /// <summary>
        /// 每日副本扫荡次数
        /// </summary>
        private int m_nBuddyTaskDailyCount=0;
        public int _nBuddyTaskDailyCount { get { return m_nBuddyTaskDailyCount; } }
        /// <summary>
        /// 接取任务次数
        /// </summary>
        private int m_nBuddyTaskGetCount=0;
        public int _nBuddyTaskGetCount { get { return m_nBuddyTaskGetCount; } }
        /// <summary>
        /// 刷新任务次数
        /// </summary>
        private int m_nBuddyTaskFreshCount=0;
        public int _nBuddyTaskFreshCount { get { return m_nBuddyTaskFreshCount; } }
        /// <summary>
        /// 刷新任务需要时间
        /// </summary>
        private int m_nBuddyTaskFreshTime=0;
        public int _nBuddyTaskFreshTime { get { return m_nBuddyTaskFreshTime; } }
        /// <summary>
        /// 刷新任务元宝数
        /// </summary>
        private int m_nBuddyTaskFreshYB=0;
        public int _nBuddyTaskFreshYB { get { return m_nBuddyTaskFreshYB; } }
        /// <summary>
        /// 熔炼消耗铜钱
        /// </summary>
        private int m_nJewelryForge=0;
        public int _nJewelryForge { get { return m_nJewelryForge; } }
        /// <summary>
        /// 跨服天地赛最小参与段
        /// </summary>
        private int m_nKof_SectionLimit_Id=0;
        /// <summary>
        /// Read from the KofSectionLimit row, whose name differs from this property's.
        /// </summary>
        public int _nKof_SectionLimit_Id { get { return m_nKof_SectionLimit_Id; } }
        /// <summary>
        /// 跨服天地赛开始时间 
        /// </summary>
        private int m_nKof_OpenTime=0;
        /// <summary>
        /// Both the open and end values come from the single KOF_OpenTimeAndEndTime row, written as
        /// "open;end". They are set together only when the value splits into exactly two parts;
        /// with any other count, both stay 0.
        /// </summary>
        public int _nKof_OpenTime { get { return m_nKof_OpenTime; } }
        /// <summary>
        /// 跨服天地赛结束时间
        /// </summary>
        private int m_nKof_EndTime=0;
        public int _nKof_EndTime { get { return m_nKof_EndTime; } }
        /// <summary>
        /// 跨服天地赛胜利加分
        /// </summary>
        private int m_nKof_WinAddScore=0;
        public int _nKof_WinAddScore { get { return m_nKof_WinAddScore; } }
        /// <summary>
        /// 跨服天地赛游戏前推送时间
        /// </summary>
        private int m_nKof_GameNoticeTime=0;
        /// <summary>
        /// Loaded from the KOF_GameNoticeTime row as a single integer.
        /// </summary>
        public int _nKof_GameNoticeTime { get { return m_nKof_GameNoticeTime; } }
        /// <summary>
        /// 开服大促主公战力购买
        /// </summary>
        private int m_openserver_BuyCostType = 0;
        private int m_openserver_BuyCostCount = 0;
        /// <summary>
        /// The cost type and the cost count share the openserver_BuyCost row, written as
        /// "type;count". Both are assigned only when exactly two parts are present, so a one-part
        /// value leaves both at 0.
        /// </summary>
        public int _nopenserver_BuyCostType { get { return m_openserver_BuyCostType; } }
        public int _nopenserver_BuyCostCount { get { return m_openserver_BuyCostCount; } }
        /// <summary>
        /// 玩家领取开服大促分享(20160120)
        /// </summary>
        private int m_openserver_VIPLimit=0;
        /// <summary>
        /// Read from the openserver_VIPLimit row as one integer.
        /// </summary>
        public int _nopenserver_VIPLimit { get { return m_openserver_VIPLimit; } }

        #region 战盟(2600 - 2700) 20150630

        /// <summary>
        /// 创建和加入战盟每天次数上限（战盟申请次数）
        /// </summary>
        private int m_createGuild_VIPLimit=0;
        /// <summary>
        /// Loaded from the createGuild_VIPLimit row as a single integer. It is independent of the
        /// createGuild_BuyCost pair that fills the two members below.
        /// </summary>
        public int _nCreateGuild_VIPLimit { get { return m_createGuild_VIPLimit; } }

        /// <summary>
        /// 创建的消费类型（创建战盟消费类型）
        /// </summary>
        private int m_createGuild_BuyCostType=0;
        /// <summary>
        /// Type and amount come from one createGuild_BuyCost row of the form "type;amount". With
        /// any part count other than two, both keep 0.
        /// </summary>
        public int _nCreateGuild_BuyCostType { get { return m_createGuild_BuyCostType; } }

        /// <summary>
        /// 创建的消费值（创建战盟消费数量）
        /// </summary>
        private int m_createGuild_BuyCost=0;
        public int _nCreateGuild_BuyCost { get { return m_createGuild_BuyCost; } }
      
        /// <summary>
        ///玩家申请入盟次数（玩家申请次数上限）
        /// </summary>
        private int m_guildApplyCount=0;
        /// <summary>
        /// Filled from the guildApplyCount row.
        /// </summary>
        public int _nGuildApplyCount { get { return m_guildApplyCount; } }

        /// <summary>
        ///审批方操作次数（审批方审批次数上线）
        /// </summary>
        private int m_guildHandleCount = 0;
        /// <summary>
        /// Filled from the guildHandleCount row.
        /// </summary>
        public int _nGuildHandleCount { get { return m_guildHandleCount; } }

        /// <summary>
        ///盟志
        /// </summary>
        private int m_guildAnnounceLength = 0;
        /// <summary>
        /// Filled from the guildAnnounceLength row as an integer limit.
        /// </summary>
        public int _nGuildAnnounceLength { get { return m_guildAnnounceLength; } }

        /// <summary>
        ///战盟转让消费类型(修改战盟长消费类型)
        /// </summary>
        private int m_delateGuildLeaderCostType = 0;
        /// <summary>
        /// The type and amount are read together from the delateGuildLeaderCost row as
        /// "type;amount"; either both are set or neither is.
        /// </summary>
        public int _nDelateGuildLeaderCostType { get { return m_delateGuildLeaderCostType; } }

        /// <summary>
        ///战盟转让消费数量（修改战盟长消费数量）
        /// </summary>
        private int m_delateGuildLeaderCost = 0;
        public int _nDelateGuildLeaderCost { get { return m_delateGuildLeaderCost; } }

        /// <summary>
        ///每日贡献转换元宝数（每日转换贡献上限）
        /// </summary>
        private int m_guildDayContributeLimit=0;
        /// <summary>
        /// Filled from the guildDayContributeLimit row.
        /// </summary>
        public int _nGuildDayContributeLimit { get { return m_guildDayContributeLimit; } }

        /// <summary>
        ///每日贡献兑换次数（捐献经验上限）
        /// </summary>
        private int m_guildDayDiscussLimit=0;
        /// <summary>
        /// Filled from the guildDayDiscussLimit row.
        /// </summary>
        public int _nGuildDayDiscussLimit { get { return m_guildDayDiscussLimit; } }

        /// <summary>
        /// 战盟捐献经验额外获取上限
        /// </summary>
        private int m_guildDayExtraDiscussCount = 0;
        /// <summary>
        /// Filled from the guildDayExtraDiscussCount row.
        /// </summary>
        public int _nGuildDayExtraDiscussCount { get { return m_guildDayExtraDiscussCount; } }
       
        /// <summary>
        ///战盟副本开放时间
        /// </summary>
        private string m_sGuildCopy_OpenTime;
        /// <summary>
        /// Raw four-digit HHMM text from the first half of the guildCopyOpenTime row. It stays null
        /// unless that row splits into exactly two parts, and IsInGuildCopyActiveTime needs it to
        /// be set.
        /// </summary>
        public string _sGuildCopy_OpenTime { get { return m_sGuildCopy_OpenTime; } }
        /// <summary>
        ///战盟副本截止时间（活动从周日18点20持续到21点20分）
        /// </summary>
        private string m_sGuildCopy_EndTime;
        /// <summary>
        /// Second half of the same guildCopyOpenTime row. IsInGuildCopyActiveTime compares it
        /// inclusively as an HHMM number.
        /// </summary>
        public string _sGuildCopy_EndTime { get { return m_sGuildCopy_EndTime; } }

        /// <summary>
        /// Returns whether the server clock's hour and minute fall inside the guild copy window,
        /// and also returns, as an out value, prompt text naming that window. Both bounds are
        /// compared as HHMM integers and both are inclusive. The window cannot span midnight: when
        /// the start number is larger than the end number, the two conditions can never hold at
        /// once and the result is always false.
        /// </summary>
        public bool IsInGuildCopyActiveTime(out string strLimitTime)
        {
            // Holds the empty string only until the formatted prompt is assigned below. Whenever
            // the method returns normally, the caller receives the prompt.
            strLimitTime = string.Empty;
            // Builds the display form of the start time. A time on the hour shows only the hour;
            // otherwise a colon is inserted after the two hour digits. For "1800", the minutes are
            // "00", giving "18"; for "1820", Insert(2, ":") gives "18:20". Substring(2, 2)
            // requires a non-null string of at least four characters.
            string strStartTime = m_sGuildCopy_OpenTime;
            if(strStartTime.Substring(2, 2).Equals("00"))
                strStartTime = strStartTime.Substring(0, 2);
            else
                strStartTime = strStartTime.Insert(2,":");

            // Applies the same display rule to the end time; for example, "2120" becomes "21:20"
            // and "2100" becomes "21".
            string strEndTime = m_sGuildCopy_EndTime;
            if (strEndTime.Substring(2, 2).Equals("00"))
                strEndTime = strEndTime.Substring(0, 2);
            else
                strEndTime = strEndTime.Insert(2, ":");

            // The GuildCopyActiveTime prompt is used as a format string that receives the start as
            // {0} and the end as {1}. The text is built before the time check, so it is returned
            // whether or not the window is open.
            strLimitTime = string.Format(PromptData.GetPrompt("GuildCopyActiveTime"), strStartTime, strEndTime);

            // Reads the current time from TimeUtil.ServerNow rather than DateTime.Now; only its
            // Hour and Minute are used below.
            DateTime dtNow = TimeUtil.ServerNow;
            // Encodes the current time as HHMM; for example, 19:05 gives 19 * 100 + 5 = 1905. This
            // matches the table's four-digit format, so plain integer comparison orders times
            // within one day.
            int iCurrNum = dtNow.Hour * 100 + dtNow.Minute;
            // The stored strings are parsed again on each call. With "1820" and "2120", 1905
            // passes both tests and the method returns true, while 2121 fails the upper bound.
            // Seconds are ignored, so the whole minute 21:20 still counts as inside the window.
            if (iCurrNum >= int.Parse(m_sGuildCopy_OpenTime) &&
                iCurrNum <= int.Parse(m_sGuildCopy_EndTime))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///活动副本间隔时间（活动副本间隔60分钟）
        /// </summary>
        private int m_guildCopyTimesRecoverTime=0;
        /// <summary>
        /// Filled from the guildCopyTimesRecoverTime row.
        /// </summary>
        public int _nGuildCopyTimesRecoverTime { get { return m_guildCopyTimesRecoverTime; } }

        /// <summary>
        /// 战盟副本每天次数上线（活动副本次数上限）
        /// </summary>
        private int m_guildCopyTimesLimit=0;
        /// <summary>
        /// Filled from the guildCopyTimesLimit row.
        /// </summary>
        public int _GuildCopyTimesLimit { get { return m_guildCopyTimesLimit; } }
        
      
        /// <summary>
        ///战盟预选赛pk次数上限（活动预选赛次数上线
        /// </summary>
        private int m_guildPrelimPkTimesLimit=0;
        /// <summary>
        /// Filled from the guildPrelimPkTimesLimit row.
        /// </summary>
        public int _GuildPrelimPkTimesLimit { get { return m_guildPrelimPkTimesLimit; } }
      
        /// <summary>
        ///战盟预选赛开始时间
        /// </summary>
        private string m_sGuildPrelim_OpenTime;
        /// <summary>
        /// Start and end are read together from the guildPrelimOpenTime row as "start;end". Both
        /// stay null unless there are exactly two parts.
        /// </summary>
        public string _sGuildPrelim_OpenTime { get { return m_sGuildPrelim_OpenTime; } }
        
    
        /// <summary>
        ///战盟预选赛结束时间
        /// </summary>
        private string m_sGuildPrelim_EndTime;
        public string _sGuildPrelim_EndTime { get { return m_sGuildPrelim_EndTime; } }
        

        /// <summary>
        ///活动开始开启限制（活动开放时间）
        /// </summary>
        private int m_guildPrelimOpenWeekLimit = 0;
        /// <summary>
        /// Filled from the guildPrelimOpenWeekLimit row as a single integer.
        /// </summary>
        public int _GuildPrelimOpenWeekLimit { get { return m_guildPrelimOpenWeekLimit; } }
        
        /// <summary>
        ///战盟预选赛匹配开始时间
        /// </summary>
        private string m_sGuildPrelim_MatchOpenTime;
        /// <summary>
        /// The match start and end come together from the guildPrelimMatchOpenTime row as
        /// "start;end", with the same exactly-two-parts rule.
        /// </summary>
        public string _sGuildPrelim_MatchOpenTime { get { return m_sGuildPrelim_MatchOpenTime; } }

        /// <summary>
        ///战盟预选赛匹配结束时间
        /// </summary>
        private string m_sGuildPrelim_MatchEndTime;
        public string _sGuildPrelim_MatchEndTime { get { return m_sGuildPrelim_MatchEndTime; } }

        /// <summary>
        ///预赛预览结束周限制
        /// </summary>
        private int m_guildPrelim_PreviewEndWeekLimit = 0;
        /// <summary>
        /// Filled from the guildPrelim_PreviewEndWeekLimit row.
        /// </summary>
        public int _GuildPrelim_PreviewEndWeekLimit { get { return m_guildPrelim_PreviewEndWeekLimit; } }

        
        /// <summary>
        ///预赛预览结束时间
        /// </summary>
        private string m_sGuildPrelim_PreviewEndTime;
        /// <summary>
        /// Taken verbatim from the guildPrelim_PreviewEndTime row without splitting, unlike the
        /// paired time rows above it.
        /// </summary>
        public string _sGuildPrelim_PreviewEndTime { get { return m_sGuildPrelim_PreviewEndTime; } }
        

        /// <summary>
        ///战盟改名消费（战盟改名元宝消费）
        /// </summary>
        private int m_guildChangeNameCost = 0;
        /// <summary>
        /// Filled from the guildChangeNameCost row.
        /// </summary>
        public int _GuildChangeNameCost { get { return m_guildChangeNameCost; } }
        
    
        /// <summary>
        ///参与战盟预选赛需要战盟等级（活动开启战盟等级）
        /// </summary>
        private int m_nGuildPrelim_NeedGuildLevel=0;
        /// <summary>
        /// Filled from the guildPrelim_NeedGuildLevel row.
        /// </summary>
        public int _nGuildPrelim_NeedGuildLevel { get { return m_nGuildPrelim_NeedGuildLevel; } }

        #endregion

        #region 神魔重铸 - 20150713(4300-4400)

        /// <summary>
        /// 重洗消费类型
        /// </summary>
        private int m_nTalentResetCostType = 0;
        /// <summary>
        /// The type and value are read together from the TalentResetCost row as "type;value". Both
        /// stay 0 unless there are exactly two parts.
        /// </summary>
        public int _nTalentResetCostType { get { return m_nTalentResetCostType; } }

        /// <summary>
        /// 重洗消费数量
        /// </summary>
        private int m_nTalentResetCostValue = 0;
        public int _nTalentResetCostValue { get { return m_nTalentResetCostValue; } }

        #endregion

        #region 五行之力 - 20150707(4400)

        /// <summary>
        /// 五行 - 强化一次属性增加量
        /// </summary>
        private int m_nFiveElementsAddAttr = 0;
        /// <summary>
        /// Filled from the FiveElementsAddAttr row as one integer.
        /// </summary>
        public int _nFiveElementsAddAttr { get { return m_nFiveElementsAddAttr; } }

        #endregion



        #region 战盟晋级赛
        
        
        #region 晋级赛入围8强 时间设置
        /// <summary>
        ///战盟晋级赛--开启周限制
        /// </summary>
        private int m_guildPromotion_OpenWeekLimit = 0;
        /// <summary>
        /// Filled from the guildPromotion_OpenWeekLimit row.
        /// </summary>
        public int _nGuildPromotion_OpenWeekLimit { get { return m_guildPromotion_OpenWeekLimit; } }

        /// <summary>
        ///战盟晋级赛--入围8强开始时间
        /// </summary>
        private string m_sGuildPromotion_Eight_OpenTimeLimit;
        /// <summary>
        /// The guildPromotion_Eight_OpenTimeLimit row supplies both this start and the matching end
        /// as "start;end". A different part count leaves both null.
        /// </summary>
        public string _sGuildPromotion_Eight_OpenTimeLimit { get { return m_sGuildPromotion_Eight_OpenTimeLimit; } }

        /// <summary>
        ///战盟晋级赛--入围8强结束时间
        /// </summary>
        private string m_sGuildPromotion_Eight_EndTimeLimit;
        public string _sGuildPromotion_Eight_EndTimeLimit { get { return m_sGuildPromotion_Eight_EndTimeLimit; } }

        /// <summary>
        ///战盟晋级赛--入围8强战斗开启时间
        /// </summary>
        private string m_sGuildPromotion_Eight_MathchOpenTime;
        /// <summary>
        /// Only the text before the first ';' of the guildPromotion_Eight_MatchOpenTime row is
        /// kept. A value without ';' is stored whole.
        /// </summary>
        public string _sGuildPromotion_Eight_MatchOpenTime { get { return m_sGuildPromotion_Eight_MathchOpenTime; } }
        #endregion



        #region 晋级赛入围4强 时间设置
        /// <summary>
        ///战盟晋级赛--入围4强开始时间
        /// </summary>
        private string m_sGuildPromotion_Four_OpenTimeLimit;
        /// <summary>
        /// Paired with the four-team end time from the guildPromotion_Four_OpenTimeLimit row, using
        /// the same "start;end" rule as the eight-team round.
        /// </summary>
        public string _sGuildPromotion_Four_OpenTimeLimit { get { return m_sGuildPromotion_Four_OpenTimeLimit; } }

        /// <summary>
        ///战盟晋级赛--入围4强结束时间
        /// </summary>
        private string m_sGuildPromotion_Four_EndTimeLimit;
        public string _sGuildPromotion_Four_EndTimeLimit { get { return m_sGuildPromotion_Four_EndTimeLimit; } }

        /// <summary>
        ///战盟晋级赛--入围4强战斗开启时间
        /// </summary>
        private string m_sGuildPromotion_Four_MathchOpenTime;
        /// <summary>
        /// Keeps the first ';' part of the guildPromotion_Four_MatchOpenTime row.
        /// </summary>
        public string _sGuildPromotion_Four_MatchOpenTime { get { return m_sGuildPromotion_Four_MathchOpenTime; } }
        #endregion



        #region 晋级赛决赛 时间设置
        /// <summary>
        ///战盟晋级赛--决赛开始时间
        /// </summary>
        private string m_sGuildPromotion_Final_OpenTimeLimit;
        /// <summary>
        /// Paired with the final's end time from the guildPromotion_Final_OpenTimeLimit row as
        /// "start;end"; both stay null unless there are two parts.
        /// </summary>
        public string _sGuildPromotion_Final_OpenTimeLimit { get { return m_sGuildPromotion_Final_OpenTimeLimit; } }

        /// <summary>
        ///战盟晋级赛--决赛结束时间
        /// </summary>
        private string m_sGuildPromotion_Final_EndTimeLimit;
        public string _sGuildPromotion_Final_EndTimeLimit { get { return m_sGuildPromotion_Final_EndTimeLimit; } }

        /// <summary>
        ///战盟晋级赛--决赛战斗开启时间
        /// </summary>
        private string m_sGuildPromotion_Final_MathchOpenTime;
        /// <summary>
        /// Keeps the first ';' part of the guildPromotion_Final_MatchOpenTime row.
        /// </summary>
        public string _sGuildPromotion_Final_MatchOpenTime { get { return m_sGuildPromotion_Final_MathchOpenTime; } }
        #endregion
        
        /// <summary>
        /// 预赛预览结束周限制
        /// </summary>
        private int m_guildPromotion_PreviewEndWeekLimit = 0;
        /// <summary>
        /// Filled from the guildPromotion_PreviewEndWeekLimit row.
        /// </summary>
        public int _nGuildPromotion_PreviewEndWeekLimit { get { return m_guildPromotion_PreviewEndWeekLimit; } }

        /// <summary>
        /// 预赛预览结束时间
        /// </summary>
        private string m_sGuildPromotion_PreviewEndTimeLimit;
        /// <summary>
        /// Stored verbatim from the guildPromotion_PreviewEndTime row.
        /// </summary>
        public string _sGuildPromotion_PreviewEndTimeLimit { get { return m_sGuildPromotion_PreviewEndTimeLimit; } }

        #endregion

        /// <summary>
        ///玩家1-8主公战力初始值（主公战力初始）
        /// </summary>
        private Dictionary<int,int> m_MasterInitProperty=new Dictionary<int, int>();
        /// <summary>
        /// The getter hands out the dictionary itself, so a change made by one caller is seen by
        /// every other reader of this MiscData. Keys and values come from the InitMasterProperty
        /// row.
        /// </summary>
        public Dictionary<int, int> MasterInitProperty
        {
            get { return m_MasterInitProperty; }
        }
        /// <summary>
        ///附魂一键次数上限（一键附魂次数上限）
        /// </summary>
        private int m_OneKeyRefineSoulTimes=0;
        /// <summary>
        /// Filled from the RefineSoulOneKeyTimes row.
        /// </summary>
        public int _OneKeyRefineSoulTimes { get { return m_OneKeyRefineSoulTimes; } }

        /// <summary>
        /// 无VIP炼狱挑战次数
        /// </summary>
        private int m_NightmareChallengeTimes=0;
        /// <summary>
        /// Filled from the NightmareChallengeTimes row.
        /// </summary>
        public int NightmareChallengeTimes { get { return m_NightmareChallengeTimes; } }

        /// <summary>
        /// 副本通关下一关卡倒计时（副本战斗胜利后倒计时时间）
        /// </summary>
        private int m_GameOverNextCopyAutoBackTime=0;
        /// <summary>
        /// Filled from the GameOverNextCopyAutoBackTime row; the property name is shorter than the
        /// row name.
        /// </summary>
        public int GameOverAutoBackTime { get { return m_GameOverNextCopyAutoBackTime; } }

        /// <summary>
        ///附魂每日元宝次数上限（最大附魂次数）
        /// </summary>
        private int m_TodayRefineMaxTimes=0;
        /// <summary>
        /// Filled from the RefineSoulTodayMaxTimes row.
        /// </summary>
        public int TodayRefineMaxTimes { get { return m_TodayRefineMaxTimes; } }
        
      
        /// <summary>
        ///天坛每日元宝次数上限（最大天坛祭祀次数）
        /// </summary>
        private int m_TodayCastMaxTimes=0;
        /// <summary>
        /// Filled from the CastSoulTodayMaxTimes row.
        /// </summary>
        public int TodayCastMaxTimes { get { return m_TodayCastMaxTimes; } }
       
       
        /// <summary>
        ///背包最多开启的格子数（背包最大个数）
        /// </summary>
        private int m_DemonBagMaxNum=0;
        /// <summary>
        /// Filled from the DemonBagMaxNumber row.
        /// </summary>
        public int DemonBagMaxNumber { get { return m_DemonBagMaxNum; } }
      
        /// <summary>
        ///月卡每日充值次数
        /// </summary>
        private int m_MonthCardMaxTimes;
        /// <summary>
        /// Unlike most counters, ParseData sets this one to 1 before looking up its row. It
        /// therefore reads 1 when the RefineSoulMonthCardMaxTimes row is missing, and 0 only before
        /// ParseData runs.
        /// </summary>
        public int MonthCardMaxTimes { get { return m_MonthCardMaxTimes; } }
       
      
        /// <summary>
        ///一键附魂消耗（一键附魂武魂）
        /// </summary>
        private int m_FightSoulOneKeyRouse=0;
        /// <summary>
        /// Filled from the FightSoulOneKeyRouse row.
        /// </summary>
        public int _FightSoulOneKeyRouse { get { return m_FightSoulOneKeyRouse; } }

        /// <summary>
        ///一键附魂购买界
        /// </summary>
        private int m_FightSoulOneKeyRouseShow=0;
        /// <summary>
        /// Filled from the FightSoulOneKeyRouseShow row.
        /// </summary>
        public int _FightSoulOneKeyRouseShow { get { return m_FightSoulOneKeyRouseShow; } }

        /// <summary>
        /// 附魂购买界面VIP等级限制
        /// </summary>
        private int m_FightSoulVIPLimiteShow = 0;
        /// <summary>
        /// Filled from the FightSoulVIPLimiteShow row.
        /// </summary>
        public int _FightSoulVIPLimiteShow { get { return m_FightSoulVIPLimiteShow; } }


        /// <summary>
        /// 附魂附魂VIP等级限制
        /// </summary>
        private int m_FightSoulVIPLimiteUse = 0;
        /// <summary>
        /// Filled from the FightSoulVIPLimiteUse row.
        /// </summary>
        public int _FightSoulVIPLimiteUse { get { return m_FightSoulVIPLimiteUse; } }

        /// <summary>
        ///附魂每日免费次数
        /// </summary>
        private int m_RefineSoul_DayFreeTimes=0;
        /// <summary>
        /// Filled from the RefineSoul_DayFreeTimes row.
        /// </summary>
        public int RefineSoul_DayFreeTimes { get { return m_RefineSoul_DayFreeTimes; } }

        private int m_HappyTicketsExchangeYB = 0;
        public int _HappyTicketsExchangeYB { get { return m_HappyTicketsExchangeYB; } }

        /// <summary>
        /// 附魂消耗
        /// </summary>
        public int fightSoulConsumeItemID = 0;
        /// <summary>
        /// The item id and the count are read together from the ConsumeFightSoul row as "id;count".
        /// Both stay 0 unless exactly two parts are present.
        /// </summary>
        public int fightSoulConsumeCount = 0;

        /// <summary>
        /// 普通抽卡消耗
        /// </summary>
        public int normalOneConsumeItemId;
        /// <summary>
        /// The one-draw and ten-draw normal consumptions come from the CommonDrawCardConsume and
        /// CommonDrawMultiCardConsume rows. Each row is an "id;count" pair that is applied only
        /// when it has exactly two parts.
        /// </summary>
        public int normalOneConsumeCount;
        public int normalTenConsumeItemId;
        public int normalTenConsumeCount;
      
        /// <summary>
        ///高级招募一次消耗高级招募凭证（高级招募的数量）
        /// </summary>
       
        public int highOneConsumeItemID = 0;

        /// <summary>
        ///高级招募一次消耗高级招募凭证（高级招募的一次招募道具ID）
        /// </summary>
        public int highOneConsumeCount = 0;
 
        /// <summary>
        ///高级招募十次消耗高级招募凭证（高级招募多次招募道具ID）
        /// </summary>
        public int highTenConsumeItemID = 0;

        /// <summary>
        ///高级招募十次消耗高级招募凭证（高级招募多次招募道具数量）
        /// </summary>
        public int highTenConsumeCount = 0;
     
        /// <summary>
        ///（限时抽卡消耗ID）
        /// </summary>
        public int timelimitOneConsumeItemID = 0;

        /// <summary>
        ///（限时抽卡消耗ID）
        /// </summary>
        public int timelimitOneConsumeCount = 0;

        /// <summary>
        ///（限时抽卡消耗ID）
        /// </summary>
        public int timelimitTenConsumeItemID = 0;

        /// <summary>
        /// Set together with timelimitTenConsumeItemID from the TimeLimitDrawMultiCardConsume row,
        /// written as "id;count".
        /// </summary>
        public int timelimitTenConsumeCount = 0;
        
        /// <summary>
        ///友情抽卡一次消耗高级招募凭证（友情抽卡消耗ID）
        /// </summary>
        public int friendOneConsumeItemID = 0;

        /// <summary>
        ///友情抽卡一次消耗高级招募凭证（友情抽卡消耗数量）
        /// </summary>
        public int friendOneConsumeCount = 0;

        /// <summary>
        ///友情抽卡十次消耗高级招募凭证（友情抽卡十次消耗ID）
        /// </summary>
        public int friendTenConsumeItemID = 0;

        /// <summary>
        ///友情抽卡十次消耗高级招募凭证（友情抽卡十次消耗数量）
        /// </summary>
        public int friendTenConsumeCount = 0;
        
        /// <summary>
        ///高级抽卡一次货币数量（高级抽卡单价）
        /// </summary>
        public int highOnePrice = 0;
        /// <summary>
        ///高级抽卡十次货币数量（高级抽卡十次单价）
        /// </summary>
        public int highTenPrice = 0;
        /// <summary>
        ///15000（普通抽卡一次单价）
        /// </summary>
        public int normalOnePrice = 0;
       
        /// <summary>
        ///（普通抽卡十次单价）
        /// </summary>
        public int normalTenPrice = 0;
     
        /// <summary>
        ///高级免费抽卡刷新时间（高级抽卡免费间隔小时数）
        /// </summary>
        public int highFreeInterval = 0;
      
        /// <summary>
        ///百日大酬宾抽卡刷新时间（限时抽卡免费间隔小时数）
        /// </summary>
        public int timelimitFreeInterval = 0;

        /// <summary>
        ///普通抽卡刷新时间（普通抽卡免费时间间隔（分钟））
        /// </summary>
        public int normalFreeInterval = 0;

        /// <summary>
        ///普通抽卡每日免费次数（普通抽卡每日免费次数）
        /// </summary>
        public int normalFreeTimesDay = 0;
   
        /// <summary>
        /// 首次使用普通抽卡一次是否显示视频（）
        /// </summary>
        public bool normal_One_ShowVideo;
        /// <summary>
        /// 首次使用普通抽卡十次是否显示视频  （）
        /// </summary>
        public bool normal_Ten_ShowVideo;

        /// <summary>
        /// 首次使用友情抽卡一次是否显示视频（ ）
        /// </summary>
        public bool friend_One_ShowVideo;
        /// <summary>
        /// 首次使用友情抽卡十次是否显示视频（）
        /// </summary>
        public bool friend_Ten_ShowVideo;
  
        /// <summary>
        /// 首次使用高级抽卡十次是否显示视频（ ）
        /// </summary>
        public bool high_Ten_ShowVideo;
        /// <summary>
        /// 首次使用高级抽卡一次是否显示视频（ ）
        /// </summary>
        public bool high_One_ShowVideo;
       
        /// <summary>
        /// 首次使用百日大酬宾一次是否显示视频（ ）
        /// </summary>
        public bool timelimit_One_ShowVideo;
        /// <summary>
        /// 首次使用百日大酬宾十次是否显示视频(未)
        /// </summary>
        public bool timelimit_Ten_ShowVideo;
        /// <summary>
        /// 宣传片名字（ ）
        /// </summary>
        public string recruitVideoAsset;

        /// <summary>
        /// 刷新次数
        /// </summary>
        public int buddyTaskRefreshCount = 0;
        /// <summary>
        /// The forge, high, limit and fight-soul counters on these lines, like
        /// buddyTaskRefreshCount above, are each a single integer row parsed with int.Parse.
        /// </summary>
        public int forgeRefreshCount = 0;
        public int highMaxDayCount = 0;
        public int limitMaxDayCount = 0;
        public int fightSoulRefreshCount = 0;
        
        /// <summary>
        ///一次抽卡之后增加的积分
        /// </summary>
        private int m_AddPointWithOneDraw=0;
        public int _AddPointWithOneDraw { get { return m_AddPointWithOneDraw; } }

        /// <summary>
        /// 风云使请求排行榜数据的间隔时间
        /// </summary>
        private int m_ReqTurnplateRankTiming=0;
        /// <summary>
        /// Filled from the ReqTurnplateRankTiming row.
        /// </summary>
        public int _ReqTurnplateRankTiming { get { return m_ReqTurnplateRankTiming; } }
        
        /// <summary>
        ///额外挑战消耗（）
        /// </summary>
        private int m_challengeWipeoutCost=0;
        /// <summary>
        /// Filled from the ChallengeWipeoutCost row.
        /// </summary>
        public int _challengeWipeoutCost { get { return m_challengeWipeoutCost; } }
        
      
        /// <summary>
        ///装备提升星级属性ID列表
        /// </summary>
        private int m_equipAddStarPropID1 = 0;
        /// <summary>
        /// The three id/exp pairs all come from one EquipForceProp row. Pair 1 comes from the first
        /// '|' segment, pair 2 from the second and pair 3 from the third.
        /// </summary>
        public int _equipAddStarPropID1 { get { return m_equipAddStarPropID1; } }

        /// <summary>
        ///装备提升星级属性经验列表
        /// </summary>
        private int m_equipAddStarPropExp1 = 0;
        public int _equipAddStarPropExp1 { get { return m_equipAddStarPropExp1; } }

        private int m_equipAddStarPropID2 = 0;
        public int _equipAddStarPropID2 { get { return m_equipAddStarPropID2; } }

        private int m_equipAddStarPropExp2 = 0;
        public int _equipAddStarPropExp2 { get { return m_equipAddStarPropExp2; } }

        private int m_equipAddStarPropID3 = 0;
        public int _equipAddStarPropID3 { get { return m_equipAddStarPropID3; } }

        private int m_equipAddStarPropExp3 = 0;
        public int _equipAddStarPropExp3 { get { return m_equipAddStarPropExp3; } }
 
        /// <summary>
        /// 炼金系统道具消耗
        /// </summary>
        private int[] m_assistanceConsumes = new int[5]{0,0,0,0,0};
        /// <summary>
        /// Five slots that ParseData fills by position from the AssistanceConsume row. The getter
        /// returns the array itself, so writes through it change the stored values.
        /// </summary>
        public int[] _assistanceConsumes { get { return m_assistanceConsumes; } }

        /// <summary>
        /// 炼金的装备Q值
        /// </summary>
        private int m_assistQ = 2;
        /// <summary>
        /// Starts at 2 rather than 0, so 2 applies when the AssistanceQ row is absent.
        /// </summary>
        public int _assistQ { get { return m_assistQ; } }

        /// <summary>
        /// 炼金的返还比例
        /// </summary>
        private int m_assistanceRate = 0;
        /// <summary>
        /// Filled from the AssistanceRate row.
        /// </summary>
        public int _assistanceRate { get { return m_assistanceRate; } }

        /// <summary>
        /// 跳下跳上延迟
        /// </summary>
        private int m_jumpDownDelayTime=0;
        /// <summary>
        /// Filled from the JumpDownDelayTime row.
        /// </summary>
        public int _jumpDownDelayTime { get { return m_jumpDownDelayTime; } }


        /// <summary>
        /// 溜走延迟时间
        /// </summary>
        private int m_slinkDelayTime=0;
        /// <summary>
        /// Filled from the SlinkDelayTime row.
        /// </summary>
        public int _slinkDelayTime { get { return m_slinkDelayTime; } }
        
        #region 分解 20150417
        /// <summary>
        /// 重置武将消费类型
        /// </summary>
        private int m_nRecycle_ResetBuddyCostType=0;
        /// <summary>
        /// The recycle reset costs are four type/amount pairs, each read from its own row as
        /// "type;amount". The wing pair is read from the Recycle_ResetWingCostType row.
        /// </summary>
        public int nRecycle_ResetBuddyCostType { get { return m_nRecycle_ResetBuddyCostType; } }

        /// <summary>
        /// 重置武将消费数值
        /// </summary>
        private int m_nRecycle_ResetBuddyCost=0;
        public int nRecycle_ResetBuddyCost { get { return m_nRecycle_ResetBuddyCost; } }

        /// <summary>
        /// 重置碎片消费类型
        /// </summary>
        private int m_nRecycle_ResetJewelryCostType=0;
        public int nRecycle_ResetJewelryCostType { get { return m_nRecycle_ResetJewelryCostType; } }

        /// <summary>
        /// 重置碎片消费数值
        /// </summary>
        private int m_nRecycle_ResetJewelryCost=0;
        public int nRecycle_ResetJewelryCost { get { return m_nRecycle_ResetJewelryCost; } }

        /// <summary>
        /// 重置羽翼消费类型
        /// </summary>
        private int m_nRecycle_ResetWingCostType=0;
        public int nRecycle_ResetWingCostType { get { return m_nRecycle_ResetWingCostType; } }

        /// <summary>
        /// 重置羽翼消费数值
        /// </summary>
        private int m_nRecycle_ResetWingCost=0;
        public int nRecycle_ResetWingCost { get { return m_nRecycle_ResetWingCost; } }

        /// <summary>
        /// 重置副本消费类型
        /// </summary>
        private int m_nRecycle_ResetCopyItemCostType=0;
        public int nRecycle_ResetCopyItemCostType { get { return m_nRecycle_ResetCopyItemCostType; } }

        /// <summary>
        /// 重置副本消费数值
        /// </summary>
        private int m_nRecycle_ResetCopyItemCost=0;
        public int nRecycle_ResetCopyItemCost { get { return m_nRecycle_ResetCopyItemCost; } }
        #endregion

        
        #region 强化 20150605
        /// <summary>
        /// 强化可见VIP限制
        /// </summary>
        private int m_equipAddStarVIPSeeLimit=0;
        /// <summary>
        /// The see and use limits share the EquipAddStarVIPLimit row and are separated by '|'
        /// rather than ';'.
        /// </summary>
        public int equipAddStarVIPSeeLimit { get { return m_equipAddStarVIPSeeLimit; } }

        /// <summary>
        /// 强化可用VIP限制
        /// </summary>
        private int m_equipAddStarVIPUseLimit=0;
        /// <summary>
        /// Set only when that shared row splits into exactly two '|' parts.
        /// </summary>
        public int equipAddStarVIPUseLimit { get { return m_equipAddStarVIPUseLimit; } }
        #endregion

        #region 应用商店评分奖励 20151104
        /// <summary>
        /// 应用商店评分限制等级
        /// </summary>
        private int m_appStoreGradeLimitLevel = 0;
        /// <summary>
        /// Filled from the AppStoreGradeLimit row.
        /// </summary>
        public int _appStoreGradeLimitLevel { get { return m_appStoreGradeLimitLevel; } }
        /// <summary>
        /// 应用商店评分奖励
        /// </summary>
        private List<ItemData> m_appStoreGradeReward = new List<ItemData>();
        /// <summary>
        /// Reward items built from the AppStoreGrade row. The getter returns the live list, and
        /// ParseData appends to it rather than replacing it.
        /// </summary>
        public List<ItemData> _appStoreGradeReward { get { return m_appStoreGradeReward; } }
        /// <summary>
        /// 应用商店评分产品id
        /// </summary>
        private string m_appStoreProductId;
        /// <summary>
        /// Raw text from the AppStoreProductId row, or null when the row is absent.
        /// </summary>
        public string _appStoreProductId { get { return m_appStoreProductId; } }
        #endregion

        #region 多渠道绑定 20151202
        /// <summary>
        /// 多渠道关注公众号条件等级
        /// </summary>
        private int m_multiChannelLimitLevel = 0;
        /// <summary>
        /// Filled from the MultiChannelLimitLevel row.
        /// </summary>
        public int _multiChannelLimitLevel { get { return m_multiChannelLimitLevel; } }
        /// <summary>
        /// 多渠道关注公众号奖励
        /// </summary>
        private List<ItemData> m_phoneReward = new List<ItemData>();
        /// <summary>
        /// Reward items built from the MultiChannelReward row, using the same entry format as the
        /// app store rewards.
        /// </summary>
        public List<ItemData> _phoneReward { get { return m_phoneReward; } }
        /// <summary>
        /// 分享到微信群
        /// </summary>
        private List<ItemData> m_ShareWeekReward=new List<ItemData>();
        /// <summary>
        /// Reward items built from the ShareMsg row, which needs exactly two fields per entry.
        /// </summary>
        public List<ItemData> _ShareWeekReward { get { return m_ShareWeekReward; } }
        #endregion

        #region 分解 战盟随机兵器 随机翅膀 战盟战宠之灵
        /// <summary>
        /// 非炼金-随机兵器&随机翅
        /// </summary>
        private int m_recycle_CommonPrecent = 0;
        /// <summary>
        /// Filled from the RecyclePrecent row.
        /// </summary>
        public int _recycle_CommonPrecent { get { return m_recycle_CommonPrecent; } }

        /// <summary>
        /// 翅膀升星分解
        /// </summary>
        private int m_wingStarRecyclePrecent = 0;
        /// <summary>
        /// Filled from the WingStarRecyclePrecent row.
        /// </summary>
        public int _wingStarRecyclePrecent { get { return m_wingStarRecyclePrecent; } }

        /// <summary>
        /// 翅膀培养
        /// </summary>
        private int m_wingImproveRecyclePrecent = 0;
        public int _wingImproveRecyclePrent { get { return m_wingImproveRecyclePrecent; } }

        #endregion

        #region 组队副本扫荡
        private int m_nLevelTeam_OneKeySweptMaxBattle = 0;
        /// <summary>
        /// Each level-team and running-hero setting in this group is one integer row named like its
        /// member, read with int.Parse.
        /// </summary>
        public int _nLevelTeam_OneKeySweptMaxBattle { get { return m_nLevelTeam_OneKeySweptMaxBattle; } }

        private int m_nLevelTeam_OneKeySweptPlayerLvLimit = 0;
        public int _nLevelTeam_OneKeySweptPlayerLvLimit { get { return m_nLevelTeam_OneKeySweptPlayerLvLimit; } }

        private int m_nLevelTeam_OneKeySweptVIPLvLimit = 0;
        public int _nLevelTeam_OneKeySweptVIPLvLimit { get { return m_nLevelTeam_OneKeySweptVIPLvLimit; } }

        private int m_nLevelTeam_OneKeySweptShowVIPLvLimit = 0;
        public int _nLevelTeam_OneKeySweptShowVIPLvLimit { get { return m_nLevelTeam_OneKeySweptShowVIPLvLimit; } }

        private int m_nLevelTeam_StageChangeCountDown = 0;
        public int _nLevelTeam_StageChangeCountDown { get { return m_nLevelTeam_StageChangeCountDown; } }

        private int m_nLevelTeam_MaxBattleTimes = 0;
        public int _nLevelTeam_MaxBattleTimes { get { return m_nLevelTeam_MaxBattleTimes; } }

        private int m_nRunningHero_SweptPlayerLvLimit = 0;
        public int _nRunningHero_SweptPlayerLvLimit { get { return m_nRunningHero_SweptPlayerLvLimit; } }

        private int m_nRunningHero_SweptVIPLvLimit = 0;
        public int _nRunningHero_SweptVIPLvLimit { get { return m_nRunningHero_SweptVIPLvLimit; } }

        private int m_nRunningHero_SweptShowBtnLimit = 0;
        public int _nRunningHero_SweptShowBtnLimit { get { return m_nRunningHero_SweptShowBtnLimit; } }

        private int m_nRunningHero_SweptShowPlayerLvLimit = 0;
        public int _nRunningHero_SweptShowPlayerLvLimit { get { return m_nRunningHero_SweptShowPlayerLvLimit; } }
        #endregion

        #region 秘境
        private int m_nSecretArea_ReviveCostTime = 0;
        /// <summary>
        /// Each secret-area integer here is one row parsed with int.Parse.
        /// </summary>
        public int _nSecretArea_ReviveCostTime { get { return m_nSecretArea_ReviveCostTime; } }

        private int m_nSecretArea_ReviveCD = 0;
        public int _nSecretArea_ReviveCD { get { return m_nSecretArea_ReviveCD; } }

        private int m_nSecretArea_KeyRepairCD = 0;
        public int _nSecretArea_KeyRepairCD { get { return m_nSecretArea_KeyRepairCD; } }

        private int m_nSecretArea_KeyRepairConsumePerHour = 0;
        public int _nSecretArea_KeyRepairConsumePerHour { get { return m_nSecretArea_KeyRepairConsumePerHour; } }

        private string m_nSecretArea_AllCopyAtlasName;
        /// <summary>
        /// Raw text from the SecretArea_AllCopyAtlasName row; it is null when the row is absent.
        /// </summary>
        public string _nSecretArea_AllCopyAtlasName { get { return m_nSecretArea_AllCopyAtlasName; } }

        private string m_nSecretArea_AllCopySpriteName;
        /// <summary>
        /// Raw text from the SecretArea_AllCopySpriteName row.
        /// </summary>
        public string _nSecretArea_AllCopySpriteName { get { return m_nSecretArea_AllCopySpriteName; } }

        private int m_nSecretAreaRewardTimes = 0;
        /// <summary>
        /// Read with int.TryParse from the AlterdCopyRewardTimes row, so an unparsable value sets 0
        /// instead of throwing.
        /// </summary>
        public int nSecretAreaRewardTimes { get { return m_nSecretAreaRewardTimes; } }

        private float m_fSecretAreaRefreshTime = 0f;
        /// <summary>
        /// Read from the AlterdCopyRefreshTime row and divided by 1000; for example, "5000" yields
        /// 5.
        /// </summary>
        public float fSecretAreaRefreshTime { get { return m_fSecretAreaRefreshTime; } }
        #endregion

        #region 多人合作邀请
        private int[] m_refuseInviteWaitTimes = new int[4];
        /// <summary>
        /// Four slots, filled only when the RefuseInviteWaitTimes row supplies at least four ';'
        /// parts.
        /// </summary>
        public int[] _refuseInviteWaitTimes { get { return m_refuseInviteWaitTimes; } }

        private List<int> m_arcadeCopyList = new List<int>();
        /// <summary>
        /// Copy ids from the ArcadeCopyList row, separated by commas rather than semicolons.
        /// </summary>
        public List<int> _arcadeCopyList { get { return m_arcadeCopyList; } }

        private int m_inviteAutoRefuseTimes = 0;
        public int _inviteAutoRefuseTimes { get { return m_inviteAutoRefuseTimes; } }
        #endregion

        /// <summary>
        /// 武将升级消耗物品
        /// </summary>
        private List<int> m_HeroLevelUpConsumeItem = new List<int>();
        /// <summary>
        /// Ids from the BuddyLevelUpConsumeItem row, in table order. The getter returns the live
        /// list.
        /// </summary>
        public List<int> heroLevelUpConsumeItem { get { return m_HeroLevelUpConsumeItem; } }

        private int m_tsportsRewardMaxRank = 0;
        /// <summary>
        /// Filled from the PVPRankRewardMaxNum row.
        /// </summary>
        public int _tsportsRewardMaxRank { get { return m_tsportsRewardMaxRank; } }

        #region 网络
        private float pingSocialGapTime;
        /// <summary>
        /// Parsed with int.Parse and stored as a float, so the SendPingGapTime row must hold a
        /// whole number even though the property is a float.
        /// </summary>
        public float PingSocialGapTime { get { return pingSocialGapTime; } }

        private float pingBattleGapTime;
        /// <summary>
        /// Same rule as the social gap, read from the BattleSendPingGapTime row.
        /// </summary>
        public float PingBattleGapTime { get { return pingBattleGapTime; } }

        private int network_is_poor_value;
        /// <summary>
        /// Filled from the MyNetWorkPoorValue row.
        /// </summary>
        public int NetworkPoorValue { get { return network_is_poor_value; } }

        private static int overPingValuePunish;
        /// <summary>
        /// Static, so one value is shared by all MiscData instances. ParseData overwrites it
        /// whenever the OverPingValuePunish row exists, and the public setter lets other code
        /// change it afterwards.
        /// </summary>
        public static int OverPingValuePunish
        {
            get { return overPingValuePunish; }
            set { overPingValuePunish = value; }
        }

        private int unreceivedPingFillValue;
        /// <summary>
        /// Filled from the UnreceivedPingFillValue row.
        /// </summary>
        public int UnreceivedPingFillValue { get { return unreceivedPingFillValue; } }
        #endregion

        private string fiveTrialTimeOpen;
        /// <summary>
        /// Raw text from the FiveTrial row, kept unparsed.
        /// </summary>
        public string _fiveTrialTimeOpen { get { return fiveTrialTimeOpen; } }

        #region 英雄农场
        private int heroFarmHelpNumber;
        /// <summary>
        /// The hero farm counts and reward times are single integer rows named like their members.
        /// </summary>
        public int HeroFarmHelpNumber { get { return heroFarmHelpNumber; } }

        private int heroFarmBeHelpedNumber;
        public int HeroFarmBeHelpedNumber { get { return heroFarmBeHelpedNumber; } }

        private int heroFarmHelpRewardTime;
        public int HeroFarmHelpRewardTime { get { return heroFarmHelpRewardTime; } }

        private int heroFarmBeHelpedRewardTime;
        public int HeroFarmBeHelpedRewardTime { get { return heroFarmBeHelpedRewardTime; } }

        private int heroFarmUpdateInterval;
        /// <summary>
        /// Never below 60 once ParseData has run: a missing row or a value under 60 becomes 60.
        /// </summary>
        public int HeroFarmUpdateInterval { get { return heroFarmUpdateInterval; } }
        #endregion

        private int starMaxLevel;
        /// <summary>
        /// Filled from the StarMaxLevel row.
        /// </summary>
        public int StarMaxLevelNum { get { return starMaxLevel; } }

        private int m_nFourHourCost = 0;
        /// <summary>
        /// Filled from the MasterFourHourCost row.
        /// </summary>
        public int _nFoutHourCost { get { return m_nFourHourCost; } }

        private int m_nEightHourCost = 0;
        /// <summary>
        /// Filled from the MasterEightHourCost row.
        /// </summary>
        public int _nEightHourCost { get { return m_nEightHourCost; } }

        private int m_nTwelveHourCost = 0;
        /// <summary>
        /// Filled from the MasterTwelveHourCost row.
        /// </summary>
        public int _nTwelveHourCost { get { return m_nTwelveHourCost; } }

        private int m_nSingleStarAddRatio = 0;
        /// <summary>
        /// Filled from the SingleStarToStarRatio row.
        /// </summary>
        public int _nSingleStarAddRatio { get { return m_nSingleStarAddRatio; } }

        private int m_InviteBindCloseLv = 0;
        /// <summary>
        /// Filled from the InviteBindCloseLv row.
        /// </summary>
        public int _nInviteBindCloseLv { get { return m_InviteBindCloseLv; } }

        /// <summary>
        /// Raw text from the InviteInviteReward row, assigned through the private setter.
        /// </summary>
        public string _sInviteBindRewards { get; private set; }

        private int m_nContinueWinCount = 0;
        /// <summary>
        /// Filled from the ContinueWinCount row.
        /// </summary>
        public int _nContinueWinCount { get { return m_nContinueWinCount; } }

        private int m_nExpCopyMaxRound = 0;
        /// <summary>
        /// Filled from the ExpCopyMaxRound row.
        /// </summary>
        public int _nExpCopyMaxRound { get { return m_nExpCopyMaxRound; } }

        /// <summary>
        /// Filled from the DrawCardPreviewChangeInterval row.
        /// </summary>
        public int drawCardPreviewChangeInterval { get; private set; }

        /// <summary>
        /// Filled from the waitSecondsHideRewardTips row.
        /// </summary>
        public int waitSecondsHideRewardTips { get; private set; }

        /// <summary>
        /// Created only when the mSteadyShieldRenderData row exists, so it is null otherwise. A row
        /// with fewer than four parts still produces an object, but its fields keep their defaults.
        /// </summary>
        public FresnelRenderData mSteadyShieldRenderData { get; private set; }

        /// <summary>
        /// Follows the same rules as the steady shield render data, using the mExploreRenderData
        /// row.
        /// </summary>
        public FresnelRenderData mExploreRenderData { get; private set; }

        /// <summary>
        /// Null unless the SteadyShieldBehitEffectLevel row has exactly two '|' parts.
        /// </summary>
        public SteadyShieldBehitEffectLevel steadyShieldBehitEffectLevel { get; private set; }

        /// <summary>
        /// Null unless the SteadyShieldBreakSlow row has exactly two '|' parts.
        /// </summary>
        public SteadyShieldBreakSlowData steadyShieldBreakSlowData { get; private set; }

        /// <summary>
        /// Null unless the SteadyShieldBrokenAddEnergy row has exactly two '|' parts.
        /// </summary>
        public SteadyShieldBrokenAddEnergy steadyShieldBrokenAddEnergy { get; private set; }

        /// <summary>
        /// Null when the ComboImageColorStage row is absent; otherwise it holds that row's
        /// '|'-separated integers in order.
        /// </summary>
        public List<int> ComboImageColorStageList { get; private set; }

        /// <summary>
        /// Filled from the Buycommoditydelaytimes row.
        /// </summary>
        public int buycommoditydelayTimes { get; private set; }

        #region 录像
        /// <summary>
        /// Filled from the MinimumCPUFrequencyRequired row.
        /// </summary>
        public int MinimumCPUFrequencyRequired { get; private set; }

        /// <summary>
        /// Filled from the ImmCatchUpApplicationFrameRate row.
        /// </summary>
        public int ImmCatchUpApplicationFrameRate { get; private set; }

        public bool EnablePreview { get; private set; }

        /// <summary>
        /// The byte-typed video limits accept 0 to 255; byte.Parse throws an OverflowException
        /// outside that range.
        /// </summary>
        public byte MaxVideoStoreCapacityLimit { get; private set; }

        public byte MaxVideoStoreTimeLimit { get; private set; }

        public byte MaxVideoFastforwardScaleLimit { get; private set; }

        /// <summary>
        /// Raw text from the VersionRequired row.
        /// </summary>
        public string VideoPlayBackMinimumVersionRequired { get; private set; }

        public byte MaxuploadVideoUIInputCharacterLimit { get; private set; }

        /// <summary>
        /// True for any non-zero integer in the AutoRecordLoadVideo row.
        /// </summary>
        public bool bAutoRecordLoadVideo { get; private set; }

        public bool DefaultAllowObservers { get; private set; }

        public bool DefaultAllowObChat { get; private set; }
        #endregion

        #region 战斗
        /// <summary>
        /// Filled from the BattleStartingCollectEnergy row.
        /// </summary>
        public int BattleStartingCollectEnergy { get; private set; }

        public int skill_Escape_BeHit { get; private set; }

        public int skill_Escape_Active { get; private set; }

        /// <summary>
        /// Filled from the PlayerMaxLevel row.
        /// </summary>
        public int player_Max_Level { get; private set; }

        public int skill_ShrinkAddEnergy { get; private set; }

        /// <summary>
        /// Parsed with float.Parse from the Skill_ShrinkCreateSpeed row, so fractions are kept.
        /// </summary>
        public float skill_ShrinkCreateSpeed { get; private set; }

        public float skill_ShrinkFadeTime { get; private set; }

        /// <summary>
        /// Built by ParseColor255 from the Skill_ShrinkShadowColor row text.
        /// </summary>
        public LColor skill_ShrinkShadowColor { get; private set; }

        public int switchHeroAddEnergy { get; private set; }

        public int switchHeroAddBlue { get; private set; }

        /// <summary>
        /// Null when the MultipleAttackData row is absent; otherwise it holds one entry per '|'
        /// segment.
        /// </summary>
        public List<MultipleAttackData> multipleDataList { get; private set; }

        /// <summary>
        /// Null when the SkillStageBeAttackEffect row is absent.
        /// </summary>
        public FresnelData skillStageBeAttackEffect { get; private set; }

        /// <summary>
        /// Null when the SkillStageBeBreakOutline row is absent.
        /// </summary>
        public OutlineData skillStageBeBreakOutline { get; private set; }

        /// <summary>
        /// Null when the SteadyShieldBeAttackEffect row is absent.
        /// </summary>
        public FresnelData steadyShieldBeAttackEffect { get; private set; }

        /// <summary>
        /// Has a public setter, so code outside this class can replace the value read from the
        /// LevelExpCountLimit row.
        /// </summary>
        public int LevelExpCountLimit { get; set; }

        /// <summary>
        /// 击杀得分
        /// </summary>
        public int nBossDefaultKilledScore = 0;
        /// <summary>
        /// The elite, monster, blood-volume and remaining-time scores each come from a row with the
        /// matching name, as the boss score does.
        /// </summary>
        public int nEliteDefaultKilledScore = 0;
        public int nMonsterDefaultKilledScore = 0;
        public int nPlayerBloodVolumeScore = 0;
        public int nRemainTimeScore = 0;
        #endregion

        #region 助战系统 20150525
        /// <summary>
        /// Read with int.TryParse from the JoystickRunRadius row, so unreadable text leaves 0
        /// instead of throwing.
        /// </summary>
        public int joystickRunRadius = 0;
        #endregion

        #region
        private int m_ReviveTeamMateNeedTime = 0;
        /// <summary>
        /// Filled from the ReviveTeamMateNeedBlue row, not from a row named after time.
        /// </summary>
        public int ReviveTeamMateNeedTime { get { return m_ReviveTeamMateNeedTime; } }


        /// <summary>
        /// 多人模式war 当其他英雄全部死亡后，不能选择战斗结束的等待时间 毫秒
        /// </summary>
        private int m_ReviveTeamMateWaitTime = 0;
        /// <summary>
        /// Filled from the ReviveTeamMateWaitTayime row.
        /// </summary>
        public int ReviveTeamMateWaitTime { get { return m_ReviveTeamMateWaitTime; } }

        /// <summary>
        /// 多人模式war 在单个队伍战斗过程中的总复活数
        /// </summary>
        private int m_ReviveTeamMateAllTimes = 0;
        /// <summary>
        /// Filled from the ReviveTeamMateAllTimes row.
        /// </summary>
        public int ReviveTeamMateAllTimes { get { return m_ReviveTeamMateAllTimes; } }

        private string m_freefight1v1;
        /// <summary>
        /// Raw text from the Freefight1v1 row, stored without parsing.
        /// </summary>
        public string _Freefight1v1
        {
            get { return m_freefight1v1; }
        }

        private string m_freefight2v2;
        /// <summary>
        /// Raw text from the Freefight2v2 row, stored without parsing.
        /// </summary>
        public string _Freefight2v2
        {
            get { return m_freefight2v2; }
        }
        /// <summary>
        /// 多人模式war 每次挑战多人模式道具抽卡时随机的消耗怒气的比例 1 表示 100%  0.5表示 50%
        /// </summary>
        public int m_MultiplayerModeCostManaModify = 0;
        /// <summary>
        /// The public field and this getter expose the same value. It is read with int.Parse, so
        /// the table value must be a whole number.
        /// </summary>
        public int MultiplayerModeCostManaModify { get { return m_MultiplayerModeCostManaModify; } }
        #endregion


        #region 主城跑步速度
        /// <summary>
        /// 主城玩家跑步最快X方向移动速度
        /// </summary>
        public FrameCast nCityRunX = FrameCast.Empty;

        /// <summary>
        /// Like nCityRunX, each of these is built from a float row scaled by 10000.
        /// </summary>
        public FrameCast nCityRunZ = FrameCast.Empty;
        public FrameCast nCityWalkX = FrameCast.Empty;
        public FrameCast nCityWalkZ = FrameCast.Empty;
        #endregion

        #region 副本帮助 - 20150730
        /// <summary>
        /// The list is created only when the UIBaseSafeArea row exists and is null otherwise.
        /// </summary>
        public List<int> UIBaseSafeArea { get; private set; }
        /// <summary>
        /// Created, possibly empty, whenever the UIBaseSafeArea row exists.
        /// </summary>
        public List<int> UIBaseSafeAreaCondition { get; private set; }
        #endregion

        #region 月度刷新商店数量
        /// <summary>
        ///刷新副本商店天数
        /// </summary>
        public List<int> seasonFinishDays = new List<int>();
        
        #endregion

        /// <summary>
        /// Holds a frame count converted from milliseconds in the HitSteadyShieldStuck row.
        /// </summary>
        public int HitSteadyShieldStuck { get; private set; }

      

        /// <summary>
        /// Raw text from the GuildCountAttrAddtion row. The public setter allows other code to
        /// replace it.
        /// </summary>
        public string _GuildCountAttrAddtion { get; set; }

        /// <summary>
        /// 英雄对抗播放豪杰问鼎倒计时
        /// </summary>
        public int _HeroesWarMatrixCountDown { get; set; }

        /// <summary>
        /// Raw text from the HeroesWarMatrixCost row, kept unparsed.
        /// </summary>
        public string _HeroesWarMatrixCost { get; set; }

        /// <summary>
        /// 战盟乱入--配表控制战盟boss属性
        /// </summary>
        public string _GuildBossAttributeAddtion { get; set; }

        /// <summary>
        /// Returns true whenever ParseData finishes. A parse exception propagates out of this
        /// method instead of producing false.
        /// </summary>
        public override bool Initialize()
        {
            // Calling this more than once appends list entries again, while scalar members and
            // dictionary keys are simply overwritten.
            ParseData();
            return true;
        }

        /// <summary>
        /// Reads every setting in a fixed order. Each block fetches a row by its eMiscParamID cast
        /// to int, skips the row when it is null, and otherwise converts m_strValue. Parse calls
        /// throw on empty or non-numeric text, which ends the method at that row and leaves every
        /// later member at its default.
        /// </summary>
        private void ParseData()
        {
            // The anti-cheat setting is read first, so the remaining reads depend on this value
            // parsing.
            StrucCTblMisc strucExp1 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.nAsyncPk_DefendCheat);
            if (strucExp1 != null)
            {
                m_nAsyncPk_DefendCheat = int.Parse(strucExp1.m_strValue);
            }

            // 自由挑战选择参数
            StrucCTblMisc strucExp11 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Freefight1v1);
            // The free-fight choices are stored as raw text with no parsing, so any value loads.
            if (strucExp11 != null)
            {
                m_freefight1v1 = strucExp11.m_strValue;
            }
            StrucCTblMisc strucExp22 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Freefight2v2);
            if (strucExp22 != null)
            {
                m_freefight2v2 = strucExp22.m_strValue;
            }
            StrucCTblMisc strucCTblMisc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Battle_Auto_Reward_frameCount);
            // This row feeds m_nBattle_Auto_TimeDown despite the row's frame-count name.
            if (strucCTblMisc != null)
            {
                m_nBattle_Auto_TimeDown = int.Parse(strucCTblMisc.m_strValue);
            }

            StrucCTblMisc strucOfflinePKRewardTime = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.OfflinePK_Reward_Time);
            if(strucOfflinePKRewardTime != null)
            {
                // Assigns through the auto-property's private setter.
                nOfflinePK_Reward_Time = int.Parse(strucOfflinePKRewardTime.m_strValue);
            }
            StrucCTblMisc ReviveTeamMateNeedTimeStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ReviveTeamMateNeedBlue);
            // The need-blue row supplies the value exposed as ReviveTeamMateNeedTime.
            if (ReviveTeamMateNeedTimeStruc != null)
            {
                m_ReviveTeamMateNeedTime = int.Parse(ReviveTeamMateNeedTimeStruc.m_strValue);
            }

            // 多人模式war 当其他英雄全部死亡后，不能选择战斗结束的等待时间
            StrucCTblMisc ReviveTeamMateWaitTayimeStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ReviveTeamMateWaitTayime);
            if (ReviveTeamMateWaitTayimeStruc != null)
            {
                m_ReviveTeamMateWaitTime = int.Parse(ReviveTeamMateWaitTayimeStruc.m_strValue);
            }

            // 多人模式war 在单个队伍战斗过程中的总复活数
            StrucCTblMisc ReviveTeamMateAllTimesStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ReviveTeamMateAllTimes);
            if (ReviveTeamMateAllTimesStruc != null)
            {
                m_ReviveTeamMateAllTimes = int.Parse(ReviveTeamMateAllTimesStruc.m_strValue);
            }

            StrucCTblMisc strucHeroImagePath = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AsyncPk_Reflash_CD);
            if (strucHeroImagePath != null)
            {
                // float.Parse keeps fractions, so "1.5" stays 1.5.
                m_nAsyncPk_RefreshTime = float.Parse(strucHeroImagePath.m_strValue);
            }

            
            StrucCTblMisc strucEliteCopyMaxWipe = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.EliteCopyMaxWipeoutTimes);
            // The wipeout limits in this run of blocks are independent single-integer rows, each
            // keeping 0 when its row is missing.
            if (strucEliteCopyMaxWipe != null)
            {
                m_nEliteCopyMaxWipeoutTimes = int.Parse(strucEliteCopyMaxWipe.m_strValue);
            }

            StrucCTblMisc strucWeaponForceStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MagicWeaponExpPrice);
            if (strucWeaponForceStruc != null)
            {
                m_nMagicWeaponExpPrice = int.Parse(strucWeaponForceStruc.m_strValue);
            }

            StrucCTblMisc strucAbyssMaxRewardCountStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AbyssMaxRewardCount);
            if (strucAbyssMaxRewardCountStruc != null)
            {
                m_nAbyssMaxRewardCount = int.Parse(strucAbyssMaxRewardCountStruc.m_strValue);
            }

            StrucCTblMisc strucNMaxWipe = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.NormalCopyMaxWipeoutTimes);
            if (strucNMaxWipe != null)
            {
                m_nNormalCopyMaxWipeoutTimes = int.Parse(strucNMaxWipe.m_strValue);
            }

            StrucCTblMisc strucNotVipNW1 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.NotVipNormalCopySingleWipeoutLevelLimit);
            if (strucNotVipNW1 != null)
            {
                m_nNotVipNormalCopySingleWipeoutLevelLimit = int.Parse(strucNotVipNW1.m_strValue);
            }

            StrucCTblMisc strucNotVipNW2 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.NotVipNormalCopyMultiWipeoutLevelLimit);
            if (strucNotVipNW2 != null)
            {
                m_nNotVipNormalCopyMultiWipeoutLevelLimit = int.Parse(strucNotVipNW2.m_strValue);
            }


            StrucCTblMisc strucNMVIP = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.NormalCopyMultiWipeoutVIPLevelLimit);
            if (strucNMVIP != null)
            {
                m_nNormalCopyMultiWipeoutVIPLevelLimit = int.Parse(strucNMVIP.m_strValue);
            }


            StrucCTblMisc strucNotVipE1 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.NotVIPEliteCopySingleWipeoutLevelLimit);
            if (strucNotVipE1 != null)
            {
                m_nNotVIPEliteCopySingleWipeoutLevelLimit = int.Parse(strucNotVipE1.m_strValue);
            }

            StrucCTblMisc struc11E = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.NotVIPEliteCopyMultiWipeoutLevelLimit);
            if (struc11E != null)
            {
                m_nNotVIPEliteCopyMultiWipeoutLevelLimit = int.Parse(struc11E.m_strValue);
            }


            StrucCTblMisc struc12 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.NormalCopySingleWipeoutVIPLimit);
            if (struc12 != null)
            {
                m_nNormalCopySingleWipeoutVIPLimit = int.Parse(struc12.m_strValue);
            }

            StrucCTblMisc struc13 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.EliteCopySingleWipeoutVIPLimit);
            if (struc13 != null)
            {
                m_nEliteCopySingleWipeoutVIPLimit = int.Parse(struc13.m_strValue);
            }

            StrucCTblMisc struc14 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.EliteCopyFiveWipeoutVIPLimit);
            if (struc14 != null)
            {
                m_nEliteCopyFiveWipeoutVIPLimit = int.Parse(struc14.m_strValue);
            }

            StrucCTblMisc struc10E = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.NotVIPNightmareCopySingleWipeoutLevelLimit);
            if (struc10E != null)
            {
                m_nNotVIPNightmareCopySingleWipeoutLevelLimit = int.Parse(struc10E.m_strValue);
            }

            StrucCTblMisc strucC1 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BuddyTaskDailyCount);
            // The buddy task counts, refresh time and refresh price are each one integer row.
            if (strucC1 != null)
            {
                m_nBuddyTaskDailyCount = int.Parse(strucC1.m_strValue);
            }

            StrucCTblMisc strucC2 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BuddyTaskGetCount);
            if (strucC2 != null)
            {
                m_nBuddyTaskGetCount = int.Parse(strucC2.m_strValue);
            }


            StrucCTblMisc strucC3 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BuddyTaskFreshCount);
            if (strucC3 != null)
            {
                m_nBuddyTaskFreshCount = int.Parse(strucC3.m_strValue);
            }


            StrucCTblMisc strucC4 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BuddyTaskFreshTime);
            if (strucC4 != null)
            {
                m_nBuddyTaskFreshTime = int.Parse(strucC4.m_strValue);
            }

            StrucCTblMisc strucC5 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BuddyTaskFreshYB);
            if (strucC5 != null)
            {
                m_nBuddyTaskFreshYB = int.Parse(strucC5.m_strValue);
            }

            StrucCTblMisc struc09 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.JewelryForge);
            // Filled from the JewelryForge row.
            if (struc09 != null)
            {
                m_nJewelryForge = int.Parse(struc09.m_strValue);
            }
            
            StrucCTblMisc struVIP = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.seasonFinishDays);
            if(struVIP != null)
            {
                // Empty parts are dropped and unreadable parts are skipped, so "1|15||30|x" gives
                // [1, 15, 30] without an error. The list is appended to, not replaced.
                string[] strs = struVIP.m_strValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if(strs != null)
                {
                    for(int i = 0; i < strs.Length; i++)
                    {
                        int temp = 0;
                        if (!string.IsNullOrEmpty(strs[i]) && int.TryParse(strs[i], out temp))
                        {
                            seasonFinishDays.Add(temp);
                        }
                    }
                }
            }

            StrucCTblMisc createRoleUI = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.createRoleUISceneId);
            // The three UI scene ids are plain integer rows written to public fields.
            if (createRoleUI!=null)
                createRoleUISceneId = int.Parse(createRoleUI.m_strValue);

            StrucCTblMisc fightReadyUI = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.fightReadyUISceneId);
            if (fightReadyUI!=null)
                fightReadyUISceneId = int.Parse(fightReadyUI.m_strValue);

            StrucCTblMisc heroLayoutUI = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.heroLayoutUISceneId);
            if (heroLayoutUI!=null)
                heroLayoutUISceneId = int.Parse(heroLayoutUI.m_strValue);

            StrucCTblMisc heroids = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.createRoleHeroIds);
            if (heroids != null)
            {
                // Unlike the season days, this split keeps empty parts and uses int.Parse, so each
                // part must be a valid integer.
                string[] str = heroids.m_strValue.Split(';');
                for(int i=0;i<str.Length;i++)
                {
                    createRoleHeroIds.Add(int.Parse(str[i]));
                }
            }

            StrucCTblMisc struc15 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.KofSectionLimit);
            // Filled from the KofSectionLimit row.
            if (struc15 != null)
                m_nKof_SectionLimit_Id = int.Parse(struc15.m_strValue);

            StrucCTblMisc struc16 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.KOF_OpenTimeAndEndTime);
            if (struc16 != null)
            {
                string[] temp = struc16.m_strValue.Split(';');
                // Both times are assigned only for exactly two parts; "1900;2100" sets 1900 and
                // 2100.
                if (temp.Length == 2)
                {
                    m_nKof_OpenTime = int.Parse(temp[0]);
                    m_nKof_EndTime = int.Parse(temp[1]);
                }
            }

            StrucCTblMisc struc17 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.KOF_WinAddScore);
            if (struc17 != null)
                m_nKof_WinAddScore = int.Parse(struc17.m_strValue);

            StrucCTblMisc struc18 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.KOF_GameNoticeTime);
            if (struc18 != null)
                m_nKof_GameNoticeTime = int.Parse(struc18.m_strValue);

            StrucCTblMisc struc19 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.openserver_BuyCost);
            if (struc19 != null)
            {
                string[] temp = struc19.m_strValue.Split(';');
                // The same two-part rule applies, so "3;500" sets type 3 and count 500.
                if (temp.Length == 2)
                {
                   m_openserver_BuyCostType = int.Parse(temp[0]);
                   m_openserver_BuyCostCount = int.Parse(temp[1]);
                }
            }

            StrucCTblMisc struc20 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.openserver_VIPLimit);
            if (struc20 != null)
                m_openserver_VIPLimit = int.Parse(struc20.m_strValue);

            #region 战盟

            // The guild settings below are mostly single integers, except the cost pairs and the
            // time pairs, which use ';'.
            StrucCTblMisc guildStruc21 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildApplyCount);
            if (guildStruc21 != null)
            {
                m_guildApplyCount = int.Parse(guildStruc21.m_strValue);
            }

            StrucCTblMisc guildStruc22 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildHandleCount);
            if (guildStruc22 != null)
            {
                m_guildHandleCount = int.Parse(guildStruc22.m_strValue);
            }

            StrucCTblMisc guildStruc24 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.createGuild_VIPLimit);
            if (guildStruc24 != null)
            {
                m_createGuild_VIPLimit = int.Parse(guildStruc24.m_strValue);
            }

            StrucCTblMisc guildStruc26 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.delateGuildLeaderCost);
            if (guildStruc26 != null)
            {
                string[] temp = guildStruc26.m_strValue.Split(';');
                // Applied only for exactly two parts: the type first, then the amount.
                if (temp.Length == 2)
                {
                    m_delateGuildLeaderCostType = int.Parse(temp[0]);
                    m_delateGuildLeaderCost = int.Parse(temp[1]);
                }
            }

            StrucCTblMisc guildStruc27 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildAnnounceLength);
            if (guildStruc27 != null)
            {
                m_guildAnnounceLength = int.Parse(guildStruc27.m_strValue);
            }

            StrucCTblMisc guildStruc23 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.createGuild_BuyCost);
            if (guildStruc23 != null)
            {
                string[] temp = guildStruc23.m_strValue.Split(';');
                // The same "type;amount" rule as the delate cost.
                if (temp.Length == 2)
                {
                    m_createGuild_BuyCostType = int.Parse(temp[0]);
                    m_createGuild_BuyCost = int.Parse(temp[1]);
                }
            }

            StrucCTblMisc guildStruc29 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildDayContributeLimit);
            if (guildStruc29 != null)
            {
                m_guildDayContributeLimit = int.Parse(guildStruc29.m_strValue);
            }

            StrucCTblMisc guildStruc30 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildDayDiscussLimit);
            if (guildStruc30 != null)
            {
                m_guildDayDiscussLimit = int.Parse(guildStruc30.m_strValue);
            }

            StrucCTblMisc guildStruc85 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildDayExtraDiscussCount);
            if (guildStruc85 != null)
            {
                m_guildDayExtraDiscussCount = int.Parse(guildStruc85.m_strValue);
            }

            StrucCTblMisc guildStruc31 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildCopyOpenTime);
            if (guildStruc31 != null)
            {
                string[] temp = guildStruc31.m_strValue.Split(';');
                // The two HHMM strings are stored unparsed. IsInGuildCopyActiveTime parses them
                // later, so bad text surfaces only when that method is called.
                if (temp.Length == 2)
                {
                    m_sGuildCopy_OpenTime = temp[0];
                    m_sGuildCopy_EndTime = temp[1];
                }
            }

            StrucCTblMisc guildStruc32 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildCopyTimesRecoverTime);
            if (guildStruc32 != null)
            {
                m_guildCopyTimesRecoverTime = int.Parse(guildStruc32.m_strValue);
            }

            StrucCTblMisc guildStruc34 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildCopyTimesLimit);
            if (guildStruc34 != null)
            {
                m_guildCopyTimesLimit = int.Parse(guildStruc34.m_strValue);
            }

            StrucCTblMisc guildStruc54 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPrelimPkTimesLimit);
            if (guildStruc54 != null)
            {
                m_guildPrelimPkTimesLimit = int.Parse(guildStruc54.m_strValue);
            }

            StrucCTblMisc guildStruc55 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPrelimOpenTime);
            if (guildStruc55 != null)
            {
                string[] temp = guildStruc55.m_strValue.Split(';');
                // Prelim start and end strings, stored unparsed when exactly two parts exist.
                if (temp.Length == 2)
                {
                    m_sGuildPrelim_OpenTime = temp[0];
                    m_sGuildPrelim_EndTime = temp[1];
                }
            }

            StrucCTblMisc guildStruc56 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPrelimOpenWeekLimit);
            if (guildStruc56 != null)
            {
                m_guildPrelimOpenWeekLimit = int.Parse(guildStruc56.m_strValue);
            }

            StrucCTblMisc guildStruc57 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPrelimMatchOpenTime);
            if (guildStruc57 != null)
            {
                string[] temp = guildStruc57.m_strValue.Split(';');
                // Match start and end strings, stored under the same rule.
                if (temp.Length == 2)
                {
                    m_sGuildPrelim_MatchOpenTime = temp[0];
                    m_sGuildPrelim_MatchEndTime = temp[1];
                }
            }

            StrucCTblMisc guildStruc58 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPrelim_PreviewEndWeekLimit);
            if (guildStruc58 != null)
            {
                m_guildPrelim_PreviewEndWeekLimit = int.Parse(guildStruc58.m_strValue);
            }

            StrucCTblMisc guildStruc59 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPrelim_PreviewEndTime);
            if (guildStruc59 != null)
            {
                // Stored whole, with no splitting.
                m_sGuildPrelim_PreviewEndTime = guildStruc59.m_strValue;
            }

            StrucCTblMisc guildStruc60 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPrelim_NeedGuildLevel);
            if (guildStruc60 != null)
            {
                m_nGuildPrelim_NeedGuildLevel = int.Parse(guildStruc60.m_strValue);
            }

            StrucCTblMisc guildStruc82 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildChangeNameCost);
            if (guildStruc82 != null)
            {
                m_guildChangeNameCost = int.Parse(guildStruc82.m_strValue);
            }
            #endregion
            
            #region 战盟晋级赛

            StrucCTblMisc guildStruc84 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPromotion_OpenWeekLimit);
            if (guildStruc84 != null)
            {
                // Filled from the guildPromotion_OpenWeekLimit row.
                m_guildPromotion_OpenWeekLimit = int.Parse(guildStruc84.m_strValue);
            }

           #region 晋级赛入围8强
            StrucCTblMisc guildStruc86 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPromotion_Eight_OpenTimeLimit);
            if (guildStruc86 != null)
            {
                // The eight-team start and end are stored only when there are exactly two parts.
                string[] temp = guildStruc86.m_strValue.Split(';');
                if (temp.Length == 2)
                {
                    m_sGuildPromotion_Eight_OpenTimeLimit = temp[0];
                    m_sGuildPromotion_Eight_EndTimeLimit = temp[1];
                }
            }

            StrucCTblMisc guildStruc88 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPromotion_Eight_MatchOpenTime);
            if (guildStruc88 != null)
            {
                string[] temp= guildStruc88.m_strValue.Split(';');
                // Split always yields at least one element, so this test passes and the first part
                // is taken; for example, "2000;x" stores "2000".
                if (temp.Length >= 1)
                {
                    m_sGuildPromotion_Eight_MathchOpenTime = temp[0];
                }
            }
            #endregion
            
            #region 晋级赛入围4强
            StrucCTblMisc guildStruc87=tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPromotion_Four_OpenTimeLimit);
            if (guildStruc87 != null)
            {
                // The four-team start and end follow the same two-part rule.
                string[] temp = guildStruc87.m_strValue.Split(';');
                if (temp.Length == 2)
                {
                    m_sGuildPromotion_Four_OpenTimeLimit = temp[0];
                    m_sGuildPromotion_Four_EndTimeLimit = temp[1];
                }
            }

            StrucCTblMisc guildStruc89=tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPromotion_Four_MatchOpenTime);
            if (guildStruc89 != null)
            {
                string[] temp= guildStruc89.m_strValue.Split(';');
                // Keeps the first part, as for the eight-team match time.
                if(temp.Length>=1)
                {
                    m_sGuildPromotion_Four_MathchOpenTime = temp[0];
                }
            }
            #endregion

            #region 晋级赛决赛
            StrucCTblMisc guildStruc90=tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPromotion_Final_OpenTimeLimit);
            if (guildStruc90 != null)
            {
                // The final's start and end follow the same two-part rule.
                string[] temp = guildStruc90.m_strValue.Split(';');
                if (temp.Length == 2)
                {
                    m_sGuildPromotion_Final_OpenTimeLimit = temp[0];
                    m_sGuildPromotion_Final_EndTimeLimit = temp[1];
                }
            }

            StrucCTblMisc guildStruc91=tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPromotion_Final_MatchOpenTime);
            if (guildStruc91 != null)
            {
                string[] temp= guildStruc91.m_strValue.Split(';');
                // Keeps the first part of the final's match time.
                if(temp.Length>=1)
                {
                    m_sGuildPromotion_Final_MathchOpenTime = temp[0];
                }
            }
            #endregion

            StrucCTblMisc guildStruc92 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPromotion_PreviewEndWeekLimit);
            if (guildStruc92 != null)
            {
                // Filled from the guildPromotion_PreviewEndWeekLimit row.
                m_guildPromotion_PreviewEndWeekLimit = int.Parse(guildStruc92.m_strValue);
            }

            StrucCTblMisc guildStruc93 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.guildPromotion_PreviewEndTime);
            if (guildStruc93 != null)
            {
                // Stored whole, with no splitting.
                m_sGuildPromotion_PreviewEndTimeLimit = guildStruc93.m_strValue;
            }
            #endregion

            StrucCTblMisc struc21 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.InitMasterProperty);
         
            // Expected as "key;value|key;value"; for example, "1;500|2;800" maps 1 to 500 and 2 to
            // 800.
            if (struc21!=null)
            {
                string[] temp = struc21.m_strValue.Split('|');
                if (temp!=null&&temp.Length!=0)
                {
                    int length = temp.Length;
                    for (int i=0;i<length;i++)
                    {
                        string[] proty=temp[i].Split(';');
                        // The indexer assignment means a repeated key keeps its last value instead
                        // of throwing. An entry without ';' fails on proty[1], and an empty value
                        // gives one empty part that int.Parse rejects.
                        m_MasterInitProperty[int.Parse(proty[0])] = int.Parse(proty[1]);
                    }
                }
            }

            StrucCTblMisc struMaR = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RefineSoulTodayMaxTimes);
            if (struMaR != null)
                m_TodayRefineMaxTimes = int.Parse(struMaR.m_strValue);


            StrucCTblMisc struCasT = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CastSoulTodayMaxTimes);
            if (struCasT != null)
                m_TodayCastMaxTimes = int.Parse(struCasT.m_strValue);

            // The default of 1 is set here so a missing row still yields one.
            m_MonthCardMaxTimes = 1;
            StrucCTblMisc struMax = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RefineSoulMonthCardMaxTimes);
            if (struMax!=null)
                m_MonthCardMaxTimes = int.Parse(struMax.m_strValue);

            StrucCTblMisc struDeM = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.DemonBagMaxNumber);
  
            if(struDeM!=null)
                m_DemonBagMaxNum = int.Parse(struDeM.m_strValue);

            StrucCTblMisc struR = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RefineSoulOneKeyTimes);
            if (struR != null)
                m_OneKeyRefineSoulTimes = int.Parse(struR.m_strValue);

            StrucCTblMisc struN = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.GameOverNextCopyAutoBackTime);
            if (struN != null)
                m_GameOverNextCopyAutoBackTime = int.Parse(struN.m_strValue);

            StrucCTblMisc struNA = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.NightmareChallengeTimes);
            if (struNA != null)
                m_NightmareChallengeTimes = int.Parse(struNA.m_strValue);

            StrucCTblMisc struO = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.FightSoulOneKeyRouse);
            if (struO != null)
                m_FightSoulOneKeyRouse = int.Parse(struO.m_strValue);

            StrucCTblMisc stru30 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.FightSoulOneKeyRouseShow);
            if (stru30 != null)
                m_FightSoulOneKeyRouseShow = int.Parse(stru30.m_strValue);

            StrucCTblMisc stru32 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.FightSoulVIPLimiteShow);
            if (stru32 != null)
                m_FightSoulVIPLimiteShow = int.Parse(stru32.m_strValue);

            StrucCTblMisc stru33 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.FightSoulVIPLimiteUse);
            if (stru33 != null)
                m_FightSoulVIPLimiteUse = int.Parse(stru33.m_strValue);

            StrucCTblMisc struP = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RefineSoul_DayFreeTimes);
            if (struP != null)
                m_RefineSoul_DayFreeTimes = int.Parse(struP.m_strValue);

            StrucCTblMisc struAE = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ReqTurnplateRankTiming);
            if (struAE != null)
                m_ReqTurnplateRankTiming = int.Parse(struAE.m_strValue);

            StrucCTblMisc struC = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ConsumeFightSoul);
            if (struC != null)
            {
                // The fight soul consumption is set only for an exact "id;count" pair.
                string[] str = struC.m_strValue.Split(';');
                if (str.Length == 2)
                {
                    fightSoulConsumeItemID = int.Parse(str[0]);
                    fightSoulConsumeCount = int.Parse(str[1]);
                }
            }

            StrucCTblMisc struCT = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CommonDrawCardConsume);
            if (struCT != null)
            {
                // The normal single-draw consumption uses the same exact-pair rule.
                string[] str = struCT.m_strValue.Split(';');
                if (str.Length == 2)
                {
                    normalOneConsumeItemId = int.Parse(str[0]);
                    normalOneConsumeCount = int.Parse(str[1]);
                }
            }

            StrucCTblMisc strTC = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CommonDrawMultiCardConsume);
            if (strTC != null)
            {
                // The normal ten-draw consumption uses the same exact-pair rule.
                string[] str = strTC.m_strValue.Split(';');
                if (str.Length == 2)
                {
                    normalTenConsumeItemId = int.Parse(str[0]);
                    normalTenConsumeCount = int.Parse(str[1]);
                }
            }

            StrucCTblMisc strC0 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.TimeLimitDrawCardConsume);
            if (strC0 != null)
            {
                // The time-limited single-draw consumption uses the same pair rule.
                string[] str = strC0.m_strValue.Split(';');
                if (str.Length == 2)
                {
                    timelimitOneConsumeItemID = int.Parse(str[0]);
                    timelimitOneConsumeCount = int.Parse(str[1]);
                }
            }

            StrucCTblMisc str80 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.TimeLimitDrawMultiCardConsume);
            if (str80 != null)
            {
                // The time-limited ten-draw consumption uses the same pair rule.
                string[] str = str80.m_strValue.Split(';');
                if (str.Length == 2)
                {
                    timelimitTenConsumeItemID = int.Parse(str[0]);
                    timelimitTenConsumeCount = int.Parse(str[1]);
                }

            }
            StrucCTblMisc strC2 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CommonForceDrawCardConsume);
            if (strC2 != null)
            {
                // The CommonForceDrawCardConsume row fills the friend single-draw pair.
                string[] str = strC2.m_strValue.Split(';');
                if (str.Length == 2)
                {
                    friendOneConsumeItemID = int.Parse(str[0]);
                    friendOneConsumeCount = int.Parse(str[1]);
                }

            }
            StrucCTblMisc strC3 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CommonForceDrawMultiCardConsume);
            if (strC3 != null)
            {
                // The CommonForceDrawMultiCardConsume row fills the friend ten-draw pair.
                string[] str = strC3.m_strValue.Split(';');
                if (str.Length == 2)
                {
                    friendTenConsumeItemID = int.Parse(str[0]);
                    friendTenConsumeCount = int.Parse(str[1]);
                }
            }

            StrucCTblMisc struC1 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CommonDrawCardPrice);
            // A plain integer price for the normal single draw.
            if (struC1 != null)
                normalOnePrice = int.Parse(struC1.m_strValue);

            StrucCTblMisc struC2s = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CommonDrawMultiCardPrice);
            if (struC2s != null)
            {
                normalTenPrice = int.Parse(struC2s.m_strValue);
            }

            StrucCTblMisc strC4 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.TimeLimitDrawCardFreeInterval);
            if (strC4 != null)
                timelimitFreeInterval = int.Parse(strC4.m_strValue)*60;

            StrucCTblMisc strC44 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HighestDrawCardFreeInterval);
            if (strC44 != null)
                highFreeInterval = int.Parse(strC44.m_strValue) * 60;

            StrucCTblMisc strC5 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CommonDrawCardFreeInterval);
            if (strC5 != null)
            {
                normalFreeInterval = int.Parse(strC5.m_strValue)*60;
            }

            StrucCTblMisc strC3s = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CommonDrawCardFreeTimes);
            if (strC3s != null)
            {
                // The daily free normal draws are read without scaling.
                normalFreeTimesDay = int.Parse(strC3s.m_strValue);
            }
            StrucCTblMisc video1 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Normal_One_ShowVideo);
            // Only the exact integer 1 turns a flag on. Values such as 0, 2 or -1 all give false,
            // and non-numeric text throws. All eight video flags follow this rule.
            if (video1 != null)
                normal_One_ShowVideo = (int.Parse(video1.m_strValue) == 1) ? true : false;
            StrucCTblMisc video2 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Normal_Ten_ShowVideo);
            if (video2 != null)
                normal_Ten_ShowVideo = (int.Parse(video2.m_strValue) == 1) ? true : false;

            StrucCTblMisc vidieo3 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Friend_One_ShowVideo);
            if (vidieo3 != null)
                friend_One_ShowVideo = (int.Parse(vidieo3.m_strValue) == 1) ? true : false;

            StrucCTblMisc vidieo4 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Friend_Ten_ShowVideo);
            if (vidieo4 != null)
                friend_Ten_ShowVideo = (int.Parse(vidieo4.m_strValue) == 1) ? true : false;

            StrucCTblMisc vidieo5 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.High_One_ShowVideo);
            if (vidieo5 != null)
                high_One_ShowVideo = (int.Parse(vidieo5.m_strValue) == 1) ? true : false;

            StrucCTblMisc vidieo6 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.High_Ten_ShowVideo);
            if (vidieo6 != null)
                high_Ten_ShowVideo = (int.Parse(vidieo6.m_strValue) == 1) ? true : false;

            StrucCTblMisc vidieo7 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.TimeLimit_One_ShowVideo);
            if (vidieo7 != null)
                timelimit_One_ShowVideo = (int.Parse(vidieo7.m_strValue) == 1) ? true : false;

            StrucCTblMisc vidieo8 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.TimeLimit_Ten_ShowVideo);
            if (vidieo8 != null)
                timelimit_Ten_ShowVideo = (int.Parse(vidieo8.m_strValue) == 1) ? true : false;

            StrucCTblMisc vidieo9= tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.VideoAssets);
            // The video asset name is stored as raw text.
            if (vidieo9 != null)
                recruitVideoAsset = vidieo9.m_strValue;

            StrucCTblMisc strmd = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.PlayerMaxLevel);
            // Writes through the private setter of player_Max_Level.
            if (strmd != null)
                player_Max_Level = int.Parse(strmd.m_strValue);

            StrucCTblMisc struS = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BuddyTaskRefreshCount);
            // The refresh and daily counters are each a plain integer.
            if (struS != null)
                buddyTaskRefreshCount = int.Parse(struS.m_strValue);

            StrucCTblMisc struG = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ForgeRefreshCount);
            if (struG != null)
                forgeRefreshCount = int.Parse(struG.m_strValue);

            StrucCTblMisc struH = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HighMaxDayCount);
            if (struH != null)
                highMaxDayCount = int.Parse(struH.m_strValue);

            StrucCTblMisc struO1 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.LimitMaxDayCount);
            if (struO1 != null)
                limitMaxDayCount = int.Parse(struO1.m_strValue);

            StrucCTblMisc struF = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.FightSoulRefreshCount);
            if (struF != null)
                fightSoulRefreshCount = int.Parse(struF.m_strValue);
           
            StrucCTblMisc struChue = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ChallengeWipeoutCost);
            // Filled from the ChallengeWipeoutCost row.
            if (struChue != null)
                m_challengeWipeoutCost = int.Parse(struChue.m_strValue);

            StrucCTblMisc struBC = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.EquipForceProp);
            if (struBC != null)
            {
                string[] str = struBC.m_strValue.Split('|');
                // Expects three '|' segments of "id;exp", such as "5;10|6;20|7;30". Fewer than
                // three segments leave all six values at 0. A segment with fewer than two parts
                // leaves only its own pair unset, and extra segments or parts are ignored.
                if (str.Length >= 3)
                {
                    string[] strA = str[0].Split(';');
                    if (strA.Length >= 2)
                    {
                        m_equipAddStarPropID1 = int.Parse(strA[0]);
                        m_equipAddStarPropExp1 = int.Parse(strA[1]);
                    }
                    string[] strC = str[1].Split(';');
                    if (strC.Length >= 2)
                    {
                        m_equipAddStarPropID2 = int.Parse(strC[0]);
                        m_equipAddStarPropExp2 = int.Parse(strC[1]);
                    }
                    string[] strB = str[2].Split(';');
                    if (strB.Length >= 2)
                    {
                        m_equipAddStarPropID3 = int.Parse(strB[0]);
                        m_equipAddStarPropExp3 = int.Parse(strB[1]);
                    }
                }
            }

            StrucCTblMisc struAA = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AssistanceConsume);
            if (struAA != null)
            {
                // Segment i of the '|' list fills slot i and keeps only its second ';' field, so
                // "1;100|2;200" sets slots 0 and 1 to 100 and 200. The array has five slots, so at
                // most five segments fit, and each segment needs two fields for index 1 to exist.
                string[] strs = struAA.m_strValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                for(int i=0;i<strs.Length;i++)
                {
                    string[] strAAA = strs[i].Split(new char[]{ ';'}, StringSplitOptions.RemoveEmptyEntries);
                    if (strAAA.Length > 0)
                    {
                        m_assistanceConsumes[i] = int.Parse(strAAA[1]);
                    }
                }
            }
            StrucCTblMisc strdd = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AssistanceQ);
            // Replaces the default of 2 only when the row exists.
            if (strdd != null)
                m_assistQ = int.Parse(strdd.m_strValue);

            StrucCTblMisc struBCc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AssistanceRate);
            if (struBCc != null)
            {
                m_assistanceRate = int.Parse(struBCc.m_strValue);
            }

            StrucCTblMisc strjd = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.JumpDownDelayTime);
            if (strjd != null)
            {
                m_jumpDownDelayTime = int.Parse(strjd.m_strValue);
            }
            StrucCTblMisc struR1 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SlinkDelayTime);
            if (struR1 != null)
            {
                m_slinkDelayTime = int.Parse(struR1.m_strValue);
            }

            StrucCTblMisc stroo1 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CityRunX);
            if (stroo1 != null)
            {
                // Parses a float, scales it by 10000 and truncates it to an int before building a
                // FrameCast with 0 as its second argument; for example, "1.5" gives 15000. The run
                // Z and walk X and Z speeds below use the same scaling.
                nCityRunX = new FrameCast((int)(float.Parse(stroo1.m_strValue) * 10000f), 0);
            }

            StrucCTblMisc strmm2 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CityRunZ);
            if (strmm2 != null)
            {
                nCityRunZ = new FrameCast((int)(float.Parse(strmm2.m_strValue) * 10000), 0);
            }


            StrucCTblMisc strmm3 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CityWalkX);
            if (strmm3 != null)
            {
                nCityWalkX = new FrameCast((int)(float.Parse(strmm3.m_strValue) * 10000), 0);
            }

            StrucCTblMisc strmm4 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.CityWalkZ);
            if (strmm4 != null)
            {
                nCityWalkZ = new FrameCast((int)(float.Parse(strmm4.m_strValue) * 10000), 0);
            }

            StrucCTblMisc strmmms = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Recycle_ResetBuddyCost);
            if (strmmms != null)
            {
                // The buddy reset cost is an exact "type;amount" pair.
                string[] strs = strmmms.m_strValue.Split(';');
                if (strs.Length == 2)
                {
                    m_nRecycle_ResetBuddyCostType = int.Parse(strs[0]);
                    m_nRecycle_ResetBuddyCost = int.Parse(strs[1]);
                }
            }

            StrucCTblMisc strmmma = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Recycle_ResetJewelryCost);
            if (strmmma != null)
            {
                // The jewelry reset cost is an exact "type;amount" pair.
                string[] strs = strmmma.m_strValue.Split(';');
                if (strs.Length == 2)
                {
                    m_nRecycle_ResetJewelryCostType = int.Parse(strs[0]);
                    m_nRecycle_ResetJewelryCost = int.Parse(strs[1]);
                }
            }

            StrucCTblMisc strmmmd = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Recycle_ResetWingCostType);
            if (strmmmd != null)
            {
                // The wing pair is read from the Recycle_ResetWingCostType row and fills both the
                // type and the amount.
                string[] strs = strmmmd.m_strValue.Split(';');
                if (strs.Length == 2)
                {
                    m_nRecycle_ResetWingCostType = int.Parse(strs[0]);
                    m_nRecycle_ResetWingCost = int.Parse(strs[1]);
                }
            }

            StrucCTblMisc strmmmf = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Recycle_ResetCopyItemCost);
            if (strmmmf != null)
            {
                // The copy item reset cost is an exact "type;amount" pair.
                string[] strs = strmmmf.m_strValue.Split(';');
                if (strs.Length == 2)
                {
                    m_nRecycle_ResetCopyItemCostType = int.Parse(strs[0]);
                    m_nRecycle_ResetCopyItemCost = int.Parse(strs[1]);
                }
            }

            StrucCTblMisc strmmmfd = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.EquipAddStarVIPLimit);
            if (strmmmfd != null)
            {
                // Split on '|': the see limit comes first and the use limit second, and both are
                // required.
                string[] strs = strmmmfd.m_strValue.Split('|');
                if(strs.Length==2)
                {
                    m_equipAddStarVIPSeeLimit = int.Parse(strs[0]);
                    m_equipAddStarVIPUseLimit = int.Parse(strs[1]);
                }
            }

            StrucCTblMisc strVIPLimit = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AppStoreGradeLimit);
            if (strVIPLimit != null)
            {
                // Filled from the AppStoreGradeLimit row.
                m_appStoreGradeLimitLevel = int.Parse(strVIPLimit.m_strValue);
            }
            StrucCTblMisc strAppStoreGrade = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AppStoreGrade);
            if(strAppStoreGrade!=null)
            {
                // Each '|' entry "itemId;count" becomes an ItemData whose m_nItemID and count are
                // set before UpdateItemData(false) is called. Entries with fewer than two fields
                // are skipped and extra fields are ignored, so "1001;5|1002;1" adds two items.
                string[] strs = strAppStoreGrade.m_strValue.Split('|');
                for(int i =0;i < strs.Length; i++)
                {
                    string[] strDetail = strs[i].Split(';');
                    if(strDetail.Length >= 2)
                    {
                        int nItemID = int.Parse(strDetail[0]);
                        int nItemCount = int.Parse(strDetail[1]);
                        ItemData itemInfo = new ItemData();
                        itemInfo.m_nItemID = nItemID;
                        itemInfo.count = nItemCount;
                        itemInfo.UpdateItemData(false);
                        m_appStoreGradeReward.Add(itemInfo);
                    }
                }
            }
            StrucCTblMisc strAppStroeProducrId = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AppStoreProductId);
            if(strAppStroeProducrId !=null)
            {
                // The product id is stored as raw text.
                m_appStoreProductId = strAppStroeProducrId.m_strValue;
            }

            StrucCTblMisc strmultiChannelLimitLevel = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MultiChannelLimitLevel);
            if (strmultiChannelLimitLevel != null)
            {
                // Filled from the MultiChannelLimitLevel row.
                m_multiChannelLimitLevel = int.Parse(strmultiChannelLimitLevel.m_strValue);
            }
            StrucCTblMisc strRewardMulti = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MultiChannelReward);
            if (strRewardMulti != null)
            {
                // Builds reward items with the same "itemId;count" rule as the app store rewards,
                // requiring at least two fields.
                string[] strs = strRewardMulti.m_strValue.Split('|');
                for (int i = 0; i < strs.Length; i++)
                {
                    string[] strDetail = strs[i].Split(';');
                    if (strDetail.Length >= 2)
                    {
                        int nItemID = int.Parse(strDetail[0]);
                        int nItemCount = int.Parse(strDetail[1]);
                        ItemData itemInfo = new ItemData();
                        itemInfo.m_nItemID = nItemID;
                        itemInfo.count = nItemCount;
                        itemInfo.UpdateItemData(false);
                        m_phoneReward.Add(itemInfo);
                    }
                }
            }
            StrucCTblMisc strSareWeek = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ShareMsg);
            if (strSareWeek != null)
            {
                // Stricter than the two blocks above: an entry is used only with exactly two
                // fields, so "1001;5;x" is skipped.
                string[] strs = strSareWeek.m_strValue.Split('|');
                for (int i = 0; i < strs.Length; i++)
                {
                    string[] strDetail = strs[i].Split(';');
                    if (strDetail.Length == 2)
                    {
                        int nItemID = int.Parse(strDetail[0]);
                        int nItemCount = int.Parse(strDetail[1]);
                        ItemData itemInfo = new ItemData();
                        itemInfo.m_nItemID = nItemID;
                        itemInfo.count = nItemCount;
                        itemInfo.UpdateItemData(false);
                        m_ShareWeekReward.Add(itemInfo);
                    }
                }
            }
            StrucCTblMisc strRecPercnt = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RecyclePrecent);
            if (strRecPercnt != null)
            {
                // The recycle percentages are each a single integer.
                m_recycle_CommonPrecent = int.Parse(strRecPercnt.m_strValue);
            }
            StrucCTblMisc strWStarP = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.WingStarRecyclePrecent);
            if (strWStarP != null)
            {
                m_wingStarRecyclePrecent = int.Parse(strWStarP.m_strValue);
            }
            StrucCTblMisc strWImpP = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.WingImproveRecyclePrecent);
            if (strWImpP != null)
            {
                m_wingImproveRecyclePrecent = int.Parse(strWImpP.m_strValue);
            }
            StrucCTblMisc strLPSMaxBattle = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.LevelTeam_OneKeySweptMaxBattle);
            if (strLPSMaxBattle != null)
            {
                // The level-team sweep limits are each a single integer row.
                m_nLevelTeam_OneKeySweptMaxBattle = int.Parse(strLPSMaxBattle.m_strValue);
            }
            StrucCTblMisc strLPSPlayerLimit = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.LevelTeam_OneKeySweptPlayerLvLimit);
            if (strLPSPlayerLimit != null)
            {
                m_nLevelTeam_OneKeySweptPlayerLvLimit = int.Parse(strLPSPlayerLimit.m_strValue);
            }
            StrucCTblMisc strLPSVIPBtnLimit = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.LevelTeam_OneKeySweptVIPLvLimit);
            if (strLPSVIPBtnLimit != null)
            {
                m_nLevelTeam_OneKeySweptVIPLvLimit = int.Parse(strLPSVIPBtnLimit.m_strValue);
            }
            StrucCTblMisc strShowVIPSweptBtn = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.LevelTeam_OneKeySweptShowVIPLvLimit);
            if(strShowVIPSweptBtn!=null)
            {
                m_nLevelTeam_OneKeySweptShowVIPLvLimit = int.Parse(strShowVIPSweptBtn.m_strValue);
            }
            StrucCTblMisc strStageChangeCountDown = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.LevelTeam_StageChangeCountDown);
            if (strStageChangeCountDown != null)
            {
                m_nLevelTeam_StageChangeCountDown = int.Parse(strStageChangeCountDown.m_strValue);
            }
            StrucCTblMisc strMaxBattleTimes = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.LevelTeam_MaxBattleTimes);
            if (strMaxBattleTimes != null)
            {
                m_nLevelTeam_MaxBattleTimes = int.Parse(strMaxBattleTimes.m_strValue);
            }

            StrucCTblMisc strBMaxBattle = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RunningHero_SweptPlayerLvLimit);
            if (strBMaxBattle != null)
            {
                // The running-hero limits are each a single integer row.
                m_nRunningHero_SweptPlayerLvLimit = int.Parse(strBMaxBattle.m_strValue);
            }
            StrucCTblMisc strBPlayerLimit = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RunningHero_SweptVIPLvLimit);
            if (strBPlayerLimit != null)
            {
                m_nRunningHero_SweptVIPLvLimit = int.Parse(strBPlayerLimit.m_strValue);
            }
            StrucCTblMisc strBVIPBtnLimit = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RunningHero_SweptShowBtnLimit);
            if (strBVIPBtnLimit != null)
            {
                m_nRunningHero_SweptShowBtnLimit = int.Parse(strBVIPBtnLimit.m_strValue);
            }
            StrucCTblMisc strShowBVIPSweptBtn = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RunningHero_SweptShowPlayerLvLimit);
            if (strShowBVIPSweptBtn != null)
            {
                m_nRunningHero_SweptShowPlayerLvLimit = int.Parse(strShowBVIPSweptBtn.m_strValue);
            }



            StrucCTblMisc strSecretAreaReviveCostTime = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SecretArea_ReviveCostTime);
            if (strSecretAreaReviveCostTime != null)
            {
                // The secret-area revive and key-repair values are each a single integer.
                m_nSecretArea_ReviveCostTime = int.Parse(strSecretAreaReviveCostTime.m_strValue);
            }
            StrucCTblMisc strSecretAreaReviveCD = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SecretArea_ReviveCD);
            if (strSecretAreaReviveCD != null)
            {
                m_nSecretArea_ReviveCD = int.Parse(strSecretAreaReviveCD.m_strValue);
            }
            StrucCTblMisc strKeyRepairCD = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SecretArea_KeyRepairCD);
            if (strKeyRepairCD != null)
            {
                m_nSecretArea_KeyRepairCD = int.Parse(strKeyRepairCD.m_strValue);
            }
            StrucCTblMisc strKeyRepairConsumePerHour = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SecretArea_KeyRepairConsumePerHour);
            if (strKeyRepairConsumePerHour != null)
            {
                m_nSecretArea_KeyRepairConsumePerHour = int.Parse(strKeyRepairConsumePerHour.m_strValue);
            }
            StrucCTblMisc strSAAllCopyAtlasName = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SecretArea_AllCopyAtlasName);
            if (strSAAllCopyAtlasName != null)
            {
                // The atlas name and the sprite name are stored as raw strings.
                m_nSecretArea_AllCopyAtlasName = strSAAllCopyAtlasName.m_strValue;
            }
            StrucCTblMisc strSAAllCopySpriteName = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SecretArea_AllCopySpriteName);
            if (strSAAllCopySpriteName != null)
            {
                m_nSecretArea_AllCopySpriteName = strSAAllCopySpriteName.m_strValue;
            }
            StrucCTblMisc strAlterdCopyRewardTimes = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AlterdCopyRewardTimes);
            if (strAlterdCopyRewardTimes != null)
            {
                // TryParse writes straight into the field and sets 0 on failure, overwriting any
                // earlier value.
                int.TryParse(strAlterdCopyRewardTimes.m_strValue, out m_nSecretAreaRewardTimes);
            }
            StrucCTblMisc strAlterdCopyRefreshTime = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AlterdCopyRefreshTime);
            if (strAlterdCopyRefreshTime != null)
            {
                // Unreadable text gives 0 before the division, so the result is 0 too.
                float.TryParse(strAlterdCopyRefreshTime.m_strValue, out m_fSecretAreaRefreshTime);
                // Divides by 1000; for example, 2500 becomes 2.5.
                m_fSecretAreaRefreshTime = m_fSecretAreaRefreshTime / 1000;
            }
            #region 多人合作邀请
            StrucCTblMisc strRefuseInviteWaitTimes = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RefuseInviteWaitTimes);
            if (strRefuseInviteWaitTimes != null)
            {
                string[] strTimes = strRefuseInviteWaitTimes.m_strValue.Split(';');

                // A row such as "5;10;20;40;80" fills [5, 10, 20, 40] and ignores the fifth part.
                // With only three parts nothing is written and all four slots stay 0.
                if (strTimes.Length >= 4)
                {
                    for (int i = 0; i < strTimes.Length && i < m_refuseInviteWaitTimes.Length; i++)
                    {
                        m_refuseInviteWaitTimes[i] = int.Parse(strTimes[i]);
                    }
                }
            }

            StrucCTblMisc _strArcadeCopyList = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ArcadeCopyList);
            if (_strArcadeCopyList != null)
            {
                // Comma-separated ids, where TryParse silently skips parts that are not numbers.
                string[] _strlist = _strArcadeCopyList.m_strValue.Split(',');
                for (int i = 0; i < _strlist.Length; i++)
                {
                    int _copyId = 0;
                    if (int.TryParse(_strlist[i], out _copyId))
                    {
                        m_arcadeCopyList.Add(_copyId);
                    }
                }
            }
            #endregion

            // 武将升级消耗物品
            StrucCTblMisc TblBuddyLevelUpConsumeItem = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BuddyLevelUpConsumeItem);
            if (TblBuddyLevelUpConsumeItem != null)
            {
                // Split on ';', with TryParse dropping any part that is not a number.
                string[] strTimes = TblBuddyLevelUpConsumeItem.m_strValue.Split(';');
                for (int i = 0; i < strTimes.Length; i++)
                {
                    int buddyId = 0;
                    if (int.TryParse(strTimes[i], out buddyId))
                    {
                        m_HeroLevelUpConsumeItem.Add(buddyId);
                    }
                }
            }

            StrucCTblMisc strinviteAutoRefuseTimes = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.InviteAutoRefuseTimes);
            if (strinviteAutoRefuseTimes != null)
            {
                // Filled from the InviteAutoRefuseTimes row.
                m_inviteAutoRefuseTimes = int.Parse(strinviteAutoRefuseTimes.m_strValue);
            }
            StrucCTblMisc strPVPRankRewardMaxNum = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.PVPRankRewardMaxNum);
            if (strPVPRankRewardMaxNum != null)
            {
                // Filled from the PVPRankRewardMaxNum row.
                m_tsportsRewardMaxRank = int.Parse(strPVPRankRewardMaxNum.m_strValue);
            }
            StrucCTblMisc strsendPingGapTime = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SendPingGapTime);
            if (strsendPingGapTime != null)
            {
                // An int result is widened to float; fractional text would throw here.
                pingSocialGapTime = int.Parse(strsendPingGapTime.m_strValue);
            }
            StrucCTblMisc strsendBattlePingGapTime = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BattleSendPingGapTime);
            if (strsendBattlePingGapTime != null)
            {
                // Same int-to-float rule for the battle ping gap.
                pingBattleGapTime = int.Parse(strsendBattlePingGapTime.m_strValue);
            }
            StrucCTblMisc strmyNetWorkPoorValue = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MyNetWorkPoorValue);
            if (strmyNetWorkPoorValue != null)
            {
                // Filled from the MyNetWorkPoorValue row.
                network_is_poor_value = int.Parse(strmyNetWorkPoorValue.m_strValue);
            }
            StrucCTblMisc strOverPingValuePunish = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.OverPingValuePunish);
            if (strOverPingValuePunish != null)
            {
                // Writes the static backing field, so every instance sees the new value.
                overPingValuePunish = int.Parse(strOverPingValuePunish.m_strValue);
            }
            StrucCTblMisc strVK5Open = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.FiveTrial);
            if (strVK5Open != null)
            {
                // The FiveTrial setting is stored as raw text.
                fiveTrialTimeOpen = strVK5Open.m_strValue;
            }
            StrucCTblMisc strZLNRHelpNumber = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HeroFarmHelpNumber);
            if (strZLNRHelpNumber != null)
            {
                // The hero farm counts and times are each a single integer.
                heroFarmHelpNumber = int.Parse(strZLNRHelpNumber.m_strValue);
            }
            StrucCTblMisc strZLNRBeHelpedNumber = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HeroFarmBeHelpedNumber);
            if (strZLNRBeHelpedNumber != null)
            {
                heroFarmBeHelpedNumber = int.Parse(strZLNRBeHelpedNumber.m_strValue);
            }
            StrucCTblMisc strZLNRHelpRewardTime = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HeroFarmHelpRewardTime);
            if (strZLNRHelpRewardTime != null)
            {
                heroFarmHelpRewardTime = int.Parse(strZLNRHelpRewardTime.m_strValue);
            }
            StrucCTblMisc strZLNRBeHelpedRewardTime = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HeroFarmBeHelpedRewardTime);
            if (strZLNRBeHelpedRewardTime != null)
            {
                heroFarmBeHelpedRewardTime = int.Parse(strZLNRBeHelpedRewardTime.m_strValue);
            }
            StrucCTblMisc strZLNRUpdateInterval = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HeroFarmUpdateInterval);
            if (strZLNRUpdateInterval != null)
            {
                heroFarmUpdateInterval = int.Parse(strZLNRUpdateInterval.m_strValue);
            }
            // Runs after the lookup whether or not the row exists; 30 becomes 60, while 90 stays
            // 90.
            if (heroFarmUpdateInterval < 60) heroFarmUpdateInterval = 60;
            StrucCTblMisc strUnreceivedPingFillValue = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.UnreceivedPingFillValue);
            if (strUnreceivedPingFillValue != null)
            {
                // Filled from the UnreceivedPingFillValue row.
                unreceivedPingFillValue = int.Parse(strUnreceivedPingFillValue.m_strValue);
            }
            StrucCTblMisc strStarMaxLevel = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.StarMaxLevel);
            if (strStarMaxLevel != null)
            {
                // Filled from the StarMaxLevel row.
                starMaxLevel = int.Parse(strStarMaxLevel.m_strValue);
            }
            StrucCTblMisc strFourHour = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MasterFourHourCost);
            if (strFourHour != null)
            {
                // The four-, eight- and twelve-hour master costs are each a single integer.
                m_nFourHourCost = int.Parse(strFourHour.m_strValue);
            }
            StrucCTblMisc strEightHour = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MasterEightHourCost);
            if (strEightHour != null)
            {
                m_nEightHourCost = int.Parse(strEightHour.m_strValue);
            }
            StrucCTblMisc strTwelveHour = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MasterTwelveHourCost);
            if (strTwelveHour != null)
            {
                m_nTwelveHourCost = int.Parse(strTwelveHour.m_strValue);
            }
            StrucCTblMisc strSingleStarToStarRatio = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SingleStarToStarRatio);
            if (strSingleStarToStarRatio != null)
            {
                // Filled from the SingleStarToStarRatio row.
                m_nSingleStarAddRatio = int.Parse(strSingleStarToStarRatio.m_strValue);
            }
            StrucCTblMisc strContinueWinCount = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ContinueWinCount);
            if (strContinueWinCount != null)
            {
                // Filled from the ContinueWinCount row.
                m_nContinueWinCount = int.Parse(strContinueWinCount.m_strValue);
            }
            StrucCTblMisc strInviteBindCloseLv = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.InviteBindCloseLv);
            if (strInviteBindCloseLv != null)
            {
                // Filled from the InviteBindCloseLv row.
                m_InviteBindCloseLv = int.Parse(strInviteBindCloseLv.m_strValue);
            }
            StrucCTblMisc strInviteInviteReward = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.InviteInviteReward);
            if (strInviteInviteReward != null)
            {
                // The reward text is stored unparsed.
                _sInviteBindRewards = strInviteInviteReward.m_strValue;
            }
            StrucCTblMisc strDrawCardPreviewChangeInterval = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.DrawCardPreviewChangeInterval);
            if (strDrawCardPreviewChangeInterval != null)
            {
                // Filled from the DrawCardPreviewChangeInterval row.
                drawCardPreviewChangeInterval = int.Parse(strDrawCardPreviewChangeInterval.m_strValue);
            }
            StrucCTblMisc strJoystickRaidus = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.JoystickRunRadius);
            if(strJoystickRaidus!=null)
            {
                // TryParse writes the public field directly and sets 0 on failure.
                int.TryParse(strJoystickRaidus.m_strValue, out joystickRunRadius);
            }

            StrucCTblMisc strLock2 = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ExpCopyMaxRound);
            if (strLock2 != null)
            {
                // Filled from the ExpCopyMaxRound row.
                m_nExpCopyMaxRound = int.Parse(strLock2.m_strValue);
            }
            StrucCTblMisc strwaitSecondsHideRewardTips = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.waitSecondsHideRewardTips);
            if (strwaitSecondsHideRewardTips != null)
            {
                // Filled from the waitSecondsHideRewardTips row.
                waitSecondsHideRewardTips = int.Parse(strwaitSecondsHideRewardTips.m_strValue);
            }
            StrucCTblMisc strmSteadyShieldRenderData = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.mSteadyShieldRenderData);
            if (strmSteadyShieldRenderData != null)
            {
                // The object is assigned as soon as the row exists, before its value is checked.
                mSteadyShieldRenderData = new FresnelRenderData();
                // Double quotes are stripped first. The value then splits on '|' with empty parts
                // dropped and needs at least four parts: outline width, outline color, body color
                // and body color power.
                string strData = strmSteadyShieldRenderData.m_strValue.Replace("\"", "");
                string[] strR = strData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (strR != null && strR.Length > 3)
                {
                    float fValue = 0f;
                    // The outline width and the body color power use TryParse and keep their
                    // defaults if unreadable. The colors go through ParseColor255.
                    if (float.TryParse(strR[0], out fValue))
                    {
                        mSteadyShieldRenderData.outLine = fValue;
                    }
                    mSteadyShieldRenderData.outLineColor = ParseColor255(strR[1]);
                    mSteadyShieldRenderData.bodyColor = ParseColor255(strR[2]);
                    float fValue2 = 0f;
                    if (float.TryParse(strR[3], out fValue2))
                    {
                        mSteadyShieldRenderData.bodyColorPower = fValue2;
                    }
                }
            }
            StrucCTblMisc strmExploreRenderDataStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.mExploreRenderData);
            if (strmExploreRenderDataStruc != null)
            {
                // Uses the same layout and rules as the steady shield render data.
                mExploreRenderData = new FresnelRenderData();
                string strData = strmExploreRenderDataStruc.m_strValue.Replace("\"", "");
                string[] strR = strData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (strR != null && strR.Length > 3)
                {
                    float fValue = 0f;
                    if (float.TryParse(strR[0], out fValue))
                    {
                        mExploreRenderData.outLine = fValue;
                    }
                    mExploreRenderData.outLineColor = ParseColor255(strR[1]);
                    mExploreRenderData.bodyColor = ParseColor255(strR[2]);
                    float fValue2 = 0f;
                    if (float.TryParse(strR[3], out fValue2))
                    {
                        mExploreRenderData.bodyColorPower = fValue2;
                    }
                }
            }
            StrucCTblMisc strBuyComdTimes = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Buycommoditydelaytimes);
            if (strBuyComdTimes != null)
            {
                // Filled from the Buycommoditydelaytimes row.
                buycommoditydelayTimes = int.Parse(strBuyComdTimes.m_strValue);
            }

            StrucCTblMisc strMCF = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MinimumCPUFrequencyRequired);
            if (strMCF != null)
            {
                // The recording settings start here; this one is a single integer.
                MinimumCPUFrequencyRequired = int.Parse(strMCF.m_strValue);
            }
            StrucCTblMisc strImmCap = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ImmCatchUpApplicationFrameRate);
            if (strImmCap != null)
            {
                ImmCatchUpApplicationFrameRate = int.Parse(strImmCap.m_strValue);
            }
            StrucCTblMisc strEp = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.EnablePreview);
            if (strEp != null)
            {
                // Any positive integer enables the preview; 0 or a negative number disables it.
                EnablePreview = int.Parse(strEp.m_strValue) > 0 ? true : false;
            }
            StrucCTblMisc strMVCL = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MaxVideoStoreCapacityLimit);
            if (strMVCL != null)
            {
                // byte.Parse limits this value to 0 through 255.
                MaxVideoStoreCapacityLimit = byte.Parse(strMVCL.m_strValue);
            }
            StrucCTblMisc strMVTL = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MaxVideoStoreTimeLimit);
            if (strMVTL != null)
            {
                MaxVideoStoreTimeLimit = byte.Parse(strMVTL.m_strValue);
            }
            StrucCTblMisc strFfL = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MaxVideoFastforwardScaleLimit);
            if (strFfL != null)
            {
                MaxVideoFastforwardScaleLimit = byte.Parse(strFfL.m_strValue);
            }
            StrucCTblMisc strSofVersion = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.VersionRequired);
            if (strSofVersion != null)
            {
                // The minimum version is kept as raw text.
                VideoPlayBackMinimumVersionRequired = strSofVersion.m_strValue;
            }
            StrucCTblMisc strLIc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.uploadVideoUIInputCharacterLimit);
            if (strLIc != null)
            {
                MaxuploadVideoUIInputCharacterLimit = byte.Parse(strLIc.m_strValue);
            }
            StrucCTblMisc strDowCc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.AutoRecordLoadVideo);
            if (strDowCc != null)
            {
                // Any non-zero integer, negatives included, gives true. This is unlike the
                // show-video flags, which need exactly 1.
                bAutoRecordLoadVideo = int.Parse(strDowCc.m_strValue) == 0 ? false : true;
            }
            StrucCTblMisc strShowVedio = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.DefaultAllowObservers);
            if (strShowVedio != null)
            {
                // Uses the same non-zero rule as the auto-record flag.
                DefaultAllowObservers = int.Parse(strShowVedio.m_strValue) == 0 ? false : true;
            }
            StrucCTblMisc strDfobch = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.DefaultAllowObChat);
            if (strDfobch != null)
            {
                // Uses the same non-zero rule.
                DefaultAllowObChat = int.Parse(strDfobch.m_strValue) == 0 ? false : true;
            }

            StrucCTblMisc strTalentResetCost = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.TalentResetCost);
            if (strTalentResetCost != null)
            {
                // The talent reset cost is an exact "type;value" pair.
                string[] strs = strTalentResetCost.m_strValue.Split(';');
                if (strs.Length == 2)
                {
                    m_nTalentResetCostType = int.Parse(strs[0]);
                    m_nTalentResetCostValue = int.Parse(strs[1]);
                }
            }

            StrucCTblMisc strFiveElementsAddAttr = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.FiveElementsAddAttr);
            if (strFiveElementsAddAttr != null)
            {
                // Filled from the FiveElementsAddAttr row.
                m_nFiveElementsAddAttr = int.Parse(strFiveElementsAddAttr.m_strValue);
            }

            StrucCTblMisc strBattleStartingCollectEnergy = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BattleStartingCollectEnergy);
            if (strBattleStartingCollectEnergy != null)
            {
                // The battle settings below are mostly single values.
                BattleStartingCollectEnergy = int.Parse(strBattleStartingCollectEnergy.m_strValue);
            }

            StrucCTblMisc skill_Escape_BeHitStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Skill_Escape_BeHit);
            if (skill_Escape_BeHitStruc != null)
            {
                skill_Escape_BeHit = int.Parse(skill_Escape_BeHitStruc.m_strValue);
            }


            StrucCTblMisc skill_Escape_ActiveStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Skill_Escape_Active);
            if (skill_Escape_ActiveStruc != null)
            {
                skill_Escape_Active = int.Parse(skill_Escape_ActiveStruc.m_strValue);
            }


            StrucCTblMisc skill_ShrinkAddEnergyStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Skill_ShrinkAddEnergy);
            if (skill_ShrinkAddEnergyStruc != null)
            {
                skill_ShrinkAddEnergy = int.Parse(skill_ShrinkAddEnergyStruc.m_strValue);
            }
            
            StrucCTblMisc skill_ShrinkCreateSpeedStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Skill_ShrinkCreateSpeed);
            if (skill_ShrinkCreateSpeedStruc != null)
            {
                // Parsed as a float, so fractions are kept.
                skill_ShrinkCreateSpeed = float.Parse(skill_ShrinkCreateSpeedStruc.m_strValue);
            }

            StrucCTblMisc skill_ShrinkFadeTimeStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Skill_ShrinkFadeTime);
            if (skill_ShrinkFadeTimeStruc != null)
            {
                skill_ShrinkFadeTime = float.Parse(skill_ShrinkFadeTimeStruc.m_strValue);
            }

            StrucCTblMisc skill_ShrinkShadowColorStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.Skill_ShrinkShadowColor);
            if (skill_ShrinkShadowColorStruc != null)
            {
                // Converted by ParseColor255 from the row's text.
                skill_ShrinkShadowColor = ParseColor255(skill_ShrinkShadowColorStruc.m_strValue);
            }

            StrucCTblMisc switchHeroAddEnergyStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SwitchHeroAddEnergy);
            if (switchHeroAddEnergyStruc != null)
            {
                switchHeroAddEnergy = int.Parse(switchHeroAddEnergyStruc.m_strValue);
            }

            StrucCTblMisc switchHeroAddBlueStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SwitchHeroAddBlue);
            if (switchHeroAddBlueStruc != null)
            {
                switchHeroAddBlue = int.Parse(switchHeroAddBlueStruc.m_strValue);
            }

            StrucCTblMisc MultipleAttackStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MultipleAttackData);
            if (MultipleAttackStruc != null)
            {
                // Each '|' entry is "intervalMs;hitTimes;effectId", and each entry needs three
                // fields after empty ones are dropped.
                string[] outStr = MultipleAttackStruc.m_strValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (outStr != null)
                {
                    multipleDataList = new List<MultipleAttackData>();
                    for (int i = 0; i < outStr.Length; i++)
                    {
                        MultipleAttackData outData = new MultipleAttackData();
                        multipleDataList.Add(outData);
                        string[] innerStr = outStr[i].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        // Uses integer math, ms * LSDefine.LS_FRAME_RATE / 1000, multiplying
                        // before dividing. With a rate of 15, 100 gives 1500 / 1000 = 1, while 50
                        // gives 750 / 1000 = 0.
                        outData.AttackIntervalFrame = int.Parse(innerStr[0]) * LSDefine.LS_FRAME_RATE / 1000;
                        outData.HitTimes = int.Parse(innerStr[1]);
                        // The effect id is stored as text.
                        outData.EffectId = innerStr[2];
                    }
                }
            }

            StrucCTblMisc skillStageBeAttackEffectEndStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SkillStageBeAttackEffect);
            if (skillStageBeAttackEffectEndStruc != null)
            {
                // After quotes are removed, the '|' parts in order are last time, disappear time,
                // color power, color, outline width and outline color.
                string strData = skillStageBeAttackEffectEndStruc.m_strValue.Replace("\"", "");
                string[] strResult = strData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (strResult != null)
                {
                    // A value that yields no parts leaves a default object. One that yields
                    // between one and five parts throws on a missing index.
                    skillStageBeAttackEffect = new FresnelData();
                    for (int i = 0; i < strResult.Length; i++)
                    {
                        skillStageBeAttackEffect.fresnelLastTime = float.Parse(strResult[0]);
                        skillStageBeAttackEffect.fresnelDisappearTime = float.Parse(strResult[1]);
                        skillStageBeAttackEffect.colorPower = float.Parse(strResult[2]);
                        skillStageBeAttackEffect.color = ParseColor255(strResult[3]);
                        skillStageBeAttackEffect.outlineWidth = float.Parse(strResult[4]);
                        skillStageBeAttackEffect.outlineColor = ParseColor255(strResult[5]);
                    }
                }
            }

            StrucCTblMisc SkillStageBeBreakOutlineStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SkillStageBeBreakOutline);
            if (SkillStageBeBreakOutlineStruc != null)
            {
                // The outline uses three '|' parts: last time, width and color.
                string strData = SkillStageBeBreakOutlineStruc.m_strValue.Replace("\"", "");
                string[] strResult = strData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (strResult != null)
                {
                    skillStageBeBreakOutline = new OutlineData();
                    for (int i = 0; i < strResult.Length; i++)
                    {
                        skillStageBeBreakOutline.lastTime = float.Parse(strResult[0]);
                        skillStageBeBreakOutline.width = float.Parse(strResult[1]);
                        skillStageBeBreakOutline.color = ParseColor255(strResult[2]);
                    }
                }
            }

            StrucCTblMisc SteadyShieldBeAttackEffectStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SteadyShieldBeAttackEffect);
            if (SteadyShieldBeAttackEffectStruc != null)
            {
                // Uses the same six-part layout as the skill stage effect.
                string strData = SteadyShieldBeAttackEffectStruc.m_strValue.Replace("\"", "");
                string[] strResult = strData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (strResult != null)
                {
                    steadyShieldBeAttackEffect = new FresnelData();
                    for (int i = 0; i < strResult.Length; i++)
                    {
                        steadyShieldBeAttackEffect.fresnelLastTime = float.Parse(strResult[0]);
                        steadyShieldBeAttackEffect.fresnelDisappearTime = float.Parse(strResult[1]);
                        steadyShieldBeAttackEffect.colorPower = float.Parse(strResult[2]);
                        steadyShieldBeAttackEffect.color = ParseColor255(strResult[3]);
                        steadyShieldBeAttackEffect.outlineWidth = float.Parse(strResult[4]);
                        steadyShieldBeAttackEffect.outlineColor = ParseColor255(strResult[5]);
                    }
                }
            }

            StrucCTblMisc SteadyShieldBehitEffectLevelStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SteadyShieldBehitEffectLevel);
            if (SteadyShieldBehitEffectLevelStruc != null)
            {
                string strData = SteadyShieldBehitEffectLevelStruc.m_strValue.Replace("\"", "");
                string[] strResult = SteadyShieldBehitEffectLevelStruc.m_strValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // Requires exactly two '|' parts, small then middle; otherwise the property stays
                // null.
                if (strResult != null && strResult.Length == 2)
                {
                    steadyShieldBehitEffectLevel = new SteadyShieldBehitEffectLevel();
                    steadyShieldBehitEffectLevel.small = int.Parse(strResult[0]);
                    steadyShieldBehitEffectLevel.middle = int.Parse(strResult[1]);
                }
            }

            StrucCTblMisc SteadyShieldBreakSlowStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SteadyShieldBreakSlow);
            if (SteadyShieldBreakSlowStruc != null)
            {
                string strData = SteadyShieldBreakSlowStruc.m_strValue.Replace("\"", "");
                string[] strResult = SteadyShieldBreakSlowStruc.m_strValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // Requires exactly two parts: slow time, then slow ratio.
                if (strResult != null && strResult.Length == 2)
                {
                    steadyShieldBreakSlowData = new SteadyShieldBreakSlowData();
                    steadyShieldBreakSlowData.slowTime = int.Parse(strResult[0]);
                    steadyShieldBreakSlowData.slowRatio = int.Parse(strResult[1]);
                }
            }

            StrucCTblMisc SteadyShieldBrokenAddEnergyStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.SteadyShieldBrokenAddEnergy);
            if (SteadyShieldBrokenAddEnergyStruc != null)
            {
                string strData = SteadyShieldBrokenAddEnergyStruc.m_strValue.Replace("\"", "");
                string[] strResult = SteadyShieldBrokenAddEnergyStruc.m_strValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // Requires exactly two parts: blue energy, then collect energy.
                if (strResult != null && strResult.Length == 2)
                {
                    steadyShieldBrokenAddEnergy = new SteadyShieldBrokenAddEnergy();
                    steadyShieldBrokenAddEnergy.blueEnergy = int.Parse(strResult[0]);
                    steadyShieldBrokenAddEnergy.collectEnergy = int.Parse(strResult[1]);
                }
            }

            StrucCTblMisc ComboImageColorStageStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.ComboImageColorStage);
            if (ComboImageColorStageStruc != null)
            {
                string strData = ComboImageColorStageStruc.m_strValue.Replace("\"", "");
                string[] strResult = ComboImageColorStageStruc.m_strValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // The list is created whenever the row exists, even if it ends up empty.
                ComboImageColorStageList = new List<int>();
                for (int i = 0; i < strResult.Length; i++)
                {
                    ComboImageColorStageList.Add(int.Parse(strResult[i]));
                }
            }

            StrucCTblMisc HitSteadyShieldStuckStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HitSteadyShieldStuck);
            if (HitSteadyShieldStuckStruc != null)
            {
                // Converts milliseconds to frames with the same multiply-then-divide integer
                // formula as the attack intervals.
                HitSteadyShieldStuck = int.Parse(HitSteadyShieldStuckStruc.m_strValue) * LSDefine.LS_FRAME_RATE / 1000;
            }

            StrucCTblMisc BossDefaultKilledScoreStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.BossDefaultKilledScore);
            if (BossDefaultKilledScoreStruc != null)
            {
                // The kill and remaining-time scores are each a single integer.
                nBossDefaultKilledScore = int.Parse(BossDefaultKilledScoreStruc.m_strValue);
            }

            StrucCTblMisc EliteDefaultKilledScoreStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.EliteDefaultKilledScore);
            if (EliteDefaultKilledScoreStruc != null)
            {
                nEliteDefaultKilledScore = int.Parse(EliteDefaultKilledScoreStruc.m_strValue);
            }

            StrucCTblMisc MonsterDefaultKilledScoreStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MonsterDefaultKilledScore);
            if (MonsterDefaultKilledScoreStruc != null)
            {
                nMonsterDefaultKilledScore = int.Parse(MonsterDefaultKilledScoreStruc.m_strValue);
            }

            StrucCTblMisc PlayerBloodVolumeScoreStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.PlayerBloodVolumeScore);
            if (PlayerBloodVolumeScoreStruc != null)
            {
                nPlayerBloodVolumeScore = int.Parse(PlayerBloodVolumeScoreStruc.m_strValue);
            }

            StrucCTblMisc RemainTimeScoreStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.RemainTimeScore);
            if (RemainTimeScoreStruc != null)
            {
                nRemainTimeScore = int.Parse(RemainTimeScoreStruc.m_strValue);
            }

            StrucCTblMisc LevelExpCountLimitStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.LevelExpCountLimit);
            if (LevelExpCountLimitStruc != null)
            {
                // Writes through the public setter of LevelExpCountLimit.
                LevelExpCountLimit = int.Parse(LevelExpCountLimitStruc.m_strValue);
            }
            // 多人模式war 每次挑战多人合作模式消耗的怒气的比例
            StrucCTblMisc MultiplayerModeCostManaModifyStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.MultiplayerModeCostManaModify);
            if (MultiplayerModeCostManaModifyStruc != null)
            {
                // Whole numbers only, because int.Parse is used.
                m_MultiplayerModeCostManaModify = int.Parse(MultiplayerModeCostManaModifyStruc.m_strValue);
            }

            StrucCTblMisc UIBaseSafeAreaStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.UIBaseSafeArea);
            if (UIBaseSafeAreaStruc != null)
            {
                UIBaseSafeArea = new List<int>();
                // Split on '|' without dropping empty parts. The first segment's ';' integers form
                // UIBaseSafeArea, and an optional second segment forms UIBaseSafeAreaCondition;
                // for example, "10;20;10;20|1;2" gives [10,20,10,20] and [1,2]. Segments after the
                // second are ignored.
                string[] strResult = UIBaseSafeAreaStruc.m_strValue.Split(new char[] { '|' });
                string[] strValue = strResult[0].Split(new char[] { ';' });
                for (int i = 0; i < strValue.Length; i++)
                {
                    UIBaseSafeArea.Add(int.Parse(strValue[i]));
                }
                // Created before the length check, so it is empty rather than null when there is
                // no second segment.
                UIBaseSafeAreaCondition = new List<int>();
                if (strResult.Length > 1)
                {
                    string strCondion = strResult[1];
                    string[] strCondionResult = strCondion.Split(new char[] { ';' });
                    for (int i = 0; i < strCondionResult.Length; i++)
                    {
                        UIBaseSafeAreaCondition.Add(int.Parse(strCondionResult[i]));
                    }
                }
            }

            StrucCTblMisc GuildCountAttrAddtionStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.GuildCountAttrAddtion);
            if (GuildCountAttrAddtionStruc != null)
            {
                // The guild count attribute addition is stored as raw text.
                _GuildCountAttrAddtion = GuildCountAttrAddtionStruc.m_strValue;
            }

            StrucCTblMisc HeroesWarMatrixCountDownStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HeroesWarMatrixCountDown);
            if (HeroesWarMatrixCountDownStruc != null)
            {
                // Filled from the HeroesWarMatrixCountDown row.
                _HeroesWarMatrixCountDown = int.Parse(HeroesWarMatrixCountDownStruc.m_strValue);
            }

            StrucCTblMisc HeroesWarMatrixCostStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.HeroesWarMatrixCost);
            if (HeroesWarMatrixCostStruc != null)
            {
                // The matrix cost is stored as raw text.
                _HeroesWarMatrixCost = HeroesWarMatrixCostStruc.m_strValue;
            }

            StrucCTblMisc GuildBossAttributeAddtionStruc = tablemgr.Instance.g_oTblMisc.Get((int)eMiscParamID.GuildBossAttributeAddtion);
            if (GuildBossAttributeAddtionStruc != null)
            {
                // The guild boss attribute addition is stored as raw text.
                _GuildBossAttributeAddtion = GuildBossAttributeAddtionStruc.m_strValue;
            }
        }

        /// <summary>
        /// 解析Misc表中的值
        /// </summary>
        /// <returns></returns>
        public static string GetString(eMiscParamID miscID)
        {
            // Reads the row at call time, so it needs no initialized MiscData and reflects the
            // current table. A missing row gives an empty string rather than null.
            StrucCTblMisc objStruct = tablemgr.Instance.g_oTblMisc.Get((int)miscID);
            if (objStruct == null)
                return "";

            return objStruct.m_strValue;
        }

        /// <summary>
        /// 解析Misc表中的值
        /// </summary>
        /// <returns></returns>
        public static int GetMiscIntValue(eMiscParamID miscID)
        {
            // Returns 0 for a missing row and also for text that int.TryParse cannot read, so
            // callers cannot tell those cases from a stored 0. Unlike ParseData, it never throws
            // on bad text.
            int tValue = 0;
            // Checks m_hTblMisc.ContainsKey before indexing, so an absent id returns 0 instead of
            // raising KeyNotFoundException.
            if (tablemgr.Instance.g_oTblMisc.m_hTblMisc.ContainsKey((int)miscID))
            {
                StrucCTblMisc objStruct = tablemgr.Instance.g_oTblMisc.m_hTblMisc[(int)miscID];
                int.TryParse(objStruct.m_strValue, out tValue);
            }
            return tValue;
        }
    }
}
