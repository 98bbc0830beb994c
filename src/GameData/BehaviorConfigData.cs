/*
 * Builds a two-level lookup of behavior sets from the loaded behavior table and serves it through
 * GetBehaviorSet. Initialize walks each table key's list of rows and groups the rows by weapon
 * index into a BehaviorSet. It turns each row's text columns into a BehaviorData: prime,
 * opportunity, combo and timed skill lists, the hit-stack skill, the state-time settings, and the
 * condition-driven special actions that AddSpecialBehaviorData parses. Probabilities read from the
 * table are scaled by 1000 and stored as integers. Initialize must run before GetBehaviorSet,
 * which otherwise finds the map empty and returns null.
 */
using System;
using System.Collections.Generic;
using Tableload;
using GFramework;
namespace GameData
{
    public class BehaviorConfigData : StaticData
    {
 
        // 通过两个KEY定位一个behavior组；KEY为 template_id and weapon_id
        private Dictionary<int, Dictionary<int, BehaviorSet>> _behaviorSets 
            = new Dictionary<int, Dictionary<int, BehaviorSet>>();

        /// <summary>
        /// Always returns true. A malformed number in a parsed column throws out of int.Parse or
        /// float.Parse and ends the whole load. Layout errors found by AddSpecialBehaviorData are
        /// only logged.
        /// </summary>
        public override bool Initialize()
        {
            // Each table key maps to a list of rows, and that key becomes the outer key of
            // _behaviorSets.
            var dicTmpTable = tablemgr.Instance.g_oTblBehavior.m_hTblBehavior;
            foreach (var itemLineBehavior in dicTmpTable)
			{
                // A key already present is logged as a duplicate and skipped, so the set built
                // first for that key is kept.
                if (_behaviorSets.ContainsKey(itemLineBehavior.Key) == false)
                {
                    Dictionary<int, BehaviorSet> dictBehaviorSet = new Dictionary<int, BehaviorSet>();
                    List<StrucCTblBehavior> listInfo = itemLineBehavior.Value;
                    for (int i = 0; i < listInfo.Count; i++)
                    {
                        StrucCTblBehavior tplBehavior = listInfo[i];

                        // Rows are grouped by weapon index, and the first row seen for an index
                        // creates its BehaviorSet.
                        if (dictBehaviorSet.ContainsKey(tplBehavior.m_nWeaponIndex) == false)
                        {
                            dictBehaviorSet.Add(tplBehavior.m_nWeaponIndex, new BehaviorSet());
                        }

                        // Within one weapon index, rows are keyed by the behavior string. A later
                        // row with the same string is dropped without a warning, so the first row
                        // wins.
                        if (dictBehaviorSet[tplBehavior.m_nWeaponIndex].ContainsKey(tplBehavior.m_strBehavior) == false)
                        {
                            // 普通条件数据
                            BehaviorData tplBehaviorData = new BehaviorData();
                            tplBehaviorData.nTemplate = tplBehavior.m_nTemplateID;
                            tplBehaviorData.behavior = tplBehavior.m_strBehavior;

                            //格挡率
                            tplBehaviorData.ParryParam.fParryProp = (int)(tplBehavior.m_dParryProp * 1000.0 / 10.0);
                            // This line and the one above store the table value times 1000 / 10,
                            // which is times 100 truncated: 0.25 becomes 25 and 0.256 becomes 25.
                            tplBehaviorData.ParryParam.fCounterProp = (int)(tplBehavior.m_dParryCounterProp * 1000.0 / 10.0);

                            // 先制行为函数逻辑
                            string[] behaviorList = null;
                            // Prime actions are '|'-separated entries of the form
                            // skillId;probability. For example, "101;0.5|102;0.25" gives skill 101
                            // with Probability 500 and skill 102 with Probability 250.
                            if (!String.IsNullOrEmpty(tplBehavior.m_strPrimeActions))
                            {
                                behaviorList = tplBehavior.m_strPrimeActions.Split('|');

                                if (behaviorList == null)
                                {
                                    behaviorList = new string[5];
                                    behaviorList[0] = tplBehavior.m_strPrimeActions;
                                }
                            }

                            if (behaviorList != null && behaviorList.Length > 0)
                            {
                                for (int j = 0; j < behaviorList.Length; ++j)
                                {

                                    // Every entry must carry both fields, because paraList[1] is
                                    // read without a length check and a missing probability throws
                                    // IndexOutOfRangeException.
                                    string[] paraList = behaviorList[j].Split(';');

                                    if (paraList == null || paraList.Length == 0)
                                    {
                                        continue;
                                    }
                                    //行为解析
                                    BehaviorActionData data = new BehaviorActionData();
                                    data.skillid = int.Parse(paraList[0]);
                                    // float.Parse uses the current culture, so the decimal
                                    // separator in the table must match it.
                                    data.Probability = (int)(float.Parse(paraList[1]) * 1000);

                                    // 添加先制技能数据
                                    tplBehaviorData.PrimeActions.Add(data);

                                    //添加所有可使用技能列表
                                    tplBehaviorData.InsertallActionsSkillID(data.skillid);

                                    //添加先制技能能列表（解析二级条件时，需要判断使用哪个行为Int32）
                                    tplBehaviorData.PrimeActionsSkillID.Add(data.skillid);
                                }
                            }

                            // 机会行为的处理
                            behaviorList = null;
                            // behaviorList was cleared just above, so an empty opportunity column
                            // leaves it null and the prime entries are not parsed a second time as
                            // opportunity actions.
                            if (!String.IsNullOrEmpty(tplBehavior.m_strOpportunityActions))
                            {
                                behaviorList = null;
                                behaviorList = tplBehavior.m_strOpportunityActions.Split('|');

                                if (behaviorList == null)
                                {
                                    behaviorList = new string[5];
                                    behaviorList[0] = tplBehavior.m_strPrimeActions;
                                }
                            }
                            if (behaviorList != null && behaviorList.Length > 0)
                            {
                                for (int j = 0; j < behaviorList.Length; ++j)
                                {
                                    // Opportunity entries use the same skillId;probability format
                                    // as prime entries. Their ids go to the all-actions and
                                    // opportunity collections through the Insert helpers rather
                                    // than a plain list Add.
                                    string[] paraList = behaviorList[j].Split(';');

                                    if (paraList == null || paraList.Length == 0)
                                    {
                                        continue;
                                    }

                                    //行为解析
                                    BehaviorActionData data = new BehaviorActionData();
                                    data.skillid = int.Parse(paraList[0]);
                                    data.Probability = (int)(float.Parse(paraList[1]) * 1000);
                                    //添加机会技能数据
                                    tplBehaviorData.OpportunityActions.Add(data);

                                    //添加所有可使用技能列表
                                    tplBehaviorData.InsertallActionsSkillID(data.skillid);

                                    //添加机会技能列表
                                    tplBehaviorData.InsertOpportunityActionsSkillID(data.skillid);
                                }
                            }


                            //连招数据处理
                            string strComboActions = null;
                            // The combo and timed columns treat an empty value or "0" as absent,
                            // and double quotes are stripped before splitting.
                            if (!String.IsNullOrEmpty(tplBehavior.m_strComboActions) &&
                                !tplBehavior.m_strComboActions.Equals("0"))
                            {
                                strComboActions = tplBehavior.m_strComboActions.Replace("\"", "");
                                behaviorList = null;
                                behaviorList = strComboActions.Split('|');

                                if (behaviorList == null)
                                {
                                    behaviorList = new string[5];
                                    behaviorList[0] = strComboActions;
                                }

                                int nSkillID = 0;
                                if (behaviorList != null && behaviorList.Length > 0)
                                {
                                    for (int j = 0; j < behaviorList.Length; ++j)
                                    {
                                        // Each combo group is skillIds;probability with
                                        // comma-separated ids. For example, "1001,1002;0.5|2001;1"
                                        // yields comboList [1001,1002] with Probability 500 and
                                        // [2001] with Probability 1000. A group whose first field
                                        // is "0" is skipped.
                                        string[] paraList = behaviorList[j].Split(';');

                                        // 单一控制
                                        if (paraList == null || paraList.Length == 0 || paraList[0].Equals("0"))
                                        {
                                            continue;
                                        }

                                        BehaviorComboData data = new BehaviorComboData();
                                        // A group that does not have exactly two fields is still
                                        // added as a BehaviorComboData, with an empty comboList
                                        // and the default Probability.
                                        if (paraList.Length == 2)
                                        {
                                            data.Probability = (int)(float.Parse(paraList[1]) * 1000);
                                            string[] strArr = paraList[0].Split(',');
                                            for (int k = 0; k < strArr.Length; k++)
                                            {
                                                nSkillID = int.Parse(strArr[k]);
                                                data.comboList.Add(nSkillID);
                                            }
                                        }
                                        tplBehaviorData.ComboActions.Add(data);
                                    }
                                }
                            }

                            // 定时技能，处理
                            string strPeriodicActions = null;
                            if (!string.IsNullOrEmpty(tplBehavior.m_strTimeActions) && !tplBehavior.m_strTimeActions.Equals("0"))
                            {
                                strPeriodicActions = tplBehavior.m_strTimeActions.Replace("\"", "");
                                behaviorList = null;
                                behaviorList = strPeriodicActions.Split('|');
                                int nSkillID = 0;

                                if (behaviorList != null && behaviorList.Length > 0)
                                {
                                    for (int j = 0; j < behaviorList.Length; ++j)
                                    {
                                        // Each timed group is timePoint;skillId;skillId…. For
                                        // example, "30;101;102" builds fTimePoint from 30 and sets
                                        // probSkillList to [101,102]. A group with one field is
                                        // still added, with its fields left at their defaults.
                                        string[] paraList = behaviorList[j].Split(';');                                       
                                        if (paraList == null || paraList.Length == 0 || paraList[0].Equals("0"))
                                        {
                                            continue;
                                        }
                                        BehaviorTimeSkillData data = new BehaviorTimeSkillData();
                                        if (paraList.Length >= 2)
                                        {
                                            data.fTimePoint = new FrameCast(int.Parse(paraList[0]), 0);
                                            for (int k = 1; k < paraList.Length; k++)
                                            {
                                                nSkillID = int.Parse(paraList[k]);
                                                data.probSkillList.Add(nSkillID);
                                            }
                                        }
                                        tplBehaviorData.TimeSkilActions.Add(data);
                                    }
                                }
                            }
                            // 定时技能CD
                            tplBehaviorData.fTimeActionCycle = new FrameCast(tplBehavior.m_nTimeActionCycle, 0);
                            //受击叠加下达技能
                            if (!String.IsNullOrEmpty(tplBehavior.m_strBeAttackLaySkillData))
                            {
                                // The hit-stack column is count|skillId with quotes removed. For
                                // example, "5|3001" sets nLayTimes to 5 and nSkillId to 3001,
                                // while fewer than two parts leaves both unset.
                                string strTmp = tplBehavior.m_strBeAttackLaySkillData.Replace("\"", "");
                                behaviorList = null;
                                behaviorList = strTmp.Split('|');
                                if (behaviorList.Length >= 2)
                                {
                                    tplBehaviorData.behaviorLayTimesSkillData.nLayTimes = int.Parse(behaviorList[0]);
                                    tplBehaviorData.behaviorLayTimesSkillData.nSkillId = int.Parse(behaviorList[1]);

                                }
                            }

                            // Initialize continues after this call whatever it returns. If it
                            // stops early, the row is still stored with the special actions added
                            // before the stop.
                            AddSpecialBehaviorData(ref tplBehaviorData, tplBehavior.m_strCondition, tplBehavior.m_strProp, tplBehavior.m_strParam, tplBehavior.m_strConActions);

                            // The state-time columns are passed as raw strings to the
                            // StateTimeActionData setters, and each one is skipped when it is
                            // empty or "0".
                            if (!String.IsNullOrEmpty(tplBehavior.m_strStateCondition1) &&
                                !tplBehavior.m_strStateCondition1.Equals("0"))
                            {
                                tplBehaviorData.StateTimeActionData.SetStateCondition1(tplBehavior.m_strStateCondition1);
                            }
                            if (!String.IsNullOrEmpty(tplBehavior.m_strLogicalOperation) &&
                                !tplBehavior.m_strLogicalOperation.Equals("0"))
                            {
                                tplBehaviorData.StateTimeActionData.SetLogicalOperation(tplBehavior.m_strLogicalOperation);
                            }
                            if (!String.IsNullOrEmpty(tplBehavior.m_strStateCondition2) &&
                                !tplBehavior.m_strStateCondition2.Equals("0"))
                            {
                                tplBehaviorData.StateTimeActionData.SetStateCondition2(tplBehavior.m_strStateCondition2);
                            }
                            if (!String.IsNullOrEmpty(tplBehavior.m_strStateTimeAction) &&
                                !tplBehavior.m_strStateTimeAction.Equals("0"))
                            {
                                tplBehaviorData.StateTimeActionData.SetStateTimeAction(tplBehavior.m_strStateTimeAction);
                            }
                            if (!String.IsNullOrEmpty(tplBehavior.m_strStateActionCycleTime) &&
                                !tplBehavior.m_strStateActionCycleTime.Equals("0"))
                            {
                                tplBehaviorData.StateTimeActionData.SetStateActionCycleTime(tplBehavior.m_strStateActionCycleTime);
                            }

                            // The key is tplBehaviorData.behavior, the same string checked before
                            // parsing, so this Add cannot meet an existing key.
                            dictBehaviorSet[tplBehavior.m_nWeaponIndex].Add(tplBehaviorData.behavior, tplBehaviorData);

                        }

                    }
                    // An empty row list still stores an empty weapon map for the key, so
                    // GetBehaviorSet returns null for every weapon index under it.
                    _behaviorSets.Add(itemLineBehavior.Key, dictBehaviorSet);
                }
                else
                {
                    LSLog.LogWarning("BehaviorData Key：" + itemLineBehavior.Key.ToString() + "配置重复");
                }
            }
            return true;
        }

        /// <summary>
        /// Fills data.SpecialActions from four parallel columns. strCon defines the groups: '|'
        /// separates groups, ';' separates trigger types inside a group, and each group becomes one
        /// SpecialBehaviorData. strParam, strProp and strConAction must have the same number of '|'
        /// groups, matched to condition groups by position and written into SpecialActions[j]. A
        /// mismatch logs an error and returns false, and additions made before the stop stay in
        /// place.
        /// </summary>
        private bool AddSpecialBehaviorData(ref BehaviorData data, string strCon, string strProp, string strParam, string strConAction)
        {
            string[] behaviorList = null;
            // nCount is the number of condition groups. It stays 0 when strCon is empty or "0", so
            // any non-empty column after it fails the count check.
            int nCount = 0;
            // nCount2 is set inside the group loop, so it ends as the field count of the last
            // condition group only. With strCon "1;4|2" it is 1, so a parameter column
            // "5,1;3,0|2,1" fails because its first group has two fields.
            int nCount2 = 0;
            if (!string.IsNullOrEmpty(strCon) && !strCon.Equals("0"))
            {
                behaviorList = strCon.Split('|');

                if (behaviorList == null)
                {
                    behaviorList = new string[5];
                    behaviorList[0] = strCon;
                }            

                if (behaviorList != null && behaviorList.Length > 0)
                {
                    nCount = behaviorList.Length;
                    for (int j = 0; j < nCount; ++j)
                    {
                        //添加条件数量
                        string[] paraList = behaviorList[j].Split(';');

                        // Unlike the combo parser, a leading "0" here is an error that stops the
                        // whole parse.
                        if (paraList == null || paraList.Length == 0 || paraList[0].Equals("0"))
                        {
                            LSLog.LogError("behavior 配置错误");
                            return false;
                        }
                        SpecialBehaviorData sdata = new SpecialBehaviorData();

                        // Each ';' field is an integer trigger type stored in a new
                        // ActionTriggerData. For example, "1;4|2" makes two groups with trigger
                        // types [1,4] and [2].
                        for (int i = 0; i < paraList.Length; ++i)
                        {
                            nCount2 = paraList.Length;
                            int nTriType = int.Parse(paraList[i]);
                            ActionTriggerData triggerData = new ActionTriggerData();
                            if (triggerData == null)
                            {
                                LSLog.LogError("behavior表不存在的条件Condition ID:" + data.nTemplate + "Desc:" + data.behavior);
                                return false;
                            }
                            triggerData.nTriType = nTriType;
                            sdata.triggerDatas.Add(triggerData);
                        }
                        data.SpecialActions.Add(sdata);
                    }
                }
            }

            //添加参数
            if(!string.IsNullOrEmpty(strParam) && !strParam.Equals("0"))
            {
                strParam = strParam.Replace("\"", "");                
                behaviorList = strParam.Split('|');

                if (behaviorList == null)
                {
                    behaviorList = new string[5];
                    behaviorList[0] = strParam;
                }

                // Parameter groups line up with condition groups by position, so their count must
                // equal nCount before SpecialActions[j] is indexed.
                if (nCount != behaviorList.Length)
                {
                    LSLog.LogError("behavior表中参数个数与Condition不一致");
                    return false;
                }

                if (behaviorList != null && behaviorList.Length > 0)
                {
                    for (int j = 0; j < behaviorList.Length; ++j)
                    {
                        string[] paraList = behaviorList[j].Split(';');

                        if (paraList == null || paraList.Length == 0 || paraList[0].Equals("0"))
                        {
                            LSLog.LogError("behavior 配置错误");
                            return false;
                        }
                        if (nCount2 != paraList.Length)
                        {
                            LSLog.LogError("behavior表中概率个数与Condition不一致");
                            return false;
                        }

                        string[] paramLIst = null;
                        // Each field is value,flag. For example, "3,1" sets fParam to 3000
                        // (int.Parse times 1000, so the value must be a whole number) and
                        // bIsMoreThen from IntToBool("1"). A field without exactly two comma parts
                        // is skipped and keeps its defaults.
                        for (int i = 0; i < paraList.Length; ++i)
                        {
                            paramLIst = paraList[i].Split(',');
                            if (paramLIst == null || paramLIst.Length == 0)
                            {
                                LSLog.LogError("behavior 配置错误");
                                return false;
                            }

                            if(paramLIst.Length == 2)
                            {
                                data.SpecialActions[j].triggerDatas[i].bIsMoreThen = IntToBool(paramLIst[1]);
                                data.SpecialActions[j].triggerDatas[i].fParam = (int.Parse(paramLIst[0]) * 1000);
                            }                            
                        }               
                    }
                }
            }

            if (!string.IsNullOrEmpty(strProp) && !strProp.Equals("0"))
            {
                strProp = strProp.Replace("\"", "");
                behaviorList = strProp.Split('|');

                if (behaviorList == null)
                {
                    behaviorList = new string[5];
                    behaviorList[0] = strProp;
                }

                if (nCount != behaviorList.Length)
                {
                    LSLog.LogError("behavior表中参数个数与Condition不一致");
                    return false;
                }

                if (behaviorList != null && behaviorList.Length > 0)
                {
                    for (int j = 0; j < behaviorList.Length; ++j)
                    {
                        // Each prop group is split on ',' and only the first part is read, so
                        // "0.5" and "0.5,9" both set that group's fProp to 500.
                        string[] paraList = behaviorList[j].Split(',');

                        if (paraList == null || paraList.Length == 0)
                        {
                            LSLog.LogError("behavior 配置错误");
                            return false;
                        }
                        data.SpecialActions[j].fProp = (int)(float.Parse(paraList[0]) * 1000);
                    }
                }
            }

            if (!string.IsNullOrEmpty(strConAction) && !strConAction.Equals("0"))
            {
                strConAction = strConAction.Replace("\"", "");
                behaviorList = null;
                behaviorList = strConAction.Split('|');                

                if (behaviorList == null)
                {
                    behaviorList = new string[5];
                    behaviorList[0] = strConAction;
                }

                if (nCount != behaviorList.Length)
                {
                    LSLog.LogError("behavior表中参数个数与Condition不一致");
                    return false;
                }

                if (behaviorList != null && behaviorList.Length > 0)
                {
                    for (int j = 0; j < behaviorList.Length; ++j)
                    {
                        // Each field is skillId,probability and becomes one BehaviorActionData
                        // appended to that group's actions. For example, "101,0.5;102,0.25" adds
                        // Probability 500 and 250. Every field needs both comma parts.
                        string[] paraList = behaviorList[j].Split(';');

                        if (paraList == null || paraList.Length == 0 || paraList[0].Equals("0"))
                        {
                            LSLog.LogError("behavior 配置错误");
                            return false;
                        }
                        if (nCount2 != paraList.Length)
                        {
                            LSLog.LogError("behavior表中参数个数与Condition不一致");
                            return false;
                        }

                        string[] paramLIst = null;
                        for (int i = 0; i < paraList.Length; ++i)
                        {
                            paramLIst = paraList[i].Split(',');
                            if (paramLIst == null || paramLIst.Length == 0)
                            {
                                LSLog.LogError("behavior 配置错误");
                                return false;
                            }

                            BehaviorActionData behaviorData = new BehaviorActionData();
                            behaviorData.skillid = int.Parse(paramLIst[0]);
                            behaviorData.Probability = (int)(float.Parse(paramLIst[1]) * 1000);
                            data.SpecialActions[j].actions.Add(behaviorData);
                        }
                    }
                }
            }
            // Reached only when every column that was supplied matched the condition layout.
            return true;
        }

        public override void Finalized()
        {
        }

        //暂时用tplID来读取
        public BehaviorSet GetBehaviorSet(int nTplID, int weaponIndex)
        {
            BehaviorSet bSet = null;
            // Returns null when either the template key or the weapon index is missing, so callers
            // must handle null.
            if (_behaviorSets.ContainsKey(nTplID) && _behaviorSets[nTplID].ContainsKey(weaponIndex))
            {
                bSet = _behaviorSets[nTplID][weaponIndex];
            }
            return bSet;
        }
    }
}
