/*
 * Numbers animation event kinds in declaration order. AET_Begin and AET_WaiNexAct both equal 0, so
 * the following members count on from there and AET_Max ends up as 29, the number of real events.
 */
namespace GameData
{
    public enum LSAniEventType
    {
        /// <summary>
        /// <param name="int nextActID int frameCount"    
        /// 与下个动作衔接的帧数
        /// </summary>
        AET_Begin = 0,
        /// <summary>
        /// Sharing 0 with AET_Begin keeps AET_CutAction at 1, and an extra member here would shift
        /// every later value.
        /// </summary>
        AET_WaiNexAct = 0, 
        AET_CutAction,
        AET_Attack_Begin,
        AET_Attack_End,
        AET_Weapon,
        AET_Trail,
        AET_AckFree,
        AET_RunFree,
        AET_ShakeCamera,
        AET_SkillEffect,
        AET_DischargeMissile,
        AET_Jump,
        AET_Slide,
        AET_DarkScreen, 
        AET_ActMidSound,
        AET_Ghosting,
        AET_KillSelf,
        AET_Summon,
        AET_Shock, 
        AET_Slowdown, 
        AET_KeepSlowDown, 
        AET_CatchBegin, 
        AET_CatchRelease, 
        AET_ChangeSkill, //change skill your hand holding
        AET_ReviveSkill, //change your skill
        AET_DamageTargetBegain,
        AET_DamageTargetEnd,
        AET_TargetDamage,
        AET_CameraControl,
        AET_Max,
    }
}
