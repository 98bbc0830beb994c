/*
 * Loads tower floor configs and per-floor monster and boss attribute tables when Initialize runs,
 * then tracks player progress. RefreshTowerStorey sets the finished and current floors.
 * RefreshTowerFinalReward records which reward floors were claimed. RefreshFinalRewardState
 * combines both into a receive state per reward floor and a list of TowerRewardsUnit, so both
 * refreshes should come first. The lookup and helper methods read these fields or classify a
 * floor's monster ID strings through entity templates.
 */
using System;
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    public class TowerData : StaticData
    {
        /// <summary>
        /// Floor configs keyed by tower_id. Every other floor lookup goes through this map.
        /// </summary>
        private Dictionary<int, TowerStoreyUnitData> towerDataDict = new Dictionary<int, TowerStoreyUnitData>();
        /// <summary>
        /// IDs of floors whose finalRewardList is non-null, sorted ascending once parsing ends. The
        /// next-reward and claimable-reward scans depend on that order.
        /// </summary>
        private List<int> towerRewardStoreyIds = new List<int>();
        /// <summary>
        /// Filled only by RefreshFinalRewardState, and holds one entry per reward floor.
        /// </summary>
        private List<TowerRewardsUnit> m_towerUnitsList = new List<TowerRewardsUnit>();
        /// <summary>
        /// -1 until RefreshTowerStorey runs; IsAllStoreyVictory treats values above the top floor as all floors cleared.
        /// </summary>
        public int currentStorey = -1;
        /// <summary>
        /// Claimed reward floor IDs, replaced wholesale by RefreshTowerFinalReward.
        /// </summary>
        public List<int> hasReceivedRewardIds = new List<int>();
        /// <summary>
        /// Per-floor attribute values for ordinary monsters, keyed by tower_id. The boss table
        /// below uses the same layout.
        /// </summary>
        public Dictionary<int, Dictionary<AttrID, int>> towerMonsterAttrDict = new Dictionary<int, Dictionary<AttrID, int>>();
        public Dictionary<int, Dictionary<AttrID, int>> towerBossAttrDict = new Dictionary<int, Dictionary<AttrID, int>>();
        
        /// <summary>
        /// Clamped to maxStoreyNum by RefreshTowerStorey.
        /// </summary>
        public int finishedStorey;
        /// <summary>
        /// Highest tower_id in the table, found with Math.Max, so it stays 0 when the table is
        /// empty.
        /// </summary>
        public int maxStoreyNum;

        public override bool Initialize()
        {
            // The base result is ignored, and this method always returns true.
            base.Initialize();
            ParseTowerData();
            ParseTowerLevelAttrData();
            return true;
        }

        #region 解析自建服式数据

        private void ParseTowerData()
        {
            towerDataDict.Clear();
            towerRewardStoreyIds.Clear();
            var data = tablemgr.Instance.g_oTblTower.m_hTblTower;
            foreach (var pair in data)
            {
                var towerData = pair.Value;
                var unit = new TowerStoreyUnitData();
                unit.id = towerData.m_ntower_id;
                // Stored as a string, so copy IDs are compared as text from here on.
                unit.copyId = towerData.m_ncopy_id.ToString();
                unit.minPower = towerData.m_nmin_power;
                unit.recommendPower = towerData.m_npower;
                unit.normalRewardList = RewardData.GetListItems(towerData.m_strreward);
                unit.finalRewardList = RewardData.GetListItems(towerData.m_strfinal_reward);
                // String.Split never returns an empty array, so an empty column still yields one
                // empty string in the list. The same holds for the two '|' splits below.
                string [] wordArray = towerData.m_strwords.Split(';');
                unit.m_words = new List<string>(wordArray);
                unit.bossIcon = new List<string>();
                string [] bossIconArray = towerData.m_strboss_show.Split('|');
                unit.bossIcon.AddRange(bossIconArray);
                
                unit.methodIntroduceKeys = new List<string>();
                string [] keyArray = towerData.m_strintro.Split('|');
                unit.methodIntroduceKeys.AddRange(keyArray);

                towerDataDict.Add(unit.id, unit);
                maxStoreyNum = Math.Max(unit.id, maxStoreyNum);
                // Only floors with a non-null final reward list become reward floors.
                if (unit.finalRewardList != null)
                {
                    towerRewardStoreyIds.Add(unit.id);
                }
            }

            towerRewardStoreyIds.Sort();
        }
        

        /// <summary>
        /// Builds one attribute dictionary per difficulty row for monsters and one for bosses. A
        /// single column fans out to a group of attributes: TwoLevel feeds 8, TwoLevelLv feeds 6,
        /// and each five-element column feeds 5. For example, m_nmonster_TwoLevel = 50 sets all
        /// eight of Baoji through DefinitelyHurtIgnor to 50. A repeated tower_id makes Add throw.
        /// </summary>
        private void ParseTowerLevelAttrData()
        {
            towerMonsterAttrDict.Clear();
            towerBossAttrDict.Clear();
            var data = tablemgr.Instance.g_oTblTowerDifficult.m_hTblTowerDifficult;
            foreach (var pair in data)
            {
                var tb1 = new Dictionary<AttrID, int>();
                tb1.Add(AttrID.Attr_Gongji, pair.Value.m_nmonster_Attack);
                tb1.Add(AttrID.Attr_Fangyu, pair.Value.m_nmonster_Defense);
                tb1.Add(AttrID.Attr_Life , pair.Value.m_nmonster_life);
                int val = pair.Value.m_nmonster_TwoLevel;
                tb1.Add(AttrID.Attr_Baoji , val);
                tb1.Add(AttrID.Attr_Renxing, val);
                tb1.Add(AttrID.Attr_Mingzhong, val);
                tb1.Add(AttrID.Attr_Huibi, val);
                tb1.Add(AttrID.Attr_Baoji_Hurt, val);
                tb1.Add(AttrID.Attr_BaojiHurtIgnor, val);
                tb1.Add(AttrID.Attr_DefinitelyHurt, val);
                tb1.Add(AttrID.Attr_DefinitelyHurtIgnor, val);

                val = pair.Value.m_nmonster_TwoLevelLv;

                tb1.Add(AttrID.Attr_Baoji_Lv, val);
                tb1.Add(AttrID.Attr_Renxing_Lv, val);
                tb1.Add(AttrID.Attr_Mingzhong_Lv, val);
                tb1.Add(AttrID.Attr_Huibi_Lv, val);
                tb1.Add(AttrID.Attr_Baoji_Hurt_Lv, val);
                tb1.Add(AttrID.Attr_BaojiHurtIgnor_Lv, val);
                
                val = pair.Value.m_nmonster_FiveAttack;
                tb1.Add(AttrID.Attr_Metal_Attack, val);
                tb1.Add(AttrID.Attr_Wood_Attack, val);
                tb1.Add(AttrID.Attr_Water_Attack, val);
                tb1.Add(AttrID.Attr_Fire_Attack, val);
                tb1.Add(AttrID.Attr_Earth_Attack, val);
                
                val = pair.Value.m_nmonster_FiveDefense;
                tb1.Add(AttrID.Attr_Metal_Defense, val);
                tb1.Add(AttrID.Attr_Wood_Defense, val);
                tb1.Add(AttrID.Attr_Water_Defense, val);
                tb1.Add(AttrID.Attr_Fire_Defense, val);
                tb1.Add(AttrID.Attr_Earth_Defense, val);
                
                val = pair.Value.m_nmonster_FiveDamageLv;
                tb1.Add(AttrID.Attr_Metal_DamageLv, val);
                tb1.Add(AttrID.Attr_Wood_DamageLv, val);
                tb1.Add(AttrID.Attr_Water_DamageLv, val);
                tb1.Add(AttrID.Attr_Fire_DamageLv, val);
                tb1.Add(AttrID.Attr_Earth_DamageLv, val);
                
                val = pair.Value.m_nmonster_FiveIgnoreLv;
                tb1.Add(AttrID.Attr_Metal_DamageIgnoreLv, val);
                tb1.Add(AttrID.Attr_Wood_DamageIgnoreLv, val);
                tb1.Add(AttrID.Attr_Water_DamageIgnoreLv, val);
                tb1.Add(AttrID.Attr_Fire_DamageIgnoreLv, val);
                tb1.Add(AttrID.Attr_Earth_DamageIgnoreLv, val);
               

                towerMonsterAttrDict.Add(pair.Value.m_ntower_id, tb1);

                var tb2 = new Dictionary<AttrID, int>();
                tb2.Add(AttrID.Attr_Gongji, pair.Value.m_nboss_Attack);
                tb2.Add(AttrID.Attr_Fangyu, pair.Value.m_nboss_Defense);
                tb2.Add(AttrID.Attr_Life, pair.Value.m_nboss_life);
                val = pair.Value.m_nboss_TwoLevel;
                tb2.Add(AttrID.Attr_Baoji, val);
                tb2.Add(AttrID.Attr_Renxing, val);
                tb2.Add(AttrID.Attr_Mingzhong, val);
                tb2.Add(AttrID.Attr_Huibi, val);
                tb2.Add(AttrID.Attr_Baoji_Hurt, val);
                tb2.Add(AttrID.Attr_BaojiHurtIgnor, val);
                tb2.Add(AttrID.Attr_DefinitelyHurt, val);
                tb2.Add(AttrID.Attr_DefinitelyHurtIgnor, val);
                
                val = pair.Value.m_nboss_TwoLevelLv;

                tb2.Add(AttrID.Attr_Baoji_Lv, val);
                tb2.Add(AttrID.Attr_Renxing_Lv, val);
                tb2.Add(AttrID.Attr_Mingzhong_Lv, val);
                tb2.Add(AttrID.Attr_Huibi_Lv, val);
                tb2.Add(AttrID.Attr_Baoji_Hurt_Lv, val);
                tb2.Add(AttrID.Attr_BaojiHurtIgnor_Lv, val);
                
                val = pair.Value.m_nboss_FiveAttack;
                tb2.Add(AttrID.Attr_Metal_Attack, val);
                tb2.Add(AttrID.Attr_Wood_Attack, val);
                tb2.Add(AttrID.Attr_Water_Attack, val);
                tb2.Add(AttrID.Attr_Fire_Attack, val);
                tb2.Add(AttrID.Attr_Earth_Attack, val);
                
                val = pair.Value.m_nboss_FiveDefense;
                tb2.Add(AttrID.Attr_Metal_Defense, val);
                tb2.Add(AttrID.Attr_Wood_Defense, val);
                tb2.Add(AttrID.Attr_Water_Defense, val);
                tb2.Add(AttrID.Attr_Fire_Defense, val);
                tb2.Add(AttrID.Attr_Earth_Defense, val);
                
                val = pair.Value.m_nboss_FiveDamageLv;
                tb2.Add(AttrID.Attr_Metal_DamageLv, val);
                tb2.Add(AttrID.Attr_Wood_DamageLv, val);
                tb2.Add(AttrID.Attr_Water_DamageLv, val);
                tb2.Add(AttrID.Attr_Fire_DamageLv, val);
                tb2.Add(AttrID.Attr_Earth_DamageLv, val);
                
                val = pair.Value.m_nboss_FiveIgnoreLv;
                tb2.Add(AttrID.Attr_Metal_DamageIgnoreLv, val);
                tb2.Add(AttrID.Attr_Wood_DamageIgnoreLv, val);
                tb2.Add(AttrID.Attr_Water_DamageIgnoreLv, val);
                tb2.Add(AttrID.Attr_Fire_DamageIgnoreLv, val);
                tb2.Add(AttrID.Attr_Earth_DamageIgnoreLv, val);

                
                towerBossAttrDict.Add(pair.Value.m_ntower_id, tb2);
            }
            // The source table is dropped once copied. A second run would then iterate null and
            // throw, so this parse works once per table load.
            tablemgr.Instance.g_oTblTowerDifficult.m_hTblTowerDifficult = null;
        }

        public Dictionary<AttrID, int> GetLevelAttrDict(int id, bool isboss)
        {
            // && binds tighter than ||, so this tests only the dictionary picked by isboss. The
            // result is the live dictionary, not a copy.
            if (isboss && !towerBossAttrDict.ContainsKey(id) || !isboss && !towerMonsterAttrDict.ContainsKey(id))
            {
                return null;    
            }
            return isboss ? towerBossAttrDict[id] : towerMonsterAttrDict[id];
        }

        #endregion

        /// <summary>
        /// For example, with maxStoreyNum 50, finishing floor 20 gives current 21. Finishing 50 or
        /// reporting 60 gives finished 50 and current 51.
        /// </summary>
        public void RefreshTowerStorey(int finishFloor)
        {
            finishedStorey = finishFloor;
            if (finishedStorey >= maxStoreyNum)
            {
                finishedStorey = maxStoreyNum;
                currentStorey = maxStoreyNum + 1; //让所有关卡都为已完成。
            }
            else
            {
                currentStorey = finishedStorey + 1;
            }
        }


        public void RefreshTowerFinalReward(List<int> list)
        {
            hasReceivedRewardIds.Clear();
            // Copies the elements, so later changes to the caller's list do not affect this one.
            hasReceivedRewardIds.AddRange(list);
        }

        /// <summary>
        /// Claimed floors become Received; unclaimed floors at or below finishedStorey become
        /// CanReceive; the rest become CanNotReceive. For example, with finished 20, reward floors
        /// [10,20,30] and claimed [10], the states are Received, CanReceive and CanNotReceive. The
        /// state is also written onto the shared TowerStoreyUnitData.
        /// </summary>
        public void RefreshFinalRewardState()
        {
            if (m_towerUnitsList == null)
                m_towerUnitsList = new List<TowerRewardsUnit>();
            
            m_towerUnitsList.Clear();

            foreach (var id in towerRewardStoreyIds)
            {
                // The indexer cannot miss, because every reward floor ID was added from this map
                // during parsing.
                var unitData = towerDataDict[id];
                if (hasReceivedRewardIds.Contains(id))
                {
                    unitData.receiveState = ReceiveState.Received;
                }
                else if (finishedStorey >= id) //已完成且未领取
                {
                    unitData.receiveState = ReceiveState.CanReceive;
                }
                else
                {
                    unitData.receiveState = ReceiveState.CanNotReceive;
                }

                var uni = new TowerRewardsUnit();
                uni._id = unitData.id;
                uni._copyid = unitData.copyId;
                uni._rewards = unitData.finalRewardList;
                uni._receiveState = unitData.receiveState;
                m_towerUnitsList.Add(uni);
            }
        }

        /// <summary>
        /// Returns the first reward floor at or above currentStorey. With current 21 and reward
        /// floors [10,20,30], the result is 30. Once all floors are cleared, current 51 matches
        /// nothing and the result is 0. Before any refresh, current -1 returns the lowest reward
        /// floor.
        /// </summary>
        public int GetNextPhaseRewards()
        {
            if (m_towerUnitsList == null)
                return 0;
            
            for (int i = 0; i < towerRewardStoreyIds.Count; i++)
            {
                if (towerRewardStoreyIds[i] >= currentStorey) //当前奖励阶段
                    return towerRewardStoreyIds[i];
            }
            return 0;
        }

        public bool IsAllStoreyVictory()
        {
            // True once the top floor is cleared and current is max+1; false before any refresh.
            return currentStorey > maxStoreyNum;
        }

        public List<int> GetTowerRewardStoreyIds()
        {
            return towerRewardStoreyIds;
        }

        public List<TowerRewardsUnit> GetTowerProcessedData()
        {
            return m_towerUnitsList;
        }

        public Dictionary<int, TowerStoreyUnitData> GetAllTower()
        {
            return towerDataDict;
        }

        /// <summary>
        /// Unknown IDs log an error and return null, so callers must handle null.
        /// </summary>
        public TowerStoreyUnitData GetStoreyUnitDataByStoreyID(int id)
        {
            TowerStoreyUnitData unitData = null;
            towerDataDict.TryGetValue(id, out unitData);
            if (unitData == null)
            {
                LSLog.LogError("Can Not Find Tower Storey  ID: " + id);
            }

            return unitData;
        }

        public bool HasFinalRewardByStoreyID(int id)
        {
            return towerRewardStoreyIds.Contains(id);
        }

        /// <summary> 是否有可领取的最终大奖 </summary>
        /// <returns> 返回关卡ID </returns>
        public int GetCanReceiveFinalRewardId()
        {
            // Returns the lowest reward floor in the CanReceive state, or -1 when none is. It
            // reads the states set by RefreshFinalRewardState.
            int id = -1;
            foreach (var uid in towerRewardStoreyIds)
            {
                if (towerDataDict[uid].receiveState == ReceiveState.CanReceive)
                {
                    id = uid;
                    break;
                }
            }

            return id;
        }

        /// <summary>
        /// 获取下一个要打的关卡的数据。
        /// </summary>
        /// <returns></returns>
        public TowerStoreyUnitData GetCurrentStoreyData()
        {
            //如果全通了
            if (IsAllStoreyVictory())
            {
                return null;
            }

            // Before any refresh currentStorey is -1, which is not in the map, so this logs
            // an error and returns null.
            return GetStoreyUnitDataByStoreyID(currentStorey);
        }

        /// <summary>
        /// Parses each string as a monster ID and remembers the last ID seen for NPC types 2, 5 and
        /// 3. The result prefers type 3, then 5, then 2, and is 0 if none is found. For example,
        /// ["101","x","205"], where 101 is type 2 and 205 is type 3, returns 205. Non-numeric
        /// strings and IDs with no template are skipped.
        /// </summary>
        public int GetTowerLevelBuddyID(List<string> list)
        {
            //副本人物1，副本人物2，副本人物3；（一阶段ID， 二阶段ID，BossID）
            int type2BuddyID = 0;
            int type3BuddyID = 0;
            int type4BuddyID = 0;
            int id = 0;

            //-------------For Loop Start--------------//
            for (int i = 0; i < list.Count; i++)
            {
                if (!int.TryParse(list[i], out id))
                {
                    continue;
                }
                var heroTpl = DataLayer.Instance.entityTempData.GetMonsterBuddyData(id);
                if (heroTpl == null)
                {
                    continue;
                }

                switch (heroTpl.nNPCtype)
                {
                    case 3: //Boss
                        type4BuddyID = id;
                        break;
                    case 5: //二阶段
                        type3BuddyID = id;
                        break;
                    case 2: //主
                        type2BuddyID = id;
                        break;
                    default:
                        break;
                }
            }
            //-------------For Loop End-----------// 

            if (type4BuddyID != 0)
            {
                return type4BuddyID;
            }
            else if (type3BuddyID != 0)
            {
                return type3BuddyID;
            }
            else if (type2BuddyID != 0)
            {
                return type2BuddyID;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Collects distinct NPC types in first-seen order. Unlike GetTowerLevelBuddyID, it stops
        /// and returns what it has at the first ID with no template. A null list yields an empty
        /// list.
        /// </summary>
        public List<EntityType> GetTowerLevelType(List<string> list)
        {
            var typeList = new List<EntityType>();
            if (list == null)
            {
                return typeList;
            }

            int id = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (!int.TryParse(list[i], out id))
                {
                    continue;
                }
                var heroTpl = DataLayer.Instance.entityTempData.GetMonsterBuddyData(id);
                if (heroTpl == null)
                {
                    return typeList;
                }

                if (!typeList.Contains((EntityType) heroTpl.nNPCtype))
                {
                    typeList.Add((EntityType) heroTpl.nNPCtype);
                }
            }
            return typeList;
        }

        /// <summary>
        /// 获取当前修炼场关卡
        /// </summary>
        /// <param name="list"></param>
        public List<int> GetCurrentTowerLevelMonsters(List<string> list)
        {
            // Keeps every numeric entry in order, duplicates included. Non-numeric entries are
            // dropped.
            List<int> monsters = new List<int>();
            var monsterId = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (int.TryParse(list[i], out monsterId))
                    monsters.Add(monsterId);
            }

            return monsters;
        }
    }
    
    /// <summary>
    /// A per-reward-floor copy built by RefreshFinalRewardState. _rewards points to the same list
    /// object as the floor's finalRewardList.
    /// </summary>
    public class TowerRewardsUnit
    {
        public int _id;
        public string _copyid;
        public List<ItemData> _rewards;
        public ReceiveState _receiveState = ReceiveState.CanNotReceive;
    }
    
    /// <summary>
    /// One parsed tower floor. receiveState changes only when RefreshFinalRewardState runs.
    /// </summary>
    public class TowerStoreyUnitData
    {
        public int id;
        public string copyId;
        public int minPower;
        public int recommendPower;
        public List<ItemData> normalRewardList;
        public List<ItemData> finalRewardList;
        public List<string> bossIcon;
        public List<string> methodIntroduceKeys;
        public List<string> m_words;
        public ReceiveState receiveState = ReceiveState.CanNotReceive;
    }
}
