namespace GameData
{
    /// <summary>
    /// 战斗准备条件类型
    /// </summary>
    public enum LSBattleConditionDefine
    {
        //成功一次
        SucessOnce = 0,
        //进入buff类型
        BuffEnter = 1,
        //战斗类型退出
        BuffExit = 2,
        //被命中时
        OnBehit = 3,
        //被触发器攻击碰撞盒命中时
        OnBeAttackBoxHit = 4,
        //间歇时间
        IntervalTime = 5,
        //生命小于
        HpLess = 6,
        //死亡时候
        OnDead = 7,
        //被命中时，速去是否存在某个buff
        OnBehit_ExistBuffType = 8,
        /// <summary>
        /// 攻击其他人时候
        /// </summary>
        HitOhter = 9,
        /// <summary>
        /// Values are explicit here, so appending keeps earlier numbers stable.
        /// </summary>
        OnDebuffEnd = 10,
        OnBuffLayer = 11,
    }
}
