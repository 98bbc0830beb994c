/*
 * Two growth kinds: Intensify is 0 and StarUp is 1.
 */
namespace GameData
{
	public enum CopyItemGrowUpType
	{
		Intensify,
		StarUp
	}
}
