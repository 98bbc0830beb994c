/*
 * Holds offline PK cooldown, YB cost and refresh time as plain fields.
 */
namespace GameData
{
	public class OfflinePkConfigData
	{
		public float fCoolDownTime;
		public int nCostYB;
		public float fFreshTime;
	}
}
