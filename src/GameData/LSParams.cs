/*
 * Plain parameter holders for battle effects: per-monster buff and five-element damage limits with
 * a time bound, multi-hit timing, fresnel render settings, and steady-shield hit levels, break
 * slow-down and energy rewards. None of them has behavior, and fields start at their defaults.
 */
namespace GameData
{
    //////////////////////////////////////////////////////////////////////////
    //怪物被状态定时数据
    public class MonsterGetBuffParam
    {
        public int pid;
        public int buffId;
        public int count;
        public int limitTime;

    }
    //怪物限制时间受到五行伤害的积累、
    public class MonsterBeHitFiveDamageParam
    {
        public int pid;
        public int fiveElement;
        /// <summary>
        /// Kept as long, unlike the int fields around it, so the accumulated damage has the wider
        /// range.
        /// </summary>
        public long damage;
        public int limitTime;
    }
    //////////////////////////////////////////////////////////////////////////
    //多段攻击数据
    public class MultipleAttackData
    {
        public int AttackIntervalFrame;
        public int HitTimes;
        public string EffectId;
    }
    public class FresnelRenderData
    {
        public float outLine;
        public LColor outLineColor;
        public LColor bodyColor;
        public float bodyColorPower;
    }

    public class SteadyShieldBehitEffectLevel
    {
        public int small;
        public int middle;
    }

    public class SteadyShieldBreakSlowData
    {
        public int slowTime;
        public int slowRatio;
    }

    public class SteadyShieldBrokenAddEnergy
    {
        public int blueEnergy;
        public int collectEnergy;
    }

}
