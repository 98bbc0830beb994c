/*
 * Command codes numbered 0 to 31 in order, each set explicitly, plus one outlier.
 */
namespace GameData
{
	public enum CommandType
	{
		Invalid = 0,
		Common = 1,
		SwitchBrother = 2,
		ScenarioActionSync = 3,
		ScenarioNextInput = 4,
		ScenarioSkipInput = 5,
		ScenarioEndInput = 6,
		DropItemPos = 7,
		DropItemPrize = 8,
		DropItem = 9,
		UseDropItem = 10,
		Interaction = 11,
		AutoFight = 12,
		GoldReviveSucess = 13,
		GoldReviveGiveUp = 14,
		HelpRevivePath = 15,
		HelpReviveStart = 16,
		HelpReviveFailure = 17,
		HelpReviveSuccess = 18,
		HeartBeat = 19,
		GetAbility = 20,
		PlayerLostGetScore = 21,
		PlayerOffline = 22,
		PlayerReconnect = 23,
		WatchIdle = 24,
		WatchCheer = 25,
		WatchBooing = 26,
		PlayerSelectMagicItem = 27,
		PlayerEquipMagicItem = 28,
		PlayerEquipAndUseMagicItem = 29,
		PlayerClickSelectNextMagic = 30,
		PitStateIdle = 31,
		/// <summary>
		/// Set apart at 200, so the values 32 to 199 have no name in this enum.
		/// </summary>
		LostRateTest = 200
	}
}
