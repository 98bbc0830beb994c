/*
 * Two ways the camera size changes: Normal is 0 and Curve is 1.
 */
namespace GameData
{
	public enum CameraSizeChangeType
	{
		Normal,
		Curve
	}
}
