/*
 * Four dialog unit kinds, numbered 1 to 4; the default, 0, has no name.
 */
namespace GameData
{
	public enum DialogUnitType
	{
		LeftIcon = 1,
		RightIcon,
		Select,
		OnlyLabel
	}
}
