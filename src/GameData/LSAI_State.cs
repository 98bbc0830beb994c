namespace GameData
{

    /// <summary>
    /// Values 0 to 3 are basic states and 4 onward are intentions; AI_MAX is 44, one past
    /// AI_Swop_GotoSwop.
    /// </summary>
    public enum LSAI_State
    {
        AI_Intention_Invaild = -1,//! 不存在错误
        AI_STATE_IDLE = 0,//! 原地不动
        AI_STATE_MOVE = 1,//! 移动
        AI_STATE_ATTACK = 2,//! 技能释放
        AI_STATE_Provoke = 3,//! 嘲讽
        AI_Intention_Idle = 4,//! 待机
        AI_Intention_Standby = 5,//! 警戒,警戒状态待机时前后移动
        AI_Intention_Rest = 6,//!游弋 移动
        AI_Intention_Wander = 7,//! 漫步 绕圈
        AI_Intention_Engage = 8,//! 安保(策划建议修改为“守护”) 攻击主人攻击者
        AI_Intention_Stand = 9,//! 巡逻 设定好巡逻路径点
        AI_Intention_Approach = 10,//! 追击 移动状态,堆叠
        AI_Intention_Escape = 11,//! 逃跑 Npc有逃跑功能这个暂留
        AI_Intention_Detour = 12,//! 绕攻 站在当前目标物前方不动，等待目标靠近，目标靠近前方一定距离
        AI_Intention_Strike = 13,//! 攻击  攻击直接仇恨目标,攻击范围判断
        AI_Intention_OpportunityStrike = 14,//! 格挡反击 格挡反击
        AI_Intention_Assault = 15,//! 强攻
        AI_Intention_Prime = 16,//! 蓄力 蓄力
        AI_Intention_Charge = 17,//! 冲击 Npc中应是撞击,“冲击”用于冲击自己的仇恨目标,不攻击其他类型,一般用于Boss类怪物
        AI_Intention_ChargeStrike = 18,//! 撞击 撞击
        AI_Intention_GotoNext = 19,//! 走向目的地 英雄大乱斗用
        AI_Intention_Swop = 20,//! 换位 走向设定坐标
        AI_Intention_Follow = 21,//! 跟随 PlayerOne 用来形容宠物的AI模式
        AI_Intention_Random = 22,//! 随机待机 永远会随机检查该择状态
        AI_Intention_Provoke =23, //嘲讽
        AI_Intention_ComboStrike = 24, //<! combo to a strike
        AI_Intention_Parry =25, //< parrying
        AI_Intention_Sleep = 26,
        AI_Intention_GotoPart = 27,
        AI_PlayerIntention_PrimeBroken = 28,	// 玩家打断蓄力
        AI_PlayerIntention_PickUpEquip = 29,	// 玩家拾取装备
        AI_PlayerIntention_GoStraight = 30,

        /// <summary>
        /// Values 31 to 41 belong to the Pit group.
        /// </summary>
        Pit_Intention_Idle = 31,
        Pit_Loop = 32,
        Pit_Rolling_Strike = 33, //pit 滚操作
        Pit_Rolling = 34, //pit旋转
        Pit_NotLoop = 35,
        Pit_Passive = 36,
        Pit_Intention_Strike = 37,
        Pit_Intention_StrikeWarning = 38,
        Pit_Passive_NotLoop = 39,
        Pit_Passive_SwitchCamp = 40,
        Pit_Passive_Transform = 41,

        AI_Swop_WaitSwop = 42,
        AI_Swop_GotoSwop = 43,

        /// <summary>
        /// Keep last so it stays one above every real state.
        /// </summary>
        AI_MAX
    }

}
