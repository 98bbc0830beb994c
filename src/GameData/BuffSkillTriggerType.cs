/*
 * Four trigger kinds, from NONE at 0 through ALL at 3.
 */
namespace GameData
{
	public enum BuffSkillTriggerType
	{
		NONE,
		NEXT,
		SPECIFIED,
		ALL
	}
}
