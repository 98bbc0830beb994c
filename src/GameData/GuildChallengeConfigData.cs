/*
 * Loads the guild challenge table into dictConfig, one list of cells per stage id. Each cell holds
 * a row's level, pid, HP threshold, rewards, AI and drop strings, behavior id and attribute
 * values. The lookups scan a stage's list in order: whether a pid appears, which cell a damage
 * total has reached, and the cell for a given pid and level. ParseConfigureData clears the table
 * reference afterwards, so Initialize runs once, before any lookup.
 */
using System.Collections.Generic;
using GFramework;
using Tableload;

namespace GameData {
    public class GuildChallConfigData : StaticData {

        // int stageId
        // GuildChallConfigCell 从小到大的顺序
        public Dictionary<int,List<GuildChallConfigCell>> dictConfig = new Dictionary<int, List<GuildChallConfigCell>>();

        public override bool Initialize()
        {
            ParseConfigureData();
            return base.Initialize();
        }

        private void ParseConfigureData()
        {
            // Each table key is a stage id with its list of rows, and dictConfig.Add throws if a
            // stage id is already present.
            foreach (var data in tablemgr.Instance.g_oTblGuildChallengeConfig.m_hTblGuildChallengeConfig)
            {
                List<GuildChallConfigCell> list = new List<GuildChallConfigCell>();
                for (int i = 0; i < data.Value.Count; i++)
                {
                    GuildChallConfigCell cell = new GuildChallConfigCell();
                    cell.level = data.Value[i].m_nLevel;
                    cell.pid = data.Value[i].m_nPId;
                    cell.targetHp = data.Value[i].m_lTargetHp;
                    cell.rewardItem = (RewardData.GetListItems(data.Value[i].m_strReward));
                    cell.aiKind = data.Value[i].m_strAI;
                    cell.drop = data.Value[i].m_strDrop;
                        // 把属性存起来
                    cell.behaviorId = data.Value[i].m_nBehavior;

                    // Each cell starts with an empty attrs map, and the following lines copy every
                    // attribute column of the row under its AttrID.
                    cell.attrs.Add(AttrID.Attr_Gongji, data.Value[i].m_nAttack);
                    cell.attrs.Add(AttrID.Attr_Fangyu, data.Value[i].m_nDefense);
                    cell.attrs.Add(AttrID.Attr_Baoji, data.Value[i].m_nBaojiLevel);
                    cell.attrs.Add(AttrID.Attr_Renxing, data.Value[i].m_nRenxingLevel);
                    cell.attrs.Add(AttrID.Attr_Mingzhong, data.Value[i].m_nMingzhongLevel);
                    cell.attrs.Add(AttrID.Attr_Huibi, data.Value[i].m_nShanbiLevel);
                    cell.attrs.Add(AttrID.Attr_Baoji_Hurt, data.Value[i].m_nBaojiHurt);
                    cell.attrs.Add(AttrID.Attr_BaojiHurtIgnor, data.Value[i].m_nBaojiHurtIgnore);
                    cell.attrs.Add(AttrID.Attr_DefinitelyHurt, data.Value[i].m_nDefinitelyHurt);
                    cell.attrs.Add(AttrID.Attr_DefinitelyHurtIgnor, data.Value[i].m_nDefinitelyHurtIgnor);

                    cell.attrs.Add(AttrID.Attr_Baoji_Lv, data.Value[i].m_nBaojiLevelRate);
                    cell.attrs.Add(AttrID.Attr_Renxing_Lv, data.Value[i].m_nRenxingLevelRate);
                    cell.attrs.Add(AttrID.Attr_Mingzhong_Lv, data.Value[i].m_nMingzhongLevelRate);
                    cell.attrs.Add(AttrID.Attr_Huibi_Lv, data.Value[i].m_nShanbiLevelRate);
                    cell.attrs.Add(AttrID.Attr_Baoji_Hurt_Lv, data.Value[i].m_nBaojiHurtRate);
                    cell.attrs.Add(AttrID.Attr_BaojiHurtIgnor_Lv, data.Value[i].m_nBaojiHurtIgnoreRate);

                    cell.attrs.Add(AttrID.Attr_Metal_Attack, data.Value[i].m_nJinHurt);
                    cell.attrs.Add(AttrID.Attr_Wood_Attack, data.Value[i].m_nMuHurt);
                    cell.attrs.Add(AttrID.Attr_Water_Attack, data.Value[i].m_nShuiHurt);
                    cell.attrs.Add(AttrID.Attr_Fire_Attack, data.Value[i].m_nHuoHurt);
                    cell.attrs.Add(AttrID.Attr_Earth_Attack, data.Value[i].m_nTuHurt);
                    cell.attrs.Add(AttrID.Attr_AllFive_Attack, data.Value[i].m_nQuanHurt);

                    cell.attrs.Add(AttrID.Attr_Metal_Defense, data.Value[i].m_nJinDefense);
                    cell.attrs.Add(AttrID.Attr_Wood_Defense, data.Value[i].m_nMuDefense);
                    cell.attrs.Add(AttrID.Attr_Water_Defense, data.Value[i].m_nShuiDefense);
                    cell.attrs.Add(AttrID.Attr_Fire_Defense, data.Value[i].m_nHuoDefense);
                    cell.attrs.Add(AttrID.Attr_Earth_Defense, data.Value[i].m_nTuDefense);
                    cell.attrs.Add(AttrID.Attr_AllFive_Defense, data.Value[i].m_nQuanDefense);

                    cell.attrs.Add(AttrID.Attr_Metal_DamageLv, data.Value[i].m_nJinHurtRate);
                    cell.attrs.Add(AttrID.Attr_Wood_DamageLv, data.Value[i].m_nMuHurtRate);
                    cell.attrs.Add(AttrID.Attr_Water_DamageLv, data.Value[i].m_nShuiHurtRate);
                    cell.attrs.Add(AttrID.Attr_Fire_DamageLv, data.Value[i].m_nHuoHurtRate);
                    cell.attrs.Add(AttrID.Attr_Earth_DamageLv, data.Value[i].m_nTuHurtRate);
                    cell.attrs.Add(AttrID.Attr_AllFive_DamageLv, data.Value[i].m_nQuanHurtRate);
                                   
                    cell.attrs.Add(AttrID.Attr_Metal_DamageIgnoreLv, data.Value[i].m_nJinDefenseRate);
                    cell.attrs.Add(AttrID.Attr_Wood_DamageIgnoreLv, data.Value[i].m_nMuDefenseRate);
                    cell.attrs.Add(AttrID.Attr_Water_DamageIgnoreLv, data.Value[i].m_nShuiDefenseRate);
                    cell.attrs.Add(AttrID.Attr_Fire_DamageIgnoreLv, data.Value[i].m_nHuoDefenseRate);
                    cell.attrs.Add(AttrID.Attr_Earth_DamageIgnoreLv, data.Value[i].m_nTuDefenseRate);
                    cell.attrs.Add(AttrID.Attr_AllFive_DamageIgnoreLv, data.Value[i].m_nQuanDefenseRate);

                    list.Add(cell);
                }
                dictConfig.Add(data.Key, list);
            }
            tablemgr.Instance.g_oTblGuildChallengeConfig = null;
        }

        /// <summary>
        /// Scans the stage's cells one by one and returns false when the stage is unknown or no
        /// cell has the pid.
        /// </summary>
        public bool CheckIsGuildChallBoss(int stageId, int pid )
        {
            if (dictConfig.ContainsKey(stageId)) {
                List<GuildChallConfigCell> list = dictConfig[stageId];
                for (int i = 0; i < list.Count; i++) {
                    if (pid == list[i].pid) {
                        return true;
                    }
                }
            }
            return false;
        }

        // 以当前造成的伤害，获取下一个配置表数据
        public GuildChallConfigCell CheckHasGuildChallConfig(int stageId, int pid ,long curHurt , out bool isMax)
        {
            // Walks the pid's cells in list order, which must ascend by targetHp. Each cell whose
            // targetHp is at most curHurt becomes the result, and the first cell above curHurt
            // ends the walk with isMax false. With thresholds 100, 500 and 1000: curHurt 600
            // returns the 500 cell with isMax false, curHurt 50 returns null, and curHurt 1200
            // returns the 1000 cell with isMax true.
            GuildChallConfigCell result = null;
            isMax = false;
            if (dictConfig.ContainsKey(stageId))
            {
                List<GuildChallConfigCell> list = dictConfig[stageId];
                for (int i = 0; i < list.Count; i++)
                {
                    if (pid == list[i].pid)
                    {
                        if (curHurt < list[i].targetHp)
                        {
                            isMax = false;
                            return result;
                        }
                        else {
                            result = list[i];
                            // isMax stays true only if no later cell of this pid remains
                            // beyond the current damage.
                            isMax = true;
                        }
                    }
                }
            }
            return result;
        }

        public GuildChallConfigCell GetCell(int stageId, int pid, int level) {
            // The scan does not stop at a match, so the last cell matching both pid and level is
            // returned, or null if none matches.
            GuildChallConfigCell result = null;
            if (dictConfig.ContainsKey(stageId)) {
                List<GuildChallConfigCell> list = dictConfig[stageId];
                for (int i = 0; i < list.Count; i++)
                {
                    if (pid == list[i].pid && level == list[i].level)
                    {
                        result = list[i];
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// One reward tier for a pid on a stage. targetHp is the threshold that
    /// CheckHasGuildChallConfig compares with curHurt.
    /// </summary>
    public class GuildChallConfigCell
    {
        public int pid;
        public int level;
        public long targetHp;
        public List<ItemData> rewardItem;
        public string aiKind;
        public string drop;
        public int behaviorId;

        public Dictionary<AttrID, int> attrs = new Dictionary<AttrID, int>();

    }
}
