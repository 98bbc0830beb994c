/*
 * Lists three achievement task categories, numbered from zero.
 */
namespace GameData
{
    public enum AchievementTpye
    {
        TailyTask,
        ChallengeTask,
        GrowUpTask,
        /// <summary>
        /// Equals 3, the number of categories before it.
        /// </summary>
        Count,
    }
}
