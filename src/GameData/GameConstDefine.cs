namespace GameData
{
    /// <summary>
    /// A negative value marks a door that never opens. ALWAYS_OPEN takes 0 implicitly, and each
    /// later member counts up from it, so TARGET_ALIVE is 10 and GAME_EVENT_COMPLETE is 17.
    /// Inserting a member in the middle shifts every value after it.
    /// </summary>
    public enum DoorOpenCond
    {
        NEVER_OPEN = -1,
        ALWAYS_OPEN,
        KILL_ALL_BISHA_MONSTERS, // = 1;
        KILL_ALL_TARGET_MONSTERS, // = 2;
        TIMEOUT, // = 3;
        CLIENT_CONTROL, // = 4;
        KILL_ALL_TARGET_MONSTERS_IN_TIME, // = 5;
        KILL_MONSTER_BY_TEMPLATE,// = 6;
        ALL_PICK_ITEM_COUNT,// = 7;
        BEHIT_COUNT,// = 8;
        BREAK_BODY_COUNT,// = 9;
        TARGET_ALIVE,
        PLAYER_GET_BUFF,
        MONSTER_GET_BUFF,
        MONSTER_BEHURT_FIVEDAMAGE,
        PUSH_ITEM,
        SCENARIO_FINISH,
        PVM_SCOREOVER_WAITNEXT,
        GAME_EVENT_COMPLETE
    }

    /// <summary>
    /// Each member is a distinct power of two, so the values can be OR-ed together. For example,
    /// eDoorOpenAni | eDoorShowEffect gives 5. A new member needs the next free bit, 32.
    /// </summary>
    public enum DoorOpenType
    {
        eDoorOpenNone = 0,
        eDoorOpenAni = 1,
        eDoorPlayerDown = 2,
        eDoorShowEffect = 4,
        eMonsterAllKilled = 8,
        ePlayAniFirst = 16,
    }

    /// <summary>
    /// 一对<整数,整数>单元
    /// </summary>
    public struct DouIntUnit
    {
        /// <summary>
        /// As a struct, a default DouIntUnit holds 0 in both fields.
        /// </summary>
        public int nValue1;
        public int nValue2;
    }

    public enum DropType
    {
        Drop_UnShow = 0,
        Drop_GaiLv,
        Drop_BiDe,
    }

    public enum DyBg_MoveDir
    {
        DBMD_LEFT = 1,
        DBMD_RIGHT,
        DBMD_UP,
        DBMD_DOWN
    }

    public enum DynamicBgType
    {
        DBT_NONE = 0,
        DBT_HUANGJIN_Elevator,
        DBT_Login_Bg,
        DBT_NewBie_Bg,
        DBT_DingJunShan_Zhandao,
    }

    /// <summary>
    /// Only eUnknown is pinned, at 0. The rest take implicit values, so eScene is 1 and eMaterial
    /// is 24. New kinds should go at the end to keep the existing numbers.
    /// </summary>
    public enum EAssetFileType
    {
        eUnknown = 0,
        eScene,
        ePickData,
        eCamera,
        eConfig,
        eDeps,
        eUI,
        eAtlas,
        eCharacter,     
        eAniController,
        eAniCtrl,
        eMonster,
        eOtherEntity,
        eAudio,     //!<背景音乐(FileAudio)
        eUIAudio,   //!<ui音乐(FileUIAudio)
        eEffect,    //!<特效
        eAvatar,
        eTexture,   //!<场景贴图
        eUITexture, //!<UI贴图
        eOther,
        eWing,
        eVideo,
        eTimeline,
        eEffectTexture,
        eMaterial
    }
    /// <summary>
    /// No member is pinned, so eObject is 0 and eVideo is 6.
    /// </summary>
    public enum EAssetType
    {
        eObject,
        eAtlas,
        eGameObject,
        eAudio,
        eTexture,
        ePickData,
        eVideo
    }
    public enum EFFNtfType
    {
        /// <summary>
        /// The first six values are pinned. SwitchWatch continues implicitly at 6, and ChangeBuddy
        /// ends up as 15.
        /// </summary>
        RoomInfo = 0,
        ChangeLeader = 1,
        Kicked = 2,
        SwitchCamp = 3,
        RemoveMember = 4,
        AddMember = 5,
        SwitchWatch,
        AddWatcher,
        RemoveWatcher,
        Ready,
        StartFight,
        SetLock,
        StartFightWatcher,
        ChangeLevel,
        ChangeLimitFightScore,
        ChangeBuddy
    }

    /// <summary>
    /// 统一资源使用派系
    /// </summary>
    public enum EGameUseAtlasType
    {
        FashionQuality = 1	//时装品质
    }

    public enum EJumpConditionType
    {
        None = 0,           //无条件跳转
        UnlockCity = 1,     //城市解锁
        UnlockGroup = 2,    //城市组解锁
    }
    public enum EJumpType
    {
        OpenUI = 1,
        GotoJumpPoint,      //摄像机跳转到跳转点,并触发引导
        GotoNpc,            //摄像机跳转到npc，并触发引导
        GotoCity,           //切换城市,并摄像机跳转到新城市
        GotoCityPos,        //摄像机跳转设定坐标点，并触发引导
    }

	public enum ELobbyBattleState
	{
		NONE = 0,
		READY = 1,				//战斗房间的状态
		SELECT_BUDDY = 2,		//不能操作的选择武将界面
		SELECT_BUDDY_FINALLY = 3,//能操作的选择武将界面
		SELECT_MAP = 4,         //选择地图界面不能操作
		SELECT_MAP_FINALLY = 5, //选择地图能操作的界面

        /// <summary>
        /// The gap after SELECT_MAP_FINALLY is only visual. BATTLE keeps the explicit value 6.
        /// </summary>
        BATTLE = 6,             //进入战斗界面,房间状态不显示
    }

    /// <summary>
    /// 层编号
    /// </summary>
    public enum EM_GROUNDLAYER
    {
        /// <summary>
        /// Layer_Frontground is an alias of Layer_Begin, so both are 0. Layer_Ground is then 1, and
        /// Layer_End is 8, which equals the number of layers. Code that loops from Layer_Begin up
        /// to, but not including, Layer_End visits every layer once.
        /// </summary>
        Layer_Begin = 0,
        /// <summary>显示在最上层的背景</summary>
        Layer_Frontground = Layer_Begin,
        /// <summary>场景的角色UI层</summary>
        Layer_Ground,
        Layer_Medground,
        Layer_Medground2,
        Layer_Medground3,
        /// <summary>显示在最下面的背景</summary>
        Layer_Background,
        Layer_Background2,
        Layer_Background3,
        Layer_End,
    }
    public enum EM_LAYER_Q
    {
        /// <summary>
        /// The queue values do not follow the EM_GROUNDLAYER order. Frontground sits far above the
        /// rest at 4000, while the ground and background tiers climb from 2000 to 2266 in steps of
        /// about 33, leaving room for more tiers in between.
        /// </summary>
        LQ_Frontground = 4000,
        LQ_Ground = 2000,
        LQ_Medground = 2100,
        LQ_Medground2 = 2133,
        LQ_Medground3 = 2166,
        LQ_Background = 2200,
        LQ_Background2 = 2233,
        LQ_Background3 = 2266,
    }

    /// <summary>
    /// 开启等级关系类型
    /// </summary>
    public enum ENLimitKind
    {
        /// <summary>
        /// LK_Level is 0 and LK_Task is 1.
        /// </summary>
        LK_Level = 0,
        LK_Task,
    }

    /// <summary>
    /// 系统开启
    /// </summary>
    public enum ENSystemID
    {
        /// <summary>
        /// The IDs are explicit and sparse, grouped by hundreds or thousands per area. Moving a
        /// line does not change a value, but reusing a number would make two systems collide.
        /// </summary>
        None = 0,

        SID_GrowthGuide = 1,//成长指南 任务菜单栏 
        SID_ItemBag = 2,//背包 
        SID_Friend = 3,//好友 
        SID_Rank = 4,//排行榜 
        SID_Chat = 5,//聊天 
        SID_Setting = 6,//设置 
        SID_Sign = 7,//签到 
        SID_Mail = 8,//邮件 
        SID_DrawCard = 9,//摇奖 
        SID_VIP = 13,//VIP 
        SID_TiLi = 14,//体力 无入口可做霸体入口 
        SID_tongQian = 15,//铜钱 
        SID_newPlayerReward = 17,//新人签到_UI无入口  连续签到登陆
        SID_timeReward = 18,//每日首登 
        SID_WelfareSystem = 19,//签到
        SID_PayReward = 20,//充值返利
        SID_LevelReward = 24,// 升级达成
        SID_ResourceKeep = 25,// 物资养成
        SID_Guild = 26,// 神殿--氏族 
        SID_SevenDayReward = 27,//7日登陆--UI无入口 
        SID_MiddleMonthReward = 32,//中秋活动 无入口
        SID_EquipAddStar = 34,//装备附星
        SID_GreengageCookWine = 36,//青梅煮酒
        SID_SlotMachine = 37,//摇奖机
        SID_VIPPrivilegeWeal = 38,// VIP福利
        SID_GameNotice = 45,//中心活动-CENTER_ACTIVITY
        SID_NewbieActivity = 46,//新人活动界面--页签活动管理（不直接）
        SID_SevenDaysInArow = 47,//7日登陆--CENTER_ACTIVITY
        SID_GameVideo = 48,//游戏回放
        SID_BuddyEmbattle = 50,//冥武布阵
        SID_WuJiang2 = 51,//主界面选择武将2
        SID_WuJiang3 = 52,//主界面选择武将3

        //装备
        SID_QiangHua = 60,//武器强化
        SID_JingLian = 61,//武器进阶
        SID_MasterEquip = 62,//    武器 
        SID_EquipRign = 63,//    戒指 
        SID_EquipNecklace = 64,//    项链 
        SID_EquipHat = 65,// 头盔 
        SID_EquipClothes = 66,//    衣服 
        SID_EquipShoes = 67,//    靴子 
        SID_MasterEquipSystem = 68,//  进阶
        SID_EquipQiangHua = 69,//  强化 
        SID_EquipJinJie = 70,//    进阶 
        SID_EquipBaoShi = 71,//    宝石
        //武将
        SID_EntitySystem = 72,  //   总界面武将编辑总界面
        SID_EntitySkill = 73,  //   技能提升
        SID_EntityStar = 74,  //技能突破：武将升星
        SID_AchievementDay = 75,//
        SID_AchievementGrowUp = 77,//任务：每日-成长-转盘
        SID_Breakthrough = 78,//突破
        SID_BuddyRouse = 80,//武将塑造
        //魂珠
        SID_OneKeyRefineSoul = 88,//一键魂火沉淀
        SID_RefineSoul = 89,//魂火沉淀 (不直接)
        SID_FightSoul1 = 90,//魂珠一号位
        SID_FightSoul2 = 91,//魂珠二号位
        SID_FightSoul3 = 92,//魂珠三号位
        SID_FightSoul4 = 93,//魂珠四号位
        SID_FightSoul5 = 94,//魂珠五号位
        SID_FightSoul6 = 95,//魂珠六号位
        SID_FightSoul7 = 96,//魂珠七号位
        SID_FightSoul8 = 97,//魂珠八号位
        SID_FightSoul9 = 98,//魂珠九号位
        SID_FightSoul = 99,//天界-魂珠囊 （主入口）

        SID_ChuangGuan = 100,//普通副本
        SID_EliteChuangGuan = 101,//困难副本
        SID_SaoDang = 102,//扫荡
        SID_TuoGuan = 108,//托管
        SID_TuiChu = 109,//志怪奇谈-退出副本
        SID_LoopLoginReward = 120, //每日一次登录轮盘活动
        SID_FruitTreeIllusion = 121, //幻果树

        SID_JingJi = 200,//竞技-锦餮记之魂珠战
        SID_KOF = 201,//智擂台
        SID_FreePK = 202,//冲上擂台-排位赛
        SID_EliteHeZuo = 302,//聚英聊道
        SID_LevelTeam = 304,//英杰-群版
        SID_Nightmare = 305,//梦魇
        SID_OfflinePk = 401,//冥界之路

        SID_SPORTS = 404,//导师赛

        SID_FreeFight = 405,//竞技赛

        SID_FreeFight_1v1 = 406,//竞技赛-1v1排位
        SID_FreeFight_2v2 = 407,//竞技赛-2v2排位
        SID_SPORTS_Offline = 408,//离线导师赛

        SID_Recycle = 500,//回收中转

        //神殿-商店
        SID_RechargeNormalEvent = 802,// 常态充值活动

        //新商城，七个模块独立处理
        SID_All_STORE = 900,//全部商品
        SID_Boss_STORE = 901,//BOSS战
        SID_Fight_STORE = 902,//竞技
        SID_Rank_STORE = 903,//排名
        SID_Guild_STORE = 904,//氏族
        SID_Recruit_STORE = 905,//招募
        SID_FightSoul_STORE = 906,//魂珠
        SID_Friend_Store = 907,//好友策略商店
        SID_Season_STORE = 908,//赛季商店
        SID_Magic_STORE = 909,//魔灵宝阁
        SID_Daily_STORE = 910,//每日推荐商品
        SID_Static_STORE = 911,//商城-稻草人摊位
        SID_VIP_STORE = 915,//VIP特惠

        SID_Mystery = 999, // 神秘商店

        //天界
        SID_TiaoZhan = 1000,//战力挑战
        SID_RunningHero = 1005,//冥界行进中战斗
        SID_KarmaShelf = 1007,//武学百宝阁： 赛季活动中在点击某活动后解锁
        SID_Mission = 1200,//神谕派遣任务

        //氏族
        SID_GuildCopy = 1505,//氏族副本
        SID_GuildCopyGroup1 = 1507,//氏族副本群雄逐鹿

        SID_GuildPk = 1520,//氏族-氏族领地PK战
        SID_Competition = 1522,//氏族-氏族领地PK战领奖
        SID_GuildChallenge = 1530,//氏族-神界檄文

        SID_Adertisement = 2002,//广告中心
        SID_STORE_LimitGift = 4801,//限时礼包

        SID_PhoneBindReward = 5000,//手机绑定
        SID_CopyItem = 5100,//复制兑换道具ui

        SID_ShareActivity = 5300,//TGP推广任务
        SID_Share = 5350,//联合分享界面
        SID_InviteFriend = 5500,//社交1.6.0 邀请好友弹窗 
        SID_InviteFriendBind = 5501,// 社交1.6.0 邀请好友绑定激活码界面

        SID_CampBook = 5600,//战法图鉴
        SID_SeasonActivity = 5601,//军团赛季活动 

        SID_FleeSkill = 5700,//闪避技能
        SID_SprintSkill = 5710,//冲刺技能
        SID_UniteSkill = 5720,//合击技能

        // 傲神界
        SID_RankMythicTeamTime = 5810,//组队赛限时赛
        SID_RankMythicSingleScore = 5811,//个人赛积分赛
        SID_FreeFightWin_1v1 = 5812,//傲神界胜利领奖-1v1
        SID_FreeFightWin_2v2 = 5813,//傲神界胜利领奖-2v2
        SID_FreeFightWin_2v2_Mvp = 5814,//傲神界胜利领奖-2v2-mvp

        SID_HeroFarm = 6000,//农场系统
        SID_FashionSystem = 6002,//时装入口
        SID_TowerSystem = 6003,//败亡神界塔
        /// <summary>
        /// This entry sits among the 6000s but its value is 1712, which falls inside the 1000–1999
        /// range used above.
        /// </summary>
        SID_DemonSpiritSystem = 1712,//魔灵进阶
        SID_FiveTrial = 6006,//5V5军团冠军赛 
        SID_AnswerQuestion = 6007,//智对神界答题
        SID_BattlePass = 6008,//战令系统

        SID_LuckPackSystem = 6009,//福运礼包界面
        SID_BOSSWAR = 6011,//BOSS旧战活动
        SID_PEAKSPIRIT = 6012,//巅峰之魂
        SID_HEROWAR = 6013,//传说武将赛

        /// <summary>
        /// COPY_HARD has no SID_ prefix, but it is still a member of this enum, with the value
        /// 6100.
        /// </summary>
        COPY_HARD = 6100,//困难副本
        SID_HALIDOM_1 = 7101,//圣殿 - 岐黄乐
        SID_HALIDOM_2 = 7102,//圣殿 - 卜策营
        SID_HALIDOM_3 = 7103,//圣殿 - 烈焰心
        SID_FiveEleTalisman = 7110,//五元契符

        SID_GOLD = 8001,//跳转游戏内充值
        SID_EXP = 8002,//购买体力
        SID_CONTEST = 8003,//参加赛事
        SID_Assistance = 9001,//情报系统
    }

    public enum EPlayExitType
    {
        Click_ExitType = 0,
        Next_ExitType = 1,
        Play_ExitType = 2,
        Pause_ExitType = 3,
    }

    /// <summary>
    /// 操作UI界面id
    /// 1.ECUT 为操作事件类型
    /// </summary>
    public enum EUIInputType
    {
        /// <summary>
        /// Only the first member is pinned, at -1. EUIT_Main_Player is therefore 0, and every later
        /// member depends on its position. Inserting or removing a line renumbers everything after
        /// it.
        /// </summary>
        EUIT_Main_Invaild = -1,
        EUIT_Main_Player,
        EUIT_Main_Hero,
        EUIT_Main_Duanzao,
        EUIT_Main_Bag,
        EUIT_Main_Task,
        EUIT_Main_Store,
        EUIT_Main_Vip,
        EUIT_Main_Gift,
        EUIT_Main_Thew,
        EUIT_Main_JB,
        EUIT_Main_YB,
        EUIT_Main_Rank,
        EUIT_Main_Frined,
        EUIT_Main_Mail,
        EUIT_Main_Setting,
        EUIT_Main_Team,
        EUIT_Main_PK,
        EUIT_Main_Match,
        EUIT_Main_Pve,
        EUIT_Main_Hero1,
        EUIT_Main_Hero2,
        EUIT_Main_Hero3,

        EUIT_Hero_Swop,
        EUIT_Hero_UpLevel,
        EUIT_Hero_Topo,
        EUIT_Hero_Skill,
        EUIT_Hero_Gaishu,
        EUIT_Hero_Attr,

        EUIT_UpLevel_Up,
        EUIT_UpLevel_OneKeyUp,
        EUIT_Tupo_Tupo,
        EUIT_Skill_Up,

        EUIT_Duanzao_Melt,
        EUIT_Duanzao_ChongZhu,
        EUIT_Duanzao_Qh,
        EUIT_Duanzao_Jl,

        EUIT_Melt_Melt,
        EUIT_Melt_OneKeyAdd,
        EUIT_Melt_Cancel,

        EUIT_CZ_CZ,
        EUIT_CZ_AutoSelect,
        EUIT_CZ_Cancel,

        EUIT_QH_QH,
        EUIT_QH_MaxQH,
        EUIT_QH_Select,

        EUIT_JL_JL,
        EUIT_JL_Item,
        EUIT_JL_Select,

        EUIT_Jewelry_PutOn,
        EUIT_Equip_QH,
        EUIT_Jewelry_PutDown,
        EUIT_Equip_DetailAttr,
        EUIT_Equip_Replace,
        EUIT_Equip_SelectHero,
        EUIT_Equip_SelectEquip,

        //炼器
        EUII_MasterEquip_Weapon,
        EUIT_MasterEquip_Ring,
        EUIT_MasterEquip_Necklace,
        EUIT_MasterEquip_Hat,
        EUIT_MasterEquip_Clothes,
        EUIT_MasterEquip_Shoes,

        EUIT_MasterEquip_QHPanel,
        EUIT_MasterEquip_JinjiePanel,
        EUIT_MasterEquip_StonePanel,

        EUIT_MasterEquip_QH,
        EUIT_MasterEquip_OneKey,
        EUIT_MasterEquip_Jinjie,
        EUIT_MasterEquip_StoneInlay,
        EUIT_MasterEquip_StoneLevelUp
    }

    public enum EVideoListType
    {
        /// <summary>
        /// The members start at 0 implicitly, so E_NotSave is 0.
        /// </summary>
        E_NotSave,      //!<服务器不保存
        E_FreeFight,    //!<自由竞技
        E_Arcade,       //!<冥武擂台
    }

    public enum EWatchBattleState
    {
        NONE = 0,
        SELECT_BUDDY = 1,		    //选择武将界面  

        BATTLE = 2,                 //进入战斗界面,房间状态不显示
        ENDED = 3,                  //战场结束
    }

    /// <summary>
    /// 资源依赖加载结构体
    /// </summary>
	public struct EffectDepsInfo
	{
		public string strDepsName;
		public string strDepsPath;
		public string strName;
		public string strFilePath;
	}

    public enum ElementType
    {
        /// <summary>
        /// None is -1 and Fire starts at 1, so 0 is not a member. Bane is 5, which makes count
        /// equal to 6, one above the last element rather than the number of elements, which is 5.
        /// </summary>
        None = -1,
        Fire = 1,
        Ice,
        Light,
        Thund,
        Bane,
        count
    }

    public enum EmbattleType
    {
        /// <summary>
        /// EBT_Invalid is -1, so EBT_Fight takes 0.
        /// </summary>
        EBT_Invalid = -1,
        EBT_Fight,
        EBT_SwitchPos,
        EBT_QuitTeam
    }
    /// <summary>
    /// These values are not bit flags. EAT_BossAndLittleMonster happens to equal 1|2, but EAT_All
    /// is 5, not 1|2|4.
    /// </summary>
    public enum EnAffixType
    {
        // 针对Boss
        EAT_Boss = 1,
        // 针对小怪
        EAT_LittleMonster = 2,
        // 针对Boss和小怪
        EAT_BossAndLittleMonster = 3,
        // 针对玩家
        EAT_Player = 4,
        // 针对所有
        EAT_All = 5,
    }

    public enum EnDiscussType
    {
        EDT_Common = 1, //!<通用加成词条
        EDT_Advance = 2,//!<高级加成词条
        EDT_Item1 = 3,  //!<攻击特效
        EDT_Item2 = 4,  //!<技能术语
        EDT_Item3 = 5,  //!<增相克率
    }

    /// <summary>
    /// 权限等级
    /// </summary>
    public enum EnGuildAuthority
    {
        EGA_Transfer = 0,
        EGA_Appoint = 1,
        EGA_Dismiss = 2,
        EGA_Approve = 3,
        EGA_SetUp = 4,
        EGA_Delate = 5,
        EGA_TechManage = 6,
        EGA_ApplyType = 7,
        EGA_GuildChallenge = 8,
    }

    public enum EnGuildTechType
    {
        EGT_NONE = 0,
        EGT_Discuss = 1,
        EGT_Camp = 2,
        EGT_Shop = 3,
    }

    public enum EnPositionType
    {
        /// <summary>
        /// 无
        /// </summary>
        ERT_NONE = -1,
        /// <summary>
        /// ERT_NONE is -1, so ERT_Member is 0 and EPT_Elite is 3.
        /// </summary>
        ERT_Member,
        EPT_Leader,
        EPT_DeputyLeader,
        EPT_Elite
    }

    /// <summary>
    /// 秘境副本奖励类型
    /// </summary>
    public enum EnSecretCopyRewardType
    {
        RewardType_CopyPass = 0,
        RewardType_Drop = 1,
        RewardType_Team = 2,
    }
    /// <summary>
    /// 进入副本模式
    /// </summary>
    public enum EnterCopy_Type
    {
        /// <summary>
        /// No member is pinned, so ETE_Normal is 0 and ETE_NightmareFocus is 9. New modes should go
        /// at the end.
        /// </summary>
        ETE_Normal,                   // 普通
        ETE_Achieve,                  // 成就
        ETE_Task,                     // 任务
        ETE_Elite,                    // 精英
        ETE_GetItem,                  // 道具收集
        ETE_NextCopy,                 // 下一个副本

        ETE_EliteFocus,               // 精英专精副本
        ETE_Nightmare,                // 噩梦

        ETE_Guild,                     // 氏族
        ETE_NightmareFocus,           // 噩梦专精副本
    }

    public enum EntityCreatType
    {
        ECT_SHOW = 0,//仅仅用于展示
        ECT_REAL,//实际参与战斗
    }

    /// <summary>
    /// 实体 品质
    /// </summary>
    public enum EntityGrade
    {
        /// <summary>
        /// None is 0, so S is 1, and SSR, added last, is 4. The numeric order of the members does
        /// not follow their grade order.
        /// </summary>
        None = 0,
        S,
        A,
        B,
        SSR
    }

    public enum EntityType
    {
        Normal = 1,
        Elite = 2,
        Boss = 3,
        Player = 4,	//!<玩家
        LittleBoss = 5,
        Protect = 6,
    }

    public enum Entity_UI_State
    {
        Entity_UI_BuddyBag = 0,
        Entity_UI_Embattle,
        Entity_UI_FragMent,
        Entity_UI_EmbattleBag,
    }

    /// <summary>
    /// 这个枚举不应该直接使用，开放给策划自己配置显示的界面
    /// 现在保留
    /// </summary>
    public enum EquipFunc
    {
        Equip_Func_None = 0,
        Equip_Func_Qh = 1,				// 强化
        Equip_Func_Star = 2,			// 升星
        Equip_Func_Upgrade = 3,        // 升级
    }

    public enum EquipHandleType
    {
        /// <summary>
        /// EQUIP_QH is 0, so COUNT is 4, the number of handle types before it. COUNT stays correct
        /// only if new types are added above it.
        /// </summary>
        EQUIP_QH,       //强化
        EQUIP_JINJIE,   //净化
        EQUIP_STONE,    //宝石
        EQUIP_AddStar,  //装备增星 无升级
        COUNT,
    }

    public enum EquipType
    {
        Equip_Type_TouBu = 1,
        Equip_Type_Kaijia = 2,
        Equip_Type_ZhanXue = 3,
        Equip_Type_BingShu = 4,
        Equip_Type_ShiPin = 5,
        Equip_Tyoe_Gong = 10,
        Equip_Type_Nu = 11,
        Equip_Type_ChangDao = 12,
        Equip_Type_DuanDao = 13,
        Equip_Type_ShuangDao = 14,
        Equip_Type_ZhongJian = 15,
        Equip_Type_QingJian = 16,
        Equip_Type_ShuangJian = 17,
        Equip_Type_ChangMao = 18,
        Equip_Type_ChangQiang = 19,
        Equip_Type_ShuangQiang = 20,
        Equip_Type_ChangJi = 21,
        Equip_Type_ShuangJi = 22,
        Equip_Type_BiShou = 23,
        Equip_Type_HuShouGou = 24,
        Equip_Type_LianChui = 25,
        Equip_Type_DaChui = 26,
        Equip_Type_DaFu = 27,
        Equip_Type_ShuangFu = 28,
        Equip_Type_Shanzi = 29,
    }

    public enum ErrorCodeType
    {
        UNKNOWN = -1,
        SUCCESS,
        PLAYER_NOT_IN_IDLE = 4,
        TIMES_NOT_ENOUGH = 31,
    }
    /// <summary>
    /// 专家类型
    /// </summary>
    public enum ExpertType
    {
        /// <summary>
        /// Count is not one past the last member. It shares the value 6 with AccessoryRefine_Exper,
        /// so a value of 6 cannot tell the two apart, and a name lookup of 6 may return either.
        /// </summary>
        MasterEquip_Expert = 1,//主武专家
        EquipStone_Expert = 2,//宝石专家
        MasterEquipStar_Expert = 3,//炼器升星专家
        FightSoul_Expert = 4,//魂珠魂师
        AccessoryEnhance_Exper = 5,//配饰强化专家
        AccessoryRefine_Exper = 6,//配饰精炼专家

        Count = 6,
    }

    public enum FashionActiveShowType
    {
        NewFashionActive = 0,//新版--合成活动
        OldFashionActive = 1,//老版--合成活动
        FashionCard = 2,//新版--卡面活动

    }

    public enum FashionQuality
    {
        /// <summary>
        /// 经典
        /// </summary>
        CLASSIC = 1,
        /// <summary>
        /// 精英
        /// </summary>
        ADVANCED = 2,
        /// <summary>
        /// 史诗
        /// </summary>
        EPIC = 3,
        /// <summary>
        /// 传说
        /// </summary>
        LEGEND = 4,
        /// <summary>
        /// 限定
        /// </summary>
        LIMITEDTIME = 5,

        #region 时装限定活动
        /// <summary>
        /// 七夕活动
        /// </summary>
        LIMIT_QIXI = 6,
        /// <summary>
        /// 中秋活动
        /// </summary>
        LIMIT_ZHONGQIU = 7,
        /// <summary>
        /// 国庆活动
        /// </summary>
        LIMIT_GUOQING = 8,
        /// <summary>
        /// 圣诞活动
        /// </summary>
        LIMIT_SHENGDAN = 9,
        /// <summary>
        /// 新春活动
        /// </summary>
        LIMIT_XINCHUN = 10,
        /// <summary>
        /// 情人节
        /// </summary>
        LIMIT_QINGRENJIE = 11,
        /// <summary>
        /// 周年庆活动
        /// </summary>
        LIMIT_ZHOUNIANQING = 12,
        /// <summary>
        /// 劳动节活动
        /// </summary>
        LIMIT_LAODONGJIE = 13,
        /// <summary>
        /// 五虎上将活动
        /// </summary>
        LIMIT_WUHUSHANGJIANG = 14,
        /// <summary>
        /// 极限竞技活动
        /// </summary>
        LIMIT_JIXIANJINGJI = 15,
        /// <summary>
        /// 军团战活动
        /// </summary>
        LIMIT_JUNTUANZHAN = 16,
        /// <summary>
        /// 贵族时装
        /// </summary>
        LIMIT_GUIZU = 17,
        /// <summary>
        /// 巅峰之魂
        /// </summary>
        LIMIT_PEAKEDNESS = 18,
        #endregion
    }

    public enum FashionTabQuality
    {
        /// <summary>
        /// All is 0, so COUNT is 5, counting All itself.
        /// </summary>
        All = 0,
        ADVANCED = 1,   //精英
        EPIC = 2,		//史诗
        SUIT = 3,       //限时皮肤
        LIMIT = 4,      //限定皮肤
        COUNT
    }
    public enum FashionTagType
    {
        NONE,//无
        IGS,//IGS
        CHAMPION,//世冠

    }

    /// <summary>
    /// 战斗类型
    /// </summary>
    public enum FightType
    {
        /// <summary>
        /// FT_INVAILD is -1, so FT_MAIN is 0.
        /// </summary>
        FT_INVAILD = -1,
        FT_MAIN,	//主战武将
        FT_ALERT,	//替补武将
        FT_REST,	//休整武将
    }

    public enum FiveEleBornRelation
    {
        None,
        Born,//我生
        Equal,//相同
        BeRestrained,//我被克
    }
    public enum FiveEleRelation
    {
        None,
        Restrain,//我克
        BeRestrained,//我被克
        Equal,//相同
    }

    public enum FiveElements
    {
        /// <summary>
        /// FIVE_ELEMENTS_ALL is -1 and FIVE_ELEMENTS_NULL is 0. The elements run from METAL at 1
        /// through EARTH at 5, COMMON is 6, and FIVE_ELEMENTS_MAX is 7.
        /// </summary>
        FIVE_ELEMENTS_ALL = -1,     //全部
        FIVE_ELEMENTS_NULL = 0,	   // 无
        FIVE_ELEMENTS_METAL,       // 金系
        FIVE_ELEMENTS_WOOD,        // 木系
        FIVE_ELEMENTS_WATER,       // 水系
        FIVE_ELEMENTS_FIRE,        // 火系
        FIVE_ELEMENTS_EARTH,       // 土系
        FIVE_ELEMENTS_COMMON,      // 通系
        FIVE_ELEMENTS_MAX,
    }

    /// <summary>
    /// The byte backing limits these members to the range 0–255.
    /// </summary>
    public enum FlashRelatePosXZType : byte
    {
        None,
        TargetToSelfX,
    }

    public enum FlashRelatePosYType : byte
    {
        Absolute,
        Relative,
    }

    public enum FlashToSelfType : byte
    {
        None,
        Nothing,
        Disappear,
    }

    /// <summary>
    /// FlowType and FollowType have the same members and values but are separate types. Converting
    /// between them needs an explicit cast.
    /// </summary>
    public enum FlowType
    {
        EFT_Body = 0,
        EFT_Weapon,
    }
    public enum FollowType
    {
        EFT_Body = 0,
        EFT_Weapon,
    }
    public enum FrameworkType
    {
        Single = 0,
        Multi,
        Video,
        Verify,
        Watch,
    }

    /// <summary>
    /// 功能类型
    /// </summary>
    public enum FunType
    {
        Dialog = 1, //只弹出文字信息
        OpenUI = 2,
        Transmit = 3, //传送
        Scenario = 99,
    }

    /// <summary>
    /// 类正兵器进阶消耗物品
    /// </summary>
    public enum GODWEAPONCOSTITEM
    {
        Resource_Godweapon_316 = 316,
        Resource_Godweapon_317 = 317,
        Resource_Godweapon_318 = 318,
        Resource_Godweapon_319 = 319,
        Resource_Godweapon_322 = 322,
        Resource_Godweapon_323 = 323,
        Resource_Godweapon_324 = 324,
    }

    /// <summary>
    /// 热更类型转换
    /// </summary>
    public enum GameHotMiscType
    {
        /// <summary>
        /// The numeric values are the keys this code uses. The larger numbers in the trailing
        /// comments are different figures and are not the enum values.
        /// </summary>
        HEROES_WAR_DEFINETE_WIN_MAX_FIGHT_DIFF = 20,      //71300 傲神界比赛必胜战力差
        HEROES_WAR_DEFINETE_WIN_MAX_FIGHT_DIFF_PER = 21,      //71301 傲神界比赛必胜战力比例
        RAND_PAY_TIME_OVER_SEC = 40,           //72100 付款超时时间
        IP_PING_TEST_SWITCH = 41,           //72200 IP测试开关
        CLIENT_LOG_UPLOAD_ADDR = 42,           //74200 客户端日志上传地址

        COMMUNITY_SVR_ADDRESS = 50,           //77100 社交服地址 分 ip ，端口， 路径

        ENABLE_RANK_AUTOFIGHT = 61,           //78100 排位赛自动对战开关

        ENABLE_MOBA_AUTOFIGHT = 62,           //78101 Moba自动对战开关

        ENABLE_CLIENT_REPORT_LAGRECORD = 70,           //79100 客户端上报 卡顿记录信息到 服务器开关 0 关闭上报, 1 开启上报

        ENABLE_SDK_DEBUG_LOG = 71,           //79101 SDK 调试开关  0: 不能打开 sdk log,  1 : 开启sdk 的debug 调试
        ENABLE_CLIENT_DEBUG_LOG = 72,           //79102 client 调试开关  0: 不能打开 client debug 日志 , 以及远程控制台和报错面板等client 级别的开关,  1 ： 开启 client debug 日志,打开client 管理器入口

        LagStandardTime = 73,  //卡顿计算标准 单位秒
        NetStandardTime = 74,   //网断计算标准 单位秒

        /// <summary>
        /// Each member here carries two numbers in its comment, and neither is the enum value. The
        /// enum values run from 90 to 100.
        /// </summary>
        ANTI_ADDICTION_COST_OFF = 90,//20201       //40 发起消费开关
        ANTI_ADDICTION_GUEST_SWITCH = 91,//20202       //41 游客模式开关
        ANTI_ADDICTION_GUEST_TOTAL_TIME = 92,//20203       //42 切换游客模式后，总计可玩时长（分钟）

        ANTI_ADDICTION_ID_CHECK_LOGIN_SWITCH = 93,//20204       //43 认证
        ANTI_ADDICTION_TIME_SWITCH = 94,//20205       //44 消息播放
        ANTI_ADDICTION_YANG_WORKDAY_TIME = 95,//20206       //45 电源使用率
        ANTI_ADDICTION_YANG_HOLIDAY_TIME = 96,//20207       //46 绑定账号时长
        ANTI_ADDICTION_YANG_UNFORBIDEN_TIME = 97,//20208       //47 未成年警告 开关
        ANTI_ADDICTION_YANG_AGE = 98,//20209       //48 未成年判定时间值 18岁，单位s
        ANTI_ADDICTION_UN_ID_CHECK_AGE = 99,//20210       //49 未实名时间判定值 8岁
        ANTI_ADDICTION_GUEST_COST_OFF = 100,//28015       //50 游客模式下,消费开关

        COUNTRY_AREA = 102, //20212,200211       //52 国家配置

        YIDUN_SHIELD_ADDR = 110,//75000       //60 易盾数据上传的服务器地址
        YIDUN_SHIELD_PORT = 111,//75001       //61 易盾数据上传的服务器端口

        //易盾加固同时修改以上
        NETEASE_SHIELD_ADDR = YIDUN_SHIELD_ADDR,//75000       //60 易盾数据上传的服务器地址
        NETEASE_SHIELD_PORT = YIDUN_SHIELD_PORT,//75001       //61 易盾数据上传的服务器端口

        GAME_NOTICE_TIME = 750,//游戏公告可显示时间
        GAME_NOTICE_LEVEL = 751,//开启等级
        GAME_NOTICE_SETTING = 752,//游戏公告界面刷新时间间隔
        
        VIP_RechargeUnit = 760,
    }

    public enum GameStateType
    {
        /// <summary>
        /// GST_Invaild is -1, and every real state is pinned explicitly from 0 to 31. The values
        /// hold even if lines are moved.
        /// </summary>
        GST_Invaild = -1,
        GST_Main = 0,
        GST_Loading = 1,
        GST_Login = 2,
        GST_SelectArea = 3,		// 选区
        GST_CreatRole = 4,      // 创建角色
        GST_NewbieScene = 5,    // 新手场景
        GST_CreatRole_Sub_Normal = 6,   // 创建角色 子状态 设置界面
        GST_CreatRole_Sub_Loading = 7,  // 创建角色 子状态 过渡界面
        GST_Novice = 8,         // 新手指引
        GST_Update = 9,         // 热更新
        GST_Logo = 10,           // loge界面
        GST_MainScene = 11,
        GST_PVM = 12,
        GST_EVM = 13,
        GST_PVR = 14,
        GST_PVP = 15,           // pvp战斗
        GST_ASYNCPVP = 16,

        GST_ACTIVE = 17,
        GST_LOBBY = 18,         // 大厅
        GST_LOBBY_CITY = 19,    // 城镇
        GST_LOBBY_ROOM = 20,    // 房间
        GST_LOBBY_ROOMLOADING = 21, // ready状态
        GST_LOBBY_ROOMNORMAL = 22,  // 加入房间后的状态
        GST_QuickRunGame = 23,  // 飞行冒险，越野跑

        GST_Challenge = 24,     // 冥界主宰

        GST_Video = 25,         // 录像界面

        GST_SelectLanguage = 26,       //语言选择

        GST_StandAlone = 27,       //单机游戏竞技

        GST_Practice = 28,      //练习模式

        GST_Watch = 29,         //观看

        GST_VideoAni = 30,      // 录像界面（动画）

        GST_Transfer = 31,      //!<直接进入转圈的状态
    }

    /// <summary>
    /// 1     数值类型    原样显示数值
    /// 2     百分比    数值 / 100
    /// 3     千分比    数值 / 1000
    /// 4     万分比    数值 / 10000
    /// </summary>
    public enum GameValueType
    {
        /// <summary>
        /// The displayed value is the raw value divided by the factor for the type. For example, a
        /// raw 1500 shows as 1500 for VALUE, 15 for PERCENT, 1.5 for THOUSAND and 0.15 for
        /// TEN_THOUSAND.
        /// </summary>
        VALUE = 1,      //数值类型    原样显示数值
        PERCENT = 2,    //百分比    数值 / 100
        THOUSAND = 3,   //千分比    数值 / 1000
        TEN_THOUSAND = 4,//万分比    数值 / 10000
    }

    /// <summary>
    /// 游戏实际采用的世界类型
    /// 注:这一部分不进行逻辑运算
    /// </summary>
    public enum GameWorldType
    {
        /// <summary>
        /// MainLogic is 0 and Predict is 1.
        /// </summary>
        MainLogic,           // 在帧同步执行
        Predict, // 在Update帧执行

    }
    public enum GhostringType
    {
        /// <summary>
        /// 按距离
        /// </summary>
        Distant = 0,

        /// <summary>
        /// 按时间
        /// </summary>
        Time,
        Interval = Time
    }

    public enum GlobalRedPoint
    {
        /// <summary>
        /// The IDs are explicit and leave gaps, such as 2 and 4 through 8. Unused numbers are not
        /// implied to be free for reuse.
        /// </summary>
        RedPoint_Mall_MonthCardReward = 1,//月卡红点
        RedPoint_Mall_StoreFreeReward = 3,//商城免费红点
        RedPoint_BattlePass_MainReward = 9,//战令主奖励红点
        RedPoint_BattlePass_Task = 10,//战令任务红点
        RedPoint_PlayerShow_Setting_Title = 11,//称号界面稀有称号红点
        RedPoint_PlayerShow_Setting_PlayerHead = 12,//头像头框红点
        RedPoint_Spell_Assembly = 13,//咒灵组装红点
        RedPoint_Spell_LevelUp = 14,//升级红点
        RedPoint_Spell_StarUp = 15,//升星红点
        RedPoint_Activity_LoginReward = 17,//神谕-自动签到领奖
        RedPoint_Activity_FunDevelop = 19,//神谕-活动-新功能系统开启
        RedPoint_Activity_OnlineReward = 21,//神谕-自动签到领奖-领取一次后，每日领奖红点
        RedPoint_Activity_DailyTask = 22,//红点-活动-任务栏
        RedPoint_Activity_DailyTaskProgress = 24,//红点-活动-任务栏-(显示未领取则显示红点，全部完成，换日刷新后仍能显示)
        RedPoint_Activity_LuckTreasure = 25,//红点-活动-幸运宝藏
        RedPoint_Gem_HolyTag = 26,//红点-圣物系统tab
        RedPoint_Gem_Holy = 27,//红点-圣物系统单个圣物红点
        RedPoint_Gem_HolyUpStar = 28,//红点-圣物系统单个圣物升星红点
        RedPoint_Collection_Buddies = 29,
        RedPoint_Collection_BoxReward = 30,
        RedPoint_RoleTrain_Awards = 31,
        RedPoint_Activity_RankChallenge = 32,//神谕-活动-赛季赛-天梯挑战赛 时间有找
        RedPoint_DemonSpirit_Assembly = 33,
        RedPoint_DemonSpirit_Levelup = 34,
        RedPoint_DemonSpirit_StarUp = 35,
        RedPoint_Activity_Show = 36, //普通活动的红点由策划配置跳转
    }

    public enum GoGo_Type
    {
        noPosition = -1,
        /// <summary>
        /// noPosition is -1, so GO_LEFT is 0, GO_RIGHT is 1 and GO_ALL is 2.
        /// </summary>
        GO_LEFT,
        GO_RIGHT,
        GO_ALL
    }
    /// <summary>
    /// As a struct, a default GodConfig holds zeros in its numeric fields.
    /// </summary>
    public struct GodConfig
    {
        public int nType;
        public float fOutline;
        public LColor color;
        public int nTwinkleID;
    }
    public enum GroupBehaviorType
    {
        Survive = 1,        //!<坚守波次
    }

    public enum GrowthGuideTaskType
    {
        /// <summary>
        /// The members start at 0, so each value is one less than the number in its comment. For
        /// example, GrowthGuide_Exp is 0, and Count is 14.
        /// </summary>
        GrowthGuide_Exp,     //1-经验
        GrowthGuide_Gold,     //2-铜币
        GrowthGuide_Diamong,    //3-元宝
        GrowthGuide_Thew,    //4-体力
        GrowthGuide_Vigor,     //5-精力
        GrowthGuide_Buddy,    //6-武将
        GrowthGuide_Stone,    //7-宝石
        GrowthGuide_Fightsoul,  //8-魂珠
        GrowthGuide_Jewel,    //9-饰品
        GrowthGuide_BreakthroughStone,  //10-突破石
        GrowthGuide_Rouse,  //11-塑造石
        GrowthGuide_StarStone,   //12-升星石
        GrowthGuide_Wing,   //13-羽翼
        GrowthGuide_GateItem,  //14-闸门钥匙
        Count
    }

    public enum GrowthGuideType
    {
        /// <summary>
        /// No member is pinned, so Achievement_TailyTask is 0 and Growthguide_material is 6.
        /// </summary>
        Achievement_TailyTask,//每日任务
        Achievement_ChallengeTask,//神魔试炼任务
        Achievement_GrowUpTask,//成长任务
        GrowthGuide_Strong,//最强攻略
        Growthguide_resources, //物资获取
        Growthguide_reward,//当日活跃度奖励任务清单
        Growthguide_material,//物资养成
    }

    public enum GuideSetting
    {
        /// <summary>
        /// The settings start at 1, so GST_Max is 10, one above the highest setting, which is 9.
        /// </summary>
        GST_ZaozuoMode = 1,
        GST_FightSoulDecompose_Quality1 = 2,
        GST_FightSoulDecompose_Quality2 = 3,
        GST_FightSoulDecompose_Quality3 = 4,
        GST_ChangeName = 5,
        GST_GuideVeteranMode = 6,	// 老玩家模式
        GST_HasSelectGuide_Mode = 7, // 已经选择过本命盟
        GST_RealNameAuth = 8,  //已提示过实名认证
        GST_FightSoulDecompose_Quality0 = 9, // 魂珠0号品质提示
        GST_Max
    }

    public enum GuideTriggerEvent
    {
        /// <summary>
        /// The events are explicit and fall into the 2000, 3000 and 4000 ranges.
        /// </summary>
        eTimeOK = 2001,
        eNewPvm = 3000,
        eChooseTouxiang003 = 3001,
        eNewPvmElit = 3002,
        eSenarioEnd = 3003,
        eChangellengeDestroy = 3004,
        eNewPvmChapter = 3005,
        eNotNormalPvmCenter = 3006,
        eDragNormalPvm = 3007,
        eNotElimitPvmCenter = 3008,

        eHideGuide = 4000,
        eHideUnlockNewFunction = 4001,
    }

    public enum HaloType
    {
        Hero = 0,//英雄
    }

    public enum HeaderState
    {
        // 未激活状态
        NotActive = 0,
        // 未激活可以激活状态
        CanActive = 1,
        // 已经激活状态
        Activated = 2,
        // 激活或者后天穿戴状态
        Wear = 3,
    }
    public enum HeaderType
    {
        // 初始化和其它
        Other = 0,
        // 武将
        Buddy = 1,
        // 魔灵
        Fashion = 2,
        // 活动
        Activity = 3
    }

    public enum HeroDevelopType
    {
        /// <summary>
        /// Null is -1 and Uplevel is 0, so a default HeroDevelopType is Uplevel, not Null.
        /// </summary>
        Null = -1,          //无
        Uplevel = 0,        //升级
        UpStar = 1,         //升星
        UpSkill = 2,        //升技
        Detail = 3,         //详情按钮详情界面(预览)
        Show = 4,           //只显示武魂
        ShowDetail = 5,     //显示详情
    }

    public enum HeroIndex
    {
        Zero_Index = 0,
        One_Index = 1,
        Two_Index = 2,
        Three_Index = 3,
    }

    /// <summary>
    /// 活动规则类型
    /// </summary>
    public enum HotRuleType
    {
        /// <summary>
        /// Each value is 10 less than the number in its comment.
        /// </summary>
        RT_RechargeEvent = 0,               //10充值活动-累充送
        RT_TurnLuckyDraw = 1,               //11转盘摇奖
        RT_LimitDraw = 2,                   //12限时抽取
        RT_ZhuGeShenGua = 3,                //13诸葛神卦
        RT_LuckyTreasure = 4,               //14幸运宝藏
        RT_ZhaoMu = 5,                      //15秘宝活动-招募活动
        RT_DoubleRecharge = 6,              //16双倍充值
        RT_Accumulate = 7,                  //17累计充值
        RT_ExchangeAct = 8,                 //18兑换活动（赛季积分兑换）
        RT_TimeLimit_leichong = 9,          //19定时活动-类累充       2021.9.13
        RT_TimeLimit_leixiao = 10,          //20定时活动-类累消       2021.9.15
        RT_TimeLimit_danchong = 11,         //21定时活动-类单充       2021.9.15
        RT_TotalRecharge = 12,              //22总单笔充值活动 2021年9月16日
        RT_ProductionAct = 13,              //23生产类活动 //生产类需求文档 2021年10月13日
        RT_DailyCost = 14,                  //24每日消耗 2022年7月19日
    }

    public enum ICON_NEED_STATE
    {
        /// <summary>
        /// NONE is 0, followed by JIXU at 1 and XUYAO at 2.
        /// </summary>
        NONE,

        JIXU,
        XUYAO,
    }

    public enum ICON_STATE
    {
        STATE_NORMAL = 0,
        STATE_PRESSED = 1,
        STATE_HOVER = 2,
    }


} //namespace GameData
