/*
 * Builds AI behavior sets from the loaded behavior table. For each template ID it turns every row
 * into a BTBehaviorData keyed by behavior name, parsing packed text columns into skill lists,
 * combo chains, timeline skills, a lay-times skill and condition events. Initialize must run after
 * the table manager holds the table, and GetBehaviorSet returns only what Initialize stored.
 * Durations are multiplied by LSDefine.LS_FRAME_RATE into frames. Numbers are read with int.Parse
 * and float.Parse, so a malformed value throws out of Initialize.
 */
namespace GameData
{
    using System;
    using System.Collections.Generic;
    using Tableload;

    public class BTBehaviorConfigData : StaticData
    {
        /// <summary>
        /// Maps a template ID to that template's behaviors, keyed by behavior name.
        /// </summary>
        private Dictionary<int, Dictionary<string, BTBehaviorData>> _behaviorSets = new Dictionary<int, Dictionary<string, BTBehaviorData>>();

        public override bool Initialize()
        {
            Dictionary<int, List<StrucCTblBTBehavior>> behaviorTable = tablemgr.Instance.g_oTblBTBehavior.m_hTblBTBehavior;
            foreach (KeyValuePair<int, List<StrucCTblBTBehavior>> pair in behaviorTable)
            {
                // A template ID that is already present, as on a second Initialize call, is not
                // rebuilt; the warning below is logged and the old set is kept.
                if (!this._behaviorSets.ContainsKey(pair.Key))
                {
                    Dictionary<string, BTBehaviorData> dictBehaviorSet = new Dictionary<string, BTBehaviorData>();
                    List<StrucCTblBTBehavior> behaviorRows = pair.Value;
                    for (int i = 0; i < behaviorRows.Count; i++)
                    {
                        StrucCTblBTBehavior behavior = behaviorRows[i];
                        // Rows that repeat a behavior name within one template are skipped, so the
                        // first row with that name wins.
                        if (!dictBehaviorSet.ContainsKey(behavior.m_strBehavior))
                        {
                            BTBehaviorData item = new BTBehaviorData();
                            item.nTemplate = behavior.m_nID;
                            item.behavior = behavior.m_strBehavior;
                            string[] source = null;
                            if (!string.IsNullOrEmpty(behavior.m_strPrimeSkills))
                            {
                                source = behavior.m_strPrimeSkills.Split(new char[] { '|' });
                                if (source == null)
                                {
                                    source = new string[1];
                                    source[0] = behavior.m_strPrimeSkills;
                                }
                            }
                            // Each entry is skillId;chance, and both fields are needed. The chance
                            // is a fraction scaled by 1000 and truncated, so "101;0.25|102;0.5"
                            // gives skill 101 at 250 and skill 102 at 500. Each prime skill also
                            // goes into the all-actions set and the prime ID list.
                            if ((source != null) && (source.Length > 0))
                            {
                                string[] paraList;
                                int index = 0;
                                while (index < source.Length)
                                {
                                    paraList = source[index].Split(new char[] { ';' });
                                    if ((paraList != null) && (paraList.Length != 0))
                                    {
                                        BehaviorActionData data = new BehaviorActionData();
                                        data.skillid = int.Parse(paraList[0]);
                                        data.Probability = (int) (float.Parse(paraList[1]) * 1000f);
                                        item.PrimeSkills.Add(data);
                                        item.InsertallActionsSkillID(data.skillid);
                                        item.PrimeActionsSkillID.Add(data.skillid);
                                    }
                                    index++;
                                }
                            }
                            // Without this reset, an empty powerful-skills column would leave the
                            // prime entries in source and add them again as powerful skills.
                            source = null;
                            if (!string.IsNullOrEmpty(behavior.m_strPowerfulSkills))
                            {
                                source = null;
                                source = behavior.m_strPowerfulSkills.Split(new char[] { '|' });
                                if (source == null)
                                {
                                    source = new string[1];
                                    source[0] = behavior.m_strPowerfulSkills;
                                }
                            }
                            // Uses the same skillId;chance format. These entries go to the
                            // powerful list, the all-actions set and the opportunity set rather
                            // than the prime ID list.
                            if ((source != null) && (source.Length > 0))
                            {
                                string[] paraList;
                                int index = 0;
                                while (index < source.Length)
                                {
                                    paraList = source[index].Split(new char[] { ';' });
                                    if ((paraList != null) && (paraList.Length != 0))
                                    {
                                        BehaviorActionData data = new BehaviorActionData();
                                        data.skillid = int.Parse(paraList[0]);
                                        data.Probability = (int) (float.Parse(paraList[1]) * 1000f);
                                        item.PowerfullSkills.Add(data);
                                        item.InsertallActionsSkillID(data.skillid);
                                        item.InsertOpportunityActionsSkillID(data.skillid);
                                    }
                                    index++;
                                }
                            }
                            string strComboActions = null;
                            // "0" means no combos, just as an empty column does. Double quotes are
                            // removed before splitting.
                            if (!(string.IsNullOrEmpty(behavior.m_strComboActions) || behavior.m_strComboActions.Equals("0")))
                            {
                                strComboActions = behavior.m_strComboActions.Replace("\"", "");
                                source = null;
                                source = strComboActions.Split(new char[] { '|' });
                                if (source == null)
                                {
                                    source = new string[1];
                                    source[0] = strComboActions;
                                }
                                int comboSkillId = 0;
                                if ((source != null) && (source.Length > 0))
                                {
                                    string[] paraList;
                                    int index = 0;
                                    while (index < source.Length)
                                    {
                                        paraList = source[index].Split(new char[] { ';' });
                                        // An entry whose first field is "0" is skipped, but index
                                        // still advances past it.
                                        if (((paraList != null) && (paraList.Length != 0)) && !paraList[0].Equals("0"))
                                        {
                                            BTBehaviorComboData comboData = new BTBehaviorComboData();
                                            // An entry is ids;chance;cooldown, with the ids
                                            // comma-separated, and the chance is kept as written
                                            // rather than scaled by 1000. For "1001,1002;50;3",
                                            // comboList becomes [1001,1002] and Probability
                                            // becomes 50. An entry without exactly three fields is
                                            // still added, as a BTBehaviorComboData holding its
                                            // defaults.
                                            if (paraList.Length == 3)
                                            {
                                                comboData.Probability = int.Parse(paraList[1]);
                                                // Seconds are converted to lockstep frames, so with
                                                // a frame rate of 30, "2" becomes 60 frames.
                                                comboData.Cd = int.Parse(paraList[2]) * LSDefine.LS_FRAME_RATE;
                                                // This is the entry's position among all '|'
                                                // entries, counting skipped "0" ones.
                                                comboData.nCurIndex = index;
                                                string[] comboSkillIds = paraList[0].Split(new char[] { ',' });
                                                for (int j = 0; j < comboSkillIds.Length; j++)
                                                {
                                                    comboSkillId = int.Parse(comboSkillIds[j]);
                                                    comboData.comboList.Add(comboSkillId);
                                                }
                                            }
                                            item.ComboActions.Add(comboData);
                                        }
                                        index++;
                                    }
                                }
                            }
                            string strTimelineActions = null;
                            // Timeline entries are time;skillId, so "5;3001" gives time 5 ×
                            // LS_FRAME_RATE and skill 3001. Entries without exactly two fields are
                            // added with their defaults, and entries starting with "0" are
                            // dropped.
                            if (!(string.IsNullOrEmpty(behavior.m_strTimelineActions) || behavior.m_strTimelineActions.Equals("0")))
                            {
                                strTimelineActions = behavior.m_strTimelineActions.Replace("\"", "");
                                source = null;
                                source = strTimelineActions.Split(new char[] { '|' });
                                if ((source != null) && (source.Length > 0))
                                {
                                    string[] paraList;
                                    int index = 0;
                                    while (index < source.Length)
                                    {
                                        paraList = source[index].Split(new char[] { ';' });
                                        if (((paraList != null) && (paraList.Length != 0)) && !paraList[0].Equals("0"))
                                        {
                                            AITimelineSkillData timelineData = new AITimelineSkillData();
                                            if (paraList.Length == 2)
                                            {
                                                timelineData.time = int.Parse(paraList[0]) * LSDefine.LS_FRAME_RATE;
                                                timelineData.skillId = int.Parse(paraList[1]);
                                            }
                                            item.TimelineSkillList.Add(timelineData);
                                        }
                                        index++;
                                    }
                                }
                            }
                            // The interval column is scaled by the same LS_FRAME_RATE multiplier
                            // as the timeline times.
                            item.TimelineSkillInterval = behavior.m_nTimelineActionInterval * LSDefine.LS_FRAME_RATE;
                            // The lay-times column is count|skillId, with '|' between its two
                            // fields instead of the ';' used inside other entries. With fewer than
                            // two fields the data is left unset, and any field after the second is
                            // ignored.
                            if (!string.IsNullOrEmpty(behavior.m_strBeAttackLaySkillData))
                            {
                                string strBeAttackLaySkillData = behavior.m_strBeAttackLaySkillData.Replace("\"", "");
                                source = null;
                                source = strBeAttackLaySkillData.Split(new char[] { '|' });
                                if (source.Length >= 2)
                                {
                                    item.behaviorLayTimesSkillData.nLayTimes = int.Parse(source[0]);
                                    item.behaviorLayTimesSkillData.nSkillId = int.Parse(source[1]);
                                }
                            }
                            // The bool result is not checked here, so a row whose condition
                            // columns fail the checks is still stored with the conditions filled
                            // before the failure.
                            this.AddSpecialBehaviorData(ref item, behavior.m_strCondition, behavior.m_strParam, behavior.m_strConditionEvent);
                            dictBehaviorSet.Add(item.behavior, item);
                        }
                    }
                    this._behaviorSets.Add(pair.Key, dictBehaviorSet);
                    continue;
                }
                LSLog.LogWarning("BehaviorData Key：" + pair.Key.ToString() + "配置重复", new object[0]);
            }
            return true;
        }

        /// <summary>
        /// Fills data.ConditionEventList from three parallel '|' lists: trigger types, thresholds
        /// and event actions. Position i in each list belongs to the same condition, so the second
        /// and third lists must have as many entries as the first. A count mismatch, or an entry
        /// starting with "0", logs an error and returns false, and entries filled before it stay in
        /// place.
        /// </summary>
        private bool AddSpecialBehaviorData(ref BTBehaviorData data, string strCon, string strParam, string strConEvent)
        {
            string[] parts = null;
            // length stays 0 when there are no conditions, so any non-empty param or event column
            // then fails the count check.
            int length = 0;
            if (!(string.IsNullOrEmpty(strCon) || strCon.Equals("0")))
            {
                parts = strCon.Split(new char[] { '|' });
                if ((parts != null) && (parts.Length > 0))
                {
                    length = parts.Length;
                    for (int i = 0; i < length; i++)
                    {
                        ConditionEventData item = new ConditionEventData();
                        // Each condition entry is a bare integer cast to ActionTriggerType.
                        item.nTriType = (ActionTriggerType) int.Parse(parts[i]);
                        data.ConditionEventList.Add(item);
                    }
                }
            }
            if (!(string.IsNullOrEmpty(strParam) || strParam.Equals("0")))
            {
                strParam = strParam.Replace("\"", "");
                parts = strParam.Split(new char[] { '|' });
                if (length != parts.Length)
                {
                    LSLog.LogError("behavior表中参数个数与Condition不一致");
                    return false;
                }
                for (int j = 0; j < parts.Length; j++)
                {
                    // An entry is value;flag, so "50;1" sets fParam to 50 and bIsMoreThen from
                    // IntToBool on "1". A single-field entry passes the "0" check but sets neither
                    // value.
                    string[] paramParts = parts[j].Split(new char[] { ';' });
                    if ((paramParts == null) || ((paramParts.Length == 0) || paramParts[0].Equals("0")))
                    {
                        LSLog.LogError("behavior 配置错误");
                        return false;
                    }
                    if (paramParts.Length == 2)
                    {
                        data.ConditionEventList[j].bIsMoreThen = this.IntToBool(paramParts[1]);
                        data.ConditionEventList[j].fParam = int.Parse(paramParts[0]);
                    }
                }
            }
            if (!(string.IsNullOrEmpty(strConEvent) || strConEvent.Equals("0")))
            {
                strConEvent = strConEvent.Replace("\"", "");
                parts = strConEvent.Split(new char[] { '|' });
                if (length != parts.Length)
                {
                    LSLog.LogError("behavior表中参数个数与ConditionEvent不一致");
                    return false;
                }
                if ((parts != null) && (parts.Length > 0))
                {
                    for (int k = 0; k < parts.Length; k++)
                    {
                        string[] eventActions = parts[k].Split(new char[] { ';' });
                        if ((eventActions == null) || ((eventActions.Length == 0) || eventActions[0].Equals("0")))
                        {
                            LSLog.LogError("behavior 配置错误");
                            return false;
                        }
                        // Replaces any earlier action list for this condition.
                        data.ConditionEventList[k].actions = new List<ConditionTriggerEvent>();
                        for (int m = 0; m < eventActions.Length; m++)
                        {
                            string[] actionParts = eventActions[m].Split(new char[] { ',' });
                            // The action type is the integer before the comma. Type 1 adds a
                            // UseSkill action with the skill ID that follows, and type 2 adds a
                            // SwtichBehavior action holding the following text as the behavior
                            // name. Any other type is ignored. For "1,2001;2,Flee", the condition
                            // gets a skill 2001 action and then a switch to "Flee".
                            switch (int.Parse(actionParts[0]))
                            {
                                case 1:
                                {
                                    ConditionTriggerEvent_Skill skill = new ConditionTriggerEvent_Skill();
                                    skill.conditionEventType = ConditionEventType.UseSkill;
                                    skill.skillId = int.Parse(actionParts[1]);
                                    data.ConditionEventList[k].actions.Add(skill);
                                    break;
                                }
                                case 2:
                                {
                                    ConditionTriggerEvent_SwitchBehavior behavior = new ConditionTriggerEvent_SwitchBehavior();
                                    behavior.conditionEventType = ConditionEventType.SwtichBehavior;
                                    behavior.switchBehavior = actionParts[1];
                                    data.ConditionEventList[k].actions.Add(behavior);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Empty, so the stored sets are not cleared.
        /// </summary>
        public override void Finalized()
        {
        }

        public Dictionary<string, BTBehaviorData> GetBehaviorSet(int nTplID)
        {
            // Returns null for a template ID that Initialize did not store, so callers must check
            // before looking up a behavior name.
            Dictionary<string, BTBehaviorData> behaviorSet = null;
            if (this._behaviorSets.ContainsKey(nTplID))
            {
                behaviorSet = this._behaviorSets[nTplID];
            }
            return behaviorSet;
        }
    }
}
