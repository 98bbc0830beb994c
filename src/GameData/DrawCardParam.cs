/*
 * Loads card-draw settings for two currencies (prices, free-draw count, draw intervals and
 * drop-bag IDs) from the game config table. Until InitData runs, each field holds its own config
 * key, not a value. InitData reads tablemgr.Instance, so that table must be loaded first.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    public class DrawCardParam
    {
        public int YL_Lottery_Expend = 1004;//元力单抽价格
        public int YL_LotteryMore_Expend = 1005;//元力十连抽价格
        public int YB_Lottery_Expend = 1006;//元宝单抽价格
        public int YB_LotteryMore_Expend = 1007;//元宝十连抽价格
        public int YL_Lottery_FreeNum = 1008;//元力免费次数
        public int YL_Lottery_StepTime = 1009;//元力免费抽取间隔
        public int YB_Lottery_StepTime = 1010;//元宝总抽取间隔
        public int YL_Lottery_DropBagID = 1011;//元力抽卡关联的掉落包ID
        public int YB_Lottery_DropBagID = 1012;//元宝抽卡关联的掉落包ID
        /// <summary>
        /// Each lookup uses only the first returned row. An empty list or a non-integer string
        /// throws partway through, so fields set earlier stay updated.
        /// </summary>
        public void InitData()
        {
            List<Tableload.StrucCTblGameConfig> cfglist = tablemgr.Instance.g_oTblGameConfig.Get(1004);
            YL_Lottery_Expend = Int32.Parse(cfglist[0].m_strValue);

            cfglist = tablemgr.Instance.g_oTblGameConfig.Get(1005);
            YL_LotteryMore_Expend = Int32.Parse(cfglist[0].m_strValue);

            cfglist = tablemgr.Instance.g_oTblGameConfig.Get(1006);
            YB_Lottery_Expend = Int32.Parse(cfglist[0].m_strValue);

            cfglist = tablemgr.Instance.g_oTblGameConfig.Get(1007);
            YB_LotteryMore_Expend = Int32.Parse(cfglist[0].m_strValue);

            cfglist = tablemgr.Instance.g_oTblGameConfig.Get(1008);
            YL_Lottery_FreeNum = Int32.Parse(cfglist[0].m_strValue);

            cfglist = tablemgr.Instance.g_oTblGameConfig.Get(1009);
            // The table value is multiplied by 60. For example, a stored 5 becomes 300.
            YL_Lottery_StepTime = Int32.Parse(cfglist[0].m_strValue) * 60;

            cfglist = tablemgr.Instance.g_oTblGameConfig.Get(1010);
            // Same sixtyfold scaling as the free-draw interval.
            YB_Lottery_StepTime = Int32.Parse(cfglist[0].m_strValue) * 60;

            cfglist = tablemgr.Instance.g_oTblGameConfig.Get(1011);
            YL_Lottery_DropBagID = Int32.Parse(cfglist[0].m_strValue);

            cfglist = tablemgr.Instance.g_oTblGameConfig.Get(1012);
            YB_Lottery_DropBagID = Int32.Parse(cfglist[0].m_strValue);
        }
    }
}
