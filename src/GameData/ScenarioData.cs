using LitJson;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameData
{
    public class ScenarioData : StaticData
    {
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, StageTrigger> m_dictStageTrigger;
        [PartialSectionAttribute("Serialize")]
        public Dictionary<int, ScenarioUnit> m_dictScenarioUnit;

        Dictionary<int, ScenarioDialog> m_dictDialogUnit;
        Dictionary<int, Bubble> m_dictBubbleUnit;

        public GameDataLoader dataLoader
        {
            get
            {
                if (ManagerLayer.Instance != null)
                {
                    return ManagerLayer.Instance.dataLoader;
                }

                return null;
            }
        }

        public override void Serialize()
        {          
            BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
            if (bw == null)
                return;
            if (m_dictStageTrigger != null)
            {
                bw.Write(m_dictStageTrigger.Count);//写进所有字典个数Count
                foreach (KeyValuePair<int, StageTrigger> kv in m_dictStageTrigger)//键值对赋值中
                {
                    bw.Write(kv.Key);//序列化k值
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);//序列化Value值
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (m_dictScenarioUnit != null)
            {
                bw.Write(m_dictScenarioUnit.Count);
                foreach (KeyValuePair<int, ScenarioUnit> kv in m_dictScenarioUnit)
                {
                    bw.Write(kv.Key);
                    if (kv.Value != null)
                    {
                        bw.Write(true);
                        kv.Value.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }            
        }

        public override void Deserialize()
        {
            BinaryReader br = DataLayer.Instance.GetStreamReader();

            int nCount = br.ReadInt32();//读取字典数
            int i = 0;
            if (nCount != -1)
            {
                m_dictStageTrigger = new Dictionary<int, StageTrigger>(nCount);
                for (; i < nCount; i++)
                {
                    int nkey = br.ReadInt32();//读取key值
                    StageTrigger value = null;

                    if (br.ReadBoolean())
                    {
                        value = new StageTrigger();
                        value.Deserialize(br);
                    }
                    m_dictStageTrigger.Add(nkey, value);
                }
            }

            int nCount2 = br.ReadInt32();
            if (nCount2 != -1) {
                m_dictScenarioUnit = new Dictionary<int, ScenarioUnit>(nCount2);
                for (i = 0; i < nCount2; i++) {
                    int nkey = br.ReadInt32();
                    ScenarioUnit value = null;
                    if (br.ReadBoolean()) {
                        value = new ScenarioUnit();
                        value.Deserialize(br);
                    }
                    m_dictScenarioUnit.Add(nkey, value);
                }
            }

            Deserialize_End();
        }

        public override bool Initialize()
        {
            SetScenarioLanguage();

            return true;
        }

        public override void Finalized()
        {
        }

        public override void LoadGameData()
        {
            m_dictStageTrigger = new Dictionary<int, StageTrigger>();
            m_dictScenarioUnit = new Dictionary<int, ScenarioUnit>();
            LoadXmlSceFile(XmlFile.Scenario);
            LoadXmlTriggerFile(XmlFile.ScenarioTrigger);
        }

        /// <summary>
        /// 重新加载剧情
        /// </summary>
        public void OnReloadScenario()
        {
            m_dictStageTrigger.Clear();
            m_dictScenarioUnit.Clear();
            m_dictDialogUnit.Clear();
            m_dictBubbleUnit.Clear();
            LoadXmlSceFile(XmlFile.Scenario);
            LoadXmlTriggerFile(XmlFile.ScenarioTrigger);
            ReLoadScenarioLanguage();
        }

        public StageTrigger GetStageTrigger(int nStageID)
        {
            if (m_dictStageTrigger.ContainsKey(nStageID))
                return m_dictStageTrigger[nStageID];
            return null;
        }

        public ScenarioUnit GetScenarioUnit(int nScenarioID)
        {
            if (m_dictScenarioUnit.ContainsKey(nScenarioID))
                return m_dictScenarioUnit[nScenarioID];
            return null;
        }

        public ScenarioDialog GetScenarioDialog(int nDialogID)
        {
            if (m_dictDialogUnit.ContainsKey(nDialogID))
                return m_dictDialogUnit[nDialogID];

            return null;
        }
        public Bubble GetBubbleTalk(int nBubbleID)
        {
            if (m_dictBubbleUnit.ContainsKey(nBubbleID))
                return m_dictBubbleUnit[nBubbleID];

            return null;
        }

        public int Parse_Int(string strAttr)
        {
            if (string.IsNullOrEmpty(strAttr))
                return -1;
            return (int.Parse(strAttr));
        }

        public bool Parse_Bool(string strAttr)
        {
            if (string.IsNullOrEmpty(strAttr))
                return false;
            return (int.Parse(strAttr) > 0);
        }

        /// <summary>
        /// 加载Trigger的文件
        /// </summary>
        /// <param name="strFileName"></param>
        void LoadXmlTriggerFile(string strFileName)
        {
            string strXmlFile = dataLoader.LoadXmlFile(strFileName);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(strXmlFile);

            XmlNode FirstNode = xmlDoc.SelectSingleNode("ScenarioTrigger");
            if (FirstNode != null)
            {
                XmlElement child;
                //stage级
                for (XmlNode stageNode = FirstNode.SelectSingleNode("Stage");
                    stageNode != null && (stageNode.Name.Equals("Stage") || !(stageNode is XmlElement)); stageNode = stageNode.NextSibling)
                {
                    XmlElement stageElem = stageNode as XmlElement;
                    if (stageElem == null)
                        continue;
                    StageTrigger stage = new StageTrigger();
                    stage.nStageID = int.Parse(stageElem.GetAttribute("StageID"));

                    //trigger部分
                    for (XmlNode childNode = stageElem.FirstChild; childNode != null; childNode = childNode.NextSibling)
                    {
                        child = childNode as XmlElement;
                        if (child == null)
                            continue;
                        int nType = int.Parse(child.GetAttribute("Type"));
                        switch (nType)
                        {
                            case (int)ScenarioTriggerType.SEET_ON_BOOSHP:
                                {
                                    AddBossHpTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_BOOSHP_LOOP:
                                {
                                    AddBossHpLoopTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_ENTER_SCENE:
                                {
                                    AddEnterSceneTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_MONSTERCOUNT:
                                {
                                    AddMonsterCountTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_MOVE:
                                {
                                    AddMoveTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_ENTITYAPPEAR:
                                {
                                    AddEntityAppearTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_GUIDE:
                                {
                                    AddGuideTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_MONSTER_DEATH:
                                {
                                    AddMonsterDeathTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_PARTMONSTER_DEATH:
                                {
                                    AddPartMonsterDeathTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_PUSHMAP:
                                {
                                    AddPushMapTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_PARTEND:
                                {
                                    AddPartEndTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_HEROENTEREND:
                                {
                                    AddHeroEnterEndTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SSET_ON_RUDERDEAD:
                                {
                                    AddRuderEndSceneTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SSET_DOOROPEN:
                                {
                                    AddDoorOpenTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_LEAVE_SCENE:
                                {
                                    AddLeaveStageTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_LEAVE_COPY:
                                {
                                    AddLeaveCopyTrigger(stage, child);
                                }
                                break;
                            case (int)ScenarioTriggerType.SEET_ON_SCENARIO_END:
                                {
                                    AddScenarioEndTrigger(stage, child);
                                }
                                break;
                        }
                    }

                    if (!m_dictStageTrigger.ContainsKey(stage.nStageID))
                    {
                        m_dictStageTrigger.Add(stage.nStageID, stage);
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        void SetScenarioLanguage()
        {
            LanguageXmlData data = DataLayer.Instance.languageXmlData;
            m_dictDialogUnit = data.ScebarioLanguageData.m_dictDialogUnit;
            m_dictBubbleUnit = data.ScebarioLanguageData.m_dictBubbleUnit;
        }

		void ReLoadScenarioLanguage()
        {
            LanguageXmlData data = DataLayer.Instance.languageXmlData;
            data.ScebarioLanguageData.Load();
			m_dictDialogUnit = data.ScebarioLanguageData.m_dictDialogUnit;
			m_dictBubbleUnit = data.ScebarioLanguageData.m_dictBubbleUnit;
        }

        public void AddBossHpLoopTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_BossLifeLoop trigger_Boss = new Trigger_BossLifeLoop();

            if(child.HasAttribute("id"))
                trigger_Boss.id = int.Parse(child.GetAttribute("id"));
            if(child.HasAttribute("trigger"))
                trigger_Boss.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_Boss.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_Boss.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_Boss.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_Boss.nMonsterID = long.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("ExtraParam0"))
                trigger_Boss.nLifePre = int.Parse(child.GetAttribute("ExtraParam0"));
            if (child.HasAttribute("DelayTime"))
                trigger_Boss.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_Boss);
        }

        public void AddBossHpTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_BossLife trigger_Boss = new Trigger_BossLife();

            if(child.HasAttribute("id"))
                trigger_Boss.id = int.Parse(child.GetAttribute("id"));
            if(child.HasAttribute("trigger"))
                trigger_Boss.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_Boss.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_Boss.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_Boss.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_Boss.nMonsterID = long.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("ExtraParam0"))
                trigger_Boss.nLifePre = int.Parse(child.GetAttribute("ExtraParam0"));
            if (child.HasAttribute("DelayTime"))
                trigger_Boss.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_Boss);
        }

        public void AddEnterSceneTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_StageEnter trigger_Enter = new Trigger_StageEnter();

            if (child.HasAttribute("id"))
                trigger_Enter.id = int.Parse(child.GetAttribute("id"));
            if(child.HasAttribute("trigger"))
                trigger_Enter.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_Enter.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ScenarioID"))
                trigger_Enter.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("DelayTime"))
                trigger_Enter.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_Enter);
        }

        public void AddRuderEndSceneTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_RurderEnd trigger_Ruder = new Trigger_RurderEnd();

            if (child.HasAttribute("id"))
                trigger_Ruder.id = int.Parse(child.GetAttribute("id"));
            if(child.HasAttribute("trigger"))
                trigger_Ruder.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_Ruder.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_Ruder.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_Ruder.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("DelayTime"))
                trigger_Ruder.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_Ruder);
        }

        public void AddLeaveStageTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_StageLeave trigger_Leave = new Trigger_StageLeave();

            if (child.HasAttribute("id"))
                trigger_Leave.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_Leave.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_Leave.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_Leave.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_Leave.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_Leave.nDoorID = int.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("DelayTime"))
                trigger_Leave.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_Leave);
        }

        public void AddScenarioEndTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_ScenarioEnd trigger_ScencarioEnd = new Trigger_ScenarioEnd();

            if (child.HasAttribute("id"))
                trigger_ScencarioEnd.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_ScencarioEnd.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_ScencarioEnd.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_ScencarioEnd.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_ScencarioEnd.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_ScencarioEnd.m_scenarioId = int.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("DelayTime"))
                trigger_ScencarioEnd.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_ScencarioEnd);
        }
        
        public void AddLeaveCopyTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_CopyLeave trigger_Leave = new Trigger_CopyLeave();

            if (child.HasAttribute("id"))
                trigger_Leave.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_Leave.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_Leave.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_Leave.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_Leave.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_Leave.nCopyID = int.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("DelayTime"))
                trigger_Leave.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_Leave);
        }

        public void AddDoorOpenTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_DoorOpen trigger_Door = new Trigger_DoorOpen();

            if(child.HasAttribute("id"))
                trigger_Door.id = int.Parse(child.GetAttribute("id"));
            if(child.HasAttribute("trigger"))
                trigger_Door.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_Door.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_Door.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_Door.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_Door.nDoorID = int.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("DelayTime"))
                trigger_Door.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_Door);
        }

        public void AddEntityAppearTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_EntityAppear trigger_Entity = new Trigger_EntityAppear();

            if (child.HasAttribute("id"))
                trigger_Entity.id = int.Parse(child.GetAttribute("id"));
            if(child.HasAttribute("trigger"))
                trigger_Entity.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_Entity.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_Entity.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_Entity.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_Entity.nActorID = long.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("DelayTime"))
                trigger_Entity.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_Entity);
        }

        public void AddMonsterCountTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_MonsterCount trigger_MonsterCount = new Trigger_MonsterCount();

            if (child.HasAttribute("id"))
                trigger_MonsterCount.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_MonsterCount.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_MonsterCount.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_MonsterCount.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_MonsterCount.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_MonsterCount.nMonsterID = int.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("ExtraParam0"))
                trigger_MonsterCount.nCount = int.Parse(child.GetAttribute("ExtraParam0"));
            if (child.HasAttribute("DelayTime"))
                trigger_MonsterCount.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_MonsterCount);
        }

        public void AddMoveTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_StagePosRange trigger_PosRange = new Trigger_StagePosRange();

            if (child.HasAttribute("id"))
                trigger_PosRange.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_PosRange.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_PosRange.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_PosRange.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_PosRange.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ExtraParam0"))
                trigger_PosRange.vecDesPos = ParseVec4(child.GetAttribute("ExtraParam0"), ',');
            if (child.HasAttribute("DelayTime"))
                trigger_PosRange.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_PosRange);
        }
        public void AddGuideTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_Guide trigger_Guide = new Trigger_Guide();
            if (child.HasAttribute("id"))
                trigger_Guide.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_Guide.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_Guide.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_Guide.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_Guide.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_Guide.guideId = int.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("DelayTime"))
                trigger_Guide.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_Guide);
        }

        public void AddMonsterDeathTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_MonsterDeath trigger_MonsterDeath = new Trigger_MonsterDeath();

            if (child.HasAttribute("id"))
                trigger_MonsterDeath.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_MonsterDeath.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_MonsterDeath.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_MonsterDeath.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_MonsterDeath.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ActorID"))
                trigger_MonsterDeath.nActorID = int.Parse(child.GetAttribute("ActorID"));
            if (child.HasAttribute("DelayTime"))
                trigger_MonsterDeath.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_MonsterDeath);
        }

        public void AddPartMonsterDeathTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_PartMonsterDeath trigger_PartDeath = new Trigger_PartMonsterDeath();

            if (child.HasAttribute("id"))
                trigger_PartDeath.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_PartDeath.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_PartDeath.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_PartDeath.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_PartDeath.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ExtraParam0"))
                trigger_PartDeath.nPartId = int.Parse(child.GetAttribute("ExtraParam0"));
            if (child.HasAttribute("DelayTime"))
                trigger_PartDeath.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_PartDeath);
        }

        public void AddPushMapTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_PushMap trigger_PushMap = new Trigger_PushMap();

            if (child.HasAttribute("id"))
                trigger_PushMap.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_PushMap.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_PushMap.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_PushMap.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_PushMap.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ExtraParam0"))
            {
                string[] strList = null;
                strList = child.GetAttribute("ExtraParam0").Split(';');
                if (strList.Length == 2)
                {
                    trigger_PushMap.m_bPushEnd = IntToBool(strList[0]);
                    trigger_PushMap.m_nPartID = int.Parse(strList[1]);
                }
                else
                {
                    LSLog.LogError("ScenarioTrigger表配置错误 ID:" + trigger_PushMap.id + "ExtraParam0 参数不为2");
                }
            }
            if (child.HasAttribute("DelayTime"))
                trigger_PushMap.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_PushMap);
        }

        public void AddPartEndTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_PartEnd trigger_PartEnd = new Trigger_PartEnd();

            if (child.HasAttribute("id"))
                trigger_PartEnd.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_PartEnd.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_PartEnd.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_PartEnd.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_PartEnd.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("ExtraParam0"))
                trigger_PartEnd.m_nPartID = int.Parse(child.GetAttribute("ExtraParam0"));
            if (child.HasAttribute("DelayTime"))
                trigger_PartEnd.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_PartEnd);
        }
        public void AddHeroEnterEndTrigger(StageTrigger root, XmlElement child)
        {
            Trigger_HeroEnterEnd trigger_HeroEnterEnd = new Trigger_HeroEnterEnd();

            if (child.HasAttribute("id"))
                trigger_HeroEnterEnd.id = int.Parse(child.GetAttribute("id"));
            if (child.HasAttribute("trigger"))
                trigger_HeroEnterEnd.trigger = int.Parse(child.GetAttribute("trigger"));
            if (child.HasAttribute("Type"))
                trigger_HeroEnterEnd.nType = int.Parse(child.GetAttribute("Type"));
            if (child.HasAttribute("ActorType"))
                trigger_HeroEnterEnd.nActorType = int.Parse(child.GetAttribute("ActorType"));
            if (child.HasAttribute("ScenarioID"))
                trigger_HeroEnterEnd.nScenarioID = int.Parse(child.GetAttribute("ScenarioID"));
            if (child.HasAttribute("DelayTime"))
                trigger_HeroEnterEnd.nDelayTime = int.Parse(child.GetAttribute("DelayTime"));

            root.m_stageTrigger.Add(trigger_HeroEnterEnd);
        }

        /// <summary>
        /// 加载剧情的文件
        /// </summary>
        /// <param name="strFileName"></param>
        void LoadXmlSceFile(string strFileName)
        {
            string strXmlFile = dataLoader.LoadXmlFile(strFileName);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(strXmlFile);

            XmlNode FirstNode = xmlDoc.SelectSingleNode("ScenarioData");
            for (XmlNode scenarioNode = FirstNode.FirstChild; scenarioNode != null; scenarioNode = scenarioNode.NextSibling)
            {
                XmlElement scenarioElem = scenarioNode as XmlElement;
                if (scenarioElem == null)
                    continue;
                ScenarioUnit ScenarioUnit = new ScenarioUnit();
                ScenarioUnit.nScenarioID = int.Parse(scenarioElem.GetAttribute("ID"));

                if (scenarioElem.HasAttribute("skip"))
                    ScenarioUnit.canSkip = int.Parse(scenarioElem.GetAttribute("skip")) > 0;
                else
                    ScenarioUnit.canSkip = true;


                XmlNode childNode = scenarioElem.FirstChild;
                int actorOrder = 0;
                for (; childNode != null; childNode = childNode.NextSibling)
                {
                    XmlElement child = childNode as XmlElement;
                    if (child == null)
                        continue;
                    StepUnit stepUnit = new StepUnit();
                    for (XmlNode actorNode = child.FirstChild; actorNode != null; actorNode = actorNode.NextSibling)
                    {
                        XmlElement actorElm = actorNode as XmlElement;
                        if (actorElm == null)
                            continue;
                        AddActorUnit(actorElm, stepUnit, ScenarioUnit.nScenarioID, actorOrder);
                        actorOrder++;
                    }
                    if(child.LocalName == "EndStep")
                        ScenarioUnit.listEndStep.Add(stepUnit);
                    else
                        ScenarioUnit.listStep.Add(stepUnit);
                }

                if (!m_dictScenarioUnit.ContainsKey(ScenarioUnit.nScenarioID))
                {
                    m_dictScenarioUnit.Add(ScenarioUnit.nScenarioID, ScenarioUnit);
                }
                else
                {
                    continue;
                }
            }
        }

        public bool AddFaceRightUnit(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            string[] strShowids = null;
            string[] strParams = null;

            strAttr  = actorElm.GetAttribute("Showid");
            strShowids = strAttr.Split(';');
            strAttr = actorElm.GetAttribute("ShowSet");
            strParams = strAttr.Split(';');

            if (strShowids.Length != strParams.Length)
            {
                LSLog.LogError("剧情ID" + nScenarioID + " 类型14参数的个数不对");
                return false;
            }
            
            int nLen = strShowids.Length;
            for (int i =0; i < nLen; i++)
            {
                stShowLooseData showLooseData = stShowLooseData.Clear;
                showLooseData.showType = (ShowLooseType)int.Parse(strShowids[i]);
                if (showLooseData.showType == ShowLooseType.SLT_Face)
                {
                    showLooseData.bFaceLeft = IntToBool(strParams[i]);
                }
                else if (showLooseData.showType == ShowLooseType.SLT_Pos)
                {
                    showLooseData.vecPos = LSDataHelper.ParseVec(strParams[i], ',');
                }
                else if (showLooseData.showType == ShowLooseType.SLT_BanOffset)
                {
                    showLooseData.bBanOffset = IntToBool(strParams[i]);
                }
                else if(showLooseData.showType == ShowLooseType.SLT_God)
                {
                    showLooseData.bGod = IntToBool(strParams[i]);
                }
                else if (showLooseData.showType == ShowLooseType.SLT_NotHurt)
                {
                    showLooseData.bNotHurt = IntToBool(strParams[i]);
                }

                actorUnit.showlist.Add(showLooseData);
            }          
            return true;
        }

        public bool AddFindPathUnit(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            string[] strParams = null;
            strAttr = actorElm.GetAttribute("ShowSet");
            strParams = strAttr.Split(';');
            if (strParams != null)
            {
                if (strParams.Length == 1)
                {
                    actorUnit.vecEndPos = LSDataHelper.ParseVec(strParams[0], ',');
                }
                else if (strParams.Length == 2)
                {
                    if (strParams[0] == "0")
                    {
                        actorUnit.bDyPos = true;
                    }
                    else
                    {
                        actorUnit.vecBeginPos = LSDataHelper.ParseVec(strParams[0], ',');
                    }
                    actorUnit.vecEndPos = LSDataHelper.ParseVec(strParams[1], ',');
                }
            }
            return true;
        }

        public bool AddCameraMove(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            string[] strParams = null;
            actorUnit.OpType = (CameraOpType)int.Parse(actorUnit.nShowID);
            strAttr = actorElm.GetAttribute("ShowSet");
            strParams = strAttr.Split(';');
            if (strParams != null)
            {
                //镜头立即设置镜头
                if (actorUnit.OpType == CameraOpType.COT_Reset)
                {
                    if (strParams.Length >= 1)
                    {
                        actorUnit.fCameraMoveSpeed = float.Parse(strParams[0]);
                    }

                    //是否跳转
                    if (strParams.Length == 2)
                    {
                        actorUnit.bIsCameraBound = int.Parse(strParams[1]) == 1 ? true : false;
                    }
                }
                else if (actorUnit.OpType == CameraOpType.COT_Move)
                {
                    if (strParams.Length < 2)
                    {
                        LSLog.LogError("剧情ID" + nScenarioID + " 类型18参数的个数不对");
                        return false;
                    }
                    if (strParams.Length >= 2)
                    {
                        actorUnit.vecCameraFollowPos = ParseVec(strParams[0], ',');
                        actorUnit.fCameraMoveSpeed = float.Parse(strParams[1]);
                    }

                    //是否跳转
                    if (strParams.Length == 3)
                    {
                        actorUnit.bIsCameraBound = int.Parse(strParams[2]) == 1 ? true : false;
                    }
                }
                else if (actorUnit.OpType == CameraOpType.COT_FarClose)
                {
                    if (strParams.Length >= 1)
                    {
                        actorUnit.nShowSet = int.Parse(strParams[0]);
                    }

                    //是否跳转
                    if (strParams.Length == 2)
                    {
                        actorUnit.bIsCameraBound = int.Parse(strParams[1]) == 1 ? true : false;
                    }
                }
            }
            return true;
        }

        public bool AddCamera(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            string[] strParams = null;
            strAttr = actorElm.GetAttribute("ShowSet");
            strParams = strAttr.Split(';');
            if (strParams != null)
            {
                if(strParams.Length == 2)
                {
                    actorUnit.nShowSet = int.Parse(strParams[0]);    
                    actorUnit.bIsCameraBound = int.Parse(strParams[1]) ==1 ? true:false;
                }
                else if(strParams.Length == 1)
                {
                    actorUnit.nShowSet = int.Parse(strParams[0]);    
                }
            }
            return true;
        }

        public bool AddSceneAnimation(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            string[] strParams = null;
            actorUnit.strResName = actorElm.GetAttribute("Showid");
            strAttr = actorElm.GetAttribute("ShowSet");
            strParams = strAttr.Split(';');
            if (strParams != null)
            {
                if (strParams.Length >= 1)
                {
                    actorUnit.strAniName = strParams[0];
                }

                //是否需要英雄移动
                if (strParams.Length >= 2)
                {
                    actorUnit.bIsNeedHeroMove = int.Parse(strParams[1]) == 1 ? true : false;
                }
                //是否需要相机跟随特效位置
                if (strParams.Length >= 3)
                {
                    actorUnit.bIsNeedCameraNotFollow = int.Parse(strParams[2]) == 1 ? true : false;
                }
                if (strParams.Length >= 4)
                {
                    actorUnit.bIsNeedDelete = int.Parse(strParams[3]) == 1 ? true : false;
                }
            }

            return true;
        }

        public bool AddSceneUI(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            strAttr = actorElm.GetAttribute("ShowSet");
            actorUnit.strShowUIParam = strAttr;
            return true;
        }

        public bool AddEntityShowSprite(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            string[] strParams = null;
            strAttr = actorElm.GetAttribute("ShowSet");
            if (strAttr == "0")
                return true;
            
            strParams = strAttr.Split(';');
            if (strParams != null)
            {
                if (strParams.Length != 2)
                {
                    return false;
                }
                actorUnit.sprAtlas = strParams[0];
                actorUnit.sprIcon = strParams[1];
            }
            return true;
        }

        public bool AddSceneCameraShake(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            string[] strParams = null;
            strAttr = actorElm.GetAttribute("ShowSet");
            strParams = strAttr.Split(';');
            if (strParams != null)
            {
                if (strParams.Length != 6)
                {
                    return false;
                }

                actorUnit.cameraShakeParam = new XplCommon.ActCameraShake();
                actorUnit.cameraShakeParam.m_bShake = true;
                actorUnit.cameraShakeParam.m_fDuration = float.Parse(strParams[0]);
                actorUnit.cameraShakeParam.m_fDebilityDuration = float.Parse(strParams[1]);
                actorUnit.cameraShakeParam.m_fFrequency = float.Parse(strParams[2]);
                actorUnit.cameraShakeParam.m_fIntensityX = float.Parse(strParams[3]);
                actorUnit.cameraShakeParam.m_fIntensityY = float.Parse(strParams[4]);
                actorUnit.cameraShakeParam.m_fIntensityZ = float.Parse(strParams[5]);
                
            }

            return true;
        }

        private bool AddHeroTransData(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            string[] strParams = null;

            strAttr = actorElm.GetAttribute("ShowSet");
            if (string.IsNullOrEmpty(strAttr))
                return false;

            strParams = strAttr.Split(',');
            if (strParams == null)
                return false;

            actorUnit.nShowSet	= int.Parse(strParams[0]);
            int iIdType			= 0;
            if (strParams.Length == 2)
                iIdType			= int.Parse(strParams[1]);

			actorUnit.showEffect= (iIdType == 0);
			
			return true;
        }

        private bool AddBlackScreenData(ActorUnit actorUnit, XmlElement actorElm, int nScenarioID)
        {
            string strAttr;
            string[] strParams = null;

            strAttr = actorElm.GetAttribute("ShowSet");
            if (string.IsNullOrEmpty(strAttr))
                return false;

            strParams = strAttr.Split(',');
            if (strParams == null || strParams.Length != 3)
                return false;

            actorUnit.lVector3.x = (long)(float.Parse(strParams[0]) * 10000);
            actorUnit.lVector3.y = (long)(float.Parse(strParams[1]) * 10000);
            actorUnit.lVector3.z = (long)(float.Parse(strParams[2]) * 10000);

            return true;
        }

        /// <summary>
        /// Step中的行为部分加载
        /// </summary>
        /// <param name="actorElm"></param>
        /// <param name="stepUnit"></param>
        public void AddActorUnit(XmlElement actorElm, StepUnit stepUnit, int nScenarioID, int index)
        {
            ActorUnit actorUnit = new ActorUnit();
            actorUnit.nActorType = int.Parse(actorElm.GetAttribute("ActorType"));
            actorUnit.nActorID = int.Parse(actorElm.GetAttribute("ActorID"));
            actorUnit.fDelayTime = float.Parse(actorElm.GetAttribute("DelayTime"));
            actorUnit.lastTime = new FrameCast(actorUnit.fDelayTime, LSDefine.LS_FRAME_RATE);
            actorUnit.elapseTime = 0;
            actorUnit.bAwait = IntToBool(actorElm.GetAttribute("Await"));
            actorUnit.nShowType = int.Parse(actorElm.GetAttribute("Showtype"));
            actorUnit.nShowID = actorElm.GetAttribute("Showid");
            actorUnit.bAutoEnd = true;
            if (actorElm.HasAttribute("AutoEnd"))
            {
                actorUnit.bAutoEnd = int.Parse(actorElm.GetAttribute("AutoEnd")) == 1;
            }
            if (actorElm.HasAttribute("desc"))
            {
                actorUnit.strDesc = actorElm.GetAttribute("desc");
            }

            if (actorUnit.nShowType == (int)ScenceActionType.SAT_ShowFaceRight)
            {
                if (!AddFaceRightUnit(actorUnit, actorElm, nScenarioID))
                    return;
            }
            else if (actorUnit.nShowType == (int)ScenceActionType.SAT_FindPath)
            {
                if (AddFindPathUnit(actorUnit, actorElm, nScenarioID) == false)
                {
                    return;
                }
            }
            else if (actorUnit.nShowType == (int)ScenceActionType.SAT_CameraMove)
            {
                if (AddCameraMove(actorUnit, actorElm, nScenarioID) == false)
                {
                    return;
                }
            }
            else if(actorUnit.nShowType == (int)ScenceActionType.SAT_Camera)
            {
                if (AddCamera(actorUnit, actorElm, nScenarioID) == false)
                {
                    return;
                }
            }
            else if (actorUnit.nShowType == (int)ScenceActionType.SAT_RotationCamera)
            {
                actorUnit.vecBeginPos = LSDataHelper.ParseVec(actorElm.GetAttribute("ShowSet"), ',');
            }
            else if (actorUnit.nShowType == (int)ScenceActionType.SAT_SceneAnimation)
            {
                if (AddSceneAnimation(actorUnit, actorElm, nScenarioID) == false)
                {
                    return;
                }
            }
            else if (actorUnit.nShowType == (int)ScenceActionType.SAT_SceneUI)
            {
                if (AddSceneUI(actorUnit, actorElm, nScenarioID) == false)
                {
                    return;
                }
            }
            else if (actorUnit.nShowType == (int)ScenceActionType.SAT_SceneCameraShake)
            {
                if (AddSceneCameraShake(actorUnit, actorElm, nScenarioID) == false)
                {
                    return;
                }
            }
            else if (actorUnit.nShowType == (int)ScenceActionType.SAT_EntityShowSprite)
            {
#if !UNITY_SERVER
                if (AddEntityShowSprite(actorUnit, actorElm, nScenarioID) == false)
                {
                    return;
                }
#endif
            }
            else if (actorUnit.nShowType == (int)ScenceActionType.SAT_BlackScreen)
            {
                if (AddBlackScreenData(actorUnit, actorElm, nScenarioID) == false)
                {
                    return;
                }
            }
            else if (actorUnit.nShowType == (int)ScenceActionType.SAT_HeroTransfer)
            {
                if (AddHeroTransData(actorUnit, actorElm, nScenarioID) == false)
                {
                    return;
                }
            }
            else
            {
                actorUnit.nShowSet = int.Parse(actorElm.GetAttribute("ShowSet"));
            }

            actorUnit.index = index;
            stepUnit.listActorUnit.Add(actorUnit);
        }

        #region 负责服务器端设置活Update数据

        public override void UpdateData(JsonData arg)
        {
        }


        #endregion


        #region 完成引导部分
        public bool YetFinish(int id)
        {
            return false;
        }

        public void AddFinish(int guideId)
        {
        }
        #endregion
    }
}
