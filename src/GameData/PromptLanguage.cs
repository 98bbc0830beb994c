/*
 * Keeps prompt descriptions in m_DescDict, keyed by the ID attribute. Load clears the dictionary
 * and refills it from the prompt XML through ManagerLayer.Instance.dataLoader, so
 * ManagerLayer.Instance must be set before Load is called. Serialize and Deserialize carry the
 * same dictionary as a count followed, for each entry, by a key string, a null flag and the
 * value's own data.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameData
{
    /// <summary>
    /// Prompt texts by key (PromptData reads m_DescDict). Filled from the prompt XML, whose
    /// PromptData root holds one element per prompt with an ID and a Desc attribute, or read from
    /// the binary stream.
    /// </summary>
    public class PromptLanguage : DataStructure
    {
        [PartialSection("Serialize")]
        public Dictionary<string, stPromptData> m_DescDict;

        #region Serializer
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            // A null dictionary is written as -1. Keys go through DataUtil.Write, which writes a
            // null key as an empty string.
            if (m_DescDict != null)
            {
                bw.Write(m_DescDict.Count);
                foreach (var item in m_DescDict)
                {
                    DataUtil.Write(bw, item.Key);
                    if (item.Value != null)
                    {
                        bw.Write(true);
                        item.Value.Serialize(bw);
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

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            int count = br.ReadInt32();
            // On -1 the current m_DescDict is left as it is rather than set to null.
            if (count != -1)
            {
                m_DescDict = new Dictionary<string, stPromptData>(count);
                for (int i = 0; i < count; i++)
                {
                    string key = DataUtil.ReadString(br);
                    stPromptData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new stPromptData();
                        value.Deserialize(br);
                    }
                    // Add throws if the stream holds the same key twice.
                    m_DescDict.Add(key, value);
                }
            }
            Deserialize_End();
        }
        #endregion

        public PromptLanguage()
        {
            m_DescDict = new Dictionary<string, stPromptData>();
        }

        public void Load()
        {
            LoadXmlFile(XmlFile.PromptLang);
        }

        void LoadXmlFile(string strFileName)
        {
            m_DescDict.Clear();

            string xmlFileContent = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            XmlDocument doc = new XmlDocument();
            // LoadXml throws on text that is not well-formed XML, so this method does not catch a
            // bad or empty file.
            doc.LoadXml(xmlFileContent);
            // This matches only a root element named PromptData; without one, the dictionary stays
            // empty after the Clear above.
            XmlNode node = doc.SelectSingleNode("PromptData");
            if (node == null)
                return;
            foreach (XmlNode child in node.ChildNodes)
            {
                // Comments, text and other child nodes that are not elements are skipped.
                XmlElement item = child as XmlElement;
                if (item == null)
                    continue;
                string id = item.GetAttribute("ID");
                // The first entry of a key wins; a repeat is only logged.
                if (m_DescDict.ContainsKey(id))
                {
                    LSLog.LogWarning("PromptData: repeated ID " + id);
                    continue;
                }
                stPromptData data = new stPromptData();
                data.strDesc = item.GetAttribute("Desc");
                m_DescDict.Add(id, data);
            }
        }
    }
}
