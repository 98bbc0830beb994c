/*
 * Five lock states, numbered 0 to 4, with None as the default.
 */
namespace GameData
{
	public enum CopyItemLockState
	{
		None,
		Unlock,
		StarLvNotEnough,
		LvNotEnough,
		LvMax
	}
}
