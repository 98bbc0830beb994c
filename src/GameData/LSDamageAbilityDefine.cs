namespace GameData
{
    /// <summary>
    /// 伤害能力
    /// </summary>
    public enum LSDamageAbilityDefine
    {
        /// <summary>
        /// buff类型的最终伤害百分比叠加
        /// </summary>
        BuffTypeOverlayFinalDamagePercent =1,
        /// <summary>
        /// buff类型影响最终暴击率
        /// </summary>
        BuffTypeInfluenceFinalCrit,

    }
}
