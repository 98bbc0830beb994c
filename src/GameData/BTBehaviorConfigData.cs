namespace GameData
{
    using System;
    using System.Collections.Generic;
    using Tableload;

    /// <summary>
    /// Builds, per template id, a map from behaviour name to its parsed AI behaviour data, read
    /// once from the behaviour table.
    /// </summary>
    public class BTBehaviorConfigData : StaticData
    {
        private Dictionary<int, Dictionary<string, BTBehaviorData>> _behaviorSets = new Dictionary<int, Dictionary<string, BTBehaviorData>>();

        /// <summary>
        /// Duplicate template keys are logged and skipped, and within a template a repeated
        /// behaviour name keeps only its first row. Malformed numbers throw from int.Parse or
        /// float.Parse and abort the whole load.
        /// </summary>
        public override bool Initialize()
        {
            Dictionary<int, List<StrucCTblBTBehavior>> dictionary = tablemgr.Instance.g_oTblBTBehavior.m_hTblBTBehavior;
            foreach (KeyValuePair<int, List<StrucCTblBTBehavior>> pair in dictionary)
            {
                if (!this._behaviorSets.ContainsKey(pair.Key))
                {
                    Dictionary<string, BTBehaviorData> dictionary2 = new Dictionary<string, BTBehaviorData>();
                    List<StrucCTblBTBehavior> list2 = pair.Value;
                    for (int i = 0; i < list2.Count; i++)
                    {
                        StrucCTblBTBehavior behavior = list2[i];
                        if (!dictionary2.ContainsKey(behavior.m_strBehavior))
                        {
                            BTBehaviorData item = new BTBehaviorData();
                            item.nTemplate = behavior.m_nID;
                            item.behavior = behavior.m_strBehavior;
                            string[] source = null;
                            if (!string.IsNullOrEmpty(behavior.m_strPrimeSkills))
                            {
                                // string.Split never returns null, so the single-element fallback
                                // below never runs. A string with no '|' already yields one
                                // element.
                                source = behavior.m_strPrimeSkills.Split(new char[] { '|' });
                                if (source == null)
                                {
                                    source = new string[1];
                                    source[0] = behavior.m_strPrimeSkills;
                                }
                            }
                            if ((source != null) && (source.Length > 0))
                            {
                                string[] strArray;
                                int index = 0;
                                while (index < source.Length)
                                {
                                    // Each prime entry is "skillId;probability". The probability
                                    // is a fraction scaled to thousandths, so "0.25" becomes 250.
                                    // An entry without a ';' throws on index 1.
                                    strArray = source[index].Split(new char[] { ';' });
                                    if ((strArray != null) && (strArray.Length != 0))
                                    {
                                        BehaviorActionData data2 = new BehaviorActionData();
                                        data2.skillid = int.Parse(strArray[0]);
                                        // The cast truncates, so "0.3337" becomes 333 rather than
                                        // rounding.
                                        data2.Probability = (int) (float.Parse(strArray[1]) * 1000f);
                                        item.PrimeSkills.Add(data2);
                                        item.InsertallActionsSkillID(data2.skillid);
                                        item.PrimeActionsSkillID.Add(data2.skillid);
                                    }
                                    index++;
                                }
                            }
                            // source is reset so that powerful-skill parsing never reuses the
                            // prime entries when the powerful column is empty.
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
                            if ((source != null) && (source.Length > 0))
                            {
                                string[] strArray2;
                                int num2 = 0;
                                while (num2 < source.Length)
                                {
                                    // Same "skillId;probability" format as prime skills. Powerful
                                    // skills are also registered as opportunity actions, while
                                    // prime skills go to PrimeActionsSkillID instead.
                                    strArray2 = source[num2].Split(new char[] { ';' });
                                    if ((strArray2 != null) && (strArray2.Length != 0))
                                    {
                                        BehaviorActionData data3 = new BehaviorActionData();
                                        data3.skillid = int.Parse(strArray2[0]);
                                        data3.Probability = (int) (float.Parse(strArray2[1]) * 1000f);
                                        item.PowerfullSkills.Add(data3);
                                        item.InsertallActionsSkillID(data3.skillid);
                                        item.InsertOpportunityActionsSkillID(data3.skillid);
                                    }
                                    num2++;
                                }
                            }
                            string str2 = null;
                            // "0" marks an empty combo column, and quotes are stripped because the
                            // table may wrap the value in them.
                            if (!(string.IsNullOrEmpty(behavior.m_strComboActions) || behavior.m_strComboActions.Equals("0")))
                            {
                                str2 = behavior.m_strComboActions.Replace("\"", "");
                                source = null;
                                source = str2.Split(new char[] { '|' });
                                if (source == null)
                                {
                                    source = new string[1];
                                    source[0] = str2;
                                }
                                int item2 = 0;
                                if ((source != null) && (source.Length > 0))
                                {
                                    string[] textArray4;
                                    int num4 = 0;
                                    while (num4 < source.Length)
                                    {
                                        textArray4 = source[num4].Split(new char[] { ';' });
                                        // A combo entry is "id,id,...;probability;cdSeconds".
                                        // Entries whose first field is "0" are skipped. Any other
                                        // field count still adds an empty combo with default
                                        // values.
                                        if (((textArray4 != null) && (textArray4.Length != 0)) && !textArray4[0].Equals("0"))
                                        {
                                            BTBehaviorComboData data4 = new BTBehaviorComboData();
                                            if (textArray4.Length == 3)
                                            {
                                                // Combo probability is read as a raw integer, unlike
                                                // the scaled float used for prime and powerful
                                                // skills.
                                                data4.Probability = int.Parse(textArray4[1]);
                                                // Seconds are converted to lockstep frames, so with
                                                // a frame rate of 30, "2" becomes 60 frames.
                                                data4.Cd = int.Parse(textArray4[2]) * LSDefine.LS_FRAME_RATE;
                                                // Records the position among the '|' entries,
                                                // including skipped "0" entries, so indices can have
                                                // gaps.
                                                data4.nCurIndex = num4;
                                                string[] strArray3 = textArray4[0].Split(new char[] { ',' });
                                                for (int j = 0; j < strArray3.Length; j++)
                                                {
                                                    item2 = int.Parse(strArray3[j]);
                                                    data4.comboList.Add(item2);
                                                }
                                            }
                                            item.ComboActions.Add(data4);
                                        }
                                        num4++;
                                    }
                                }
                            }
                            string str3 = null;
                            if (!(string.IsNullOrEmpty(behavior.m_strTimelineActions) || behavior.m_strTimelineActions.Equals("0")))
                            {
                                str3 = behavior.m_strTimelineActions.Replace("\"", "");
                                source = null;
                                source = str3.Split(new char[] { '|' });
                                if ((source != null) && (source.Length > 0))
                                {
                                    string[] textArray5;
                                    int num5 = 0;
                                    while (num5 < source.Length)
                                    {
                                        textArray5 = source[num5].Split(new char[] { ';' });
                                        // A timeline entry is "seconds;skillId". Both values are
                                        // kept in frames and ids, and an entry with the wrong
                                        // field count is added with default values.
                                        if (((textArray5 != null) && (textArray5.Length != 0)) && !textArray5[0].Equals("0"))
                                        {
                                            AITimelineSkillData data5 = new AITimelineSkillData();
                                            if (textArray5.Length == 2)
                                            {
                                                data5.time = int.Parse(textArray5[0]) * LSDefine.LS_FRAME_RATE;
                                                data5.skillId = int.Parse(textArray5[1]);
                                            }
                                            item.TimelineSkillList.Add(data5);
                                        }
                                        num5++;
                                    }
                                }
                            }
                            // The interval is stored in frames, like the timeline times.
                            item.TimelineSkillInterval = behavior.m_nTimelineActionInterval * LSDefine.LS_FRAME_RATE;
                            if (!string.IsNullOrEmpty(behavior.m_strBeAttackLaySkillData))
                            {
                                string str4 = behavior.m_strBeAttackLaySkillData.Replace("\"", "");
                                source = null;
                                source = str4.Split(new char[] { '|' });
                                // Format is "layTimes|skillId". With fewer than two parts the
                                // defaults of behaviorLayTimesSkillData are left untouched.
                                if (source.Length >= 2)
                                {
                                    item.behaviorLayTimesSkillData.nLayTimes = int.Parse(source[0]);
                                    item.behaviorLayTimesSkillData.nSkillId = int.Parse(source[1]);
                                }
                            }
                            Dictionary<string, BTBehaviorData> dictionary3 = dictionary2;
                            BTBehaviorData data6 = item;
                            // The condition columns must be parsed before the behaviour is stored.
                            // A false return is ignored, so a partly filled condition list is
                            // still kept.
                            this.AddSpecialBehaviorData(ref data6, behavior.m_strCondition, behavior.m_strParam, behavior.m_strConditionEvent);
                            dictionary3.Add(item.behavior, data6);
                        }
                    }
                    this._behaviorSets.Add(pair.Key, dictionary2);
                    continue;
                }
                LSLog.LogWarning("BehaviorData Key：" + pair.Key.ToString() + "配置重复", new object[0]);
            }
            return true;
        }

        /// <summary>
        /// Parses condition triggers, their parameters and their triggered events into
        /// data.ConditionEventList. The three '|' lists must line up by index, and the parameter
        /// and event lists must have the same length as the condition list. Returns false and logs
        /// on any mismatch.
        /// </summary>
        private bool AddSpecialBehaviorData(ref BTBehaviorData data, string strCon, string strParam, string strConEvent)
        {
            string[] strArray = null;
            int length = 0;
            if (!(string.IsNullOrEmpty(strCon) || strCon.Equals("0")))
            {
                strArray = strCon.Split(new char[] { '|' });
                if ((strArray != null) && (strArray.Length > 0))
                {
                    length = strArray.Length;
                    for (int i = 0; i < length; i++)
                    {
                        ConditionEventData item = new ConditionEventData();
                        // Each condition is an integer cast straight to ActionTriggerType, so
                        // unknown values pass through unchecked.
                        item.nTriType = (ActionTriggerType) int.Parse(strArray[i]);
                        data.ConditionEventList.Add(item);
                    }
                }
            }
            if (!(string.IsNullOrEmpty(strParam) || strParam.Equals("0")))
            {
                strParam = strParam.Replace("\"", "");
                strArray = strParam.Split(new char[] { '|' });
                // If there are no conditions, length stays 0, so any non-empty parameter column
                // fails this check.
                if (length != strArray.Length)
                {
                    LSLog.LogError("behavior表中参数个数与Condition不一致");
                    return false;
                }
                for (int j = 0; j < strArray.Length; j++)
                {
                    string[] strArray2 = strArray[j].Split(new char[] { ';' });
                    if ((strArray2 == null) || ((strArray2.Length == 0) || strArray2[0].Equals("0")))
                    {
                        LSLog.LogError("behavior 配置错误");
                        return false;
                    }
                    // A parameter is "value;flag", where the flag is turned into a bool for the
                    // more-than comparison. Entries with a field count other than 2 leave that
                    // condition's defaults as they are.
                    if (strArray2.Length == 2)
                    {
                        data.ConditionEventList[j].bIsMoreThen = this.IntToBool(strArray2[1]);
                        data.ConditionEventList[j].fParam = int.Parse(strArray2[0]);
                    }
                }
            }
            if (!(string.IsNullOrEmpty(strConEvent) || strConEvent.Equals("0")))
            {
                strConEvent = strConEvent.Replace("\"", "");
                strArray = strConEvent.Split(new char[] { '|' });
                if (length != strArray.Length)
                {
                    LSLog.LogError("behavior表中参数个数与ConditionEvent不一致");
                    return false;
                }
                if ((strArray != null) && (strArray.Length > 0))
                {
                    for (int k = 0; k < strArray.Length; k++)
                    {
                        // The ';'-separated actions of one condition each have the form
                        // "type,arg". Type 1 uses a skill by id and type 2 switches to a named
                        // behaviour. Other types are ignored.
                        string[] strArray3 = strArray[k].Split(new char[] { ';' });
                        if ((strArray3 == null) || ((strArray3.Length == 0) || strArray3[0].Equals("0")))
                        {
                            LSLog.LogError("behavior 配置错误");
                            return false;
                        }
                        data.ConditionEventList[k].actions = new List<ConditionTriggerEvent>();
                        for (int m = 0; m < strArray3.Length; m++)
                        {
                            string[] strArray4 = strArray3[m].Split(new char[] { ',' });
                            switch (int.Parse(strArray4[0]))
                            {
                                case 1:
                                {
                                    ConditionTriggerEvent_Skill skill = new ConditionTriggerEvent_Skill();
                                    skill.conditionEventType = ConditionEventType.UseSkill;
                                    skill.skillId = int.Parse(strArray4[1]);
                                    data.ConditionEventList[k].actions.Add(skill);
                                    break;
                                }
                                case 2:
                                {
                                    ConditionTriggerEvent_SwitchBehavior behavior = new ConditionTriggerEvent_SwitchBehavior();
                                    behavior.conditionEventType = ConditionEventType.SwtichBehavior;
                                    behavior.switchBehavior = strArray4[1];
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

        public override void Finalized()
        {
        }

        /// <summary>
        /// Returns null when the template has no behaviour rows.
        /// </summary>
        public Dictionary<string, BTBehaviorData> GetBehaviorSet(int nTplID)
        {
            Dictionary<string, BTBehaviorData> dictionary = null;
            if (this._behaviorSets.ContainsKey(nTplID))
            {
                dictionary = this._behaviorSets[nTplID];
            }
            return dictionary;
        }
    }
}
