/*
 * Names target selection rules by position, health, health ratio, last attacker and two
 * mode-specific kinds, numbered from 0.
 */
namespace GameData
{
    public enum LSTargetingMethodType
    {
        PositionClosest = 0,
        PositionFarthest,
        HpLowest,
        HpHighest,
        HpRatioLowest,
        HpRatioHighest,
        LastAttacker,
        moba3v3_monster,
        moba3v3_torret,
    }
}
