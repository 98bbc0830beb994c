/*
 * Condition kinds from ACT_Invaild at -1 to ACT_Max at 6, one past ACT_NotAwake.
 */
namespace GameData
{
	public enum AwarkCondType
	{
		ACT_Invaild = -1,
		ACT_Normal,
		ACT_Pos,
		ACT_SomeoneBeHit,
		ACT_SomeoneDie,
		ACT_Sight,
		ACT_NotAwake,
		ACT_Max
	}
}
