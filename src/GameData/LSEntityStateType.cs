namespace GameData
{
    /// <summary>
    /// EST_Main is 0 and every state after it counts up implicitly until EST_ANY.
    /// </summary>
    public enum LSEntityStateType
    {

        EST_Invalid = -1,
        //////////////////////////////////////////////////////////////////////////

        EST_Main = 0,
        //人类通用部分
        EST_Show,//表达 --->保留

        /// <summary>
        /// 待机状态 
        /// </summary>
        EST_Idle,//待机 --->保留

        /// <summary>
        /// 移动状态
        /// </summary>
        EST_Walk,//移动 --->保留
        /// <summary>
        /// Every later state counts on from here, so inserting one shifts all following values and
        /// any stored or sent numbers.
        /// </summary>
        EST_Path,
        EST_Jump,
        EST_Run,
        EST_RunStraight,
        EST_WalkInside,     //向场景内跑,竞技场前用
        EST_WalkOutside,    //向场景外跑,竞技场后用
        /// <summary>
        /// 消散
        /// </summary>
        EST_ChangHero_Vanish,
        /// <summary>
        /// 出现
        /// </summary>
        EST_ChangHero_Appear,
        //复活
        EST_Revival,
        //起身
        EST_StandUp,
        //被打
        EST_BeHit,//被打 --->保留

        ////////////////被攻击流程-->////////////////
        /// <summary>
        /// 被平A
        /// </summary>
        EST_Attack,//平砍 

        /// <summary>
        /// 被固定动作普通攻击
        /// </summary>
        EST_NormalAttack,//平砍 

        /// <summary>
        /// 释放技能
        /// </summary>
        EST_Skill,//释放技能 --->保留

        /// <summary>
        /// 使用合体技
        /// </summary>
        EST_UniteSkill,//合体技能 --->保留

        /// <summary>
        /// 开始合体技能后短暂进入该状态，双方均为该状态后合体技能才能继续释放下去
        /// </summary>
        EST_UniteSkill_Sub,

        /// <summary>
        /// 蓄力
        /// </summary>
        EST_SkillStorage,//蓄力 --->保留


        EST_ShrinkSkill,

        EST_CollectEnergy,
        EST_AdvanceCollectEnergyStage,

        /// <summary>
        /// 眩晕
        /// </summary>
        EST_Dizzy,
        //buff行为状态
        EST_BuffActing,
        //被打类    
        EST_BeAttack_Normal,       //身前受击
        /// <summary>
        /// The BeAttack group is a run of consecutive values that a range check can cover.
        /// </summary>
        EST_BeAttack_BackSpecial,  //身后震飞
        EST_BeAttack_Fall,         //震飞
        EST_BeAttack_Lay,          //倒地受击
        EST_BeAttack_Throw,        //上挑
        EST_BeAttack_WallBounce,   //墙壁反弹
        EST_BeAttack_GroundBounce, //地面反弹      
        EST_BeAttack_SmashDown,    //砸落
        EST_BeAttack_Acting,       //特殊动作受击
        EST_BeAttack_Attracting,    //吸引,
        EST_BeAttack_NotHitFly,     //不会被击飞
        EST_BeAttack_NotBeatOff,    //不会被pk
        EST_BeAttack_Stance,    //僵直

        //姿势
        EST_PoseShow,
        EST_PoseIdle,
        EST_PoseActing,
        EST_PoseOver,

        //怪物状态,保留..
        EST_MonsterBorn,
        EST_MonsterAttack,
        EST_MonsterDeath,
        EST_MonsterThrowDeath,

        //////////////////////////////////////////////////////////////////////////
        //角色状态

        /// <summary>
        /// 跳跃状态
        /// </summary>
        EST_JumpAttack,

        //英雄挂机技能
        EST_FitBodySkill,

        //NPC英雄挂机技能
        EST_OtherFitBodySkill,

        //客户端特殊状态
        EST_HeroGroundDeath,
        EST_HeroThrowDeath,
        //等着被关联技能复活
        EST_WaitRevive,
        //等着复活队友
        EST_ReviveTeamMate,
        //主动丢其它英雄
        EST_ThrowItem,
        //被捡起
        EST_PickUpItem,
        //技能召唤出来的实体
        EST_SkillSumonedEntity,

        //bigo
        EST_WatchIdle,
        EST_Cheer, // 欢呼
        EST_Booing, // 嘘声
        // 抢托车
        EST_PushItemMain, // 抢托车主状态
        EST_PushItemIdle, // 拿着托车
        EST_PushItemMove, // 拿着托车移动状态
        EST_PushItemRelease, // 释放托车


        //空中开始表演
        EST_Airland,
        EST_ActShow,
        EST_AIActShow,//AI的ActShow

        //防御
        EST_Parry,
        EST_Parry_Suc,//防御成功
        EST_Backlash,//反击

        //结束表现
        EST_EndShowing,

        EST_FailedAct,//失败，类似pvp失败的表现

        EST_Provoke, //嘲讽
        EST_GroundAttack, // 地面攻击
        EST_Sleep,
        EST_WakeUp,

        EST_TrappedForHelp,
        EST_JumpUpVehicle,
        EST_JumpDownVehicle,
        EST_LeaveSceneJumpDown,
        EST_AirJumpDown,

        EST_DropedItem_Droping,//掉落
        EST_DropedItem_Laying,//散落
        EST_DropedItem_Flying,//飞出
        EST_DropedItem_Upspring,//弹出
        EST_DropedItem_MoveToTarget,//朝向目标移动 
        EST_DropedItem_Dissolve,//消失

        
        /// <summary>
        /// The jump point, missile, missile launcher, broken item and pit groups are each
        /// consecutive runs.
        /// </summary>
        EST_JumpPoint_Open,
        
        EST_JumpPoint_Close,

        EST_MISSILE_IDLE,
        EST_MISSILE_FLYING,     
        EST_MISSILE_EXPLODING,       
        EST_MISSILE_BOUNDING,       
        EST_MISSILE_AUTOAIM,
        EST_MISSILE_STRETCH,

        EST_MISSILELAUNCHER_IDLE,
        EST_MISSILELAUNCHER_FLYING,     
        EST_MISSILELAUNCHER_LAYING,  
        EST_MISSILELAUNCHER_GROUNDBOUNCE,
        EST_MISSILELAUNCHER_ZHANGLINGJIAN,
        EST_MISSILELAUNCHER_TIANSHU,    
        EST_MISSILELAUNCHER_BOUNDING,       
        EST_MISSILELAUNCHER_EXPLODING,       
        EST_MISSILELAUNCHER_PARASITIC,       
        EST_MISSILELAUNCHER_AUTOAIM,

        EST_BROKENITEM_IDLE,
        EST_BROKENITEM_BROKEN,
        EST_BROKENITEM_DISAPPEAR,

        EST_PIT_BEATTACK,
        EST_PIT_IDLE,
        EST_PIT_DEATH,
        EST_PIT_ROLLINGSKILL,  //旋转技能
        EST_PIT_BEENTER,  //开始进入阶段
        EST_PIT_COMPLETE,  //完成进入阶段

        /// <summary>
        /// BOSSSPECIAL and HEROSPECIAL states share the same implicit numbering as the rest.
        /// </summary>
        BOSSSPECIAL_NORMAL,
        BOSSSPECIAL_BERSERK,
        BOSSSPECIAL_ARMORBREAK,
        BOSSSPECIAL_WAITRECOVER,

        HEROSPECIAL_NORMAL,
        HEROSPECIAL_Explode,
        HEROSPECIAL_Hypnotism,

        EST_QuickRunGame,  //极速奔跑比赛 PVE-020

        //王者英雄选择状态
        EST_Visual_Other,            // 王者英雄选择中基类 其他玩家可见的状态
        EST_Visual_Idle,            // 王者英雄选择中其他人看到的 自己选择的英雄 Idle状态
        EST_Visual_Run,             // 王者英雄选择中其他人看到的 自己选择的英雄 跑动到指定位置事件
        EST_Visual_Walk,             // 王者英雄选择中其他人看到的 自己选择的英雄 walk状态

        EST_Vehicle_Idle, // 坐骑待机
        EST_Vehicle_Run, // 坐骑带角色进入场景
        EST_Vehicle_Leave, // 坐骑带角色离开场景

        EST_LockPath,//锁定路径，无法移动
        EST_WaitingForRevive,//等待上司救援
        EST_RevivalBySkill, //技能进入死亡状态
        
        //预测
        EST_PredictNone,

        //最大状态
        EST_ANY = 255
    }
}
