/*
 * Nine trigger kinds, numbered 0 to 8, with None as the default.
 */
namespace GameData
{
	public enum BatTriType
	{
		None,
		LBRC,
		Pos,
		TimeC,
		Kill,
		Door,
		PushItemFinish,
		PushItemStart,
		ScenarioEnd
	}
}
