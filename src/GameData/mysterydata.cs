/*
 * Parses the mythic level tables into per-level data: monster attribute extras, week reward
 * display items, story text ids and fight score limits. It also builds per-line level reward
 * displays with treasure box rewards, and an all-clear reward display read from one misc row.
 * Initialize creates the containers and runs the three parsers. Each table-based parser returns
 * early when its table is null and releases the table after use. The public getters return the
 * stored collections, or null when a key is missing.
 */
namespace GameData
{
    using System;
    using System.Collections.Generic;
    using Tableload;

    public class MysteryData : StaticData
    {
        /// <summary>
        /// Level to attribute extra map, parsed from the MonsterAttrRatio column.
        /// </summary>
        public Dictionary<int , Dictionary<AttrID, int>> m_dicLevelExtras = new Dictionary<int, Dictionary<AttrID, int>>();

        /// <summary>
        /// Set to the number of parsed levels, so with levels 1 to N it equals N.
        /// </summary>
        public int maxCopyLevel;
        public Dictionary<EnSecretCopyRewardType, List<ItemData>> m_dicAlllCopyRewardShow;
        private Dictionary<int, List<ItemData>> m_dicWeekReward;

        public Dictionary<int, List<int>> m_dicLevelToWord;

        private Dictionary<int, MythicLevelFightScoreInfo> m_dicMythicLevelFightScoreInfo = null;

        public Dictionary<int, Dictionary<int, MythicLevelRewardTbl>> m_dicLevelReward;

        #region 外部接口

        /// <summary>
        /// 根据 传来的层数 获取附加项
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public Dictionary<AttrID, int> GetLevelExtraInfo(int level)
        {
            // Returns the stored map, or null for an unknown level.
            if (m_dicLevelExtras.TryGetValue(level, out var value))
            {
                return value;
            }
            return null;
        }

        public MythicLevelFightScoreInfo GetMythicLevelFightScoreInfo(int level)
        {
            MythicLevelFightScoreInfo value = null;
            // A missing level is logged and null is returned.
            if (!this.m_dicMythicLevelFightScoreInfo.TryGetValue(level, out value))
            {
                LSLog.LogError("not find fight score on level " + level.ToString());
            }

            return value;
        }

        /// <summary>
        /// 获取 所有的附加属性配置
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Dictionary<AttrID, int>> GetSecretAreaLevelInfo()
        {
            // Returns the live map, or null when no levels were parsed.
            if (m_dicLevelExtras != null && m_dicLevelExtras.Count > 0)
            {
                return m_dicLevelExtras;
            }

            return null;
        }

        /// <summary>
        /// 获取 每层通关展示的 奖励
        /// </summary>
        /// <returns></returns>
        public List<ItemData> GetWeekReward(int level)
        {
            List<ItemData> values = null;
            // Null when no reward display exists for the level.
            if (m_dicWeekReward.TryGetValue(level, out values))
            {
                return values;
            }

            return values;
        }

        #endregion


        /// <summary>
        /// Creates the containers before the parsers fill them. m_dicLevelExtras is created at
        /// field initialization instead and is cleared by ParseThicLevelData.
        /// </summary>
        public override bool Initialize()
        {
            this.m_dicWeekReward = new Dictionary<int, List<ItemData>>();
            this.m_dicLevelToWord = new Dictionary<int, List<int>>();
            this.m_dicAlllCopyRewardShow = new Dictionary<EnSecretCopyRewardType, List<ItemData>>();
            this.m_dicMythicLevelFightScoreInfo = new Dictionary<int, MythicLevelFightScoreInfo>();
            this.m_dicLevelReward = new Dictionary<int, Dictionary<int, MythicLevelRewardTbl>>();

            ParseThicLevelData();
            ParseThicAllCopyRewardData();
            ParseLevelRewardData();
            return true;
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        private void ParseThicLevelData()
        {
            // Returns with the containers empty when the table is absent, for example after it has
            // already been released.
            if (tablemgr.Instance.g_oTblMythicLevel == null)
                return;

            m_dicLevelExtras.Clear();
            m_dicWeekReward.Clear();
            m_dicLevelToWord.Clear();
            m_dicMythicLevelFightScoreInfo.Clear();

            Dictionary<int, StrucCTblMythicLevel> hDatas = tablemgr.Instance.g_oTblMythicLevel.m_hTblMythicLevel;

            foreach (var item in hDatas)
            {
                //玩法层数
                int nLevel = item.Value.m_nLevel;

                //万分比加成
                Dictionary<AttrID, int> m_AttrsExtra = new Dictionary<AttrID, int>();
                // Attribute extras are '|'-separated attr;value pairs, and parts without exactly
                // two fields are skipped. For example, "3;500|7;200" gives {3: 500, 7: 200}. A
                // repeated attribute id within one level throws from Add.
                string[] strLevels = item.Value.m_strMonsterAttrRatio.Split('|');
                for (int i = 0; i < strLevels.Length; ++i)
                {
                    var strLevel = strLevels[i].Split(';');
                    if (strLevel.Length == 2)
                    {
                        m_AttrsExtra.Add((AttrID)Convert.ToInt32(strLevel[0]), Convert.ToInt32(strLevel[1]));
                    }
                }

                // Levels must be unique across rows, since Add throws on a repeated level.
                m_dicLevelExtras.Add(nLevel, m_AttrsExtra);

                //剧情展示
                string str_MythicLevel_1 = item.Value.m_strWordsIndex;
                //每层通关后 可能获得的物品【需要展示】
                string stage_LevelReward = item.Value.m_strWeekRewardShow;

                //---- 每层通关后 可能获得的物品【需要展示】 ---
                List<ItemData> itemDatas = new List<ItemData>();
                // One display item per '|' part, built by RewardData.GetItemData.
                string[] levelRewards = stage_LevelReward.Split('|');
                for (int i = 0; i < levelRewards.Length; i++)
                {
                    itemDatas.Add(RewardData.GetItemData(levelRewards[i]));
                }

                m_dicWeekReward.Add(nLevel, itemDatas);


                //--- 层数剧情 ---
                List<int> textList = new List<int>();
                // Empty parts are removed by the split, so "12;;15" yields [12, 15].
                string[] splitTexts = str_MythicLevel_1.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < splitTexts.Length; j++)
                {
                    if (splitTexts[j] == null || splitTexts[j] == "")
                        continue;

                    textList.Add(int.Parse(splitTexts[j]));
                }

                m_dicLevelToWord.Add(nLevel, textList);

                // Both fight score values come straight from this level's row.
                MythicLevelFightScoreInfo value = new MythicLevelFightScoreInfo();
                value.RecommendFightScore = item.Value.m_nRecommendFightScore;
                value.LimitFightScore = item.Value.m_nFightScoreLimit;
                m_dicMythicLevelFightScoreInfo.Add(nLevel, value);
            }

            maxCopyLevel = m_dicLevelExtras.Count;
            tablemgr.Instance.g_oTblMythicLevel = null;
        }

        /// <summary>
        /// 解析通关奖励
        /// misc_common.xlsx表id5109
        /// </summary>
        private void ParseThicAllCopyRewardData()
        {
            // Reads misc row 5109; when it is missing, the all-clear display stays empty.
            StrucCTblMisc tblInfo = tablemgr.Instance.g_oTblMisc.Get(5109);

            if (tblInfo != null)
            {
                List<ItemData> itemDatas;
                string strValue = tblInfo.m_strValue.Replace("\"", "");
                // Groups are '|'-separated and indexed by position: group i is stored under
                // (EnSecretCopyRewardType)i. Each group holds itemId,count entries separated by
                // ';', and entries with fewer than two comma fields are skipped. For example,
                // "1001,2;1002,5|2001,1" gives type 0 two items and type 1 one item.
                string[] arrayTmp = strValue.Split('|');

                for (int i = 0; i < arrayTmp.Length; i++)
                {
                    itemDatas = new List<ItemData>();

                    string[] strGetItems = arrayTmp[i].Split(';');

                    for (int j = 0; j < strGetItems.Length; j++)
                    {
                        string[] strInfo = strGetItems[j].Split(',');

                        if (strInfo.Length < 2)
                        {
                            continue;
                        }

                        int nItemID = int.Parse(strInfo[0]);
                        int count = int.Parse(strInfo[1]);

                        ItemData data = new ItemData();
                        data.m_nItemID = nItemID;
                        data.count = count;
                        data.UpdateItemData(false);

                        itemDatas.Add(data);
                    }

                    m_dicAlllCopyRewardShow.Add((EnSecretCopyRewardType)i, itemDatas);
                }
            }
        }

        private void ParseLevelRewardData()
        {
            if (tablemgr.Instance.g_oTblMythicLevelReward == null)
                return;

            m_dicLevelReward.Clear();

            Dictionary<int, List<StrucCTblMythicLevelReward>> hDatas = tablemgr.Instance.g_oTblMythicLevelReward.m_hTblMythicLevelReward;

            // Each outer key groups the rows of one line, and each line becomes a level-to-reward
            // map.
            foreach (var item in hDatas)
            {
                Dictionary<int, MythicLevelRewardTbl> tblReward = new Dictionary<int, MythicLevelRewardTbl>();

                // 同一线路的数据
                List<StrucCTblMythicLevelReward> tbldataRewards = item.Value;
                for (int i = 0; i < tbldataRewards.Count; i++)
                {
                    MythicLevelRewardTbl rewardTbl = new MythicLevelRewardTbl();
                    rewardTbl.curLevel = tbldataRewards[i].m_nLevel;

                    // Display items are sorted in place with ItemListSort.
                    rewardTbl.showRewardList = RewardData.GetShowListItems_New(tbldataRewards[i].m_strRewardShow);
                    this.ItemListSort(rewardTbl.showRewardList);

                    // 关卡通关后的宝箱奖励展示 参数解析
                    string[] treasureBoxTbl = tbldataRewards[i].m_strTreasureBox.Split('|');

                    // Treasure box entries are '|'-separated key;value pairs, so "1;3|2;1" gives
                    // {1: 3, 2: 1}. Every part needs both fields, and a repeated key throws from
                    // Add.
                    for (int j = 0; j < treasureBoxTbl.Length; j++)
                    {
                        var detailTbl = treasureBoxTbl[j].Split(';');
                        rewardTbl.treasureBoxReward.Add(int.Parse(detailTbl[0]), int.Parse(detailTbl[1]));
                    }

                    // When two rows of a line share a level, the first one read is kept.
                    if (!tblReward.ContainsKey(tbldataRewards[i].m_nLevel))
                        tblReward[rewardTbl.curLevel] = rewardTbl;
                }

                // 每条子线路 记录层数的 配置
                if (!this.m_dicLevelReward.ContainsKey(item.Key))
                    this.m_dicLevelReward[item.Key] = tblReward;
            }

            tablemgr.Instance.g_oTblMythicLevelReward = null;
        }

        /// <summary>
        /// 物品排序规则
        /// </summary>
        /// <param name="data"></param>
        public void ItemListSort<T>(List<T> data) where T : ItemData
        {
            // Sorts in place using ItemData's own CompareTo.
            data.Sort((T p1, T p2) =>
            {
                return p1.CompareTo(p2);
            });
        }

        /// <summary>
        /// 通过所在的 副本 和 层数 获取该层的 奖励展示
        /// </summary>
        /// <param name="copyID"></param>
        /// <param name="level"></param>
        /// <returns></returns>
        public List<ItemData> GetMythicLevelReward(int copyID , int level)
        {
            // Returns the stored display list for that copy and level, or null if either key is
            // missing.
            if(this.m_dicLevelReward.ContainsKey(copyID))
            {
                if (this.m_dicLevelReward[copyID].ContainsKey(level))
                    return this.m_dicLevelReward[copyID][level].showRewardList;
            }

            return null;
        }


    }

    public class ExtraAttrInfo
    {
       public Dictionary<AttrID, long> dicAttr;
    }

    /// <summary>
    /// One instance per level, filled in ParseThicLevelData.
    /// </summary>
    public class MythicLevelFightScoreInfo
    {
        public int RecommendFightScore;//当前层推荐战斗力

        public int LimitFightScore;//当前层战斗力限制
    }

    /// <summary>
    /// 极限挑战 每层的奖励
    /// </summary>
    public class MythicLevelRewardTbl
    {
        public int curLevel;
        /// <summary>
        /// The collections start initialized so the parser can add to them directly.
        /// </summary>
        public List<ItemData> showRewardList = new List<ItemData>();
        public Dictionary<int, int> treasureBoxReward = new Dictionary<int, int>(); // 宝箱table
    }
}
