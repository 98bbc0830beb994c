/*
 * Loads item sources, the ways an item can be obtained, from an XML file into a dictionary keyed
 * by source ID, and stores that dictionary as binary. LoadXMLFile reads each entry's ID, name and
 * a packed path string, which ParseItemSource splits into typed source definitions. Serialize and
 * Deserialize share a layout of count, key, presence flag and element bytes. Finalized leaves the
 * dictionary as it is.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using LitJson;
using System.Linq;

namespace GameData
{
    /// <summary>
    /// 物品来源（获得途径）数据
    /// </summary>
    public class ItemSourceData : StaticData
    {
        [PartialSection("Serialize")]
        public Dictionary<int, ItemSourceElement> itemSourceDict = new Dictionary<int, ItemSourceElement>();

        /// <summary>
        /// Writes the count (or -1 when null), then for each entry the int key, a bool presence
        /// flag and the element's own bytes.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
            if (writer == null)
                return;
            if (itemSourceDict != null)
            {
                writer.Write(itemSourceDict.Count);
                foreach (var kv in itemSourceDict)
                {
                    writer.Write(kv.Key);
                    //写入对象
                    if (kv.Value != null)
                    {
                        writer.Write(true);
                        kv.Value.Serialize(writer);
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

        /// <summary>
        /// Reads the Serialize layout back. A -1 count keeps the current dictionary.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader reader = DataLayer.Instance.GetStreamReader();
            int itemSourceDict_Count = reader.ReadInt32();
            if (itemSourceDict_Count != -1)
            {
                itemSourceDict = new Dictionary<int, ItemSourceElement>(itemSourceDict_Count);
                for (int i = 0; i < itemSourceDict_Count; i++)
                {
                    int itemSourceDict_key = reader.ReadInt32();
                    ItemSourceElement itemSourceDict_value = null;
                    //读取对象
                    if (reader.ReadBoolean())
                    {
                        itemSourceDict_value = new ItemSourceElement();
                        itemSourceDict_value.Deserialize(reader);
                    }
                    itemSourceDict.Add(itemSourceDict_key, itemSourceDict_value);
                }
            }
            Deserialize_End();
        }

        public override bool Initialize()
        {
            return true;
        }

        public override void Finalized()
        {
            
        }
        public override void LoadGameData()
        {
            LoadXMLFile(XmlFile.ItemSourcePath);
        }

        /// <summary>
        /// Requires dataLoader to be non-null. SourceID goes through int.Parse, and an entry whose
        /// SourceID repeats an earlier one replaces it in the dictionary.
        /// </summary>
        private void LoadXMLFile(string xmlPath)
        {
            string xml = dataLoader.LoadXmlFile(xmlPath);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(xml);

            XmlNode root = xmldoc.SelectSingleNode("ItemSource");
            if (root != null)
            {
                // Every child node is cast to an element. A comment or text node between entries
                // gives null and is skipped.
                for (XmlNode refFileTest_node = root.FirstChild; refFileTest_node != null; refFileTest_node = refFileTest_node.NextSibling)
                {
                    ItemSourceElement itemRecord = new ItemSourceElement();
                    XmlElement ele = refFileTest_node as XmlElement;
                    if (ele == null)
                        continue;
                    itemRecord.nSourceKey = int.Parse(ele.GetAttribute("SourceID"));
                    itemRecord.strSourceName = ele.GetAttribute("Name");
                    ParseItemSource(ele.GetAttribute("PathStr"), itemRecord.listSourceDefine);
                    itemSourceDict[itemRecord.nSourceKey] = itemRecord;
                }
            }
        }

        /// <summary>
        /// The path string holds pipe-separated entries. Each entry is semicolon-separated, with a
        /// numeric type first and string parameters after it. For example, "3;101;2|5" adds type 3
        /// with parameters "101" and "2", then type 5 with none. An empty string or "0" adds
        /// nothing, and empty entries between pipes are skipped.
        /// </summary>
        private void ParseItemSource(string strSource, List<ItemSourceDefine> list)
        {
            string[] strArray = null;
            if (!string.IsNullOrEmpty(strSource) && strSource != "0")
            {
                string[] strListArray = strSource.Split('|');
                for (int i = 0; i < strListArray.Length; i++)
                {
                    if (string.IsNullOrEmpty(strListArray[i]))
                        continue;
                    ItemSourceDefine itemSource = new ItemSourceDefine();
                    itemSource.SourceParam = new List<string>();
                    strArray = strListArray[i].Split(';');
                    if (strArray.Length == 0)
                        continue;
                    itemSource.SourceType = int.Parse(strArray[0]);
                    for (int k = 1; k < strArray.Length; k++)
                        itemSource.SourceParam.Add(strArray[k]);
                    list.Add(itemSource);
                }
            }
        }

        /// <summary>
        /// Resolves the loader through ManagerLayer on each access and returns null when no
        /// ManagerLayer instance exists.
        /// </summary>
        public GameDataLoader dataLoader       
        {
            get
            {
                if(ManagerLayer.Instance != null)
                {
                    return ManagerLayer.Instance.dataLoader;
                }
                return null;
            }
        }
    }
}
