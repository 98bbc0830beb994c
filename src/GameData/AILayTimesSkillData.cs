/*
 * Plain pair of a lay-times count and a skill ID.
 */
namespace GameData
{
    public class AILayTimesSkillData
    {
        public int nLayTimes;
        public int nSkillId;
    }
}
