/*
 * Explicit ids that are not declared in numeric order: 6, 7, 8, 27, 23, 44.
 */
namespace GameData
{
	public enum CanBuyResourceID
	{
		Buy_YB = 6,
		Buy_YL,
		Buy_Thew,
		Buy_Vigor = 27,
		Buy_Skill = 23,
		Buy_GodWeaponLock = 44
	}
}
