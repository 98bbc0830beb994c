/*
 * Four commander kinds, numbered 1 to 4, each with a second alias that equals it; for example,
 * Single equals CT_SoliderArray.
 */
namespace GameData
{
	public enum CommanderType
	{
		CT_SoliderArray = 1,
		CT_SummonPoint,
		CT_Skill,
		CT_DeadSummon,
		Single = CT_SoliderArray,
		Summon = CT_SummonPoint,
		SkillMonster = CT_Skill,
		DeadMonster = CT_DeadSummon
	}
}
