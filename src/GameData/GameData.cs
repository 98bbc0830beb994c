using System;
using System.Runtime.CompilerServices;

namespace GameData
{
#if VEHICLETYPE_OLD // eVehicleType is built from VehicleTplData.cs, beside its only user; this is an older copy.
	/// <summary>
	/// Members rely on implicit numbering from 0, so inserting a member shifts every later value.
	/// </summary>
	public enum eVehicleType
	{
		None,
		Effect,
		Model
	}
#endif
	public enum eSkillType
	{
		None,
		Active,
		Passive,
		Gift,
		Charge,
		explorBig
	}
	public enum eSkillTriggerObjType
	{
		None,
		Summon,
		Missile,
		Self
	}
	public enum eSkillTriggerEventType
	{
		None,
		Disappear,
		Die,
		Skill
	}
	public enum eMissileEvent
	{
		None,
		HitLaunch,
		FindTargetLaunch,
		HitGround
	}
	public enum eSkillToMissileEvent
	{
		None,
		OnSprintFinish
	}
	public enum eNationResType
	{
		language,
		audio
	}
	public enum eRoleMat
	{
		Body,
		Metal,
		Stone,
		Wood,
		Count
	}
	public enum eSettlementShowType
	{
		None,
		OfflinePK,
		RankingMatch,
		AccumulateScoreMatch,
		GuildMatch,
		FriendMatch,
		Fairyland,
		StruggleCopy,
		TreasureCopy,
		ProtectMonk,
		LevelTeamCopy,
		GuildPvmCopy,
		RunningHeroCopy
	}
	/// <summary>
	/// PlayEffect is 1 and CloseAnim is fixed at 10, so values 2 to 9 are unassigned and a new
	/// member placed after PlayEffect takes 2.
	/// </summary>
	public enum eSceneAnimType
	{
		None,
		PlayEffect,
		/// <summary>
		/// Any member added after CloseAnim continues from 11.
		/// </summary>
		CloseAnim = 10
	}
	/// <summary>
	/// Numbering starts at 1, so default(eTimeFormat), which is 0, matches no member and can be
	/// used to detect an unset format.
	/// </summary>
	public enum eTimeFormat
	{
		/// <summary>
		/// The remaining members follow implicitly, which makes HH_Lan equal to 10.
		/// </summary>
		YYYY_MM_DD_HH_MM_SS = 1,
		YYYY_MM_DD,
		HH_MM_SS,
		HH_MM,
		MM_SS,
		MM_SS_LAN,
		HH_MM_Lan,
		DD_HH_Lan,
		MM_Lan,
		HH_Lan
	}
	/// <summary>
	/// Starts at 1, so a zero-initialised field holds no valid swap type. EST_Dead is 2.
	/// </summary>
	public enum eSwapType
	{
		EST_Nromal = 1,
		EST_Dead
	}
	/// <summary>
	/// Members are numbered implicitly from None = 0, so inserting or reordering one changes the
	/// values of every later sync kind.
	/// </summary>
	public enum eSyncType
	{
		None,
		SwitchState,
		SwitchBeAttackState,
		ClientEvent,
		NormalAttackKey,
		InputKey,
		DirInputKey,
		SkillKey,
		FindPath,
		KeepIdle,
		KeepMove,
		Render,
		Enable,
		ChangeWeapon,
		BossDead_Trigger_EnemyBreak,
		ForceSync,
		StageChange_EntityAlphaEffect
	}
	/// <summary>
	/// Count equals the number of real members (10) and is only correct while new targets are
	/// inserted before it.
	/// </summary>
	public enum eTargetType
	{
		None,
		Enemy,
		FightTeam,
		AllButSelf,
		AllAndSelf,
		Friend,
		Self,
		AttackTarget,
		AttackMeTarget,
		SameCamp,
		Count
	}
	/// <summary>
	/// The byte underlying type keeps each stored value to one byte. Values above 255 do not
	/// compile.
	/// </summary>
	public enum eTimeOverResult : byte
	{
		ETIMEOVER_Destroy,
		ETIMEOVER_Bomb
	}
	/// <summary>
	/// Also byte-sized. Through is 0 and the bomb result is 1.
	/// </summary>
	public enum ePitHitResult : byte
	{
		EHITR_Through,
		EPHR_Bomb
	}
	public enum eNoTargetHandleType
	{
		ENOTARGET_Destory,
		ENOTARGET_Moving,
		ENOTARGET_Stay,
		ENOTARGET_FindTarget
	}
	/// <summary>
	/// EUS_Count is 4 and can size per-state arrays indexed by the members before it.
	/// </summary>
	public enum eUseState
	{
		EUS_IdleUse,
		EUS_WalkUse,
		EUS_RunUse,
		EUS_JumpUse,
		EUS_Count
	}
	public enum eUseType
	{
		UseInAll,
		UseInCity,
		UseInBattle
	}
	public enum eUseEnvir
	{
		none,
		city,
		battle,
		login,
		role,
		noenv
	}
	/// <summary>
	/// ESC_Invaild is -1 and cannot be used as an array index. ESC_Class0 to ESC_Class10 take 0 to
	/// 10, so ESC_Count is 11.
	/// </summary>
	public enum eSkillClass
	{
		ESC_Invaild = -1,
		ESC_Class0,
		ESC_Class1,
		ESC_Class2,
		ESC_Class3,
		ESC_Class4,
		ESC_Class5,
		ESC_Class6,
		ESC_Class7,
		ESC_Class8,
		ESC_Class9,
		ESC_Class10,
		ESC_Count
	}
	/// <summary>
	/// ESK_Invaild is -1 and ESK_Normal is 0. The implicit run ends at ESK_DefendAttackSkill = 22.
	/// </summary>
	public enum eSkillKind
	{
		ESK_Invaild = -1,
		ESK_Normal,
		ESK_Skill,
		ESK_UniqueSkill,
		ESK_JumpAttack,
		ESK_POSE,
		ESK_FitBodySkill,
		ESK_ShockAttack,
		ESK_ItemSkill,
		ESK_FastMove,
		ESK_FastMoveSecondStage,
		ESK_Explode,
		ESK_PreJumpAttack,
		ESK_Explode_UniqueSkill,
		ESK_GroundAttack,
		ESK_SealedBook,
		ESK_ShrinkSkill,
		ESK_UniteSkill,
		ESK_UniteSkillSub,
		ESK_UniteSkillCommon,
		ESK_UniteSkillCommonSub,
		ESK_StorageSkill,
		ESK_DefendSkill,
		ESK_DefendAttackSkill,
		/// <summary>
		/// Explicit values leave 23 to 29 unassigned. New implicit members before this line must
		/// stay below 30 so they do not collide with it.
		/// </summary>
		ESK_Attack_Normal = 30,
		ESK_Jump_Skill = 31,
		/// <summary>
		/// ESK_Count follows ESK_Jump_Skill and is 32, not the member count. A table sized by it
		/// has unused slots for 23 to 29.
		/// </summary>
		ESK_Count
	}
	public enum eSkillDamageType
	{
		small,
		normal,
		big,
		magicItem
	}
	/// <summary>
	/// none is -1, hit is 0, and count ends at 11, the number of trigger kinds excluding none.
	/// </summary>
	public enum eTrigerType
	{
		none = -1,
		hit,
		norhit,
		behit,
		benorhit,
		usenoratt,
		useskillatt,
		swop,
		killother,
		bekill,
		critical,
		beDamage,
		count
	}
	/// <summary>
	/// none is -1, so the first real source, Skill_Ability, is 0.
	/// </summary>
	public enum eSrcPath
	{
		none = -1,
		Skill_Ability,
		PassiveSkill_Ability,
		Equip_Ability,
		CopyItem_Ability,
		StandUp_Ability,
		Explode_Ability,
		BerSerk_Ability,
		Buf_Ability,
		SkillUse_Aura,
		Action_Aura,
		Buf_Aura,
		Ability_Buf,
		Aura_Buf,
		Tired_Buf,
		Swop_Ability,
		Missile_Aura,
		Damage_Ability,
		beKill_Ability,
		Kill_Ability
	}
	/// <summary>
	/// Byte-sized, with values 0 to 8.
	/// </summary>
	public enum eTraceLockType : byte
	{
		Enemy_Default,
		Enemy_Hero,
		Enemy_Boss,
		Enemy_LittleBoss,
		Enemy_LittleMonster,
		Self_Hero,
		Assign_Target,
		Record_Player,
		Self_MySelf
	}
	/// <summary>
	/// Byte-sized, with values 0 to 10.
	/// </summary>
	public enum eTraceType : byte
	{
		None,
		Near,
		Far,
		Assign,
		Pos,
		Missile,
		LockYNoTrace,
		HpLess,
		Random,
		LockYNoTrace_AccecptInput,
		Target
	}
	/// <summary>
	/// Starts at 1, so 0 means no recorded input. RIT_STOP is 15.
	/// </summary>
	public enum eRecordInputType
	{
		RIT_Skill1 = 1,
		RIT_Skill2,
		RIT_Skill3,
		RIT_Skill4,
		RIT_UNIQUESKILL,
		RIT_JUMP,
		RIT_SPRINT,
		RIT_EXPLODE,
		RIT_SWOP1,
		RIT_SWOP2,
		RIT_ITEM1,
		RIT_ITEM2,
		RIT_ITEM3,
		RIT_TUOGUAN,
		RIT_STOP
	}
	public enum eTimeShowType
	{
		Toggle,
		Panel
	}
	public enum eNamePosInfoType
	{
		None,
		Moba,
		Team,
		Offline,
		PVP
	}
	public enum eSDKModuleType
	{
		None,
		GCloudVoice
	}
	public enum eSDKSysType
	{
		Voice
	}
	public enum eSDKCommand
	{
		Close,
		Open,
		Dispose
	}
	/// <summary>
	/// entity is typed as object, so callers must cast it back to the concrete type they stored.
	/// </summary>
	public struct sNpcTalkParam
	{
		public object entity;
		public string strDia;
		public float fLastTime;
		public float fHeight;
	}
	/// <summary>
	/// Every identifier has an explicit value, so declaration order carries no meaning and members
	/// are not sorted. Some examples: 1110 sits before 1105, 2703 before 2701, and 1706 among the
	/// 7000s. Changing a value changes which parameter is looked up. Reordering lines is harmless.
	/// </summary>
	public enum eMiscParamID
	{
		VIP_First_Reward = 1001,
		VIP_MonthCard_Reward = 1002,
		ASYNCPK_RefreshTime = 1101,
		ASYNCPK_RefreshPlayerTime = 1102,
		ASYNCPK_DefendCheat = 1103,
		/// <summary>
		/// Valued 1110, which lies outside its neighbours 1103 and 1105.
		/// </summary>
		Battle_Auto_TimeDown = 1110,
		OFFLINEPK_REWARD_TIME = 1105,
		OFFLINEPK_LOCK_TIME = 1106,
		EliteCopyMaxWipeoutTimes = 1300,
		NormalCopyMaxWipeoutTimes = 1301,
		NotVipNormalCopySingleWipeoutLevelLimit = 1302,
		NotVipNormalCopyMultiWipeoutLevelLimit = 1303,
		NormalCopyMultiWipeoutVIPLevelLimit = 1304,
		NotVIPEliteCopySingleWipeoutLevelLimit = 1305,
		NotVIPEliteCopyMultiWipeoutLevelLimit = 1306,
		NormalCopySingleWipeoutVIPLimit = 1307,
		EliteCopySingleWipeoutVIPLimit = 1308,
		EliteCopyFiveWipeoutVIPLimit = 1309,
		NotVipNightmareCopySingleWipeoutLevelLimit = 1310,
		NightmareDayChallengeTimes = 1316,
		GameOverNextCopyAutoBackTime = 1317,
		COPY_HARD_NONE_VIP_WIPEOUT_ONE_LEVEL = 1318,
		COPY_HARD_VIP_WIPEOUT_ONE_LIMIT_LEVEL = 1319,
		COPY_HARD_NONE_VIP_WIPEOUT_MULTI_LEVEL = 1320,
		COPY_HARD_VIP_WIPEOUT_MULTI_LEVEL = 1321,
		ChallengeWipeoutCost = 1502,
		JewelryForge = 1601,
		BuddyTaskCountDaily = 1701,
		BuddyTaskGetCount = 1702,
		BuddyTaskFreshCount = 1703,
		BuddyTaskFreshTime = 1704,
		BuddyTaskFreshYb = 1705,
		SeasonFinishDays = 1804,
		ContinueWinCount = 1814,
		TalentResetCost = 1820,
		KOF_OPENTIME = 1901,
		KOF_WinAddScore = 1902,
		KOF_SECTIONLIMIT = 1905,
		KOF_GAMENOTICE_DELTATIME = 1906,
		OpenServerFund_BuyCost = 2001,
		OpenServerFund_VIPLimit = 2002,
		CreateRoleUISceneId = 2050,
		CreateRoleHeroIds = 2051,
		FightReadyUISceneId = 2052,
		HeroLayoutUISceneId = 2053,
		MasterInit_Property = 2101,
		RefineSoul_DayFreeTimes = 2201,
		OneKeyRefineSoulTimes = 2202,
		FightSoulOneKeyRouse = 2203,
		FightSoulOneKeyRouseShow = 2204,
		FightSoulVIPLimiteShow = 2205,
		FightSoulVIPLimiteUse = 2206,
		HappyTicketsExchangeYB = 2404,
		AddPointWithOneDraw = 2405,
		ReqTurnplateRankTiming = 2406,
		GuildApplyLimit = 2601,
		GuildHandleLimit = 2602,
		CreateGuild_BuyCost = 2603,
		CreateGuild_VIPLimit = 2604,
		QuitGuildPunishTime = 2605,
		GuildDelagateCost = 2606,
		GuildAnnounceLength = 2607,
		GuildLogLenth = 2608,
		GuildDayContributeLimit = 2609,
		GuildDayDiscussLimit = 2610,
		/// <summary>
		/// 2685 is out of sequence with the 26xx guild entries around it.
		/// </summary>
		GuildDayExtraDiscussCount = 2685,
		GuildCopyOpenTime = 2611,
		GuildCopyTimesRecoverTime = 2612,
		GuildCopyTimesLimit = 2614,
		GuildCopyAttributeAddtion = 2621,
		GuildPrelimPkTimesLimit = 2654,
		GuildPrelimOpenTimeLimit = 2655,
		GuildPrelimOpenWeekLimit = 2656,
		GuildPrelimMatchTimeLimit = 2657,
		GuildPrelimPreviewEndWeekLimit = 2658,
		GuildPrelimPreviewEndTimeLimit = 2659,
		GuildPrelimNeedGuildLevelLimit = 2660,
		GuildPromotion_OpenWeekLimit = 2670,
		GuildPromotion_Eight_OpenTimeLimit = 2671,
		GuildPromotion_Eight_MatchTimeLimit = 2672,
		GuildPromotion_Four_OpenTimeLimit = 2673,
		GuildPromotion_Four_MatchTimeLimit = 2674,
		GuildPromotion_Final_OpenTimeLimit = 2675,
		GuildPromotion_Final_MatchTimeLimit = 2676,
		GuildPromotion_PreviewEndWeekLimit = 2678,
		GuildPromotion_PreviewEndTimeLimit = 2679,
		/// <summary>
		/// 2703, declared ahead of 2701 and 2702.
		/// </summary>
		FIGHTSOUL_CONSUME = 2703,
		Normal_One_ItemConsume = 2701,
		Normal_Ten_ItemConsume = 2702,
		Timelimit_One_ItemConsume = 2706,
		Timelimit_Ten_ItemConsume = 2707,
		Friend_One_ItemConsume = 2708,
		Friend_Ten_ItemConsume = 2709,
		Normal_One_PriceConsume = 2710,
		Normal_Ten_PriceConsume = 2711,
		HighAddScore = 2720,
		TimelimitAddScore = 2721,
		HighFreeInterval = 2722,
		TimelimitFreeInterval = 2723,
		NormalFreeInterval = 2712,
		NormalFreeTimesDay = 2713,
		Normal_One_ShowVideo = 2730,
		Normal_Ten_ShowVideo = 2731,
		Friend_One_ShowVideo = 2732,
		Friend_Ten_ShowVideo = 2733,
		High_Ten_ShowVideo = 2734,
		High_One_ShowVideo = 2735,
		Timelimit_One_ShowVideo = 2736,
		Timelimit_Ten_ShowVideo = 2737,
		RecruitVideoAsset = 2738,
		LoginVideoAsset = 2790,
		CreateRoleVideoAsset = 2791,
		CreateRoleVideoSwitch = 2792,
		NewBieVideoAsset = 2793,
		NewBieVideoSwitch = 2794,
		NewBieCopySwitch = 2795,
		NewBieCopyIdAndStageId = 2796,
		BUDDYTASK_REFRESH_COUNT = 2801,
		FORGE_REFRESH_COUNT = 2803,
		High_Day_Max_Count = 2804,
		FIGHTSOUL_REFRESH_COUNT = 2805,
		Timelimit_Day_Max_Count = 2807,
		EquipAddStarPropAndExp = 2901,
		EquipAddStarLimitVIPLevel = 2902,
		Recycle_ResetBuddyCost = 3001,
		Recycle_ResetJewelry = 3002,
		Recycle_ResetWing = 3004,
		Recycle_RestCopyItem = 3005,
		AssistanceConsume = 3100,
		AssistanceRate = 3101,
		AssistBuddyQ = 3102,
		JumpDownDelayTime = 3300,
		SlinkDelayTime = 3301,
		CityRunX = 3400,
		CityRunZ = 3401,
		CityWalkX = 3402,
		CityWalkZ = 3403,
		AppStoreGradeLimitLevel = 4201,
		AppStoreGradeReward = 4202,
		AppStoreProductID = 4203,
		MultiChannelPayLevelLimit = 4204,
		Recycle_CommonPrecent = 4400,
		WingStarRecyclePrecent = 4404,
		WingImproveRecyclePrecent = 4405,
		LevelTeam_OneKeySweptMaxBattle = 4500,
		LevelTeam_OneKeySweptPlayerLvLimit = 4501,
		LevelTeam_OneKeySweptVIPLvLimit = 4502,
		LevelTeam_OneKeySweptShowVIPLvLimit = 4503,
		LevelTeam_StageChangeCountDown = 4504,
		LevelTeam_MaxBattleTimes = 4505,
		RunningHero_SweptPlayerLvLimit = 4600,
		RunningHero_SweptVIPLvLimit = 4601,
		RunningHero_SweptShowBtnLimit = 4602,
		RunningHero_SweptShowPlayerLvLimit = 4603,
		PhoneReward = 4800,
		ShareWeekReward = 4801,
		SecretAreaReviveCostTime = 5104,
		SecretAreaReviveCd = 5105,
		SecretAreaKeyRepairCD = 5107,
		SecretAreaKeyRepairConsumePerHour = 5108,
		SecretAreaAllCopyRewardShow = 5109,
		SecretAreaAllCopyAtlasName = 5110,
		SecretAreaAllCopySpriteName = 5111,
		SecretAreaRewardTimes = 5116,
		SecretAreaRefreshTime = 5117,
		SecretArcadeCopyIDList = 5118,
		RefuseInviteWaitTimes = 6001,
		InviteAutoRefuseTimes = 6002,
		TSportsRewardMaxRank = 6104,
		FreeFight1v1StartTime = 6131,
		FreeFight2v2StartTime = 6132,
		FiveTrialChallengeTimes = 6400,
		EHeroFarmHelpOthersNumber = 6420,
		EHeroFarmBeHelpedNumber = 6421,
		EHeroFarmHelpRewardPercent = 6422,
		EHeroFarmBeHelpedRewardPercent = 6423,
		EHeroFarmUpdateInterval = 6425,
		UnReceivedPingFillValue = 7003,
		/// <summary>
		/// 1706 belongs numerically to the 17xx block, even though it is declared here.
		/// </summary>
		StarMaxLevel = 1706,
		OverPingVlauePunish = 7004,
		PingSocialGapTime = 7005,
		PingBattleGapTime = 7006,
		NetworkIsPoorValue = 7008,
		FourHourCost = 7401,
		EightHourCost = 7402,
		TwelveHourCost = 7403,
		SingleStarAddRatio = 7404,
		InviteBindCloseLv = 8001,
		InviteBindReward = 8002,
		ExpCopyMaxRound = 8050,
		SeasonActivityFirstTreasureCost = 8101,
		SeasonActivitySecondTreasureCost = 8102,
		SeasonActivityTreasureBuyConditionVipLv = 8104,
		SeasonActivityTreasureDiscount = 8105,
		BlackListLimit = 8131,
		GuildChangeNameCost = 8151,
		GodWeaponIconList = 8201,
		GodWeaponSelectIconList = 8202,
		GodWeaponHigAttr = 8203,
		GodWeaponIconBgList = 8204,
		DrawCardPreviewChangeInterval = 9000,
		JoystickRunRadius = 9001,
		WaitSecondsHideRewardTips = 9010,
		BattleStartingCollectEnergy = 9019,
		Skill_Escape_BeHit = 9020,
		Skill_Escape_Acitve = 9021,
		ShrinkAddEnergy = 9022,
		ShrinkCreateSpeed = 9023,
		ShrinkFadeTime = 9024,
		ShrinkShadowColor = 9025,
		SwitchHeroAddEnergy = 9026,
		MultipleAttackData = 9027,
		SwitchHeroAddBlueEnergy = 9028,
		ExploreRenderData = 9029,
		SteadyShieldRenderData = 9030,
		SteadyShieldBehitEffectLevel = 9031,
		SteadyShieldBreakSlow = 9032,
		SteadyShieldBreakAddEnergy = 9033,
		SteadyShieldBeAttackEffect = 9034,
		ComboImageColorStage = 9035,
		ComboStageReward = 9036,
		ComboStageRewardOver100 = 9037,
		SkillStageBeAttackEffect = 9038,
		SkillStageBreakEffect = 9039,
		HitSteadyShieldStuck = 9040,
		MinimumCPUFrequencyRequired_HighFrameRate = 10000,
		ImmCatchUp_ApplicationFrameRate = 10001,
		EnablePreview = 10100,
		LocalVideoStoreCapacityLimit = 10200,
		LocalVideoStoreTimeLimit = 10201,
		LocalVideoFastfowardScaleLimit = 10202,
		VideoPlayBack_MinimumVersionRequired = 10203,
		UploadVideoUIInputCharacterLimit = 10204,
		AutoRecordLoadVideo = 10205,
		DefaultAllowObservers = 10206,
		DefaultAllowObChat = 10207,
		BuyCommodityDelayTime = 10301,
		InputAngelDirectional = 10600,
		FiveElementsAddAttr = 10601,
		UIBaseSafeArea = 10602,
		TodayAccRefineTimes = 12101,
		TodayAccCastTimes = 12102,
		DemonBagMaxNum = 12111,
		MonthCardMaxTimes = 12121,
		MonthCardNormalConfig = 12150,
		MonthCardHighConfig = 12151,
		DEL_ACCOUNT_WAIT_TIME = 12200,
		PLAYER_MAX_LEVEL = 12210,
		BloodParam_BossAniTime = 12220,
		BloodParam_MonsterAniTime = 12221,
		BloodParam_BossAniNum = 12222,
		BloodParam_MonsterAniNum = 12223,
		BloodParam_MonsterAniResetTime = 12224,
		BloodParam_MonsterShowTime = 12225,
		BloodParam_MonsterDeadTime = 12226,
		GoGoOneCycle_ShowTime = 12230,
		GoGoOneCycle_HideTime = 12231,
		BossDefaultKilledScore = 12235,
		EliteDefaultKilledScore = 12236,
		MonsterDefaultKilledScore = 12237,
		PlayerBloodVolumeScore = 12238,
		RemainTimeScore = 12239,
		MagicWeaponExpPrice = 12300,
		AbyssMaxRewardCount = 12400,
		CollectionMaxCD = 12402,
		HeroLevelUpConsumeItem = 12700,
		HeroLevelUpExpToMoney = 12701,
		LevelExpCountLimit = 12801,
		MainCopyDifficultyCorrespondence = 12600,
		ReviveTeamMateNeedTime = 12900,
		ReviveTeamMateWaitTime = 12901,
		ReviveTeamMateAllTimes = 12902,
		/// <summary>
		/// The only identifier carrying an m_ prefix. Lookups must use this exact name.
		/// </summary>
		m_MultiplayerModeCostManaModify = 12903,
		CombatPressHeroHitMonster = 12911,
		ComBatPressMonsterHitHero = 12912,
		WorldBossWeekList = 14000,
		WorldBossOpenTime = 14001,
		WorldBossRankRewardTime = 14002,
		HeroesWarMatrixCost = 16003,
		HeroesWarMatrixCD = 16004,
		GuildCountAttrAddtion = 16010,
		// The names MiscData reads by; most are other names of the IDs above.
		AppStoreGrade = AppStoreGradeReward,
		AppStoreGradeLimit = AppStoreGradeLimitLevel,
		AppStoreProductId = AppStoreProductID,
		ArcadeCopyList = SecretArcadeCopyIDList,
		AssistanceQ = AssistBuddyQ,
		AsyncPk_Reflash_CD = ASYNCPK_RefreshTime,
		Battle_Auto_Reward_frameCount = Battle_Auto_TimeDown,
		BattleSendPingGapTime = PingBattleGapTime,
		BuddyLevelUpConsumeItem = HeroLevelUpConsumeItem,
		BuddyTaskDailyCount = BuddyTaskCountDaily,
		BuddyTaskFreshYB = BuddyTaskFreshYb,
		BuddyTaskRefreshCount = BUDDYTASK_REFRESH_COUNT,
		Buycommoditydelaytimes = BuyCommodityDelayTime,
		CastSoulTodayMaxTimes = TodayAccCastTimes,
		CommonDrawCardConsume = Normal_One_ItemConsume,
		CommonDrawCardFreeInterval = NormalFreeInterval,
		CommonDrawCardFreeTimes = NormalFreeTimesDay,
		CommonDrawCardPrice = Normal_One_PriceConsume,
		CommonDrawMultiCardConsume = Normal_Ten_ItemConsume,
		CommonDrawMultiCardPrice = Normal_Ten_PriceConsume,
		ConsumeFightSoul = FIGHTSOUL_CONSUME,
		createGuild_BuyCost = CreateGuild_BuyCost,
		createGuild_VIPLimit = CreateGuild_VIPLimit,
		createRoleHeroIds = CreateRoleHeroIds,
		createRoleUISceneId = CreateRoleUISceneId,
		DemonBagMaxNumber = DemonBagMaxNum,
		EquipAddStarVIPLimit = EquipAddStarLimitVIPLevel,
		EquipForceProp = EquipAddStarPropAndExp,
		fightReadyUISceneId = FightReadyUISceneId,
		FightSoulRefreshCount = FIGHTSOUL_REFRESH_COUNT,
		ForgeRefreshCount = FORGE_REFRESH_COUNT,
		Freefight1v1 = FreeFight1v1StartTime,
		Freefight2v2 = FreeFight2v2StartTime,
		guildAnnounceLength = GuildAnnounceLength,
		guildApplyCount = GuildApplyLimit,
		guildChangeNameCost = GuildChangeNameCost,
		guildCopyOpenTime = GuildCopyOpenTime,
		guildCopyTimesLimit = GuildCopyTimesLimit,
		guildCopyTimesRecoverTime = GuildCopyTimesRecoverTime,
		guildDayContributeLimit = GuildDayContributeLimit,
		guildDayDiscussLimit = GuildDayDiscussLimit,
		guildDayExtraDiscussCount = GuildDayExtraDiscussCount,
		guildHandleCount = GuildHandleLimit,
		guildPrelim_NeedGuildLevel = GuildPrelimNeedGuildLevelLimit,
		guildPrelim_PreviewEndTime = GuildPrelimPreviewEndTimeLimit,
		guildPrelim_PreviewEndWeekLimit = GuildPrelimPreviewEndWeekLimit,
		guildPrelimMatchOpenTime = GuildPrelimMatchTimeLimit,
		guildPrelimOpenTime = GuildPrelimOpenTimeLimit,
		guildPrelimOpenWeekLimit = GuildPrelimOpenWeekLimit,
		guildPrelimPkTimesLimit = GuildPrelimPkTimesLimit,
		guildPromotion_Eight_MatchOpenTime = GuildPromotion_Eight_MatchTimeLimit,
		guildPromotion_Eight_OpenTimeLimit = GuildPromotion_Eight_OpenTimeLimit,
		guildPromotion_Final_MatchOpenTime = GuildPromotion_Final_MatchTimeLimit,
		guildPromotion_Final_OpenTimeLimit = GuildPromotion_Final_OpenTimeLimit,
		guildPromotion_Four_MatchOpenTime = GuildPromotion_Four_MatchTimeLimit,
		guildPromotion_Four_OpenTimeLimit = GuildPromotion_Four_OpenTimeLimit,
		guildPromotion_OpenWeekLimit = GuildPromotion_OpenWeekLimit,
		guildPromotion_PreviewEndTime = GuildPromotion_PreviewEndTimeLimit,
		guildPromotion_PreviewEndWeekLimit = GuildPromotion_PreviewEndWeekLimit,
		HeroesWarMatrixCountDown = HeroesWarMatrixCD,
		HeroFarmBeHelpedNumber = EHeroFarmBeHelpedNumber,
		HeroFarmBeHelpedRewardTime = EHeroFarmBeHelpedRewardPercent,
		HeroFarmHelpNumber = EHeroFarmHelpOthersNumber,
		HeroFarmHelpRewardTime = EHeroFarmHelpRewardPercent,
		HeroFarmUpdateInterval = EHeroFarmUpdateInterval,
		heroLayoutUISceneId = HeroLayoutUISceneId,
		HighestDrawCardFreeInterval = HighFreeInterval,
		HighMaxDayCount = High_Day_Max_Count,
		ImmCatchUpApplicationFrameRate = ImmCatchUp_ApplicationFrameRate,
		InitMasterProperty = MasterInit_Property,
		InviteInviteReward = InviteBindReward,
		KOF_GameNoticeTime = KOF_GAMENOTICE_DELTATIME,
		KOF_OpenTimeAndEndTime = KOF_OPENTIME,
		KofSectionLimit = KOF_SECTIONLIMIT,
		LimitMaxDayCount = Timelimit_Day_Max_Count,
		MasterEightHourCost = EightHourCost,
		MasterFourHourCost = FourHourCost,
		MasterTwelveHourCost = TwelveHourCost,
		MaxVideoFastforwardScaleLimit = LocalVideoFastfowardScaleLimit,
		MaxVideoStoreCapacityLimit = LocalVideoStoreCapacityLimit,
		MaxVideoStoreTimeLimit = LocalVideoStoreTimeLimit,
		mExploreRenderData = ExploreRenderData,
		MinimumCPUFrequencyRequired = MinimumCPUFrequencyRequired_HighFrameRate,
		mSteadyShieldRenderData = SteadyShieldRenderData,
		MultiChannelLimitLevel = MultiChannelPayLevelLimit,
		MultiplayerModeCostManaModify = m_MultiplayerModeCostManaModify,
		MyNetWorkPoorValue = NetworkIsPoorValue,
		nAsyncPk_DefendCheat = ASYNCPK_DefendCheat,
		NightmareChallengeTimes = NightmareDayChallengeTimes,
		NotVIPNightmareCopySingleWipeoutLevelLimit = NotVipNightmareCopySingleWipeoutLevelLimit,
		OfflinePK_Reward_Time = OFFLINEPK_REWARD_TIME,
		openserver_BuyCost = OpenServerFund_BuyCost,
		openserver_VIPLimit = OpenServerFund_VIPLimit,
		OverPingValuePunish = OverPingVlauePunish,
		PlayerMaxLevel = PLAYER_MAX_LEVEL,
		PVPRankRewardMaxNum = TSportsRewardMaxRank,
		Recycle_ResetCopyItemCost = Recycle_RestCopyItem,
		Recycle_ResetJewelryCost = Recycle_ResetJewelry,
		Recycle_ResetWingCostType = Recycle_ResetWing,
		RecyclePrecent = Recycle_CommonPrecent,
		RefineSoulMonthCardMaxTimes = MonthCardMaxTimes,
		RefineSoulOneKeyTimes = OneKeyRefineSoulTimes,
		RefineSoulTodayMaxTimes = TodayAccRefineTimes,
		ReviveTeamMateNeedBlue = ReviveTeamMateNeedTime,
		ReviveTeamMateWaitTayime = ReviveTeamMateWaitTime,
		seasonFinishDays = SeasonFinishDays,
		SecretArea_AllCopyAtlasName = SecretAreaAllCopyAtlasName,
		SecretArea_AllCopySpriteName = SecretAreaAllCopySpriteName,
		SecretArea_KeyRepairCD = SecretAreaKeyRepairCD,
		SecretArea_KeyRepairConsumePerHour = SecretAreaKeyRepairConsumePerHour,
		SecretArea_ReviveCD = SecretAreaReviveCd,
		SecretArea_ReviveCostTime = SecretAreaReviveCostTime,
		SendPingGapTime = PingSocialGapTime,
		ShareMsg = ShareWeekReward,
		SingleStarToStarRatio = SingleStarAddRatio,
		Skill_Escape_Active = Skill_Escape_Acitve,
		Skill_ShrinkAddEnergy = ShrinkAddEnergy,
		Skill_ShrinkCreateSpeed = ShrinkCreateSpeed,
		Skill_ShrinkFadeTime = ShrinkFadeTime,
		Skill_ShrinkShadowColor = ShrinkShadowColor,
		SteadyShieldBrokenAddEnergy = SteadyShieldBreakAddEnergy,
		SwitchHeroAddBlue = SwitchHeroAddBlueEnergy,
		TimeLimit_One_ShowVideo = Timelimit_One_ShowVideo,
		TimeLimit_Ten_ShowVideo = Timelimit_Ten_ShowVideo,
		TimeLimitDrawCardConsume = Timelimit_One_ItemConsume,
		TimeLimitDrawCardFreeInterval = TimelimitFreeInterval,
		TimeLimitDrawMultiCardConsume = Timelimit_Ten_ItemConsume,
		UnreceivedPingFillValue = UnReceivedPingFillValue,
		uploadVideoUIInputCharacterLimit = UploadVideoUIInputCharacterLimit,
		VersionRequired = VideoPlayBack_MinimumVersionRequired,
		VideoAssets = RecruitVideoAsset,
		waitSecondsHideRewardTips = WaitSecondsHideRewardTips,
		// IDs MiscData reads that none of the above holds; their values are placeholders, not known ones.
		AlterdCopyRefreshTime = 20001,
		AlterdCopyRewardTimes = 20002,
		FiveTrial = 20003,
		SkillStageBeBreakOutline = 20004,
		CommonForceDrawCardConsume = 20005,
		CommonForceDrawMultiCardConsume = 20006,
		GuildBossAttributeAddtion = 20007,
		delateGuildLeaderCost = 20008,
		MultiChannelReward = 20009
	}
	public struct sScoreItem
	{
		public int paramId;
		public int itemId;
		public float ratio;
		public int value;
	}
	public struct sGroupTargetReward
	{
		public int num;
		public int starNum;
		public int rewardId;
	}
	public struct sLevelInfo
	{
		public int star;
		public int times;
		public bool bActive;
		public int resettimes;
		public bool three_star_reward_received;
		public int copyLevel;
	}
	/// <summary>
	/// Starts at 1, so door_ok is 2 and 0 is no state.
	/// </summary>
	public enum enumDoorState
	{
		door_not_ok = 1,
		door_ok
	}
	public enum lSSteadyType
	{
		Type_Character,
		Type_Monster,
		Type_All
	}
	public enum lSSteadyLevel
	{
		Level_I,
		Level_II
	}
}
