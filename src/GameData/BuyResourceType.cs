/*
 * The base kinds are 0 to 4, and each Refresh kind is ten higher (Gold is 1, GoldRefresh 11); the
 * list ends with GodWeaponLock at 16.
 */
namespace GameData
{
	public enum BuyResourceType
	{
		Thew,
		Gold,
		Breakthrough,
		Fightsoul,
		Vigor,
		ThewRefresh = 10,
		GoldRefresh,
		BreakthroughtRefresh,
		FightsoulRefresh,
		VigorRefresh,
		SeasonActivityExp,
		GodWeaponLock
	}
}
