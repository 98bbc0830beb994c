/*
 * Three camera operations, numbered 0 to 2; COT_Reset is the default.
 */
namespace GameData
{
	public enum CameraOpType
	{
		COT_Reset,
		COT_Move,
		COT_FarClose
	}
}
