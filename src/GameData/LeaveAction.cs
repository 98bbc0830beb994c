/*
 * Names leave actions, numbered implicitly from DirectDead at 0 to Drop at 6.
 */
namespace GameData
{
    public enum LeaveAction{
        DirectDead,
        GroundDead,
        Walk,
        Run,
        Jump,
        Skill,
        Drop
    }

}
