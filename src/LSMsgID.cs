/// <summary>
/// Enumerates message identifiers for logic-side events: skills, buffs, combos, AI intentions and
/// events, hits, copy and scene state, revive, preload and timing. Only LSMsg_MIN has an explicit
/// value (0); every other member takes the previous value plus one. A member's number therefore
/// depends on its position, and adding, removing or reordering a member renumbers everything after
/// it. The prefixes LSMsg, LSMSG, DgMsg and LSMG are mixed but share this one sequence.
/// </summary>
public enum LSMsgID
{
    /// <summary>
    /// Fixed at 0 to start the count, so the first message below, LSMsg_UseItemSkill, is 1 and each
    /// later line is one higher.
    /// </summary>
    LSMsg_MIN = 0, 
    LSMsg_UseItemSkill, //点击Item技能发出的消息
    LSMSG_RESET_INVITE_SEALEDBOOK, //重置抽奖界面封印书
    LSMSG_SkillState_End, 
    LSMSG_OnFastMoveSkillStateChange, 
    LSMsg_Hero_OnKeyDown, //玩家按下了技能键
    LSMsg_MakeSilence, //队员靠近主角发出的消息
    LSMsg_EntityOnGroud, 
    LSMsg_Hero_Explode, //开始写意迸发技能的PE交互
    LSMsg_SomeoneStandUp, 
    LSMsg_Explode_Begin, 
    LSMsg_ToBeGod, 
    LSMSG_OpenDoor_OK, 
    LSMSG_OpenDoor_Close, 
    LSMSG_OpenDoor_Delay, 
    LSMSG_MonsterCleared, //怪物清除消息
    LSMSG_StateEvent_Idle, //事件状态进入正常idle状态
    LSMSG_StateEvent_EnAndExDoFail, //事件状态超过门检查失败
    LSMSG_StateEvent_EnAndExDoOK, //事件状态检查门ok
    LSMSG_HeroEntranceFinished, //主角进入地图
    /// <summary>
    /// Hero enter and leave sit next to each other: LSMsg_ActiveHeroEnter is 20 and
    /// LSMsg_ActiveHeroLeave is 21.
    /// </summary>
    LSMsg_ActiveHeroEnter, 
    LSMsg_ActiveHeroLeave, 
    LSMSG_HeroPushMapBegin, 
    LSMsg_OnMonsterBorn, //怪物出生调用的怪物的OBBorn
    /// <summary>
    /// The monster pair is listed leave first, the reverse of the hero pair: LSMsg_ActiveMonsLeave
    /// is 24 and LSMsg_ActiveMonsEnter is 25.
    /// </summary>
    LSMsg_ActiveMonsLeave, 
    LSMsg_ActiveMonsEnter, 
    LSMSG_EntityDead, 
    LSMsg_ToBeSteady, 
    LSMsg_Comp_GhostEnable, //组件虚影enable
    LSMsg_Comp_GhostDisable, //组件虚影disable
    LSMsg_Comp_GhostPause, //组件虚影Pause
    LSMSG_MSG_PLAYERDEADEND, //玩家死亡流程走完
    LSMSG_HeroPoseActingOver, //主角静止动作之后的动作播放完毕
    LSMSG_HeroPoseOver, //主角静止动作播放完毕
    LSMSG_Someone_InMe, //有人踩上了trigger
    LSMSG_Someone_InMe_Two, //有人离开了trigger
    LSMSG_DROPITEM_PICKUP, 
    LSMSG_PICKUP_ITEMS, 
    LSMSG_MAGIC_CHANGE, 
    LSMSG_CityNpcEntity_Enter, 
    LSMSG_CityNpcEntity_Leave, 
    LSMSG_CityNpcEntity_Enter_Two, 
    LSMSG_CityNpcEntity_Leave_Two, 
    LSMSG_CityNpcEntity_Click, 
    LSMSG_MonsterEntrance_ShowBuddy, 
    /// <summary>
    /// LSMSG_OnBuffActingBegin is 45; the acting messages that follow run to
    /// LSMSG_MSG_ActChangeSkin at 61.
    /// </summary>
    LSMSG_OnBuffActingBegin, //参加到buff中的acting开始的消息
    LSMSG_SIZE_CHANGE, //主角尺寸发生了变化
    LSMSG_DIR_CONTROL_INPUT, //acting中的方向键的改变，强制让Entity转向（主要指边跑边打）
    LSMSG_ActingSummon, //召唤一个
    LSMSG_ActingShock, //震屏
    LSMSG_ActingWaitNextAct, 
    LSMSG_ActingWaitNextActEnd, 
    LSMSG_ActingWaitNextActCutActing, 
    LSMSG_ActingCatchBegain, 
    LSMSG_ActingCatchRelease, //release了身上的怪
    LSMSG_ActingDamageTargetOnly, 
    LSMSG_MSG_DoFlash, //acting中执行了瞬移
    LSMSG_MSG_DoFashFlash, 
    LSMSG_MSG_ActDoDarkScreen, //做了黑科技
    LSMSG_MSG_ActShowWarningEffect, //做了警告
    LSMSG_MSG_ActChangeSkill, //改变后续连招动作
    LSMSG_MSG_ActChangeSkin, 
    /// <summary>
    /// First DgMsg-prefixed member; it carries on the shared count at 62 rather than starting a
    /// separate range.
    /// </summary>
    DgMsg_ControlCamera, 
    DgMsg_UniteRelease, //神器释放
    DgMsg_KeepSlowDown, //某人慢速度持续性hit
    DgMsg_UseCurGroundShader, //使用当前地编shader进行渲染
    DgMsg_SprintToTarget, //冲刺到目标的范围内
    DgMsg_KeepSprintToTarget, //冲刺到目标的范围内
    DgMsg_ActingSendEventToMissile, //acting 中发送event给missile
    /// <summary>
    /// The missile messages are 69 for a hit and 70 for flying; the stuck message follows at 72,
    /// after the parasitic one.
    /// </summary>
    LSMSG_MSG_MISSILE_HIT_SUC, //导弹击中
    LSMSG_MSG_MISSILE_ISFLYING, //导弹开始飞行
    LSMSG_MSG_Parasitic_BEHIT, //被寄生物击中开始创建寄生客户端表情
    LSMSG_MSG_ONMISSILESTUCK, 
    /// <summary>
    /// Buff messages run from 73 here to LSMsg_AddTemporaryBuffTriListToEntity at 89.
    /// </summary>
    LSMsg_UseSkill_AddBuffToEntity, //使用技能附加buff到释放者自己身上
    LSMsg_UseSkill_AddBuffToEntityByCopyItem, //使用道具附加buff到释放者自己身上
    LSMsg_Check_AttackHit_BuffTriToEntity, 
    LSMsg_Check_BuffReduceAddCount, 
    LSMsg_ResetBuffForUI, 
    LSMsg_TaiQingDanQing, //太清丹清技能附加的buff
    LSMsg_Buff_Hypnotism_Begin, //消息催眠开始
    LSMsg_Buff_Hypnotism_End, //消息催眠结束
    LSMsg_AddTemporaryBuffTriToEntity, //发送增加一次性buff的触发器
    LSMsg_AddBuffToEntity, //发送增加buff的触发器
    LSMsg_ParseBuffAttr, 
    LSMsg_CheckBuffByType, 
    LSMsg_RemoveAllBuffToEntity, //清除目标entity身上所有的buff
    LSMsg_ForceRemoveBuffToEntity, //强制擦除entity身上的某一个类型的身上的buff
    LSMsg_MainHeroTiredChange, //主角疲劳值变化的时候
    LSMsg_BufActive, 
    LSMsg_AddTemporaryBuffTriListToEntity, 
    /// <summary>
    /// Combo change and clear are 90 and 91; the boxing-data group after them runs from 95 to 98.
    /// </summary>
    LSMSG_HitCombo_Change, //连击数据发生变化消息
    LSMSG_HitCombo_Clear, //连击数据清除消息
    LSMSG_MSG_ATTACKHIT_COMBO, //主动连击
    LSMSG_ON_COMBO_INCREASE, 
    LSMSG_ON_COMBO_End, 
    LSMsg_ResetBoxingData, 
    LSMsg_MakeBoxingData, 
    LSMsg_AddBoxingData, 
    LSMsg_BoxingCutCombo, 
    /// <summary>
    /// Intention states take 99 to 103 in the order Idle, Activate, Awake, Parry, Sleep.
    /// </summary>
    LSMSG_Intention_Idle, //懒散状态
    LSMSG_Intention_Activate, //活跃状态
    LSMSG_Intention_Awake, //清醒状态
    LSMSG_Intention_Parry, 
    LSMSG_Intention_Sleep, //休眠状态
    /// <summary>
    /// AI event members begin at 104 and continue through LSMSG_AIEvent_Max at 139.
    /// </summary>
    LSMSG_AIEvent_ForceLockTarget, //强制锁定锁定目标
    LSMSG_AIEvent_UpdateTarget, //更新找目标的方向
    LSMSG_AIEvent_GetTarget, //找到目标
    LSMSG_AIEvent_LostTarget, //丢失目标
    LSMSG_AIEvent_LockTarget, //强制锁定某个目标
    LSMSG_AIEvent_Timeover, //机会的时间到了
    LSMSG_AIEvent_SomeoneDie, //AI 管辖范围内某个人死亡
    LSMSG_AIEvent_SomeoneUseSkill, //管辖范围使用技能
    LSMSG_AIEvent_SomeoneOnGround, //管辖范围击飞地面
    LSMSG_AIEvent_SomeoneStandUp, //管辖范围怪物站起
    LSMSG_AIEvent_NewAction, //一个新的行为动作改变
    LSMSG_AIEvent_ActionEnd, //当前大招动作结束
    LSMSG_AIEvent_ParryEnd, //防御输入过期
    LSMSG_AIEvent_SkillStateEvent, 
    LSMSG_AIEvent_UserTrySkill, 
    LSMSG_AIEvent_UserMove, //用户控制移动
    LSMSG_AIEvent_EnableAI, 
    LSMSG_AIEvent_DisableAI, 
    LSMSG_AIEvent_Detour, //尽量绕开目标马上靠近
    LSMSG_AIEvent_Wait, //等待状态
    LSMSG_AIEvent_Skill, //释放一个技能，直到动作完成
    LSMSG_AIEvent_Move, //尽量靠近移动目标
    LSMSG_AIEvent_Provoke, //嘲讽一个目标，指定玩家
    LSMSG_AIEvent_SleepEnd, //休眠状态结束
    LSMSG_AIEvent_AwakeTri, //清醒事件发生
    LSMsg_AIEvent_JumpEnd, 
    LSMsg_AIEvent_SkillEnd, 
    LSMsg_AIEvent_SwitchNextAction, 
    LSMsg_AIEvent_MoveEnd, 
    LSMSG_AIEvent_Airland, 
    LSMSG_AIEvent_ProvokeEnd, 
    LSMSG_AIEvent_AttackSuc, 
    LSMSG_AIEvent_BeAttack, 
    LSMSG_AIEvent_BeAttackLay, 
    LSMSG_AutoPathEnd, 
    /// <summary>
    /// Valued at 139 but not the last member; LSMSG_AIEvent_HitTarget right below, though described
    /// as an AI event, is 140, and everything through DgMsg_SendLogicCommand at 264 lies above it.
    /// </summary>
    LSMSG_AIEvent_Max, 
    LSMSG_AIEvent_HitTarget, 		//击中了玩家，这是一个AI事件，但界面也用到该事件
    LSMSG_ContantDroped, // 脱离了接触
    LSMSG_PlayerExit, // 玩家退出消息
    /// <summary>
    /// Two similarly named hit messages differ: LSMSG_Attack_BeHit is 143 and LSMSG_ATTACK_HIT is
    /// 144.
    /// </summary>
    LSMSG_Attack_BeHit, //击打到敌人
    LSMSG_ATTACK_HIT, //伤害碰撞消息
    LSMSG_HEAL_HIT, //治疗碰撞消息
    LSMsg_OnGotHit, //我收到了一个碰撞消息
    LSMSG_CatchSuccess, //抓住某人成功
    LSMSG_Parasitic_HIT, //伤害碰撞消息
    LSMSG_AUTOAIM_HIT, 
    /// <summary>
    /// Launcher wait and self-hit are 150 and 151.
    /// </summary>
    LSMSG_MSG_LAUNCHER_WAITLAUNCH, //收到发射命令
    LSMSG_MSG_SELF_LAUNCHER_BEHIT, //自己被击中
    LSMsg_StageActive, //地编active，主角进入地编
    LSMsg_StageDestroy, //地编 main -- destroy了，所有的子除外
    LSMsg_EntityHitData, //收到自己击中了别人
    LSMsg_EntityUseSkill, //entity使用技能的消息
    LSMsg_EntityCollectEnergy, //手动收集能量
    LSMsg_EntityEnergyAdd, //menathp添加
    LSMsg_EntityEnergyCost, //menathp消耗
    LSMsg_EntityBlueEnergyAdd, //bluemenathp添加
    LSMsg_EntityBlueEnergyCost, //bluemenathp消耗
    LSMsg_EntitySwitchBrother, //角色切换伙伴
    LSMsg_EntityParrySuccess, //格挡成功
    LSMsg_EntityBeAttack, //被击中了
    LSMsg_BuffLayerAdd, 
    LSMSG_MonsKilled, //一个剧情怪被杀
    LSMSG_OnAddSurviveGroupMonster, 
    LSMSG_PitKilled, //一个建筑被杀
    LSMSG_CommanderKilled, //一个指挥官死亡
    LSMSG_BrokenKilled, //易损物死掉
    LSMSG_AddNeedKill, 
    LSMSG_SomeOne_EnterDoor, 
    LSMSG_ChangePartFinished, //开始拼地图动作
    LSMSG_CopyState_CopyOverLeave, //copy结束离场
    LSMSG_CopyState_WaitNext, //copy血池提示
    LSMSG_CopyState_GameOver, //copy game over
    LSMSG_CopyState_GameOver_StopGOGO, //把gogo停掉
    LSMSG_CopyState_SlowCameraEnd, //慢速camera结束
    LSMSG_CopyState_SlowCameraEndGoBreak, 
    LSMSG_CopyState_GotoPauseAction, //进入暂停动作播放
    LSMSG_CopyState_PauseActionEnd, //暂停动作播放结束
    LSMSG_CopyState_EndShowingEnd, //结束特效播放完毕
    /// <summary>
    /// Separate from LSMsg_PlayerEntityDead further down; the two values are 182 and 212.
    /// </summary>
    LSMSG_PlayerDead, // 玩家死亡:LSSelfEntity
    LSMSG_PlayerOnProtal, // 玩家站上了传送门
    LSMSG_ScenarioActive, //从副本过场到本地图结束了
    LSMSG_CopyState_GotoNormal, //进入正常阶段
    LSMSG_CopyState_GotoRoundOver, //进入一轮结束，查看是否GG
    LSMSG_CopyState_GotoSubState, //进入子状态
    LSMSG_CopyState_Pvm_EnemyBreak, //敌人破防
    LSMSG_CopyState_Pvm_EnemyBreak_End, //敌人取消破防
    /// <summary>
    /// Revive pause, resume and reset are 190, 191 and 192.
    /// </summary>
    LSMSG_PauseAllPlayerRevive, //暂停Player的吹飞
    LSMSG_ResumeAllPlayerRevive, //继续Player的吹飞
    LSMSG_ResetAllPlayerRevive, //重置所有Player进入幼崽模式
    LSMSG_OnReviveTeamMateStart, //复苏队友开始
    LSMSG_OnReviveTeamMateFailure, //复苏队友失败
    LSMSG_OnReviveTeamMateSuccess, //复苏队友成功
    LSMSG_OnRevivePlayerSuccess, //复活成功
    LSMSG_WaitNext_CheckNextGoGo, //检查下一个阶段
    LSMSG_SceneState_GotoRoundReady, //进入一轮准备
    /// <summary>
    /// Not the same value as LSMSG_CopyState_GotoSubState above: this is 199, that one is 187.
    /// </summary>
    LSMSG_SceneState_GotoSubState, //进入子状态
    LSMSG_SceneState_GotoBrotherState, //进入到Boss结束态Broker状态，可以打断当前打断的各种状态
    /// <summary>
    /// Per-entity and all-NPC preload completion are adjacent values, 201 and 202.
    /// </summary>
    LSMsg_Comp_PreLoadOK, //某个entity的组件预加载结束
    LSMsg_AllNpc_PreLoadOK, //所有预加载结束
    LSMsg_Comp_SteadyEff, //Steady状态的组件开始播放特效
    LSMsg_Comp_AttackWarn, //警告状态的组件开始播放特效
    LSMsg_ClearFloatValue, 
    LSMsg_ResetGravityScale, //重置重力因子
    LSMsg_AddGravityScale, //增加重力因子
    LSMsg_OnSummonedDead, 
    LSMsg_PracticleChangeTarget, //粒子改变目标
    /// <summary>
    /// Round-over messages: this round is 210, all rounds 211.
    /// </summary>
    LSMSG_BattleThisRoundOver, //一轮结束IntentionManager使用的消息
    LSMSG_BattleAllRoundOver, 
    LSMsg_PlayerEntityDead, //玩家entity死亡
    LSMsg_CheckPlayerEntityDeadOver, //检查死亡是否结束了
    LSMsg_SwapHero_UIChange, 
    LSMsg_CheckTeamCameraTarget, 
    LSMsg_OnChargeSkillSliderChange, 
    LSMsg_OnChargeSkillBreakConditionChange, 
    LSMsg_OnHitCombo, 
    /// <summary>
    /// The TimeState group occupies 219 to 223, from OnTimeOver to PauseTimer.
    /// </summary>
    LSMSG_TimeState_OnTimeOver, //cube event 时间到了消息
    LSMSG_TimeState_CheckTimeOverState, //检查cube time状态机状态
    LSMSG_TimeState_BeginTiming, //时间状态开始
    LSMSG_TimeState_EndTiming, //时间状态结束
    LSMSG_TimeState_PauseTimer, //cube event变换状态
    LSMSG_AddSceneAnimation, 
    LSMSG_PreLoadWingOK, //Wing预加载完
    LSMSG_OnPlayerContantDroped, 
    LSMSG_OnVehicleEntranceDone, 
    LSMSG_OnDefendSkillSuccess, 
    LSMSG_OnDefendAttackSkillSuccess, 
    /// <summary>
    /// Distinct from LSMsg_EntityBeAttack earlier: this is 230, that one is 163.
    /// </summary>
    LSMSG_OnEntityBeAttack, //角色在基础伤害碰撞是被打
    LSMSG_OnEntityBeAttackBeforeCombo, //角色在伤害组合计算前被打
    LSMSG_OnEntityBeBreakBody, //角色被寸劲击碎
    LSMSG_OnScenarioActionAdd, //过场中增加了动作
    LSMSG_OnCopyFiveDamage, 
    LSMSG_OnPlayerSufferForbidEscape, //主角受到玩家禁足限制
    LSMSG_OnPlayerForbidEscapeTarget, //玩家禁足限制某个目标
    LSMSG_OnSourceFinishForbidEscape, //某个目标的玩家禁足限制器消除了
    LSMSG_OnPushItemStart, 
    LSMSG_OnPushItemPause, 
    LSMSG_OnPushItemFinish, 
    LSMSG_OnPushItemFinishSpawn, 
    LSMSG_OnPushItemClose, 
    LSMSG_OnBrokenItemMove, 
    LSMSG_OnChangeFiveElement, 
    LSMSG_ScenarioFinish, //过场全部播放结束
    /// <summary>
    /// Listed between push-item members at 246, so LSMSG_OnPushItemFinishPlayEffect is 247 while
    /// the other push-item messages are 238 to 243.
    /// </summary>
    LSMsg_PlayerJumpVehicleFinish, 
    LSMSG_OnPushItemFinishPlayEffect, 
    LSMSG_OnChangeMagicSelect, //更改了当前选中的符咒 
    LSMSG_OnChangeMagicEquip, //更改了当前已装备的符咒 
    LSMSG_OnCollectEnergyFull, 
    LSMSG_OnSuckTargetClick, //吸怪道具 瞄准了目标
    LSMSG_OnEntityChargeStageChange, //充能状态发生改变 
    LSMSG_OnEntityBehitToBlockArea, //角色进入到阻挡区域
    LSMSG_OnPartMonsterBornBatch, 
    LSMSG_OnMoveToTargetEnd, 
    LSMSG_OnPitCompleteActive, 
    LSMSG_SkillPlayAction, //请求播放动作。只有 Client端接受消息
    LSMSG_PassiveSkillReset, //玩家的被动技能需要重置
    /// <summary>
    /// The LSMG_ prefix differs from the rest, but the value still continues the sequence at 259.
    /// </summary>
    LSMG_SkillComboEnd, //某个技能的combo刚刚结束(最后一个动作)
    /// <summary>
    /// The DgMsg_MLToP members are 260 to 263 and DgMsg_SendLogicCommand ends the enum at 264; a
    /// member appended after it takes 265 and leaves every existing value unchanged.
    /// </summary>
    DgMsg_MLToPEntityCreate, 
    DgMsg_MLToPMonsterEntityCreate, 
    DgMsg_MLToPEntityListRemove, 
    DgMsg_MLToPEntityListInsert, 
    DgMsg_SendLogicCommand, 
}
