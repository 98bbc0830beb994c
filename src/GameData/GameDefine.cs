/*
 * Declares the shared integer enumerations of the game data layer, such as camps, chat channels,
 * copy and challenge types, buff kinds and triggers, projectile results, UI panel codes and
 * navigation targets, plus one callback delegate. Nothing here holds state or runs code. Many
 * enums mix explicit and implicit values, and each unassigned member takes the previous value plus
 * one. Inserting or reordering a member can therefore renumber every member after it, up to the
 * next explicit value. Some enums give two names the same value, and those names cannot be told
 * apart once converted to an integer.
 */
namespace GameData
{
/// <summary>
/// The five basic camps (0 to 4) and the eight team camps (5 to 12) are contiguous. CAMP_Watch
/// jumps to 20, so 13 to 19 are unnamed.
/// </summary>
public enum eCampKind
{
	CAMP_UNKNOWN = -1,
	BC_INVALID = 0,
	BC_JUSTICE = 1,
	BC_EVIL = 2,
	BC_NATURE = 3,
	BC_ABS_EVIL = 4,
	CAMP_TEAM1 = 5,
	CAMP_TEAM2 = 6,
	CAMP_TEAM3 = 7,
	CAMP_TEAM4 = 8,
	CAMP_TEAM5 = 9,
	CAMP_TEAM6 = 10,
	CAMP_TEAM7 = 11,
	CAMP_TEAM8 = 12,
	/// <summary>
	/// These aliases mark the ends of the team range. PvP team n (1 to 8) has the value 4 + n, so
	/// team 3 is 7, the same as CAMP_TEAM3. Because the values are shared, ToString on 5 or 12 may
	/// return either name.
	/// </summary>
	CAMP_PVP_1 = CAMP_TEAM1,
	CAMP_PVP_8 = CAMP_TEAM8,
	/// <summary>
	/// CAMP_MIN is 0, so CAMP_UNKNOWN (-1) is the only member below it.
	/// </summary>
	CAMP_MIN = BC_INVALID,
    CAMP_Watch = 20,
}

public enum eCampRelationship
{
	CAMP_REL_ALLY = 0,
	CAMP_REL_ENEMY,
	CAMP_REL_NEUTRALITY

}

public enum eChatChannel
{

	none_channel = 0,

	world_channel = 1,

	private_channel,

	guild_channel,

	lobby_channel,

	waitTeam_channel,

	/// <summary>
	/// Pinned at 10, so the members above count up implicitly from 1 to 5, and 6 to 9 are free.
	/// </summary>
	system_channel = 10,
}

public enum eCopyEnterFlag
{
	/// <summary>
	/// Every member is implicit, so this is 0 and CET_HeroWar is 13. eCopyExtraType reuses the CET_
	/// prefix, but it is a separate type with its own values.
	/// </summary>
	CET_Invalid,
	CET_Pvm,
	CET_LevelTeam,
	CET_Challenge,
	CET_OfflinePK,
	CET_Kof,
	CET_GuildPk_Promotion,
	CET_GuildCopy,
	CET_PracticeRoom,
	CET_SecretArea,
	CET_Moba3v3,
	CET_TSports,
	CET_FreeFight,
	CET_HeroWar,
}

public enum UpdateState
{
	Update_Load_VersionUrl,
	Load_Gamedata,
	Parse_GameData,
	Catch_GameRes,
	Init_Game,
	Pre_Compile_Shader,
}


public enum eCopyExtraType
{
	CET_Normal,
	CET_TimeWin,
	CET_TimeLose,
}

public enum eCopyExtraCondType
{
	/// <summary>
	/// Starts at 1, so the default value 0 has no name.
	/// </summary>
	CECT_MonsDead = 1,
	CECT_Time = 2,
}

public enum eItemChangeSource
{
	ICS_Normal,
	ICS_DrawCard,
}

//挑战副本类型 这些值应该禁止改变
public enum eChallengeCopyType : int
{
	/// <summary>
	/// Implicit numbering runs from 0 to CCT_FiveTrial at 14. CCT_Abyss is pinned to 16, which
	/// leaves 15 unnamed, and the members after it run to CCT_HeroesWar at 19. An insertion before
	/// CCT_Abyss shifts every member up to CCT_FiveTrial, and one inserted right after
	/// CCT_FiveTrial would take 15.
	/// </summary>
	CCT_None,
	CCT_CangBaoGe, //藏宝阁
	CCT_PanTaoYuan, //蟠桃园
	CCT_ClassicTeam, //组队副本
	CCT_Run, //跑酷
	CCT_RunningHero,//狂奔英雄
	CCT_ProtectMonk,//保护元杰
	CCT_SecretArea,//跳楼密室
	CCT_LevelTeam,//组队
	CCT_Struggle, //斗武场 
	CCT_GuildPvm, //公会副本
	CCT_DelegateTask, //委派任务
	CCT_OpenVipPanel, //打开vip充值界面
	CCT_ClimbTower, //真妖塔副本
	CCT_FiveTrial, //五行试炼
	CCT_Abyss = 16, //深渊之战
	CCT_BossWar, //  Boss  战
	CCT_PeakSpirit, //巅峰竞技 
	CCT_HeroesWar,//星域之战                 CET_HeroWar
	CCT_HeroFarm = 100,//英雄试炼
}

public enum UnitType
{
	UI_INVALID = 0,
	UT_SELF, //英雄
	UT_MONSTER, //怪物
	UI_NPC, //npc
	UI_PIT, //坑
	UI_BROKEN,//破碎物
}

//Buff显示 枚举
public enum eBuffKind
{
	/// <summary>
	/// Buff and debuff use 1 and 2, the same numbers as Location_Buff and Location_Debuff in
	/// eBuffLocation. The two are separate types, so comparing them needs a cast.
	/// </summary>
	BuffKind_None = 0,
	BuffKind_Buff = 1,
	BuffKind_Debuff = 2,
}

//Buff从属 枚举
public enum eBuffLocation
{
	Location_None = 0,
	Location_Buff = 1,
	Location_Debuff = 2,
	Location_Ability = 3,
	Location_Dot = 4,
	Location_Hot = 5,
	Location_Abnormal = 6,
}

public enum eBuffAttachMode
{
	attach_mode_none = 0,
	attach_mode_ignore_all = 1,
	attach_mode_ignore_dead = 2,
	attach_mode_ignore_god = 3,
}

public enum eBeHitType
{
	None,
	Land,//地面
	Air,//凌空
	Lay,//倒地
	Catch,//抓取
}

public enum eBuffRemoveTrigger
{
	BuffRemoveTrriger_None = 0, ///< 无
	BuffRemoveTrigger_Move = 1, ///< 移动
	BuffRemoveTrigger_UnMove = 2, ///< 非移动
	BuffRemoveTrigger_EntityHurt = 3, ///< 受击
}

public enum eAutoAimAttackType : byte
{
	trace_aoe = 0x00, //追踪落点爆炸 
	trace_lock_target = 0x01, //追踪目标
}

public enum eBufActiveType
{
	none = 0, //没有触发 buff
	beDamage = 1, //受到伤害触发
	Damage = 2, //造成伤害触发
}

///< 战斗Buff：触发类型
public enum eBuffTriggerType
{
	/// <summary>
	/// none sits at -1, outside the run. count is 8, one past standup (7), which matches the eight
	/// triggers from auto to standup. A new trigger given 8 would share that value with count
	/// unless count moves up.
	/// </summary>
	none = -1,  //  永不触发条件
	auto = 0, //  自动触发型，概率只有60%几率
	hp_change = 1, //  HP/护盾改变触发
	dead = 2, //  死亡
	timeline = 3, //  时间轴计时器
	hit = 4, //  受击触发
	skill = 5, //  技能触发
	switchhero = 6, //  切换英雄触发
	standup = 7, //  起身触发
	count = 8,
};

///< DotBuff的类型
public enum eBuffBigType
{
	buff = 1,//可叠加类：通用
	aura = 2,//光环类
};

///< Buff种类
public enum eBuffType
{
	/// <summary>
	/// Values 1 to 18 are contiguous. The last three are pinned at 25, 28 and 29, which leaves 19
	/// to 24, 26 and 27 unnamed.
	/// </summary>
	IceFrozen = 1,//冰冻
	Dizzy = 2,//眩晕
	Firing = 3,//燃烧
	MoveSpeed = 4,//速度
	AttackSpeed = 5,//攻速
	BaneVenom = 6,//剧毒
	Steady = 7,//霸体
	God = 8,//无敌
	Berserk = 9,//狂暴
	Weakness = 10,//虚弱
	Hp = 11,
	Attack = 12,
	Defence = 13,
	DamageIgnor = 14,
	AddDamage = 15,
	Disperse = 16,//混乱
	BaojiLv = 17,
	BaojiHurt = 18,

	ReBound = 25,//反弹buff

	ImmuneBodyBar = 28, //无视身体条

	HealPercent = 29,//按百分比恢复
}

public enum eDropResult : byte
{
	/// <summary>
	/// Values 0 to 2 match the eHitResult members of the same meaning, but the two enums diverge
	/// after that. A numeric cast turns EDROP_Lay (3) into EHITR_Through, and turns EDROP_Parasitic
	/// (5) into a value eHitResult does not name.
	/// </summary>
	EDROP_Destroy = 0, //命中物体直接消失
	EDROP_Bomb = 1, //命中物体爆炸
	EDROP_Reflect = 2, //弹射
	EDROP_Lay = 3, //磁爆
	EDROP_GroundBounce = 4, //地面弹射
	EDROP_Parasitic = 5, //附身
	EDROP_AutoAim = 6, //自动瞄准
};

public enum eHitResult : byte
{
	EHITR_Destroy = 0,
	EHITR_Bomb = 1,
	EHITR_Reflect = 2,
	EHITR_Through = 3,
	EHITR_Parasitic = 4,
}

public enum eLauncherType : byte
{
	ELTP_Normal = 0x00,
	ELTP_Zhanglingjian = 0x01,
	ELTP_Tianshu = 0x02,
	ELTP_XueDiZi = 0x03, //雪地子
	ELTP_BOUNDING = 0x04, //落地弹射
	ELTP_AUTOAIM = 0x05, //自动追踪
};

public enum eLockType : byte
{
	Near = 0x00, //距离hitter最近 
	Boss = 0x01, //精英怪优先，距离hitter最近
	BossThenLittleBossThenHpHighest = 0x02, //精英怪优先，小怪次之，最近最高血量
	NearAll = 0x03,
	BossAll = 0x04, //BOSS 优先 
	Self_Hero = 0x05,//自己
	Self_MarkMissile = 0x06,//自己的标记导弹
};

public enum eAttrParType
{
	/// <summary>
	/// Invalid is the last member, at 5, so a default-initialised value reads as Postive (0).
	/// </summary>
	Postive = 0,
	AddCount, //增加类型
	ReleaseCount, //消耗类型
	Negative, //负面类型
	Period, //周期类型
	Invalid, //无效类型
};

public enum eBuffConditionType
{
	none = 0,
	PreBuff = 1,//作为前置buff用的消息
}

public enum eAuraRange
{
	ALL = 0,
	SINGLE
}

public enum eBornParamEvent : int
{
	None = 0,
	BornWithBuff = 1,
	SetPushSpeed = 10,
	SetPushTrigger = 11,
	PushItemMoveXEvent = 20,
	PushItemMoveZEvent = 21,
	PushItemFinishPlayEffectEvent = 22,
	TriggerMoveEvent = 30,
	CheckCanPushItem = 31,
}

public enum eFlashTraceEndFace : byte
{
	Self_Same = 0x00,
	Self_Opposite = 0x01,
	Face_Left = 0x02,
	Face_Right = 0x03,
	Enemy_Same = 0x04,
	Enemy_Opposite = 0x05,
	LookAtEnemy = 0x06,
	OppositeEnemy = 0x07,
}

//统一技能属性系数范围值
public enum eAttrSkillUseType
{
	cd = 0,
	cdPercent = 1,
	cost = 2,
	costPercent = 3,
	level = 4,
	damage = 5
}

public enum eCaozuoMode
{
	jinjie = 0,
	dashi = 1,
	paddle = 2,
	nomarl = 3,
}

//活动界面状态
public enum UIShowType
{
	/// <summary>
	/// Implicit numbering runs up to GuildCopy at 23. GuildTeXun is pinned to 39, and GuildStore
	/// then restarts the count at 25, so 24 is unnamed and SecretArea lands on 38. Inserting a
	/// member between GuildStore and SecretArea would push SecretArea onto 39, the value GuildTeXun
	/// already holds.
	/// </summary>
	MASTEREQUIP = 1,
	MASTERJEWELRY = 2,
	GROWTHGUIDE,
	LEVELTEAM,
	OFFLINEPK,
	TREASURE,
	JINGJI_STORE,
	LEVELTEAM_STORE,
	FIGHTSOUL_STORE,
	RUNNINGHERO_STORE,
	STONE_STORE,

	FightSoul,//           初始界面后的魂之晶壁
	ForgeItem,//              初始界面后的末代装备锻造界面、初始界面附近的装备基础锻造界面
	Breakthrough_Buddy,//     初始界面后的英雄精英进阶
	Turnplate,//              初始界面后的装备副本的转盘抽奖
	RunningManPanel,//        初始界面后的跑男百宝箱
	Recycle_Buddy,           //初始界面后的英雄回收界面
	Recycle_Jewelry,         //初始界面后的饰品回收界面
	OnlyShowVigor,           //初始界面后的精力商店界面
	OnlyShowYB,              //初始界面后的钻石商店界面
	Guild,
	GuildDonate,
	GuildCopy,
	GuildTeXun = 39,
	GuildStore = 25,
	SlotMachine,
	GuildPk,
	ShowYBAndYL,
	EntityAwake,
	NormalRecruit,
	FightSoulAwake,
	MasterAccessory,
	AddStar_Buddy,
	WingPanel,
	SkillPoint,
	BarrierDetail,
	CopyItem,
	SecretArea,
	/// <summary>
	/// This run covers 40 to 44. 45 and 46 are skipped before GodWeaponLianqi at 47, and the run
	/// then continues to HeroDevelop at 58.
	/// </summary>
	Moba = 40,
	SeasonActivity,
	GeneralsAward_Buddy,
	LuckyDraw,
	GeneralsAward_GodWeapon,

	GodWeaponLianqi = 47,
	GodWeaponxilian,
	DoubleRecharge,
	HeroFarm,
	GuildChallenge,
	FriendRecruit,
	HighRecruit,
	TimeLimitRecruit,
	WestMarket,
	FriendPanel,
	SevenDayDocument, //添加七日活动档期的界面打开类型
	HeroDevelop,
	SeasonActivityNoStore = 100,//没有商店的赏金活动 
	MagicWeapon,
	Fight3v3,//天梯拼刺
	BossWar,//BOSS挑战
	DailyStore,//商店，每日必备
	StoneStore,//商店，宝石斗场
	BattlePass,//通行证
	NewRecruit,//新招募
	DemonSpirit,//招募
	Collection,//图鉴
	GuildDonateNew,//公会捐库
	GuildTech,//公会科技
	GuildExsercise,//公会演练
	GuildItemDonate,//公会物品提交
	LuckTreature1,
	LuckTreature2,
	LuckTreature3,
	LuckTreature4,
	DailyTaskReward, //日常任务
	/// <summary>
	/// TypeMax is 119, one above DailyTaskReward. Because of the gaps, it is not the number of
	/// members.
	/// </summary>
	TypeMax,
}

///< 跳转路径
public enum eGoToPathType
{
	//排行榜
	GOTO_Ranking = 1,
	GOTO_Ranking_TeamTime = 2,
	GOTO_Ranking_MyTime = 3,
	GOTO_Ranking_Free1v1 = 4,
	GOTO_Ranking_Free2v2 = 5,
	GOTO_Ranking_Free2v2Mvp = 6,
	//高级招募
	GOTO_HighRecruit = 7,
	//副本
	GOTO_NormalCopy = 8,
	GOTO_NightmareCopy = 9,
	GOTO_Competition = 10,   //竞争
	//赏金
	GOTO_Section = 11,
	//pk
	GOTO_UltraPk = 12,
	GOTO_FreePk = 13,
	GOTO_FreePk1v1 = 14,
	GOTO_FreePk2v2 = 15,
	GOTO_Arcade = 16,
	//限时活动
	GOTO_TimeLimited = 17,
	//任务
	GOTO_DailyTask = 18,
	GOTO_MissionPanel = 19,//右上角切到日常任务
	//精英
	GOTO_HeroDevelop = 20,
	/// <summary>
	/// GOTO_NormalRecruit and Achievement_GrowUp share 21, so that value cannot tell them apart,
	/// and converting it to a name may give either.
	/// </summary>
	GOTO_NormalRecruit = 21,
	//成就 
	Achievement_GrowUp = 21,
	//招募
	Recruit = 22,
	//精力
	BuyThew = 23,
	//金币
	BuyGold = 24,
	//钻石
	BuyVigor = 25,
	//免费补充精力
	ExtraThew = 26,
	//好友
	Friend = 27,
	//副本
	NormalCopy = 28,
	/// <summary>
	/// This block reuses names from the GOTO_ block with different numbers. For example,
	/// GOTO_NormalCopy is 8 while NormalCopy is 28.
	/// </summary>
	EliteCopy = 29,
	NightmareCopy = 30,
	PanTaoYuan = 31,
	CangBaoGe = 32,
	Struggle = 33,
	RunningHero = 34,
	SecretAreaPanel = 35,
	DelegateTask = 36,
	Purported = 37,
	GuildCopy = 38,
	GuildBattle = 39,
	PKKOF = 40,
	PeakednessPanel = 41,
	OfflinePk = 42,
	RecruitStore = 43,
	KillBuddyStore = 44,
	SecretAreaStore = 45,
	RouseStore = 46,
	GuildStore = 47,
	PurportedStore = 48,
	StoneStore = 49,
	SecretStore = 50,
	PeakednessStore = 51,
	Moba3v3 = 52,
	GuildMain = 53,
	Challenge = 54,
	SeasonActivity = 55,
	SeasonActivityPit = 60, //控制隐藏的赏金活动 
	TSports = 61,
	Rank = 62,
	BuddyMain = 63,
	GuildSkill = 64,
	GodWeapon = 65,
	Expert_MasterEquip = 66,
	Expert_EquipStone = 67,
	Expert_EquipStar = 68,
	Expert_FightSoul = 69,
	Expert_AccessoryEnhance = 70,
	Expert_AccessoryRefine = 71,
	VIP = 72,
	HeroFarm = 73,
	ZhenYaoTower = 74,
	FashionBuyStore = 78,
	ProtectMonk = 79,
	HighRecruit = 80,
	FiveTrial = 81,
	Weapon = 82,
	WorldBoss = 83,
	ExchangeShop = 84,


	AllStore = 100,//所有商店                入口接口
}

///< 副本组类型
public enum eGroupType
{
	EGT_PVM = 1,
	EGT_UnKnow = 2,
	EGT_Story = 3,
	EGT_PVP = 4,
	EGT_ClassicTeam = 5,
	EGT_LevelTeam = 6,
	EGT_OfflinePk = 7,
	EGT_Elite = 8,
	EGT_Money = 9,
	EGT_Exp = 10,
	EGT_RunningHero = 11,
	EGT_ProtectMonk = 12,
	EGT_Nightmare = 13,
	EGT_Guild = 14,
	EGT_CommonSecret = 15,
	EGT_ChallengeSecret = 16,
	EGT_PracticeGame = 17,
	EGT_Struggle = 18,
	EGT_Tower = 19,
	EGT_DelegateTask = 20,
	EGT_FiveTrial = 21,
	EGT_GuildChallenge = 22,
	EGT_Abyss = 23,//深渊模式
	EGT_PVM_HARD = 24, //冒险模式
	EGT_Boss_war = 25,//Boss战
	EGT_HeroesWar = 26,//星域之战
	// the names PvmData reads the group types by
	NormalType = EGT_PVM,
	ArrayType = EGT_LevelTeam,
	OfflinePK = EGT_OfflinePk,
	Elite = EGT_Elite,
	MoneyType = EGT_Money,
	ExperienceType = EGT_Exp,
	NightmareType = EGT_Nightmare,
	GuildBossType = EGT_Guild,
	GuildChallengeBossType = EGT_GuildChallenge,
	OfflinePkHeroWar = EGT_HeroesWar,
	/// <summary>
	/// This is the only member of the alias block with its own value, 27. Every other alias reuses
	/// an existing number, so ArrayType and EGT_LevelTeam are both 6.
	/// </summary>
	MillionArenaType = 27,//百万竞技场

}

public enum eActionEvent
{
	None,
	//行动
	GoTo,//前往
	//行动
	InputAngleGoTo,//按方向前往

}

public enum eFastType
{
	TYPE_COPY = 1,
	TYPE_Qh = 2,
	TYPE_Jl = 3,
	TYPE_MELT = 4,
	TYPE_Xl = 5,
	TYPE_Sjie = 6,
	TYPE_Sji = 7,
	TYPE_Use = 8,
	TYPE_Equip = 9,
	TYPE_Compos = 10,
}

public enum eGuidTriggerType
{
	eUITrigger = 0,
	eAttrTrigger = 1,
	eGuidStepTrigger = 2,
	eSceneStateTrigger = 3,
	eEntityTrigger = 4,
	eSkillFinishTrigger = 5,
	ePickUpItemTrigger = 6,
	eEquipTrigger = 7,
	eTaskTrigger = 8,
	eItemTrigger = 9,

}

public enum eGuide_Mode
{
	Newbie = 0,//新手模式
	Veteran = 1, //老兵模式
}

public enum WingToggleType
{
	WingBag_wing = 0,//翅膀背包
	WingBag_wingFragment = 1,//翅膀碎片背包
	WingTrian = 2,//试炼
	WingSkill = 3,
}

public enum eHitType
{
	Play_Blunt_Impact = 0,          //钝器
	Play_Stick_Impact,              //棍棒
	Play_Sharp_Impact,              //锐器
	Play_Fist_Impact,               //拳头
	Play_Element_Impact,            //魔法
	/// <summary>
	/// Count is 5, the number of impact kinds (0 to 4) before it.
	/// </summary>
	Count,
}



/// <summary>
/// Any method that takes one int and returns void fits this callback.
/// </summary>
public delegate void UploadVideoCallback(int errir_id);

}
