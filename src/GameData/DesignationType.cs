/*
 * Five designation kinds, numbered 0 to 4, with None as the default.
 */
namespace GameData
{
	public enum DesignationType
	{
		None,
		Achievement,
		Rank,
		PK,
		Active
	}
}
