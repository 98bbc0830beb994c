/*
 * Cost slots numbered 0 to 17 in order, then 19 to 21, so no member has the value 18.
 */
namespace GameData
{
	public enum CostIndex
	{
		ThewCost,
		GoldCost,
		BreakthroughStoneCost,
		ShenMiStoreRefeshCost,
		ArenaStoreRefreshCost,
		TeamStoreRefreshCost,
		ResignCost,
		BuyLevelTeamChanllengeCost,
		BuyTreaSureCost,
		BuyFairylandCost,
		BuyEffectivePKCost,
		BuyFightSoulExp,
		RunningHeroRevive,
		BuyMysticCanyon,
		YBFightSoulRefineCost,
		BuyGuildCopyTimesCost,
		BuyVigorCost,
		NightmareResetBuyCost,
		/// <summary>
		/// Skips 18, and the two members after it take 20 and 21.
		/// </summary>
		SecretRewardBuyCost = 19,
		SeasonActivity,
		guildChallengeTimes
	}
}
