/// <summary>
/// Members without an explicit value count up by one from the member before them. Adding a member
/// inside a block therefore shifts every later value up to the next explicit assignment.
/// </summary>
public enum MsgID
{
    /// <summary>
    /// Numbering starts at 1 and no member is 0, so default(MsgID) matches no named message.
    /// </summary>
    MSG_MSG_MIN = 1,
    MSG_MSG_PlayerOnGroud,
    MSG_MSG_ATTACK_HIT,
    MSG_MSG_ATTACK_BEHIT,//攻击被挡，怕是AI被一直打 然后就傻逼了
    MSG_MSG_MAINSTATEOK,//两个动作正常播放到结束 代表 按顺序正常的结束了 ，（还有两个播放了一半中断了，下个状态再播发之前先播放的动作）
    MSG_MSG_SWOPVANISHEND,
    MSG_MSG_SwopIndex,//切换索敌，
    MSG_MSG_SwopFinish,//切换索敌表结束，
    MSG_MSG_ATTACKHIT_COMBO,
    MSG_MSG_OTHERFITSKILL_END,//打击动作播放完成
    MSG_MSG_OTHERFITSKILL_ACTION_BEGIN,//另外技能打击动作开始
    MSG_NfyGoNext,//com_stage  这个是来轮换波段的，
    MSG_NfyAddTime,//com_stage  这个是用于战斗开始的时候，给个延迟用的
    MSG_NSG_DropItemFlying,//物品飞过的
    MSG_NSG_PLAYERDEADEND,//怪物的死亡

    MSG_MSG_Parasitic_HIT,    //宠物
    MSG_MSG_Parasitic_BEHIT,    //宠物

    MSG_MSG_AUTOAIM_HIT,
    MSG_MSG_LAUNCHER_WAITLAUNCH,
    MSG_MSG_DoFlash,
    MSG_MSG_Check_SomeOne_EnterDoor,
    MSG_MSG_STATE_PVM_COPYOVER,//VM副本结束了
    MSG_BattleScene_PitKilled,
    MSG_BattleScene_BrokenKilled,
    MSG_BattleScene_MonsKilled,
    
    /// <summary>
    /// Jumps to 32 right after MSG_BattleScene_MonsKilled (25), which leaves 26–31 unused.
    /// </summary>
    MSG_MSG_MonsterCleared = 32,    //场景上自定义兵种被清理
    
    MSG_MSG_StageCuteOK = 33,//某个副本专属的切换回城剧情播放完成
    MSG_MSG_STATE_BOSSKILLED,
    MSG_MSG_STATE_PLAYERKILLED,
    MSG_MSG_STATE_EnemyBreakEnd,//对方破防结束了
    MSG_MSG_STATE_PVMSTAGESWITCH,
    MSG_STATE_PVM_ENEMYBREAK,
    
    MSG_MSG_STATE_PVM_Start,
    MSG_MSG_STATE_PVM_End,
    
    Msg_StageEntity_OK,
    Msg_BattleScene_SwitchBatch,
    Msg_Scene_EntityLoadFinished,

    
    MSG_BattleScene_SummonMonsKilled = 44,
    MSG_BattleScene_ReqMonsKilled,
    MSG_STATE_GOTOSCORE,
    MSG_STATE_GOTOREADY,
    MSG_MSG_RESET_CJ_CAMERA,//重设临死时的镜头
    MSG_MSG_FOLLOW_HERO_BEGIN,
    MSG_MSG_FOLLOW_HERO_END,
    MSG_MSG_FOLLOW_HERO_SELECT,//角色选择状态开始，处理镜头动画
    /// <summary>
    /// Set to 53, so 52 is skipped after MSG_MSG_FOLLOW_HERO_SELECT (51).
    /// </summary>
    MSG_MSG_HERO_POSE_BEGIN = 53,//角色POSE
    MSG_MSG_FOLLOW_HERO_RESETEND,//角色选择状态开始，处理镜头动画
    MSG_CREATE_DISAPPEAR,
    MSG_CREATE_DISAPPEAR_END,
    MSG_CREATE_UIRESET_END,
    MSG_MSG_MISSILE_HIT_SUC,
    MSG_MSG_MISSILE_ISFLYING,
    
    MSG_MSG_EMBATTLE_CHANGEPOS = 64,
    MSG_MSG_EMBATTLE_FIGHT,
    MSG_MSG_EMBATTLE_QUITTEAM,
    MSG_TEAM_MEMBER_CHANGE,
    MSG_ChangeHero,//更改巅峰对决玩家角色
    MSG_Copy_DeadSwop_Failed,
    MSG_MSG_EXIT_SECRETAREACOPY,
    MSG_MSG_EXIT_PurportedBattleCopy,

    /// <summary>
    /// The three members from here are 79–81, and the scene state block after them runs 82–87
    /// (MSG_MSG_GOTOPVM to MSG_MSG_GOTOCREATROLE).
    /// </summary>
    MSG_MSG_NtyPKLoadingOK = 79,
    MSG_MSG_ATTACK_HIT_SUC,//攻击击中成功
    MSG_MSG_SKILL_ADDCARRYTARGET,
    
    // 场景状态机
    MSG_MSG_GOTOPVM,
    MSG_MSG_GOTOCITY,
    MSG_MSG_GOTOLOADING,
    MSG_MSG_GOTOLOGIN,
    MSG_MSG_GOTOMAINSCENE,
    MSG_MSG_GOTOCREATROLE,
    MSG_SkillState_End,	// 技能状态结束
    MSG_GOTOPlotAnim,
    MSG_GOTO_COPY_END,
    MSG_STATE_SLOWCAMERA_END,   //慢动作结束
    MSG_STATE_ENDSHOWING_END,   //演武结束
    MSG_STATE_GoOldServer, //用于判断是否进入旧区界面
    /// <summary>
    /// Set to 95, which leaves 94 unused after MSG_STATE_GoOldServer (93).
    /// </summary>
    MSG_STATE_GetServerList = 95, //用于判断是否进入旧区界面
    MSG_GOTOVideoAniScene,//	Video动画播放状态
    MSG_HeroEnterEnd,//teleport状态下进场结束状态
    MSG_HeroLeaveEnd,//teleport状态下出场结束
    MSG_GoLeaveState,//teleport状态下出场结束
    MSG_MSG_GOTOLOBBY,
    MSG_GoNextScene,
	MSG_Arena_CountDownEnd,
    MSG_Arena_TimeOver,
	MSG_HeroPushMapEnd,//主角进场结束
    MSG_HeroPushMapBegin,//主角进场开始
    MSG_QUICKRUNGAME,	// 主角开场跑快捷指令

    /// <summary>
    /// Tied to MSG_MSG_GOTOLOBBY, giving 100 + 12 = 112. A member added or removed above
    /// MSG_MSG_GOTOLOBBY moves this value too.
    /// </summary>
    MSG_PushMapPath = MSG_MSG_GOTOLOBBY + 12,//这个要同步了
    MSG_ReqBattleReady = 122,//这个要同步了
    MSG_ReqBattleReady_OK = 124,//开始了

    /// <summary>
    /// Gets 123, between MSG_ReqBattleReady (122) and MSG_ReqBattleReady_OK (124), so the numbers
    /// do not follow the order of the source.
    /// </summary>
    MSG_CountDownEnd = 123,
    MSG_Pvm_CopyName_End = 126,

    /// <summary>
    /// Counts on from MSG_Pvm_CopyName_End (126), giving 127 and 128 for the first two;
    /// MSG_SceneState_TransPosition is set to 137.
    /// </summary>
    MSG_SceneState_PushMapEnd,//主角进场结束
    MSG_SceneState_PushMapBegin,//主角进场开始
    MSG_SceneState_TransPosition = 137,//主角要传送之前播放的镜头开始
    MSG_CountDown_ShowTwo = 138,
    MSG_CountDown_ShowOne,
    MSG_CountDown_ShowGo,
    MSG_STATE_GOCopyNormal = 129,
    MSG_TeamBattleScore_End,
    MSG_Room_LoadOK,
    MSG_Goto_LobbyRoom,
    MSG_Goto_LobbyCity,
    MSG_OTHER_ENTER_CITY = 134,
    MSG_SHOW_LOBBY_UI,
    MSG_HIDE_LOBBY_UI,

    // 特效消息
    MSG_MSG_EFFECT_END = 144,
    MSG_MSG_EFFECT_DELETE,
    MSG_UNLOAD_EFFECT,

    // 剧情相关消息
    MSG_MSG_ApearGogogo = 272,
    MSG_MSG_ClearGogogo,
    MSG_MSG_DisAppearGogogo,
    MSG_DoCountProtect,
    MSG_EnterScoreState,
    MSG_Battle_AddNeedKill,
    MSG_AddSceneAnimation,
    
    // 抓捕镜头
    MSG_MSG_GoToPoint = 288,
    MSG_MSG_ACTIVECOMP_PLAY = MSG_MSG_GoToPoint + 16,
    MSG_PRELOADE_UI,

    // UI相关消息

    MSG_MSG_SHOWUI_FBPJ = 275+(MSG_MSG_ATTACK_BEHIT+1) + 89,
    
    /// <summary>
    /// The member above works out to 275 + (4 + 1) + 89 = 369 from MSG_MSG_ATTACK_BEHIT being 4.
    /// Moving that member changes it. 370 is unused.
    /// </summary>
    MSG_MSG_SHOWUI_SELECTFUBEN = 371,
    
    MSG_MSG_SHOWUI_PVMMAP,
    
    MSG_MSG_SHOWUI_ACTIVITY,
	
	MSG_MSG_SHOWUI_MAINMENU,
	
	MSG_MSG_SHOWUI_PLAYERHEAD,
	
	MSG_MSG_SHOWUI_BATTLENAMEANI, //击飞UI
	
	MSG_MSG_SHOWUI_ENEMYASSISTANI, //增援UI
	
	MSG_MSG_SHOWUI_COMBO,
	
	MSG_MSG_SHOWUI_ULT_ZHAOYUN,
	
	MSG_MSG_SHOWUI_LOADING,
	
	MSG_MSG_SHOWUI_CREATROLE,
	
	MSG_MSG_SHOWUI_ENEMYDESTORY,
	MSG_MSG_SHOWUI_CITYNAMEANI = 383,
	
	MSG_SHOWUI_ROOMLOADING = 394,
	MSG_SHOWUI_PVPSCORE,
	
    MSG_MSG_SHOWORHIDE_CITYUI = 400,//这个要同步了
    
    MSG_MSG_SHOWORHIDE_PVMUI,//这个要同步了
    
    MSG_Someone_InMe,
    
    MSG_ID_EMBATTLE,
    
    MSG_ID_EMBATTLE_DETAIL,

    MSG_ID_NewBie_KeySkill,

    // 输入相关消息
    MSG_ID_KeyDownInput = 512,

    // 通用消息：
    //--------------------------------------MsgMessageBox----------------------------------------

    UIDgMsg_MessageBox_OK = MSG_ID_KeyDownInput + 1,	// 点击确定按钮
    UIDgMsg_MessageBox_CANCEL,	// 点击取消按钮
    //-------------关卡消息
    MSG_KOF_ROUNDREADY = MSG_ID_KeyDownInput + 3,
    MSG_KOF_ResetWinnerPos,
    MSG_KOF_CameraInitPos,
    MSG_KOF_ReadyGoEnd,
    MSG_KOF_Curtain_Step2,//大幕的2阶段，拉开的过程

    MSG_HeroEndEnterFinish,//主角出场完成
    Msg_OnKofVsLoadingEnd,
    MSG_PkRoundStartReq,
    MSG_PkRoundStartReqWithPlayerInfo,

    MSG_HERO_CREATLATER = 540,
    MSG_OFFLINEPK_UIBEGINEND,//	离线PK界面开始动画结束	
    //PROMOTION
    MSG_PROMOTION_ROUNDREADY = 544,
    MSG_GOTO_PromotionReady,
    MSG_GOTO_PromotionNormal,
    MSG_GOTO_PromotionNone,

    MSG_RuderValue_Change = 560,  //变身数值改变
    MSG_RuderHP_Change,
    //外观
    MSG_AvatarModelChange = 569,   //变身住模型
    MSG_AvatarLoadOK = 576,
    MSG_AvatarChange,
    MSG_SelectAvatar,
    MSG_ResetAvatar,
    MSG_AvatarChangeTexture,       // 变身翅膀贴图时间

    MSG_SwopInherit_Avatar,        // 换人继承变身状态
    MSG_AvatarBuyOK,               // 购买道具成功
    MSG_StartSwopCoolDown,
    MSG_WingChangeTexture,         // 翅膀贴图时间

    MSG_CurStage_OK = 592,
    MSG_LOADING_ALLREADY,//loading完成消息
    MSG_PROMPT_OK,//新手提示点消息
    DebugMsg_Mirror,//Camera镜头翻转
    DebugMsg_Shder,
    MSG_SHOW_BOSS, //播放boss出场消息

    MSG_OpenDoor_OK,
    MSG_LOADING_ALLREADY_COPY,
    MSG_Scenario_GotoJumpPoint,
    MSG_OpenDoor_Delay,
    /// <summary>
    /// 598 + 12 = 610, tied to MSG_OpenDoor_OK.
    /// </summary>
    MSG_OpenDoor_Close = MSG_OpenDoor_OK + 12,
   
    MSG_EnterReadyOK = 608,    //后面添加，怪物行为触发引起切换

    /// <summary>
    /// Gets 609. An implicit member added after it would take 610, the value of MSG_OpenDoor_Close.
    /// </summary>
    MSG_AutoPathEnd,

    /// <summary>
    /// 4096 and 4097. The block below drops back to 769, so values are not ascending in source
    /// order.
    /// </summary>
    Msg_G2CNtfEnterOK = 4096,              //服务器告诉我 ， 进入可以开始战斗了
    Msg_G2CNtfScenarioEnd,              //服务器告诉我 ，

    MSG_COPY_SCORE = 769,//点击下一场
    MSG_COPY_RETREAT,
    MSG_COPY_TO_CITY,
    MSG_TO_LOTTERY,

    // 游戏数值相关
    MSG_PVMSTATE_END,		//	CJ副本流程结束

    MSG_LoadHeroBattleRes,
    MSG_DoPVMEnd,//pvm序列结束，拉镜头回城
    MSG_PreLoadHeroBattleRes,//预载，打boss的时候，
    MSG_Replace_FootHalo,
    
    MSG_USEITEM = 848,
    MSG_PICKUP_ITEMS,       // 上报拾取物品
    MSG_PICKUP_GIVEUP,
    MSG_DROPITEM_PICKUP,
    MSG_DROPITEM_ADDSOUL,   //拾取到棋魂时，图标需要飞行到棋魂按钮上
    MSG_ALLDROPITEM_ICONFLY,    //同种类掉落物拾取飞行
    MSG_UI_USEITEM,
	MSG_INVITE_SEALEDBOOK = 855,
	/// <summary>
	/// Written as +1 but equal to the implicit value 856.
	/// </summary>
	MSG_RESET_INVITE_SEALEDBOOK=  MSG_INVITE_SEALEDBOOK+1,
	MSG_ADDAURA,
    // 任务待接
    MSG_TASK_ACCEPT = 1028,
    MSG_TASK_DELIVERY,
	MSG_Bounce_Wall = 1280,
    MSG_Update_Equip = 1360,
    MSG_Buddy_Equip,
	/// <summary>
	/// 1360 + 3 = 1363, which leaves 1362 unused. MSG_Update_Tupo_Attr then takes 1364, just below
	/// the explicit 1365–1369 run.
	/// </summary>
	MSG_Update_Stone_Attr = MSG_Update_Equip + 3,
    MSG_Update_Tupo_Attr,
	MSG_EquipAttr_Change = 1365,                        //装备改变属性改变
	/// <summary>
	/// Same value as MSG_EquipAttr_Change. Both names cannot be case labels in one switch, and
	/// ToString may give either name.
	/// </summary>
	MSG_EquipAttr_Change_AttrComp = 1365,               //装备改变属性改变
	MSG_MasterLevelChange_AttrComp = 1366,              //大师等级改变
	MSG_RouseComp_PutOnRune = 1367,                     //装备符文
	MSG_RouseComp_RouseUp = 1368,                       //怒气等级变化
	MSG_GuildSkillLevelChange_AttrComp = 1369,          //家族等级改变消息
    //////////////////////////////////////////////////////////////////////////
    //下面是实体之间的消息？ fsm action id:
    //可被动的行为
    // 必备状态 idle
    MSG_Intention_Idle = 2048,					// 被强制结束, msg 无参数，不反回值
    // 入场状态 activate
    MSG_Intention_Activate,					// 启动位移动画，msg 无参数，不返回值
    // 起身状态 awake
    MSG_Intention_Awake,					// 启动位移 3 秒，msg 无参数，不返回值
                                            // 格挡状态 parry
    MSG_Intention_Parry,					// 启动格挡贴花 5 秒，msg vector3 返回击中点，返回值 true 继续状态，false 被打破
                                            // 昏倒状态 sleep
    MSG_Intention_Sleep,					// 昏倒开始，msg 无参数，不返回值
    // 连击计数状态
    MSG_HitCombo_Change = 2061,					// 连击数改变，msg 无参数，不返回值
    MSG_HitCombo_Clear,						// 连击数清空，msg 无参数，不返回值
    //////////////////////////////////////////////////////////////////////////
    MSG_StateEvent_Idle = 2064,					// 实体是否处于Idle状态，msg 无参数，返回值bool


    MSG_State_EnAndExDoOK = 2065,					// 实体离场和入场都执行完毕，msg 无参数，返回值 无
    MSG_SoliderArray_Active,				// Active怪Group激活
    MSG_MonsterEnter_Finish,				// 怪物入场完成
    MSG_Animal_Active,						// 怪物玩弄挂件激活
    MSG_Commander_AddEntityPre,				// commander 生成萌宠前消息
    MSG_State_EnAndExDoFail,				// 实体离场和入场都执行完毕，msg 无参数，返回值 无


    Msg_Hero_Explode = 2080,				//主角自爆
    Msg_Hero_UpdatePeakAttr,				//巅峰对决动态属性计算
//////////////////////////////////////////////////////////////////////////
//BattleState
    Msg_Boss_Berserk = 2304,              //狂暴
    Msg_OnGotHit,                         //受击
    Msg_ToBeSteady,                       //沉稳
    Msg_Boss_Berserk_AddBuff,             //boss进入狂暴，添加Buff消息
    Msg_ToBeGod,                          //霸体
    Msg_BufActive,                        //Buf冷却结束
    Msg_ClearFloatValue,                  //重置浮动属性为0
    Msg_AddGravityScale,                   //添加重力
    Msg_ResetGravityScale,                   //重置重力

    Msg_Hero_Hypnotism,                     //被怪物催眠
    Msg_Hero_ResumeHypnotism,               //解除hero催眠状态

    Msg_AddTemporaryBuffTriToEntity = 2320,   //buff触发前进行条件检查
    Msg_Check_AttackHit_BuffTriToEntity,  //触发状态角色必要参数检查
    Msg_AddTemporaryBuffTriListToEntity,	//触发的list buffid
    Msg_Check_BuffReduceAddCount,			//buff减层
    Msg_StateTrappedForHelp_BeHit,			//TrappedForHelpBuff buff受击
//entity state
    Msg_Hero_OnKeyDown = 0x00010000,
    Msg_Moster_OnKeyDown,
    Msg_ParseBuffAttr,//玩家更新数值
    Msg_AddBuffToEntity,
    Msg_RemoveBuffToEntity,
    Msg_SetFreezeMov,
    Msg_DoAction,
    Msg_MakeSilence,
    Msg_MainHeroTiredChange,
    Msg_UpdateName,
    Msg_MissileLauncher_OnKeyDown,
    Msg_RemoveAllBuffToEntity,
    Msg_UseSkill_AddBuffToEntity,
	Msg_CheckBuffByType,
    /// <summary>
    /// 0x1000F, which leaves 0x1000E unused. The members after it take 0x10010–0x10015.
    /// </summary>
    Msg_SetTrappedForHelp = 0x0001000F,//设置能够被解除
    
    Msg_SetRimParam,                //设置角色高亮参数，队友为绿，敌人为红
                                    //vector3.x = 1 设置为true;  0设置为false;  vector3.x 是否高亮，
                                    //vector3.y = color.r;
                                    //vector3.z = color.g;

	Msg_SwopAppear,//暂时作为备用
	
	Msg_ActiveHeroEnter,//出场事件
	Msg_ActiveHeroLeave,//退场事件
	
	Msg_ActiveMonsEnter,//出场事件
	Msg_ActiveMonsLeave,//退场事件
	
	
	/// <summary>
	/// 0x10017, which leaves 0x10016 unused. Msg_DoAct and Msg_UseItemSkill take 0x10018 and
	/// 0x10019.
	/// </summary>
	Msg_BuffForcWalk = 0x00010017, //测试看是否想要走路   需要符合ActionFsm:
	Msg_DoAct, // 移除冲锋等
	Msg_UseItemSkill, //饮酒1 饮酒2 Group配置技能 设置当前仅能使用一次该技能
	
	Msg_AddAbility = 0x0001001D,
	/// <summary>
	/// 0x1001F, which leaves 0x1001E unused. The members after it take 0x10020–0x10028, below
	/// Msg_EntityCreateLater at 0x10030.
	/// </summary>
	Msg_RemoveAbility = 0x0001001F,
	Msg_ProcessTempAbility,
    Msg_CheckAbilityByType,
	Msg_ResetBuffForUI,
	Msg_DirInput,//实体方向改变
    Msg_ResetSlowDown,//重置气绝时间
	Msg_DirInputRun, //重置方向，用于移除Spine转二次压缩的问题
	Msg_DoHypnotism,//切换催眠状态
    Msg_ForceRemoveBuffToEntity,
    Msg_CtrlMissileEnd,
	
	
	Msg_EntityCreateLater = 0x00010030,//创建完成
	
	Msg_Parry_Success,
	Msg_ParrySuc_LeftTime,
//////////////////////////////////////////////////////////////////////////
    Msg_ResetBoxingData = 0x00010040,//重置摇杆数据
	Msg_MakeBoxingData, //用于处理摇杆死区
	Msg_AddBoxingData, //增加输入方向
	Msg_Event_Run,//事件触发移动的时候，直接运动，不需要方向状态
	Msg_SceneEntityLoadFinish,                          //entity场景load完毕

//////////////////////////////////////////////////////////////////////////
    Msg_NewBie_Attribute = 0x00011001,
    Msg_NewBie_GuideUIEvent,                            //UI点击事件
    Msg_NewBie_ChangeUIParent,                          //UI移动到Canvas上
    Msg_NewBie_RestoreUIParent,                         //UI恢复到原来的父节点下
    Msg_NewBie_DyUIScrollViewEvent,                     //动态UIScrollView事件
    //////////////////////////////////////////////////////////////////////////
    Msg_GM_AddMonster = 0x00010100,                     // 召唤怪消息
    /// <summary>
    /// The component block below starts at the next value, 0x10501.
    /// </summary>
    Msg_GM_End = 0x00010500,
    //CMpComponent消息
    Msg_Comp_GhostEnable = 0x00010501,
    Msg_Comp_GhostDisable,
    Msg_Comp_SteadyEff,
    Msg_Comp_AttackWarn,
    Msg_Comp_GodEff,

    Msg_Comp_AlphaAndGhostEn,
    Msg_Comp_AlphaAndGhostDis,
    Msg_Comp_PreLoadOK,
    Msg_Comp_InvisibleEff,
    Msg_Comp_TaiQingDanQing,
    Msg_Comp_PreLoadOK_Param,
    Msg_Comp_GhostPause,
    /// <summary>
    /// 0x1050E, which leaves 0x1050D unused after Msg_Comp_GhostPause.
    /// </summary>
    Msg_Comp_PreLoadWingOK = 0x0001050E,

    /// <summary>
    /// Not an upper bound: the five members after it take 0x10801–0x10805.
    /// </summary>
    Msg_Comp_End = 0x00010800,
    Msg_Comp_ClickNpc,
    Msg_Comp_AlphaAndGhostEn_Test,
    Msg_Comp_AlphaAndGhostDis_Test,
    Msg_Comp_Wait_AlphaAndGhostEn_Test,
    Msg_Comp_OnDoLastAlpha,
    //--------------------------------------Msg InputSync和NetSync----------------------------------------
    Msg_Sync_NormalKeyDown = 0x00030000,
    Msg_Sync_InputKeyDown,


    //--------------------------------------Msg AI----------------------------------------
    AI_Event_ForceLockTarget = 0x10000000,  //AI强制锁定目标, 不切换
    AI_Event_UpdateTarget,                  //AI更新目标
    AI_Event_GetTarget,						// AI获得目标，不返回
    AI_Event_LostTarget,					// AI丢失目标（死亡），不返回
    AI_Event_LockTarget,					// AI锁定目标，不返回
    AI_Event_AttackSuc,						// AI攻击成功，不返回
    AI_Event_BeAttack,						// AI被攻击，不返回
    AI_Event_Timeover,						// AI时间到，不返回
    AI_Event_SomeoneDie,					// 其他人死亡，不返回
    AI_Event_SomeoneUseSkill,				// 其他人使用技能，不返回
    AI_Event_SomeoneOnGround,				// 其他人着地，不返回
    AI_Event_SomeoneStandUp,				// 其他人起身，不返回
    AI_Event_NewAction,						// 来了个新动作
    AI_Event_ActionEnd,						// 动作结束
    AI_Event_MoveEnd,						// 寻路结束
    AI_Event_ParryEnd,						// 格挡结束
    AI_Event_SwitchNextAction,				// 切换到下一个动作
    AI_Event_SkillEnd,						// 技能结束
    AI_Event_SkillStateEvent,				// 技能状态事件
    AI_Event_UserTrySkill,					// 玩家尝试使用技能
    AI_Event_UserMove,						// 玩家尝试移动
    AI_Event_JumpEnd,						// 跳跃到结束
    AI_Event_EnableAI,						// 允许激活AI
    AI_Event_DisableAI,						// 禁止激活AI
    AI_Event_Detour,						//	绕行
    AI_Event_Wait,							//	等待
    AI_Event_Skill,							// 技能开启
    AI_Event_Move,							// 强制移动
    AI_Event_Airland,						// 天降
    AI_Event_Provoke,						// 挑衅
    AI_Event_ProvokeEnd,					// 挑衅结束
    AI_Event_SleepEnd,						// sleep状态被强制结束，控制权回到AI
    AI_Event_AwakeTri,						// Awake状态触发
    /// <summary>
    /// Equals 0x10000000 + 33. The four members after it take +34 to +37, so a test below
    /// AI_Event_Max leaves them out.
    /// </summary>
    AI_Event_Max,
    MSG_BattleScene_HeroHurt,               //主角受伤 RivalBattleState
    MSG_BattleScene_MonsHurt,               //怪物受伤 RivalBattleState
    MSG_MasterEqiup_StoneRefresh,           //战印领悟属性

    Msg_UseSkill_AddBuffToEntityByCopyItem, // 副本道具使用时切换技能触发

//UINetSync消息
    UIRealNameAuthentication_ConfirmClick = 0x10000000 + 38,//实名认证确认
    UIChat_QuickBtnClick,//快捷语按钮
    UIChat_ChatBtnClick,//聊天按钮
    UIChat_EmotionInput,//表情输入
    UIChat_QuickMsgInput,//快捷键输入
    UIChat_OfflineMsg_Refresh,//离线聊天内容刷新
    UIChat_QuickMsg_Select,//选择快捷语
    UIChat_QuickMsg_DefaultSelect,//设置默认快捷语
    UIChat_QuickMsg_Delete,//删除快捷语
    UIChat_QuickMsg_InputChange,//输入
    UIChat_Battle_InputMsg,//战内聊天输入
    UIChat_Battle_SpeakerBtnClick,//战内聊天语音按钮
    UIChat_Battle_MicBtnClick,//战内语音开关
    UIInvite_OnGetBtnClick,//领取邀请
    UICommentTip_GoBtnClick,           //前往评分
    UICommentTip_LaterBtnClick,  //之后评论提示按钮
    FreeFight_ChangeCamp,       //群雄逐鹿变更阵营
    CityNpcHudTips_Show,//城镇NpcHudTips显示
    CityNpcHudTips_Hide,//城镇NpcHudTips隐藏
    UIShareDoCapture,           //进行分享的截图
    UITreasurePreviewOnTabClick,//宝箱预览Tab选项
    UICampBookFashionTabClick,  //场景购买
    UICampBookLevelDesBtnClick, //buddy各等级属性加成描述选择
    UICampBookBuddyIconItemSource,//Buddy兵牌项数据
    UIGodWeaponChange,//道具选择神器通知
    UIHonorTabClick,            //称号分类Tab选择
    UIHonorSubTabClick,        //称号子列表选择
    UIHonorReceivedClick,      //称号领取
    UIHonorRankClick,           //称号战力排行
    UIHonorShareClick,          //称号进行分享
    Msg_UpdatDesignation,       //称号上下线刷新称号状态
};
