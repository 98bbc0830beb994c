/*
 * Day is 0, Week 1 and Season 2, then Month 4 and Forever 5, so 3 has no name.
 */
namespace GameData
{
	public enum DesignationTimeType
	{
		Day,
		Week,
		Season,
		Month = 4,
		Forever = 5
	}
}
