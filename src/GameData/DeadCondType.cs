/*
 * Death condition kinds: DCT_Invaild is -1, DCT_Noraml is 0 and DCT_SomeoneDie is 1.
 */
namespace GameData
{
	public enum DeadCondType
	{
		DCT_Invaild = -1,
		DCT_Noraml,
		DCT_SomeoneDie
	}
}
