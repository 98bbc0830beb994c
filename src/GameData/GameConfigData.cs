/*
 * Reads the shared game-config table and turns its rows into typed fields, scaled integers, frame
 * durations and small lookup structures for combat, energy, rooms and UI. Each numeric id maps to
 * a list of rows, and each row's m_strValue text holds the setting. Initialize creates the working
 * lists, then runs the Set* and Parse* passes in a fixed order, and nearly every lookup in them
 * writes its field only when the id has at least one row, so missing ids leave the declared
 * defaults. A second group of Get* methods builds objects such as arena, reconnect or revive data
 * on first call and keeps them in private fields, while other getters re-read the table on every
 * call. Most text is parsed with int.Parse or float.Parse, so malformed values raise
 * FormatException; the few TryParse calls yield 0 instead.
 */
using System;
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    /// <summary>
    /// Public fields here can be changed by any caller after loading. A field keeps its declared
    /// initial value when its config id has no rows, because the loaders assign only inside a
    /// row-count check.
    /// </summary>
    public class GameConfigData : StaticData
    {
        private float m_fQuickRunMonDamagePer; //怪物速跑掉血比例
        private float m_fQuickRunBossDamagePer; //boss速跑掉血比例
        /// <summary>
        /// Stays null when config 2056 is missing or holds the text "0"; GetEleDamageColorID then
        /// reports 0 for any index.
        /// </summary>
        private int[] m_nEleDamageColorID = null; //五行伤害颜色ID
        /// <summary>
        /// Stays null when config 2057 is missing; read only through GetEleDamageDuration, which
        /// returns 0 for a null array or an index past the end.
        /// </summary>
        private float[] m_fEleDamageDuration = null; //五行伤害颜色持续时间
        private int m_nSteadyBeAttackColorID = 0; //受到攻击ID
        /// <summary>
        /// Remains FrameCast.Empty until SetAttributeData finds config 2058;
        /// GetSteadyBeAttackDuration hands out only its Value.
        /// </summary>
        private FrameCast m_nSteadyBeAttackDuration = FrameCast.Empty; //受到攻击颜色持续时间
        private int m_nExitCombatTimer = 0; //脱离战斗回血时间
        private int m_nRecoverRatio = 0; //脱离战斗回血比例
        private int m_nFiveEleAttackValue = 0; //五行反击护盾值
        private int m_nFiveEleShieldRecoverTimer = 0; //五行护盾回复时间

        /// <summary>
        /// Filled one member at a time from the quoted config 2059 row in SetAttributeData and
        /// returned by GetSteadyConfig; m_godConfig below is filled the same way from config 2060.
        /// </summary>
        private SteadyConfig m_steadyConfig;
        private GodConfig m_godConfig;
        
        // 八围参数
        private long m_nBaoJiMaxRatio;//暴击最高概率
        /// <summary>
        /// Taken from config 101 as a plain integer with no scaling, unlike the neighbouring ratio
        /// fields, which are stored multiplied by LS_TEN_THOUSAND_RATE or 1000.
        /// </summary>
        private int m_nBaoJiChangShu;//爆击常数
        private long m_nBaoJiShuaiJianRatio = 0;//爆击衰减概率
        
        private long m_nRenXingMaxRatio;//最高概率
        private int m_nRenXingChangShu;//常数
        private long m_nRenXingShuaiJianRatio = 0;//衰减概率

        private long m_nMingZhongMaxRatio;//最高命中概率
        private int m_nMingZhongChangShu;//命中常数
        private long m_nMingZhongShuaiJianRatio = 0;//命中衰减概率
        /// <summary>
        /// Floor ratio from config 109, stored multiplied by 1000 like the other hit ratios.
        /// </summary>
        private int m_nMingZhongBaseRatio;//最低命中概率
        
        private long m_nShanBiMaxRatio;//最高闪避概率
        private int m_nShanBiChangShu = 0;//常数
        private long m_nShanBiShuaiJianRatio = 0;//衰减概率

        /// <summary>
        /// Loaded from configs 128 to 131. The two ratios and the decay value are stored multiplied
        /// by 1000; the constant is stored as written.
        /// </summary>
        public int m_nBaoJiHBRatio;        
        public long m_nBaoJiHMRatio;
        public int m_nBaoJiHChangShu = 0;
        public long m_nBaoJiHShuaiRatio;
        
        /// <summary>
        /// Loaded from configs 132 to 135 with the same scaling as the group above: ratios times
        /// 1000, constant unscaled.
        /// </summary>
        public int m_nBaoJiIBRatio;
        public long m_nBaoJiIMRatio;
        public int m_nBaoJiIChangShu = 0;
        public long m_nBaoJiIShuaiRatio;


        /// <summary>
        /// Both come from config 136, which must then hold at least two rows. The first row is the
        /// minimum and the second the maximum, each multiplied by 1000.
        /// </summary>
        public int m_nMinMingZhong;
        public int m_nMaxMingZhong;
        
        /// <summary>
        /// Both come from config 137, but here the first row is the maximum and the second the
        /// minimum, the reverse of config 136. Both are multiplied by 1000.
        /// </summary>
        public int m_nMaxBaoJiLv;
        public int m_nMinBaoJiLv;

        /// <summary>
        /// Config 138 follows the same layout as 137: the first row is the maximum, the second the
        /// minimum, both times 1000.
        /// </summary>
        public int m_nMaxBaoJiDamage;
        public int m_nMinBaoJiDamage;
        
        // 伤害公式
        public long m_nDamageFiveDivisor;//五行减伤分母
        /// <summary>
        /// This constant and the two ignore-element values come from configs 140 to 143 as plain
        /// integers. The divisors that follow come from configs 160 to 165 and are stored
        /// multiplied by 1000.
        /// </summary>
        public long m_nDamageFiveConst;//五行减伤常数
        public long m_nDamageIgnoreFiveDivisor;//忽视五行分母
        public long m_nDamageIgnoreFiveConst;//忽视五行常数
        public long m_nBaojiDivisor;//暴击衰减分母
        public long m_nRenXingDivisor;//韧性衰减分母
        public long m_nMingZhongDivisor;//命中衰减分母
        public long m_nShanBiDivisor;//闪避衰减分母
        public long m_nBaoJiHurtDivisor;//爆伤衰减分母
        public long m_nBaoJiIgnorDivisor;//无视暴抗分母
        
        /// <summary>
        /// The three starting levels come from configs 170 to 172. They are parsed as floats and
        /// then cast, so the fraction is dropped: "12.9" becomes 12.
        /// </summary>
        public int m_nOriginalBaojiLv; //暴击初始单位等级(依赖常熟)
        public int m_nOriginalMingZhongLv; // 命中初始单位等级(依赖常数)
        public int m_nOriginalBaojiHurtLv; //爆伤初始单位等级(依赖常数)
        
        /// <summary>
        /// Configs 180 and 181 feed these two constants; both are stored exactly as written.
        /// </summary>
        public int m_nMingZhongConstant_1; //命中计算-常数1(依赖常热)
        public int m_nMingZhongConstant_2; //常数2
        
        public int m_nShanBiConstant_1;//闪避闪避计算-常数1(依赖常数)
        
        /// <summary>
        /// Configs 183 to 186 fill this field and the next three constants as raw integers.
        /// </summary>
        public int m_nDivisionDefendConstant_1;//双重减防计算-常数1(折损系数)
        
        public int m_nBaoJiConstant_1;//双重减防计算-常数1
        public int m_nBaoJiConstant_2;//双重减防计算-常数2
        
        public int m_nKangBaoConstant_1;//双重减防计算-常数2
        
        public int m_nFiveEleAddConstant;//五行加伤计算-常数1
        public int m_nFiveEleDefConstant;//五行减伤计算-常数1

        /// <summary>
        /// The random bounds come from configs 193 and 194 unscaled. No check here ensures the
        /// lower bound stays below the upper one.
        /// </summary>
        public int m_nDamageRandomLowLimit;//伤害计算-随机数下限
        public int m_nDamageRandomUpLimit;//伤害计算-随机数上限
        
        public int m_nAdditonDamageCoe; //普通攻击附加伤害系数 其中 基础攻击*n2 按千分比
        public int m_nAdditonSkillDamageCoe; //普通攻击附加伤害系数 其中 基础攻击*n2 按千分比
        
        /// <summary>
        /// The four element multipliers come from configs 176 to 179 and are stored as raw
        /// integers.
        /// </summary>
        public int m_nFiveEleBornNone;//无属性倍率
        public int m_nFiveEleBorn;//五行相生五系数
        public int m_nFiveEleBornEqual;//五行相同五系数
        public int m_nFiveEleBornBeRestrained;//五行相克五系数
        
        public float m_fDefinitelyHurtRate; //无视伤害计算的伤害系数

        public int m_nHpProtectValuePvp = 0; //多人组队境界没有保护上限时 死亡获得积分

        /// <summary>
        /// These room and challenge settings get hard-coded fallbacks in ParseLosse: 3, 5, 3, 30,
        /// 5, copy id 10007 and 8. The fallbacks are assigned just before the lookups for configs
        /// 3310 to 3325, and a present row overrides them.
        /// </summary>
        public int m_nTSportsMaxSelectBuddy; //挑战赛可以选择的最大伙伴数量
        public int m_nFreeFightMaxAllPlayerNum; //限时赛可以组队的玩家数量
        public int m_nFreeFightRoomCityID; //限时赛默认显示的城市
        public int m_nFreeFightAutoRefreshCd; //限时赛自动刷新CD
        public int m_nFreeFightClickRefreshCd; //限时赛手动刷新CD
        public int roomDefaultCopyId; //房间默认副本相应的id
        public int m_nFreeFightScoreAutoBackTime; //限时赛 结算界面显示伤害排名 时间 秒
        /// <summary>
        /// Filled by SetRegenerateData: the HP coefficient a is stored times 10000, b and the rage
        /// a and b times 1000, and the rage c and d as plain floats.
        /// </summary>
        private long m_HPRegenerate_a;//生命恢复系数a
        private long m_HPRegenerate_b;//生命恢复常数b
        private long m_RageRegenerate_a;//怒气恢复系数a
        private long m_RageRegenerate_b;//怒气恢复常数b
        private float m_RageRegenerate_c;//怒气恢复系数c
        private float m_RageRegenerate_d;//怒气恢复常数d


        public int m_nTriedBuffID; //试炼Buff ID
        /// <summary>
        /// One entry per config 1870 value; GetSwopRoundCD indexes it by swap round and falls back
        /// to the last entry.
        /// </summary>
        private List<FrameCast> m_listSwopHeroCD; //切换CD
        public float m_fLeaveHP; //羸败状态 快败离场时 自己血剩下的百分比
        public int m_nMaxRage;//激怒上限时间 单位 秒
        public int m_nMaxRagePoint; //激怒上限 是 （倍数*1000）
        public int m_nMaxCollectEnergy; //全部蓄力者（每个角色的收集能量上限是m_nMaxEnergy*m_nMaxCollectEnergyStage + m_nMaxEnergy/2） 的收集能量上限 
        public int m_nMaxCollectEnergyStage; //收集能量上限的蓄力阶数
        public int m_nFitBodyCost;//附体消耗（万分比）
        public int m_nBeHitAddRage; //被打增加怒气值
        public int m_nKillAddRage;//击杀增加的怒气值
        public int m_nMaxEnergy; //气势条最大值
        public int m_nTimeAddEnergyValue; //negative 每多少帧自动增加气势值 单位 100帧每秒
        public int m_nBeHitAddEnergy;//受击充能
        public int m_nHitAddEnergy;//击中充能
        public int m_nHitAddBlueEnergyMax;//击中充能
        public int m_nSwopCostEnergy;//角色切换消耗充能
        /// <summary>
        /// Ordered entries from config 241, read by position in ComboNum; the list is replaced on
        /// each Initialize.
        /// </summary>
        private List<ComboAdd> m_listComboAddEnergy; //连击多少增加多少Value
        public int m_nJiangzhiParam;//降智系数 （万分数）
        public int m_nJiangzhiLimit;//神智散失上限（万分数）
        public int m_nCollectEnergyMax;//蓄力条（可以有无上限多个） 未满时 满时 蜂水管时间变化点
        public int m_nCollectEnergyOnKill;//击杀增加的蓄力值
        public int m_nCollectEnergyVel_Lv_Max; //等级最高时 蓄力条 蓄力速度 （1到1000）万分比
        public int m_nCollectEnergyVel_Lv_Min; //等级最低时 蓄力条 蓄力速度 （1到1000）万分比
        public int m_nFullEnergyKeepTime_Lv_Max; //等级最高时 蓄力条 在蓄力值满 并且监控范围内 可以保持满值的时间 万分比
        public int m_nFullEnergyKeepTime_Lv_Min; //等级最低时 蓄力条 在蓄力值满 并且监控范围内 可以保持满值的时间 万分比
        public int m_nFullEnergyDropVel_Lv_Max; //等级最高时 蓄力条 在蓄力值满 并且监控范围外 蓄力值满的下降速度 万分比
        public int m_nFullEnergyDropVel_Lv_Min; //等级最低时 蓄力条 在蓄力值满 并且监控范围外 蓄力值满的下降速度 万分比
        public int m_nNotFullEnergyDropVel_Lv_Max; //等级最高时 蓄力条 在蓄力值未满时 蓄力值的下降速度 万分比
        public int m_nNotFullEnergyDropVel_Lv_Min; //等级最低时 蓄力条 在蓄力值未满时 蓄力值的下降速度 万分比
        public int m_nMoveSpeed_Lv_Max; //等级最高时 移动速度系数 单位 1
        public int m_nMoveSpeed_Lv_Min; //等级最低时 移动速度系数 单位 1
        public int m_nSkillSpeed_Lv_Max; //等级最高时 技能速度系数 单位 1
        public int m_nSkillSpeed_Lv_Min; //等级最低时 技能速度系数 单位 1
        public int m_nBraveryPoint_Max; // 士气最高达到积分
        public int m_nBraveryPoint_OneStar; //士气提升1个心所需积分
        public int m_nThewItemID; //体力值道具ID
        public int m_nThewItemNum; //体力值道具数量
        /// <summary>
        /// Item ids from config 1031 in their written order; the list is recreated by Initialize
        /// before ParseLosse appends to it.
        /// </summary>
        public List<int> m_listThewItemID; //体力值道具List
        public string m_strBoxingActID; //出拳动作ID
        public int m_nBoxing_ProtectTime; //出拳保护时间
        public int m_nMaxBoxingTimes; //出拳进化最大进化次数
        public float m_parrysuc_godtime; //弹反成功无敌帧时间
        public float m_parry_lasttime; //弹反最中断持续时间
        public float m_parry_perdamage; //弹反每秒伤害
        public int m_standProtectTimes; //站直保护次数;0：不保护；-1保护其他次数
        public int m_fBoxingDeltaClearTime; //出拳间隔清空时间


        public int m_nMeltQuality = 0;//熔炼上限

        
        /// <summary>
        /// The ten conversion factors from configs 600 to 609 are stored exactly as parsed. No
        /// division by the ten-thousand base happens in this class.
        /// </summary>
        private float m_fGongJiConvertRatio = 0.0f; //攻击计算综合能力时的系数 (万分比)
        private float m_fFangYuConvertRatio= 0.0f; //防御计算综合能力时的系数 (万分比)
        private float m_fShengMingConvertRatio= 0.0f; //生命计算综合能力时的系数 (万分比)
        private float m_fBaoJiConvertRatio= 0.0f; //暴击计算综合能力时的系数 (万分比)
        private float m_fRenXingConvertRatio= 0.0f; //韧性计算综合能力时的系数 (万分比)
        private float m_fMingZhongConvertRatio= 0.0f; //命中计算综合能力时的系数 (万分比)
        private float m_fShanBiConvertRatio= 0.0f; //闪避计算综合能力时的系数 (万分比)
        private float m_fNuQiConvertRatio= 0.0f; //怒气计算综合能力时的系数 (万分比)
        private float m_fShengMingHuiFuConvertRatio= 0.0f; //生命回复计算综合能力时的系数 (万分比)
        private float m_fNuQiHuiFuHuiFuConvertRatio= 0.0f; //怒气回复计算综合能力时的系数 (万分比)
        public int nFriendNumbLimit = 0;    //好友上限
        public int nRecommendNumLimit = 0;  //推荐好友上限

        //output the crack effects to skill which cast by monsters 
        //when players are attacked with damages higher than a figure
        public int m_nHitCrackEffectMax;
        public int m_nHitCrackSoundMax;

        public bool bUpdateHero = true;
        public int bagMaxLimit = 0;

        /// <summary>
        /// Defaults to 1.0 and is replaced by config 506 in SetAttributeData.
        /// </summary>
        public float positionCoefficient = 1.0f;
        public int thewTopLimit = 0;
        public int skillLimit = 0;

        public int nChooseHeroTimeDonw = 0;

        /// <summary>
        /// Group size for star levels, replaced by config 18 in SetFightConvertData.
        /// GetStarSpriteName divides by it, so it must not be zero.
        /// </summary>
        public int m_buddyStarLevel = 1;

        public int m_buddyStarSmallLevel = 1;

        /// <summary>
        /// Loaded from config 22 and exposed read-only through buddyMaxStarNumber.
        /// </summary>
        private int m_buddyMaxStarNumber = 0;

        public int m_nWatcherActingCd;
        public int m_nWatcherActingPercent;

        public int nDecomposeQuality = 0;
        public int nMasterEquipQHTimes = 0;
        public int nGameNoticeShowLevel = 0; //跑马灯等级限制

        /// <summary>
        /// Keeps 10 when config 2088 is absent, but int.TryParse writes 0 when the row exists with
        /// unparseable text.
        /// </summary>
        public int nRMBParam = 10;

        public int m_nBasePkPoint;
        public int m_nPkRatioA;
        public int m_nPkRatioB;

        /// <summary>
        /// Set from configs 2090 to 2092 through TryParse. Bad text yields a FrameCast built from 0
        /// and a move ratio of 0, which replaces the default 1000.
        /// </summary>
        public FrameCast g_nExplodeProtectAddTime = FrameCast.Empty;
        public FrameCast g_nExplodeContinueTime = FrameCast.Empty;
        public int g_nExplodeMoveRatio = 1000;

        /// <summary>
        /// Loaded from configs 3581 and 3582 at the end of ParseLosse, with the same
        /// TryParse-to-zero behaviour.
        /// </summary>
        public FrameCast g_nCommonSwopCDTime = FrameCast.Empty;
        public FrameCast g_nSwopTriedCDTime = FrameCast.Empty;

        public int lastStepID = 0;
        public int PostLaglogTotalSec = 0;

        /// <summary>
        /// The six confront ratios come from configs 2501 to 2506 as raw integers; each stays 0
        /// when its id has no rows.
        /// </summary>
        public int m_nPvpConfrontRatio = 0;
        public int m_nPveConfrontRatio = 0;
        public int m_nPvpConfrontRatioMax = 0;
        public int m_nPvpConfrontRatioMin = 0;
        public int m_nPveConfrontRatioMax = 0;
        public int m_nPveConfrontRatioMin = 0;

        /// <summary>
        /// Kill-combo multipliers parsed from config 1810 as "combo;times" pairs separated by '|'.
        /// </summary>
        public List<TeamKillScore> m_listKillScore;

        /// <summary>
        /// Both protection times are built from seconds in configs 1871 and 1874 at LS_FRAME_RATE.
        /// </summary>
        public FrameCast m_nSwopProtectTime = FrameCast.Empty;
        public FrameCast nFreeSkillProtectTime = FrameCast.Empty;
        /// <summary>
        /// Config 1900 is read in seconds and multiplied by 1000, so "0.25" is stored as 250.
        /// </summary>
        public int m_nGroundAttackTime; // ms 
        public int m_nGroundAttackCount; // count

        public int m_nJumpDeltaXZRatio; // Value = (float)Ratio / 1000.0f;

        /// <summary>
        /// Built from the first field of config 243; m_nTimeAddEnergyValue takes the second field.
        /// </summary>
        public FrameCast m_nAddEnergyTimeValue = FrameCast.Empty;
        public FrameCast m_nComboOverTime = FrameCast.Empty;

        public float m_fRunDelayTime;
        public float m_fPushMapLateTime;
        public float m_fPushMapDeltaX;
        public float m_fReportDataTime; // 每帧上传发包时间

        public float m_fRecoverSkillPointTime; // 挑战赛技能点回复时间
        public float m_fRecoverSkillPointCount; // 挑战赛技能点回复数量

        public int m_friendThewLimit; // 灵宠体力值上限

        public float m_fHitIntervalTime; // 受击间隔时间
        public float m_fMatchOverTime; // 匹配到加载结束的最大时间 超时返回大厅
        public int m_nLayFreedomTime; // 躺地自由时间

        public float m_fInvisiableDeltaTime; // 无敌帧闪烁间隔时间
        public float m_fInviteSealedBookDuraTime; //召唤塔拉菲持续时间

        public string m_strBasicWeaponIcon;
        public List<int> m_listAnimalTplID;

        public float m_fDeadSwopHeroDelayTime; // 死亡切人之前需要等待的时间（没有动画播放的时间）

        public int nChangeNameMoney;	//角色改名所需消耗
        public int nChangeNameID;

        public List<StoneInlayType> m_listStoneInlayType;

        /// <summary>
        /// Initialize does not clear this map, so a reload overwrites matching keys from config
        /// 2018 and keeps keys that are no longer configured.
        /// </summary>
        public Dictionary<int, int> m_stoneInlayMaterial = new Dictionary<int, int>();

        public string m_stoneTipsValue = "string.Empty";

        public int m_nStandUpAlphaTwinkleID; // 起身无敌闪烁ID
        public int m_nParrySucAlphaTwinkleID; // 弹反无敌闪烁ID
        public int m_nBoxingAlphaTwinkleID; // 出拳无敌闪烁ID

        public float m_fScenarioDialogAutoNextDelayTime;

        public int m_floatingCoefficient = 0;

        private float m_fLTeam_ReqScore_IntervalTime;
        public float m_fUpJumpHeight; //真实世界最大跳跃高度
        public int m_nDownJumpHeight; //真实世界最大下落高度的负值
        public int nRefreshTimePayRank; //神将商城刷新花费的钻石数

        public float g_fForceSyncMagnitude; //强制同步临界值
        public float g_fForceSyncWaitTime = 0.0f; //强制同步等待时间
        public float m_hurtedVocIntervalTime; //收到被打语音播放间隔，局限于单次连击

        /// <summary>
        /// Cleared at the start of each config 3324 pass in ParseLosse, so reloading does not
        /// duplicate copy ids.
        /// </summary>
        public List<int> roomCopyIdList = new List<int>();


        #region must call if gameconfig.xml is reloaded in program
        
        /// <summary>
        /// These caches are filled by their getters on first use. Initialize does not reset any of
        /// them, so after a reload each getter keeps returning the object it first built until the
        /// field is set back to null.
        /// </summary>
        private List<sScoreItem> scoreTimes = null;    //注:调用前 先判断 null==scoreItems 为true才调用Parse
        private List<sScoreItem> scoreCombs = null;
        private List<sScoreItem> scoreLevels = null;

        private DrawCardParam _drawCardParam = null;

        private int[] itemOpenDefine = null;
        private ArenaConfigData arenaConfigData = null;
        private TeamReviveData teamReviveData = null;
        private SkillPointData skillPointData = null;
        private FloatData floatData = null;
        private ReConnectData reConnectData = null;
        private MaterialsGetByMeltData materialData = null;
        private UIRageTipsData uiRagetipsData = null;
        private StoryCopyData storyCopyData = null;
        #endregion

        /// <summary>
        /// Recreates the working lists, then loads attribute, regeneration, conversion, misc, MOBA,
        /// combo-ratio, experience-drop and help-tip data in that order, and always reports
        /// success. A parse failure in any pass throws out of Initialize rather than returning
        /// false.
        /// </summary>
        public override bool Initialize()
        {
            // The lists must exist before ParseLosse appends to them; creating fresh ones here
            // also keeps a second Initialize from doubling their contents.
            m_listComboAddEnergy = new List<ComboAdd>(); //连击多少增加多少Value
            m_listThewItemID = new List<int>(); //体力值道具List
            m_listKillScore = new List<TeamKillScore>();
            m_listSwopHeroCD = new List<FrameCast>();
            m_listAnimalTplID = new List<int>();

            SetAttributeData();	//设置八围几项数据
            SetRegenerateData();	//设置生命怒气恢复参数

            SetFightConvertData();// 综合系数

            // Runs after SetFightConvertData, so star-level and other values loaded there are
            // already in place. It fills the lists created at the top of this method.
            ParseLosse();
            ParseMobaConfig();
            ParseComboRatioData();
            ParseExpLevelDropRatio();
            ParseExpLevelDropPrice();
            ParseHelpReviveTip();
            return true;
        }

        //获取换到第几个人的CD
        public int GetSwopRoundCD(int nRound)
        {
            // Any round outside 0 to Count-1, negatives included, falls back to the last
            // configured CD. With three entries, round 1 gives the second entry and round 7 the
            // third. The list needs at least one entry, which requires config 1870 to be present.
            if( nRound < 0 || nRound >= m_listSwopHeroCD.Count)
            {
                return m_listSwopHeroCD[m_listSwopHeroCD.Count - 1].Value;
            }
            return m_listSwopHeroCD[nRound].Value;
        }

        /// <summary>
        /// Returns the internal list itself, so changes a caller makes are seen by ComboNum and by
        /// every other caller until the next Initialize.
        /// </summary>
        public List<ComboAdd> GetGameConfigComboConfig()
        {
            return m_listComboAddEnergy;
        }

        /// <summary>
        /// Returns the combo count at position nLevel in the config 241 list and writes that
        /// entry's energy bonus to nAddEnergy. A level at or past the end yields 0 and 0. Only the
        /// upper bound is checked, so nLevel must not be negative.
        /// </summary>
        public int ComboNum(int nLevel, out int nAddEnergy)
        {
            if (nLevel >= m_listComboAddEnergy.Count)
            {
               nAddEnergy = 0;
               return 0;    
            }

            nAddEnergy = m_listComboAddEnergy[nLevel].nAddEnergy;
            return m_listComboAddEnergy[nLevel].nComboNum;
        }

        /// <summary>
        /// Builds the data from config 2042, written as "level;hp", on first call and caches it. If
        /// the row is missing, or has a field count other than two, the object keeps its defaults
        /// and is still cached, so the error is not retried.
        /// </summary>
        public StoryCopyData GetStoryCopyData()
        {
            if (null != storyCopyData) return storyCopyData;

            storyCopyData = new StoryCopyData();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(2042);
            if (0 != list.Count)
            {
                string[] tp = list[0].m_strValue.Split(new char[]{ ';' });
                if (2 == tp.Length)
                {
                    storyCopyData.nHeroLevel = int.Parse(tp[0]);
                    storyCopyData.fHpLessGod = float.Parse(tp[1]);
                }
                else
                {
                    LSLog.LogError("gameconfig id: 2042 error");
                }
            }

            return storyCopyData;
        } 

        /// <summary>
        /// Combines two rows into one cached object: config 2008 supplies the two social reconnect
        /// times and config 2009 the auto and manual battle limits. Each must have exactly two ';'
        /// fields, or it is logged and skipped.
        /// </summary>
        public ReConnectData GetReConnectData()
        {
            if (null != reConnectData) return reConnectData;

            reConnectData = new ReConnectData();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(2008);
            if (0 != list.Count)
            {
                string[] tp = list[0].m_strValue.Split(new char[] { ';' });
                if (2 == tp.Length)
                {
                    reConnectData.socialConnect_max_time = float.Parse(tp[0]);
                    reConnectData.socialConnect_gap_time = float.Parse(tp[1]);
                }
                else
                {
                    LSLog.LogError("社交重连数据个数配置错误");
                }
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2009);
            if (0 != list.Count)
            {
                string[] tp = list[0].m_strValue.Split(new char[]{';'});
                if (2 == tp.Length)
                {
                    reConnectData.battle_autoConnect_max_time = float.Parse(tp[0]);
                    reConnectData.battle_manualConnect_max_time = float.Parse(tp[1]);
                }
                else
                {
                    LSLog.LogError("战斗重连数据个数配置错误");
                }
            }

            return reConnectData;
        }

        /// <summary>
        /// Parses config 2040 on first call and caches the result. The text is "a;b;c|duration":
        /// the part after '|' becomes fDurationTime.
        /// </summary>
        public UIRageTipsData GetUIRageTipsData()
        {
            if (null != uiRagetipsData) return uiRagetipsData;

            uiRagetipsData = new UIRageTipsData();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(2040);
            if (0 != list.Count)
            {
                string[] trr = list[0].m_strValue.Split(new char[]{'|'});
                if (2 == trr.Length)
                {
                    uiRagetipsData.fDurationTime = float.Parse(trr[1]);
                    // listSort is created only when the first part has exactly three numbers. Any
                    // other count leaves it unset without logging, while a '|' count other than
                    // one is logged.
                    string[] tp = trr[0].Split(new char[] { ';' });
                    if (3 == tp.Length)
                    {
                        uiRagetipsData.listSort = new List<int>();
                        for (int i = 0; i < 3; ++i)
                        {
                            uiRagetipsData.listSort.Add(int.Parse(tp[i]));
                        }
                    }
                }
                else
                {
                    LSLog.LogError("gameconfig xml 2040 error");
                }
            }

            return uiRagetipsData;
        }


        /// <summary>
        /// Reads config 2042's neighbour format "critical;add;ratio;clearMs" from config 1921 once
        /// and caches it. A field count other than four is logged and the defaults are kept.
        /// </summary>
        public FloatData GetFloatData()
        {
            if (null != floatData) return floatData;

            floatData = new FloatData();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(1921);
            if (0 != list.Count)
            {
                string[] tp = list[0].m_strValue.Split(new char[] { ';' });
                if (4 == tp.Length)
                {
                    floatData.nCriticalValue = int.Parse(tp[0]);
                    floatData.nAddFloat = int.Parse(tp[1]);
                    // The third field is multiplied by one million in int arithmetic, so values
                    // beyond 2147 in magnitude overflow.
                    floatData.nAddRatio = int.Parse(tp[2]) * 1000 * 1000;
                    // Milliseconds are converted to frames in integer math: 500 at frame rate R
                    // becomes 500*R/1000 frames, with any remainder dropped before FrameCast is
                    // built.
                    floatData.floatClearTime = new FrameCast(int.Parse(tp[3]) * LSDefine.LS_FRAME_RATE / 1000, LSDefine.LS_FRAME_RATE);
                }
                else
                {
                    LSLog.LogError("浮空数据值个数配置错误");
                }
            }

            return floatData;
        }

        /// <summary>
        /// Caches the buy-skill-point costs and count. Config 209 is a list of ';' pairs separated
        /// by '|', and only the second field of each pair is kept, in order. Each segment needs at
        /// least two fields.
        /// </summary>
        public SkillPointData GetSkillPointData()
        {
            if (null != skillPointData) return skillPointData;

            skillPointData = new SkillPointData();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(209);
            if (0 != list.Count)
            {
                string[] tarr = list[0].m_strValue.Split(new char[] { '|' });
                string[] tp = null;
                for (int i = 0; i < tarr.Length; ++i)
                {
                    tp = tarr[i].Split(new char[] { ';' });
                    skillPointData.listBuySkillPointCost.Add(int.Parse(tp[1]));
                }
            }

            // A missing BuySkillPointNum row yields 0 through GetAttrById rather than an error.
            skillPointData.nBuySkillPointNum = GetAttrById(eGameConfig.BuySkillPointNum);

            return skillPointData;
        }

        /// <summary>
        /// Caches revive costs from config 1800, a ';' list added in written order, plus five
        /// single values.
        /// </summary>
        public TeamReviveData GetTeamReviveConfigData()
        {
            if (null != teamReviveData) return teamReviveData;

            teamReviveData = new TeamReviveData();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(1800);
            if (0 != list.Count)
            {
                string[] trr = list[0].m_strValue.Split(new char[] { ';' });
                for (int i = 0; i < trr.Length; ++i)
                {
                    teamReviveData.listReviveCoinCost.Add(int.Parse(trr[i]));
                }
            }

            // GetFloatAttrId does not check for a missing row, so ReviveGodTime must be configured
            // or this call throws; the integer values below fall back to 0 instead.
            teamReviveData.fReviveGodTime = GetFloatAttrId(eGameConfig.ReviveGodTime);
            teamReviveData.MaxReviveNum = GetAttrById(eGameConfig.MaxReviveNum);
            teamReviveData.ReviveOtherCoinCost = GetAttrById(eGameConfig.ReviveOtherCoinCost);
            teamReviveData.YBReviveCoinCost = GetAttrById(eGameConfig.YBReviveCost);
            teamReviveData.ReviveWaitTime = GetAttrById(eGameConfig.ReviveWaitTime);
            return teamReviveData;
        }

        /// <summary>
        /// Builds and caches the arena timings and costs. The cooldown is converted with *60, and
        /// the clock values are read as four-digit HHMM text and turned into seconds.
        /// </summary>
        public ArenaConfigData GetArenaConfigData()
        {
            if (null != arenaConfigData) return arenaConfigData;

            arenaConfigData = new ArenaConfigData();
            arenaConfigData.maxNum = GetAttrById(eGameConfig.Arena_MaxNum);
            int time = GetAttrById(eGameConfig.Arena_FightCd);
            arenaConfigData.timeCd = time * 60;
            string str = GetStrAttrId(eGameConfig.Arena_RewardTime);
            // The first two characters give hours and the next two minutes: "2130" gives 21*3600 +
            // 30*60 = 77400. The text needs at least four characters.
            time = int.Parse(str.Substring(0, 2)) * 3600;
            time += int.Parse(str.Substring(2, 2)) * 60;
            arenaConfigData.timeReward = time;

            str = GetStrAttrId(eGameConfig.Arena_RankLockTime);
            // The lock window is "start;end", each in the same HHMM form, and both parts are
            // required.
            string[] tar = str.Split(new char[] { ';' });
            str = tar[0];	//开始
            time = int.Parse(str.Substring(0, 2)) * 3600;
            time += int.Parse(str.Substring(2, 2)) * 60;
            arenaConfigData.lockStart = time;

            str = tar[1];	//结束
            time = int.Parse(str.Substring(0, 2)) * 3600;
            time += int.Parse(str.Substring(2, 2)) * 60;
            arenaConfigData.lockEnd = time;

            str = GetStrAttrId(eGameConfig.Arena_MaxWarTime);	//擂台战
            // GetStrAttrId returns an empty string for a missing id, which int.Parse rejects. Each
            // of these war-time ids therefore has to be configured.
            arenaConfigData.nMaxWarTime = int.Parse(str);
            str = GetStrAttrId(eGameConfig.ArenaPKMaxWarTime);      //约战
            arenaConfigData.nArenaPKMaxWarTime = int.Parse(str);
            str = GetStrAttrId(eGameConfig.FreePKMaxWarTime);     //切磋 PK战
            arenaConfigData.nFreePKMaxWarTime = int.Parse(str);

            arenaConfigData.resetCost = GetAttrById(eGameConfig.Arena_ResetCost);
            arenaConfigData.cleanCdCost = GetAttrById(eGameConfig.Arena_CleanCdCost);

            str = GetStrAttrId(eGameConfig.GuildPrelimMaxWarTime);     //公会预赛
            arenaConfigData.nGuildPrelimMaxWarTime = int.Parse(str);
            str = GetStrAttrId(eGameConfig.GuildPromotionMaxWarTime);       //公会排位赛
            arenaConfigData.nGuildPromotionMaxWarTime = int.Parse(str);
            return arenaConfigData;
        }

        /// <summary>
        /// Parses config 1124 afresh on every call without caching, and returns the value at
        /// 1-based position count. count 1 gives the first ';' field; 0 or past the end throws.
        /// </summary>
        public int GetXlLockParam(int count)
        {
            List<int> listParam = new List<int>();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(1124);
            string[] tp = list[0].m_strValue.Split(new char[] { ';' });
            for (int i = 0; i < tp.Length; ++i)
                listParam.Add(int.Parse(tp[i]));

            return listParam[count - 1];
        }

        /// <summary>
        /// Builds the five-entry array once from config 16, after stripping double quotes and
        /// splitting on commas. The cached array is shared by every caller.
        /// </summary>
        public int[] GetItemOpenDefine()
        {
            if (null == itemOpenDefine)
            {
                List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(16);
                StrucCTblGameConfig gameCfg = list[0];

                //this in the xml file has "" on it.
                string[] openValues = gameCfg.m_strValue.Replace("\"","").Split(new char[] { ',' });
                // The first five comma fields are used and any extra ones are ignored; fewer than
                // five throws.
                itemOpenDefine = new int[] { int.Parse(openValues[0]),
                    int.Parse(openValues[1]),
                    int.Parse(openValues[2]),
                    int.Parse(openValues[3]),
                    int.Parse(openValues[4])
                };
            }

            return itemOpenDefine;
        }

        /// <summary>
        /// Cached skill-point settings, filled on the first GetSkillPt call.
        /// </summary>
        private SkillPt skillPt = null;
        /// <summary>
        /// Reads configs 301, 300 and 302 as single integers once; each id must have a row.
        /// </summary>
        public SkillPt GetSkillPt()
        {
            if (null != skillPt) return skillPt;

            skillPt = new SkillPt();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(301);
            StrucCTblGameConfig gameCfg = list[0];
            skillPt.recoverPt = int.Parse(gameCfg.m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(300);
            gameCfg = list[0];
            // The step time from config 300 is multiplied by 60 before it is stored.
            skillPt.recoverStepTime = int.Parse(gameCfg.m_strValue) * 60;

            list = tablemgr.Instance.g_oTblGameConfig.Get(302);		//体力上限
            gameCfg = list[0];
            skillPt.maxPt = int.Parse(gameCfg.m_strValue);

            return skillPt;
        }

        /// <summary>
        /// Built once from every row of config 12. Each row keeps its param and item ids, and its
        /// quote-stripped value "ratio,value" is split into a float and an int, in table order.
        /// </summary>
        public List<sScoreItem> GetScoreTimes()    //注:调用前 先判断 null==scoreItems 为true才调用Parse
        {
            if (null == scoreTimes)
            {
                scoreTimes = new List<sScoreItem>();
                string[] secValues;
                string valuez;
                sScoreItem ssr;
                StrucCTblGameConfig gameCfg;

                List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(12);
                for (int i = 0; i < list.Count; ++i)
                {
                    gameCfg = list[i];
                    // sScoreItem is a struct, so Add stores a copy and reusing ssr on the next row
                    // does not alter earlier entries.
                    ssr.paramId = gameCfg.m_nParamID;
                    ssr.itemId = gameCfg.m_nItemID;

                    valuez = gameCfg.m_strValue.Replace("\"", "");
                    secValues = valuez.Split(new char[] { ',' });
                    ssr.ratio = float.Parse(secValues[0]);
                    ssr.value = int.Parse(secValues[1]);
                    scoreTimes.Add(ssr);
                }
            }

            return scoreTimes;
        }

        /// <summary>
        /// Same row format and caching as GetScoreTimes, but drawn from config 13.
        /// </summary>
        public List<sScoreItem> GetScoreCombs()	//注:调用前 先判断 null==scoreItems 为true才调用Parse
        {
            if (null == scoreCombs)
            {
                scoreCombs = new List<sScoreItem>();
                string[] secValues;
                string valuez;
                sScoreItem ssr;
                StrucCTblGameConfig gameCfg;

                List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(13);
                for (int i = 0; i < list.Count; ++i)
                {
                    gameCfg = list[i];
                    ssr.paramId = gameCfg.m_nParamID;
                    ssr.itemId = gameCfg.m_nItemID;

                    valuez = gameCfg.m_strValue.Replace("\"", "");
                    secValues = valuez.Split(new char[] { ',' });
                    ssr.ratio = float.Parse(secValues[0]);
                    ssr.value = int.Parse(secValues[1]);
                    scoreCombs.Add(ssr);
                }
            }

            return scoreCombs;
        }

        /// <summary>
        /// Splits a 1-based star level into a sprite type and a number within it, using
        /// m_buddyStarLevel as the group size. With group size 5, level 7 gives type 6/5 = 1 and
        /// number 2, and level 5 gives type 0 and number 5. The sprite name is the first config 19
        /// row whose item id equals the type, or "".
        /// </summary>
        public string GetStarSpriteName(int starLevel, out int starNumber)//start类型
        {
            int starType = (starLevel - 1) / m_buddyStarLevel;
            starNumber = starLevel - starType * m_buddyStarLevel;
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(19);
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].m_nItemID == starType)
                {
                    return list[i].m_strValue;
                }
            }
            return "";
        }

        /// <summary>
        /// Uses one decimal digit as the small star number: the second digit up to 100, otherwise
        /// the third. So 35 gives 5, 100 gives 0 and 123 gives 3. startLevel needs at least two
        /// digits, or three above 100, or Substring throws.
        /// </summary>
        public void GetStartSmallNum(int startLevel, out int startNumber)
        {
            string tp;
            if (startLevel <= 100)
            {
                tp = startLevel.ToString().Substring(1, 1);
                startNumber = int.Parse(tp);
            }
            else
            {
                tp = startLevel.ToString().Substring(2, 1);
                startNumber = int.Parse(tp);
            }
        }

        /// <summary>
        /// Both properties forward to the DataLayer singleton on each access; nothing is stored
        /// here.
        /// </summary>
        private MiscData miscData
        {
            get { return DataLayer.Instance.miscData; }
        }
        private AttrExchangeData attrData	//八围与战斗力转换值
        {
            get { return DataLayer.Instance.attrExchangeData; }
        }

        /// <summary>
        /// Linear search over config 17 rows for a matching item id, returning its text or "" when
        /// none matches. The table is read on every call.
        /// </summary>
        public string GetProfessionIcon(int m_professionID)
        {
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(17);
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].m_nItemID == m_professionID)
                {
                    return list[i].m_strValue;
                }
            }
            return "";
        }

        /// <summary>
        /// Same row format and caching as GetScoreTimes, drawn from config 11.
        /// </summary>
        public List<sScoreItem> GetScoreLevels()    //注:调用前 先判断 null==scoreItems 为true才调用Parse
        {
            if (null == scoreLevels)
            {
                scoreLevels = new List<sScoreItem>();
                string[] secValues;
                string valuez;
                sScoreItem ssr;
                StrucCTblGameConfig gameCfg;

                List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(11);
                for (int i = 0; i < list.Count; ++i)
                {
                    gameCfg = list[i];
                    ssr.paramId = gameCfg.m_nParamID;
                    ssr.itemId = gameCfg.m_nItemID;

                    valuez = gameCfg.m_strValue.Replace("\"", "");
                    secValues = valuez.Split(new char[] { ',' });
                    ssr.ratio = float.Parse(secValues[0]);
                    ssr.value = int.Parse(secValues[1]);
                    scoreLevels.Add(ssr);
                }
            }

            return scoreLevels;
        }

        /// <summary>
        /// Created and given InitData on first access only; later accesses return the same
        /// instance.
        /// </summary>
        public DrawCardParam drawCardParam
        {
            get
            {
                if (null == _drawCardParam)
                {
                    _drawCardParam = new DrawCardParam();
                    _drawCardParam.InitData();
                }

                return _drawCardParam;
            }
        }

        /// <summary>
        /// Returns 0 for a null or empty row list, otherwise the first row parsed as an int.
        /// Non-numeric text throws instead of falling back.
        /// </summary>
        public int GetAttrById(eGameConfig id)
        {
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get((int)id);
            if (null == list || 0 == list.Count)
                return 0;
            else
            {
                return int.Parse(list[0].m_strValue);
            }
        }

        /// <summary>
        /// Returns the first row's raw text, or "" when the id has no rows.
        /// </summary>
        public string GetStrAttrId(eGameConfig id)
        {
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get((int)id);
            if (null == list || 0 == list.Count)
                return "";
            else
                return list[0].m_strValue;
        }

        /// <summary>
        /// Parses the first row as a float without checking for a missing list or rows, so the id
        /// has to be configured.
        /// </summary>
        public float GetFloatAttrId(eGameConfig id)
        {
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get((int)id);
            return float.Parse(list[0].m_strValue);
        }

        /// <summary>
        /// Maps 1 to 4 onto the four promote-ratio ids; any other index gives 0 without a table
        /// lookup.
        /// </summary>
        public float GetXlAttrPromoteRatio(int index)
        {
            switch (index)
            {
                case 1:
                    return GetFloatAttrId(eGameConfig.XL_Promote_Ratio1);
                case 2:
                    return GetFloatAttrId(eGameConfig.XL_Promote_Ratio2);
                case 3:
                    return GetFloatAttrId(eGameConfig.XL_Promote_Ratio3);
                case 4:
                    return GetFloatAttrId(eGameConfig.XL_Promote_Ratio4);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Loads crit, toughness, hit and dodge parameters, damage-formula constants, element
        /// colours and several unrelated limits. Most ratios are stored as integers after
        /// multiplying the parsed float by 1000, with the cast truncating.
        /// </summary>
        public void SetAttributeData()
        {
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(100);
			// A null result for this first id ends the whole method, leaving every later field at
			// its current value.
			if(list == null)
				return;
            if (0 != list.Count)
                m_nBaoJiMaxRatio = (int)((float.Parse(list[0].m_strValue)) * LSDefine.LS_TEN_THOUSAND_RATE);

            list = tablemgr.Instance.g_oTblGameConfig.Get(101);
            if (0 != list.Count)
                m_nBaoJiChangShu = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(102);
            if (0 != list.Count)
                m_nBaoJiShuaiJianRatio = (int)((float.Parse(list[0].m_strValue))*1000);
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(128);
            if (0 != list.Count)
                m_nBaoJiHBRatio = (int)((float.Parse(list[0].m_strValue))*1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(129);
            if (0 != list.Count)
                m_nBaoJiHMRatio = (int)((float.Parse(list[0].m_strValue))*1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(130);
            if (0 != list.Count)
                m_nBaoJiHChangShu = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(131);
            if (0 != list.Count)
                m_nBaoJiHShuaiRatio = (int)((float.Parse(list[0].m_strValue))*1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(132);
            if (0 != list.Count)
                m_nBaoJiIBRatio = (int)((float.Parse(list[0].m_strValue))*1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(133);
            if (0 != list.Count)
                m_nBaoJiIMRatio = (int)((float.Parse(list[0].m_strValue))*1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(134);
            if (0 != list.Count)
                m_nBaoJiIChangShu = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(135);
            if (0 != list.Count)
                m_nBaoJiIShuaiRatio = (int)((float.Parse(list[0].m_strValue))*1000);
            
            // This id carries two rows, the first read as the minimum and the second as the
            // maximum, so one row alone throws.
            list = tablemgr.Instance.g_oTblGameConfig.Get(136);
            if (0 != list.Count)
            {
                m_nMinMingZhong = (int) ((float.Parse(list[0].m_strValue)) * 1000);
                m_nMaxMingZhong = (int) ((float.Parse(list[1].m_strValue)) * 1000);
            }
            list = tablemgr.Instance.g_oTblGameConfig.Get(137);
            if (0 != list.Count)
            {
                m_nMaxBaoJiLv = (int) ((float.Parse(list[0].m_strValue)) * 1000);
                m_nMinBaoJiLv = (int) ((float.Parse(list[1].m_strValue)) * 1000);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(138);
            if (0 != list.Count)
            {
                m_nMaxBaoJiDamage = (int) ((float.Parse(list[0].m_strValue)) * 1000);
                m_nMinBaoJiDamage = (int) ((float.Parse(list[1].m_strValue)) * 1000);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(103);
            if (0 != list.Count)
                m_nRenXingMaxRatio =(int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(104);
            if (0 != list.Count)
                m_nRenXingChangShu = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(105);
            if (0 != list.Count)
                m_nRenXingShuaiJianRatio = (int)((float.Parse(list[0].m_strValue))*1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(106);
            if (0 != list.Count)
                m_nMingZhongMaxRatio = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(107);
            if (0 != list.Count)
                m_nMingZhongChangShu = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(108);
            if (0 != list.Count)
                m_nMingZhongShuaiJianRatio = (int)((float.Parse(list[0].m_strValue))*1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(109);
            if (0 != list.Count)
                m_nMingZhongBaseRatio = (int)((float.Parse(list[0].m_strValue))*1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(110);
            if (0 != list.Count)
                m_nShanBiMaxRatio = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(111);
            if (0 != list.Count)
                m_nShanBiChangShu = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(112);
            if (0 != list.Count)
                m_nShanBiShuaiJianRatio = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(505);
            if (0 != list.Count)
                bagMaxLimit = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(400);
            if (0 != list.Count)
                m_nBraveryPoint_Max = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(401);
            if (0 != list.Count)
                m_nBraveryPoint_OneStar = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(203);
            if (0 != list.Count)
                thewTopLimit = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(214);
            if (0 != list.Count)
                skillLimit = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(506);
            if (0 != list.Count)
                positionCoefficient = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(300);
           
            list = tablemgr.Instance.g_oTblGameConfig.Get(2054);
            if (0 != list.Count)
                m_fQuickRunMonDamagePer = float.Parse(list[0].m_strValue);
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2055);
            if (0 != list.Count)
                m_fQuickRunBossDamagePer = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2056);
            if (0 != list.Count)
            {
                // The literal text "0" marks "no colours" and leaves the array null. Otherwise one
                // int is stored per ';' field, in order.
                if (list[0].m_strValue != "0")
                {
                    string[] tp = list[0].m_strValue.Split(new char[] {';'});
                    m_nEleDamageColorID = new int[tp.Length];
                    for (int i = 0; i < tp.Length; ++i)
                    {
                        m_nEleDamageColorID[i] = int.Parse(tp[i]);
                    }
                }
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2057);
            if (0 != list.Count)
            {
                // Unlike config 2056 there is no "0" marker here, so "0" gives a one-element array
                // holding 0.
                string[] tp = list[0].m_strValue.Split(new char[] {';'});
                m_fEleDamageDuration = new float[tp.Length];
                for (int i = 0; i < tp.Length; ++i)
                {
                    m_fEleDamageDuration[i] = float.Parse(tp[i]);
                }
            }

            // These four ids are read as raw integers, each left unchanged when missing.
            list = tablemgr.Instance.g_oTblGameConfig.Get(2061);
            if (list != null && list.Count > 0)
            {
                m_nExitCombatTimer = int.Parse(list[0].m_strValue);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2062);
            if (list != null && list.Count > 0)
            {
                m_nRecoverRatio = int.Parse(list[0].m_strValue);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2063);
            if (list != null && list.Count > 0)
            {
                m_nFiveEleAttackValue = int.Parse(list[0].m_strValue);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2064);
            if (list != null && list.Count > 0)
            {
                m_nFiveEleShieldRecoverTimer = int.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(2058);
            if (0 != list.Count)
            {
                string[] tp = list[0].m_strValue.Split(new char[] {';'});
                m_nSteadyBeAttackColorID = int.Parse(tp[0]);
                // The second field is seconds and becomes a FrameCast at LS_FRAME_RATE; the row
                // needs both fields.
                m_nSteadyBeAttackDuration = new FrameCast(float.Parse(tp[1]), LSDefine.LS_FRAME_RATE);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(2059);
            if (0 != list.Count)
            {
                // Quotes are stripped first. The four ';' fields are type, outline width, colour
                // text passed to ParseColor255, and twinkle id.
                string tz = list[0].m_strValue.Replace("\"", "");
                string[] tp = tz.Split(new char[] {';'});
                m_steadyConfig.nType = int.Parse(tp[0]);
                m_steadyConfig.fOutline = float.Parse(tp[1]);
                m_steadyConfig.color = ParseColor255(tp[2]);
                m_steadyConfig.nTwinkleID = int.Parse(tp[3]);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2060);
            if (0 != list.Count)
            {
                string tz = list[0].m_strValue.Replace("\"", "");
                string[] tp = tz.Split(new char[] {';'});
                m_godConfig.nType = int.Parse(tp[0]);
                m_godConfig.fOutline = float.Parse(tp[1]);
                m_godConfig.color = ParseColor255(tp[2]);
                m_godConfig.nTwinkleID = int.Parse(tp[3]);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(114);
            if (list != null && list.Count > 0)
            {
                m_floatingCoefficient = int.Parse(list[0].m_strValue);
            }
            
            // Stored without scaling, unlike the divisors from config 160 onward.
            list = tablemgr.Instance.g_oTblGameConfig.Get(140);	//五行减伤分母
            if (0 != list.Count)
                m_nDamageFiveDivisor = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(141);	//五行减伤常数
            if (0 != list.Count)
                m_nDamageFiveConst = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(142);	//五行无视分母
            if (0 != list.Count)
                m_nDamageIgnoreFiveDivisor = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(143);	//忽视五行常数
            if (0 != list.Count)
                m_nDamageIgnoreFiveConst = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(160);	//暴击衰减分母
            // These six divisors are scaled by 1000, so "1.5" becomes 1500.
            if (0 != list.Count)
                m_nBaojiDivisor = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(161);	//韧性衰减分母
            if (0 != list.Count)
                m_nRenXingDivisor = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(162);	//命中衰减分母
            if (0 != list.Count)
                m_nMingZhongDivisor = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(163);	//闪避衰减常数
            if (0 != list.Count)
                m_nShanBiDivisor = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(164);	//爆伤衰减分母
            if (0 != list.Count)
                m_nBaoJiHurtDivisor = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(165);	//无视爆抗常数
            if (0 != list.Count)
                m_nBaoJiIgnorDivisor = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(170);	//暴击初始单位等级
            // Parsed as a float and cast to int, so fractional text is accepted but its fraction
            // is dropped.
            if (null != list && 0 != list.Count)
                m_nOriginalBaojiLv = (int)(float.Parse(list[0].m_strValue));

            list = tablemgr.Instance.g_oTblGameConfig.Get(171);	//命中击初始单位等级
            if (null != list && 0 != list.Count)
                m_nOriginalMingZhongLv = (int)(float.Parse(list[0].m_strValue));

            list = tablemgr.Instance.g_oTblGameConfig.Get(172);	//爆伤初始单位等级
            if (null != list && 0 != list.Count)
                m_nOriginalBaojiHurtLv = (int)(float.Parse(list[0].m_strValue));

            list = tablemgr.Instance.g_oTblGameConfig.Get(180);	//命中计算-常数1
            if (null != list && 0 != list.Count)
                m_nMingZhongConstant_1 = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(181);	//命中计算-常数2
            if (null != list && 0 != list.Count)
                m_nMingZhongConstant_2 = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(182);	//闪避计算-常数2
            if (null != list && 0 != list.Count)
                m_nShanBiConstant_1 = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(183);	//双重减防计算-常数1
            if (null != list && 0 != list.Count)
                m_nDivisionDefendConstant_1 = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(184);	//双重增伤计算-常数1
            if (null != list && 0 != list.Count)
                m_nBaoJiConstant_1 = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(185);	//双重增伤计算-常数2
            if (null != list && 0 != list.Count)
                m_nBaoJiConstant_2 = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(186);	//爆伤减免计算-常数1
            if (null != list && 0 != list.Count)
                m_nKangBaoConstant_1 = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(187);	//五行加伤常数
            if (null != list && 0 != list.Count)
                m_nFiveEleAddConstant = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(188);	//五行减伤常数
            if (null != list && 0 != list.Count)
                m_nFiveEleDefConstant = int.Parse(list[0].m_strValue);

            // Both random limits are taken as plain integers; nothing here orders them.
            list = tablemgr.Instance.g_oTblGameConfig.Get(193);	//伤害计算-随机数下限
            if (null != list && 0 != list.Count)
                m_nDamageRandomLowLimit = int.Parse(list[0].m_strValue);
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(194);	//伤害计算-随机数上限
            if (null != list && 0 != list.Count)
                m_nDamageRandomUpLimit = int.Parse(list[0].m_strValue);
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(195); //普攻加成系数
            if(null != list && 0 != list.Count)
                m_nAdditonDamageCoe = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(196); //技能加成系数
            if(null != list && 0 != list.Count)
                m_nAdditonSkillDamageCoe = int.Parse(list[0].m_strValue);

            //五行属性系数
            list = tablemgr.Instance.g_oTblGameConfig.Get(176); //无属性倍率
            if(null != list && 0 != list.Count)
                m_nFiveEleBornNone = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(177); //五行相生五行倍率
            if(null != list && 0 != list.Count)
                m_nFiveEleBorn = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(178); //五行相同五行倍率
            if(null != list && 0 != list.Count)
                m_nFiveEleBornEqual = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(179); //五行相克五行倍率
            if(null != list && 0 != list.Count)
                m_nFiveEleBornBeRestrained = int.Parse(list[0].m_strValue);
        }

        //根据配置属性的区间获取对应属性的常数值 
        //value:该职业的八围属性
        public float GetAttributeChangeShu(eGameConfig changshuId, float value)
        {
            // Treats the id's rows as brackets keyed by m_nItemID in table order, and uses the
            // first row i with item(i) ≤ value < item(i+1). With rows (0,"1.5"), (100,"2") and
            // (200,"3"), value 150 gives 2, while 250 or -5 finds no bracket and takes the last
            // row, 3. The id needs at least one row.
            float rt = 0f;
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get((int)changshuId);
            int listNum = list.Count;
            for (int i = 0; i < listNum - 1; i++)
            {
                StrucCTblGameConfig tp = list[i];
                StrucCTblGameConfig fi = list[i + 1];
                if (value >= tp.m_nItemID && value < fi.m_nItemID)
                {
                    rt = float.Parse(tp.m_strValue);
                    break;
                }
            }
            // rt is also 0 when a matching bracket's text parses to 0, so such a bracket falls
            // through to the last row too.
            if (0f == rt)
                rt = float.Parse(list[listNum - 1].m_strValue);

            return rt;
        }

        /// <summary>
        /// Loads HP and rage regeneration parameters from configs 122 to 127, plus the decompose
        /// quality from config 113. A null list for config 122 skips all of them.
        /// </summary>
        public void SetRegenerateData()
        {
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(122);
            if (null == list)
                return;

            if (0 != list.Count)
                m_HPRegenerate_a = (int)((float.Parse(list[0].m_strValue)) * 1000 * 10);	//xxx.xxxx -> xxx.xxxx%

            list = tablemgr.Instance.g_oTblGameConfig.Get(123);
            if (0 != list.Count)
                m_HPRegenerate_b = (int)((float.Parse(list[0].m_strValue)) * 1000);		//xxxx.xxx

            list = tablemgr.Instance.g_oTblGameConfig.Get(124);
            if (0 != list.Count)
                m_RageRegenerate_a = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(125);
            if (0 != list.Count)
                m_RageRegenerate_b = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(126);
            // The c and d factors are kept as floats with no scaling.
            if (0 != list.Count)
                m_RageRegenerate_c = (float.Parse(list[0].m_strValue));

            list = tablemgr.Instance.g_oTblGameConfig.Get(127);
            if (0 != list.Count)
                m_RageRegenerate_d = (float.Parse(list[0].m_strValue));

            list = tablemgr.Instance.g_oTblGameConfig.Get(113);
            if (0 != list.Count)
                nDecomposeQuality = int.Parse(list[0].m_strValue);
        }

        /// <summary>
        /// Despite its name, this method loads the ten conversion factors and also friend limits,
        /// star grouping, jump heights, explode timings, confront ratios and force-sync thresholds.
        /// A null list for config 600 skips the whole method.
        /// </summary>
        public void SetFightConvertData()
        {
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(600);
            if (null == list)
                return;

            if (0 != list.Count)
                m_fGongJiConvertRatio = float.Parse(list[0].m_strValue) ;

            list = tablemgr.Instance.g_oTblGameConfig.Get(601);
            if (0 != list.Count)
                m_fFangYuConvertRatio = float.Parse(list[0].m_strValue) ;

            list = tablemgr.Instance.g_oTblGameConfig.Get(602);
            if (0 != list.Count)
                m_fShengMingConvertRatio = float.Parse(list[0].m_strValue) ;			

            list = tablemgr.Instance.g_oTblGameConfig.Get(603);
            if (0 != list.Count)
                m_fBaoJiConvertRatio = float.Parse(list[0].m_strValue) ;	

            list = tablemgr.Instance.g_oTblGameConfig.Get(604);
            if (0 != list.Count)
                m_fRenXingConvertRatio = float.Parse(list[0].m_strValue) ;

            list = tablemgr.Instance.g_oTblGameConfig.Get(605);
            if (0 != list.Count)
                m_fMingZhongConvertRatio = float.Parse(list[0].m_strValue);
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(606);
            if (0 != list.Count)
                m_fShanBiConvertRatio = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(607);
            if (0 != list.Count)
                m_fNuQiConvertRatio = float.Parse(list[0].m_strValue); 
            

            list = tablemgr.Instance.g_oTblGameConfig.Get(608);
            if (0 != list.Count)
                m_fShengMingHuiFuConvertRatio = float.Parse(list[0].m_strValue); 	

            list = tablemgr.Instance.g_oTblGameConfig.Get(609);
            if (0 != list.Count)
                m_fNuQiHuiFuHuiFuConvertRatio = float.Parse(list[0].m_strValue); 	

            list = tablemgr.Instance.g_oTblGameConfig.Get(610);
            if (0 != list.Count)
                nFriendNumbLimit = int.Parse(list[0].m_strValue); 	

            list = tablemgr.Instance.g_oTblGameConfig.Get(611);
            if (0 != list.Count)
                nRecommendNumLimit = int.Parse(list[0].m_strValue); 

            list = tablemgr.Instance.g_oTblGameConfig.Get(18);
            // Sets the group size that GetStarSpriteName divides by; a configured 0 would make
            // that division fail.
            if (0 != list.Count)
                m_buddyStarLevel = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(23);
            if (0 != list.Count)
                m_buddyStarSmallLevel = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(20);
            if (0 != list.Count)
                nMasterEquipQHTimes = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(21);
            if (0 != list.Count)
                nGameNoticeShowLevel = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(22);
            if (0 != list.Count)
                m_buddyMaxStarNumber = int.Parse(list[0].m_strValue);
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2085);
            if (0 != list.Count)
                m_fUpJumpHeight = float.Parse(list[0].m_strValue); 	

            list = tablemgr.Instance.g_oTblGameConfig.Get(2086);
            // The downward jump height is stored times 10000 as an int, so "1.2" becomes 12000.
            if (0 != list.Count)
                m_nDownJumpHeight = (int)(float.Parse(list[0].m_strValue)*10000); 	

            list = tablemgr.Instance.g_oTblGameConfig.Get(2088);
            // TryParse writes 0 on unparseable text, so a malformed row overrides the default 10
            // with 0.
            if (0 != list.Count)
                int.TryParse(list[0].m_strValue, out nRMBParam);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2089);
            if (0 != list.Count)
                int.TryParse(list[0].m_strValue, out nRefreshTimePayRank);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2090);
            if (0 != list.Count)
            {
                float fv = 0;
                float.TryParse(list[0].m_strValue, out fv);
                // The parsed seconds, or 0 on bad text, become a FrameCast at LS_FRAME_RATE.
                g_nExplodeProtectAddTime = new FrameCast(fv, LSDefine.LS_FRAME_RATE);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(2091);
            if (0 != list.Count)
            {
                float tp = 0;
                float.TryParse(list[0].m_strValue, out tp);
                g_nExplodeContinueTime = new FrameCast(tp, LSDefine.LS_FRAME_RATE);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(2092);
            if (0 != list.Count)
            {
                int tp = 0;
                int.TryParse(list[0].m_strValue, out tp);
                g_nExplodeMoveRatio = tp;
            }

            //战力系数
            list = tablemgr.Instance.g_oTblGameConfig.Get(2501);
            // These six ids are checked for null as well as for being empty, and are stored as raw
            // integers.
            if (list != null && list.Count > 0)
            {
                m_nPvpConfrontRatio = int.Parse(list[0].m_strValue);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2502);
            if (list != null && list.Count > 0)
            {
                m_nPveConfrontRatio = int.Parse(list[0].m_strValue);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2503);
            if (list != null && list.Count > 0)
            {
                m_nPvpConfrontRatioMax = int.Parse(list[0].m_strValue);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2504);
            if (list != null && list.Count > 0)
            {
                m_nPvpConfrontRatioMin = int.Parse(list[0].m_strValue);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2505);
            if (list != null && list.Count > 0)
            {
                m_nPveConfrontRatioMax = int.Parse(list[0].m_strValue);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2506);
            if (list != null && list.Count > 0)
            {
                m_nPveConfrontRatioMin = int.Parse(list[0].m_strValue);
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(3001);	
            // Both sync values go through TryParse straight into the public fields, so bad text
            // leaves them at 0.
            if (0 != list.Count)
                float.TryParse(list[0].m_strValue, out g_fForceSyncMagnitude);

            list = tablemgr.Instance.g_oTblGameConfig.Get(3002);	
            if (0 != list.Count)
                float.TryParse(list[0].m_strValue, out g_fForceSyncWaitTime);
        }

        /// <summary>
        /// Loads rage, energy, charge, boxing, parry, swap, PK, stone-inlay, room and many small
        /// timing settings. It appends into the lists Initialize created and fills the hard-coded
        /// room fallbacks where a row is missing.
        /// </summary>
        private void ParseLosse()
        {
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(230);
            if (0 != list.Count)
            {
                m_nTriedBuffID = int.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(232);
            if (0 != list.Count)
            {
                m_fLeaveHP = float.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(233);
            if (0 != list.Count)
            {
                m_nMaxRage = int.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(234);
            if (0 != list.Count)
            {
                m_nMaxRagePoint = int.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(235);
            if (0 != list.Count)
            {
                m_nFitBodyCost = int.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(236);
            if (0 != list.Count)
            {
                m_nBeHitAddRage = int.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(237);
            if (0 != list.Count)
            {
                m_nKillAddRage = int.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(238);
            if (0 != list.Count)
            {
                m_nMaxEnergy = int.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(239);
            if (0 != list.Count)
            {
                m_nBeHitAddEnergy = int.Parse(list[0].m_strValue);   
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(240);
            if (0 != list.Count)
            {
                m_nHitAddEnergy = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(244);
            if (0 != list.Count)
            {
                m_nHitAddBlueEnergyMax = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(242);
            if (0 != list.Count)
            {
                m_nSwopCostEnergy = int.Parse(list[0].m_strValue);   
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(241);
            if (0 != list.Count)
            {
                // The config 241 text is "combo;energy|combo;energy…"; each segment needs at least
                // two fields and the order written is the order ComboNum indexes.
                string[] tarr = list[0].m_strValue.Split(new char[] { '|' });
                string[] tp = null;
                ComboAdd addComboData; 
                for (int i = 0; i < tarr.Length; ++i)
                {
                    tp = tarr[i].Split(new char[] {';'});
                    addComboData.nComboNum = int.Parse(tp[0]); 
                    addComboData.nAddEnergy = int.Parse(tp[1]);
                    // ComboAdd is a struct, so each Add stores an independent copy of
                    // addComboData.
                    m_listComboAddEnergy.Add(addComboData); 
                }
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(1810);
            if (0 != list.Count)
            {
                // The config 1810 text is "combo;times|…" with times as a float; entries keep
                // their written order.
                string[] tarr = list[0].m_strValue.Split(new char[] { '|' });
                string[] tp = null;
                TeamKillScore score;
                for (int i = 0; i < tarr.Length; ++i)
                {
                    tp = tarr[i].Split(new char[] { ';' });
                    score.nCombo = int.Parse(tp[0]);
                    score.times = float.Parse(tp[1]);
                    m_listKillScore.Add(score); 
                }
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(243);
            if (0 != list.Count)
            {
                // Quotes are removed and the text is split on commas: "seconds,value". Any other
                // field count is logged and both fields stay unchanged.
                string tz = list[0].m_strValue.Replace("\"", "");
                string[] tp = tz.Split(new char[] { ',' });
                if (2 == tp.Length)
                {
                    m_nAddEnergyTimeValue = new FrameCast(float.Parse(tp[0]), LSDefine.LS_FRAME_RATE);
                    m_nTimeAddEnergyValue = int.Parse(tp[1]);
                }
                else
                {
                    LSLog.LogError("GameConfigData 243索引配置个数错误"); 
                }
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(245);
            if (0 != list.Count)
            {
                // Both values from configs 245 and 246 are stored times 1000.
                m_nJiangzhiParam = (int)((float.Parse(list[0].m_strValue))*1000);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(246);
            if (0 != list.Count)
            {
                m_nJiangzhiLimit = (int)((float.Parse(list[0].m_strValue))*1000);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(249);
            if (0 != list.Count)
            {
                m_nCollectEnergyMax = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(250);
            if (null != list && 0 != list.Count)
            {
                m_nCollectEnergyOnKill = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(260);
            if (0 != list.Count)
            {
                m_nCollectEnergyVel_Lv_Max = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(261);
            if (0 != list.Count)
            {
                m_nCollectEnergyVel_Lv_Min = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(262);
            if (0 != list.Count)
            {
                m_nFullEnergyKeepTime_Lv_Max = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(263);
            if (0 != list.Count)
            {
                m_nFullEnergyKeepTime_Lv_Min = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(264);
            if (0 != list.Count)
            {
                m_nFullEnergyDropVel_Lv_Max = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(265);
            if (0 != list.Count)
            {
                m_nFullEnergyDropVel_Lv_Min = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(266);
            if (0 != list.Count)
            {
                m_nNotFullEnergyDropVel_Lv_Max = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(267);
            if (0 != list.Count)
            {
                m_nNotFullEnergyDropVel_Lv_Min = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(268);
            if (0 != list.Count)
            {
                m_nMoveSpeed_Lv_Max = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(269);
            if (0 != list.Count)
            {
                m_nMoveSpeed_Lv_Min = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(270);
            if (0 != list.Count)
            {
                m_nSkillSpeed_Lv_Max = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(271);
            if (0 != list.Count)
            {
                m_nSkillSpeed_Lv_Min = int.Parse(list[0].m_strValue);    
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(1030);
            if (0 != list.Count)
            {
                // The config 1030 text is "itemId;count"; a field count other than two is logged
                // and both fields stay as they were.
                string[] tp = list[0].m_strValue.Split(new char[] { ';' });
                if (2 == tp.Length)
                {
                    m_nThewItemID = int.Parse(tp[0]);
                    m_nThewItemNum = int.Parse(tp[1]);
                }
                else
                {
                    LSLog.LogError("GameCongfig 1030配置错误"); 
                }
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(1031);
            if (0 != list.Count)
            {
                // Every ';' field is parsed and appended; one bad id throws and stops the rest of
                // ParseLosse.
                string[] tarr = list[0].m_strValue.Split(new char[] { ';' });
                for (int i = 0; i < tarr.Length; ++i)
                {
                    int id = int.Parse(tarr[i]);
                    m_listThewItemID.Add(id);
                }
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(1499); // protect 
            if (0 != list.Count)
                m_nBoxing_ProtectTime = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1500);	// act_id
            if (0 != list.Count)
                m_strBoxingActID = list[0].m_strValue;

            list = tablemgr.Instance.g_oTblGameConfig.Get(1501);	// max times
            if (0 != list.Count)
                m_nMaxBoxingTimes = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1502);
            if (0 != list.Count)
                m_nComboOverTime = new FrameCast(float.Parse(list[0].m_strValue), LSDefine.LS_FRAME_RATE);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1503);
            if (0 != list.Count)
                m_fBoxingDeltaClearTime = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1504);
            if (0 != list.Count)
                m_parrysuc_godtime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1505);
            if (0 != list.Count)
                m_parry_lasttime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1506);
            if (0 != list.Count)
                m_parry_perdamage = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1507);
            if (0 != list.Count)
                m_standProtectTimes = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1650);
            if (0 != list.Count)
                m_nHitCrackEffectMax = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1651);
            if (0 != list.Count)
                m_nHitCrackSoundMax = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1870);
            if (0 != list.Count)
            {
                string[] tarr = list[0].m_strValue.Split(new char[] {';'});
                for (int i = 0; i < tarr.Length; ++i)
                {
                    // Each swap CD is built from an integer with 0 as the second FrameCast
                    // argument, unlike the LS_FRAME_RATE used elsewhere in this class.
                    m_listSwopHeroCD.Add(new FrameCast(int.Parse(tarr[i]), 0));             
                }
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(1871);
            if (0 != list.Count)
            {
                m_nSwopProtectTime = new FrameCast(float.Parse(list[0].m_strValue), LSDefine.LS_FRAME_RATE);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(1874);
            if(0 != list.Count)
                nFreeSkillProtectTime = new FrameCast(float.Parse(list[0].m_strValue), LSDefine.LS_FRAME_RATE);
            list = tablemgr.Instance.g_oTblGameConfig.Get(1851);
            if (0 != list.Count)
                m_nBasePkPoint = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1852);
            if (0 != list.Count)
                m_nPkRatioA = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1853);
            if (0 != list.Count)
                m_nPkRatioB = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1900);
            // Seconds times 1000, stored as an int count of milliseconds.
            if (0 != list.Count)
                m_nGroundAttackTime = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1901);
            if (0 != list.Count)
                m_nGroundAttackCount = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1911);
            if (0 != list.Count)
                m_nJumpDeltaXZRatio = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1922);
            if (0 != list.Count)
                m_fRunDelayTime = float.Parse(list[0].m_strValue);
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2010);
            if (0 != list.Count)
                m_fPushMapLateTime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2011);
            if (0 != list.Count)
                m_fPushMapDeltaX = float.Parse(list[0].m_strValue);


            list = tablemgr.Instance.g_oTblGameConfig.Get(2017);
            if (0 != list.Count)
            {
                // The list is created whenever config 2017 exists, so the text "0" yields an empty
                // list, while a missing id leaves the field null.
                m_listStoneInlayType = new List<StoneInlayType>();
                string vx = list[0].m_strValue;
                if (!vx.Equals("0"))
                {
                    string[] boxisuc = vx.Split(new char[] { '|' });
                    if (null != boxisuc && 0 != boxisuc.Length)
                    {
                        for (int i = 0; i < boxisuc.Length; ++i)
                        {
                            string[] tprt = boxisuc[i].Split(new char[] { ';' });
                            int tll = tprt.Length;
                            // Only segments with exactly four ';' fields are used; the first field
                            // is skipped and the other three become the stone types.
                            if (4 == tll)
                            {
                                StoneInlayType posst = new StoneInlayType();
                                posst.stone1Type = int.Parse(tprt[1]);
                                posst.stone2Type = int.Parse(tprt[2]);
                                posst.stone3Type = int.Parse(tprt[3]);
                                m_listStoneInlayType.Add(posst);
                            }
                        }
                    }

                }
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(2018);
            if (0 != list.Count)
            {
                string value = list[0].m_strValue;
                if (!value.Equals("0"))
                {
                    string[] boxisuc = value.Split(new char[] { '|' });
                    if (null != boxisuc && 0 != boxisuc.Length)
                    {
                        for (int i = 0; i < boxisuc.Length; ++i)
                        {
                            string[] tprt = boxisuc[i].Split(new char[] { ';' });
                            int tll = tprt.Length;
                            if (2 == tll)
                            {
                                // Segments must be "key;value". A repeated key keeps the later
                                // value because the indexer overwrites it.
                                m_stoneInlayMaterial[int.Parse(tprt[0])] = int.Parse(tprt[1]);
                            }
                        }
                    }
                }
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(2019);
            if (null != list && 0 != list.Count)
            {
                m_stoneTipsValue = list[0].m_strValue;
            }
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(205);
            if (0 != list.Count)
                m_friendThewLimit = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2020);
            if (0 != list.Count)
                m_fReportDataTime = float.Parse(list[0].m_strValue);

          
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(208);
            if (0 != list.Count)
                m_fRecoverSkillPointTime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(212);
            if (0 != list.Count)
                m_fRecoverSkillPointCount = float.Parse(list[0].m_strValue);

            

            list = tablemgr.Instance.g_oTblGameConfig.Get(2030);
            if (0 != list.Count)
                m_fHitIntervalTime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2031);
            if (0 != list.Count)
                m_fMatchOverTime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2032);
            if (0 != list.Count)
                m_nLayFreedomTime = (int)((float.Parse(list[0].m_strValue)) * 1000);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1706);
            if (0 != list.Count)
                nChooseHeroTimeDonw = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(1806);
            if (0 != list.Count)
            {
                // Text is "id;money", and both fields are required.
                string[] tp = list[0].m_strValue.Split(new char[] { ';' });
                nChangeNameID = int.Parse(tp[0]);
                nChangeNameMoney = int.Parse(tp[1]);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(2050);
            if (0 != list.Count)
            {
                string[] tarr = list[0].m_strValue.Split(new char[] { ';' });
                for (int i = 0; i < tarr.Length; ++i)
                {
                    int id = int.Parse(tarr[i]);
                    m_listAnimalTplID.Add(id);
                }
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(2051);
            if (0 != list.Count)
                m_fInvisiableDeltaTime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2052);
            if (0 != list.Count)
                m_fInviteSealedBookDuraTime = float.Parse(list[0].m_strValue);
            
            list = tablemgr.Instance.g_oTblGameConfig.Get(2053);
            if (0 != list.Count)
                m_strBasicWeaponIcon = list[0].m_strValue;

			list = tablemgr.Instance.g_oTblGameConfig.Get(2065);
			if (0 != list.Count)
				m_fDeadSwopHeroDelayTime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2068);
            if (0 != list.Count)
                m_nStandUpAlphaTwinkleID = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2069);
            if (0 != list.Count)
                m_nParrySucAlphaTwinkleID = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2070);
            if (0 != list.Count)
                m_nBoxingAlphaTwinkleID = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2075);
            if (0 != list.Count)
                m_fScenarioDialogAutoNextDelayTime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(2080);
            if (0 != list.Count)
                m_fLTeam_ReqScore_IntervalTime = float.Parse(list[0].m_strValue);

		    list = tablemgr.Instance.g_oTblGameConfig.Get(3200);
		    if (0 != list.Count)
			    m_hurtedVocIntervalTime = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(3400);
            if (0 != list.Count)
                m_fDefinitelyHurtRate = float.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(3500);
            if (0 != list.Count)
                m_nHpProtectValuePvp = int.Parse(list[0].m_strValue);

            list = tablemgr.Instance.g_oTblGameConfig.Get(3510);
            if (0 != list.Count)
                m_nWatcherActingCd = int.Parse(list[0].m_strValue);
            list = tablemgr.Instance.g_oTblGameConfig.Get(3511);
            if (0 != list.Count)
                m_nWatcherActingPercent = int.Parse(list[0].m_strValue);
            // Fallback set before the lookup; a config 3310 row replaces it.
            m_nTSportsMaxSelectBuddy = 3;
            list = tablemgr.Instance.g_oTblGameConfig.Get(3310);
            if (0 != list.Count)
                m_nTSportsMaxSelectBuddy = int.Parse(list[0].m_strValue);

            m_nFreeFightMaxAllPlayerNum = 5;
            list = tablemgr.Instance.g_oTblGameConfig.Get(3320);
            if (0 != list.Count)
                m_nFreeFightMaxAllPlayerNum = int.Parse(list[0].m_strValue);

            m_nFreeFightRoomCityID = 3;
            list = tablemgr.Instance.g_oTblGameConfig.Get(3321);
            if (0 != list.Count)
                m_nFreeFightRoomCityID = int.Parse(list[0].m_strValue);

            m_nFreeFightAutoRefreshCd = 30;
            list = tablemgr.Instance.g_oTblGameConfig.Get(3322);
            if (0 != list.Count)
                m_nFreeFightAutoRefreshCd = int.Parse(list[0].m_strValue);

            m_nFreeFightClickRefreshCd = 5;
            list = tablemgr.Instance.g_oTblGameConfig.Get(3323);
            if (0 != list.Count)
                m_nFreeFightClickRefreshCd = int.Parse(list[0].m_strValue);

            // Copy ids from config 3324 are rebuilt each run, and the first one becomes the room
            // default. Without the id, 10007 is kept and the list stays empty.
            roomCopyIdList.Clear();
            roomDefaultCopyId = 10007; //房间默认副本相应的id
            list = tablemgr.Instance.g_oTblGameConfig.Get(3324);
            if (0 != list.Count)
            {
                string[] strs = list[0].m_strValue.Split(new char[] { ';' });
                for (int i = 0; i < strs.Length; i++)
                {
                    roomCopyIdList.Add(int.Parse(strs[i]));
                }
                if(roomCopyIdList.Count > 0) {
                    roomDefaultCopyId = roomCopyIdList[0];
                }
            }
            
            m_nFreeFightScoreAutoBackTime = 8;
            list = tablemgr.Instance.g_oTblGameConfig.Get(3325);
            if (0 != list.Count)
            {
                m_nFreeFightScoreAutoBackTime = int.Parse(list[0].m_strValue);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(3581);
            if (null != list && 0 != list.Count)
            {
                // Missing or bad text becomes a zero-second FrameCast.
                float tr = 0;
                float.TryParse(list[0].m_strValue, out tr);
                g_nCommonSwopCDTime = new FrameCast(tr, LSDefine.LS_FRAME_RATE);
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(3582);
            if (null != list && 0 != list.Count)
            {
                float tg = 0;
                float.TryParse(list[0].m_strValue, out tg);
                g_nSwopTriedCDTime = new FrameCast(tg, LSDefine.LS_FRAME_RATE);
            }
        }

        #region Exp Level Drop

        /// <summary>
        /// Maps combo thresholds to drop ratios from config 3570; read by GetExpDropRatio.
        /// </summary>
        private Dictionary<int, float> expDropRatioDict = new Dictionary<int, float>();
        public Dictionary<int, int> expDropPriceDict = new Dictionary<int, int>();

        /// <summary>
        /// Clears the map, then reads every config 3570 row as quote-stripped "combo,ratio". Rows
        /// without exactly two comma fields are skipped, and a repeated combo keeps the last ratio.
        /// </summary>
        private void ParseExpLevelDropRatio()
        {
            expDropRatioDict.Clear();

            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(3570);
            if (null == list || 0 == list.Count) return;

            foreach (StrucCTblGameConfig config in list)
            {
                string[] values = config.m_strValue.Replace("\"", "").Split(new char[] { ',' });
                if (values != null && values.Length == 2)
                {
                    int combo = int.Parse(values[0]);
                    float ratio = float.Parse(values[1]);

                    expDropRatioDict[combo] = ratio;
                }
            }
        }

        /// <summary>
        /// Same pattern as ParseExpLevelDropRatio for config 3571, mapping a template id to an
        /// integer price.
        /// </summary>
        private void ParseExpLevelDropPrice()
        {
            expDropPriceDict.Clear();

            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(3571);
            if (null == list || 0 == list.Count) return;

            foreach (StrucCTblGameConfig config in list)
            {
                string[] values = config.m_strValue.Replace("\"", "").Split(new char[] { ',' });
                if (values != null && values.Length == 2)
                {
                    int templateId = int.Parse(values[0]);
                    int price = int.Parse(values[1]);

                    expDropPriceDict[templateId] = price;
                }
            }
        }

        /// <summary>
        /// Keeps the value of the last key in enumeration order that is not above combo, and
        /// defaults to 1. With 10→0.9 then 20→0.8, combo 15 gives 0.9, 25 gives 0.8 and 5 gives 1.
        /// A correct threshold pick depends on keys being enumerated in ascending order.
        /// </summary>
        public float GetExpDropRatio(int combo)
        {
            float ratio = 1;
            foreach (var item in expDropRatioDict)
            {
                if (combo >= item.Key)
                {
                    ratio = item.Value;
                }
            }
            return ratio;
        }

        /// <summary>
        /// Returns the configured price, or 0 when the template id has no entry.
        /// </summary>
        public int GetExpDropPrice(int templateId)
        {
            if (expDropPriceDict.ContainsKey(templateId))
            {
                return expDropPriceDict[templateId];
            }
            return 0;
        }

        #endregion


        #region Combo Score Ratio

        /// <summary>
        /// comboRatioDict maps a combo threshold to its ratio, and comboNumList holds the same
        /// thresholds sorted for GetComboRatio's search.
        /// </summary>
        private Dictionary<int, int> comboRatioDict = new Dictionary<int, int>();
        private List<int> comboNumList = new List<int>(); 

        /// <summary>
        /// Copies every ComboScoreRatio table entry into the map and the list. Two entries with the
        /// same combo number make Dictionary.Add throw.
        /// </summary>
        private void ParseComboRatioData()
        {
            comboRatioDict.Clear();
            comboNumList.Clear();
            Dictionary<int, StrucCTblComboScoreRatio> dict = tablemgr.Instance.g_oTblComboScoreRatio.m_hTblComboScoreRatio;
            
            foreach (var item in dict)
            {
                comboRatioDict.Add(item.Value.m_nComboNum, item.Value.m_nRatio);
                comboNumList.Add(item.Value.m_nComboNum);
            }
            // GetComboRatio stops at the first threshold above the combo, which is correct only
            // for this ascending order.
            comboNumList.Sort();
        }


        #endregion


        #region Help Revive Tip

        /// <summary>
        /// Tips from config 3580, one per row, picked at random by GetReviveHelpTip.
        /// </summary>
        private List<StrKeyValue> helpReviveTips = new List<StrKeyValue>();

        /// <summary>
        /// Clears and refills the tips. Each row is quote-stripped and split on ';': the first
        /// field is the key and the second, if present, the value. Extra fields are ignored.
        /// </summary>
        private void ParseHelpReviveTip()
        {
            helpReviveTips.Clear();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(3580);
            if (null == list || 0 == list.Count) return;

            foreach (StrucCTblGameConfig config in list)
            {
                string[] values = config.m_strValue.Replace("\"", "").Split(new char[] { ';' });
                // String.Split never returns null and always gives at least one element, so every
                // row adds a tip.
                if (values != null)
                {
                    StrKeyValue tip = new StrKeyValue();
                    if (values.Length >= 1)
                    {
                        tip.key = values[0];
                    }
                    if (values.Length >= 2)
                    {
                        tip.value = values[1];
                    }
                    helpReviveTips.Add(tip);
                }
            }
        }

        /// <summary>
        /// Returns a uniformly chosen tip, or default(StrKeyValue) when there are none.
        /// </summary>
        public StrKeyValue GetReviveHelpTip()
        {
            if (helpReviveTips == null || helpReviveTips.Count == 0) return default(StrKeyValue);
            System.Random rand = new System.Random();
            int index = rand.Next(0, helpReviveTips.Count);
            return helpReviveTips[index];
        }
        #endregion
        /// <summary>
        /// Finds the largest sorted threshold not above combo and returns its ratio. With
        /// thresholds 5, 10 and 20, combo 12 uses 10 and combo 25 uses 20, while combo 3 matches
        /// nothing and returns 0.
        /// </summary>
        public int GetComboRatio(int combo)
        {
            int realCombo = -1;
            for (int i = 0; i < comboNumList.Count; i++)
            {
                if (combo >= comboNumList[i])
                {
                    realCombo = comboNumList[i];
                }
                else
                {
                    break;
                }
            }
            if (realCombo != -1)
            {
                return comboRatioDict[realCombo];
            }
            return 0;
        }


        /// <summary>
        /// Fallback wait and fight times returned while no MOBA data is available.
        /// </summary>
        private readonly int MAX_MOBA_REVIVE_TIME = 99;
        private readonly int MAX_MOBA_FIGHT_TIME = 99;
        private MobaConfigData mobaConfig = null;
        /// <summary>
        /// Replaces mobaConfig on each call. Config 3300 must hold four rows when present; config
        /// 3301 gives the fight time, and each row of config 3302 adds one revive wait in table
        /// order.
        /// </summary>
        private void ParseMobaConfig()
        {
            mobaConfig = new MobaConfigData();
            List<StrucCTblGameConfig> list = tablemgr.Instance.g_oTblGameConfig.Get(3300);
            {
                if (0 != list.Count)
                {
                    mobaConfig.mvpGrade = new Moba_mvp_grade();
                    // Row 0 is the base score, row 1 the kill/death ratio, row 2 the tower ratio
                    // and row 3 the death base ratio.
                    mobaConfig.mvpGrade.base_score = float.Parse(list[0].m_strValue);
                    mobaConfig.mvpGrade.destoryTower_ratio = float.Parse(list[2].m_strValue);
                    mobaConfig.mvpGrade.kd_ratio = float.Parse(list[1].m_strValue);
                    mobaConfig.mvpGrade.dead_base_ratio = float.Parse(list[3].m_strValue);
                }
            }

            list = tablemgr.Instance.g_oTblGameConfig.Get(3301);
            {
                if (0 != list.Count)
                {
                    mobaConfig.maxFightTime = int.Parse(list[0].m_strValue);
                }
            }

            // reviveTime
            list = tablemgr.Instance.g_oTblGameConfig.Get(3302);
            {
                if (0 != list.Count)
                {
                    // reviveTime is created only when config 3302 has rows, so it is never an
                    // empty list here.
                    mobaConfig.reviveTime = new List<int>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        mobaConfig.reviveTime.Add(int.Parse(list[i].m_strValue));
                    }
                }
            }
        }

        /// <summary>
        /// The getters from here to GetSteadyBeAttackDuration return values loaded by
        /// SetAttributeData with no further work.
        /// </summary>
        public GodConfig GetGodConfig()
        {
            return m_godConfig;
        }

        public SteadyConfig GetSteadyConfig()
        {
            return m_steadyConfig;
        }

        public int GetSteadyBeAttackColorID()
        {
            return m_nSteadyBeAttackColorID;
        }

        public int GetExitCombatTimer()
        {
            return m_nExitCombatTimer;
        }

        public int GetRecoverRation()
        {
            return m_nRecoverRatio;
        }

        public int GetFiveEleShieldValue()
        {
            return m_nFiveEleAttackValue;
        }

        public int GetFiveEleRecoverTimer()
        {
            return m_nFiveEleShieldRecoverTimer;
        }

        /// <summary>
        /// Returns only the stored frame value, so it is FrameCast.Empty's value until config 2058
        /// is loaded.
        /// </summary>
        public int GetSteadyBeAttackDuration()
        {
            return m_nSteadyBeAttackDuration.Value;
        }

        /// <summary>
        /// Null arrays and indexes past the end give 0, but a negative index is not checked and
        /// throws.
        /// </summary>
        public int GetEleDamageColorID(int index)
        {
            if (null == m_nEleDamageColorID) return 0;
            if (index >= m_nEleDamageColorID.Length) return 0;
            return m_nEleDamageColorID[index];
        }

        public float GetEleDamageDuration(int index)
        {
            if (null == m_fEleDamageDuration) return 0;
            if (index >= m_fEleDamageDuration.Length) return 0;
            return m_fEleDamageDuration[index];
        }

        /// <summary>
        /// Returns null while mobaConfig is unset; otherwise whatever mvpGrade holds, which config
        /// 3300 sets.
        /// </summary>
        public Moba_mvp_grade GetMobaMVPGrade()
        {
            if (mobaConfig == null) return null;
            return mobaConfig.mvpGrade;
        }

        public int GetMobaMaxFightTime()
        {
            if (mobaConfig == null) return MAX_MOBA_FIGHT_TIME;
            return mobaConfig.maxFightTime;
        }

        /// <summary>
        /// Negative counts and missing data give the 99 fallback. Counts at or past the last index
        /// are clamped to it, so with waits [5, 10, 20], count 1 gives 10 and count 6 gives 20.
        /// </summary>
        public int GetMobaReviveWaitTime(int reviveCount)
        {
            if (mobaConfig == null || mobaConfig.reviveTime == null) return MAX_MOBA_REVIVE_TIME;
            if (reviveCount < 0) return MAX_MOBA_REVIVE_TIME;
            int length = mobaConfig.reviveTime.Count;
            if (reviveCount >= length - 1) reviveCount = length - 1;
            return mobaConfig.reviveTime[reviveCount];
        }

        /// <summary>
        /// Read-only view of config 22, which SetFightConvertData loads.
        /// </summary>
        public int buddyMaxStarNumber
        {
            get
            {
                    return m_buddyMaxStarNumber;
            }
        }
        /// <summary>
        /// Read-only accessors exposing the private tuning fields with the values stored by the
        /// loaders, including their scaling.
        /// </summary>
        public float _m_fQuickRunBossDamagePer { get { return m_fQuickRunBossDamagePer; } }
        public long _m_nBaoJiMaxRatio { get { return m_nBaoJiMaxRatio; } }
        /// <summary>
        /// The stored int is widened to float on return.
        /// </summary>
        public float _m_nBaoJiChangShu { get { return m_nBaoJiChangShu; } }
        public long _m_nBaoJiShuaiJianRatio { get { return m_nBaoJiShuaiJianRatio; } }
        public long _m_nMingZhongMaxRatio { get { return m_nMingZhongMaxRatio; } }
        public int _m_nMingZhongChangShu { get { return m_nMingZhongChangShu; } }
        public long _m_nMingZhongShuaiJianRatio { get { return m_nMingZhongShuaiJianRatio; } }
        public int _m_nMingZhongBaseRatio { get { return m_nMingZhongBaseRatio; } }
        public long _m_nRenXingMaxRatio { get { return m_nRenXingMaxRatio; } }
        public int _m_nRenXingChangShu { get { return m_nRenXingChangShu; } }
        public long _m_nRenXingShuaiJianRatio { get { return m_nRenXingShuaiJianRatio; } }
        public long _m_nShanBiMaxRatio { get { return m_nShanBiMaxRatio; } }
        public int _m_nShanBiChangShu { get { return m_nShanBiChangShu; } }
        public long _m_nShanBiShuaiJianRatio { get { return m_nShanBiShuaiJianRatio; } }
        public float _m_fGongJiConvertRatio { get { return m_fGongJiConvertRatio; } }
        public float _m_fFangYuConvertRatio { get { return m_fFangYuConvertRatio; } }
        public float _m_fShengMingConvertRatio { get { return m_fShengMingConvertRatio; } }
        public float _m_fBaoJiConvertRatio { get { return m_fBaoJiConvertRatio; } }
        public float _m_fRenXingConvertRatio { get { return m_fRenXingConvertRatio; } }
        public float _m_fMingZhongConvertRatio { get { return m_fMingZhongConvertRatio; } }
        public float _m_fShanBiConvertRatio { get { return m_fShanBiConvertRatio; } }
        public float _m_fNuQiConvertRatio { get { return m_fNuQiConvertRatio; } }
        public float _m_fShengMingHuiFuConvertRatio { get { return m_fShengMingHuiFuConvertRatio; } }
        public float _m_fNuQiHuiFuHuiFuConvertRatio { get { return m_fNuQiHuiFuHuiFuConvertRatio; } }
        public long _m_HPRegenerate_a { get { return m_HPRegenerate_a; } }
        public long _m_HPRegenerate_b { get { return m_HPRegenerate_b; } }
        public long _m_RageRegenerate_a { get { return m_RageRegenerate_a; } }
        public long _m_RageRegenerate_b { get { return m_RageRegenerate_b; } }
        public float _m_RageRegenerate_c { get { return m_RageRegenerate_c; } }
        public float _m_RageRegenerate_d { get { return m_RageRegenerate_d; } }
        
        /// <summary>
        /// Exposes the config 2080 interval loaded in ParseLosse; the voice interval below comes
        /// from config 3200.
        /// </summary>
        public float _LTeam_ReqScore_IntervalTime { get { return m_fLTeam_ReqScore_IntervalTime; } }

        public float hurtedVocIntervalTime{ get { return m_hurtedVocIntervalTime; } }
    }
}
