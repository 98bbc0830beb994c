/*
 * Fills a string table from an XML file and mirrors it to and from a binary stream. Load clears
 * the table, fetches the XML text through the manager's data loader and passes each element under
 * root to ParseActivityLan, which adds one entry per child element keyed by its parent's name plus
 * a number. Serialize writes the count and then the key/value pairs, or -1 for a null table, in
 * the same order Deserialize reads them back.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameData
{
    public class ActivityLanguage : DataStructure
    {
        [PartialSection("Serialize")]
        public Dictionary<string, string> ActivityLanDic = null;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            if (ActivityLanDic != null)
            {
                bw.Write(ActivityLanDic.Count);
                foreach (KeyValuePair<string, string> pair in ActivityLanDic)
                {
                    DataUtil.Write(bw, pair.Key);
                    DataUtil.Write(bw, pair.Value);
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
            int size = br.ReadInt32();
            // On -1 the field is left as it was, so a freshly constructed instance comes back
            // holding the empty table from the constructor, not null.
            if (size != -1)
            {
                ActivityLanDic = new Dictionary<string, string>(size);
                for (int i = 0; i < size; i++)
                {
                    string key = DataUtil.ReadString(br);
                    string value = DataUtil.ReadString(br);
                    ActivityLanDic.Add(key, value);
                }
            }
            Deserialize_End();
        }

        public ActivityLanguage()
        {
            ActivityLanDic = new Dictionary<string, string>();
        }

        public void Load()
        {
            LoadActivityLanguage(XmlFile.ActivityLang);
        }

        //Read the Xml to assign value
        private bool LoadActivityLanguage(string strXml)
        {
            ActivityLanDic.Clear();
            bool bRet = false;
            string content = ManagerLayer.Instance.dataLoader.LoadXmlFile(strXml);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(content);

            XmlNode root = doc.SelectSingleNode("root");
            XmlNodeList source = root.ChildNodes;
            int size = source.Count;
            for (int i = 0; i < size; ++i)
            {
                XmlElement node = source[i] as XmlElement;
                if (node == null)
                    continue;
                bRet = ParseActivityLan(node);
            }
            // Holds the result of the last element parsed, which is always true, so false only
            // means root had no element children.
            return bRet;
        }

        // 解析
        private bool ParseActivityLan(XmlNode rootNode)
        {
            XmlNodeList source = rootNode.ChildNodes;
            int size = source.Count;
            int id;
            string name;

            string itemName = rootNode.Name;
            for (int i = 0; i < size; ++i)
            {
                // Every child node is cast to XmlElement. A comment or text node becomes null and
                // is skipped.
                XmlElement node = source[i] as XmlElement;
                if (node == null)
                    continue;
                // Children of an AttrProperty element are numbered by their id attribute and all
                // others by type; int.Parse sits outside the try, so a missing or non-numeric
                // value aborts the whole load.
                if (itemName.Equals("AttrProperty"))
                {
                    id = int.Parse(node.GetAttribute("id"));
                }
                else
                {
                    id = int.Parse(node.GetAttribute("type"));
                }

                name = node.GetAttribute("name");
                try
                {
                    // The key is element name plus number, so an AttrProperty child with id 5
                    // gives AttrProperty5. A repeated key makes Add throw; the catch logs a
                    // warning and the first value stays.
                    ActivityLanDic.Add(itemName + id.ToString(), name);
                }
                catch (System.Exception e)
                {
                    LSLog.LogWarning(e.Message);
                }
            }

            return true;
        }
    }
} // namespace GameData
