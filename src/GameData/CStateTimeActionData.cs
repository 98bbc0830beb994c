/*
 * Parses pipe-separated config strings into 1-based dictionaries of conditions, logical operators,
 * per-group skill steps and cycle times, and keeps runtime counters beside them. Each Set method
 * replaces its dictionary outright, so calling one again discards earlier entries. CleanTimeAction
 * zeroes only the counters, OnUpdateFrame advances the time counter, and Overwrite copies both the
 * tables and the counters from another instance.
 */
using System;
using System.Collections.Generic;
using GFramework;

namespace GameData
{
    public class CStateTimeActionData : ISnapshotData
    {
        //注意:这里所有的字典都是从1开始的  

        //数值0:世界时间    数值1:HP  数值2:怒气
        public Dictionary<int, SStateCondition> stateCondition1;

        //与或非
        //0:且  1:或  2:非
        public Dictionary<int, int> logicalOperation;

        //数值0:世界时间    数值1:HP  数值2:怒气
        public Dictionary<int, SStateCondition> stateCondition2;

        /// <summary>
        /// The outer key is the 1-based position of a '|'-separated group and the inner key the
        /// 1-based position of a ';'-separated step within it; each step holds a skill ID and a cd.
        /// </summary>
        public Dictionary<int, Dictionary<int, SStateTimeAction>> stateTimeAction;

        /// <summary>
        /// Keyed 1-based by the position of each '|'-separated integer in the config string.
        /// </summary>
        public Dictionary<int, int> stateActionCycleTime;

        // 当前时间
        public int m_fCurrTime = 0;

        // 是否在技能的cd时间里面
        public bool m_bInActionCycleTime = false;

        //当前index 从1开始
        public int m_curIndex = 0;
        //当前技能
        public int m_curActionIndex = 0;

        public int m_newActionIndex = 0;

        //上一个技能的使用时间
        public int m_lastActionTime = 0;
        //上一个cd的结束时间
        public int m_lastCycleEndTime = 0;
        //当前技能的cd
        public int m_curActionCD = 0;

        /// <summary>
        /// Resets only the runtime counters to zero or false; the parsed dictionaries are kept, so
        /// the configuration survives a reset.
        /// </summary>
        public void CleanTimeAction()
        {
            m_fCurrTime = 0;
            m_bInActionCycleTime = false;
            m_curIndex = 0;
            m_curActionIndex = 0;
            m_newActionIndex = 0;
            m_lastActionTime = 0;
            m_lastCycleEndTime = 0;
            m_curActionCD = 0;
        }

        /// <summary>
        /// 设置第一个进入隐身的条件
        /// </summary>
        /// <param name="str"></param>
        public void SetStateCondition1(string str)
        {
            stateCondition1 = new Dictionary<int, SStateCondition>();

            // Quotes are stripped before splitting, so "0;30|1;50" yields key 1 with type 0, value
            // 30 and key 2 with type 1, value 50.
            string newStr = str.Replace("\"", "");

            string[] strs = newStr.Split('|');

            if (strs != null)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    SStateCondition condition = new SStateCondition();

                    //默认值为世界时间状态
                    condition.type = 0;
                    condition.value = 0;

                    string[] conditionParts = strs[i].Split(';');

                    if (conditionParts != null)
                    {
                        // A part with fewer than two ';' fields, such as the empty part after a
                        // trailing '|', keeps type 0 and value 0; extra fields are ignored, and a
                        // non-numeric field makes int.Parse throw.
                        if (conditionParts.Length >= 2)
                        {
                            condition.type = int.Parse(conditionParts[0]);
                            condition.value = int.Parse(conditionParts[1]);
                        }
                    }

                    stateCondition1.Add(i+1, condition);
                }
            }
        }

        /// <summary>
        /// 设置与或非
        /// </summary>
        /// <param name="str"></param>
        public void SetLogicalOperation(string str)
        {
            logicalOperation = new Dictionary<int, int>();

            string newStr = str.Replace("\"", "");

            string[] strs = newStr.Split('|');

            if (strs != null)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    // Every '|' part must be an integer: "0|1" gives {1:0, 2:1}, but an empty part
                    // such as in "0|" makes int.Parse throw, leaving the entries added so far in
                    // the new dictionary.
                    logicalOperation.Add(i+1, int.Parse(strs[i]));
                }
            }
        }

        /// <summary>
        /// 设置解除位移的条件
        /// </summary>
        /// <param name="str"></param>
        public void SetStateCondition2(string str)
        {
            stateCondition2 = new Dictionary<int, SStateCondition>();

            string newStr = str.Replace("\"", "");

            string[] strs = newStr.Split('|');

            if (strs != null)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    SStateCondition condition = new SStateCondition();

                    //默认值为世界时间状态
                    condition.type = 0;
                    condition.value = 0;

                    // Parsed exactly as in SetStateCondition1, so the same defaults for short
                    // parts and the same exceptions apply.
                    string[] conditionParts = strs[i].Split(';');

                    if (conditionParts != null)
                    {
                        if (conditionParts.Length >= 2)
                        {
                            condition.type = int.Parse(conditionParts[0]);
                            condition.value = int.Parse(conditionParts[1]);
                        }
                    }

                    stateCondition2.Add(i + 1, condition);
                }
            }
        }

        /// <summary>
        /// 设置技能的使用状况
        /// </summary>
        /// <param name="str"></param>
        public void SetStateTimeAction(string str)
        {
            stateTimeAction = new Dictionary<int, Dictionary<int, SStateTimeAction>>();

            string newStr = str.Replace("\"", "");

            // Groups split on '|', steps on ';' and fields on ',': "1001,5;1002,3|2001,10" gives
            // group 1 with steps (1001, 5) and (1002, 3), and group 2 with step (2001, 10).
            string[] strs = newStr.Split('|');

            if (strs != null)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    Dictionary<int, SStateTimeAction> stateTimeActionDic = new Dictionary<int, SStateTimeAction>();
                    string[] steps = strs[i].Split(';');
                    if (steps != null)
                    {
                        for (int j = 0; j < steps.Length; j++)
                        {
                        SStateTimeAction action = new SStateTimeAction();
                        action.cd = 0;
                        action.skillId = 0;

                        string[] stepParts = steps[j].Split(',');
                            if (stepParts != null)
                            {
								// The first ',' field is the skill ID and the second the cd; a
								// step with fewer than two fields keeps 0 for both.
								if (stepParts.Length >= 2)
								{
                                action.skillId = int.Parse(stepParts[0]);
                                action.cd = int.Parse(stepParts[1]);
							}
						}
                        stateTimeActionDic.Add(j+1, action);
                        }
                    }
                    stateTimeAction.Add(i + 1, stateTimeActionDic);
                }
            }
        }

        public void SetStateActionCycleTime(string str)
        {
            stateActionCycleTime = new Dictionary<int, int>();

            string newStr = str.Replace("\"", "");

            string[] strs = newStr.Split('|');

            if (strs != null)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    // A non-numeric or empty part makes int.Parse throw after earlier entries are
                    // already in the new dictionary, since the field was assigned before the loop.
                    stateActionCycleTime.Add(i + 1, int.Parse(strs[i]));
                }
            }
        }

        public virtual void Overwrite(CStateTimeActionData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            // For each dictionary, a null source nulls the target; otherwise the target is created
            // when null and then filled in place through the Overwrite extension.
            if (other.stateCondition1 == null)
            {
                this.stateCondition1 = null;
            }
            else
            {
                if (this.stateCondition1 == null) this.stateCondition1 = new Dictionary<int, SStateCondition>();
                this.stateCondition1.Overwrite(other.stateCondition1);
            }
            if (other.logicalOperation == null)
            {
                this.logicalOperation = null;
            }
            else
            {
                if (this.logicalOperation == null) this.logicalOperation = new Dictionary<int, int>();
                this.logicalOperation.Overwrite(other.logicalOperation);
            }
            if (other.stateCondition2 == null)
            {
                this.stateCondition2 = null;
            }
            else
            {
                if (this.stateCondition2 == null) this.stateCondition2 = new Dictionary<int, SStateCondition>();
                this.stateCondition2.Overwrite(other.stateCondition2);
            }
            if (other.stateTimeAction == null)
            {
                this.stateTimeAction = null;
            }
            else
            {
                if (this.stateTimeAction == null) this.stateTimeAction = new Dictionary<int, Dictionary<int, SStateTimeAction>>();
                this.stateTimeAction.Overwrite(other.stateTimeAction);
            }
            if (other.stateActionCycleTime == null)
            {
                this.stateActionCycleTime = null;
            }
            else
            {
                if (this.stateActionCycleTime == null) this.stateActionCycleTime = new Dictionary<int, int>();
                this.stateActionCycleTime.Overwrite(other.stateActionCycleTime);
            }
            // The runtime counters are copied as plain values after the tables.
            this.m_fCurrTime = other.m_fCurrTime;
            this.m_bInActionCycleTime = other.m_bInActionCycleTime;
            this.m_curIndex = other.m_curIndex;
            this.m_curActionIndex = other.m_curActionIndex;
            this.m_newActionIndex = other.m_newActionIndex;

            this.m_lastActionTime = other.m_lastActionTime;
            this.m_lastCycleEndTime = other.m_lastCycleEndTime;
            this.m_curActionCD = other.m_curActionCD;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// Adds one per call, so after CleanTimeAction followed by 30 calls the counter reads 30.
        /// </summary>
        public void OnUpdateFrame()
        {
            m_fCurrTime++;
        }
    }
}
