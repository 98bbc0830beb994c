/*
 * Four UI kinds, numbered 0 to 3, with None as the default.
 */
namespace GameData
{
	public enum CopyItemUIType
	{
		None,
		Attack,
		BUFF,
		Control
	}
}
