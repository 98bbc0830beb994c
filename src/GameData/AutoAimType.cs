/*
 * Five auto-aim modes, numbered 0 to 4; AT_INVAILD, at 0, is the default.
 */
namespace GameData
{
	public enum AutoAimType
	{
		AT_INVAILD,
		AT_ONLY_POSITION,
		AT_POSITION_AND_ROTATION,
		AT_POSITION_AND_FACE,
		AT_Once_Rotate
	}
}
