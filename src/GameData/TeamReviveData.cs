/*
 * Holds team revive settings and returns the coin cost of a revive from a list indexed by the
 * current revive count.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
	public class TeamReviveData
	{
        public TeamReviveData()
        {
            listReviveCoinCost = new List<int>();
        }

        public List<int>         listReviveCoinCost;    // 复活晶钻消耗
        public int               MaxReviveNum;      // 最大复活次数
        public int               ReviveOtherCoinCost;	// 复活队友消耗
        public float             fReviveGodTime;  // 复活时免伤时间
        public int               YBReviveCoinCost;	// 元宝复活消耗
        public int               ReviveWaitTime;    //自动复活等待时间

        /// <summary>
        /// Counts outside the list reuse the last cost, e.g. costs [5,10,20] with count 7 give 20;
        /// an empty list throws ArgumentOutOfRangeException.
        /// </summary>
        public int GetCurReviveCoinCost(int nCurReviveNum)
        {
            if (nCurReviveNum < 0 || nCurReviveNum >= listReviveCoinCost.Count)
            {
                return listReviveCoinCost[listReviveCoinCost.Count - 1];
            }

            return listReviveCoinCost[nCurReviveNum];
        }
    }
}
