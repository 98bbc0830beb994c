/*
 * Data holders: PeakRatio pairs a level with a ratio, and PeakAttr groups seven such pairs with a
 * copy id, a level and flat life, attack and defence additions.
 */
using Tableload;

namespace GameData
{
	public class PeakRatio
	{
		public int level;
		public float ratio;
	}

	public class PeakAttr
	{
		/// <summary>
		/// Allocates every PeakRatio so that none of the seven fields is null on a new instance.
		/// </summary>
		public PeakAttr()
		{
			equipQH  = new PeakRatio();
			equipJL = new PeakRatio();
			heroLevel  = new PeakRatio();
			heroSJ  = new PeakRatio();
			relicSJ  = new PeakRatio();
			stoneAttr  = new PeakRatio();
			fashion = new PeakRatio();
		}
		public int copyid;
		public int level;
		public PeakRatio equipQH;
		public PeakRatio equipJL;
		public PeakRatio heroLevel;
		public PeakRatio heroSJ;
		public PeakRatio relicSJ;
		public PeakRatio stoneAttr;
		public PeakRatio fashion;
		public int addLife;
		public int addNormalAttack;
		public int addSkillAttack;
		public int addNormalDefence;
		public int addSkillDefence;

	}
}
