/*
 * Names level team modes (none, quick and invite), numbered 0 to 2.
 */
namespace GameData
{
    public enum MatchLevelTeamMode
    {
        MLTM_None,
        MLTM_Quick,
        MLTM_Invite
    }
}
