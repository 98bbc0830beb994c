/*
 * Names three acting kinds, Skill, Active and BeHit, numbered 0 to 2.
 */
namespace GameData
{
    public enum LSActingType
    {
        Skill,
        Active,
        BeHit
    }
}
