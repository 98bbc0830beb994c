/*
 * Holds plain fields for one copy: its ID, PassTime, ClearCoolDownCostYB, monster HP, defense and
 * attack multipliers, and the item lists given on victory or on team defeat, which start null.
 */
using System.Collections.Generic;

namespace GameData
{
    public class AsyncCopyInfo
    {
        public int CopyID;

        //通关时间
        public int PassTime;

        //冷却时间
        public int ClearCoolDownCostYB;

        #region 怪物攻防系数
        //怪物生命系数
        public int HPParam;

        //怪物防御系数
        public int DefenseParam;

        //怪物攻击系数
        public int AttackParam;
        #endregion

        //胜利获得奖励
        public List<ItemData> Victory_prizeItems = null;

        //组队失败获得奖励
        public List<ItemData> Defeat_prizeItems = null;
    }
}
