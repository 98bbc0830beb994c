/*
 * Declares DgMsgID, an enum whose members give names to int message and event codes. The codes are
 * grouped by their leading hex digits into blocks such as 0x01xxxxxx, 0x10xxxxxx, 0x20xxxxxx,
 * 0x21xxxxxx, 0x30xxxxxx, 0x40xxxxxx, 0x50xxxxxx, 0x60xxxxxx and 0x70xxxxxx, and 0 marks the
 * invalid code. Most members have an explicit hex literal, so their place in the list does not
 * change their number, and several groups are written out of numeric order. A member written
 * without an initializer takes the previous member's value plus one, so inside those runs the
 * declaration order sets each number. The type has no methods and no state; it only supplies these
 * constants.
 */
using System.Threading.Tasks;

//定义消息ID的方法很简单, 需要如下两个步骤即可
//1. 首先将要定义的消息包含到下面的DgMsgID 枚举中去,  同时添加类似如下注释
//2. 通过右击此类, 点击 Event::创建消息通知 的方式动态生成消息类, 然后将生成的代码拷贝到 对应的 Msg_Mse_XXX 中去。 
//从开始到结束的定义方法应该能够做到:比如我想定义一个通知 新邮件到来的消息
//添加 DgMsg_NewEmlAck 到DgMsgID 枚举下
//右击此类, 点击 Event::消息通知生成,  直接拷贝代码到 消息类中
/************************************消息ID命名规则(开头)*************************************************/
//因为需要有程序和策划等多人使用, 多方使用，为了方便查找，特订此规则
//购通知/请求为Msg_MOD_XYZAck 或者 Msg_MOD_XYZNtf  CD为秒/
//后续等实现 通过lua操作有需要了在增加lua的命名规则，
//所有事件全部是以DgMsg 开头，MOD 为模块的名称（如果有缩写ID，优先使用缩写）, XYZ 为您需要定义的名字
//Mod后续都写在这里 MOD 表如下
// COMM 通用 (UI,LoadCenter,系统性，底层读表管理类等相关)
// GM  GM命令, 也是Comm
// RE 重连框架
// DA 伤害转跳类作为content头
// NT 通知消息网络部分
// Player的属性信息
// Skill相关
// Entity的通知
// Task相关
// 引导相关
// 场景相关
// Battle_Score 相关
// ISra 初始化相关
// CM 聊天协议
// AN 网络通知
/************************************消息ID命名规则(结束)*************************************************/
namespace DG
{
    /// <summary>
    /// No base type is given, so the underlying type is int. Every literal here, the largest being
    /// in the 0x70000xxx block, stays below int.MaxValue (0x7FFFFFFF); a literal of 0x80000000 or
    /// more would not compile without a wider base type. Casting any int to DgMsgID succeeds even
    /// when no member has that value, so Enum.IsDefined is the check for a listed code, and
    /// ToString on an unlisted value returns digits instead of a name. C# also accepts two members
    /// with equal values, so the compiler does not detect duplicates in this list.
    /// </summary>
    public enum DgMsgID
    {
        /// <summary>
        /// Zero is what default(DgMsgID), a new array element or an unassigned DgMsgID field holds,
        /// so any ID that was never set reads as this member. No other member is zero: every
        /// explicit literal below is nonzero, and every implicit run counts upward from a nonzero
        /// explicit value.
        /// </summary>
        DgMsg_Invalid = 0,
        /// <summary>
        /// The first numbered group starts at 0x10000001 and goes up by one per member through
        /// 0x1000000B. Because each of these lines has its own literal, reordering them changes no
        /// values.
        /// </summary>
        DgMsg_ReloadTbl = 0x10000001,		//冲锋重基表事件
        DgMsg_ReloadSkill = 0x10000002,		//冲锋重技能基表事件
        DgMsg_ReloadAct = 0x10000003,        //刷新一个新的节次
        DgMsg_ReloadScenario = 0x10000004,        // UI 刷新
        DgMsg_BroadcastTemplateID = 0x10000005, //广播选择的英雄给所有人
        DgMsg_StartChooseHeros = 0x10000006, //开始选人
        DgMsg_SelectHero = 0x10000007, //选人
        DgMsg_ConfirmHero = 0x10000008, //结束选人
        DgMsg_AllConfirmOkNtf = 0x10000009, //大家都选择好了
        DgMsg_RefreshSecretBuddyIcon = 0x1000000A,// 显示/隐藏秘境入口
        /// <summary>
        /// 0x1000000B is followed by 0x1000000D on the next member, so 0x1000000C belongs to no
        /// member and can be taken without clashing with this block.
        /// </summary>
        DgMsg_EnterLobbyNullRoom = 0x1000000B, //跳的大厅
        //最初的等级副本
        DgMsg_TeamLevel_TeamPanelShow = 0x1000000D,      //兑换
        DgMsg_TeamLevel_InviteShow = 0x1000000E,      //兑换推荐
        DgMsg_GOTOBarracks = 0x1000000F,      //前往兵营
        DgMsg_FileSystemOK = 0x10000010,            //全局文件系统加载完成
        DgMsg_AutoConfirmNtf = 0x10000011,          //自动确认
        /// <summary>
        /// 0x10000010 to 0x10000016 continue the group in steps of one. The comment-only and blank
        /// lines among them have no effect, because each value comes from its own literal.
        /// </summary>
        DgMsg_UICreatTeamWaitingRoom = 0x10000012, //创建队

        DgMsg_CanEnterBattle = 0x10000013,   // 按钮被按下
        DgMsg_SendThew = 0x10000014,  //便于解耦
        DgMsg_UI_HighScore = 0x10000015,      // 高光集锦
        // 显示邀请按钮
        DgMsg_ShowUIInviteBtn = 0x10000016,      // 隐藏组队界面
        DgMsg_ShowZhenRongBag = 0x10000017,      // 显示阵容
        DgMsg_HideIconEffect = 0x10000018,            // 隐藏图片上的特效
        /// <summary>
        /// The low digits here advance as if they were decimal: 0x10000019 is followed by
        /// 0x10000020, so 0x1000001A to 0x1000001F belong to no member. Other groups count in plain
        /// hex, so the next free code cannot be inferred from the neighbours alone.
        /// </summary>
        DgMsg_RecommendDress = 0x10000019,            // 装备后，刷新界面       
        //显示阵容UI
        DgMsg_RefreshHeroBag = 0x10000020,            // UI_ShowUI 用于刷新选择队伍UI         
        DgMsg_ShowServerName = 0x10000021,            //显示服务器名称   
        DgMsg_SelectHeroVector3 = 0x10000022,            //选人完毕3值  
        DgMsg_UpdateFriendRedTips = 0x10000023,            // 刷新好友红点
        /// <summary>
        /// This alone uses 0x10000024, so a handler registered for it is called only for this
        /// notification.
        /// </summary>
        DgMsg_UpdateFriendRedTipsXianfang = 0x10000024,            // 刷新好友仙方红点
        /// <summary>
        /// This uses 0x10000026, which no other member has.
        /// </summary>
        DgMsg_UpdateJewelryBag_KarmaShelf = 0x10000026,           //孽镜台刷新
        /// <summary>
        /// 0x10000025 is written after 0x10000026, but both are explicit literals, so swapping the
        /// lines changes nothing. Enum.GetValues and Enum.GetNames sort by the unsigned numeric
        /// value, so there this member comes before DgMsg_UpdateJewelryBag_KarmaShelf.
        /// </summary>
        DgMsg_UpdateJewelryBag_JewelryPanel = 0x10000025,            // 刷新仙宠洞府背包
        DgMsg_UpdateAssistancePanel = 0x10000027,            // 刷新是否找人助力按钮显示
        DgMsg_UpdateSlotMachineRedPoint = 0x10000028,   //刷新诸天宝库的红点提示
        DgMsg_OnCheckShowGuideVeteranMode = 0x10000029, //判断是否满足显示新手老玩家引导
        /// <summary>
        /// Unlike the decimal-like steps above, 0x10000029 is followed here by 0x1000002A and
        /// 0x1000002B in plain hex. 0x1000002C to 0x1000004F are then unassigned before the group
        /// that opens at 0x10000050.
        /// </summary>
        DgMsg_AddPerLoadOtherUI = 0x1000002A,   // 预加载其他类型UI
        DgMsg_LoadPartSkill = 0x1000002B,           // 预加载技能
        ///////////////////////密境//////////////////
        DgMsg_UpdateSecretRoomListPanel = 0x10000050, //Lobby房间列表面板显示
        /// <summary>
        /// This group uses 0x10000050 to 0x10000052 and then jumps to 0x10000054 on the next line,
        /// so no member has 0x10000053.
        /// </summary>
        DgMsg_UpdateSecretRoomListData = 0x10000051,  // 刷新房间列表数据
        DgMsg_SecretRoom_AddMemberNtf = 0x10000052,
        /// <summary>
        /// Name lookups such as Enum.Parse or Enum.TryParse without ignoreCase compare names
        /// exactly. The text must therefore be written as DGMsg_CreateSecretRoomFromJoinPanel, with
        /// this capitalisation, to resolve to 0x10000054.
        /// </summary>
        DGMsg_CreateSecretRoomFromJoinPanel = 0x10000054,
        DgMsg_SecretRoom_UpdateRoomInfoNtf = 0x10000055,
        DgMsg_UISecretRoom_UpdateMember = 0x10000056,
        DgMsg_AddMemberNullRoomNtf = 0x10000057,
        DgMsg_EnterNullRoomNtf = 0x10000058,
       
        /// <summary>
        /// 0x10000055 to 0x1000005A continue the group without a gap. The blank line above this
        /// member changes nothing.
        /// </summary>
        DgMsg_RemoveMemberNullRoomNtf = 0x10000059,
        /// <summary>
        /// 0x1000005A is the highest code in this group; 0x10000080 and 0x10000100 below each stand
        /// alone, and all three values keep the leading 0x1 of this block.
        /// </summary>
        DgMsg_RefreshByKick = 0x1000005A,       // 被踢后跳相应场景
        //云顶引导
        DgMsg_UpdateGuaidingHeroList = 0x10000080,
        //神兵面板
        DgMsg_ReloadGodWeaponSkill = 0x10000100,//神兵技能


        ///////////////////////UI界面消息///////////////////
        UIDgMsg_ChangeHero = 0x20000001,		//冲锋重英雄转换窗口
        /// <summary>
        /// The 0x20000000 range starts on the line above with 0x20000001, and this member jumps to
        /// 0x20000003, so 0x20000002 belongs to no member.
        /// </summary>
        UIDgMsg_NfyServerListOK = 0x20000003,		//太上 服务器列表收到了
        UIDgMsg_ReqSwopHero = 0x20000004,		//冲锋重更换英雄的消息
        UIDgMsg_MessageBox = 0x20000005,
        UIDgMsg_FitBodySuc = 0x20000006,
        UIDgMsg_PlayerTeam_ChangeHero = 0x20000007,		//Watch多人模式的换英雄界面
        UIDgMsg_LoadCommonSkill = 0x20000008,

        //觉醒
        UIDgMsg_ShowSealePerform = 0x20000009,
        /// <summary>
        /// 0x20000010 follows 0x20000009 in decimal-like steps, so 0x2000000A to 0x2000000F are
        /// unused. The members up to 0x20000016 continue in the same style.
        /// </summary>
        UIDgMsg_HideSealePerform = 0x20000010,

        UIDgMsg_DeadSwopHero = 0x20000011,
        UIDgMsg_ShowGameResources = 0x20000012,

        UIDgMsg_PlayerTeam_DeadSwopHero = 0x20000013,  //本地玩家死了
        UIDgMsg_OnChangeSkillRefresh = 0x20000014,  //显示换技能不成功
        UIDgMsg_PlayerChangeHero = 0x20000015,  //其他玩家换人
        UIDgMsg_PlayerDeadSwopHero = 0x20000016,
        ////////////////////////////////////////////其他玩家
        DgMsg_NtyUILoading_Finish = 0x20000101,		//加载界面完成了
        /// <summary>
        /// This group runs 0x20000101 to 0x20000105; with the run at 0x20000150 to 0x20000153
        /// below, it leaves 0x20000106 to 0x2000014F unused.
        /// </summary>
        DgMsg_NtyLoadProsser_Finish = 0x20000102,		//资源加载完成
        DgMsg_LSNtyStageLoadingProcess = 0x20000103,		//通知Stage 加载场景进度
        DgMag_NtfNeedWaitProsserFull = 0x20000104,		//需要等待进度条加载满了才能继续执行下去
        DgMsg_NtyLoadProsserFull = 0x20000105,		//冲锋重资源加载满了
        DgMsg_NtyPKLoadingOK = 0x20000150,  //加载PK界面显示出来
        DgMsg_XYLoginBack = 0x20000151,  //登录信约网的回调
        DgMsg_PapaLoginBack = 0x20000152,  //登录帕帕网的回调
        /// <summary>
        /// This member sits in the 0x20000150 run even though it shares the UIDgMsg_ start of the
        /// 0x200000xx members. Only the literal decides where it falls in value order.
        /// </summary>
        UIDgMsg_HideGameResources = 0x20000153,  //隐藏发布时弹出的窗口

        //////////////////AI
        DgMsg_ReqOtherPlayer = 0x20000300, //请求其他玩家信息 
        /// <summary>
        /// The group opened at 0x20000300 continues one per line to 0x20000307. It then skips
        /// 0x20000308 before DgMsg_LockCamera.
        /// </summary>
        DgMsg_SkillCDStart = 0x20000301, //技能CD开始
        DgMsg_SkillInitCDStart = 0x20000302, //技能初始CD开始
        DgMsg_SkillReinit = 0x20000303, //技能初始化完成
        DgMsg_RecordFightMem = 0x20000304, //战斗状态记录
        DgMsg_ResumeFightMem = 0x20000305, //战斗状态恢复
        DgMsg_OutScreenEff = 0x20000306, //出现离屏指示标
        DgMsg_OutScreenClose = 0x20000307, //关闭离屏指示标
        DgMsg_LockCamera = 0x20000309, //关闭离屏指示标
        /// <summary>
        /// 0x20000309 is followed by 0x20000310 here, so the letter codes 0x2000030A to 0x2000030F
        /// are unused. The run goes on to 0x20000315.
        /// </summary>
        DgMsg_CurHeroBeginEnter = 0x20000310,//开始出现场景
        DgMsg_CurHeroEndEnter = 0x20000311, //开始出现场景
        DgMsg_AllMonsBornActive = 0x20000312, //所有怪物出生动画完成
        DgMsg_CurHeroBeginLeave = 0x20000313,//主将开始离开场景
        DgMsg_CurHeroEndLeave = 0x20000314, //主将结束离开场景       
        DgMsg_SummonBornActive = 0x20000315, //所有怪物出生动画完成

        /// <summary>
        /// 0x20000316 to 0x20000318 are unused before this member at 0x20000319.
        /// </summary>
        DgMsg_AutoModeChange = 0x20000319, //自动战斗状态切换
        /// <summary>
        /// From here the low digits count in plain hex, 0x2000031A to 0x2000031E, whereas
        /// 0x20000309 to 0x20000310 above stepped over the letters. Both conventions give distinct
        /// int values.
        /// </summary>
        DgMsg_FollowCurHero = 0x2000031A, //切人针对卡住时，辅助队友走到主将身边去
        DgMsg_HeroEndEnterFinish = 0x2000031B, // 主角出生结束
        DgMsg_RedWhite_Effect = 0x2000031C, // 飞天咒和空城计问题处理
        DgMsg_Hero_RedWhite_SetLayer = 0x2000031D, // 飞天咒和空城计 设置英雄的层级
        DgMsg_OnPauseUpdate = 0x2000031E, // 设置英雄的层级
        //子状态的结束转移
        DgMsg_PathEnd = 0x20000401,		//冲锋重结束了
        /// <summary>
        /// 0x20000401 to 0x20000406 form one gapless run for the sub-state end codes; no member has
        /// 0x20000400.
        /// </summary>
        DgMsg_SkillState_End = 0x20000402,		//技能子状态结束
        DgMsg_JumpState_End = 0x20000403,		//Jump子状态结束
        DgMsg_Act_End = 0x20000404,		//某动画结束了
        DgMsg_Camera_ScenarioModeEnd = 0x20000405,
        DgMsg_SceneAnimationEnd = 0x20000406, // 场景动画结束

        ///////////////////////////////////////Task
        DgMsg_UpdateTaskInfo = 0x20000501,//更新任务
        DgMsg_UI_TaskNpcTalk_Show = 0x20000502,//NPC具体对话内容
        DgMsg_AcceptTask_Suc = 0x20000503,//接受任务成功
        DgMsg_DeliveryTask_Suc = 0x20000504,//交任务成功
        DgMsg_Update_RewardBox = 0x20000505,//更新奖励箱
        /// <summary>
        /// 0x20000501 to 0x20000505 are consecutive, then the codes jump to 0x20000510 and
        /// 0x20000511, leaving 0x20000506 to 0x2000050F unused.
        /// </summary>
        DgMsg_Update_SystemOpen = 0x20000510,//更新开启的系统
        DgMsg_BindPhoneReward = 0x20000511,//更新绑定手机奖励的系统


        ////////////////////////////////////大厅
        DgMsg_UpdatePlayerAttrInfo = 0x20000551,			//刷新Lobby_RolePanel
        /// <summary>
        /// 0x20000551 to 0x20000559 are consecutive, then 0x20000560 follows, so 0x2000055A to
        /// 0x2000055F are unused.
        /// </summary>
        DgMsg_UpdateHeroPavilionPanel = 0x20000552,			//刷新HeroPavilionPanel
        DgMsg_UpdateRecruitPanel = 0x20000553,              //刷新RecruitPanel
        DgMsg_ReqRecruitHero = 0x20000554,                  //招募伙伴
        DgMsg_PutOnHero = 0x20000555,                  //穿戴伙伴
        DgMsg_DeleteQHObj = 0x20000556,                  //删除切换伙伴的假模型
        DgMsg_EnterChangeBuddyModel = 0x20000557,                  //进入切换伙伴的假模型状态
        DgMsg_ExitChangeBuddyModel = 0x20000558,                  //退出切换伙伴的假模型状态
        DgMsg_ClickOnBuddy = 0x20000559,                  //点击穿戴/更换
        DgMsg_RefreshCardView = 0x20000560,                  //刷新伙伴卡片

        //////////////////////Skill
        DgMsg_FitSkillBegin = 0x20000601,		//Fit技能释放开始
        /// <summary>
        /// 0x20000601 to 0x20000604 are consecutive. The next member is 0x20000609, so 0x20000605
        /// to 0x20000608 are unused, and 0x20000609, 0x20000610 and 0x20000611 step in decimal
        /// fashion.
        /// </summary>
        DgMsg_FitSkillEnd = 0x20000602,		//Fit技能释放结束
        DgMsg_FitSkillEnable = 0x20000603,		//Fit技能是否可用
        DgMsg_UniqueSkill_CoolDownEnd = 0x20000604,   //奥义技能CD结束
        DgMsg_EntityBeAttractEnd = 0x20000609,   //被Attract结束
        DgMsg_EntityBeAttractStart = 0x20000610,   //被Attract开始
        DgMsg_FitSkillActionBegin = 0x20000611,

        ////////////////////////////////////Entity

        DgMsg_DamagePerSecond = 0x20000620,          //每秒受到伤害
        /// <summary>
        /// 0x20000620 to 0x20000625 form one gapless run of six codes, one per line.
        /// </summary>
        DgMsg_RedoHPPerSecond = 0x20000621,          //每秒回复生命
        DgMsg_RedoMPPerSecond = 0x20000622,          //每秒回复Rage
        DgMsg_killSelf = 0x20000623,                 //杀死自己
        DgMsg_CostSelfBlood = 0x20000624,            //扣除自己生命
        DgMsg_RedoHPPercent = 0x20000625,            //每秒回复生命百分比

        ////////////////////////Guide
        DgMsg_PreLoadUIFinish = 0x20000700,           //所有的UI加载完毕


        //////////////////////开始游戏到创建角色界面相关

        DgMsg_UpdataGameProgress = 0x20000701,          //启动进度消息
        /// <summary>
        /// 0x20000700 stands a few lines above, then 0x20000701 to 0x20000704 follow here. The
        /// blank and header lines between them do not affect values written as literals.
        /// </summary>
        DgMsg_Download_Skip = 0x20000702,          //跳过下载资源
        DgMsg_CreateRole_LoadComplete = 0x20000703,          //创建角色完成进入大厅
        DgMsg_Notice_Skip = 0x20000704,          //跳过公告
        /// <summary>
        /// 0x20000705 is skipped here: 0x20000704 is followed by 0x20000706. Further down,
        /// 0x20000712 is skipped between 0x20000711 and 0x20000713.
        /// </summary>
        DgMsg_NoticeConfig_Complete = 0x20000706,          //广告公告配置获取完毕
        DgMsg_PlotAnima_Skip = 0x20000707,          //跳过剧情过场动画
        DgMsg_Logo1_HideEffect = 0x20000708,          //logo1 隐藏特效
        DgMsg_Logo1_Complete = 0x20000709,          //logo1 隐藏完成
        DgMsg_Logo2_Complete = 0x20000710,          //logo2 隐藏完成
        DgMsg_CopyRoom_HideEffect = 0x20000711,          //副本进入场景隐藏特效
        DgMsg_CopyRoom_StepHideComplete = 0x20000713,          //副本进入一阶段完成
        DgMsg_Loading_HideEffect = 0x20000714,          //副本加载隐藏流程动画

        /// <summary>
        /// From 0x20000715 to 0x20000727 each code is one more than the previous, counted in the
        /// digits 0 to 9 only. So 0x2000071A to 0x2000071F are not used.
        /// </summary>
        DgMsg_UILoadComplete = 0x20000715,          //ui资源已经加载完毕
        DgMsg_RecordLastDeadMons = 0x20000716,	      // 记录最后处理死亡武将
        DgMsg_MakeWhite = 0x20000717,	                 // 画面变白色
        DgMsg_Download_StartOne = 0x20000718,          //启动进度消息
        DgMsg_Download_EndOne = 0x20000719,         //进度消息
        DgMsg_GameInit_Finish = 0x20000720,          //所有的初始化都结束了
        DgMsg_Download_Error = 0x20000721,         //发生了网络错误
        DgMsg_InitStateChange = 0x20000722,          //状态切换

        DgMsg_DownloadChoice = 0x20000723,          //下载进度选择球框
        DgMsg_CopyRoom_Step2HideComplete = 0x20000724,          //副本2阶段完成
        DgMsg_Elevator_StartPlay = 0x20000725,          //升降机已经开始播放
        DgMsg_CloseBattleConnect = 0x20000726,	      //   关闭战斗连接

        DgMsg_OfflinePKFinish = 0x20000727,		//   离线pk打完了
        /// <summary>
        /// 0x20000728 is skipped before this member at 0x20000729, and 0x20000730 follows in
        /// decimal style.
        /// </summary>
        DgMsg_AutoEnterFirstCopy = 0x20000729,		//   自动进入第一副本的选择界面.
        DgMsg_UnloadUnUsedAsset = 0x20000730,        // 释放没有使用的资源       

        /// <summary>
        /// 0x2000073F and 0x20000740 on the next line are adjacent in plain hex. 0x20000731 to
        /// 0x2000073E belong to no member.
        /// </summary>
        DgMsg_UIReqEnterNewbieBattle = 0x2000073F,
        DgMsg_UIReqLeaveBattleNotGetScore = 0x20000740,

        /// <summary>
        /// These three codes, 0x20000759 to 0x20000761, are written before the 0x20000750 run
        /// below. Each has an explicit literal, so their place in the list is irrelevant, and
        /// Enum.GetValues would return them after DgMsg_UIReqLeaveAsyncBattle at 0x20000758.
        /// </summary>
        DgMsg_GoToDefaultCity = 0x20000759,    // 跳转到该角色的主城
        DgMsg_NewbieScene = 0x20000760,     // 角色创建进入新手教学场景
        DgMsg_Pvm_Over = 0x20000761,     // pvm结束跳转

        /// <summary>
        /// Together with the three codes above, this run fills 0x20000750 to 0x20000761 in
        /// decimal-like steps, leaving 0x2000075A to 0x2000075F unused.
        /// </summary>
        DgMsg_ReQuestLuanDou = 0x20000750,		//   申请乱斗赛数据
        DgMsg_UIReqEnterBattle = 0x20000751,		//   申请进入战斗
        DgMsg_UIReqLeaveBattle = 0x20000752,		// 申请离开战斗
        DgMsg_EnterBattle = 0x20000753,		// 申请离开战斗
        DgMsg_UIReqLeaveDynamicBattle = 0x20000754,      // 下线时离开动态关卡
        DgMsg_UITeamCopyLeaveBattle = 0x20000755,  // 远征副本离开的
        DgMsg_LoadCopyFinished = 0x20000756, // 副本资源加载完成

        DgMsg_SlowCamera = 0x20000757,  //慢动作
        DgMsg_UIReqLeaveAsyncBattle = 0x20000758,
        /// <summary>
        /// No member has 0x20000762, so this member's 0x20000763 is not adjacent to 0x20000761
        /// above.
        /// </summary>
        DgMsg_UIReqEnterPVR = 0x20000763,		//   申请进入战斗
        DgMsg_Input_KeyboardCtrl = 0x20000764,
        DgMsg_UnloadAssetFalse = 0x20000765,        // 回城延时卸载资源
        DgMsg_PreLoadUIOK = 0x20000766,        // 强制改成预加载的状态
        DgMsg_UIReqLeavePVRBattle = 0x20000767,
        DgMsg_Input_touchCtrl = 0x20000768,
        DgMsg_GoToCity = 0x20000769,        // 跳转到城市场景
        /// <summary>
        /// The codes switch to hex letters here, 0x2000076A to 0x2000076F. They then continue from
        /// 0x20000770 to 0x2000077B without a gap.
        /// </summary>
        DgMsg_ClearCopyData = 0x2000076A,        // 清除副本进入的数据
        DgMsg_CreateRoleUIOK = 0x2000076B,
        DgMsg_Update_FightTime = 0x2000076C,        // 设置战斗时间
        DgMsg_ClearBuddyData = 0x2000076D,        // 清理伙伴线数据
        DgMsg_ReqEnterChallengeBattle = 0x2000076E,   //    关卡排名挑战
        DgMsg_UIReqLeaveChallengeBattle = 0x2000076F,
        DgMsg_UIReqEnterActive = 0x20000770,
        DgMsg_UIReqEnterPVP = 0x20000771,		// 申请进入PVP战斗场景
        DgMsg_UIReqLeavePVP = 0x20000772,		// 申请离开PVP战斗场景
        DgMsg_UIReqLeavePKReady = 0x20000773,     // 离开PK准备界面
        DgMsg_UIResLeavePKReadyOk = 0x20000774,     // PK准备界面已经离开
        DgMsg_UIReqEnterTeam = 0x20000775,		// 申请进入组队战斗场景
        DgMsg_UIReqLeaveTeam = 0x20000776,		// 申请离开组队战斗场景
        DgMsg_UIUpdateTeamCopy = 0x20000777,		// 更新组队目标地图
        DgMsg_TeamBattleScore_End = 0x20000778,   // 组队的积分动画结束了

        DgMsg_UIEnterTeamCopy = 0x20000779,		// 进入组队目标地图
        DgMsg_UIUpdateLevelTeamCopy = 0x2000077A,		// 升级副本刷新地图数据
        DgMsg_UIReqEnterGuildPVP = 0x2000077B,   // 申请进入仙门争霸赛
        /// <summary>
        /// 0x2000077C to 0x2000077F are unused before 0x20000780. 0x20000782 and 0x20000783 are
        /// also skipped before DgMsg_ShowGoGo at 0x20000784.
        /// </summary>
        DgMsg_TeamBattle_Reconnect = 0x20000780,   // 组队副本
        DgMsg_UI_PlayerDead = 0x20000781,   // UI显示死亡
        DgMsg_ShowGoGo = 0x20000784,// 显示Go
        DgMsg_PushMap_End = 0x20000785,// 推场结束
        DgMsg_CreateRole_EnterNewbieScene = 0x20000786,// 创建角色直接进入新手教学
        DgMsg_ReqEnterOfflinePk = 0x20000787,// 申请进入离线PK
        /// <summary>
        /// 0x20000788 is skipped: 0x20000787 above is followed by this member at 0x20000789.
        /// </summary>
        DgMsg_OfflinePKLoadingAnimEnd = 0x20000789, //离线pk,loading界面dotween动画结束

        //////////////////////副本内玩家相关
        DgMsg_SomeoneMove = 0x20000790,
        DgMsg_SomeoneLifeChange = 0x20000791,
        DgMsg_StageMonsterNumChange = 0x20000792,
        DgMsg_EnterStage = 0x20000793,
        DgMsg_TaskDialouge = 0x20000794,
        DgMsg_On_ScenarioDialog_End = 0x20000795,
        DgMsg_EntityAppear = 0x20000796,  //Entity出现在Map中
        DgMsg_GuideEnd = 0x20000797,
        DgMsg_MONSTER_DEATH = 0x20000798,
        DgMsg_PushMap = 0x20000799,
        DgMsg_Scenario_CurPartEnd = 0x2000079A,
        DgMsg_HeroEnterEnd = 0x2000079B,
        DgMsg_On_Scenario_ForceEnd = 0x2000079C,
        DgMsg_On_Scenario_RuderEnd = 0x2000079D,
        DgMsg_Scenario_TransHeroEnd   = 0x2000079E,//转场景结束
        ///////////////////////////场景
        DgMsg_DoorOpen = 0x20000800,		//门打开
        DgMsg_LeaveStage = 0x20000801,
        DgMsg_On_ClassicsDialog_End = 0x20000802,
        DgMsg_PIT_DEATH = 0x20000803,
        DgMsg_BROKEN_DEATH = 0x20000804,
        DgMsg_ScenarioCommand = 0x20000805, //请求剧情命令
        DgMsg_ScenarioWait = 0x20000806,    //队列等待
        DgMsg_OnBossShowEnd = 0x20000807,   //Boss入场倒计时结束
        DgMsg_OnScenarioLeaveCopy = 0x20000808, //副本内剧情结束离开副本
        DgMsg_SomeoneLifeChange_loop = 0x20000809, 
        DgMsg_On_TriggerScenario = 0x20000810,
        DgMsg_On_Scenario_Start = 0x20000811,
        DgMsg_On_Scenario_End = 0x20000812,
        DgMsg_Scenario_ShowAllUI = 0x20000813, //显示大厅所有UI
        DgMsg_Scenario_HideAllUI = 0x20000814,      // 完全隐藏所有UI 除了剧情UI
        DgMsg_BossAppear_CameraAni = 0x20000815, // Boss出现相机运镜      
        DgMsg_On_EnemyBreak = 0x20000816, // 剧情中敌人死亡
        DgMsg_ChangeName_End = 0x20000819,//运镜玩家改名结束
        DgMsg_SubTitle_End = 0x20000820,//运镜字幕结束
        DgMsg_SubTalk_End = 0x20000821,//同屏对话结束
        DgMsg_SubTitle_EndLab = 0x20000822,//显示文字的时间结束
        DgMsg_On_SwitchScene_Start = 0x20000823, // 这里结束的新手剧情
        DgMsg_On_SwitchScene_End = 0x20000824, // 这里开始的新手剧情
        DgMsg_CopyIntroduce_Begin = 0x20000825, // 副本介绍开始
        DgMsg_CopyIntroduce_End = 0x20000826, // 副本介绍结束
        DgMsg_CopyName_Begin = 0x20000827, // 战斗显示副本名字
        DgMsg_CopyName_End = 0x20000828,
        DgMsg_UICopyName_Hide = 0x20000829,
        ////////////////////////////////////DA
        DgMsg_BossRecover = 0x2000083E,
        DgMsg_TeamHPAndMPFromNet = 0x2000083F,
        DgMsg_FullTeamHPAndMP = 0x20000840,
        DgMsg_DoDamager = 0x20000841,
        DgMsg_BossBorn = 0x20000842,
        DgMsg_BossHurt = 0x20000843,
        DgMsg_DoDamageNumMonster = 0x20000844,
        DgMsg_DoDamageNumHero = 0x20000845,
        DgMsg_DoDamageNumElement = 0x20000846,
        DgMsg_DoDamageMiss = 0x20000847,
        DgMsg_DoDamageBaoji = 0x20000848,
        DgMsg_BossToHideDitu = 0x20000849,
        DgMsg_DoDamageBaoji_MINE = 0x2000084A,
        DgMsg_DoDamageGE = 0x2000084B,
        /// <summary>
        /// 0x2000084C and 0x2000084D are skipped before this member at 0x2000084E, and 0x2000084F
        /// is skipped after it.
        /// </summary>
        DgMsg_FloatBuffEffect = 0x2000084E,

        /// <summary>
        /// 0x20000850 to 0x2000085E run without a gap, switching to hex letters after 0x20000859.
        /// </summary>
        DgMsg_EntityHurt = 0x20000850,
        DgMsg_RecordDamageSelf = 0x20000851,
        DgMsg_AddBoss = 0x20000852,
        DgMsg_DoHpRecover = 0x20000853,
        DgMsg_DoGetItemScoreAni = 0x20000854,
        DgMag_CurScene_AllBossDead = 0x20000855,
        DgMsg_DoHitDelayDamager = 0x20000856,
        DgMsg_MonsterKill = 0x20000857,
        DgMsg_FullTeamEnergy = 0x20000858,
        DgMsg_HitCombo = 0x20000859,  //连击效果
        DgMsg_KillMonsBatch = 0x2000085A,   // 杀怪批次
        DgMsg_UpdateMonsBatch = 0x2000085B,   // 杀怪批次
        DgMsg_CopyLost = 0x2000085C,   // 副本失败
        DgMsg_UICtrl_RecordHeroData = 0x2000085D,   // 记录当前英雄信息
        DgMsg_UpdatePeachMonsKill = 0x2000085E,   // 副本内杀桃子的次数
        ////////////////////////////////////UI
        DgMsg_Team_LevelAndName = 0x20000860,

        DgMsg_AddFriendAssistMem = 0x20000865,	     // 添加组队助战信息
        DgMsg_DelFriendAssistMem = 0x20000866,	     // 删除组队助战信息
        DgMsg_SomeoneDie = 0x20000867,          // 执行阿飘和箭头
        DgMsg_AllEntityButHeroRender = 0x20000868,	     // 设置武将显示隐藏
        DgMsg_Team_LevelUp = 0x20000869, // 队伍等级提升

        ///////////////////////////////
        /// Moba
        DgMsg_DoAttackHurt = 0x20000870,// 普通伤害
        DgMsg_ReqSwopHero = 0x20000871,  // 请求切换武将
        DgMsg_UpdateKofHero = 0x20000872, // 设置镜头
        DgMsg_KeyUseCopyItem = 0x20000873, //快捷键使用跑图副本物品快捷键               
        DgMsg_KeySwopCopyItem = 0x20000874, //快捷键 切换跑图ItemId
        DgMsg_HideKofTimeCounter = 0x20000875,
        DgMsg_RunningHero_DeadSwopHero = 0x20000877,  //奔跑的英雄死了
        /// <summary>
        /// With no initializer, this member is 0x20000877 + 1 = 0x20000878, and the next one is
        /// 0x20000879. Inserting a member between DgMsg_RunningHero_DeadSwopHero and these two
        /// shifts both up by one. A new explicit 0x20000878 or 0x20000879 anywhere else would give
        /// them a shared value.
        /// </summary>
        DgMsg_ClickSimpleChat,
        DgMsg_ClickChatQuick,

        //////////////洗点//////快捷键
        DgMsg_OnKeyDown = 0x20000900,  //按键按下
        //剧情
        DgMsg_GoNextScenarioDialog = 0x20000950, //下一句对话


        ////////////////Net Ntf
        DgMsg_NtfSomePlayerAdd = 0x20050000,// 网络消息 有人进入了战斗场景
        DgMsg_NtfSomePlayerLeave = 0x20050001,// 网络消息 有人离开了副本
        DgMsg_NtfDoorState = 0x20050002,           // 门状态 
        DgMsg_NtfForceSyncBegin = 0x20050003,// 强制同步开始
        DgMsg_NtfForceSyncEnd = 0x20050004,// 强制同步结束
        DgMsg_CheckForceSync = 0x20050005,// 是否开始强制同步
        DgMsg_Client_ForceSyncEnd = 0x20050006,//客户端强制同步结束
        DgMsg_ForceSync_SetWaitRefereeState = 0x20050007,//强同步从裁判器获取实体动作信息界面处理
        DgMsg_NtfLoadingProgress = 0x20050008,// 强制同步开始
        DgMsg_NtfSelfPlayerDead = 0x20050009, // 网要同步的将面杀自己的武
        DgMsg_NtfSwitchState = 0x20050010, // 网络消息 战斗状态切换 
        DgMsg_NtfClientEvent = 0x20050011, // Player9切换武将
        DgMsg_NtfAttackHurt = 0x20050012, //伤害
        DgMsg_NtfRealAttackHurt =  0x20050013,
        DgMsg_NtfPlayerDead = 0x20050014, // 网要同步的将面阋 
        DgMsg_NtfSwopHero = 0x20050015, // 网要同步的将崔D
        /// <summary>
        /// 0x20050016 is not used: 0x20050015 on the previous line is followed by 0x20050017 here.
        /// </summary>
        DgMsg_Ntf_PKReady = 0x20050017,
        DgMsg_Ntf_EnterReady = 0x20050018,
        DgMsg_Ntf_ControlSwitch = 0x20050019, // Player9切换武将 
        DgMsg_Ntf_UseDropItem = 0x2005001A, // 服务器使用掉落匙
        DgMsg_NtfBuddyDead = 0x2005001B, //伙伴死亡
        DgMsg_NtfPlayerLeave = 0x2005001C, // 有人离开了房间

        /// <summary>
        /// 0x2005001D to 0x2005001F are unused. The codes resume here at 0x20050020 and run without
        /// a gap, letters included, up to 0x20050034.
        /// </summary>
        DgMsg_Ntf_StageChangeCountDown = 0x20050020, // 场景重新开始倒计时
        DgMsg_Ntf_EntityListntf = 0x20050021, // 新场景列表，断线重连依赖
        DgMsg_Ntf_PartChange = 0x20050022,	// PART切换
        DgMsg_Ntf_EntityDead = 0x20050023,	// 实体死了
        DgMsg_Ntf_StageChange = 0x20050024,	//消息盖M新的STAGE 
        DgMsg_Ntf_PickUpItem = 0x20050025,	//消息
        DgMsg_Ntf_ScenarioFinish = 0x20050026,	//位置通知数据
        DgMsg_Ntf_GetScore = 0x20050027, // 计算成绩结束  
        DgMsg_Ntf_ReconnectCopyEntity = 0x20050028, // 计算断线重连恢复的实体
        DgMsg_Ntf_CaptainChange = 0x20050029,//船长切换了
        DgMsg_Ntf_Revive = 0x2005002A,//复活了
        DgMsg_Ntf_KillScore = 0x2005002B,//杀怪成绩
        DgMsg_Ntf_KickPlayer = 0x2005002C,//踢出玩家
        DgMsg_Ntf_EnergyChange = 0x2005002D,//能量改变
        DgMsg_Ntf_RageChange = 0x2005002E,//怒气改变
        DgMsg_Ntf_OffLinePlayer = 0x2005002F,//离线
        DgMsg_Ntf_OnLinePlayer = 0x20050030,//上线
        DgMsg_Ntf_VipPay = 0x20050031,//vip升级
        DgMsg_Server_BattleClose = 0x20050032,//比赛结束
        DgMsg_Ntf_PayOrderInfo = 0x20050033,//充值订单信息
        DgMsg_Ntf_UpdateGreengageCookWineInfo = 0x20050034,//竹林烹酒桶信息
        /// <summary>
        /// 0x20050035 is skipped before this member. After 0x20050039 the next code is 0x20050040,
        /// so 0x2005003A to 0x2005003F are unused.
        /// </summary>
        DgMsg_TeamBattle_BecomeCaptain = 0x20050036,//成为队长,不用发ui了
        DgMsg_LeaveBattle_ShowWinUI = 0x20050037,//显示胜利
        DgMsg_Ntf_BossDamage = 0x20050038,// boss剩余血量
        DgMsg_Cache_StageChange = 0x20050039,//缓存切场景消息
        DgMsg_Ntf_ItemGetForce = 0x20050040, //服务端通知玩家满背包强制获得道具
        /// <summary>
        /// These members move to 0x2006xxxx: 0x20060002, 0x20060003, 0x20060005 and then
        /// 0x20060010. That leaves 0x20060004 and 0x20060006 to 0x2006000F free.
        /// </summary>
        DgMsg_Ntf_ItemGet = 0x20060002, //服务端通知玩家获得道具
        DgMsg_Ntf_PrivateChatMsg = 0x20060003, //有人向我发送私聊消息
        DgMsg_UpdateChatMsgTip = 0x20060005, // 聊天主界面有新消息

        DgMsg_Ntf_UpdateDynamicScore = 0x20060010, // 服务端通知刷新动态难度系数

        ////////////////////////////////////GM

        Msg_GM_ShowHideAllUI = 0x21000000, //GM 显示或者隐藏所有UI
        Msg_GM_ItemSkill = 0x21000001,   //GM 增加死亡GM重置剩余HP
        Msg_GM_Skill = 0x21000002,   //GM 使用指定技能ID
        Msg_GM_GoMap = 0x21000005, //执行指令跳到指定地图场景
        Msg_GM_Path = 0x21000006, // 指定路线播放
        Msg_SelecteRole = 0x21000007,//选择角色
        Msg_InitSelectrRole = 0x21000008,//选择角色 初始化结算界面


        /////////////////////副本战斗ui
        Msg_ShowLeaveBattleUI = 0x21000200,//显示离开战斗UI
        Msg_ShowKeySkillUI = 0x21000201,//显示按键技能
        Msg_SendBattleInfo = 0x21000202,//发送战斗信息
        Msg_ChallengeCopy_TimeCountEnd = 0x21000203,   // 挑战副本倒计时结束
        Msg_Arena_CountDownBegin = 0x21000210,   // 斗技场倒计时开始
        Msg_Arena_CountDownEnd = 0x21000211,   // 斗技场倒计时结束
        Msg_WarTime_TimeOver = 0x21000212,   // 战火燎原结束
        Msg_MidOtherPVPToShow = 0x21000213,   // 中期PVP场景中显示玩家信息
        Msg_MidOtherPVPToHide = 0x21000214,   // 中期PVP场景中隐藏玩家信息
        /// <summary>
        /// 0X with a capital X is the same hex prefix as 0x, so 0X21000215 equals 0x21000215; the
        /// case of the X never changes the value.
        /// </summary>
        DgMsg_Lobby_CheckMonthCardGet = 0X21000215,//检查月卡奖励领取
        DgMsg_VipPanel_UpdateMonthCardElement = 0X21000216,
        DgMsg_PlayerOfflineScene=0X21000217,   // 其他玩家下线
        DgMsg_PlayerOnlineScene = 0X21000218,   // 其他玩家上线

        /// <summary>
        /// 0X21000219 is followed by 0x21000220, so 0x2100021A to 0x2100021F are unused. The run
        /// then continues to 0x21000223.
        /// </summary>
        Msg_StartBattleBegin = 0X21000219,   // battle开始战斗更新
        Msg_CountDownBegin = 0x21000220,
        Msg_ComboAddEnergy_Show = 0x21000221,   // 能量条暴气动画
        Msg_CurHeroAddBoxing_Show = 0x21000222,   // CD暴气动画
        Msg_CurHeroAddBoxing_Clear = 0x21000223,   // CD暴气动画清理

        //////玩法切换消息
        DgMsg_City_ReConnect = 0x21000229,   // 城市断线重连;        
        Msg_SelectHero = 0x21000232,
        Msg_LobbyScene_ResetCameraCj = 0x21000233, // 重置场景参数
        Msg_LobbyCopy_SelectHero = 0x21000234, //大厅副本选择英雄界面        
        Msg_LobbyCopy_ResetHero = 0x21000235, //大厅副本选择英雄界面切换界面Reset

        ////////////////////////////////////queue
        DgMsg_PreLoadUI = 0x21000301, // 预加载UI
        DgMsg_UnLoadUI = 0x21000302, // 释放UI
        DgMsg_Joys_Diff_OK = 0x21000303, // 虚拟摇杆和按键更换完毕
        DgMsg_AllLoadingPicLoadOK = 0x21000305, // 随机出来的UI已经加载完毕
        DgMsg_ActiveLoadUI = 0x21000306, // 激活加载界面
        DgMsg_PlayerOther_PreLoadBattleRes = 0x21000307, //查看其他玩家 开始加载城市主界面的战斗资源
        DgMsg_PreInstantiateUI = 0x21000308, // UI预插值消息


        /////////////////////背包
        DgMsg_CopyItem_FlyIcon = 0x21000330, //获得道具
        DgMsg_AddGetItemContent = 0x21000331, //获得道具
        DgMsg_Record_GetItemInfo = 0x21000332, // 记录副本内获得的物品信息


        /////////////////////手柄
        DgMsg_Paddle_KeyDown = 0x30000000,
        DgMsg_Paddle_KeyUP = 0x30000001,
        DgMsg_Paddle_KeyPressure = 0x30000002,
        DgMsg_Paddle_LeftStick = 0x30000003,
        DgMsg_Paddle_RightStick = 0x30000004,
        DgMsg_Paddle_StateEvent = 0x30000005,


        /////////////////////玩家属性
        //角色属性 GS下发
        DgMsg_ATTR_CHANGE = 0x40000000,		//消息属性盖
        DgMsg_ATTR_LEVEL_CHANGE = 0x40000001,		//英雄级变
        DgMsg_ATTR_TIRED_CHANGE = 0x40000002,		//英雄P劳度变
        DgMsg_ATTR_CurUse_LIFE_CHANGE = 0x40000003,		//英雄生命变化
        DgMsg_ATTR_FIGHT_CHANGE = 0x40000004,		//消息坌艿母
        DgMsg_ATTR_MaxEnergy_MainPlayer = 0x40000005,		//消息氡勇浑a
        DgMsg_ATTR_MaxEnergy_Other = 0x40000006,		//消息其他目绻氡勇浑a
        DgMsg_ATTR_PlayerBuddy_LIFE_CHANGE = 0x40000007,		//消息副助陨命值改变
        DgMsg_EntityAttr_ClearTemporaryData = 0x40000010,


        //////////////////////////NetBase内置通用网 消息基础值
        NetRes_None = 0x50000000,
        NetRes_Login = 0x50000001,	      // 网络消息 登录游戏
        NetRes_CopyInfo = 0x50000002,
        NetRes_Profile = 0x50000003,
        NetRes_SelectRole = 0x50000004,		//消息x角
        NetRes_EnterCity = 0x50000005,		//消息S主城
        NetRes_Copy_Battle = 0x50000006,		//消息 copy_battle
        NetRes_Copy_Score = 0x50000007,       // 网络消息 副本结果 
        NetRes_Copy_Retreat = 0x50000008,		//消息 copy_retreat
        NetRes_AttrChange = 0x50000009, 		//消息傩员浠
        /// <summary>
        /// 0x50000010 follows 0x50000009, skipping 0x5000000A to 0x5000000F, and this run continues
        /// to 0x50000018.
        /// </summary>
        NetRes_SKILL_UPGRADE = 0x50000010,          // 技能升]
        NetRes_ITEM_LIST = 0x50000011,          // 获得物品列表
        NetRes_BUDDY_EQUIP = 0x50000012,			// 其他玩家的所有装备
        NetRes_ITEM_CHANG = 0x50000013,			// 其他玩家的所有装备
        NetRes_BUDDY_EQUIPCHANGE = 0x50000014,			// 其他玩家的所有装备 
        NetRes_Matrix_EquipChane = 0x50000015,			// 其他玩家的所有矩阵                          
        NetRes_Equip_Develop = 0x50000016,			//发就的套
        NetRes_Matrix_StoneChane = 0x50000017,        //网络消息 其他目饶誓   
        NetRes_Menu_Btn = 0x50000018,        //主界面按钮点击上报

        ///////////////////////主城玩家相关
        DgMsg_TEAM_MEMBER_CHANGE = 0x50000101,	//消息噱人的L度巳卞h
        DgMsg_PICKUP_ITEMS = 0x50000102,		//消息椴士
        DgMsg_PICKUP_UPDATE = 0x50000103,		//消息椴士U新
        DgMsg_PICKUP_GIVEUP = 0x50000104,		//消息牡粲//消息x椴士
        DgMsg_PICKUP_USEITEM = 0x50000105,		//消息使用物品丝
        DgMsg_USEITEM_SCENE = 0x50000106,		//消息使用P切鼍安l生耦H
        DgMsg_USEITEM_SHOWREL = 0x50000107,		//消息槭井a生的效果丝

        ///////////////////////引导相关069E
        DgMsg_GUIDE_PLAYER_MOVE = 0x50000200,		//消息引导走路
        DgMsg_GUIDE_SKILL = 0x50000201,		//消息引导M行技能操作
        DgMsg_GUIDE_MONSTER_DEATH = 0x50000202, //消息牡粲
        DgMsg_GUIDE_PASS_STAGE = 0x50000203,		//消息引_
        DgMsg_GUIDE_MOVE_MONSTER = 0x50000204, //消息引_
        DgMsg_GUIDE_SCENARIO_END = 0x50000205,		//消息引导剧情D束
        DgMsg_GUIDE_MOVE2POINT = 0x50000206,		//走动结束事件
        DgMsg_GUIDE_NPC_TASK = 0x50000207,		//通知接任务
        DgMsg_GUIDE_BLOOD_CHANGEKNIGHT = 0x50000208,		//血量达到上限
        DgMsg_GUIDE_TIRED_CHANGEKNIGHT = 0x50000209,		//疲劳值达到上限
        DgMsg_GUIDE_GET_ITEM_ID = 0x50000210,		//获得指定物品
        DgMsg_GUIDE_GET_ITEM_ID_TYPE = 0x50000211,		//获得指定类型物品
        DgMsg_GUIDE_TASK_COMMIT = 0x50000212,		// 交任务反馈
        DgMsg_GUIDE_PVMGROUP_PANEL = 0x50000213,		// 跑图玩法界面
        DgMsg_GUIDE_ENTERCOPY_PANEL = 0x50000214,		// 首次进入关卡界面

        DgMsg_GUIDE_SKILL_END = 0x50000215,	   // 技能校验结束
        DgMsg_GUIDE_ENTER_PVMGROUP_PANEL = 0x50000216,		// 首次进入PVM界面
        DgMsg_GUIDE_FROM_SCENARIO = 0x50000217,    // 剧情外部扳

        ////////////////////////事件相关
        DgMsg_EVENT_PLAYER_UPGRADE = 0x50000300,		//通知玩家升等正在
        DgMsg_EVENT_TASK_COMP = 0x50000301,		//通知接任务成功
        DgMsg_EVENT_TASK_ACCEPT = 0x50000302,		//通知接任务成功
        DgMsg_EVENT_ENTERCOPY = 0x50000303,		//事件进入副本
        DgMsg_EVENT_AUTO = 0x50000304,		//事件自动执行
        DgMsg_EVENT_PASS_STAGE = 0x50000305,		//事件通关副本
        DgMsg_EVENT_ENTERCITY = 0x50000306,		//事件进入城市

        //玩家相关069E
        DgMsg_GUIDE_NEWBIE_COMPLETE = 0x50000401, //新手完成
        DgMsg_GUIDE_NOVICE_COMPLETE = 0x50000402, //新手引导 打开界面后的下一步 流程
        DgMsg_GUIDE_NEWBIE_TAGETEFF = 0x50000403, //引导通知控件做表现
        DgMsg_GUIDE_SERVICE_RECORD = 0x50000404, //设置功能引导记录
        DgMsg_GUIDE_NEXT = 0x50000405, //设置引导到下一步
        DgMsg_GUIDE_NEWBIE_EXIT = 0x50000406, // 跳过引导
        DgMsg_GUIDE_UPDATE_TIPEFFECT = 0x50000407, // 变化引导界面识别图像
        DgMsg_GUIDE_NewbieShowNew = 0x50000408, // 在UI上应显示new的view
        DgMsg_GUIDE_NewbieHideNew = 0x50000409, // 在UI上应显示new的view
        DgMsg_GUIDE_NewbieChange = 0x50000410, // 新手引导切换
        DgMsg_GUIDE_NewbieDataReset = 0x50000411, //新手引导数据重置
        DgMsg_GUIDE_HideGuide = 0x50000412, //新手引导在出江进入关卡后隐藏部分选项
        DgMsg_GUIDE_ResetEffPosition = 0x50000413,             // 引导界面重置特效位置
        DgMsg_GUIDE_GuideVeteranMode=0x50000414,//老手引导
        ///////////////////////场景相关069E
        DgMsg_IN_SCENE = 0x50000500,		//消息中重
        DgMsg_OUT_SCENE = 0x50000501,		//消息出中
        DgMsg_INSCENE_PVM = 0x50000502,    // 在pvm场景
        DgMsg_INSCENE_CITY = 0x50000503,    //进入城市
        DgMsg_COPY_ROOM_LOADING = 0x50000504,    // 进入城市

        DgMsg_PVM_EVALUATE_SHOWUI = 0x50000600,    // 显示战斗数据评价界面
        DgMsg_PVM_EVALUATE_HIDEUI = 0x50000601,    // 隐藏战斗数据评价界面
        DgMsg_CHANGE_JOYSTICK_TYPE = 0x50000602,    // 玩家设置改变虚拟按键类型

        DgMsg_PreloadUI_Common = 0x50000700,


        ///////////////////////通用弹框传送带///////////////

        DgMsg_Achieve_Copy = 0x50000701,   // 跳转到成就副本   
        DgMsg_Task_Copy = 0x50000702,    // 跳转到关卡任务  
        DgMsg_GetHero_Copy = 0x50000703,    // 跳转到获得英雄副本   
        DgMsg_Elite_Copy = 0x50000704,    // 跳转到精英关卡
        DgMsg_Enter_CopyUI = 0x50000705,    // 进入等级副本页签
        DgMsg_GotoCopy = 0x50000706,    // 直接进入关卡
        DgMsg_Enter_CopyUIWithItem = 0x50000707,    // 直接进入关卡
        DgMsg_GetScore_ReqCopyInfo = 0x50000708,    // 采集成绩后获取副本信息
        ////////////////////////////以下部分为独立成员编号的消息///////////////////////////////////////
        //熔炉
        DgMsg_MeltEquip_Select = 0x50000800, //选中要熔炼的物品
        DgMsg_MeltEquip_Info = 0x50000801, // 请求可熔装备数据
        DgMsg_SetEquip_Melt = 0x50000802, // 选择好了要装备
        DgMsg_ResetEquip_Status = 0x50000803, // 切换熔炉主界面，部分界面显隐设置
        DgMsg_MeltEquip_Reset = 0x50000804, // 重置熔炉
        DgMsg_Open_MeltEquip = 0x50000805, // 打开熔炉UI
        DgMsg_Cancel_MeltEquip = 0x50000806, // 取消熔炉松开滑块

        //关卡购买体力
        DgMsg_BattleGate_Select = 0x50000850, // 选中
        DgMsg_BattleGate_Reset = 0x50000851, // 重置界面
        DgMsg_BattleGate_Buy = 0x50000852, // 购买体力

        /// <summary>
        /// 0x50000900 starts a group that counts in decimal-like steps up to 0x50000913, so
        /// 0x5000090A to 0x5000090F are unused.
        /// </summary>
        DgMsg_SkillLevel_Req = 0x50000900, // 请求使用技能

        DgMsg_CurRageChange = 0x50000901, // 暴怒值发生变化
        DgMsg_CurEnergyChange = 0x50000902, // 真气值发生变化
        DgMsg_RageChangeToUI = 0x50000903, // 暴怒值通知UI

        DgMsg_PaddleUseForUI = 0x50000904, // 通知UI暂停是否允许暂停

        DgMsg_Joystick_Restor = 0x50000905, // 虚拟摇杆恢复初始显示

        DgMsg_RemoteCurRageChange = 0x50000906,   // 远程服务器暴怒值发生变化调用回调
        DgMsg_CurCollectEnergyChange = 0x50000907, // 采集能量条蓄气

        DgMsg_CurCollectEnergyChange_FlyBall = 0x50000908, // 采集能量条飞针达到覆盖缺口

        /// <summary>
        /// 0x50000913 is written before 0x50000909 to 0x50000912. The explicit literals make
        /// declaration order irrelevant, and Enum.GetValues would return this member last of them.
        /// </summary>
        DgMsg_OnRunControlChange = 0x50000913, // 在战斗中控制移动方向

        DgMsg_ProtectPointChange = 0x50000909, // 通知守护点HP变化了
        DgMsg_UpdateRefineSoulBagUI = 0x50000910,
        DgMsg_ProtectHpChange = 0x50000911, // 通知mirror守护点HP变化了
        DgMsg_OnSkillLayoutChange = 0x50000912, // 技能布局修改数据，通知战棋EntityAttr数据修改

        /// <summary>
        /// 0x50000950 to 0x50000952 are consecutive. 0x50000953 is unused, and the two ping codes
        /// below take 0x50000954 and 0x50000955.
        /// </summary>
        DgMsg_Team_RageChange = 0x50000950, // 暴怒值发生变化
        DgMsg_Team_EnergyChange = 0x50000951,  // 真气值发生变化

        DgMsg_LocalTeamCamp = 0X50000952, //自己的队伍阵营：房主是原来UserID是否小于默认服务器的UserID，反之非房主

        DgMsg_Battle_UpdatePing = 0x50000954,//战场界面 ping
        DgMsg_Social_UpdatePing = 0x50000955,//大厅界面 ping
        ///////////////////////////////////////////////////
        DgMsg_Login_ResetSendMes = 0X50000980,//LoginView特殊按钮获取邮件之类点击后，Warn1_Panel点击确定会剔除ui.该时点击按钮会导致后续直接跳到大厅
        DgMsg_Login_GetScore = 0X50000990,//LoginView去采集角色
        DgMsg_Login_SelectBuddy = 0X50000991,//SelectBuddyView选一个英雄
        DgMsg_Login_ChangePalyerName_Success = 0x50000992,//通知切换角色界面修改名字成功回原来界面
        DgMsg_TCP_ConnectWatchSuc = 0X50000993,   // 连服0理器成功
        DgMsg_TCP_DisconnectWatch = 0X50000994,//断观战线lB        
        /// <summary>
        /// From 0X50001000 to 0X5000101B the codes run in plain hex, letters included, with no gap:
        /// twenty-eight members, one per value.
        /// </summary>
        DgMsg_TCP_ReqConnect = 0X50001000,    //请求TCP连接
        DgMsg_TCP_ConnectBattleSuc = 0X50001001,//连接战服务器成功
        DgMsg_TCP_ConnectClose = 0X50001002,//断开连接
        DgMsg_TCP_ConnectSocialSuc = 0X50001003,//连接大厅服务器成功
        DgMsg_TCP_ConnectSocialClose = 0X50001004,//断大砺
        DgMsg_OnApplicationPause = 0X50001005,//暂停
        DgMsg_ReconnectBtnClick = 0X50001006,//点击重练稀
        DgMsg_OnReturnLogin = 0X50001007,//返回登录界面
        DgMsg_OnDisConnect_ForceLeaveBattle = 0X50001008,//广F久栈x开战
        DgMsg_TCP_Back_SocialReConnectFail = 0X50001009, //返回社交服重连失败
        DgMsg_TCP_Back_BattleReConnectFail = 0X5000100A, //返回战斗服重连失败
        DgMsg_UI_SocialReConnectFailInLobby = 0X5000100B, //大厅重连失败
        DgMsg_TCP_ConnectBattleClose = 0X5000100C, // 战服务器连接关闭
        DgMsg_TCP_BeginReConnect = 0X5000100D, // 开始重连
        DgMsg_TCP_ReConnect_End = 0X5000100E, // 决定重连成功3
        DgMsg_UI_BattleReConnectFail = 0X5000100F, //战斗服重连失败
        DgMsg_ReqBattleAddr = 0X50001010,//获取战斗服地址
        DgMsg_ReqGetScore = 0X50001011,//14038上报奖励列表         
        DgMsg_UI_SocialReConnectFailInBattle = 0X50001012,//战斗内请求重连
        DgMsg_Lobby_CheckSocialReconnect = 0X50001013,//大厅收到场景切灰J@次重练

        DgMsg_UI_OnApplicationPause = 0X50001014,//大厅受到暂停切灰J@次重练
        DgMsg_UI_OnManualBattleSettleShow = 0X50001015,//大厅受到城复手工城Y算界面显示的消息
        DgMsg_UI_ServerKickPlayer = 0X50001016,//城楹綢G
        DgMsg_UI_ServerConnectOutTime = 0X50001017,//连接服务器超时
        DgMsg_UI_DisconnectByServer = 0X50001018,//被服务器强制踢下线
        DgMsg_DisconnectByLockstepServer = 0X50001019,//被帧同步服务器强制踢下线
        DgMsg_ServerError_CopyNotFind = 0X5000101A,//进中不存在
        DgMsg_AccountHasSignIn = 0X5000101B,//账号在别处登录
        ///////////////////////////////////////////////////
        NetRes_SERVER_ERRORCODE = 0x50001100,//服务器返回服务器错误啊
        ///////////////////////////////////////////////////
        DgMsg_Hero_ChangePos = 0x50001101,//  交换英雄或者伙伴位置    
        DgMsg_Update_HeroPos = 0x50001102, //更新阵容      
        DgMsg_Recruit_Response = 0x50001103, // 强制同步开始
        DgMsg_UpdateUI_Rouse = 0x50001110, //酒馆刷新振奋度等相关显示
        DgMsg_UpdateUI_BuddyAttrChange = 0x50001111, //伙伴属性刷新

        DgMsg_UpdateUIRecycle_MyJewelryPutOnItem = 0x50001121, //刷新方寸界背包物品---穿戴
        DgMsg_UpdateUIRecycle_MyJewelryPutOffItem = 0x50001122, //刷新方寸界背包物品---卸下
        DgMsg_UpdateUIRecycle_MybuddyPutOnItem = 0x50001123, //刷新仙宠背包物品---穿戴
        DgMsg_UpdateUIRecycle_MybuddyPutOffItem = 0x50001124, //刷新仙宠背包物品---卸下
        /// <summary>
        /// 0x50001140 stands alone. It is followed by 0x50001202, 0x50001203 and 0x50001205 to
        /// 0x50001209, so 0x50001204 is unused.
        /// </summary>
        DgMsg_CancleHero = 0x50001140, //取消武将射龃⌒Ч
        DgMsg_Close_EquipPanel = 0x50001202, // 关闭装备界
        DgMsg_Close_ItemPanel = 0x50001203, // 关闭物品界面
        DgMsg_Show_ItemPanel = 0x50001205, // 显示物品界
        DgMsg_MatrixPanel_Closed = 0x50001206,      // 仙阵已关闭
        DgMsg_Matrix_Change = 0x50001207,         // 仙阵装备变化
        DgMsg_Matrix_Other = 0x50001208,         //其他玩家仙阵装备变化，
        Msg_Scene_EntityLoadFinished = 0x50001209,         //原EntityMgr的DBObserverEx中的Msg_Scene_EntityLoadFinished消息移进来，用于判断所有NPC是否加载完毕

        /// <summary>
        /// 0x50001210 and 0x50001211 follow 0x50001209 in decimal-like steps.
        /// </summary>
        DgMsg_Entity_LoadFinishe = 0x50001210,         //实体加载完毕
        DgMsg_Entity_LoadFinishe1 = 0x50001211,         //	Msg_Entity_LoadFinished.cs中的DgMsg_Entity_LoadFinishe1

        /// <summary>
        /// 0x50001300 to 0x50001308 are consecutive, then 0x50001340, 0x50001341 and 0x50001350
        /// follow with unused codes between.
        /// </summary>
        DgMsg_Ntf_Notice = 0x50001300, //公告消息
        DgMsg_Trigger_Notice = 0x50001301, // 系统触发公告
        DgMsg_Equip_PutOn = 0x50001302,// 穿上装备
        DgMsg_Equip_PutOff = 0x50001303,// 卸下装备
        DgMsg_CopyItem_PutOn = 0x50001304,// 穿上跑图道具
        DgMsg_CopyItem_PutOff = 0x50001305,// 卸下跑图道具
        DgMsg_CopyItem_Bq = 0x50001306,// 使用传家宝
        DgMsg_CopyItem_BqAll = 0x50001307,// 使用所有传家宝
        DgMsg_GateItem_Select = 0x50001308, //增加选择使用闯关装备数量
        DgMsg_Jewelry_PutOn = 0x50001340,// 穿戴方寸界
        DgMsg_Jewelry_PutDown = 0x50001341,    //脱下方寸界

        DgMsg_UI_EquipChange = 0x50001350,// 装备变化了，刷新实体数据和UI数据

        /// <summary>
        /// 0x50001400 to 0x50001407 are consecutive. 0x50001408 is unused, and 0x50001409 follows.
        /// </summary>
        DgMsg_NfyUIAddBuff = 0x50001400,// Buff添加
        DgMsg_NfyUIUpdateBuff = 0x50001401,// Buff更新
        DgMsg_NfyUIRemoveBuff = 0x50001402,// Buff移除
        DgMsg_NfyUIBuffWar = 0x50001403,// Buff警告
        DgMsg_NfyUI_ExplodeBegin = 0x50001404,// Buff警告
        DgMsg_NfyUI_ExplodeEnd = 0x50001405, //爆炸结束
        DgMsg_UI_ShowBuffDes = 0x50001406, // 显示buff描述
        DgMsg_UI_ShowBuffList = 0x50001407, //显示buff列表

        DgMsg_OnBodyBarChange = 0x50001409,// 根据怒气条进行动画显示
        /// <summary>
        /// 0x5000140A to 0x5000140C are unused. This member resumes at 0x5000140D, and the run
        /// continues through 0x50001413.
        /// </summary>
        DgMsg_OnStorageSliderDown = 0x5000140D,// 显示倍率栏丝
        DgMsg_OnHideStorageSlider = 0x5000140E,// 隐藏倍率栏丝
        DgMsg_OnStorageValueChange = 0x5000140F,// 影响倍率栏丝
        DgMsg_UniteSkillActive = 0x50001410,// 合体技
        DgMsg_ChangeSingleSkill = 0x50001411,// 合体技
        DgMsg_UniteSkillUse = 0x50001412,// 合体技
        DgMsg_UniteSkillActiveCancel = 0x50001413,// 合体技
        /// <summary>
        /// 0x50001450 to 0x5000145B are consecutive, even though a blank line separates each
        /// member.
        /// </summary>
        DgMsg_NfyBossUIAddBuff = 0x50001450,// Buff添加，boss专用成

        DgMsg_NfyBossUIUpdateBuff = 0x50001451,// Buff更新，boss专用成

        DgMsg_NfyBossUIRemoveBuff = 0x50001452,// Buff移除，boss专用成

        DgMsg_NfyBossUIBuffWar = 0x50001453,// Buff警告，boss专用成

        DgMsg_NtfEnterFuben = 0x50001454,//通知进入副本

        DgMsg_UTeamStartFight = 0x50001455,//队长请求进入战斗

        DgMsg_UMatchMaking = 0x50001456,//匹配

        DgMsg_Ntf_MatchFailed = 0x50001457,//匹配失败

        DgMsg_UTeamInviteOnline = 0x50001458,//好友在线邀请

        DgMsg_InvitePlayer = 0x50001459,//邀请玩家

        DgMsg_CancelMatchMaking = 0x5000145A,//取消匹配

        DgMsg_LobbyStartFightRequest = 0x5000145B,//请求挑战

        /// <summary>
        /// 0x5000145C to 0x5000145F are unused. The codes then run 0x50001460 to 0x50001469, skip
        /// 0x5000146A to 0x5000146F, and continue from 0x50001470 to 0x5000147C, letters included.
        /// </summary>
        DgMsg_InviteNtf = 0x50001460,//邀请您通知

        DgMsg_RefuseInviteNtf = 0x50001461,//有人拒绝了您的邀请

        DgMsg_AddMemberNtf = 0x50001462,//以前的接口，现在应该使用UpdateRoomInfoNtf

        DgMsg_RemoveMemberNtf = 0x50001463,//xx推出队伍

        DgMsg_EnterWaitingRoomNtf = 0x50001464,//进入等待室

        DgMsg_StartMatchNtf = 0x50001465,//开始匹配

        DgMsg_AddInviteMember = 0x50001466,//加入邀请成员

        DgMsg_ShowMainPanelBtn = 0x50001467,//显示主界面按钮

        DgMsg_AgreeInvite = 0x50001468,//同意邀请

        DgMsg_RefuseInvite = 0x50001469,//拒绝邀请

        DgMsg_RefreshInviteList = 0x50001470, // 刷新邀请界面

        DgMsg_FriendInviteNtf = 0x50001471,//好友邀请您

        DgMsg_FriendRefuseInviteNtf = 0x50001472,//好友拒绝了您的邀请

        DgMsg_AddFriendNtf = 0x50001473,//好友加入队伍

        DgMsg_RemoveFriendNtf = 0x50001474,//好友离开队伍

        DgMsg_UpdatePkInfo = 0x50001475,//更新pk信息

        DgMsg_KickedNtf = 0x50001476,//xx被踢出房间

        DgMsg_WaitingFriendConfirm = 0x50001477,//等待好友确认

        DgMsg_InRoomPutOnBuddyNtf = 0x50001478,//服务端推送装备仙宠改变

        DgMsg_InRoomPutOnBuddy = 0x50001479,//请求服务端仙宠改变

        DgMsg_InRoomChgGateItemNtf = 0x5000147A,//服务端推送闯关变化

        DgMsg_InRoomChgGateItem = 0x5000147B,//请求服务端闯关变化

        DgMsg_InRoomChgArtifactNtf = 0x5000147C,//服务端推送法宝变化

        /// <summary>
        /// 0x5000147D to 0x5000147F are unused. This member takes 0x50001480, and the members up to
        /// 0x50001485 follow without a gap.
        /// </summary>
        DgMsg_UFrinedInviteOnline = 0x50001480,//好友邀请在线玩家

        DgMsg_Team_AddMemberNtf = 0x50001481,//组队有人加入

        DgMsg_Team_RemoveMemberNtf = 0x50001482,//组队有人离开

        DgMsg_Team_EnterWaitingRoomNtf = 0x50001483,//进入组队等待室

        DgMsg_Team_StartMatchNtf = 0x50001484,//组队开始匹配

        DgMsg_Team_ChatNtf = 0x50001485,//组队聊天

        /// <summary>
        /// 0x50001486 is skipped. 0x50001487 to 0x50001490 follow, then 0x50001491 is skipped
        /// before 0x50001492.
        /// </summary>
        DgMsg_PK_AddMemberNtf = 0x50001487,//pk有人加入

        DgMsg_PK_RemoveMemberNtf = 0x50001488,//pk有人离开房间

        DgMsg_PK_EnterWaitingRoomNtf = 0x50001489,//进入pk等待室

        DgMsg_PK_StartMatchNtf = 0x5000148A,//pk开始匹配

        DgMsg_Moba_AddMemberNtf = 0x5000148B,//有人加入云顶之战

        DgMsg_Moba_RemoveMemberNtf = 0x5000148C,//有人离开云顶之战

        DgMsg_Moba_EnterWaitingRoomNtf = 0x5000148D,//进入云顶等待室

        DgMsg_Moba_StartMatchNtf = 0x5000148E,//通知云顶匹配

        DgMsg_Moba_ChatNtf = 0x5000148F,//云顶聊天

        DgMsg_Kof_RoundOverNtf = 0x50001490,//单轮对战结束

        /// <summary>
        /// 0x50001492 to 0x5000149F are consecutive, ending the 0x500014xx codes.
        /// </summary>
        DgMsg_Friend_RequsetInviteList = 0x50001492,//好友请求邀请列表

        DgMsg_Invite_AddMemberNtf = 0x50001493,//邀请处理增加玩家

        DgMsg_Friend_ShowDialogInvite = 0x50001494,//好友邀请界面弹出悬浮文本框

        DgMsg_LevelTeam_AddMemberNtf = 0x50001495,//组队升级有人加入

        DgMsg_LevelTeam_RemoveMemberNtf = 0x50001496,//组队升级有人离开

        DgMsg_LevelTeam_EnterWaitingRoomNtf = 0x50001497,//组队升级进入等待室

        DgMsg_LevelTeam_StartMatchNtf = 0x50001498,//组队升级开始匹配

        DgMsg_LevelTeam_KickMemberNtf = 0x50001499,//组队升级踢人

        DgMsg_LevelTeam_UpdateAttackAddAttr = 0x5000149A,//组队升级怪物属性加成

        DgMsg_Invite_RemoveMemberNtf = 0x5000149B,//邀请里有离开房间

        DgMsg_Invite_RemoveMemberByUserID = 0x5000149C,//邀请一句userID删除玩家

        DgMsg_EnterWaitingRoomNtfNew = 0x5000149D,//进入等待队列

        DgMsg_WaitingRoom_KickMeberNtf = 0x5000149E,//踢出等待队列

        DgMsg_EnterBarrieDetailPanel = 0x5000149F,//关卡详情界面

        /// <summary>
        /// 0x50001501 to 0x50001507 are consecutive. 0x50001508 is unused, and 0x50001509 and
        /// 0x5000150A follow.
        /// </summary>
        DgMsg_Pk_Curtain_Step1 = 0x50001501,
        DgMsg_Pk_Curtain_Step2 = 0x50001502,
        DgMsg_Pk_Curtain_Ok = 0x50001503,
        DgMsg_Pk_ReadyGo_Ok = 0x50001504,
        DgMsg_Pk_ReadyGo_End = 0x50001505,
        DgMsg_Pk_KO_Ok = 0x50001506,
        DgMsg_Pk_KO_End = 0x50001507,
        DgMsg_SortServer = 0x50001509, // 播放音效
        DgMsg_Scene_AllowAI = 0x5000150A,


        ////////////////////////// lobby玩法回房间

        DgMsg_UpdatePeakData = 0x50001520,  // 被踢后跳相应场景

        /// <summary>
        /// Only this first member has a literal. The next four take 0x50001531, 0x50001532,
        /// 0x50001533 and 0x50001534 in declaration order, so reordering those lines changes their
        /// numbers.
        /// </summary>
        DgMsg_Practice_UpdateRoomInfo = 0x50001530,   //刷新切磋房间信息
        DgMsg_Practice_AddMemberNtf,   //加入切磋房间
        DgMsg_Practice_RemoveMemberNtf,   //离开切磋房间
        DgMsg_Practice_KickNtf,   //踢出切磋房间
        DgMsg_Practice_EnterNtf ,//进入切磋房间

        DgMsg_UIPracticeRoom_UpdateMember = 0x50001535,   //切磋房间更新成员列表
        /// <summary>
        /// This member is implicit: 0x50001535 + 1 = 0x50001536. The next used value, 0x50001537,
        /// is on DgMsg_CreateLobbyRoom further down, so one more implicit member here would share
        /// that value.
        /// </summary>
        DgMsg_UIPracticeRoom_StartTimer,   //切磋房间启动战斗倒切时
        

        /// <summary>
        /// DgMsg_UIPracticeRoom_EndTimer is 0x50001544, and the two implicit members after it are
        /// 0x50001545 and 0x50001546. The implicit run starting at 0x50001537 below ends at
        /// 0x50001543, just under this value.
        /// </summary>
        DgMsg_UIPracticeRoom_EndTimer=0x50001544,   //切磋房间停止战斗倒切时
        DgMsg_UIPracticeRoom_StartReadyTimer,//倒计时止7状态后开始日
        DgMsg_UIPracticeRoom_EndReadyTimer,//倒计时止7状态后开始日

        /// <summary>
        /// Counting from 0x50001537, the implicit members below take 0x50001538
        /// (DgMsg_LobbyRoom_JoinEnter) through 0x50001543 (DgMsg_LobbyRoom_CameraTargetOther).
        /// Adding a member anywhere in that run pushes the last one to 0x50001544, the value of
        /// DgMsg_UIPracticeRoom_EndTimer. C# accepts equal enum values, so the compiler would not
        /// flag this, but a switch with case labels for both members would stop compiling.
        /// </summary>
        DgMsg_CreateLobbyRoom = 0x50001537,//创建切磋房间
        DgMsg_LobbyRoom_JoinEnter,//进入切磋房间
        DgMsg_LobbyRoom_InviteNtf,//切磋邀请他人
        DgMsg_LobbyRoom_RefuseInviteNtf,//拒绝切磋
        DgMsg_UIPracticeRoom_KickOutMember,//切磋房间踢人

        DgMsg_UIPracticeRoom_ChangeCamp,//切磋房间切换阵营
        DgMsg_Ntf_LobbyStartFight,//通知切磋开始
        DgMsg_LobbyRoom_UpdateRoomInfoNtf,//更新房间

        /// <summary>
        /// DgMsg_LeaveLobbyRoom is 0x5000153F, and the next member is 0x50001540. These values come
        /// from counting members since DgMsg_CreateLobbyRoom, not from anything written on the
        /// lines.
        /// </summary>
        DgMsg_LeaveLobbyRoom,//离开切磋房间
        DgMsg_CheckShowUIPracticeRoom,//检查切磋界面显示

        DgMsg_Practice_CameraSetTarget,//显示切磋房间界面

        DgMsg_LobbyRoom_UpdateRoomInfo,//更新切磋房间信息
        DgMsg_LobbyRoom_CameraTargetOther,//更新切磋房间信息

        /// <summary>
        /// 0x50002000 has an explicit literal again, so the implicit run above ends at
        /// DgMsg_LobbyRoom_CameraTargetOther. The codes 0x50002001, 0x50002002 and 0x50002502 to
        /// 0x50002506 below are explicit too.
        /// </summary>
        DgMsg_AgainCopy=0x50002000,              //再次挑战 

        DgMsg_RefrenshTaskPanel = 0x50002001, // 刷新固定界面任务UI显示
        DgMsg_RefrenshTaskData = 0x50002002, // 刷新固定界面任务UI数据

        DgMsg_FriendTeamRefuseInvite = 0x50002502,      //  好友组队拒绝
        DgMsg_FriendRefuseInvite = 0x50002503,      //  好友拒绝
        DgMsg_SecretAreaRefuseInvite = 0x50002504,  // 密境拒绝
        DgMsg_RefusePkInvite = 0x50002505,  // PK拒绝
        DgMsg_PlayerLeaveNtf = 0x50002506,//大厅内有玩家离开

        ////////////////////////////////////WindowManager///////////////////////////////////////
        DgUI_HideCountUI = 0x60000002,			//隐藏所有UI
        DgUI_ShowUI = 0x60000003,			//显示UI
        DgUI_HideUI = 0x60000004,			//显示UI
        DgUI_ShowUIOneParam = 0x60000005,			//显示UI 带参数
        DgUI_ShowUITwoParam = 0x60000006,			//显示UI, 带参数
        DgUI_ShowNew = 0x60000007,         //显示UI打开动画后再关闭动画
        DgUI_HideNew = 0x60000008,         //关闭UI打开动画后再显示动画
        DgUI_ShowNewOneParam = 0x60000009,         //显示UI打开动画后再关闭动画
        DgUI_ShowNewTwoParam = 0x60000010,         //显示UI，带参数
        DgUI_HideLateToShow = 0x60000011,         //礼显示UI
        /// <summary>
        /// 0x60000020 and 0x60000021 come next, then 0x60000031 to 0x60000041 in decimal-like
        /// steps, so 0x6000003A to 0x6000003F are unused.
        /// </summary>
        DgUI_RemoveHistoryUI = 0x60000020, //隐藏某类型以下的非该类型ui
        DgUI_ShowOrHide = 0x60000021, //显示或隐藏
        DgUI_HideLastUI = 0x60000031,			//隐藏上一界面
        DgUI_HideAllPanel = 0x60000032,     // 隐藏所有Panel 编辑器显示模式设置
        DgUI_RegisterAllUI = 0x60000033,     // 注册UI到WM
        DgUI_InitAfterMain = 0x60000034,     // 注册Start后再初始化UI
        DgUI_ShowScenarioUI = 0x60000035,     // 前五个剧情显示UI
        DgUI_HideScenarioUI = 0x60000036,   // 前五个剧情隐藏UI
        DgUI_HideAllPanelExcept = 0x60000037,      // 隐藏除了某界面的所有界面
        DgUI_ShowSelectLanguageUI = 0x60000038,      // 显示正式环境选择语言界面
        DgUI_HideSelectLanguageUI = 0x60000039,      // 隐藏正式环境选择语言界面3
        DgUI_SelectLanguageOK = 0x60000040,      // 选择语言完毕
        DgUI_HideDownLoadUI = 0x60000041,      // 隐藏下载界面


        //////////////////////////////////////导管t理模////////////////////////
        DgUI_ProcessMsg = 0x60000050, // 导管中心处理处理函数
        DgUI_TryReTriggerGuide = 0x60000051, // 尝试重新触发引导
        DgUI_RevertGuideViewNewbie = 0x60000052,//新手引导恢复界面
        DgUI_RevertGuideViewNovice = 0x60000053,//进阶无罚Ｍ阶段恢复到崦媲罢下一步所需的界面
        DgUI_FinishGuide = 0x60000054,//新手引导结束
        DgUI_HideBubbleTalk = 0x6000005F, //气泡消失
        DgUI_ShowNpcTalk = 0x60000060, //气泡消失
        DgUI_ShowBubbleTalk = 0x60000061, //气泡消失
        DgUI_NewbieSkillGuid = 0x60000063,        // 新手引导中显示技能引导相关把扳
        DgUI_MainUIGuid = 0x60000064,        // 新手引导主界面相关把扳
        /// <summary>
        /// 0x60000070 and 0x60000071 are the highest codes in the 0x6 block.
        /// </summary>
        DgUI_KeySkill_Guide = 0x60000070,        //独立技能校验specialGuide
        DgUI_KeySkill_Guide_Stop = 0x60000071,

        ////////////////////////////////////DataCenter///////////////////////////////////////
        DgMsg_UpDatePlayerProfile = 0x70000001,		//消息更新角色c屑
        DgMsg_UpDateGuide_ModelData = 0x70000002,     // 导管
        DgMsg_UpDateScenarioData = 0x70000003,     // 导管
        DgMsg_UpDateTeamCopyData = 0x70000004,         //队伍副本地图ids
        DgMsg_UpDateVIPInfoData = 0x70000005, //VIP信息
        DgMsg_UpDateEntityAtrrData = 0x70000006,		//EntityAttr数据
        DgMsg_UpDateSkillModelData = 0x70000007,		//技能数据条目
        DgMsg_UpDateMatrixModel = 0x70000009,         // 仙阵
        DgMsg_UpDateLevelTeamCopyData = 0x7000000A,         //升级镜
        DgMsg_UpDateForgeInfo = 0x7000000B, //锻造功能信息
        DgMsg_UpDatePlayerOtherListData = 0x70000010, //查看其他玩家信息列表
        DgMsg_UpDateEquipChange = 0x70000011, //添加删除装备
        /// <summary>
        /// 0x70000013 is unused: 0x70000012 here is followed by 0x70000014 on the next member, and
        /// the run goes on to 0x7000002F.
        /// </summary>
        DgMsg_UpDateMatrix_EquipChange = 0x70000012, //添加删除装备(矩阵ormd)
        DgMsg_UpDateItemChangeInfo = 0x70000014,		//水晶信息
        DgMsg_UpDateCopyAllInfo = 0x70000015,             //副本
        DgMsg_UpDateCopyInfo = 0x70000016,             //副本
        DgMsg_UpDateFree_Lottery_Info = 0x70000017,	//免费抽奖信息
        DgMsg_UpDateAchievementList = 0x70000018, // 成就列表

        DgMsg_UpDateJewelryChange = 0x70000019, // 宝物变化

        DgMsg_UpDateActiveDegree = 0x7000001A, // 日常副本方速

        DgMsg_UpDateNightmareCopyAllInfo = 0x7000001B,             //梦魇
        DgMsg_UpDateEliteCopyAllInfo = 0x7000001C,             //精英副本

        DgMsg_UpDatePrize_Show_Item = 0x70000020,     // 物品刷新

        DgMsg_UpDateEquipDevelop = 0x70000021,             // 发就模

        DgMsg_UpDateEntityAtrrOne = 0x70000022,     // 显示一个实体数据/刷新
        DgMsg_UpDateStoreList = 0x70000023,    // 华珑\

        DgMsg_UpDatePKInfo = 0x70000024,    //人ssrw排名
        DgMsg_UpDateRank_Info = 0x70000025,    // 排名数据
        DgMsg_UpDateMailList = 0x70000026, // 邮件列表
        DgMsg_UpDateSign_Info = 0x70000027, // 每日签到m月签信息
        DgMsg_UpDateCard_Info = 0x70000028, // 探宝信息
        DgMsg_UpDateFriend_Info = 0x70000029,	//friend_info,
        DgMsg_UpDate_LevelTeamFriendInfo = 0x7000002A,	// 升级副本好友组队信息
        DgMsg_UpDateOfflinePkInfo = 0x7000002B,	//离线竞技场信息
        DgMsg_UpDateOfflinePkPlayerList = 0x7000002C,	//离线竞技场对手
        DgMsg_UpDateOfflinePkReportList = 0x7000002D,	//离线竞技场战报列表
        DgMsg_UpDateFightSoulList = 0X7000002E,  //魂系统列表
        DgMsg_UpDateBuddyTaskList = 0x7000002F, // 课h任务信息
        /// <summary>
        /// 0x7000012F is written among the 0x700000xx codes but is far above them. Only the literal
        /// counts, so Enum.GetValues places it after DgMsg_GuildPk_InspireChangeNtf at 0x70000129
        /// and before DgMsg_EnterGuildPromotion at 0x70000130.
        /// </summary>
        DgMsg_Update_RecentTeamListInfo = 0x7000012F, // 近期合作信息

        /// <summary>
        /// 0x70000030 to 0x7000003A form a gapless run, and 0x7000003B to 0x7000003F are unused.
        /// </summary>
        DgMsg_ChooseOldServer = 0x70000030, // 选择原服
        DgMsg_UpDateMailGiftList = 0x70000031,   //邮件送p

        DgMsg_UpDateNoticeData = 0x70000032, // 公告信息 

        DgMsg_NotifyNoticeData = 0x70000033, // 公告推送通知

        DgMsg_RequestYoukeServer = 0x70000034, // 游客匹配服务器

        DgMsg_FashionOverDate = 0x70000035, // 时装到期

        DgMsg_UpDateMarketData = 0x70000036, // 黑市数据
        DgMsg_SetMonsterSpeed = 0x70000037, // 设置怪物速度
        DgMsg_UpDateMarketView = 0x70000038, // 刷新市集

        DgMsg_UpDateMarketAllView = 0x70000039, // 刷新市集

        DgMsg_UpdateZongZhanli = 0x7000003A, // 刷新总战力
        /// <summary>
        /// 0x7000004B is written before 0x70000040 to 0x70000042. Enum.GetValues would return it
        /// between DgMsg_UpDateOneMasterEquip at 0x70000049 and DgMsg_UpDateMasterEquip at
        /// 0x70000050.
        /// </summary>
        DgMsg_RefreshSevenDaysInARow = 0x7000004B, //更新七天活动

        DgMsg_UpdateDayReward = 0x70000040, // 更新累计登录奖励
        DgMsg_UpdateTimeReward = 0x70000041, // 更新定时领取奖励


        DgMsg_PapaLogout = 0x70000042, // 帕帕登出消息


        //////////////////////////////////////////////////////////////////////////
        DgMsg_UpDateOneMasterEquip = 0x70000049,                          // 更新单个寻道者装备

        DgMsg_UpDateMasterEquip = 0x70000050, // 更新寻道者装备列表

        DgMsg_AttrValueChange = 0x70000051, // 寻道者属性数据变更

        DgMsg_UpDateOneStone = 0x70000052, // 更新寻道者单个灵石城

        DgMsg_ShowStoneCompose = 0x70000053,                          // 显示灵石合成界面

        DgMsg_UpdateStone = 0x70000054,                          // 灵石刷新一个灵石的数据

        DgMsg_FightChange = 0x70000055, //更新战力

        DgMsg_PlayerNameChange = 0x70000056, //玩家改名了

        DgMsg_UpdateData_GroupPurchase = 0x70000057,                  // 大团购数据

        /// <summary>
        /// 0x70000058 to 0x7000005F are skipped after 0x70000057, and 0x70000060 to 0x70000062
        /// follow.
        /// </summary>
        DgMsg_UpdateData_RunningHero = 0x70000060, // 更新奔跑的英雄数据(奔跑的英雄数据、英雄列表、副本)

        DgMsg_UpdateData_RunningHero_BuddyList = 0x70000061, // 更新奔跑的英雄数据(英雄列表)

        DgMsg_UpdateData_RunningHero_CopyList = 0x70000062, // 更新奔跑的英雄数据(副本)

        //////////////////////////////////////////////////////////////////////////
        DgMsg_UpdateData_RechargeEventData = 0x70000063, // 充値活动
        DgMsg_UpDateRechargeView = 0x70000064, // 充值活动

        DgMsg_UpdateData_OpenServerFundData = 0x70000065,	// 开服基金活动
        DgMsg_UpdateData_LevelRewardData = 0x70000066,	// 登级有礼活动
        DgMsg_UpdateData_TurnplateLuckyDrawData = 0x70000067,	// 幸运转盘活动（充值抽奖）
        DgMsg_UpdateData_TurnplateRewardData = 0x70000068,	// 幸运转盘活动（累积充值奖励）
        DgMsg_UpdateData_TurnplateRankData = 0x70000069,	// 幸运转盘活动（排行榜）
        DgMsg_UpDateTurnplateView = 0x70000070,	// 幸运转盘活动 刷新转盘界面
        //////////////////////////////////////////////////////////////////////////
        DgMsg_UpdateData_DailyPatData = 0x70000071, // 每日参拜活动
        //////////////////////////////////////////////////////////////////////////
        DgMsg_UpdateData_ResourceKeepData = 0x70000072, // 资源找回活动
        //////////////////////////////////////////////////////////////////////////
        DgMsg_UpdateData_FestivalEventData = 0x70000073, // 普通节日活动
        //////////////////////////////////////////////////////////////////////////
        DgMsg_CreateMyGuild = 0x70000074, // 创建仙派
        DgMsg_UpDateMyGuildInfo = 0x70000075, // 刷新我的仙名
        DgMsg_UpDateMyApplyInfo = 0x70000076, // 刷新邀请者信息
        DgMsg_UpDateMyGuildHandleInfo = 0x70000077, // 仙派审批信息
        DgMsg_UpDateMyGuildMemberInfo = 0x70000078, // 仙派成员
        DgMsg_UpDateMyGuildLogInfo = 0x70000079, // 仙派日志

        /// <summary>
        /// 0x70000080 to 0x70000099 continue in decimal-like steps and reach 0x70000100 a little
        /// further down. So 0x7000008A to 0x7000008F and 0x7000009A to 0x700000FF are unused.
        /// </summary>
        DgMsg_UpDateGuildListInfo = 0x70000080, // 公会列
        DgMsg_ChangeGuildIcon = 0x70000081, // 改Q公会头像
        DgMsg_MemberAdd_Notice = 0x70000082, // 玩家加入公会通知
        DgMsg_ApplyGuild_Notice = 0x70000083, // 玩家申请加入公会通知
        DgMsg_RefuseApply_Notice = 0x70000084, // 玩家拒绝申请加入公会通知

        DgMsg_UpdateData_EarlyDaysRewardData = 0x70000085, // 早期签到活动
        DgMsg_UpDateEarlyDaysNoticeView = 0x70000086, // 早期签到刷新活动界面
        //////////////////////////////////////////////////////////////////////////
        DgMsg_UpdateDiscuss = 0x70000087, // 公会宣言
        DgMsg_UpdateDiscussInfo = 0x70000088, // 公会宣言
        DgMsg_UpdateTechInfo = 0x70000089, // 仙派研究
        DgMsg_UpdateUpgradeTech = 0x70000090, // 仙派升级研究
        DgMsg_UpdateGuildSkillInfo = 0x70000091, // 仙派技能详情
        DgMsg_UpdateGuildSimpleInfo = 0x70000092, // 仙派接收简要信息
        DgMsg_UpdateGuildExerciseSkillInfo = 0x70000093, // 更新演武界面技能
        DgMsg_SelectGuildExerciseIcon = 0x70000094, // 选择演武头像
        DgMsg_ResourceAdd_Notice = 0x70000095, // 贡献资源
        DgMsg_QuitGuild_Notice = 0x70000096, // 成员离开仙派
        DgMsg_UpdateGuildCopyProgress_Ntf = 0x70000097, // 仙门通知当前副本进度
        DgMsg_UpDataQuitGuildInfoData = 0x70000098, // 仙庚色
        DgMsg_UpdateExchangeActivityInfo = 0x70000099, // 华珑活动
        DgMsg_UpdateNewbieActivityInfo = 0x70000100, // 新秀活动
        /// <summary>
        /// With no initializer, these three members are 0x70000101, 0x70000102 and 0x70000103,
        /// ending just under the explicit 0x70000104 of DgMsg_UpDateOneMasterAddStar. One more
        /// member in this run would share 0x70000104 with it.
        /// </summary>
        DgMsg_UpDateFairylandAllInfo,           // 仙界人生
        DgMsg_UpDateTreasureAllInfo,         // 天机秘宝中所有信息
        DgMsg_UpDateMysticCanyonAllInfo,         // 神秘峡谷中所有信息
        DgMsg_UpDateOneMasterAddStar = 0x70000104, // 寻道者
        /// <summary>
        /// This is implicit again: 0x70000104 + 1 = 0x70000105 here, and 0x70000106 on the next
        /// member. That fills the space up to DgMsg_EnterGuildCopy at 0x70000107.
        /// </summary>
        DgMsg_UpdateData_GamePlayRewardData,// 玩法活动奖励
        DgMsg_UpDateGamePlayRewardView , // 玩法活动刷新界面
        DgMsg_EnterGuildCopy = 0x70000107,//进入仙门副本面板
        //////////////////////////////////////////修仙界活动///////////////////////////////////
        DgMsg_UpDateGuildGroupAllInfo = 0x70000108,//刷新跨服仙门活动详情(副本、排名、）
        DgMsg_UpDateGuildGroupInfo = 0x70000109,//刷新跨服仙门信息
        /// <summary>
        /// 0x70000108 and 0x70000109 come above, and 0x7000010B to 0x7000010D follow, so 0x7000010A
        /// is unused.
        /// </summary>
        DgMsg_UpDateMyGuildMemberDamageInfo = 0x7000010B,//刷新仙门成员信息

        DgMsg_UpdateGuildCopyProgress = 0x7000010C,//刷新仙门成员信息
        DgMsg_EnterSelectGuildCopy = 0x7000010D,//进入仙门地图面板
        /// <summary>
        /// 0x70000110 to 0x70000112 come next, then 0x70000116 to 0x70000122 in decimal-like steps.
        /// 0x70000113 to 0x70000115 and 0x7000011A to 0x7000011F are unused.
        /// </summary>
        DgMsg_UpdateData_ProductionData = 0x70000110,   //能力养成
        DgMsg_FightSoulShow = 0x70000111,//魂系统开启显示魂生界面
        DgMsg_UpdateData_MergeServerEventData = 0x70000112,//合区活动
        DgMsg_UpDateRechargetNormalView = 0x70000116,	// 充值界面刷新3
        DgMsg_UpDateVIPWealInfo = 0x70000117, //刷新VIP界面福利界面
        DgMsg_UpDateVIPWealView = 0x70000118, //刷新VIP界面福利界面

        DgMsg_EnterSlotMachineActivity = 0x70000119,// 进入老虎机活动
        DgMsg_UpdateSlotMachineAllInfo = 0x70000120,//老虎机所有信息 
        DgMsg_UpdateSlotMachineDrawInfo = 0x70000121,//老虎机抽奖信息
        DgMsg_UpdateSlotMachineRankInfo = 0x70000122,//老虎机排行信息
        /// <summary>
        /// 0x70000183 and 0x70000184 are written between 0x70000122 and 0x70000123. As explicit
        /// literals they keep these values wherever they stand, and they are the two highest values
        /// in the 0x7 block.
        /// </summary>
        DgMsg_UpdatePointRewardInfo = 0x70000183,//老虎机grs
        DgMsg_UpdatePointRewardList = 0x70000184,//老虎机积分a

        /// <summary>
        /// From 0x70000123 the codes run to 0x7000014C. 0x7000012A to 0x7000012E and 0x7000013F are
        /// unused, and 0x7000012F is held by DgMsg_Update_RecentTeamListInfo.
        /// </summary>
        DgMsg_EnterGuildPk = 0x70000123,//进入仙门拼斗
        DgMsg_UpdateGuildPkInfo = 0x70000124,//刷新仙门拼斗信息
        DgMsg_UpdateGuildPkScoreNtf = 0x70000125,//更新仙门拼斗当前积分
        DgMsg_UpdateUi_GuildPkScore = 0x70000126,//更新仙门拼斗UI成绩显示
        DgMsg_ReadyInviteNtf = 0x70000127,//有玩家发起仙门拼斗决斗邀请
        DgMsg_GuildPk_NoticeNtf = 0x70000128,//跨服仙门规则发生改变
        DgMsg_GuildPk_InspireChangeNtf = 0x70000129,//仙门拼斗鼓舞值变化通知
        DgMsg_EnterGuildPromotion = 0x70000130,//进入仙门仙宴
        DgMsg_UpdateGuildPromotion_BoardInfo = 0x70000131,//刷新仙宴板子信息
        DgMsg_UpdateGuildPromotion_BoardInfoChanged =0x70000132 ,//刷新仙宴队员变化访
        DgMsg_UpdateGuildPromotion_BoardExchangeNtf = 0x70000133,//刷新仙宴队员交换访
        DgMsg_UpdateGuildPromotion_MemberPosChangeNtf = 0x70000134,//刷新仙宴队员位置访
        DgMsg_NtfEnterGuildPromotion = 0x70000135,//跨服仙宴开辟访
        DgMsg_RecordGuildPromotion=0x70000136,//录回访体
        DgMsg_Record_MembersShowOrHide = 0x70000137, //隐藏仙宴队员
        DgMsg_Record_ChangeHero= 0x70000138, //切换队员
        DgMsg_Record_CamerFollow= 0x70000139, //相机跟随英雄
        DgMsg_Record_GuildPromotionWinNtf= 0x7000013A,//仙派仙宴胜利通知
        DgMsg_Record_SaveRoundResutNtf= 0x7000013B, //保存通知

        DgMsg_SendPkNoticeData = 0x7000013C, //拼斗发送公告
        DgMsg_UpdateGuildPromotion_WinTimes = 0x7000013D, //仙宴斗宴D数

        DgMsg_UpdateGuildPromotion_VsGuild = 0x7000013E,               //仙宴仙派vs仙
        DgMsg_UpdateGuildPromotion_DenyChangeNtf = 0x70000140,              //筹A场拒绝后刷新机制数据
        DgMsg_BackToGuildPromotionMainPanel = 0x70000141,                //关闭面板，回到主界面
        DgMsg_Record_UpdateRoundScoreTimeCountDown = 0x70000142, //录像战斗状态计时开始
        DgMsg_ReEnterGuildPk=0x70000143,               //跨服仙门正在进行的阶dt加r旎氐讲僮
        DgMsg_WatchGuildPk =0x70000144, //j入跨服仙门j准台
        DgMsg_UpdateWatchAginst =0x70000145, //跨服广R/筹A筒僮
        DgMsg_ReqGuildPkAddr =0x70000146,               // 跨服仙门下光r回前求
        DgMsg_Ntf_ObserverGetScore =0x70000147, //跨服仙门成~同步D法
        DgMsg_Ntf_GuildWin = 0x70000148, //跨服仙门D
        DgMsg_BroadcastMyBoardToAll = 0x70000149, //广播板子消息给所有玩家
        DgMsg_NtfBoard_OtherHeroChangeInfo = 0x7000014A,//同步切换好友玩家板子上的武将访
        DgMsg_RefreshPkAginstList =  0x7000014B,//拼斗刷新匣​​集

        DgMsg_UpdateGuildPromotion_KickOutMeNtf = 0x7000014C,//通知自己被踢出板子
        /// <summary>
        /// 0x7000014D to 0x7000014F are unused. 0x70000150 to 0x70000155 follow on consecutive
        /// lines.
        /// </summary>
        DgMsg_UI_HeroPanelShowBuySkill =  0x70000150,  //跳转体力购买
        DgMsg_Ntf_PickUpItemRefreshData = 0x70000151,  //购买后通知玩家刷新数据
        DgMsg_Loacl_DropItem = 0x70000152,  //本地弹出物品
        DgMsg_UI_SweepChallenge = 0x70000153,//关卡挑战斗
        DgMsg_DropItem_Once = 0x70000154,//购买后通知玩家刷新数据
        DgMsg_DropItem_Times = 0x70000155,//购买后通知玩家刷新数据

        /// <summary>
        /// With no initializer, 0x70000155 + 1 gives 0x70000156 here, then 0x70000157 and
        /// 0x70000158 for the next two members. No explicit member in the 0x7 block uses 0x70000156
        /// to 0x70000158.
        /// </summary>
        DgMsg_bagItemsUpdate,//背包物品更新
        DgMsg_goldStoreItemsUpdate,//金币商店物品更新
        DgMsg_UpDateOfflinePkMatrix,//离线共闯担架                  
        //////////////////////////////////////////////////////////////////////////////////////////
        //消失统的消息                                                                          //
        //////////////////////////////////////////////////////////////////////////////////////////
        //登录管理类                                                                            //
        //////////////////////////////////////////////////////////////////////////////////////////
        DgMsg_LoginSuccess = 0x01000001,
        DgMsg_LoginFailed = 0x01000002,
        DgMsg_LoginOut = 0x01000003,//登光ＰＰ
        DgMsg_LoginOutFailed = 0x01000004,//登出失
        DgMsg_EnterPlatform = 0x01000005,//商店
        DgMsg_LeavePlatform = 0x01000006,//商店O定
        DgMsg_PlatFormPause = 0x01000007,//商店O定
        DgMsg_PlatFormExit = 0x01000008,//平台退出
        DgMsg_AntiAddictionQuery = 0x01000009,//盟避沉
        DgMsg_RealNameRegister = 0x0100000A,//方名注册
        DgMsg_AccountSwitchSuccess = 0x0100000B,//系y切成功
        /// <summary>
        /// 0x01000001 to 0x01000019 are consecutive across this member and the groups that follow.
        /// </summary>
        DgMsg_AccountSwitchFail = 0x0100000C,
        //////////////////////////////////////////////////////////////////////////////////////////
        //充值管理类                                                                            //
        //////////////////////////////////////////////////////////////////////////////////////////
        DgMsg_PaySuccess = 0x0100000D,//充值成功
        DgMsg_PayFail = 0x0100000E,//充值失
        DgMsg_PayCancel = 0x0100000F,//充值取消
        DgMsg_PayNetworkError = 0x01000010,//网TB常    
        DgMsg_PayProductionInforIncomplete = 0x01000011,//信息不全
        DgMsg_PayNowPaying = 0x01000012,//正在充值中
        //////////////////////////////////////////////////////////////////////////////////////////
        //分享管理类                                                                            //
        //////////////////////////////////////////////////////////////////////////////////////////
        DgMsg_NotifyPlatform = 0x01000013,
        DgMsg_ShareSuccess = 0x01000014,//分享成功
        DgMsg_Sharefail = 0x01000015,//分享失败
        DgMsg_ShareCancel = 0x01000016,//分享取消
        DgMsg_ShareNetworkError = 0x01000017,//分享第Br出
        //////////////////////////////////////////////////////////////////////////////////////////
        //H人管理类                                                                            //
        //////////////////////////////////////////////////////////////////////////////////////////
        DgMsg_InviteSuccess = 0x01000018,//h人h功
        DgMsg_InviteFail = 0x01000019,//邀请失
        ////////////////////////配件
        DgMsg_UpdateView_AccessoryPanel=0x01000050, //刷新配件主界面
        DgMsg_UpdateBackPack_Accessory=0x01000051, //刷更新配件背包
        DgMsg_ShowAccEnhanceExpertEff=0x01000052,// 显示强化强化特效
        DgMsg_ShowAccRefineExpertEff=0x01000053,// 显示洗练强化特效
        DgMst_ChangeAccessoryShowType = 0x01000054,// 配件切换视角


        Dgmsg_RefreshCopyDetailView=0x01000057,// 刷新副本详情界面
        Dgmsg_RefreshLevelTeamView = 0x01000058,// 刷新升级副本界面

        Dgmsg_RefreshItemTipsSource = 0x01000059,// 刷新道具获取途径

        Dgmsg_RefreshElimitTeamMember=0x01000060,//刷新卸剿级队友
        Dgmsg_RefreshNightmareTeamMember=0x01000061,//刷新卸剿仙附队友
        Dgmsg_RefreshGuildCopyTeamMember=0x01000062,//刷新卸剿仙门队伍信息
        Dgmsg_RefreshInRoomChangeBuddyOrGateItem=0x01000063,//刷新房间仙宠，头像，闯关更换界面
        /// <summary>
        /// 0x01000064 is unused. 0x01000065 and 0x01000066 come here, then the next member takes
        /// 0x01000070.
        /// </summary>
        DgMsg_ReqGetAllVideoRecord=0x01000065,//获取所有录像
        DgMsg_ReqShowVideoPanel=0x01000066,//显示录像界面

        /// <summary>
        /// From 0x01000070 the explicit codes run in plain hex with no gap up to 0x01000131,
        /// including 0x0100007A to 0x0100007F and the step from 0x010000FF to 0x01000100.
        /// </summary>
        DgMsg_UpDateGateData = 0x01000070,//关卡信息
        DgMsg_UpDatePropData = 0x01000071,//道具信息
        DgMsg_UpDateFightsoulData = 0x01000072,//魂系统信息
        DgMsg_UpDateJewelryData = 0x01000073,//法宝信息
        DgMsg_UpDateFashionData = 0x01000074,//外装
        DgMsg_UpDateTopsData = 0x01000075,//坐骑
        DgMsg_UpDateAccessoryData = 0x01000076,//配件
        DgMsg_UpDateWingData = 0x01000077,//翅膀
        Dgmsg_UIWelfare_ChangePanelType = 0x01000078,//礼包界面页签切换
        DgMsg_ShowLoadingUIByTypeWithParam = 0x01000079, // livein 
        DgMsg_ShowLoadingUIByType = 0x0100007A, // livein 
        DgMsg_HideLoadingUIByType = 0x0100007B, // livein
        DgMsg_HideLoadingUIByTime = 0x0100007C, // livein 

        DgMsg_CameraRotationChange = 0x0100007D, // 摄像机角度改变

        DgMsg_CameraRotationPosChange = 0x0100007E, // 摄像机和 摄像机目标的位置角度改变

        DgMsg_ClearAllUiScene = 0x0100007F, // 清除所有UiScend

        DgMsg_HideAllUiScene = 0x01000080, // 显示所有UiScene

        DgMsg_OnClickCityEntity = 0x01000081, // 城市内点击实体
        
        DgMsg_OnPlayActUIEntity = 0x01000082,

        DgMsg_OnDragUIEntity = 0x01000083, // 实体拖动

        DgMsg_OnDragStartUIEntity = 0x01000084, // 实体拖动开始

        DgMsg_OnDragEndUIEntity = 0x01000085, // 实体拖动结束


        DgMsg_OnCameraMovePosition = 0x01000086, // 相机移动了
        
        DgMsg_OnEntityPoseActingOver = 0x01000087, // 实体动作播放结束

        DgMsg_OnEntityPoseAnimateEnd = 0x01000088, // 实体动作播放结束

        DgMsg_CloseAllUITouch = 0x01000089, //剥离UI通用完成，所有窗口不响应城内点击事件

        DgMsg_CheckUITouch = 0x0100008A, //剥离UI通用完成，检查城内点击事件是否应该相应

        DgMsg_OnGameOverEnterNextCopy = 0x0100008B, // 关卡挑战时的进入下一个挑战

        DgMsg_OnGameOverCheckEnterNextCopy = 0x0100008C, // 通关后检查是否进入下一个关卡


        DgMsg_JumpOpen_CheckCanEnterNext = 0x0100008D, // 检查是否可以进入下一个关卡


        DgMsg_ReportWatchVideoLog = 0x0100008E, // 观看录像时的上报日志

        DgMsg_ShowPrize_Show_ItemMoveTip = 0x0100008F, // 通用物品移动tips中为ShowPrize_Show_Item移植的特殊处理
        
		DgMsg_ScenarioPerform_CheckTrigger = 0x01000090, // 检查实装入口剧情是否满足触发条件
		DgMsg_ScenarioPerform_Play = 0x01000091, // 播放实装入口剧情
        DgMsg_OnPerformCheckFail = 0x01000092, // 实装剧情查找失败

        DgMsg_OnPerformStart = 0x01000093, // 实装剧情开始播放

        DgMsg_OnPerformEnd = 0x01000094, // 实装剧情结束

        DgMsg_OnPerformAction_JumpTown = 0x01000095, // 实装剧情Action_JumpTown 过程执行

        DgMsg_OnPerformAction_SceneEnd = 0x01000096, // 实装剧情Action_Log_SceneEnd 过程执行

        /// <summary>
        /// 0x01000097 and 0x01000098 are adjacent explicit codes in the gapless 0x010000xx run. As
        /// with every explicit literal, moving these lines would not change them.
        /// </summary>
        DgMsg_BATTLE_STATE_START = 0x01000097, // 副本战斗开始：ValeWindowManager监听该消息，结算界面隐藏
        
        DgMsg_BATTLE_STATE_END = 0x01000098, // 副本战斗结束：ValeWindowManager监听该消息，结算界面显示

        DgMsg_OnCheckNpcMenuBtn = 0x01000099, // NPC菜单朵检测是否开
        
        DgMsg_SetSkillName = 0x0100009A, // 设置技能名称至技能建议或者普通攻击摇杆的圆圈LABEL上 
        
        DgMsg_UIRollbackCorrect = 0x0100009B, // 技能回退一帧时recallall时的修正
         
        DgMsg_NfyUIAddBuffByEntity = 0x0100009C, // Buff添加，全部英雄/怪物都实用, hp/mp条主要是显示
        
        DgMsg_NfyUIRemoveBuffByEntity = 0x0100009D, // Buff移除，全部英雄/怪物都实用, hp/mp条主要是显示
        
        UIDgMsg_ShowGuideSkillMask = 0x0100009E, //显示技能引导所需要的屏蔽效果
        
        DgMsg_MainInterfaceOnClick=0x0100009F, // 大厅在选中矩阵的实体下， 高亮当前选择的矩阵贴[子
         
        DgMsg_InternalPanelTouchCallBack=0x010000A0, // 处理UI上面点击任意位置隐藏实体浮的回调

        DgMsg_WebViewTouchCallBack=0x010000A1, // 接受webveiw的回调事件

        DgMsg_GameNoticeGetData=0x010000A2,                        // 游戏公告数据

        DgMsg_LobbyRoom_CheckHasRoom=0x010000A3,           // 房间兮定

        DgMsg_LobbyRoom_UpdateRoomView=0x010000A4,           // 刷新武l

        DgMsg_LobbyRoom_Remind=0x010000A5,           // 央提醒

        DgMsg_MatchSuccess=0x010000A6,           // 匹配成功

        DgMsg_LobbyRoom_UpdateRoomLevel=0x010000A7,           // 更新等地图等级

        DgMsg_LobbyRoom_UpdateRoomEditor=0x010000A8,           // 更新镜

        DgMsg_LobbyRoom_RoomAddEntity=0x010000A9,           // 添加武

        DgMsg_LobbyRoom_ChangeEntity=0x010000AA,           // 更变直

        DgMsg_LobbyRoom_RoomRemoveEntity=0x010000AB,           // 移除武

        DgMsg_LobbyRoom_PlayerMoveNtf=0x010000AC,           // 武龅奈恢名

        DgMsg_LobbyRoom_ClearQueue=0x010000AD,           

        DgMsg_LobbyRoom_AddToQueue=0x010000AE,           

        DgMsg_LobbyRoom_UpdateCityHUD=0x010000AF,           // 更新主HUD

        DgMsg_FreeFight_UpdateBattleStateNtf=0x010000B0,           // 围通知房间进入烑

        DgMsg_Lobby_UpdateRoomInfoNtf=0x010000B1,           // 更新房间信息

        DgMsg_LobbyRoom_EnterNtf=0x010000B2,           // 进入桉

        DgMsg_LobbyRoom_AddMemberNtf=0x010000B3,           // 武舫牡搅说方

        DgMsg_LobbyRoom_RemoveMemberNtf=0x010000B4,           // 武钢麑

        DgMsg_LobbyRoom_KickedNtf=0x010000B5,           // 武llp

        DgMsg_LobbyRoom_SwitchCampNtf=0x010000B6,           // 切角色联誓

        DgMsg_LobbyRoom_ChangeLeaderNtf=0x010000B7,           // m形黝l

        DgMsg_LobbyRoom_ChangeWatchNtf=0x010000B8,           // 浑x位0

        DgMsg_LobbyRoom_ChangeLockNtf=0x010000B9,           // 房i所0

        DgMsg_LobbyRoom_ReadyNtf=0x010000BA,           // 武鋈

        DgMsg_LobbyRoom_ChangeLevelNtf=0x010000BB,           // 等改变

        DgMsg_LobbyRoom_ChangeLimitNtf=0x010000BC,           // 限制改变

        DgMsg_LobbyRoom_ChangeBuddyNtf=0x010000BD,           // 伙伴改变

        DgMsg_LobbyRoom_AddWatcherNtf=0x010000BE,           // 房间p七增加

        DgMsg_LobbyRoom_RemoveWatcherNtf=0x010000BF,           // 房间p七删除

        DgMsg_LobbyRoom_RequestExitRoom=0x010000C0,           // 求退RA

        DgMsg_LobbyRoom_RequestHeatInfo=0x010000C1,           // 目竞技值信息

        DgMsg_LobbyRoom_UpdateHeatInfo=0x010000C2,           // 更新竞技值信息

        DgMsg_FreeFight_StartVideo=0x010000C3,           //自由竞技开始播放录像

        DgMsg_FreeFight_StartWatch=0x010000C4,           //自由竞技开始观战

        DgMsg_UIReqLeaveWatchBattle=0x010000C5,           //离开观战战斗

        DgMsg_RefreshWatchSpeed=0x010000C6,            //刷新观战播放速度

        Dgmsg_OpenPlotDialog=0x010000C7, // 打开过场剧情

        Dgmsg_ClosePlotDialog=0x010000C8, // 关闭过场剧情

        Dgmsg_UpdateCameraPlotDialog=0x010000C9, // 更新相机剧情

        Dgmsg_UICopyItem_RefreshView = 0x010000CA,           //副本道具界面刷新相关

        Dgmsg_UI_RefreshViewTimes    = 0x010000CB,           //副界面 刷新

        Dgmsg_UICopyItem_RefreshData = 0x010000CC,           //副本道具界面刷新相关

        Dgmsg_UICopyItem_TryoutTimeOut = 0x010000CD,

        Dgmsg_UICopyItem_TogClick = 0x010000CE,         // 界面中单击之后想要的响应，应该单独发送，不添加在UI内

        Dgmsg_UICopyItem_EquipList_IconClick = 0x010000CF, // 界面中单击之后想要的响应，应该单独发送，不添加在UI内

        Dgmsg_UICopyItem_Main_IconClick = 0x010000D0, // 主界面中的副本道具点击相应，有一个details界面

        Dgmsg_UICopyitem_LevelUpClick = 0x010000D1,        // 副本道具升级

        Dgmsg_UICopyitem_StarUpClick = 0x010000D2,        // 副本道具满液纳菏蘼淇冢竞im的0赡

        Dgmsg_UICopyItem_TalentLvUpClick = 0x010000D3,        // 副本道具满液%霞要[信]檠a

        Dgmsg_UICopyItem_OnGoEquipBtnClick = 0x010000D4,        // 副本道具点址到`剿季

        Dgmsg_UICopyItem_OnStarUpDone = 0x010000D5,        // 副本道具[行升星天赋成功，原   别，刷新天赋界面，左fColor上印

        Dgmsg_UICopyItem_OnLevelUpDone = 0x010000D6,        // 副本道具升燃嚎刷相关界面

        Dgmsg_UICopyItem_OnRemakeLevelUpDone = 0x010000D7,        // 副本道具升燃嚎刷相关界面 重塑

        Dgmsg_UICopyItem_OnActiveDone = 0x010000D8,           // 副本道具天赋激活

        Dgmsg_UICopyItem_OnCombineDone = 0x010000D9,        // 副本道具天赋合成

        DgMsg_GuildChallengeBossHurt = 0x010000DA,           // boss受到伤害,提醒仙门攻坚顶部当前血量

        DgMsg_OpenRecruitView = 0x010000DB,           // 招募界面显隐
        
        DgMsg_RefreshRecruitCenterView = 0x010000DC,           // 刷新招募中心界面
        
        DgUI_CheckCityJoystick=0x010000DD,
        
        DgUI_UpdateCityJoystick=0x010000DE,
        
        DgUI_CheckCityCamera=0x010000DF,
        
        DgUI_ShowCityCamera=0x010000E0,
        
        DgUI_HideCityCamera=0x010000E1,
        
        DgUI_ShowUICamera = 0x010000E2,//显示ui相

        DgMsg_UpdateOnlineTimeView = 0x010000E3,  // 刷新在线时长界面

        DgMsg_ResetOnlineTime = 0x010000E4,  // 重置在线时长界面

        DgMsg_UpdateDayView = 0x010000E5,// 刷新【充值默记】界面

        DgMsg_ResetLoginDay = 0x010000E6,// 重置【充值默记】界面

        /// <summary>
        /// The codes 0x010000E7 to 0x010000F5 are explicit and consecutive. Each line carries its
        /// own value, so removing one leaves a hole instead of shifting the others.
        /// </summary>
        Dgmsg_UISeasonAct_TabClick = 0x010000E7,
        Dgmsg_UISeasonActTask_TabClick = 0x010000E8,
        Dgmsg_UISeasonAct_OnBuyLevelExpClick = 0x010000E9,
        Dgmsg_UISeasonAct_OnBuyClick = 0x010000EA,
        Dgmsg_UISeasonAct_OnGetAllRewardClick = 0x010000EB,
        Dgmsg_UISeasonAct_OnRewardIconClick = 0x010000EC,
        Dgmsg_UISeasonAct_OnHeroDetailClick = 0x010000ED,
        Dgmsg_UISeasonAct_OnRuleClick = 0x010000EE,
        Dgmsg_UIseasonAct_OnDailyActGoToClick = 0x010000EF,
        Dgmsg_UIseasonAct_OnDailyActRewardClick = 0x010000F0,
        Dgmsg_UISeasonAct_OnPhasesTabClick = 0x010000F1,
        Dgmsg_UISeasonAct_OnPhasesRewardClick = 0x010000F2,
        Dgmsg_UISeasonAct_OnPhasesGoToClick = 0x010000F3,
        Dgmsg_UISeasonAct_OnPhasesBuyClick = 0x010000F4,
        Dgmsg_UISeasonAct_OnWeekExpBtnClick = 0x010000F5,

        /// <summary>
        /// Name lookups by string compare exactly. The text Dsmsg_UISeasonAct_RefreshCurrentUI, as
        /// written here, is what resolves to 0x010000F6.
        /// </summary>
        Dsmsg_UISeasonAct_RefreshCurrentUI = 0x010000F6,

        Dsmsg_UISeasonAct_RequestInfo = 0x010000F7,

        Dgmsg_OnSeasonActQuestNotice = 0x010000F8,

        Dgmsg_OnSeasonRefresh = 0x010000F9,

        Dgmsg_OnSeasonActReset = 0x010000FA,

        Dgmsg_UISeasonAct_RefreshLv = 0x010000FB,

        Dgmsg_UISeasonAct_ShowQuestAni=0x010000FC,

        Dgmsg_UISeasonAct_ShowBuyOKEFX=0x010000FD,

        Dgmsg_UISeasonAct_ShowExpUpEFX = 0x010000FE,

        Dgmsg_UISeasonAct_RefreshOneReward = 0x010000FF,

        /// <summary>
        /// 0x01000100 follows 0x010000FF without a gap; the run simply carries into the next hex
        /// digit.
        /// </summary>
        Dgmsg_UISeasonAct_RefreshAllReward = 0x01000100,

        Dgmsg_UISeasonAct_ShowReward = 0x01000101,
        Dgmsg_UISeason_UpdateRedPoint = 0x01000102,

        DgMsg_CopyOver_HideTime=0x01000103,

        DgMSG_RequestAbyssData = 0x01000104,  //渊狱地图

        DgMsg_EnterGuildChallengeView = 0x01000105, //仙门攻坚

        DgMsg_UpdateGuildChallengeInfo = 0x01000106, //仙门攻坚数据刷新

        DgMsg_UpdateGuildChallengeInfoSingle = 0x01000107, //仙门攻坚数据刷新（单个）

        DgMsg_UpdateGuildChallengeView = 0x01000108, //仙门攻坚界面刷新

        Dgmsg_OnZeroPointNotify = 0x01000109, //跨天通知

        Dgmsg_OnSeasonActBuyClick = 0x0100010A, //赛

        Dgmsg_LuckPackUpdateView = 0x0100010B, //福利活动

        Dgmsg_LuckPackUpdateMainBtn = 0x0100010C, //福分数到胱芋

        Dgmsg_LuckPackInfoNtf = 0x0100010D, //更新福梗数据

        Dgmsg_UIOnTipsSourceOpen = 0x0100010E, //获取途径界面打开

        Dgmsg_UIOnTipsSourceClose = 0x0100010F, //获取途径界面关闭

        Dgmsg_UIOnTipsSourceGoTo = 0x01000110, //获取途径立刻前往按钮

        Dgmsg_UIOnBuyGoldOrThewOpen = 0x01000111, //购买金币/体力界面打开

        Dgmsg_UIOnBuyGoldOrThewClose = 0x01000112, //购买金币/体力界面关

        DgMsg_RealNameAuth_End = 0x01000113, // 识
        
        DgMsg_DrawReward_Zhanhun  =  0x01000114, // 战魂抽取
        DgMsg_DrawReward_Lucky    =  0x01000115, // 幸运转盘
        DgMsg_DrawReward_Zhaomu   =  0x01000116, // 随机限定
        DgMsg_DrawReward_General   =  0x01000117, // 随机普
        DgMsg_DrawReward_Generals   =  0x01000118, // 随机碧胤

        /// <summary>
        /// 0x01000119 to 0x01000131 continue the gapless run. The tab-indented lines among them
        /// differ only in whitespace.
        /// </summary>
        DgMsg_OnChatMainMessageGet = 0x01000119,
        DgMsg_OnChatMessageGet = 0x0100011A,
		DgMsg_OnVoiceTranslateOk = 0x0100011B,
        DgMsg_OnChatViewClose = 0x0100011C,
        DgMsg_Chat_OnChannelTogClick = 0x0100011D,
        DgMsg_Chat_OnSendClick = 0x0100011E,
		DgMsg_Chat_OnEmotionBtnClick = 0x0100011F,
		DgMsg_Chat_OnEmotionEnter = 0x01000120,
		DgMsg_Chat_OnBigEmotionEnter = 0x01000121,
		DgMsg_Chat_OnRecordPress = 0x01000122,
		DgMsg_Chat_OnRecordCancel = 0x01000123,
		DgMsg_Chat_OnMessageClick = 0x01000124,
        DgMsg_Chat_OnUnreadClick = 0x01000125,
        DgMsg_Chat_OnPlayerIconClick = 0x01000126,

        DgMsg_Chat_OnCurrentRefresh = 0x01000127,
        DgMsg_Chat_OnQuickMsgClick = 0x01000128,

        DgMsg_PrivateChat_OnPlayerSelect = 0x01000129,
        DgMsg_PrivateChat_OnAddPlayer = 0x0100012A,
        DgMsg_PrivateChat_OnNoFriendClick = 0x0100012B,

        DgMsg_RefreshSevenDayTask = 0x0100012C,

		DgMsg_SimpleChat_OnMicClick = 0x0100012D,
		DgMsg_SimpleChat_OnSpeakerClick = 0x0100012E,
		DgMsg_BattleChat_OnMicClick = 0x0100012F,
		DgMsg_BattleChat_OnSpeakerClick = 0x01000130,

        /// <summary>
        /// 0x01000131 is the last explicit value before an implicit run, so the next member,
        /// DgMsg_BindInviteIDOK, is 0x01000132.
        /// </summary>
        DgMsg_LateShowAction = 0x01000131,

        DgMsg_BindInviteIDOK,

        DgMsg_RunningHeroWin,

        DgMsg_ShareDone,

        /// <summary>
        /// This member is implicit: DgMsg_ShareRewardGet is 0x01000135, four steps after
        /// 0x01000131.
        /// </summary>
        DgMsg_ShareRewardGet,

        DgMsg_RefreshShareActivity,

        DgMsg_SetShowNoticeState,//告个的示状v改

        /// <summary>
        /// The four accessory-detail members take 0x01000138 to 0x0100013B. The space before each
        /// comma has no effect.
        /// </summary>
        DgMsg_AccessoryDetail_PutOnClick ,   // 配件 装备
        
        DgMsg_AccessoryDetail_PutOffClick ,   // 配件 卸下
        
        DgMsg_AccessoryDetail_DecomposeClick ,   // 配件 分解
        
        DgMsg_AccessoryDetail_OnClose ,   // 配件界面 关闭

        DgMsg_CampBookRefreshFashion,  //刷新译药图时装

        DgMsg_CampBookCampLvUp,     // 有正经耄等级or经验
        DgMsg_OnCampBookExp,        //谲得经验
        DgMsg_CampBookNoticeNtf,    //圪益表更新通知

        DgMsg_ClickBreakTip,
        DgMsg_ClickStarUpTip,
        DgMsg_ClickAttrTip,

        /// <summary>
        /// 0x01000143 to 0x01000147 in declaration order. These numbers come only from counting
        /// members since 0x01000131, so moving any line in this run renumbers it.
        /// </summary>
        DgMsg_UpdateData_limitGiftBag,   //更新限时礼包，东门Q狗】
        DgMsg_UpdateData_discountGiftBag, //更新8折礼包，【钻石Q狗】
        DgMsg_UpdateData_monthCard,	   //更新月卡
        DgMsg_UpdateData_vipCard,	//更新1总月
        DgMsg_UpdateView_vipCard, //更新总月繇SVIPUI故忍椋查看弱连A停用

        DgMsg_HidePVMBossUI,  //隐藏PVMboss界面
        DgMsg_DoShare,

        DgMsg_RefreshNormalChapter,	//刷新普通副本章节界面
        DgMsg_RefreshElimitChapter, //刷新精英副本章节界面
        DgMsg_RefreshNightChapter,  //刷新梦魍［节界面
        DgMsg_RefreshSectionPanel,  //刷新章节详情界面

        DgMsg_HideUIDamage,	//隐藏UIDamage	
        
        /// <summary>
        /// DgMsg_BindPhoneOk is 0x0100014F, the last value before the explicit 0x01000150 on
        /// DgMsg_ChangeAccount, so the run from DgMsg_BindInviteIDOK has exactly 30 members. Adding
        /// a member anywhere in it moves this one to 0x01000150; the two would then compare equal,
        /// and ToString on that value could return either name.
        /// </summary>
        DgMsg_BindPhoneOk,//绑定手机成功

        /// <summary>
        /// 0x01000150 and 0x01000151 are explicit. 0x01000152 two lines below starts the count
        /// again for the implicit members that follow it.
        /// </summary>
        DgMsg_ChangeAccount = 0x01000150, //切Q账
        DgMsg_STATE_GetAccountInfoOK = 0x01000151, //绑定账成功的状态回

        /// <summary>
        /// This is explicit 0x01000152. The members after it count on through 0x01000172 at
        /// DgMsg_TSports_NtfTSportsWaitFinaly.
        /// </summary>
        DgMsg_C2SGetFriendGiftRequest = 0x01000152, // 领取仙友依s盒子消息回
        DgMsg_FriendGainGiftRefresh,   // 仙友依s盒子更新消息
        DgMsg_OnNoticeNotifyResponse, // 游戏公告

        DgMsg_OnNoticeNotifyDone, //公u更新完G

        DgMsg_OnRefreshMainNotice, // 主界面公告条更新

        DgMsg_UpdateMainInterHeadIconRed, // 更新浴捺婺[信

        DgMsg_UpdatePlayerPanelHeadIconRed,// 更新名片头像红点信息

        DgMsg_OnPreLoad,// 游戏预加载

        DgMsg_OnGrowthGuideSelectLeftToggle,// 显示对应的成长引导项目

        Dgmsg_GoToUIPath,//跳转到对应的ui

        Dgmsg_GoToRechargeView,//跳转到对应的充值界面


        Dgmsg_C2SNotifyInfoResponse, //设置页请求完自动设置返回式MsgC2S000456

        /// <summary>
        /// Counting on from 0x01000152, DgMsg_TSports_ChoseHero_OnClick is 0x0100015E and
        /// DgMsg_TSports_GetRank is 0x01000162.
        /// </summary>
        DgMsg_TSports_ChoseHero_OnClick,

        DgMsg_TSports_RandomHero_OnClick,

        DgMsg_TSports_RefreshSelectInfo,

        DgMsg_TSports_GetInfo,

        DgMsg_TSports_GetRank,


        /// <summary>
        /// DgMsg_NtfBuddySelecting is 0x01000163 and DgMsg_NtfMapSelecting is 0x01000164. The blank
        /// lines between members do not affect the count.
        /// </summary>
        DgMsg_NtfBuddySelecting,   // 服务端通知，伙伴，地图，神装的选择中，进入选择

        DgMsg_NtfMapSelecting,   // 服务端通知，伙伴，地图，神装的选择中，进入选择


        DgMsg_NtfG2CBuddySelect,   // 服务端通知，伙伴的选择中，RECV选择结果

        DgMsg_NtfG2CBuddySelectFoucs,   // 服务端通知，伙伴的选择中3矩

        DgMsg_NtfG2CArtifactSelect,    // 服务端通知，神装的远澈Y果

        DgMsg_NtfG2CTSportsWaitFinaly,    // 服务端通知，天下第的远衬白詈笕和等待

        DgMsg_NtfG2CMapSelect,    // 服务端通知，地图的远衬Y果

        DgMsg_NtfG2CMapSelectFoucs,    // 服务端通知，地图的远绮览

        DgMsg_NtfG2CMapWaitFinaly,    // 服务端通知，地图的远衬白詈笕和等待

        DgMsg_LobbyGotoWaitLoading,    // 服务端通知，大厅跳等待界面


        /// <summary>
        /// DgMsg_TSports_NtfBuddyLocked is 0x0100016D, and the three members down to
        /// DgMsg_TSports_NtfBuddyRandom reach 0x0100016F.
        /// </summary>
        DgMsg_TSports_NtfBuddyLocked,    // 服务端通知，有人在伙伴界面暂挡


        DgMsg_TSports_NtfBuddyFoucs,    // 服务端通知，有人在伙伴界面暂挡((      
       
        DgMsg_TSports_NtfBuddyRandom,



        DgMsg_TSports_NtfSelectAllConfirm,   // GS向房间内的成T推送批右x择武将的其他成T选择的武将

        DgMsg_TSports_NtfArtifactSelect,    // 服务端通知，天下第的神装Y果


        /// <summary>
        /// This member lands on 0x01000172, one below the explicit 0x01000173 on the next member.
        /// The run after 0x01000152 therefore holds exactly 32 implicit members, and any insertion
        /// in it would give two members the same value.
        /// </summary>
        DgMsg_TSports_NtfTSportsWaitFinaly,    // 服务端通知，天下第的远衬白詈笕和等待

        /// <summary>
        /// 0x01000173 is the last literal in the enum. Every member after it, down to the closing
        /// brace, equals 0x01000173 plus its position in the list below. No explicit 0x0100xxxx
        /// value is above 0x01000173, so the run meets no other literal; a new explicit value above
        /// 0x01000173 could equal one of these counted values.
        /// </summary>
        DgMsg_FreeFight_AllConfirmToWatcher = 0x01000173,     // 自由竞技的总完成，包括房间P服通知，下一步

        /// <summary>
        /// This is the first implicit member after 0x01000173, so it is 0x01000174.
        /// DgMsg_FreeFight_NtfSelectAllConfirm three members down ends this group at 0x01000178.
        /// </summary>
        DgMsg_FreeFight_NtfBuddyLocked,    // 服务端通知，有人在伙伴界面暂挡     


        DgMsg_FreeFight_NtfBuddyFoucs,    // 服务端通知，有人在伙伴界面暂挡((  


        DgMsg_FreeFight_NtfMapLocked,     // 服务端通知，有人在地图界面暂挡了

        DgMsg_FreeFight_NtfMapFoucs,    // 服务端通知，有人在伙伴界面暂挡((  

        DgMsg_FreeFight_NtfSelectAllConfirm,   // GS向房间内的成T推送批右x择武将的其他成T选择的武将

        Dgmsg_RefreshCopyItemPanelNotice,   // 刷新程するw醇让提示信息

        //黑名单相关消息
        DgMsg_OnBlackListInfoRefresh,     // 收到被R[表信息
        DgMsg_OnAddToBlackListDone,     //  添加被R名单成功
        DgMsg_OnRemoveBlackListDone,    //  移出被R名单成功
        DgMsg_OnFriendHeroIconClick,    //  点击好友英雄头像
        DgMsg_OnBlackListCancelClick,     // 黑名单界取消 消息
        DgMsg_OnBlackListAddClick,    //  黑名单界面添加消息
        DgMsg_OnBlackListRemoveBlackListClick,   // 黑名单界面移出消息

        //新增仙友是活动消息
        DgMsg_OnRefreshFriend,      // 刷新仙友数据
        DgMsg_OnRefreshActNoticeData,       //刷新仙友动态
        DgMsg_OnRefreshLimitShareData,      //刷新限时分享数据
        DgMsg_OnLimitShareSuccess,      //分享成功，代替DgMsg_ShareSuccess消息容H

        //仙友动消息
        DgMsg_OnRefreshCommunityConfigData,         //刷新仙友配置
        DgMsg_OnRefreshCommunityData,     //刷新动
        DgMsg_UpdateData_GeneralsAwardInfo,              // 豪杰坛领奖数据
        DgMsg_UpdateData_GeneralsAwardData,              //更新抽奖数据
        DgMsg_UpDateGeneralsRankView,              //刷新Rank面板

        DgMsg_UpdateData_GeneralsRewardData,              // 更新领奖数据

        DgMsg_MatchTimeOver,                            // 匹配时间消息,超时后直接进下一阶段
        DgMsg_ResetDiaLogToggle,                        //重置拼斗板子重圃
        DgMsg_OpenServerFundSuccess,  // 购买成功

        DgMsg_GameSettingEvent,                               // 打开H置
        DgMsg_UserCenterEvent,                             // 打开用户中心
        /// <summary>
        /// Counted from 0x01000173, this is 0x01000190. It is a DgMsgID member like the others,
        /// whatever its prefix, and takes its place in the count.
        /// </summary>
        DeMsg_LogTxtEvent,                         //下载记录日志
        DgMsg_DownloadingEvent,                // 下载消息
        DgMsg_UpdateTeamCopyTimes, // 更新荣誉远征次数。
        DgMsg_UpdateAddStarView,    //天赋其他界面用的 襄导守护点使用
        DgMsg_UHeroAddStar_SwitchStarUpView, //UV 升星界 N
        DgMsg_UHeroAddStar_RefreshView, //UV 升星界面UI刷新（自行发送，用于引导类？
        /// <summary>
        /// The four Moba choose-hero members are 0x01000196 to 0x01000199, and
        /// DgMsg_PVM_TimeOverAutoBack after them is 0x0100019A.
        /// </summary>
        DgMsg_MobaChooseHeroUIEvent,
        DgMsg_MobaChooseHero_G2CBuddySelectNtf,
        DgMsg_MobaChooseHero_G2CBuddySelectConfirmNtf,
        DgMsg_MobaChooseHero_SelectGodWeapon,
        DgMsg_PVM_TimeOverAutoBack,  //[信k街腥〞r自由戒

        // 城内诞生交互逻辑
        DgMsg_CityNpcTips_Show,
        DgMsg_CityNpcTips_Hide,
        DgMsg_CityNpcCheckGotoTalk,
        DgMsg_CityNpcCheckGotoIdle,

        DgMsg_CitySceneEntityLoadFinish,    //主城场景实体加载完成后，通知地宫升级
        DgMsg_CityMainUIHideSmallMap,       //GVave功能模块，影藏lobby的SmalMap
        
        /// <summary>
        /// These eight members take 0x010001A1 to 0x010001A8, counted on from
        /// DgMsg_CityMainUIHideSmallMap at 0x010001A0.
        /// </summary>
        DgMsg_C2SLuckTableInfoResponse,//人品
        DgMsg_C2SLuckTableDrawResponse,//幸运_s
        DgMsg_C2SLuckTableOptionalResponse,//同上
        DgMsg_C2SLuckTableDataResponse,//活佣的内
        DgMsg_RefreshLuckyItem, //刷新七B奖品信息
        DgMsg_GetLuckyDrawReward,//领幸运奖
        DgMsg_DoLuckyDrawAgain,//刷新幸运奖
        DgMsg_DoLuckyDrawFail,//失 

        DgMsg_SetReqFunc, // 设置请求UI图标

        DgMsg_SystemOpeIdsn, // 说明：存储玩家勾选的系统选项

        DgMsg_SystemOpeIdsnNtf, // 记录一步步引导中关键点引导情况

        DgMsg_GuideNotice, //通知要走哪个系统的引导了        
        DgMsg_WelfareNotice,//橙吹某程庋Y更新通知        
        DgMsg_WestMarketNotice,//市集专柜的数据更新通知        
        DgMsg_ActiveDegreeNotice,//厝掌诙却碛腥否通知        
        DgMsg_EquipBtnNotice,//是否可以升星通知        
        DgMsg_AccessoryNotice,//是否可升级通知        
        DgMsg_CopyItemNotice,//是否可升级，学习天赋通知        
        DgMsg_BuddyBtnNotice,//网旱度有品升级通知        
        DgMsg_HonorBtnNotice,//否可以样媚通知        
        DgMsg_GameNoticeBtnNotice,//通知更新        
        DgMsg_FightSoulNotice,//哪些神炼可强化,置入炀s天通知        
        DgMsg_RecruitNoticeData,//召攮膩

        DgMsg_CopyNewbie,//新^副本

        DgMsg_SeasonRewardBtnIsShow,//受到t通知

        DgMsg_ForceToShowCircle,//服z器炕卮丫x界面

        DgMsg_C2SFiveDayPayInfoResponse,

        DgMsg_C2SFiveDayPayDataResponse,

        DgMsg_C2SFiveDayPayRewardResponse,

        DgMsg_FiveDayPayUpdateView, //更新屯《投上

        /// <summary>
        /// The eight god-weapon members take 0x010001BF to 0x010001C6, so DgMsg_UpdateDesignation
        /// below is 0x010001C7.
        /// </summary>
        DgMsg_GetNewGodWeapon, //获得一件新神兵
        DgMsg_GodWeaponCombie, //合成神兵成功
        DgMsg_GodWeaponUpdate, //更新神兵
        DgMsg_GodWeaponActive, //激活神兵
        DgMsg_GodChangeWeapon, //更换神兵
        DgMsg_GetGodWeaponInfo, //获得神兵列表信息
        DgMsg_GodWeaponUpStar, //神兵升星
        DgMsg_UpdateGodWeaponInPos, // 更新当前位置的神兵信息
        

        DgMsg_UpdateDesignation,          //称号状态更新
        DgMsg_WearDesignationChange,      //Text更称号
        DgMsg_UpdateDesignationCharm, //称号魅力值更新
        DgMsg_SendDesignation,              //送称号成功
        DgMsg_CheckDesignationTime,           //到期，动佩戴默认称号


        DgMsg_DemonSpiritEquipChange,   //上更新
        DgMsg_DemonSpiritLockChange,   //的怪izo怪
        DgMsg_DemonSpiritLevelChange,   //级改变
        DgMsg_DemonSpiritDataChange,   //一怪信息mt
        DgMsg_DemonSpiritEnhance,   //白懈菜有J成功
        DgMsg_DemonSpiritNumChange,     //怪盗浚鼍叭


        DgMsg_VipRandPayAskNtf,  //重筒パ堑氖录
        DgMsg_VipRandPayEvent,   
        DgMsg_VipOnPay,   // 充值直柜
        DgMsg_VipRandPayTurnOver,    //充值[盏椒祷
        DgMsg_VipPanelRefesh,             //va式面
        DgMsg_OnS2CVipRandPayValNtf,             // 通知铙当前是否支持抽^

        /// <summary>
        /// DgMsg_ReqLimitData is 0x010001D8, and the fifteen members through DgMsg_NewHonorShowTips
        /// reach 0x010001E6.
        /// </summary>
        DgMsg_ReqLimitData,   //申limit
        DgMsg_ReqDiscountData,//申搿A㈤gift
        DgMsg_ReqMonthCardData,   //申月卡
        DgMsg_ReqVipCardData,   //申VIP月卡
        DgMsg_RefreshHonorInfo,   //刷新宝耋呓面
        DgMsg_OnHonorExpUp,   //宝耐黄
        DgMsg_HonorActivation,   //宝耷氩僮
        DgMsg_HonorShowingRefresh,//宝[示刷新
        DgMsg_OnClickActivationShowBtn,//宝翡c刺激5
        DgMsg_OnHonorDrawRefresh,   //宝匠椒啪S中
        DgMsg_OnHonorShowingRefresh,   //宝出访Y刷新
        DgMsg_ReqHonorLevelDraw,   //申宝匠椒
        DgMsg_RefershHonorLevelRewardPanel,   //宝匠椒面刷新
        DgMsg_NtfRefershHonorInfo,
        DgMsg_NewHonorShowTips,         //提示新宝


        DgMsg_UpdateHonorView,
        DgMsg_UpdateHonorActive,
        DgMsg_UpdateHonorReward,
        DgMsg_UpdateMemberInfo,
        DgMsg_ReqGuildInfo,

        /// <summary>
        /// These are 0x010001EC to 0x010001EE. The member after the comment below follows at
        /// 0x010001EF.
        /// </summary>
        DgMsg_UpdateFiveTrialView, //活佣的内容更新
        DgMsg_GetFiveTrialReward,//领取答题奖励
        DgMsg_SweepFiveTrialCopy,//答题扫荡

        //华珑服商店六元礼包消息回调
        DgMSG_OnC2SZoneVipPayResponse,

        #region 神将归位
        /// <summary>
        /// #region and #endregion are preprocessor directives and do not interrupt the count, so
        /// DgMSG_OnHeroFarmUIEvent is 0x010001F0.
        /// </summary>
        DgMSG_OnHeroFarmUIEvent,
        DgMSG_OnC2SHeroFarmInfoResponse,//ner神重重置/}
        DgMSG_OnC2SHeroFarmCampResponse,//切Q位置
        DgMSG_OnC2SHeroFarmWorkResponse,//救略回豺
        DgMSG_OnC2SHeroFarmRewardResponse,//救屡刨囊
        DgMSG_OnC2SHeroFarmAssistInfoResponse,//求助列表信息回
        DgMSG_OnC2SHeroFarmAssistInviteResponse,//求助酒瞧险
        DgMSG_OnC2SHeroFarmFriendInfoResponse, //好友请求h助列表

        DgMSG_OnC2SHeroFarmGetBeHelpedRewardResponse,  // 领取被友助力后奖励列表

        DgMSG_OnC2SHeroFarmAssistFriendResponse,                  // 协助好友求助

        DgMSG_HeroFarmFirendListShow,             // 打开好友助力界面

        DgMSG_HeroFarmFirendListHide,             // 关闭好友助力面板

        DgMSG_HeroFarmTipShow,                    // 打开Tip

        DgMSG_HeroFarmTipHide,                    // 关闭Tip

        DgMSG_RefreshDetailPanel,                 // 刷新详情面板

        DgMSG_RefreshMainPanel,                   // 刷新窗口界面

        /// <summary>
        /// DgMSG_RefreshMainBtn is 0x01000200, where the count reaches the third low hex digit, and
        /// DgMSG_RefreshRemind is 0x01000201.
        /// </summary>
        DgMSG_RefreshMainBtn,                     // 刷新入口按钮提示

        DgMSG_RefreshRemind,                      // 刷新提示红点

        #endregion

        #region 防沉迷相关

        /// <summary>
        /// Counting continues across the region boundary: the three members here are 0x01000202 to
        /// 0x01000204.
        /// </summary>
        DgMSG_UIAntiAddictionEvent,                     // 防沉迷事件UI消息
        DgMSG_AntiAddictionEvent,                            // 防沉迷事件
        DgMSG_AntiAddictionNotice,                           // 游笮砸娉ㄒ

        #endregion

        DgMSG_Login_OpenProtocol,                                 // 打开用户协议 

        /// <summary>
        /// DgMSG_OnThirdAccountSDKInfoCallback is 0x01000206. The members after the comment block
        /// below continue at 0x01000207.
        /// </summary>
        DgMSG_OnThirdAccountSDKInfoCallback,                                 // 获取3AiSDK回调 
        //////////////////////////////////////////////////////////////////////////////////////////
        //旅途相关                                                                              //
        //////////////////////////////////////////////////////////////////////////////////////////

        DgMSG_EnterStandAloneBattle,                                 // 进入单机战斗界面
        DgMSG_LeaveStandAloneBattle,                                 // 退出单机战斗界面

        DgMSG_AddToLoginLaterShowEvent,                                 // 加入到登录后打开事件队列

        //怼入v
        DgMsg_AccessoyDataUpdata,//更新配s数据

        DgMsg_HeroTalentDataUpdate,//更新James件Failed
        DgMsg_MagicDataUpdate,//更新神通l件Failed

        DgMsg_CheckEntityEnableInScenario,      //检y剧情的有Ш彫樘是否开激活

        /// <summary>
        /// Counting on, DgMsg_SyncEnterLineNtf is 0x0100020E and DgMsg_LoginGateChat is 0x01000210.
        /// </summary>
        DgMsg_SyncEnterLineNtf,     //同步琇TR消息
        DgMsg_SyncEnterLineSuccessNtf,      //同步琇TRs作完成消
        DgMsg_LoginGateChat,        //CS圣黟kee消息

        //Chat
        DgMsg_TCP_ConnectChatSucc,
        /// <summary>
        /// From here to the end every member is implicit, and a value is 0x01000173 plus the number
        /// of members between DgMsg_FreeFight_AllConfirmToWatcher and it. Enum members are
        /// compile-time constants copied into code that uses them, so code compiled against an
        /// older list keeps the older numbers until it is rebuilt.
        /// </summary>
        DgMsg_SyncPlayerMoveNtf,    //推送当前城市有人邋侥
        DgMsg_SyncCityPlayerEnterNtf,   //当前城市有人M入推送
        DgMsg_SyncCityPlayerEnterListNtf,  //从聊天大厅w城c加入主城列表
        DgMsg_SyncCityPlayerLeaveNtf,    //M入聊天大厅的人，离∷推送消息
        DgMsg_SyncTownInfoNtf,           //同步个人信息玎ltr消息
        DgMsg_GetNearPlayerList,         //获取附近列表
        DgMsg_player_info_dataNtf,       //主城的玩家被刷新了
        DgMsg_UpdatePlayerEntity,        //查看玩家后加载主城的玩家
        DgMsg_MoveToTownBuildingEnd,    //交通工具区靠近建筑物后开始挂起教学
        DgMsg_OnClickOtherPlayer,       //打开别人的主界面
        DgMSG_OnVehicleEntranceDone,   //上下车逻辑
        DgMSG_OnEntranceStateLeaveDone,
        DgMsg_UpdateTeamRoomRead,  //更新房间内玩家是否准备了
        DgMsg_UpdateTeamRoomHelp,  //更新图标上的气泡内
        DgMSG_CheckCloseToBattle,    // 恳亲代r检Q浅丫去pk
        DgMSG_AddCloseToBattle,  
        DgMSG_SubCloseToBattle,
        DgMSG_AnimProcessTriggerDone,   // 城市中动演事件完成，广自

        DgMSG_CancelKeyDown,            //在技能栏A滑，能取消之前的按押肩

        DgMsg_OnClickFilterRefreshFashion,  // 过?前点击了哪一个时装
        DgMsg_OnBuyFashionRefreshView,      //购买时装，数据及界
        DgMsg_FashionDecomposeNtf,  //分解时装的通知
        DgMsg_OnUseRefreshView ,            //使用数据刷新界面
        DgMsg_OnHideFashionShowRefreshModel,    //IY设？和刷新城铮mB装的武
        DgMsg_OnDressFashionRefreshCardPic,   //见弯察时装板s上燮
        DgMsg_OnDressFashionResetAvatar,         //重置为初始武
        DgMsg_OnDressFashionSelectAvatar,       //点击预觍层褪10校挥Ω为固定武
        DgMsg_UpdateCityFashionAvatar,      //更新凶峤巧薰
        DgMsg_UpdateCityCamera, //更新相机

        /// <summary>
        /// DgMsg_RefreshCampBookNotice is 0x0100022F. The member after the comment below is
        /// 0x01000230.
        /// </summary>
        DgMsg_RefreshCampBookNotice,//一行集通知

        //抽叨Q
        DgMsg_OpenStoreEvent,               //打开外史伸s
        DgMsg_TowerDataUpdate,              //移Щ觉北
        DgMsg_RewardUpdate,                 //信息更新通知服
        DgMsg_AnswerFinished,                //铝馨都B后直接o
        DgMsg_AnswerQuestion,            //提交E目，啊  ，刷新按钮
        DgMsg_SetAnswerQuestion,       //回答按钮反馈    
        DgMsg_TargetConditionUpdate,    //条月l生改
        DgMsg_CheckTimeLabShowBySyncChange,   //通知更新@示r;
        DgMsg_SelectShowUI,    //窗亨UDM
        DgMsg_SelectBuddyUpdate,    //龇录目布住

        //选择仙友
        DgMsg_SelectBuddySuccess,  //徊申P系成功
        DgMsg_SelectBuddyBreakUp,
        //技能消耗
        DgMsg_SkillUseCost,
        /// <summary>
        /// This member is 0x0100023D. Members on lines without their own numbers above still count,
        /// so this value depends on them too.
        /// </summary>
        DgMsg_AnswerFinishedRedPoint,        //更新红点

        DgMsg_GetcancelThirdAccountEvent,

        DgMsg_cancelThirdAccountOk,  // 账号注销请求成功回

        DgMsg_EnterPrivacyAgreementEvent,                           // 进入隐私协议的界面事?

        DgMsg_ChangeAccountRegion, //角色切换服务合作

        //视线遮蔽
        DgMsg_FullTeamHP,
        DgMsg_FullTeamMP,
        DgMsg_OnBossOrMonsterBorn,
        DgMsg_OnResetAllBloodBar,
        DgMsg_OnHurtOrRecover,
        DgMsg_OnUIHurtOrRecover,
        /// <summary>
        /// Counting on from 0x01000173, DgMsg_OnSteadyShieldChange is 0x01000248.
        /// </summary>
        DgMsg_OnSteadyShieldChange,   //血遥黑洞护盾产生霸体效果
        DgMsg_OnShowSteadyShieldBarBlink,
        DgMsg_OnSteadyShieldEnd,
        DgMsg_GameScoreChange,
        DgMsg_AttackHitSuccess,       //攻击命中成功
        //玩家观看信息
        DgMsg_WatchPlayerIdChange,   //切换观看玩家的id
        DgMsg_AppleLoginSuccess,  //请求苹果服务器成功


        //气泡
        DgMsg_XianMoBubbleUpdate,   //心魔气泡
        DgUI_ShowBubbleTalkEB,
        DgUI_HideBubbleTalkEB,

        DgMsg_CheckFabaoRed,//法宝界面红点
        DgMsg_CheckFabaoRefineRed,//法宝洗炼界面红点
        DgMsg_CheckXianfangJuanxianRed, //仙方献红点
        DgMsg_UpdateDemonInfo, //更新魔头数据

        // 荒野降魔
        DgMsg_UpdateMainButton, // 更新快捷按钮的等级内容
        DgMsg_UpdateMainButtonTip, // 更新按钮提示的红点
        DgMsg_UpdateProtectHp,
        DgMsg_PausePracticleTargetAi,     //特效??p当前玩家面前摆Ali切磋，o法工作，需要停止下光AI

        //大厅模型贴图考虑太极等颜色转换
        DgMsg_UpdateModelTexture, //武将模型贴图加载完成后更新

        DgMsg_UpdateChatRedPoint, // 刷新聊天红点

        DgMsg_HideChenghao, // 隐藏头顶的人物称号

        DgMsg_OnStartScenarioAction, //开始剧情播放，关称

        DgMsg_CheckHeadRed, // 判断显示头像红点
        DgMsg_RaidCopyPlayerDamage, // 查看土豪打宝PVM队友伤害

        /// <summary>
        /// DgMsg_OnMagicEquipInBattle is 0x01000260, so the members from here to the end lie above
        /// 0x01000260.
        /// </summary>
        DgMsg_OnMagicEquipInBattle,                     //观察战斗状态服务器神通广播的玩家id

        DgMsg_OnClearSelectMagicState,                  //退出选择神通释放点状态

        DgMsg_OnShowSuckBloodClick,                    //观战吸血增长点

        DgMsg_OnShowBattleSkillWords,                  //观战技能说明点

        DgMsg_OnSelfEntityBeAttackStateChange,

        DgMsg_ControlCamera,    //boss处摄像机的控制统一

        DgMsg_ShowHitCombo,   //展示连击数

        DgMsg_SkillCountCombo,   //开计技能使用数量[Y算工具函盗

        DgMsg_ComboCountDown, // 怪物连击计数清零倒计时
        DgMsg_FlyBall, //飞针发送请求

        DgMsg_LoadAsset,

        DgMsg_Voice_ShowQuickChatUI, //显示快捷芙换Vx

        DgMsg_StartGameTimer,    //捕有
        DgMsg_BuryPointStep,

        DgMsg_HideJoyAndKeySkillUI,  //隐藏支行UI禁用f入渲锬秀Uḭ

        DgMsg_SetPvmGroupAndCopy, //攻坚找回主界面跳转副本使用

        DgMsg_StartAddCopyTime,

        DgMsg_PartMonsterDeath,  //取masterkilljewel中部分怪物杀死亡的情

        DgMsg_UpdateLanguageSetting,  //更新翻Z配置

        DgMsg_GetTaskList,  //获取任
        DgMsg_OnGetTaskListGet,  //收到获取任玳L
        DgMsg_OnUpdateTaskNtf,  //收到推送任
        DgMsg_OnUpdateTaskView,  //刷新任斩

        DgMsg_StartPathMove,  //启动UI路线移拥
        DgMsg_StopPathMove,  //效止UI路线移拥

        /// <summary>
        /// DgMsg_TriggerTaskConditon is 0x01000279 and DgMsg_TriggerTaskConditonNow two lines below
        /// is 0x0100027A.
        /// </summary>
        DgMsg_TriggerTaskConditon,  //触发因果延后任崛蝿

        DgMsg_TriggerTaskConditonNow,  // htmltext因果效应，立刻通知任账面刷新

        DgMsg_UpDateTaskDialogItem,  //更新任账面物品获取

        DgMsg_Player_MovePos,  //通知大E角色移去目人

        DgMsg_CompletedTaskDialog,  //完成叩饺挝

        DgMsg_OpenTaskDialogUI,  // 前往任

        DgMsg_StartCheckTaskDoneUI,// 键入到任账面后开放D次任掌谕郑看到任账面完成

        DgMsg_StopCheckTaskDoneUI,// 退出任详情界面后停止D次任掌谕

        DgMsg_OnMonsterNumAdd,
        DgMsg_OnMonsterNumRemove,

        DgMsg_OnBattlePlayerAdd,
        DgMsg_OnBattlePlayerRemove,

        DgMsg_OnDropItemAdd,
        DgMsg_OnDropItemRemove,
        DgMsg_OnPitChangeState,

        DgMsg_UpdateTownInfo,
        
        DgMsg_MapNavFailure,

        /// <summary>
        /// DgMsg_WwisePlayAudio is 0x0100028A, and the six sound members down to
        /// DgMsg_WwisePlayerDeath run to 0x01000290.
        /// </summary>
        DgMsg_WwisePlayAudio,

        DgMsg_ChangeSoundMute,

        DgMsg_ChangeSoundVolume,

        DgMsg_WwiseMonsterCreate,

        DgMsg_WwiseMonsterDeath,

        DgMsg_WwisePlayerCreate,

        DgMsg_WwisePlayerDeath,

        DgMsg_OnSwitchCityScene,
        DgMsg_LevelExpInfo,// 要求

        DgMsg_OnBrokenDestory,

        DgMsg_OnExHeroCharacter, // UI播放小M?

        DgMsg_OnBlackScreen_Start, //r黑屏

        DgMsg_OnBlackScreen_End, //r黑结

        DgMsg_RefreshReviveState, // 刷新复活状态

        DgMsg_OnCommonPopTip_Add,     //劳ㄓ⌒a物品提示

        DgMsg_OnUpdatePickItem,  // 地面掉落物品更新
        DgMsg_EnterNewPart,  //地图  PART切换   
        DgMsg_UpDateEntityPropData,//更新实体基础信息
        DgMsg_UpDateOneEntityPropData,//更新一个实体基础信息／刷新
        DgMsg_UpDateOneEntityFight,//更新一个实体战力／刷新        
        DgMsg_UpDateEntityFight,//更新实体战力
        DgMsg_UpDateBuddyInfo,  //更新伙伴信息

        //奔跑的英雄，临时用来统计时间的事件，编辑器中改
        DgMsg_ArcadeBattleTimeStamp, //从进入副本开始记录时间
        DgMsg_ArcadeBattleBeginTimeStamp,
        DgMsg_ArcadeSetBattleStatus,
        DgMsg_ChangeModel,
        DgMsg_ChangeHead,
        DgMsg_ChangeFight,

        /// <summary>
        /// DgMsg_FlyBallTatch is 0x010002A6 and DgMsg_CurCollectEnergy_FlyBall on the next member
        /// is 0x010002A7. Both numbers hold only while every member above them, back to 0x01000173,
        /// keeps its place.
        /// </summary>
        DgMsg_FlyBallTatch,// 飞针x中完成

        DgMsg_CurCollectEnergy_FlyBall, // 采集蓄足后飞针激活，看效果。注意枚举顺序不能改

        DgMsg_OnForbidEscape, //掣止旋转特效回

        DgMsg_HeroDead,

        DgMsg_ShowNormalAttackClickEffect,      //显示普通攻击的引导倒圈

        DgMsg_ShowHeroHeadSwitchSkillEffect,  // 展示英雄头像上技能切換按的引导箭头

        DgMsg_ItemDataNotify, //服务端CS捣科破男畔
        
        DgMsg_ChangeExploreUI,
        
        DgMsg_AutoEnterGameByVideoEnd, // 跳转大厅进行光r，了录像光阻

        DgMsg_UpdateMainUIRedPoint,//苛新主界面上的小红c
        
        DgMsg_NewChapterEvent,//y
        
        DgMsg_RefreshMainUIRedPoint,//刷新主界面B系红c
        
        DgMsg_OpenRoleMain,//打_髯鹘嵌身面

        DgMsg_RefreshGameResource,//刷新t用源信息

        DgMsg_TowerBattleAgain,//外史但ヂ强

        DgMsg_BattleWordsStartCoolDown,  //开计帮L歌说明的_hSg

        /// <summary>
        /// DgMsg_UQuickMessageEvent is 0x010002B6, and the four members after it run to 0x010002BA.
        /// </summary>
        DgMsg_UQuickMessageEvent, // 快捷聊天消息
        DgMsg_EnterRoomChannelEvent, // 房间频道
        DgMsg_UpdateMsgImmediately, // 聊天小消息
        DgMsg_UpdateTopContent, // 聊天WeView
        DgMsg_BubbleTalkEvent, // 气泡Bar

        DgMsg_UpdateBossWarChallengeTimes,        //更新BOSS讨伐挑战次数

        DgMsg_UpdateBossWarFightShow,        //更新BOSS讨伐挑战界面前D下一步的武将模显示

        DgMsg_AdvanceRotationInfo, //Advance信息

        DgMsg_UpdateAdvanceRotationData, //Advance信息更新

        DgMsg_RefreshAdvanceRotationInfo, // 刷新Advance信息

        DgMsg_RefreshAdvanceRotationType, //推送变化的Advance信息

        DgMsg_AchievementFinish,//成就完成，寄存广fc数据刷新消息

        DgMsg_RefreshFightSoulView, // 刷新魂系统界面

        DgMsg_UpdateSevenDaysLogin, // 更新每日登录推送

        DgMsg_UpdateServerList, // 刷新服务器列表推送

        DgMsg_UpdateRunningHeroLevel, //更新领主等级

        DgMsg_ContinueRecruitAnim, //光m播放招攮O,

        DgMsg_ContinueItemGetAnim, //光m播放道具获得的提示

        DgMsg_ContinueTipsItemGetAnim,  //光m播放道具tips中道具获得的提示

        DgMsg_ContinueCopyDropGetAnim,  //光m播放副本掉落动画

        DgMsg_StopRecruitShowList,  //提前停指蛇株嘟 

        DgMsg_AutoOpenActivityUI,  //fr惮在Lobby界面金币商店中酢, d示Offline PK照界

        DgMsg_BattleSceneLoadFinish,  // l主Ｋ加d完成，包括ep主角和配件

        DgMsg_SweepDoneEvent,  //扫荡结束，需要调Ll主挑战角色

        DgMsg_UpDateOfflinePkList,// 更新PVP竞技u办中匿名对手列表成功   

        DgMsg_SetBattleRoomIdToList,    // 传入需要处理的房间ID

        DgMsg_ExplorSkillCharge,    // 探险技能蓄力

        DgMsg_SetCamerProjection,  // 设置相机投影
       
        DgMsg_UpDateMonthCard,	   //更新月卡
       
        /// <summary>
        /// DgMsg_S2CBattlePassInfoNtf is 0x010002D3. The five battle-pass members take 0x010002D3
        /// to 0x010002D7.
        /// </summary>
        DgMsg_S2CBattlePassInfoNtf,

        DgMsg_S2CBattlePassMissionStatusNtf,

        DgMsg_S2CBattlePassInfo_refreshUI,

        DgMsg_S2CBattlePassStoreUpdate,

        DgMsg_S2CBattlePassRefreshRedPoint,

        DgMsg_UpdateSpellAssembly,

        DgMsg_selectedConsumeGuids,

        DgMsg_UpdateBattleTimes,

        DgMsg_OpenFiveEleSyS,   //打开五行系统

        DgMsg_UpDateCardDraw_Info,                          // 神武阁所有信息（信物）

        DgMsg_UpDateCardDrawTaskStatus,  // 神武阁获得信物任务

        DgMsg_UpDateOneCardDrawInfo,   //刷新神武阁信物状态

        DgMsg_selectedDemonSpiritConsumeGuids,

        DgMsg_RefreshDemonSpiritRefineView,   //刷新镜狱战灵的2面

        DgMsg_RefreshDemonSpiritDetailView,   //刷新选狱战灵的界面

        DgMsg_RefreshDemonSpiritBag,       //刷新镜狱战灵的包

        DgMsg_RefreshPlayerInfoView,           //刷新名片界面

        DgMsg_RefreshPlayerShowInfoView,//刷新名片界面，不含神将归位内容

        DgMsg_HalidomUpstarEvent,  //圣器升星界面

        DgMsg_HalidomMergeEvent,  //圣器合成界面

        DgMsg_UpdateClaimPoint,             //更新天梯积分

        DgMsg_UpdateGiftMallView,   //刷新团购界面

        DgMsg_OnGuildEvent,

        Dgmsg_openServerFundUpdateView,

        DgMsg_GuildDonateInfo,

        DgMsg_GuildTechInfo,

        DgMsg_GuildSkillInfo,

        /// <summary>
        /// DgMsg_OnS2CVipCardInfoNtf is 0x010002EE and DgMsg_EnterGuildChannel on the next line is
        /// 0x010002EF.
        /// </summary>
        DgMsg_OnS2CVipCardInfoNtf,
        DgMsg_EnterGuildChannel,

        DgMsg_Acitity_GetRewardSuccess,

        DgMsg_GuildCopyBattleTips,

        DgMsg_SyncGuildMemberInfo,

        DgMsg_GuildTreasureInfo,

        DgMsg_turnToActivity,  //跳转活动界面  

        //观星象
        DgMsg_HeroesWarInfo,        //观星象世界地图信息
        DgMsg_HeroesWarCity,        //观星象世界地图选中城市
        DgMsg_HeroWarEnterBattle,   //观星象城市战斗开始
        DgMsg_HeroCityMatrixUpdate, //观星象城市战斗所需伙伴矩阵信息更新
        DgMsg_HeroWarBattleTime,//观星象 挑战时间

        DgMsg_S2CTopSportsFinalInviteNtf,  //天下第一推送
        DgMsg_S2CTopSportsFinalInfoNtf, //天下第一推送
        DgMsg_S2CTopSportsFinalKickNtf, //天下第一推送
        DgMsg_S2CTopSportsFinalStartNtf, //天下第一推送

        DgMsg_TopSportsFinalSwitchBattle,

        DgMsg_GuildRedPointData,//刷新红点

        /// <summary>
        /// Counting on from 0x01000173, DgMsg_StateAwardsEvent is 0x01000300.
        /// </summary>
        DgMsg_StateAwardsEvent, // 打开国战界面

        DgMsg_CollectionRedPointEvent,//神鉴界面红点

        DgMsg_GuildNpcRedPointEvent,//仙门京官红点

        /// <summary>
        /// This last member is 0x01000303, the highest value of the 0x01 block. The trailing comma
        /// is allowed after the final enum member, so a member can be appended below it without
        /// editing this line.
        /// </summary>
        DgMsg_GuildOpenChatEvent, //显示隐藏仙门聊天接口
    }
}
