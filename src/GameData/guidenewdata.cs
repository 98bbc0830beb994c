/*
 * Turns the guide trigger, guide serial and guide step tables held by tablemgr into lookup
 * structures for the guide runtime. InitData sorts trigger rows into one collection per trigger
 * kind, with UI triggers grouped by UI key. It then builds one GuideSerialData per serial row,
 * with its condition and exception checks. Last, it appends each step row to the step list of its
 * serial, so serials must exist before steps are attached. The serial objects also carry runtime
 * progress (nowFinishCount, nowStepIdx); OnReloadTbl keeps finish counts across a rebuild and
 * Clear resets both.
 */
namespace GameData
{
    using System;
    using System.Collections.Generic;
    using Tableload;
    public class GuideNewData : StaticData
    {
        /// <summary>
        /// UI triggers keyed by UI key; each list keeps table order, so one key can own several
        /// triggers.
        /// </summary>
        private Dictionary<string, List<UITriggerData>> m_uiTriggerDatas;
        private List<SSTriggerData> m_ssTriggerDatas;
        private List<EntityTriggerData> m_entityTriggerDatas;
        public List<SkillFinishTriggerData> skillTriggerDatas;
        public List<PickUpItmeTriggerData> pickUpItemTriggerDatas;
        /// <summary>
        /// Serial id to serial data; holds the same objects as m_GuideSerialList, so progress
        /// changed through either one is seen by both.
        /// </summary>
        private Dictionary<int, GuideSerialData> m_GuideSerialDatas;
        /// <summary>
        /// Serials in the order they were read from the serial table.
        /// </summary>
        private List<GuideSerialData> m_GuideSerialList;

        public GuideNewData()
        {
        }

        /// <summary>
        /// Rebuilds every lookup from the current tables. All collections are replaced with new
        /// instances, so lists handed out earlier stay with the old data after a rebuild. Any
        /// int.Parse or Convert failure on malformed table text throws and stops the rebuild
        /// partway through.
        /// </summary>
        private void InitData()
        {
            StrucCTblGuideTrigger trigger;
            this.m_uiTriggerDatas = new Dictionary<string, List<UITriggerData>>();
            this.m_ssTriggerDatas = new List<SSTriggerData>();
            this.m_entityTriggerDatas = new List<EntityTriggerData>();
            this.skillTriggerDatas = new List<SkillFinishTriggerData>();
            this.pickUpItemTriggerDatas = new List<PickUpItmeTriggerData>();
            this.m_GuideSerialDatas = new Dictionary<int, GuideSerialData>();
            this.m_GuideSerialList = new List<GuideSerialData>();

            Dictionary<int, StrucCTblGuideTrigger> m_hTblGuideTrigger = tablemgr.Instance.g_oTblGuideTrigger.m_hTblGuideTrigger;

            foreach (KeyValuePair<int, StrucCTblGuideTrigger> item in m_hTblGuideTrigger)
            {
                trigger = item.Value;
                // The trigger type column is ';'-separated: the first field selects the trigger
                // kind and the remaining fields are its kind-specific parameters.
                string[] strTriggerType = trigger.m_strtriggertype.Split(';');
                if (strTriggerType == null || strTriggerType.Length <= 0)
                {
                    continue;
                }

                int triggerType = int.Parse(strTriggerType[0]);

                // A row whose type matches none of the kinds below is not stored anywhere.
                if (triggerType == (int)GuideTriggerType.UI)
                {
                    UITriggerData triggerData = new UITriggerData();
                    triggerData.EventId = trigger.m_neventid;
                    triggerData.UIKey = trigger.m_struikey;
                    triggerData.UIChild = trigger.m_struichild;
                    triggerData.DispatchType = trigger.m_nuietype;

                    // Create the per-key list on first use, then append to it.
                    if (!this.m_uiTriggerDatas.ContainsKey(triggerData.UIKey))
                        this.m_uiTriggerDatas[triggerData.UIKey] = new List<UITriggerData>();
                    this.m_uiTriggerDatas[triggerData.UIKey].Add(triggerData);
                }
                else if (triggerType == (int)GuideTriggerType.SCENE_STATUS)
                {
                    SSTriggerData sSTriggerData = new SSTriggerData();
                    sSTriggerData.EventId = trigger.m_neventid;


                    // Kept only with exactly three fields, type;state;enter. For example, a type
                    // field followed by ;5;1 gives TriggerState 5 and isEnterTrigger 1; rows with
                    // any other field count are dropped.
                    if (strTriggerType.Length == 3)
                    {
                        sSTriggerData.TriggerState = int.Parse(strTriggerType[1]);
                        sSTriggerData.isEnterTrigger = int.Parse(strTriggerType[2]);
                        this.m_ssTriggerDatas.Add(sSTriggerData);
                    }

                }
                else if (triggerType == (int)GuideTriggerType.ENTITY)
                {
                    EntityTriggerData entityTriggerData = new EntityTriggerData();
                    entityTriggerData.EventId = trigger.m_neventid;

                    // Unlike scene-status rows, entity rows are added even without coordinates.
                    // Only a four-field row (type;x;y;z) sets targetPosition and marks
                    // isEnterTrigger as 2; other rows keep the defaults.
                    if (strTriggerType.Length == 4)
                    {
                        entityTriggerData.targetPosition = new LVector3(Convert.ToSingle(strTriggerType[1]), Convert.ToSingle(strTriggerType[2]), Convert.ToSingle(strTriggerType[3]));
                        entityTriggerData.isEnterTrigger = 2;
                    }

                    this.m_entityTriggerDatas.Add(entityTriggerData);
                }
                else if (triggerType == (int)GuideTriggerType.SKILL)
                {
                    var triggerData = new SkillFinishTriggerData
                    {
                        nEventID = trigger.m_neventid
                    };

                    // The skill sort value is optional: with only the type field, nSkillSort keeps
                    // its default, and fields past the second are ignored.
                    if (strTriggerType.Length >= 2)
                    {
                        triggerData.nSkillSort = int.Parse(strTriggerType[1]);
                    }

                    skillTriggerDatas.Add(triggerData);
                }
                else if (triggerType == (int)GuideTriggerType.PICKUPITEM)
                {
                    var triggerData = new PickUpItmeTriggerData
                    {
                        nEventID = trigger.m_neventid
                    };

                    // Same rule as skill triggers: the second field, when present, is the item id.
                    if (strTriggerType.Length >= 2)
                    {
                        triggerData.nItemID = int.Parse(strTriggerType[1]);
                    }

                    pickUpItemTriggerDatas.Add(triggerData);
                }
            }

            // Serials are built before steps because the step loop below attaches each step to an
            // already parsed serial by id.
            using var iter = tablemgr.Instance.g_oTblGuideSerial.m_hTblGuideSerial.GetEnumerator();
            while (iter.MoveNext())
            {
                if (m_GuideSerialDatas.ContainsKey(iter.Current.Key))
                    continue;

                GuideSerialData data = new GuideSerialData
                {
                    Id = iter.Current.Value.m_nid,
                    Name = iter.Current.Value.m_strname,
                    Priority = iter.Current.Value.m_npriority,
                    PreSerialId = iter.Current.Value.m_nPreSerialId,
                    copyId = iter.Current.Value.m_nCopyId
                };

                // Mutex ids are parsed only when the column is neither empty nor "0"; otherwise
                // MutexGuideIdList is left as the constructor set it. Inside, "0" and empty parts
                // are skipped, so "3;0;7" yields [3, 7].
                if (iter.Current.Value.m_strMutexGuideId != "" && iter.Current.Value.m_strMutexGuideId != "0")
                {
                    data.MutexGuideIdList = new List<int>();
                    string[] m_strMutexGuideIdDatas = iter.Current.Value.m_strMutexGuideId.Split(';');
                    if (m_strMutexGuideIdDatas != null)
                    {
                        for (int index = 0; index < m_strMutexGuideIdDatas.Length; index++)
                        {
                            if (m_strMutexGuideIdDatas[index] == "" || m_strMutexGuideIdDatas[index] == "0")
                                continue;

                            data.MutexGuideIdList.Add(int.Parse(m_strMutexGuideIdDatas[index]));
                        }
                    }
                }

                data.Count = iter.Current.Value.m_nCount;
                data.Skip = iter.Current.Value.m_nSkip;
                data.KeyStep = iter.Current.Value.m_nKeyStep;
                data.Guide_Mode = iter.Current.Value.m_nGuide_Mode;

                // Conditions are '|'-separated groups of type;param;...; empty groups, "0" groups
                // and groups whose type is 0 are skipped. For "4;a;b|0|5" the result is two
                // checks: type 4 with params [a, b] and type 5 with no params.
                data.triggerCheckDataList = new List<GuideTriCheckData>();
                data.exceptionDataList = new List<GuideTriCheckData>();

                string[] datas = iter.Current.Value.m_strCondition.Split('|');
                for (int i = 0; i < datas.Length; i++)
                {
                    if (datas[i] == "" || datas[i] == "0")
                        continue;

                    string[] par = datas[i].Split(';');
                    if (par == null || par.Length == 0 || par[0] == "0")
                        continue;

                    GuideTriCheckData cdata = new GuideTriCheckData();
                    cdata.iType = int.Parse(par[0]);
                    cdata.Param = new List<string>();
                    for (int j = 1; j < par.Length; j++)
                    {
                        cdata.Param.Add(par[j]);
                    }
                    data.triggerCheckDataList.Add(cdata);
                }

                // Exception checks use the same group format and skipping rules as the conditions
                // above.
                datas = iter.Current.Value.m_strException.Split('|');
                for (int i = 0; i < datas.Length; i++)
                {
                    if (datas[i] == "" || datas[i] == "0")
                        continue;

                    string[] par = datas[i].Split(';');
                    if (par == null || par.Length == 0 || par[0] == "0")
                        continue;

                    GuideTriCheckData cdata = new GuideTriCheckData();
                    cdata.iType = int.Parse(par[0]);
                    cdata.Param = new List<string>();
                    for (int j = 1; j < par.Length; j++)
                    {
                        cdata.Param.Add(par[j]);
                    }
                    data.exceptionDataList.Add(cdata);
                }

                // The serial is registered under its table key in the map and appended to the
                // ordered list.
                m_GuideSerialDatas[iter.Current.Key] = data;
                this.m_GuideSerialList.Add(data);
            }

            Dictionary<int, StrucCTblGuideStep> guideStep = tablemgr.Instance.g_oTblGuideStep.m_hTblGuideStep;

            foreach (KeyValuePair<int, StrucCTblGuideStep> item in guideStep)
            {
                StrucCTblGuideStep tblStep = item.Value;

                GuideOneStepData stepData = new GuideOneStepData();

                // The event column is positional: event|disappear|finish|preStepIdx|extra. Missing
                // trailing fields take defaults, so "101|3;4|102|2" gives EventId 101,
                // DisAppearEvent "3;4", FinishEvent 102, PreStepSerialIdx 2 and IgnoreTopUI false.
                // Only the first field is required.
                string[] streventidArray = tblStep.m_streventid.Split('|');
                stepData.EventId = int.Parse(streventidArray[0]);
                stepData.Id = tblStep.m_nid;
                stepData.Name = tblStep.m_strname;
                stepData.DisAppearEvent = streventidArray.Length > 1 ? streventidArray[1] : "0";
                stepData.FinishEvent = streventidArray.Length > 2 ? int.Parse(streventidArray[2]) : 0;
                stepData.PreStepSerialIdx = streventidArray.Length > 3 ? int.Parse(streventidArray[3]) : 0;

                // 是否忽略顶层UI遮罩
                stepData.IgnoreTopUI = streventidArray.Length > 4;

                // Handle type column: the first ';' field is the handle type, and every later
                // field is kept in order as a string parameter.
                string[] strhandletype = tblStep.m_strhandletype.Split(';');
                stepData.HandleType = int.Parse(strhandletype[0]);
                for (int i = 1; i < strhandletype.Length; i++)
                {
                    stepData.HandleParam.Add(strhandletype[i]);
                }

                stepData.UIChild = tblStep.m_struichild;
                // Double quotes are stripped from the content text.
                stepData.UIContent = tblStep.m_strUIContent.Replace("\"", "");
                stepData.SoundGuide = tblStep.m_strSoundGuide;
                stepData.dyuiScrollViewEvent = tblStep.m_strdyuiscrollviewevent;
                stepData.dyAddUIKey = tblStep.m_strdyuikey;
                stepData.dyAddUIChild = tblStep.m_strdyuichild;
                stepData.childUIType = tblStep.m_nchildUIType;
                stepData.UIChildPos = tblStep.m_struichildpos;
                stepData.guideType = tblStep.m_nguidetype;
                stepData.duration = Convert.ToSingle(tblStep.m_strduration);
                stepData.waitTime = tblStep.m_nwaitTime;
                // waitTime is stored in tenths; UIWaitTime converts it, so 25 becomes 2.5.
                stepData.UIWaitTime = stepData.waitTime * 1.0f / 10.0f;
                stepData.SerialId = tblStep.m_nSerialId;

                stepData.disAppearList = new List<int>();
                stepData.dyUIChildList = new List<string>();
                stepData.uiChildList = new List<string>();
                stepData.uiChildPositionList = new List<MyVector3>();
                stepData.uiRotateList = new List<float>();
                stepData.uiNotUseOffset = new List<byte>();
                stepData.dyUIScrollViewEventList = new List<DyUIScrollViewEvent>();

                //disAppearList
                var strDisappear = stepData.DisAppearEvent.Split(';');
                // Each ';' part of the disappear field goes through Convert.ToInt32, so every part
                // must be an integer; the default "0" yields [0].
                if (strDisappear != null && strDisappear.Length > 0)
                {
                    int disappearLength = strDisappear.Length;
                    for (int i = 0; i < disappearLength; i++)
                    {
                        stepData.disAppearList.Add(Convert.ToInt32(strDisappear[i]));
                    }
                }

                // Scroll view events are '|'-separated path;pivot pairs, and any part without
                // exactly two fields is skipped. For example, "a/b;1|x" keeps only the pair (a/b,
                // 1).
                var strScrollpane = stepData.dyuiScrollViewEvent.Split('|');
                if (strScrollpane != null && strScrollpane.Length > 0)
                {
                    int length = strScrollpane.Length;
                    for (int i = 0; i < length; i++)
                    {
                        var strItem = strScrollpane[i].Split(';');
                        if (strItem != null && strItem.Length == 2)
                        {
                            DyUIScrollViewEvent scrollEvent = new DyUIScrollViewEvent();
                            scrollEvent.strWidgetPath = strItem[0];
                            scrollEvent.widgetPivot = int.Parse(strItem[1]);
                            stepData.dyUIScrollViewEventList.Add(scrollEvent);
                        }
                    }
                }
                //dyUIChildList
                var strUIChildList = stepData.dyAddUIChild.Split('|');
                // No filtering here: every '|' part is kept, so an empty column yields one
                // empty-string entry.
                if (strUIChildList != null && strUIChildList.Length > 0)
                {
                    int uiChildLength = strUIChildList.Length;
                    for (int i = 0; i < uiChildLength; i++)
                    {
                        stepData.dyUIChildList.Add(strUIChildList[i]);
                    }
                }

                //uiChildList
                var strChildUIList = stepData.UIChild.Split('|');
                // Unlike the dynamic child list, an empty or "0" column leaves uiChildList empty.
                if (strChildUIList != null && strChildUIList.Length > 0 && stepData.UIChild != "" && stepData.UIChild != "0")
                {
                    int uiChildLength = strChildUIList.Length;
                    for (int i = 0; i < uiChildLength; i++)
                    {
                        stepData.uiChildList.Add(strChildUIList[i]);
                    }
                }


                // Each '|' part is either "0" or x;y;z[;offset[;rotate]]. A "0" part adds only a
                // zero position, with no rotation or offset entry, so uiRotateList and
                // uiNotUseOffset line up index by index with uiChildPositionList only when no part
                // is "0". For "1;2;3;1;90" the step gets position (1,2,3), offset flag 1 and
                // rotation 90; "1;2;3" gets rotation 0 and offset 0.
                var strUIChildPositionList = stepData.UIChildPos.Split('|');
                if (strUIChildPositionList != null && strUIChildPositionList.Length > 0 && stepData.UIChildPos != "" && stepData.UIChildPos != "0")
                {
                    int uiChildPositionLength = strUIChildPositionList.Length;
                    for (int i = 0; i < uiChildPositionLength; i++)
                    {
                        if (strUIChildPositionList[i] == "0")
                            stepData.uiChildPositionList.Add(MyVector3.zero);
                        else
                        {
                            var str = strUIChildPositionList[i].Split(';');
                            stepData.uiChildPositionList.Add(new MyVector3(Convert.ToSingle(str[0]), Convert.ToSingle(str[1]), Convert.ToSingle(str[2])));
                            if (str.Length == 5)
                            {
                                stepData.uiRotateList.Add(Convert.ToSingle(str[4]));
                            }
                            else
                            {
                                stepData.uiRotateList.Add(0);
                            }
                            // The offset flag at index 3 is read when at least four parts are
                            // given; otherwise 0 is stored.
                            if (str.Length >= 4)
                            {
                                stepData.uiNotUseOffset.Add(Convert.ToByte(str[3]));
                            }
                            else
                            {
                                stepData.uiNotUseOffset.Add(0);
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(tblStep.m_strUnlockNewFuncParam) && !tblStep.m_strUnlockNewFuncParam.Equals("0"))
                {
                    //0为不处理
                    var strUnlockNewFuncParam = tblStep.m_strUnlockNewFuncParam.Split('|');
                    //== 功能标题name列表|moveEndX;moveEndY;moveEndZ|运动轨迹动画时间|动画开始延时|文字背景渐变动画时间|动画开始延时|文字内容渐变动画时间|动画开始延时
                    if (strUnlockNewFuncParam != null && strUnlockNewFuncParam.Length == 8)
                    {
                        // The second field is a vector handed to ParseVec with ';' as separator;
                        // the other seven fields are parsed as floats.
                        stepData.unlockNewFucParam = new GuideUnlockNewFuncParam();
                        stepData.unlockNewFucParam.funcSprName = strUnlockNewFuncParam[0];
                        stepData.unlockNewFucParam.track_destination = this.ParseVec(strUnlockNewFuncParam[1], ';');
                        stepData.unlockNewFucParam.track_move_duration = float.Parse(strUnlockNewFuncParam[2]);
                        stepData.unlockNewFucParam.track_move_delay = float.Parse(strUnlockNewFuncParam[3]);
                        stepData.unlockNewFucParam.track_alpha_duration = float.Parse(strUnlockNewFuncParam[4]);
                        stepData.unlockNewFucParam.track_alpha_delay = float.Parse(strUnlockNewFuncParam[5]);
                        stepData.unlockNewFucParam.content_alpha_duration = float.Parse(strUnlockNewFuncParam[6]);
                        stepData.unlockNewFucParam.content_alpha_delay = float.Parse(strUnlockNewFuncParam[7]);
                    }
                    else
                    {
                        // With the wrong field count the step is still kept, just without unlock
                        // parameters.
                        LSLog.LogError("guidestep xml表格 UnlockNewFuncParam字段配置个数错误");
                    }
                }


                // Steps are appended in step-table order, and SerialIdx is the 1-based position
                // just taken: the third step attached to a serial gets SerialIdx 3. A step whose
                // serial id is not in the serial table is logged and dropped.
                if (m_GuideSerialDatas.ContainsKey(stepData.SerialId))
                {
                    m_GuideSerialDatas[stepData.SerialId].stepList.Add(stepData);
                    stepData.SerialIdx = m_GuideSerialDatas[stepData.SerialId].stepList.Count;
                    stepData.mySerialData = m_GuideSerialDatas[stepData.SerialId];
                }
                else
                {
                    LSLog.LogError(string.Format("Not find this id : {0}", stepData.SerialId));
                }

            }

            // The source tables are released once parsed. A later InitData call, such as the one
            // from OnReloadTbl, needs tablemgr to have loaded them again first.
            tablemgr.Instance.g_oTblGuideTrigger = null;
            tablemgr.Instance.g_oTblGuideStep = null;
            tablemgr.Instance.g_oTblGuideSerial = null;
        }

        /// <summary>
        /// Parses the tables before the base initialization runs.
        /// </summary>
        public override bool Initialize()
        {
            this.InitData();

            return base.Initialize();
        }

        /// <summary>
        /// Rebuilds from reloaded tables while keeping each serial's nowFinishCount. Counts are
        /// saved by serial id, InitData replaces all serial objects, and saved counts are copied
        /// back for ids that still exist. Serials new to the table start with their default count,
        /// and nowStepIdx is not carried over.
        /// </summary>
        public void OnReloadTbl()
        {
            Dictionary<int, int> preDataFinishCount = new Dictionary<int, int>();
            using var iterPre = this.m_GuideSerialDatas.GetEnumerator();
            while (iterPre.MoveNext())
                preDataFinishCount[iterPre.Current.Key] = iterPre.Current.Value.nowFinishCount;

            this.InitData();

            using var iter = this.m_GuideSerialDatas.GetEnumerator();
            while (iter.MoveNext())
            {
                if (preDataFinishCount.ContainsKey(iter.Current.Key))
                    iter.Current.Value.nowFinishCount = preDataFinishCount[iter.Current.Key];
            }
        }

        public override void Finalized()
        {
            base.Finalized();
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, or null when no UI trigger uses this key.
        /// </summary>
        public List<UITriggerData> GetUITriggerData(string uikey)
        {
            if (!m_uiTriggerDatas.ContainsKey(uikey))
                return null;

            return m_uiTriggerDatas[uikey];
        }

        /// <summary>
        /// Builds a new list holding every entity trigger, so callers may change it without
        /// touching the stored list.
        /// </summary>
        public List<EntityTriggerData> GetEntityTriggerData(int entityid, int stageid)
        {
            using var iter = m_entityTriggerDatas.GetEnumerator();
            List<EntityTriggerData> list = new List<EntityTriggerData>();
            while (iter.MoveNext())
            {
                list.Add(iter.Current);
            }
            return list;
        }

        /// <summary>
        /// Likewise returns a new list with every scene-status trigger.
        /// </summary>
        public List<SSTriggerData> GetSSTriggerData(int stageid)
        {
            using var iter = m_ssTriggerDatas.GetEnumerator();

            List<SSTriggerData> list = new List<SSTriggerData>();
            while (iter.MoveNext())
            {
                list.Add(iter.Current);
            }

            return list;
        }
        /// <summary>
        /// Returns false only when the serial is known, its PreSerialId names another known serial,
        /// and that predecessor has Count 1 but nowFinishCount below 1. For example, a predecessor
        /// with Count 1 and nowFinishCount 0 blocks. With nowFinishCount 1, a Count other than 1,
        /// or a PreSerialId that is not a key, the result is true. An unknown serial also gives
        /// true.
        /// </summary>
        public bool CheckStepFinish(GuideSerialData data)
        {
            if (m_GuideSerialDatas.ContainsKey(data.Id))
            {
                if (m_GuideSerialDatas.ContainsKey(m_GuideSerialDatas[data.Id].PreSerialId))
                {
                    if (m_GuideSerialDatas[m_GuideSerialDatas[data.Id].PreSerialId].Count == 1
                        && m_GuideSerialDatas[m_GuideSerialDatas[data.Id].PreSerialId].nowFinishCount < 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Overwrites the finish count of a known serial; unknown ids are ignored.
        /// </summary>
        public void SetGuideOneStepFinishCount(int id, int count)
        {
            if (m_GuideSerialDatas.ContainsKey(id))
            {
                m_GuideSerialDatas[id].nowFinishCount = count;
            }

        }

        /// <summary>
        /// Returns the live ordered list, so changes to it affect the stored data.
        /// </summary>
        public List<GuideSerialData> GetGuideSerialStepData()
        {
            return this.m_GuideSerialList;
        }

        public GuideSerialData GetGuideSerialStepDataById(int id)
        {
            if (m_GuideSerialDatas.ContainsKey(id))
                return m_GuideSerialDatas[id];
            return null;
        }

        /// <summary>
        /// Returns the serial's live step list in attach order, or null for an unknown serial.
        /// </summary>
        public List<GuideOneStepData> GetGuideOneStepDataBySerialId(int serialid)
        {
            if (m_GuideSerialDatas.ContainsKey(serialid))
                return m_GuideSerialDatas[serialid].stepList;
            return null;
        }

        /// <summary>
        ///  清空所有数据 主要用于反复进战歌练习场 或者 极限闯关
        /// </summary>
        public override void Clear()
        {
            // Resets only runtime progress: the finish count and, through each step's
            // back-reference to its serial, the current step index. Parsed triggers, serials and
            // steps stay in place.
            using var iter = this.m_GuideSerialDatas.GetEnumerator();
            while (iter.MoveNext())
            {
                iter.Current.Value.nowFinishCount = 0;
                var steps = iter.Current.Value.stepList;
                if (steps != null)
                {
                    for (int i = 0; i < steps.Count; i++)
                    {
                        steps[i].mySerialData.nowStepIdx = 0;
                    }
                }
            }
        }
    }
}
