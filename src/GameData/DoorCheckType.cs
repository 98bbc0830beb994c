/*
 * Check kinds are 0, 1 and 2, then eDoorRuderValue at 4, so 3 has no name.
 */
namespace GameData
{
	public enum DoorCheckType
	{
		eDoorCheckNone,
		eDoorCheckMonsterDeadInMe,
		eDoorPlayerStandCount,
		eDoorRuderValue = 4
	}
}
