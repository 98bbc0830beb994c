/*
 * Plain holder of two story copy settings, nHeroLevel and fHpLessGod.
 */
namespace GameData
{
	public class StoryCopyData
	{
		public int nHeroLevel;
		public float fHpLessGod;
	}
}
