/*********************************************************************************
 * 演出数据加载
 *********************************************************************************/

using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameData
{
    public partial class ScenarioPerformData : StaticData
    {
        /// <summary>
        /// Keyed by perform ID. LoadGameData fills it from XML, and Deserialize replaces it from
        /// the binary stream.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, PerformCellData> dictPerformData = new Dictionary<int, PerformCellData>();

        /// <summary>
        /// Keyed by scene ID and filled the same two ways as dictPerformData.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, PerformSceneData> dictPerformSceneData = new Dictionary<int, PerformSceneData>();

        /// <summary>
        /// Returns null for an unknown id. Deserialize can also store null values, so an id that is
        /// present may still give null.
        /// </summary>
        public PerformCellData GetPerformData(int performId)
        {
            PerformCellData data = null;
            dictPerformData.TryGetValue(performId, out data);

            return data;
        }

        public PerformSceneData GetPerformSceneData(int sceneId)
        {
            PerformSceneData data = null;
            dictPerformSceneData.TryGetValue(sceneId, out data);

            return data;
        }

        /// <summary>
        /// Both loaders keep the first entry per ID, so without these Clear calls the entries from
        /// an earlier load would win over the reloaded ones.
        /// </summary>
        public override void LoadGameData()
        {
            dictPerformData.Clear();
            dictPerformSceneData.Clear();
            LoadXmlPerformFile(XmlFile.ScenarioPerformance);
            LoadXmlSceneFile(XmlFile.ScenarioSceneConfig);
        }

        /// <summary>
        /// Expects a root PerformanceData element whose element children each describe one
        /// performance, with Condition, Trigger and Step child elements. A missing required
        /// attribute reaches int.Parse as an empty string and throws, and a missing child element
        /// makes FirstChild throw, so either one aborts the whole load.
        /// </summary>
        private void LoadXmlPerformFile(string strFileName)
        {
            string strContent = dataLoader.LoadXmlFile(strFileName);

            var root = new System.Xml.XmlDocument();
            root.LoadXml(strContent);

            // The loop reads elements only. A child that is not an element, such as an XML
            // comment, is skipped.
            for (var pNode = root.SelectSingleNode("PerformanceData").FirstChild; pNode != null; pNode = pNode.NextSibling)
            {
                var pChild = pNode as System.Xml.XmlElement;
                if (pChild == null) continue;
                var cell = new PerformCellData();
                // ID and showTimes are required. skip and btnIcon are optional and get defaults
                // when absent.
                cell.nPerformId = int.Parse(pChild.GetAttribute("ID"));

                //意外情况下无法被跳过的演出
                if (pChild.HasAttribute("skip"))
                    cell.bSkip = int.Parse(pChild.GetAttribute("skip")) > 0;
                else
                    cell.bSkip = false;

                cell.nShowTimes = int.Parse(pChild.GetAttribute("showTimes"));
                cell.strTitle = pChild.GetAttribute("title");
                // Without btnIcon the icon is the empty string, never null.
                if (pChild.HasAttribute("btnIcon"))
                    cell.strbtnIcon = pChild.GetAttribute("btnIcon");
                else
                    cell.strbtnIcon = "";

                //条件类型
                for (var condiNode = pChild.SelectSingleNode("Condition").FirstChild; condiNode != null; condiNode = condiNode.NextSibling)
                {
                    var condiChild = condiNode as System.Xml.XmlElement;
                    if (condiChild == null) continue;
                    // Each condition keeps its Type as the key and its Param unparsed as the
                    // value, for later use by whatever reads dictCondition.
                    int nType = int.Parse(condiChild.GetAttribute("Type"));
                    string strParam = condiChild.GetAttribute("Param");
                    cell.dictCondition.Add(nType, strParam);
                }

                //触发类型
                {
                    // SelectSingleNode("*") takes only the first element inside Trigger, so any
                    // further trigger elements are ignored. An empty Trigger leaves child null,
                    // and the next line throws.
                    var child = pChild.SelectSingleNode("Trigger").SelectSingleNode("*") as System.Xml.XmlElement;
                    PerformTriggerType triggerType = (PerformTriggerType)int.Parse(child.GetAttribute("Type"));
                    PerformTriggerBase triggerTest = null;
                    // The four known types get a builder that reads their own attributes. Any
                    // other number yields a plain PerformTriggerBase with no parameters, so an
                    // unknown trigger type loads without error.
                    switch (triggerType)
                    {
                        case PerformTriggerType.Type_Npc_Menu:
                            {
                                triggerTest = AddNpcMenuTrigger(child);
                            }
                            break;
                        case PerformTriggerType.Type_Town_Fixed_Area:
                            {
                                triggerTest = AddTownFixedAreaTrigger(child);
                            }
                            break;
                        case PerformTriggerType.Type_Enter_Town:
                            {
                                triggerTest = AddEnterTownTrigger(child);
                            }
                            break;
                        case PerformTriggerType.Type_Finish_Task:
                            {
                                triggerTest = AddFinishTaskTrigger(child);
                            }
                            break;
                        default:
                            {
                                triggerTest = new PerformTriggerBase();
                            }
                            break;
                    }
                    cell.trigger = triggerTest;
                }


                //演出步骤
                for (var stepNode = pChild.SelectSingleNode("Step").FirstChild; stepNode != null; stepNode = stepNode.NextSibling)
                {
                    // Steps are appended in document order, and stepList keeps that order.
                    // ActionType is cast without a check, like the trigger type.
                    var stepChild = stepNode as System.Xml.XmlElement;
                    if (stepChild == null) continue;
                    var stepCell = new PerformStepCell();
                    stepCell.type = (PerformType)int.Parse(stepChild.GetAttribute("ActionType"));
                    stepCell.Param = stepChild.GetAttribute("Param");
                    cell.stepList.Add(stepCell);
                }

                // The first performance with a given ID wins. A later one with the same ID is
                // fully parsed and then dropped without notice.
                if (!dictPerformData.ContainsKey(cell.nPerformId))
                {
                    dictPerformData.Add(cell.nPerformId, cell);
                }
            }
        }

        /// <summary>
        /// Reads a root PerformSceneData element whose element children carry ID, SceneAssetId and
        /// TimelineAssetId. The asset ids stay as strings, and a missing one becomes the empty
        /// string.
        /// </summary>
        private void LoadXmlSceneFile(string strFileName)
        {
            string strContent = dataLoader.LoadXmlFile(strFileName);

            var root = new System.Xml.XmlDocument();
            root.LoadXml(strContent);

            //演出场景
            for (var pNode = root.SelectSingleNode("PerformSceneData").FirstChild; pNode != null; pNode = pNode.NextSibling)
            {
                var pChild = pNode as System.Xml.XmlElement;
                if (pChild == null) continue;
                var cell = new PerformSceneData();
                cell.nSceneId = int.Parse(pChild.GetAttribute("ID"));
                cell.sceneAssetId = pChild.GetAttribute("SceneAssetId");
                cell.timelineAssetId = pChild.GetAttribute("TimelineAssetId");

                // The first scene with a given ID wins, as in the perform file.
                if (!dictPerformSceneData.ContainsKey(cell.nSceneId))
                {
                    dictPerformSceneData.Add(cell.nSceneId, cell);
                }
            }
        }

        private PerformTriggerBase AddNpcMenuTrigger(System.Xml.XmlElement child)
        {
            var trigger = new PerformTrigger_Npc_Menu();
            // Param holds a single NPC id for this trigger type.
            trigger.nNpcId = int.Parse(child.GetAttribute("Param"));
            return trigger;
        }

        private PerformTriggerBase AddTownFixedAreaTrigger(System.Xml.XmlElement child)
        {
            var trigger = new PerformTrigger_Town_Fixed_Area();
            // This trigger reads the town from StageId. Param lists the areas, separated by '|',
            // and each area has four ';'-separated integers.
            trigger.nTownID = int.Parse(child.GetAttribute("StageId"));
            string strInfo = child.GetAttribute("Param");
            string[] strArrayTemp = strInfo.Split('|');
            foreach (var each in strArrayTemp)
            {
                string[] strAreaTemp = each.Split(';');
                Matrix2x2 area = new Matrix2x2();
                // The first value is the right edge and the second the bottom edge. The third is a
                // width measured leftwards and the fourth a height measured upwards, so
                // "100;20;30;40" gives MinX 70, MaxX 100, MinY 20 and MaxY 60. An area with fewer
                // than four values throws; extra values are ignored.
                area.MaxX = long.Parse(strAreaTemp[0]);
                area.MinY = long.Parse(strAreaTemp[1]);
                area.MinX = area.MaxX - long.Parse(strAreaTemp[2]);
                area.MaxY = area.MinY + long.Parse(strAreaTemp[3]);
                trigger.areaList.Add(area);
            }
            return trigger;
        }

        private PerformTriggerBase AddEnterTownTrigger(System.Xml.XmlElement child)
        {
            var trigger = new PerformTrigger_Enter_Town();
            // This type reads StageId rather than Param.
            trigger.nTownId = int.Parse(child.GetAttribute("StageId"));
            return trigger;
        }

        private PerformTriggerBase AddFinishTaskTrigger(System.Xml.XmlElement child)
        {
            var trigger = new PerformTrigger_Finish_Task();
            // Param holds a single task id.
            trigger.nTaskId = int.Parse(child.GetAttribute("Param"));
            return trigger;
        }

        /// <summary>
        /// Gives null while ManagerLayer.Instance is null, and the loaders then throw on their
        /// first call to it.
        /// </summary>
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

        #region 序列化

        /// <summary>
        /// For each dictionary this writes an int count (or -1 when the dictionary is null), then
        /// for each entry the int key, a bool telling whether the value exists, and the value's own
        /// bytes. Perform data is written before scene data. Deserialize reads the same layout in
        /// the same order, so the two must change together. Nothing is written when there is no
        /// writer.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter _StreamWriter = DataLayer.Instance.GetStreamWriter();
            if (_StreamWriter == null)
                return;

            if (dictPerformData != null)
            {
                _StreamWriter.Write(dictPerformData.Count);
                foreach (KeyValuePair<int, PerformCellData> item in dictPerformData)
                {
                    _StreamWriter.Write(item.Key);
                    if (item.Value != null)
                    {
                        _StreamWriter.Write(true);
                        item.Value.Serialize(_StreamWriter);
                    }
                    else
                    {
                        _StreamWriter.Write(false);
                    }
                }
            }
            else
            {
                // -1 tells a null dictionary apart from an empty one, which is written as count 0.
                _StreamWriter.Write(-1);
            }

            if (dictPerformSceneData != null)
            {
                _StreamWriter.Write(dictPerformSceneData.Count);
                foreach (KeyValuePair<int, PerformSceneData> item in dictPerformSceneData)
                {
                    _StreamWriter.Write(item.Key);
                    if (item.Value != null)
                    {
                        _StreamWriter.Write(true);
                        item.Value.Serialize(_StreamWriter);
                    }
                    else
                    {
                        _StreamWriter.Write(false);
                    }
                }
            }
            else
            {
                _StreamWriter.Write(-1);
            }
        }
        /// <summary>
        /// Reads the layout that Serialize writes. For example, the sequence 2, 5, true, &lt;cell
        /// bytes&gt;, 9, false builds {5: cell, 9: null}. A count of -1 leaves the current
        /// dictionary untouched rather than setting it to null.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader _StreamReader = DataLayer.Instance.GetStreamReader();

            int nPerformCellCount = _StreamReader.ReadInt32();
            if (nPerformCellCount != -1)
            {
                // This makes a new dictionary, so anything still holding the old instance does not
                // see the loaded entries.
                dictPerformData = new Dictionary<int, PerformCellData>(nPerformCellCount);
                for (int i = 0; i < nPerformCellCount; i++)
                {
                    int nKey = _StreamReader.ReadInt32();
                    PerformCellData value = null;
                    if (_StreamReader.ReadBoolean())
                    {
                        value = new PerformCellData();
                        value.Deserialize(_StreamReader);
                    }
                    dictPerformData.Add(nKey, value);
                }
            }

            // The scene section is read only after the whole perform section, matching the order
            // Serialize writes.
            int nPerformSceneCount = _StreamReader.ReadInt32();
            if (nPerformSceneCount != -1)
            {
                dictPerformSceneData = new Dictionary<int, PerformSceneData>(nPerformSceneCount);
                for (int i = 0; i < nPerformSceneCount; i++)
                {
                    int nKey = _StreamReader.ReadInt32();
                    PerformSceneData value = null;
                    if (_StreamReader.ReadBoolean())
                    {
                        value = new PerformSceneData();
                        value.Deserialize(_StreamReader);
                    }
                    dictPerformSceneData.Add(nKey, value);
                }
            }
            // Runs only once both sections have been read.
            Deserialize_End();
        }
        #endregion
    }
}
