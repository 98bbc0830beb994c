/*
 * Holds the skill point purchase cost list and picks the cost for a given purchase count.
 */
using System.Collections.Generic;

namespace GameData
{
    //神格点
    public class SkillPointData
    {
        public SkillPointData()
        {
            listBuySkillPointCost = new List<int>();
        }

        public List<int> listBuySkillPointCost;        //购买直格点钻石花费

        public int nBuySkillPointNum;         //购买直格点

        /// <summary>
        /// Out-of-range counts use the last cost, e.g. costs [10,20,30] with count 5 or -1 give 30;
        /// an empty list throws.
        /// </summary>
        public int GetCurBuySkillPointCost(int nCurNum)
        {
            if (nCurNum < 0 || nCurNum >= listBuySkillPointCost.Count)
            {
                return listBuySkillPointCost[listBuySkillPointCost.Count - 1];
            }

            return listBuySkillPointCost[nCurNum];
        }
    }
}
