/*
 * Assigns fixed integer codes to game settings, which its own comments describe as times, ratios,
 * limits, costs and IDs. Every member has an explicit number and no two share one. Source order
 * therefore never affects values, and only editing a number changes what a name stands for.
 * Related codes mostly sit in numeric blocks, for example 600 to 611 for the ConvertRatio and
 * friend limit codes.
 */
namespace GameData
{
public enum eGameConfig
{
	ScoreLevel = 11,

	ScoreTime = 12,

	ScoreComb = 13,

	ScoreCombRatio = 14,

	ItemOpenDefine = 16,

	ProfessionIcon = 17,

	BuddyStarLevel = 18,

	/// <summary>
	/// Listed between 18 and 19 although it is 23. Because the value is explicit, its position has
	/// no effect.
	/// </summary>
	BuddySmallStarLevel = 23,

	BuddyStarSpriteName = 19,

	MasterEquipQHTimes = 20,

	GameNoticeShow = 21,

	BuddyMaxStarNumber = 22,


	/// <summary>
	/// From 100 to 112 each rate group keeps one pattern of consecutive codes: MaxRatio, ChangShu,
	/// ShuaiJianRatio. MingZhong adds MingZhongBaseRatio at 109, so ShanBi starts at 110.
	/// </summary>
	BaoJiMaxRatio = 100,

	BaoJiChangShu = 101,

	BaoJiShuaiJianRatio = 102,

	RenXingMaxRatio = 103,

	RenXingChangShu = 104,

	RenXingShuaiJianRatio = 105,



	MingZhongMaxRatio = 106,

	MingZhongChangShu = 107,

	MingZhongShuaiJianRatio = 108,

	MingZhongBaseRatio = 109,



	ShanBiMaxRatio = 110,

	ShanBiChangShu = 111,

	ShanBiShuaiJianRatio = 112,



	DecomposeJewelryTip = 113,
	FloatingCoefficient = 114,

	HPRegenerate_a = 122,

	HPRegenerate_b = 123,



	RageRegenerate_a = 124,

	RageRegenerate_b = 125,

	RageRegenerate_c = 126,

	RageRegenerate_d = 127,



	/// <summary>
	/// BaoJiHurt and BaoJiIgnor each take four codes in the order Base, Max, ChangShu, ShuaiJian.
	/// The Base code is always the Max code minus one, for example 128 and 129.
	/// </summary>
	BaoJiHurtBaseRatio = 128,

	BaoJiHurtMaxRatio = 129,

	BaoJiHurtChangShu = 130,

	BaoJiHurtShuaiJianRatio = 131,



	BaoJiIgnorBaseRatio = 132,

	BaoJiIgnorMaxRatio = 133,

	BaoJiIgnorChangShu = 134,

	BaoJiIgnorShuaiJianRatio = 135,

	MinMingZhong = 136,

	MaxBaoJILV = 137,

	MaxBaoJIDamage = 138,


	DamageFiveDivisor = 140,

	DamageFiveConstant = 141,

	DamageIgnoreFiveDivisor = 142,

	DamageIgnoreFiveConstant = 143,


	/// <summary>
	/// The divisors follow the same stat order as the groups above: BaoJi, RenXing, MingZhong,
	/// ShanBi, BaoJiHurt, BaoJiIgnor.
	/// </summary>
	BaojiDivisor = 160,

	RenXingDivisor = 161,

	MingZhongDivisor = 162,

	ShanBiDivisor = 163,

	BaoJiHurtDivisor = 164,

	BaoJiIgnorDivisor = 165,

	OriginalBaojiLv = 170,
	OriginalMingZhongLv = 171,
	OriginalBaojiHurtLv = 172,


	FiveEleBornNone = 176,

	FiveEleBorn = 177,

	FiveEleBornEqual = 178,

	FiveEleBornBeRestrained = 179,

	MingZhongConstant_1 = 180,

	MingZhongConstant_2 = 181,

	ShanBiConstant_1 = 182,

	DivisionDefendConstant_1 = 183,

	BaoJiConstant_1 = 184,

	BaoJiConstant_2 = 185,

	KangBaoConstant_1 = 186,

	FiveEleAddConstant = 187,

	FiveEleDefConstant = 188,


	DamageRandomLowLimit = 193,

	DamageRandomUpLimit = 194,

	AdditionDamageCoe = 195,

	AdditionSkillDamageCoe = 196,


	VigorRefreshInterval = 197,

	VigorMax = 198,

	VigorTopLimit = 199,



	/// <summary>
	/// The Vigor codes are 197 to 199, but the matching Thew codes are 200, 201 and 203, skipping
	/// 202.
	/// </summary>
	ThewRefreshInterval = 200,

	ThewMax = 201,

	ThewTopLimit = 203,


	FriendThewLimit = 205,


	RecoverSkillPointTime = 208,

	SkillPointCost = 209,

	BuySkillPointNum = 210,

	RecoverSkillPointCount = 212,

	SkillPointNumLimit = 213,

	SkillLimit = 214,

    TriedBuffID = 230,

    SwopCD = 231,

    LeaveHP = 232,

    RageMax = 233,

    RagePointMax = 234,

    FitBodyCost = 235,

    
	BehitAddRage = 236,

    KillAddRage = 237,

	EnergyMax = 238,
	BeHitAddEnergy = 239,
	HitAddEnergy = 240,
	ComboAddEnergy = 241,
	SwopCostEnergy = 242,
	TimeAddEnergy = 243,
	HitAddBlueEnergyMax = 244,

	JiangzhiRate = 245,
	JiangzhiLimit = 246,

    CollectEnergyMax = 249,
    CollectEnergyOnKill = 250,
    /// <summary>
    /// Each Max takes an even code and its Min the next odd one. For example, MoveSpeed_Lv_Max is
    /// 268 and MoveSpeed_Lv_Min is 269.
    /// </summary>
    CollectEnergyVel_Lv_Max = 260,
    CollectEnergyVel_Lv_Min = 261,
    FullEnergyKeepTime_Lv_Max = 262,
    FullEnergyKeepTime_Lv_Min = 263,
    FullEnergyDropVel_Lv_Max = 264,
    FullEnergyDropVel_Lv_Min = 265,
    NotFullEnergyDropVel_Lv_Max = 266,
    NotFullEnergyDropVel_Lv_Min = 267,
    MoveSpeed_Lv_Max = 268,
    MoveSpeed_Lv_Min = 269,
    SkillSpeed_Lv_Max = 270,
    SkillSpeed_Lv_Min = 271,


    SkillRecoverTime = 300,
    SkillRecoverPt = 301,
    SkillPtLimit = 302,



	BraveryPoint_Max = 400,

	BraveryPoint_OneStar = 401,



	Bag_MaxLimit = 505,

	PositionCoefficient = 506,


	GongJiConvertRatio = 600,

	FangYuConvertRatio = 601,

	ShengMingConvertRatio = 602,

	BaoJiConvertRatio = 603,

	RenXingConvertRatio = 604,

	MingZhongConvertRatio = 605,

	ShanBiConvertRatio = 606,

	NuQiConvertRatio = 607,

	ShengMingHuiFuConvertRatio = 608,

	NuQiHuiFuHuiFuConvertRatio = 609,

	FriendNumLimit = 610,

	RecommendNumLimit = 611,

    GC_MELT_EQUIPQAULITY_LV = 703,

	/// <summary>
	/// Listed before 709. The explicit values keep both codes correct.
	/// </summary>
	qhMaterial = 710,

	qhMaxLinkTeamLvRatio = 709,



	/// <summary>
	/// YL and YB lottery codes come in pairs: costs at 1004 to 1007, step times at 1009 and 1010,
	/// and drop bag IDs at 1011 and 1012. YL_Lottery_FreeNum (1008) has no YB partner.
	/// </summary>
	YL_Lottery_Expend = 1004,

	YL_LotteryMore_Expend = 1005,

	YB_Lottery_Expend = 1006,

	YB_LotteryMore_Expend = 1007,

	YL_Lottery_FreeNum = 1008,

	YL_Lottery_StepTime = 1009,

	YB_Lottery_StepTime = 1010,

	YL_Lottery_DropBagID = 1011,

	YB_Lottery_DropBagID = 1012,

	ThewItemID = 1030,

	ThewItemIDSet = 1031,

	//技能修炼 消养参数

	XL_Expend_Material_1 = 1101,
	XL_Expend_Yl_1 = 1102,


	/// <summary>
	/// Each of the five tiers uses two adjacent codes, Material on the odd one and Yl on the even
	/// one. Tier n is therefore at 1099 + 2n and 1100 + 2n, so tier 3 gives 1105 and 1106.
	/// </summary>
	XL_Expend_Material_2 = 1103,
	XL_Expend_Yl_2 = 1104,


	XL_Expend_Material_3 = 1105,
	XL_Expend_Yl_3 = 1106,

	XL_Expend_Material_4 = 1107,
	XL_Expend_Yl_4 = 1108,

	XL_Expend_Material_5 = 1109, 
	XL_Expend_Yl_5 = 1110,


	XL_Expend_ItemId = 1123,

	/// <summary>
	/// Promote ratio n is 1113 + n, so Ratio4 is 1117. XL_Expend_ItemId (1123) is listed above
	/// these codes.
	/// </summary>
	XL_Promote_Ratio1 = 1114,
	XL_Promote_Ratio2 = 1115,
	XL_Promote_Ratio3 = 1116,
	XL_Promote_Ratio4 = 1117,


	XL_LcokParam = 1124,

	BAG_ITEM_LIMIT = 1353,

	Arena_MaxNum = 1357,

	Arena_FightCd = 1358,

	Arena_RewardTime = 1359,

	Arena_RankLockTime = 1360,

	Arena_MaxWarTime = 1361,

	Arena_ResetCost = 1362,

	Arena_CleanCdCost = 1363,


	/// <summary>
	/// Bag k (1 to 4) is 1364 + k.
	/// </summary>
	CopyBag_First = 1365,

	CopyBag_Second = 1366,

	CopyBag_Third = 1367,

	CopyBag_Fourth = 1368,



	Boxing_ProtectTime = 1499,

	Boxing_ActID = 1500,
	MaxBoxingTimes = 1501,

	ComboOverTime = 1502,

	BoxingDeltaClearTime = 1503,

	ParrySuc_GodTime = 1504,

	Parry_LastTime = 1505,

	ParryPerDamage = 1506,

	StandProtectBehitTimes = 1507,

	HitCrackEffectMax = 1650,

	HitCrackSoundMax = 1651,

	ChooseHeroTimeDonw = 1706,

	ReviveCoinAddCost = 1800,

	MaxReviveNum = 1801,

	YBReviveCost = 1802,

	ReviveOtherCoinCost = 1803,

	ReviveGodTime = 1804,

	ReviveWaitTime = 1805,

	ChangeNameMoney = 1806,

	TeamKillScore = 1810,



	FreePKMaxWarTime  = 1861,

	ArenaPKMaxWarTime = 1862,

	SwopRoundCD = 1870,

	SwopProtectCD = 1871,

	GuildPromotionMaxWarTime = 1872,
	GuildPrelimMaxWarTime = 1873,

	FreeSkillProtectTime = 1874,

	//副本pk 战力积分换算系数：参数*战力-副本战斗力;	历史最高参数*战力-副本历史最高战斗力
	BasePkPoint = 1851,
	/// <summary>
	/// These codes, 1852 and 1853, follow BasePkPoint (1851) and are lower than the 1861 to 1874
	/// codes listed above them.
	/// </summary>
	Pk_RatioA = 1852,
	Pk_RationB = 1853,


	//小怪攻击加速
	GroundAttackTime  = 1900,
	GroundAttackNum = 1901,
	JumpDeltaXZRatio = 1911,
	FloatValue = 1921,
	RunDelayTime = 1922,

	//炼化产出玉魄
	jadeGetByMelt = 2001,
	//炼化产出洗炼石
	QHStoneGetByMelt = 2002,
	//洗炼石退还比[0,1]percent
	QHStoneReturnPercent = 2003,
	//洗炼重铸后返还金钱比例
	goldReturnPercent = 2004,
	//洗炼石返还一颗增加3500洗炼率
	JLStoneReturnPercent = 2005,
	//洗炼重铸钻石消耗
	YBConsumeByRecast = 2006, 

	SocialReconData = 2008,

	BattleReconData = 2009,

	PushMapWaitTime = 2010,

	PushMapDeltaX =  2011,

	//宝石镶嵌规则
	StoneInlayRule = 2017,
	StoneInlayMaterial = 2018,
	StoneTipsValue = 2019,

	//战报存储数据生成时间间隔
	ReportData_IntervalTime = 2020,

	HitCombo_IntervalTime = 2030,

	MatchOverTime = 2031,

	LayFreedomTime = 2032,

	UIRageTipsData = 2040,

	StoryCopyData = 2042,

	TaiQingDanJing = 2050,

	InvisiableDeltaTime = 2051,

	InviteSealedBookDuraTime = 2052, //封印之书开启时间

	BasicWeaponIconName = 2053,

	//疾跑状态下，小怪伤害百分比 0.2
	QuickRunMonDamagePer = 2054,
	//疾跑状态下，对boss伤害百分比 0.1
	QuickRunBossDamagePer = 2055,

    //最高元素伤害颜色 自定义颜色
    //颜色ID,持续时间  (自定义配置的颜色ID 对应 A_Color.txt颜色ID,持续时间，单位秒)
    EleDamageColorID = 2056,

    EleDamageDuration = 2057,

    SteadyBeAttackColor = 2058,

    SteadyOutlineConfig = 2059,

    //霸体轮廓 自定义颜色默认值 颜色Red,宽度  (如： "0.7333333#0.044705#0.0495098#1,3.5")
    GodOutlineConfig = 2060,
    //退出战斗计时时间: 30,单位:秒
    ExitCombatTimer = 2061,
    //回血频率:1,单位：秒  比例：0.1
	RecoverRation = 2062,
	FiveEleAttackShieldValue = 2063,
	FiveEleRecoverTimer = 2064,
	DeadSwopHeroDelay = 2065,
	/// <summary>
	/// The three AlphaTwinkleID codes are consecutive, 2068 to 2070.
	/// </summary>
	StandUpAlphaTwinkleID = 2068,
	ParrySucAlphaTwinkleID = 2069,
	BoxingProtectAlphaTwinkleID = 2070,
	ScenarioDialogAutoNextDelayTime = 2075,
	LTeam_ReqScore_IntervalTime = 2080,
	UpJumpHeight = 2085,
    DownJumpHeight = 2086,
    RMBParam = 2088,
    RefreshPayRankBoard = 2089,//每日充值榜刷新间隔时间
    ExplodeAddProtectTime = 2090,
    ExplodeContinueTime = 2091,
    ExplodeMoveRatio = 2092,
    //pvp会战斗力取战斗力的比例，如加点后战斗力40%加点后战斗力50000，则战斗力20000
    PVPConfrontRatio = 2501,
    //pve会战斗力取战斗力的比例，如加点后战斗力40%加点后战斗力50000，则战斗力20000
    PVEConfrontRatio = 2502,
    //pvp会战斗力上限
    PVPConfrontRatioMax = 2503,
    //pvp会战斗力下限
    PVPConfrontRatioMin = 2504,
    //pve会战斗力上限
    PVEConfrontRatioMax = 2505,
    //pve会战斗力下限
    PVEConfrontRatioMin = 2506,
    //强制同步的最小值
    ForceSyncMagnitude = 3001,
    ForceSyncWaitTime = 3002,
    //受击音效时间间隔
    HurtedVocIntervalTime = 3200,

    //MOBA模式配置
    MobaGrade = 3300,
    MobaMaxFightTime = 3301,
    MobaReviveData = 3302,

    //天梯
    TSportsMaxSelectBuddy = 3310,

    //自由PK
    FreeFightMaxWatchNum = 3320,
    FreeFightRoomCityID = 3321,
    FreeFightAutoRefreshCd = 3322,
    FreeFightClickRefreshCd = 3323,
    //配置的副本关卡ID，是必须副本都通关了才能进自由pk的房间
    FreeFightRoomCopyId = 3324,

    FreeFightScoreAutoBackTime = 3325,

    //保证掉血的概率
    DefinitelyHurtRate = 3400,

    //pvp下保证血量的职业ID
    HpProtectPvpCharactor = 3500,

    //观察者行动周期 s
    WatcherActingCd = 3510,

    //0-10000
    //观察者行动概率
    WatcherActingPercent = 3511,

    //玩家光标刷新时间s
    PlayerCursorRefreshTime = 3550,

    PlayerCursorShowTime = 3551,

    //玩家技能类型 0普通伤害，1卡片伤害，2辅助伤害
    BaseSkillType = 3560,

    MiddleSkillType = 3561,

    AdvanceSkillType = 3562,

    //经验福利配置，指副本掉落的经验的比例
    ExpLevelDropRatio = 3570,
    ExpLevelDropPrice = 3571,

    HelpReviveTip = 3580,
    /// <summary>
    /// These swop codes are distinct from SwopCD (231), SwopRoundCD (1870) and SwopProtectCD
    /// (1871), so each of these swop settings keeps its own code.
    /// </summary>
    CommonSwopCDTime = 3581,
    SwopTriedCDTime = 3582,
}

}
