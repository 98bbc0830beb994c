/*
 * Four kinds, numbered 0 to 3, with none at 0 as the default.
 */
namespace GameData
{
	public enum BuffReduceAddType
	{
		none,
		behit,
		behitbyAlly,
		behitByPhsical
	}
}
