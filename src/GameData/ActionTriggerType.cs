/*
 * Names action trigger kinds from 1 to 5, so a default value of 0 matches none.
 */
namespace GameData
{
    public enum ActionTriggerType
    {
        ATT_Hpme            = 1,
        ATT_Hpother         = 2,
        ATT_Distance        = 3,
        ATT_FriendRemain    = 4,
        ATT_EnemyRemain     = 5,
    }
}
