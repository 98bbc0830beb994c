/*
 * Numbers what the normal attack button does in context, from attacking with no target at 0 to
 * revival at 5.
 */
namespace GameData
{
    public enum NormalAttackBtnEventType
    {
        NormalAttackBtnEventType_NoTargetAttack = 0,
        NormalAttackBtnEventType_PushBox = 1,
        NormalAttackBtnEventType_PickUp = 2,
        NormalAttackBtnEventType_HasTargetAttack = 3,
        NormalAttackBtnEventType_StepAttack = 4,
        NormalAttackBtnEventType_Revival = 5,

    }
}
