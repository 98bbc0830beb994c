/*
 * Defines the GameData integer codes as plain enums, with no methods, fields or shared state.
 * Every member is given an explicit number, and every enum keeps the default int underlying type,
 * so editing a number changes what a cast from int yields. Several enums reuse a value under two
 * names, skip numbers, or have no member for 0, which is still the default of each. Several end
 * with a Count, COUNT, MAX or End member one above their highest regular value, usable as an array
 * length or loop bound.
 */
using System;

namespace GameData
{
    /// <summary>
    /// Values sit in separate bands (1–72, 101–118, 201–207, 301–373, 401–507, 21001–21002) with
    /// gaps inside them, so members cannot be walked by incrementing an int. No member is 0, so
    /// default(PlayerAttrID) has no name and Enum.IsDefined returns false for it.
    /// </summary>
    public enum PlayerAttrID
    {
        /// <summary>
        /// From 1 to 45 many values coincide with ResourceItemID, so an int cast moves between the
        /// two enums: Thew (8) becomes Resource_Thew (8) and Vcoin (6) becomes Resource_YB (6). The
        /// names do not always pair up: 10 is Profile_RefineStone here but Resource_BUDDY_DRAGON
        /// there, and 2 has no ResourceItemID member.
        /// </summary>
        Profile_TaiChiTicket = 1,
        Profile_HighHappyTicket = 2,
        Profile_FightSoulRelic = 5,
        Vcoin = 6,
        Silver = 7,
        Thew = 8,
        Profile_STONE_FRAG = 9,
        Profile_RefineStone = 10,
        BreakthroughStone = 11,
        Profile_happyTicket = 12,
        Profile_FightSoulExp = 13,
        Profile_FightSoulFrag = 14,
        Profile_JuniorStoneFrag = 15,
        Profile_RunningHero = 16,
        Profile_FuHuoBi = 17,
        Profile_ArenaPoint = 18,
        Profile_TeamBi = 19,
        Profile_LevelTeamBi = 20,
        ACTIVE_DEGREE = 21,
        Profile_SuperLevelTeamBi = 22,
        Profile_SKILL_POINT = 23,
        Profile_GuildCoins = 24,
        Profile_OldCoins = 25,
        Profile_Antique = 26,
        Profile_Vigor = 27,
        Profile_AWAKE_DRUG = 28,
        Profile_GOLD_DRAGON = 29,
        Profile_POINT_STONE = 30,
        Profile_FORTIFED_SPAR = 31,
        Resource_GOD_FEATHER = 32,
        Resource_WingStone = 33,
        Resource_GateItemStone = 34,
        Resource_NewbieActive = 35,
        Resource_Piece = 36,
        Resource_CopyItemTicketMid = 37,
        Resource_CopyItemTicketHig = 38,
        Resource_SeasonActivityExp = 39,
        Resource_seasonActivityTicket = 40,
        Resource_silverShovel = 41,
        Resource_goldShovel = 42,
        Resource_HonorPoint = 43,
        Resource_GodWeaponLock = 44,
        Resource_GodWeaponStone = 45,
        /// <summary>
        /// ResourceItemID has no member with 48, so casting this value across gives an unnamed
        /// ResourceItemID.
        /// </summary>
        fiveTrialTicket = 48,
        Resource_FightingSilkBagCoin = 50,
        SevenDayDocumentActive = 70,
        DailyTaskActivation = 71,
        WeeklyTaskActivation = 72,
        UserID = 101,
        NickName = 102,
        TeamLevel = 103,
        EXP = 104,
        VIPLevel = 105,
        Profile_Vip_Exp = 106,
        BreakthroughLevel = 107,
        Rouse = 108,
        InviteID = 109,
        TowerStorey = 113,
        CurWearDesignationID = 114,
        Image = 115,
        HEAD_FRAME = 116,
        GUILD_ID = 117,
        GUILD_NAME = 118,
        Creat_Time = 201,
        LAST_THEW_RECOVER_TIME = 202,
        LAST_SKILL_POINT_RECOVER_TIME = 203,
        LAST_VIGOR_RECOVER_TIME = 205,
        LastLoginTimeStamp = 207,
        FightPower = 301,
        Profile_Grade = 302,
        Profile_HistoryGrade = 303,
        SEASON_HISTORY_GRADE = 304,
        SECTION = 305,
        FightPowerPvp = 306,
        Profile_JunGong = 307,
        Profile_CurTouXiang = 308,
        Profile_PKTimes = 311,
        Profile_PKWinTimes = 312,
        Profile_PkLianShengTimes = 313,
        Profile_HistoryPkLianShengTimes = 314,
        PK_PerfectWinTimes = 315,
        PK_KingTimes = 316,
        PK_INVISIBLE_SCORE = 318,
        Profile_TeamHighScore = 321,
        ASSIST_DAILY_TIMES = 324,
        ASSIST_WEEKLY_TIMES = 325,
        ASSIST_TOTAL_TIMES = 326,
        FOREVER_TEN_CARD = 331,
        LEVEL1_MAX_COPY = 341,
        LEVEL2_MAX_COPY = 342,
        Profile_BestDuelRank = 351,
        Profile_SecretAreaLevel = 371,
        WEEK_ACTIVE_DEGREE = 372,
        CurSectionStar = 373,
        MaxHero = 401,
        MainHero = 402,
        Profile_CurLeftEntity = 403,
        Profile_CurRightEntity = 404,
        MainHeroGuid = 405,
        Profile_CurLeftEntityGuid = 406,
        Profile_CurRightEntityGuid = 407,
        Profile_CurStar = 408,
        Profile_LeftStar = 409,
        Profile_RightStar = 410,
        Profile_MainHeroFashionShow = 411,
        Profile_CurAchievement = 421,
        Profile_CurMail = 431,
        Profile_CurFestivalTask = 432,
        Profile_GuideID = 441,
        /// <summary>
        /// Gate n is 450 + n, so Profile_Gate3 is 453; no member has 450.
        /// </summary>
        Profile_Gate1 = 451,
        Profile_Gate2 = 452,
        Profile_Gate3 = 453,
        Profile_Gate4 = 454,
        DAY_BUY_SKILL_POINT_TIMES = 455,
        Profile_ChangeNameCount = 456,
        /// <summary>
        /// Quality n is 481 + n: quality 1 is 482 and quality 5 is 486; no member has 481.
        /// </summary>
        Profile_RefineStoreQuality1 = 482,
        Profile_RefineStoreQuality2 = 483,
        Profile_RefineStoreQuality3 = 484,
        Profile_RefineStoreQuality4 = 485,
        Profile_RefineStoreQuality5 = 486,
        Profile_FREEFIGHT2V2_WIN = 490,
        Profile_FREEFIGHT2V2_COUNT = 491,
        Profile_FREEFIGHT2V2_MVP = 492,
        Profile_Moba3v3_Total_Mvp_Count = 500,
        Profile_Moba3v3_Total_Tower_Count = 501,
        Profile_Moba3v3_Total_KILL_COUNT = 502,
        Profile_FREEFIGHT_WIN = 506,
        Profile_FREEFIGHT_COUNT = 507,
        /// <summary>
        /// Every member from LastCopy through Profile_ArenaCD reuses a value declared earlier:
        /// LastCopy and Profile_happyTicket are both 12, and Profile_ArenaCD and
        /// Resource_seasonActivityTicket are both 40. Parsing either name gives the same value, a
        /// switch cannot have case labels for both, and ToString returns a single name that need
        /// not be the one written.
        /// </summary>
        LastCopy = 12,
        Profile_Gold_Card_Count = 22,
        Profile_YB_Card_Count = 23,
        Profile_Today_Gold_Card_Count = 24,
        Profile_Last_Gold_Card_Time = 25,
        Profile_Last_YB_Card_Time = 26,
        Profile_SkillPoint = 28,
        Profile_SkillPoint_LastTime = 29,
        Profile_Luck_Point = 30,
        Arena_Num = 35,
        Arena_LastFightTime = 36,
        Profile_ArenaCD = 40,
        /// <summary>
        /// Avatar n is 21000 + n, far above every other member.
        /// </summary>
        Profile_Buddy_Equip_Avatar1 = 21001,
        Profile_Buddy_Equip_Avatar2 = 21002,
        /// <summary>
        /// Count is one above the highest member (21002), not the number of members; the enum
        /// declares far fewer names than 21003.
        /// </summary>
        Count = 21003,
    }

    /// <summary>
    /// Values run from 0 to 9 with no gaps, so default(PrepareType) is Copy and any int from 0 to 9
    /// casts to a named member.
    /// </summary>
    public enum PrepareType
    {
        Copy = 0,
        PK_KOFSingle = 1,
        PK_KOFInvite = 2,
        PK_FreeSingle = 3,
        PK_FreeInvite = 4,
        PK_Async = 5,
        GuildCopy = 6,
        GuildPk = 7,
        GuildPromotion = 8,
        DaNaoTianGong = 9,
    }

    /// <summary>
    /// Prize_SubType_None is 0, so a PrizeSubType left at its default reads as None.
    /// </summary>
    public enum PrizeSubType
    {
        Prize_SubType_None = 0,
        Prize_SubType_Fabao = 1,
        Prize_SubType_Yaolin = 2,
        Prize_SubType_Lianhun = 3,
        Prize_SubType_Linshi = 4,
    }

    /// <summary>
    /// Values start at 1, so default(PrizeType), which is 0, has no name.
    /// </summary>
    public enum PrizeType
    {
        Prize_RandomChest = 1,
        Prize_OptionalChest = 2,
        Prize_Gift = 3,
    }

    public enum PvmType
    {
        PT_Normal = 0,
        PT_Elimit = 1,
        PT_Nightmare = 2,
        PT_Guild = 3,
        PT_GuildChallenge = 4,
        PT_LevelTeam = 5,
    }

    /// <summary>
    /// CanReceive is 0, so a ReceiveState left at its default reads as CanReceive rather than
    /// CanNotReceive.
    /// </summary>
    public enum ReceiveState
    {
        CanReceive = 0,
        CanNotReceive = 1,
        Received = 2,
    }

    /// <summary>
    /// No member is 0, so the default value of this enum is unnamed.
    /// </summary>
    public enum RecruitPreviewItemType
    {
        Hero = 1,
        Fragment = 2,
    }

    /// <summary>
    /// RedPointType_None is 0 and is the default; the other kinds run 1 to 5 without gaps.
    /// </summary>
    public enum RedPointType
    {
        RedPointType_None = 0,
        RedPointType_Normal = 1,
        RedPointType_Text = 2,
        RedPointType_Num = 3,
        RedPointType_Box = 4,
        RedPointType_Alarm = 5,
    }

    /// <summary>
    /// UnknowRegion is 0, so an unset Region reads as UnknowRegion.
    /// </summary>
    public enum Region
    {
        UnknowRegion = 0,
        China = 1,
        China_Taiwan = 2,
        China_HongKong = 3,
    }

    /// <summary>
    /// Values run 0 to 50, with no member for 2–4, 46, 48 or 49. Count (51) is one above
    /// Resource_FightingSilkBagCoin (50), so an array of length Count can be indexed by every
    /// member, and the slots for the missing numbers stay unnamed.
    /// </summary>
    public enum ResourceItemID
    {
        None = 0,
        Resource_TaiChiTicket = 1,
        Resource_FightsoulRelic = 5,
        Resource_YB = 6,
        Resource_YL = 7,
        Resource_Thew = 8,
        Resource_StoneFrag = 9,
        Resource_BUDDY_DRAGON = 10,
        Resource_BreakthroughStone = 11,
        Resource_HappyTicket = 12,
        Resource_FightsoulExp = 13,
        Resource_FightsoulFrag = 14,
        Resource_JuniorStoneFrag = 15,
        Resource_RunningHero = 16,
        Resource_ReviveCoin = 17,
        Resource_HonorCoin = 18,
        Resource_Team = 19,
        Resource_LevelTeam = 20,
        Resource_ActiveDegree = 21,
        Resource_SuperLevelTeam = 22,
        Resource_SkillPoint = 23,
        Resource_Contribute = 24,
        Resource_OldCoin = 25,
        Resource_OldTreasure = 26,
        Resource_Vigor = 27,
        Resource_AWAKE_DRUG = 28,
        Resource_GOLD_DRAGON = 29,
        Resource_POINT_STONE = 30,
        Resource_FORTIFED_SPAR = 31,
        Resource_GOD_FEATHER = 32,
        Resource_WingStone = 33,
        Resource_GateItemStone = 34,
        Resource_NewbieActive = 35,
        Resource_Piece = 36,
        Resource_CopyItemTicketMid = 37,
        Resource_CopyItemTicketHig = 38,
        Resource_SeasonActivityExp = 39,
        Resource_seasonActivityTicket = 40,
        Resource_SilverShovel = 41,
        Resource_GoldenShovel = 42,
        Resource_HonorPoint = 43,
        Resource_GodWeaponLock = 44,
        Resource_GodWeaponStone = 45,
        Resource_FashionFrag = 47,
        Resource_FightingSilkBagCoin = 50,
        Count = 51,
    }

    public enum RoomAngleOfView
    {
        RV_Battle = 0,
        RV_Prepare = 1,
        RV_Watch = 2,
        RV_Video = 3,
    }

    /// <summary>
    /// P1 to P4 are 0 to 3 and can index a four-slot array directly; PrepareBattle (20) would be
    /// out of range for such an array.
    /// </summary>
    public enum RoomPos
    {
        P1 = 0,
        P2 = 1,
        P3 = 2,
        P4 = 3,
        PrepareBattle = 20,
    }

    /// <summary>
    /// Values run from 0 to 56 with only 22 missing.
    /// </summary>
    public enum RuleType
    {
        RT_Fight = 0,
        RT_Cooperation = 1,
        RT_Chuangguan = 2,
        RT_Paoku = 3,
        RT_Paihang = 4,
        RT_LevelTeam = 5,
        RT_OfflinePk = 6,
        RT_RunningHero = 7,
        RT_BossWar = 8,
        RT_KofRule = 9,
        RT_RefineSoul = 10,
        /// <summary>
        /// RT_Max shares 10 with RT_RefineSoul, so a switch cannot list both and ToString on 10
        /// returns one of the two names. Members from RT_Turnplate (11) onward lie above RT_Max, so
        /// RT_Max is not the largest value in the enum.
        /// </summary>
        RT_Max = 10,
        RT_Turnplate = 11,
        RT_KarmaShelf = 12,
        RT_ResourceKeep = 13,
        RT_FestivalRule = 14,
        RT_GuildMy = 15,
        RT_CangBaoGe = 16,
        RT_KillMons = 17,
        RT_DanJI = 18,
        RT_QiangHua = 19,
        RT_GuildCopy = 20,
        RT_Hero = 21,
        RT_GroupPurchase = 23,
        RT_SlotMachine = 24,
        RT_SecretRoom = 25,
        RT_GuildPk = 26,
        RT_GuildPromotion = 27,
        RT_Accessory = 28,
        RT_AssistanceRule = 29,
        RT_Struggle = 30,
        RT_Wing = 31,
        RT_DelegateTask = 32,
        RT_CopyItem = 33,
        RT_InviteFriend = 34,
        RT_Moba = 35,
        Rt_SeasonActivity = 36,
        RT_TSports = 37,
        RT_TGaneralsAward = 38,
        RT_LuckyDraw = 39,
        RT_GodWeapon = 40,
        RT_EarlyDays = 41,
        RT_NewbieAct = 42,
        RT_HeroFarm = 43,
        RT_ClimbTower = 44,
        RT_Designation = 45,
        RT_DemonSpirit = 46,
        RT_Honor = 47,
        RT_FiveTrial = 48,
        RT_ProtectMonk = 49,
        RT_MasterEquip = 50,
        RT_FightSoul = 51,
        RT_AdvanceRoutine = 52,
        RT_PeakSpirit = 53,
        RT_PanTaoYuan = 54,
        RT_ConText = 55,
        RT_HeroesWar = 56,
    }

    /// <summary>
    /// Values 0 to 4 coincide with SkillPosition's SKILL_ZERO to SKILL_FOUR, so an int cast maps
    /// SKILL_2 to SKILL_SECOND; SkillPosition also has members above 4 that this enum lacks.
    /// </summary>
    public enum SKillSort
    {
        SKILL_NORMAL = 0,
        SKILL_1 = 1,
        SKILL_2 = 2,
        SKILL_3 = 3,
        SKILL_4 = 4,
    }

    public enum ScenairoCreateType
    {
        normal = 0,
        end = 1,
    }

    /// <summary>
    /// Values run 0 to 17 without gaps, with SEET_Invaild as the default 0; the two members spelled
    /// with SSET_ (11 and 12) sit in the same sequence as the rest.
    /// </summary>
    public enum ScenarioTriggerType
    {
        SEET_Invaild = 0,
        SEET_ON_ENTER_SCENE = 1,
        SEET_ON_MONSTERCOUNT = 2,
        SEET_ON_BOOSHP = 3,
        SEET_ON_MOVE = 4,
        SEET_ON_ENTITYAPPEAR = 5,
        SEET_ON_GUIDE = 6,
        SEET_MONSTER_DEATH = 7,
        SEET_PUSHMAP = 8,
        SEET_ON_PARTEND = 9,
        SEET_ON_HEROENTEREND = 10,
        SSET_ON_RUDERDEAD = 11,
        SSET_DOOROPEN = 12,
        SEET_ON_LEAVE_SCENE = 13,
        SEET_ON_LEAVE_COPY = 14,
        SEET_ON_SCENARIO_END = 15,
        SEET_PARTMONSTER_DEATH = 16,
        SEET_ON_BOOSHP_LOOP = 17,
    }

    /// <summary>
    /// Serializable resolves through the using System directive at the top, and it is the only
    /// attribute applied in this file.
    /// </summary>
    [Serializable]
    public enum SceneBuffType
    {
        /// <summary>
        /// Values are sequential, not bit flags: Boss | Monster gives 3, which is Monster, not
        /// BossAndMonster (4). No member is 0, so the default is unnamed.
        /// </summary>
        Self = 1,
        Boss = 2,
        Monster = 3,
        BossAndMonster = 4,
        All = 5,
    }

    public enum SceneDefine
    {
        Home = 0,
        Town = 1,
        RoomCity = 2,
        Guild = 3,
    }

    /// <summary>
    /// Only 301 and 302 are named, so the default 0 and every other int cast to this enum are
    /// unnamed.
    /// </summary>
    public enum SecretType
    {
        COMMON_SECRET = 301,
        CHALLENGE_SECRET = 302,
    }

    /// <summary>
    /// Codes are six-digit numbers grouped by their first three digits (400, 401, 402, 404, 406,
    /// 407), with each group counting up from 001. The groups appear out of numeric order, and 403
    /// and 405 have no members. No member is 0, so default(ServerErrorCode) has no name.
    /// </summary>
    public enum ServerErrorCode
    {
        BUDDY_NOT_EXIST = 406001,
        ALREADY_HAVED = 406002,
        SKILL_LEVEL_MAX = 406003,
        BUDDY_EXP_MAX = 406004,
        SKILL_LEVEL_LARGER_THAN_BUDDY = 406005,
        BUDDY_LEVEL_LARGER_THAN_PLAYER = 406006,
        ALREADY_SELECT_BUDDY = 406007,
        ALREADY_BUY_BUDDY = 406008,
        BUDDY_EQUIPQQH_MAX = 406009,
        BUDDY_DONTHAVE_EQUIP = 406010,
        ALREADY_IN_BATTLE = 404001,
        NO_SUCH_COPY = 404002,
        NOT_IN_BATTLE = 404003,
        NOT_OPEN = 404004,
        LOTTERY_OVER = 404005,
        LOTTERY_WRONG = 404006,
        CAN_NOT_BATTLE = 404007,
        NO_SUCH_GROUP = 404008,
        ALREADY_DRAW_REWARD = 404009,
        NO_GROUP_REWARD = 404010,
        USER_NAME_NOT_EXIST = 401001,
        USER_ID_NOT_EXIST = 401002,
        USER_NAME_ALREADY_EXIST = 401003,
        AUTH_FAILED = 401004,
        DEVICE_CREATE_TOO_MUCH = 401005,
        IP_CREATE_FREQUENTLY = 401006,
        TABLE_WRONG = 401007,
        NO_SESSION = 401008,
        ITEM_NOT_EXIST = 407001,
        ITEM_TYPE_ERROR = 407002,
        EQUIP_QH_MAX = 407003,
        HAS_AWARDER = 402001,
        TASK_NOT_EXISTS = 402002,
        NOT_REACH_LIMITATION = 402003,
        PRE_TASK_NOT_DELIVER = 402004,
        TASK_MOT_FINISH = 402005,
        PLAYER_NOT_EXISTS = 400001,
        THEW_NOT_ENOUGH = 400002,
        GOLD_NOT_ENOUGH = 400003,
        YB_NOT_ENOUGH = 400004,
        LEVEL_NOT_ENOUGH = 400005,
        DROPPRIZE_IS_NOT_EXIST = 400006,
        LOTTERY_TIMES_UP = 400007,
        PLAYER_NAME_EXISTS = 400008,
    }

    /// <summary>
    /// Values run 0 to 8 in declaration order, so an ordered comparison such as state &lt; FINGTING
    /// (6) splits the members declared before FINGTING from those after it.
    /// </summary>
    public enum ServerLobbyState
    {
        INIT = 0,
        WAIT_ALL_READY = 1,
        BUDDY_SELECTING = 2,
        WAIT_BUDDY_FINALY = 3,
        MAP_SELECTING = 4,
        WAIT_MAP_FINALY = 5,
        FINGTING = 6,
        GET_SCORE = 7,
        END = 8,
    }

    public enum SettingPart
    {
        SettingPart_zhanghu = 0,
        SettingPart_shengyin = 1,
        SettingPart_yuyin = 2,
        SettingPart_huamian = 3,
    }

    /// <summary>
    /// Values start at 1 and leave many numbers unused (9, 11–13, 16, 19, 24–30 and more), so 0 is
    /// unnamed and the members cannot be enumerated by counting.
    /// </summary>
    public enum SevenDayTaskType
    {
        CARE_MEIN_PRO_STAGE = 1,
        ONESHOT_PAY = 2,
        TOTAL_PAY = 3,
        FREEDOM_PK = 4,
        PLAYER_LEVEL = 5,
        TASK_EXIT_CAMP = 6,
        BUY_ITEM = 7,
        DIAMOND_BUY_CARD = 8,
        ELITE_COPY = 10,
        NIGHTMARE_TEAM_COPY = 14,
        ASYNC_PK = 15,
        RUNNING_HERO_COPY = 17,
        LEVEL_TEAM_COPY = 18,
        BUDDY_SKILL_LEVELUP = 20,
        BUDDY_BREAKTHROUGH = 21,
        EQUIP_STAR_USE_ITEM = 22,
        EQUIP_ELEVATION = 23,
        SPEC_ELITE_COPY = 31,
        PVE_COPY_WIPEOUT = 32,
        PVE_COPY = 33,
        SPEC_PVE_COPY = 34,
        EQUIP_INTENSITY = 35,
        TREASURE_COPY = 37,
        FAIRYLAND_COPY = 38,
        BUDDY_ROUSE = 39,
        JEWELRY_Enhance = 41,
        SEND_THEW = 42,
        Struggle_COPY = 43,
        BUY_THEW = 51,
        BUY_GOLD = 52,
        GOLD_BUY_CARD = 55,
        DIRECT_BUY_PREVIEW = 56,
        Active = 58,
        GUILD_TEAM_COPY = 62,
        Five_Trial = 63,
        Tower_Level = 64,
        Times_3V3 = 65,
        Demon_Item = 66,
        HeroFarm_RewardTimes = 67,
        Hero_Level = 68,
        Secret_Times = 69,
        Hero_StarLevel = 70,
        Hero_EquipLevel = 71,
        FightSoul_Level = 72,
        Guild_Donate = 73,
    }

    public enum ShakeType
    {
        SKT_SHAKE = 0,
        SKT_SHAKE_UI = 1,
    }

    /// <summary>
    /// Members 0 to 8 have no gaps and COUNT (9) is one past MISS (8), so an array of length COUNT
    /// holds exactly one slot per member, with NONE in slot 0.
    /// </summary>
    public enum ShowDamageLabType
    {
        NONE = 0,
        RED_HERO = 1,
        RED_KEZHI = 2,
        NORED_KEZHI = 3,
        RED_DIKANG = 4,
        NORED_DIKANG = 5,
        RED_CRIT = 6,
        NORED_CRIT = 7,
        MISS = 8,
        COUNT = 9,
    }

    /// <summary>
    /// SLT_Invalid is -1, so a default-initialized value is 0, which is SLT_Face, not SLT_Invalid;
    /// a field has to be set to SLT_Invalid explicitly to read as invalid.
    /// </summary>
    public enum ShowLooseType
    {
        SLT_Invalid = -1,
        SLT_Face = 0,
        SLT_Pos = 1,
        SLT_BanOffset = 2,
        SLT_God = 3,
        SLT_NotHurt = 4,
    }

    /// <summary>
    /// ST_MAX (37) is one above ST_GuidEvent (36), but 12, 29 and 30 have no member, so a table of
    /// length ST_MAX has three unnamed slots.
    /// </summary>
    public enum ShowType
    {
        ST_INVAILD = 0,
        ST_DIALOG = 1,
        ST_TITLE = 2,
        ST_BUBBLETALK = 3,
        ST_SOUND = 4,
        ST_FINDPATH = 5,
        ST_USESKILL = 6,
        ST_EFFECT = 7,
        ST_CAMERA = 8,
        ST_PAUSETIME = 9,
        ST_PAUSEAI = 10,
        ST_SHOWUI = 11,
        ST_DIRECTDISAPPEAR = 13,
        ST_FACERIGHT = 14,
        ST_ACT = 15,
        ST_CAMERA_ANI = 16,
        ST_KILLSELF = 17,
        ST_CAMERA_MOVE = 18,
        ST_SCENE_ANIMATION = 19,
        ST_JUMPPOINT_IN = 20,
        ST_Scene_Brief = 21,
        ST_Scene_HideUI = 22,
        ST_Scene_CameraShake = 23,
        ST_ClassicsDialog = 24,
        ST_TransHero = 25,
        ST_ChangeName = 26,
        ST_RealNameAuth = 27,
        ST_BossShow = 28,
        ST_AddBuff = 31,
        ST_BlackScreen = 32,
        ST_DIALOG_NEW = 33,
        ST_SceneShow = 34,
        ST_ActorReset = 35,
        ST_GuidEvent = 36,
        ST_MAX = 37,
    }

    /// <summary>
    /// Everything is 0, so an unset SkillChargeBreakType reads as Everything.
    /// </summary>
    public enum SkillChargeBreakType
    {
        Everything = 0,
        BeHitTimes = 1,
        LostHp = 2,
    }

    /// <summary>
    /// SCTS_None is 0 and is the default; the other tips run 1 to 5 without gaps.
    /// </summary>
    public enum SkillCostTips
    {
        SCTS_None = 0,
        SCTS_CD = 1,
        SCTS_NoEnergy = 2,
        SCTS_NoRage = 3,
        SCTS_NoOpen = 4,
        SCTS_Warning = 5,
    }

    /// <summary>
    /// Values skip 6 and 10 to 15, so SkillPosition is not contiguous, and SKILL_BUDDY_FIT is 16.
    /// </summary>
    public enum SkillPosition
    {
        SKILL_ZERO = 0,
        SKILL_FIRST = 1,
        SKILL_SECOND = 2,
        SKILL_THIRD = 3,
        SKILL_FOUR = 4,
        SKILL_BIG = 5,
        SKILL_SWITCH_BUDDY = 7,
        SKILL_SPRINT_1 = 8,
        SKILL_SPRINT_2 = 9,
        SKILL_BUDDY_FIT = 16,
    }

    public enum SkinEfficacyBone
    {
        Face = 0,
        Skin = 1,
        Skin01 = 2,
    }

    public enum SlowDownType
    {
        SeflStuck = 0,
        AllSlowDownExceptSelf = 1,
        AllSlowDown = 2,
    }

    /// <summary>
    /// Members are not in numeric order, since MAT_JINBI (7) follows 12. Some values equal those of
    /// other enums: MAT_HAPPYTICKET and Resource_HappyTicket are both 12, and MAT_JINBI and
    /// Resource_YL are both 7.
    /// </summary>
    public enum SpecialItemType
    {
        MAT_VIPHAPPYTICKET = 2,
        MAT_JINLIANSHI = 10,
        MAT_HAPPYTICKET = 12,
        MAT_JINBI = 7,
        MAT_SAODANGQUAN = 301,
        MAT_StarStone1 = 308,
        MAT_StarStone2 = 309,
        MAT_StarStone3 = 310,
        MAT_JINJIE = 311,
        MAT_GENERALSTICKET = 321,
        MAT_WingStarEnergy = 487,
        MAT_WingFragStone = 497,
    }

    /// <summary>
    /// The single stars are 10 plus their position (11, 12, 13) and the pairs use three-digit
    /// values, so these are not bit flags: FirstStar | SecondStar gives 15, which is no member, not
    /// FirstSecondStar (212).
    /// </summary>
    public enum StarDefine
    {
        NoneStar = 0,
        PerfectStar = 3,
        FirstStar = 11,
        SecondStar = 12,
        ThirdStar = 13,
        FirstSecondStar = 212,
        FirstThirdStar = 213,
        SecondThirdStar = 223,
    }

    /// <summary>
    /// Time (1) through BattleScore (13) have no gaps, and StarGradeEnd (14) is one past them, so a
    /// loop starting at 1 and running while below StarGradeEnd visits each grade once; 0 is
    /// unnamed.
    /// </summary>
    public enum StarGrade
    {
        Time = 1,
        PassCopy = 2,
        BloodVolume = 3,
        PropertyKill = 4,
        SkillTypeKill = 5,
        GeneralKill = 6,
        GeneralPassCopy = 7,
        GetProperty = 8,
        NoBuddyDeadPass = 9,
        KillAllEnimy = 10,
        KillBoss = 11,
        ProtectNpcHp = 12,
        BattleScore = 13,
        StarGradeEnd = 14,
    }

    /// <summary>
    /// Values run 1 to 17 without gaps, so Stone_Front n has value n, and default(StoneFrontType),
    /// which is 0, is unnamed.
    /// </summary>
    public enum StoneFrontType
    {
        Stone_Front1 = 1,
        Stone_Front2 = 2,
        Stone_Front3 = 3,
        Stone_Front4 = 4,
        Stone_Front5 = 5,
        Stone_Front6 = 6,
        Stone_Front7 = 7,
        Stone_Front8 = 8,
        Stone_Front9 = 9,
        Stone_Front10 = 10,
        Stone_Front11 = 11,
        Stone_Front12 = 12,
        Stone_Front13 = 13,
        Stone_Front14 = 14,
        Stone_Front15 = 15,
        Stone_Front16 = 16,
        Stone_Front17 = 17,
    }

    public enum StoneType
    {
        Stone_Type1 = 1,
        Stone_Type2 = 2,
        Stone_Type3 = 3,
    }

    /// <summary>
    /// COUNT is 16, one above VipCard (15); 12 and 13 have no member, so a table of length COUNT
    /// leaves those two slots unnamed, and slot 0 is NONE.
    /// </summary>
    public enum StoreState
    {
        NONE = 0,
        SHMI_STORE = 1,
        JINGJI_STORE = 2,
        TEAM_STORE = 3,
        LEVELTEAM_STORE = 4,
        TREASURE_STORE = 5,
        FIGHTSOUL_STORE = 6,
        FORGINGBANK_STORE = 7,
        RUNNINGHERO_STORE = 8,
        STONE_STORE = 9,
        BLACKSTORE = 10,
        GUILD_STORE = 11,
        FASHION_STORE = 14,
        VipCard = 15,
        COUNT = 16,
    }

    /// <summary>
    /// The numbering differs from StoreState: Store_Fashion is 8 here while FASHION_STORE is 14
    /// there, so the two enums cannot be converted by casting. Count (10) is one past the unbroken
    /// 0–9 run.
    /// </summary>
    public enum StoreStateMainType
    {
        None = 0,
        Store_Black = 1,
        Store_Shenmi = 2,
        Store_Zhaomu = 3,
        Store_Zhengzhan = 4,
        Store_Challenge = 5,
        Store_Jinji = 6,
        Store_Guide = 7,
        Store_Fashion = 8,
        Store_VipCard = 9,
        Count = 10,
    }

    public enum SummonAIKind
    {
        SAK_Time = 0,
        SAK_Remain = 1,
    }

    public enum SwitchHeroCondition
    {
        None = 0,
        Hit = 1,
        GroundHit = 2,
        AirHit = 3,
    }

    public enum TaskTipType
    {
        MainUI = 0,
        PvmOverUI = 1,
    }

    public enum TipsSource
    {
        JEWELRY_SOURCE = 0,
        SHELF_SOURCE = 1,
    }

    /// <summary>
    /// Members are not in numeric order: SourceType_Frag (71) follows 79, and WestStore and Friend
    /// (30, 31) follow 98. Reading the list top to bottom therefore does not give ascending values,
    /// and no member is 0.
    /// </summary>
    public enum TipsSourceType
    {
        SourceType_GuildChallenge = 53,
        SourceType_DrawCard = 54,
        SourceType_ComposeStone = 55,
        SourceType_StoreNew = 57,
        SourceType_Store = 58,
        SourceType_NormalCopy = 59,
        SourceType_ElimtCopy = 60,
        SourceType_SelectNormalCopy = 61,
        SourceType_SelectElimtCopy = 62,
        SourceType_NightmareCopy = 63,
        SourceType_SelectNightmareCopy = 64,
        SourceType_GuildCopy = 65,
        SourceType_SelectGuildCopy = 66,
        SourceType_GuildDiscuss = 67,
        SourceType_GuildCopyBox = 68,
        SourceType_RunningHero_LastFive = 69,
        SourceType_LevelTem_DarkBoss = 70,
        SourceType_Mystery_ten = 72,
        SourceType_Section_weekBox = 73,
        SourceType_Section_dayBox = 74,
        SourceType_ProtectMonk = 79,
        SourceType_Frag = 71,
        SourceType_Chanmpionship = 81,
        SourceType_LevelTem = 82,
        SourceType_RunningHero = 83,
        SourceType_JewelryForge = 84,
        SourceType_BuyGold = 85,
        SourceType_Treasure = 86,
        SourceType_Active = 87,
        SourceType_FightSoulRouse = 88,
        SourceType_AsyncBattle = 89,
        SourceType_Section = 90,
        SourceType_Struggle = 91,
        SourceType_Mystery = 92,
        SourceType_GuildPrelim = 93,
        SourceType_GuildPromotion = 94,
        SourceType_DelegateTask = 95,
        SourceType_Moba3v3 = 96,
        SourceType_SeasonActivity = 97,
        SourceType_SelectNormalCopy_small = 98,
        SourceType_WestStore = 30,
        SourceType_Friend = 31,
        SourceType_HeroFarm = 99,
        /// <summary>
        /// StoreNew n is 100 + n, so StoreNew3 is 103.
        /// </summary>
        SourceType_StoreNew1 = 101,
        SourceType_StoreNew2 = 102,
        SourceType_StoreNew3 = 103,
        SourceType_StoreNew4 = 104,
        SourceType_StoreNew5 = 105,
        /// <summary>
        /// Store n is 200 + n; 210 has no member, so there is no Store10, and Store11 is 211.
        /// </summary>
        SourceType_Store1 = 201,
        SourceType_Store2 = 202,
        SourceType_Store3 = 203,
        SourceType_Store4 = 204,
        SourceType_Store5 = 205,
        SourceType_Store6 = 206,
        SourceType_Store7 = 207,
        SourceType_Store8 = 208,
        SourceType_Store9 = 209,
        SourceType_Store11 = 211,
        /// <summary>
        /// Combine n is 300 + n, running from 301 to 305.
        /// </summary>
        SourceType_Combine1 = 301,
        SourceType_Combine2 = 302,
        SourceType_Combine3 = 303,
        SourceType_Combine4 = 304,
        SourceType_Combine5 = 305,
        SourceType_VIPGift = 401,
        /// <summary>
        /// LvlGift n is 401 + n: LvlGift1 is 402 and LvlGift9 is 410, directly after
        /// SourceType_VIPGift (401).
        /// </summary>
        SourceType_LvlGift1 = 402,
        SourceType_LvlGift2 = 403,
        SourceType_LvlGift3 = 404,
        SourceType_LvlGift4 = 405,
        SourceType_LvlGift5 = 406,
        SourceType_LvlGift6 = 407,
        SourceType_LvlGift7 = 408,
        SourceType_LvlGift8 = 409,
        SourceType_LvlGift9 = 410,
        SourceType_FirstBlood = 411,
        SourceType_Section1 = 412,
        SourceType_Section2 = 413,
        SourceType_Section3 = 414,
        SourceType_LevelTem1 = 415,
        /// <summary>
        /// ServiceActivity n is 415 + n, covering 416 to 424.
        /// </summary>
        SourceType_ServiceActivity1 = 416,
        SourceType_ServiceActivity2 = 417,
        SourceType_ServiceActivity3 = 418,
        SourceType_ServiceActivity4 = 419,
        SourceType_ServiceActivity5 = 420,
        SourceType_ServiceActivity6 = 421,
        SourceType_ServiceActivity7 = 422,
        SourceType_ServiceActivity8 = 423,
        SourceType_ServiceActivity9 = 424,
        SourceType_Accessory = 425,
        /// <summary>
        /// VIPGift n is 429 + n, so VIPGift13 is 442; 426 to 429 have no member.
        /// </summary>
        SourceType_VIPGift1 = 430,
        SourceType_VIPGift2 = 431,
        SourceType_VIPGift3 = 432,
        SourceType_VIPGift4 = 433,
        SourceType_VIPGift5 = 434,
        SourceType_VIPGift6 = 435,
        SourceType_VIPGift7 = 436,
        SourceType_VIPGift8 = 437,
        SourceType_VIPGift9 = 438,
        SourceType_VIPGift10 = 439,
        SourceType_VIPGift11 = 440,
        SourceType_VIPGift12 = 441,
        SourceType_VIPGift13 = 442,
    }

    /// <summary>
    /// Values run 1 to 20 without gaps and are separate from TipsSourceType: SourceType_NormalCopy
    /// is 8 here but 59 there, so the two enums share names without sharing values.
    /// </summary>
    public enum TipsSourceTypeNew
    {
        SourceType_Ranking = 1,
        SourceType_Ranking_TeamTime = 2,
        SourceType_Ranking_MyTime = 3,
        SourceType_Ranking_Free1v1 = 4,
        SourceType_Ranking_Free2v2 = 5,
        SourceType_Ranking_Free2v2Mvp = 6,
        SourceType_Recruit = 7,
        SourceType_NormalCopy = 8,
        SourceType_NightmareCopy = 9,
        SourceType_Competition = 10,
        SourceType_Section = 11,
        SourceType_UltraPk = 12,
        SourceType_FreePk = 13,
        SourceType_FreePk1v1 = 14,
        SourceType_FreePk2v2 = 15,
        SourceType_Arcade = 16,
        SourceType_TimeLimited = 17,
        SourceType_DailyTask = 18,
        SourceType_MainTask = 19,
        SourceType_FruitTreeIllusion = 20,
    }

    /// <summary>
    /// None is 0, so an unset TypeYF reads as None.
    /// </summary>
    public enum TypeYF
    {
        None = 0,
        Quality_YF = 1,
        Suit_YF = 2,
        Item_YF = 3,
    }

    public enum UICopyBriefType
    {
        UBT_CopyName = 0,
        UBT_CopyIntroduce = 1,
        UBT_BeginIntroduce = 2,
    }

    /// <summary>
    /// Values 0 to 5 have no gaps, then Status_Hide jumps to 99 and the rest follow from 100 with
    /// 102 unused; the default is Status_All.
    /// </summary>
    public enum UIPackType
    {
        Status_All = 0,
        Status_Item = 1,
        Status_Hero = 2,
        Status_BattleSpirit = 3,
        Status_Equit = 4,
        Status_MagicStone = 5,
        Status_Hide = 99,
        Status_Gem = 100,
        Status_DemonSpirit = 101,
        Status_designation = 103,
        Status_headFrame = 104,
    }
}
