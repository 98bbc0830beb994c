/*
 * Holds one module's settings from a platform XML node: its lowercased node name, a nation number,
 * and every attribute as a string pair that GetString looks up. Serialize and Deserialize carry
 * the same parts as name, nation, count and pairs.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;


namespace GameData
{
    ///<summary>
    /// 获取单个平台的规则
    ///</summary>
    public class PlatformModuleData : DataStructure
    {
        [PartialSection("Serialize")]
        public string moduleName;
        //国家
        [PartialSection("Serialize")]
        public int nation; 

        [PartialSection("Serialize")]
        private Dictionary<string, string> m_dataDict = new Dictionary<string, string>();

        public PlatformModuleData(){}

        public PlatformModuleData(XmlNode xmlNode)
        {
            // With a null node or no attribute collection, the instance stays empty and moduleName
            // stays null.
            if (xmlNode == null || xmlNode.Attributes == null) return;
            moduleName = xmlNode.Name.ToLower();

            var attributes = xmlNode.Attributes;
            for (int i = 0; i < attributes.Count; i++)
            {
                XmlAttribute attribute = attributes[i];
                
                // nation is parsed as an int, and a value that fails to parse leaves 0; the
                // attribute is still copied into m_dataDict below.
                if (attribute.Name == "nation")
                {
                    int nationTmp;
                    int.TryParse(attribute.Value, out nationTmp);
                    nation = nationTmp;
                }

                m_dataDict.Add(attribute.Name, attribute.Value);
            }
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, moduleName);
            bw.Write(nation);

            if (m_dataDict != null)
            {
                bw.Write(m_dataDict.Count);
                foreach (var item in m_dataDict)
                {
                    DataUtil.Write(bw, item.Key);
                    DataUtil.Write(bw, item.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            moduleName = DataUtil.ReadString(br);
            nation = br.ReadInt32();

            int m_dataDictCount = br.ReadInt32();
            // On -1, the dictionary set by the field initializer, or any earlier one, is kept.
            if (m_dataDictCount == -1) { }
            else
            {
                m_dataDict = new Dictionary<string, string>(m_dataDictCount);
                for (int i = 0; i < m_dataDictCount; ++i)
                {
                    string theKey = DataUtil.ReadString(br);
                    string theValue = DataUtil.ReadString(br);

                    m_dataDict.Add(theKey, theValue);
                }
            }
            Deserialize_End();
        }

        /// <summary>
        /// Keys are matched case-sensitively as written in the XML. A missing key returns null,
        /// because TryGetValue overwrites the initial empty string with the default value.
        /// </summary>
        public string GetString(string key)
        {
            string value = "";
            m_dataDict.TryGetValue(key, out value);
            return value;
        }
    }
}
