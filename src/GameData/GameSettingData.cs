/*
 * Holds game settings grouped by a category key, where each key maps to a list of gameSettingItem
 * entries. LoadGameData fills the dictionary from an XML file: an element's tag name becomes the
 * key, and each of its typed sub-elements becomes one item. Initialize must run first, because
 * LoadXmlFile adds to the existing dictionary instead of creating one. Serialize and Deserialize
 * write and read the same dictionary as a binary record through the DataLayer streams.
 * getSettingPartData and GetGameSettingKeys read the filled dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
namespace GameData
{
    public class GameSettingData : StaticData
    {
        [PartialSection("Serialize")]
        private Dictionary<string, List<gameSettingItem>> dic_GameSetting;
        /// <summary>
        /// The layout is the dictionary count (or -1 when null), then for each entry the key, the
        /// list count (or -1 when null), and for each item a bool presence flag followed by the
        /// item's own bytes. For example, {"Sound": [a, null]} writes 1, "Sound", 2, true, a's
        /// bytes, false.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
            // With no writer, nothing is written at all, not even the -1 marker.
            if (writer== null)
                return;
            if (dic_GameSetting != null)
            {
                writer.Write(dic_GameSetting.Count);
                foreach (var kv in dic_GameSetting)
                {
                    DataUtil.Write(writer,kv.Key);
                    if (kv.Value != null)
                    {
                        writer.Write(kv.Value.Count);
                        for (int i = 0; i < kv.Value.Count; i ++)
                        {
                            if (kv.Value[i] != null)
                            {
                                writer.Write(true);
                                kv.Value[i].Serialize(writer);
                            }
                            else
                            {
                        		writer.Write(false);
                            }
                        }
                    }
                    else
                    {
                        writer.Write(-1);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }
        }

        /// <summary>
        /// Reads back exactly the layout Serialize writes. A change to one side must be mirrored in
        /// the other, or every later read shifts. A -1 dictionary count leaves the field as it was,
        /// and a -1 list count stores a null list under that key.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader reader=DataLayer.Instance.GetStreamReader();
             int dic_GameSetting_Count = reader.ReadInt32();
            if (dic_GameSetting_Count != -1)
            {
                dic_GameSetting = new Dictionary<string,List<gameSettingItem>>(dic_GameSetting_Count);
                for (int i = 0; i < dic_GameSetting_Count; i ++)
                {
                  	string dic_GameSetting_key =  DataUtil.ReadString(reader);
                    List<gameSettingItem>  dic_GameSetting_value = null;
                    int dic_GameSetting_value_Count = reader.ReadInt32();
                    if (dic_GameSetting_value_Count != -1)
                    {
                        dic_GameSetting_value = new List<gameSettingItem>();
                        for (int i1 = 0; i1 < dic_GameSetting_value_Count; i1 ++)
                        {
                        	gameSettingItem i1_temp_var = null;
                            if (reader.ReadBoolean())
                            {
                                i1_temp_var=new gameSettingItem();
                                i1_temp_var.Deserialize(reader);
                            }
                            // Absent items are added as null, so positions match the written list.
                            dic_GameSetting_value.Add(i1_temp_var);
                        }
                    }
                    dic_GameSetting.Add(dic_GameSetting_key, dic_GameSetting_value);
                }
            }
            Deserialize_End();
        }

        public override bool Initialize()
        {
            // Replaces any earlier dictionary, so LoadXmlFile starts from an empty one.
            dic_GameSetting = new Dictionary<string, List<gameSettingItem>>();
            return true;
        }

        public override void LoadGameData()
        {
            LoadXmlFile(XmlFile.GameSettingPath);
        }

        public override void Finalized()
        {
            // Empties the dictionary but keeps the instance, so a later LoadGameData can refill
            // it.
            dic_GameSetting.Clear();
        }

        /// <summary>
        /// Expects a GameSetting root element. A child is used only if it has a name attribute, and
        /// its sub-elements are used only if they have a type attribute. Each one becomes an item
        /// built by initData from that type, the parent's name and the sub-element itself. For
        /// example, &lt;Sound name="s"&gt;&lt;x type="t"/&gt;&lt;/Sound&gt; appends one item to the
        /// "Sound" list.
        /// </summary>
        private void LoadXmlFile(string strFileName)
        {
            string xml = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(xml);

            XmlNode root = xmldoc.SelectSingleNode("GameSetting");
            if (root != null)
            {
              if (root.ChildNodes.Count > 0)
              {
                // Only element siblings are walked. A comment or text node is skipped.
                XmlNode dataNode = root.FirstChild;
                for (; dataNode != null; dataNode = dataNode.NextSibling)
                {
                  XmlElement elementData = dataNode as XmlElement;
                  if (elementData == null)
                      continue;
                  if(elementData.HasAttribute("name"))
                  {
                  		string key = elementData.Name;
                  		string item = elementData.GetAttribute("name");
                        List<gameSettingItem> recordList;
                        // Reuses the list when the same tag appears again, so items from repeated
                        // tags accumulate under one key.
                        if (dic_GameSetting.ContainsKey(key))
                        {
                            recordList = dic_GameSetting[key];
                        }
                        else
                        {
                            recordList = new List<gameSettingItem>();
                            dic_GameSetting.Add(key, recordList);
                        }
                        if (elementData.ChildNodes.Count > 0)
                        {
                            XmlNode subNode = elementData.FirstChild;
                            for (; subNode != null; subNode = subNode.NextSibling)
                            {
                                XmlElement subElement = subNode as XmlElement;
                                if (subElement == null)
                                    continue;
                                if(subElement.HasAttribute("type"))
                                {
                                	string stringValue = subElement.GetAttribute("type");
                                	gameSettingItem sysRecord = new gameSettingItem();
                                	sysRecord.initData(stringValue,item,subElement);
									recordList.Add(sysRecord);
                                } 
                            }
                        }
                  }
                }
              }
            }
        }
        
        /// <summary>
        /// Collects each distinct nodeName across all lists, in first-seen order. The Contains
        /// check on a List makes this quadratic in the item count. Returns an empty list when the
        /// dictionary is null.
        /// </summary>
        public List<string> GetGameSettingKeys()
        {
        	List<string> keyList = new List<string>();
        	if (dic_GameSetting != null)
        	{
        	  foreach(var kv in dic_GameSetting)
        	  {
        		foreach(var value in kv.Value)
        		{
        			if(!keyList.Contains(value.nodeName))
        			{
        				keyList.Add(value.nodeName);
        			}
        		}
        	  }
        	}
        	return keyList;
        }
        
        /// <summary>
        /// Maps a SettingPart to its dictionary key and returns the stored list itself, so a
        /// caller's changes show up in the data. Any part outside the switch falls back to the
        /// Account key. Returns null when the key has no entry.
        /// </summary>
        public List<gameSettingItem> getSettingPartData(SettingPart part)
        {
        	List<gameSettingItem> settingItemList;
        	string partKey = "Account";
        	switch(part)
        	{
        		case SettingPart.SettingPart_zhanghu:
        		partKey = "Account";
        		break;
        		case SettingPart.SettingPart_shengyin:
        		partKey = "Sound";
        		break;
        		case SettingPart.SettingPart_yuyin:
        		partKey = "language";
        		break;
        		case SettingPart.SettingPart_huamian:
        		partKey = "Rendering";
        		break;
        	}
        	if (dic_GameSetting.ContainsKey(partKey))
        	{
        		settingItemList=dic_GameSetting[partKey];
        	}
        	else
        	{
        		settingItemList=null;
        	}
        	return settingItemList;
        }
    }
}
