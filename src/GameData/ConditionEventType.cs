/*
 * Two condition events: UseSkill is 0 and SwtichBehavior is 1.
 */
namespace GameData
{
	public enum ConditionEventType
	{
		UseSkill,
		SwtichBehavior
	}
}
