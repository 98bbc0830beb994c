/*
 * Plain holder of integer arena settings with public fields and no logic, so any field left unset
 * stays zero.
 */
namespace GameData
{
	public class ArenaConfigData
	{
		public int maxNum;
		public int timeCd;
		public int timeReward;
		public int lockStart;
		public int lockEnd;
		public int nMaxWarTime;
		public int resetCost;
		public int cleanCdCost;
        public int nArenaPKMaxWarTime;
        public int nFreePKMaxWarTime;
        public int nGuildPrelimMaxWarTime;
        public int nGuildPromotionMaxWarTime;
    }
}
