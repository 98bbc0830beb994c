/*
 * Names attack-free scopes, with All at 0 and ExceptNormalAttack at 1.
 */
namespace GameData
{
    public enum LSAttackFreeType
    {
         All = 0,
         ExceptNormalAttack,
    }
}
