/*
 * Answers queries about running-hero stage rows and keeps a list of running-hero ability configs.
 * Stage queries look up the stage table by copyLevel, take row nIndex - 1 from that level's list,
 * and parse text fields. Chest skins come in "min;max;closed;open" groups and reward lists in
 * "min;max;chestId" groups, both separated by '|'. Initialize wraps the ability rows once and then
 * drops the raw ability table, so later lookups scan the wrapped list. Stage queries read the
 * table on every call.
 */
using System.Collections.Generic;

namespace GameData
{
    public class RunningHeroModuleData : StaticData
    {
        /// <summary>
        /// Filled by Initialize and searched by GetRunningHeroAbilityTpl; Initialize does not empty
        /// it first.
        /// </summary>
        private List<RunningHeroAbilityTpl> m_runningHeroAbilityList = new List<RunningHeroAbilityTpl>();
        public override bool Initialize()
        {
            ParseRunningHeroAbilityTbl();
            return true;
        }

        /// <summary>
        /// 获取宝箱类型
        /// </summary>
        public void GetChestType(int copyLevel, int playerLevel, int nIndex, ref string chestclose, ref string chestopen)
        {
            // An unknown copyLevel leaves both ref strings as the caller passed them.
            if (tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy.ContainsKey(copyLevel))
            {
                // nIndex is 1-based: nIndex 1 reads the first row of that level.
                var item = tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel][nIndex - 1];

                var arrType = item.m_strChestType.Split('|');
                if (arrType != null && arrType.Length > 0)
                {
                    // Every group is checked with no early exit, so when ranges overlap the last
                    // matching group wins. With "1;10;a;b|11;20;c;d" and playerLevel 15,
                    // chestclose becomes c and chestopen becomes d; playerLevel 25 matches nothing
                    // and leaves both unchanged.
                    for (int i = 0; i < arrType.Length; i++)
                    {
                        string[] chestdataArr = arrType[i].Split(';');
                        // Bounds are inclusive; a group without exactly four parts is logged by
                        // its part count and skipped.
                        if (chestdataArr != null && chestdataArr.Length == 4)
                        {
                            int minlevel = int.Parse(chestdataArr[0]);
                            int maxlevel = int.Parse(chestdataArr[1]);
                            if (playerLevel >= minlevel && playerLevel <= maxlevel)
                            {
                                chestclose = chestdataArr[2];
                                chestopen = chestdataArr[3];
                            }
                        }
                        else
                        {
                            LSLog.LogError("tbl chestdataArr:" + chestdataArr.Length);
                        }
                    }
                }
                else
                {
                    LSLog.LogError("tbl running_hero_copy RewardOnlyShow error id:" + nIndex);
                }
            }
        }

        /// <summary>
        /// 获取任意出现宝箱道具
        /// </summary>
        public List<RunningHeroChest> GetShowChestItemList(int copyLevel, int nIndex)
        {
            // Stays null when copyLevel is unknown or the field is empty or "0", so callers must
            // handle null as well as an empty list.
            List<RunningHeroChest> chestList = null;
            if (tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy.ContainsKey(copyLevel))
            {
                var item = tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel][nIndex - 1];

                // "0" is the table's marker for no entries.
                if (!string.IsNullOrEmpty(item.m_strRewardOnlyShow) && !item.m_strRewardOnlyShow.Equals("0"))
                {
                    chestList = new List<RunningHeroChest>();

                    string[] arrType = item.m_strRewardOnlyShow.Split('|');
                    if (arrType != null && arrType.Length > 0)
                    {
                        for (int i = 0; i < arrType.Length; i++)
                        {
                            RunningHeroChest chest = new RunningHeroChest();
                            string[] chestdataArr = arrType[i].Split(';');
                            // Groups without exactly three parts are skipped without a log.
                            // "1;30;1001|31;60;1002" yields two chests with ranges 1-30 and 31-60,
                            // each holding the items RewardData gives for its chest ID.
                            if (chestdataArr != null && chestdataArr.Length == 3)
                            {
                                chest.minLevel = int.Parse(chestdataArr[0]);
                                chest.maxLevel = int.Parse(chestdataArr[1]);
                                chest.rewardData = GetChestItem(int.Parse(chestdataArr[2]));
                                chestList.Add(chest);
                            }
                        }
                    }
                    else
                    {
                        LSLog.LogError("tbl running_hero_copy RewardOnlyShow error id:" + nIndex);
                    }
                }
            }
            return chestList;
        }

        /// <summary>
        /// 获取一定出现宝箱道具
        /// </summary>
        public List<RunningHeroChest> GetShowCertainChestItemList(int copyLevel, int nIndex)
        {
            // Same parsing as GetShowChestItemList, applied to the certain-reward field instead of
            // the show-only one.
            List<RunningHeroChest> chestList = null;
            if (tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy.ContainsKey(copyLevel))
            {
                var item = tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel][nIndex - 1];

                if (!string.IsNullOrEmpty(item.m_strCertainReward) && !item.m_strCertainReward.Equals("0"))
                {
                    chestList = new List<RunningHeroChest>();

                    string[] arrType = item.m_strCertainReward.Split('|');
                    if (arrType != null && arrType.Length > 0)
                    {
                        for (int i = 0; i < arrType.Length; i++)
                        {
                            RunningHeroChest chest = new RunningHeroChest();
                            string[] chestdataArr = arrType[i].Split(';');
                            if (chestdataArr != null && chestdataArr.Length == 3)
                            {
                                chest.minLevel = int.Parse(chestdataArr[0]);
                                chest.maxLevel = int.Parse(chestdataArr[1]);
                                chest.rewardData = GetChestItem(int.Parse(chestdataArr[2]));
                                chestList.Add(chest);
                            }
                        }
                    }
                    else
                    {
                        LSLog.LogError("tbl running_hero_copy m_strCertainReward error id:" + nIndex);
                    }
                }
            }
            return chestList;
        }

        /// <summary>
        /// 获取宝箱道具
        /// </summary>
        public List<RunningHeroChest> GetChestItemList(int copyLevel, int nIndex)
        {
            // Same parsing again, applied to the main reward field.
            List<RunningHeroChest> chestList = null;
            if (tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy.ContainsKey(copyLevel))
            {
                var item = tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel][nIndex - 1];

                if (!string.IsNullOrEmpty(item.m_strReward) && !item.m_strReward.Equals("0"))
                {
                    chestList = new List<RunningHeroChest>();

                    string[] arrType = item.m_strReward.Split('|');

                    if (arrType != null && arrType.Length > 0)
                    {
                        for (int i = 0; i < arrType.Length; i++)
                        {
                            RunningHeroChest chest = new RunningHeroChest();
                            string[] chestdataArr = arrType[i].Split(';');
                            if (chestdataArr != null && chestdataArr.Length == 3)
                            {
                                chest.minLevel = int.Parse(chestdataArr[0]);
                                chest.maxLevel = int.Parse(chestdataArr[1]);
                                chest.rewardData = GetChestItem(int.Parse(chestdataArr[2]));
                                chestList.Add(chest);
                            }
                        }
                    }
                    else
                    {
                        LSLog.LogError("tbl running_hero_copy Reward error id:" + nIndex);
                    }
                }
            }
            return chestList;
        }

        /// <summary>
        /// 获取boss名字key
        /// </summary>
        public string GetBossNameKey(int copyLevel, int nIndex)
        {
            if (tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy.ContainsKey(copyLevel))
            {
                // An nIndex above the level's row count returns "" instead of throwing;
                // GetPerCondition and GetPerfectReward use the same guard.
                if (nIndex <= tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel].Count)
                {
                    var item = tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel][nIndex - 1];
                    // Returned as stored, without parsing.
                    return item.m_strBossIdList;
                }
            }

            // An empty string, not null, signals a missing level or row.
            return "";
        }

        /// <summary>
        /// 获取完美条件
        /// </summary>
        public string GetPerCondition(int copyLevel, int nIndex)
        {
            if (tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy.ContainsKey(copyLevel))
            {
                if (nIndex <= tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel].Count)
                {
                    var item = tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel][nIndex - 1];
                    return item.m_strPerfectID;
                }
            }

            return "";
        }

        /// <summary>
        /// 获取完美奖励
        /// </summary>
        public string GetPerfectReward(int copyLevel, int nIndex)
        {
            if (tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy.ContainsKey(copyLevel))
            {
                if (nIndex <= tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel].Count)
                {
                    var item = tablemgr.Instance.g_oTblRunningHeroCopy.m_hTblRunningHeroCopy[copyLevel][nIndex - 1];
                    return item.m_strPerfectReward;
                }
            }

            return "";
        }

        /// <summary>
        /// Every chest ID parsed above is resolved through here into RewardData's item list.
        /// </summary>
        private List<ItemData> GetChestItem(int ChestId)
        {
            return RewardData.GetChestItem(ChestId);
        }

        /// ////////////////////////////////--RunningHero ability begin--///////////////////////////////
        private void ParseRunningHeroAbilityTbl()
        {
            // Each table value becomes one wrapper in the dictionary's enumeration order, and that
            // order decides which entry GetRunningHeroAbilityTpl finds first for a repeated ID.
            var enumerator = tablemgr.Instance.g_oTblRunningHeroAbility.m_hTblRunningHeroAbility.GetEnumerator();
            while (enumerator.MoveNext())
            {
                RunningHeroAbilityTpl info = new RunningHeroAbilityTpl();
                var item = enumerator.Current.Value;
                info.tblRunningHeroAbility = item;

                m_runningHeroAbilityList.Add(info);
            }

            // Drops the table manager's dictionary after wrapping; the wrappers keep their own row
            // references, and a second parse would find no dictionary to read.
            tablemgr.Instance.g_oTblRunningHeroAbility.m_hTblRunningHeroAbility = null;
        }
        /// <summary>
        /// 获取跑酷技能配置
        /// </summary>
        public RunningHeroAbilityTpl GetRunningHeroAbilityTpl(int abilityID)
        {
            RunningHeroAbilityTpl info = null;

            // Linear scan that returns the first wrapper whose nAbilityID matches, or null when
            // none does; its cost grows with the list length.
            for (int i = 0; i < m_runningHeroAbilityList.Count; i++)
            {
                if (abilityID == m_runningHeroAbilityList[i].nAbilityID)
                {
                    info = m_runningHeroAbilityList[i];
                    break;
                }
            }

            return info;
        }
    }
}
