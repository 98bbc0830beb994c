/*
 * Seven death kinds, numbered 0 to 6, with None as the default.
 */
namespace GameData
{
	public enum DeadType
	{
		None,
		Ground,
		Direct,
		LayDead,
		ThrowDead,
		KillSelf,
		ScenarioKillSelf
	}
}
