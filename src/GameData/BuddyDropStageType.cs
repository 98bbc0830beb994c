/*
 * Two stage kinds starting at 1, so the default, 0, has no name.
 */
namespace GameData
{
	public enum BuddyDropStageType
	{
		BloodReduce = 1,
		BloodPercent
	}
}
