/*
 * Numbers the main screen button areas from 1 to 11 and leaves 0 unassigned, so a zeroed field
 * matches no area.
 */
namespace GameData
{
    public enum MainButtonArea
    {
        systemFunctionArea = 1,
        vipFunctionArea    = 2,
        activityFunctionArea    = 3,
        playFunctionArea    = 4,
        nurturantFunctionArea    = 5,
        baseFunctionArea    = 6,
        moreFunctionArea    = 7,
        taskFunctionArea    = 8,
        moreHeroDevelopArea    = 9,
        moreSystemArea    = 10,
        playerHeadArea    = 11,

    }
}
