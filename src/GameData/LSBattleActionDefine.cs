namespace GameData
{
    /// <summary>
    /// 战斗结果行为,类型,执行行为参数
    /// </summary>
    public enum LSBattleActionDefine
    {
        // 眩晕
        Stun=1,
        // 定身
        Halt,
        //沉睡
        Sleep,
        // 免疫刚直
        Steady = 7,
        // 无敌
        God,
        //改变基础属性
        ChangeBaseAttribute = 10,
        // 修改技能cd，减少技能cd
        ChangeSkillCD,
        //移除触发型buff类型
        RemoveTriggerBuff,
        //移除buff类型
        RemoveBuff,
        //伤害能力
        SkillDamageAbility,
        //使用技能
        UseSkill,
        //自身添加buff
        AddBuffToSelf,
        //添加光环
        AddAura,
        //缩放
        MakeScale,
        /// 更改战斗树参数
        SetBTBehaviorType,
        /// 改变特殊属性
        ChangeAttribute,
        //更改战斗树参数
        SetBTParamId,
        /// 添加Buff到伤害源上
        AddBuffToDamageSource,

        /// <summary>
        /// Follows AddBuffToDamageSource with the next value; the explicit values are only at Stun
        /// = 1, Steady = 7 and ChangeBaseAttribute = 10.
        /// </summary>
        ClearBuffType,
        //不可逃跑
        ForbidEscape,
        //被弹起到空中的实体苏醒
        Grounded,
        //隐身
        Invisible,
        //混乱
        MakeConfuse,
        ///! Donot die 不死属性表现
        DonotDie,
        ///! 狂暴
        Berserk,
        /// <summary>
        /// Members after ChangeBaseAttribute take sequential values, so inserting one shifts every
        /// later value.
        /// </summary>
        LaunchMissile,
        ResistBuffByType,
        //技能消耗（交接位）cd消减值
        SkillCDCostReduce,
        //属性互换
        ExChangeAttribute,
        //在空中也不浮空
        DontAir,
        // 强制走路
        ForceWalk,
        //改变速度
        ChangeSpeed

        
    }
}
