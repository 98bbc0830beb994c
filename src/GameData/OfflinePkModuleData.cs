/*
 * Builds the asynchronous copy settings from the AsyncCopy table at startup and exposes stat
 * scaling based on them. Initialize parses every row into an AsyncCopyInfo keyed by copy ID,
 * turning the reward strings into ItemData lists. The Add*Param helpers then read the first stored
 * entry and scale a stat by its percentage parameter. Initialize must run before any getter,
 * because the dictionary stays null until then.
 */
using System.Collections.Generic;
using System;

namespace GameData
{
    /// <summary>
    /// 异步副本信息
    /// </summary>
    public class OfflinePkModuleData : StaticData
    {
        /// <summary>
        /// 异步副本信息
        /// </summary>
        Dictionary<int, AsyncCopyInfo> m_dictAsyncCopyInfo = null;
        public override bool Initialize()
        {
            ParseAsyncData();
            return true;
        }
        public override void Finalized()
        {

        }

        /// <summary>
        /// One AsyncCopyInfo is built per table row. Dictionary.Add throws if two rows share a copy
        /// ID.
        /// </summary>
        private void ParseAsyncData()
        {
            //异步副本表配置
            m_dictAsyncCopyInfo = new Dictionary<int, AsyncCopyInfo>();
            var iterAsync = tablemgr.Instance.g_oTblAsyncCopy.m_hTblAsyncCopy.GetEnumerator();
            while (iterAsync.MoveNext())
            {
                Tableload.StrucCTblAsyncCopy asyncData = iterAsync.Current.Value;
                AsyncCopyInfo asyncCopyInfo = new AsyncCopyInfo();

                asyncCopyInfo.CopyID = asyncData.m_nCopyID;                        //异步副本序号ID
                asyncCopyInfo.PassTime = asyncData.m_nPassTime;                     //副本生存时间
                asyncCopyInfo.ClearCoolDownCostYB = asyncData.m_nResetCost;       //最短通关时间玄品数量
                asyncCopyInfo.HPParam = asyncData.m_nHPParam;                            //血量参数
                asyncCopyInfo.DefenseParam = asyncData.m_nDefenseParam;                       //防御力参数
                asyncCopyInfo.AttackParam = asyncData.m_nAttackParam;                          //攻击力参数

                // The reward string is "0" for no reward, which gives a null list. Otherwise
                // entries are "id;count" joined by '|', so "1001;2|1002;5" gives two items. Empty
                // pieces from a doubled or trailing '|' are skipped. A piece without ';' or with a
                // non-number makes parsing throw. The list is created on the first parsed item.
                if (!asyncData.m_strVictoryReward.Equals("0"))
                {
                    string[] temp = null;
                    ItemData item = null;
                    string[] ss = asyncData.m_strVictoryReward.Split('|');
                    for (int i = 0; i < ss.Length; i++)
                    {
                        if (ss[i] == "")
                            continue;
                        //道具id;数量
                        temp = ss[i].Split(';');
                        item = new ItemData();
                        item.m_nItemID = int.Parse(temp[0]);
                        item.count = int.Parse(temp[1]);
                        item.UpdateItemData(false);
                        if (asyncCopyInfo.Victory_prizeItems == null)
                            asyncCopyInfo.Victory_prizeItems = new List<ItemData>();
                        asyncCopyInfo.Victory_prizeItems.Add(item);
                    }
                }
                else
                {
                    asyncCopyInfo.Victory_prizeItems = null;//清空胜利奖励列表
                }

   
                // Uses the same format and rules as the victory reward.
                if (!asyncData.m_strDefeatReward.Equals("0"))
                {
                    string[] temp = null;
                    ItemData item = null;
                    string[] ss = asyncData.m_strDefeatReward.Split('|');
                    for (int i = 0; i < ss.Length; i++)
                    {
                        if (ss[i] == "")
                            continue;
                        //道具id;数量
                        temp = ss[i].Split(';');
                        item = new ItemData();
                        item.m_nItemID = int.Parse(temp[0]);
                        item.count = int.Parse(temp[1]);
                        item.UpdateItemData(false);
                        if (asyncCopyInfo.Defeat_prizeItems == null)
                            asyncCopyInfo.Defeat_prizeItems = new List<ItemData>();
                        asyncCopyInfo.Defeat_prizeItems.Add(item);
                    }
                }
                else
                {
                    asyncCopyInfo.Defeat_prizeItems = null;//清空失败奖励列表
                }

                m_dictAsyncCopyInfo.Add(asyncData.m_nCopyID, asyncCopyInfo);
            }
        }

        /// <summary>
        /// Returns the first entry in dictionary enumeration order, or null when the table had no
        /// rows. It takes no copy ID.
        /// </summary>
        public AsyncCopyInfo GetAsyncCopyInfo()
        {
            System.Collections.Generic.Dictionary<int, AsyncCopyInfo>.Enumerator iter = m_dictAsyncCopyInfo.GetEnumerator();
            if (iter.MoveNext())
                return iter.Current.Value;
            return null;
        }

        /// <summary>
        /// Treats HPParam as a percentage, so with 150 a value of 1000 becomes about 1500. A
        /// missing entry or a parameter of 0 or below returns the value unchanged. The factor goes
        /// through the float 0.01f, so results can differ slightly from an exact percent.
        /// </summary>
        public double AddHpParam(double value)
        {
            AsyncCopyInfo info = GetAsyncCopyInfo();
            if (info != null && info.HPParam > 0)
                value *= info.HPParam*0.01f;
            return value;
        }

        /// <summary>
        /// Works like AddHpParam, using DefenseParam.
        /// </summary>
        public double AddDefenseParam(double value)
        {
            AsyncCopyInfo info = GetAsyncCopyInfo();
            if (info != null && info.DefenseParam > 0)
                value *= info.DefenseParam*0.01f;
            return value;
        }

        /// <summary>
        /// Works like AddHpParam, using AttackParam.
        /// </summary>
        public double AddAttackParam(double value)
        {
            AsyncCopyInfo info = GetAsyncCopyInfo();
            if (info != null && info.AttackParam > 0)
                value *= info.AttackParam*0.01f;
            return value;
        }
    }
}
