/*
 * Numbers kill voice cases 1 to 4 by who killed or died, self or teammate.
 */
namespace GameData
{
    public enum MobaBroadcastKillVoice
    {
        killer_is_me_voice = 1,//自己播
        killer_is_teammate_voice = 2,//自己的队友播
        the_dead_is_me_voice = 3,//自己死亡后播
        the_dead_is_teammate_voice = 4,//自己的队友死亡，自己播
    }
}
