/*
 * Holds a reward item list for an inclusive-looking level band.
 */
using System.Collections.Generic;

namespace GameData
{
    public class RunningHeroChest
    {
        public int minLevel = 0;
        public int maxLevel = 0;
        public List<ItemData> rewardData = null;
    }
}
