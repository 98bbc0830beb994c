/*
 * Names PvP outcomes, with PR_INVAILD at -1 and lose, win and draw at 0 to 2.
 */
namespace GameData
{
    public enum PVPResult
    {
        PR_INVAILD = -1,
        PR_LOSE = 0,
        PR_WIN = 1,
        PR_DRAW = 2,
    }
}
