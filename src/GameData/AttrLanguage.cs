/*
 * Loads attribute display names from an XML file into a string-to-string dictionary, and writes
 * that dictionary to a binary stream and reads it back. Load fetches the text through the
 * manager's data loader. Each element under the root is a section, and each of its child elements
 * becomes an entry keyed by the section name joined to a number. Serialize writes a count, or -1
 * for a null dictionary, then key and value strings, and Deserialize reads them in the same order.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Tableload;
using System.IO;
using GameData;


namespace GameData
{
    public class AttrLanguage : DataStructure{
        [PartialSection("Serialize")]
        public Dictionary<string, string> AttrLanDic = null;

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            if(AttrLanDic != null)
            {
                bw.Write(AttrLanDic.Count);
                foreach(var kv in AttrLanDic)
                {
                    DataUtil.Write(bw, kv.Key);
                    DataUtil.Write(bw, kv.Value);

                }

            }
            else
            {
                bw.Write(-1);
            }

        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            int langCount =  br.ReadInt32();
            // On -1 the constructor's empty dictionary is kept, so a null dictionary reads back as
            // empty on a new object.
            if(langCount != -1)
            {
                AttrLanDic = new Dictionary<string, string>(langCount);
                for(int i = 0; i < langCount; i++)
                {
                    string key = DataUtil.ReadString(br);
                    string value = DataUtil.ReadString(br);

                    AttrLanDic.Add(key, value);
                }
            }
            Deserialize_End();
        }
        public AttrLanguage()
        {
            AttrLanDic = new Dictionary<string, string>();
        }
        public void Load()
        {
            LoadAttrLanguage(XmlFile.AttrLang);
        }
        private bool LoadAttrLanguage(string strXml)
        {
            // Clearing first means a second Load replaces the entries, so names from an earlier
            // load do not remain.
            AttrLanDic.Clear();
            bool bOk = false;
            string strContent = ManagerLayer.Instance.dataLoader.LoadXmlFile(strXml);
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(strContent);

            XmlNode rootNode = xmlDoc.SelectSingleNode("root");

            XmlNodeList lists = rootNode.ChildNodes;
            int count = lists.Count;
            for (int i = 0; i < count; i++)
            {
                XmlElement item = lists[i] as XmlElement;
                // Only the result from the last section is returned. A non-element child gives a
                // null item and is skipped.
                if (item == null)
                    continue;
                bOk = ParseAttrLan(item);
            }
            // ParseAttrLan returns true in every case, so this returns true when at least one
            // element section exists and false when there is none.
            return bOk;
        }
        private bool ParseAttrLan(XmlNode rootNode)
        {
            XmlNodeList lists = rootNode.ChildNodes;
            int type;
            string name;
            string defkey = rootNode.Name; 
            int count = lists.Count;
            for (int i = 0; i < count; i++)
            {
                XmlElement item = lists[i] as XmlElement;
                if (item == null)
                    continue;
                // In the AttrProperty section the number comes from the id attribute, and every
                // other section uses type; a row with type 3 and name Fire in section Skill
                // becomes key Skill3 with value Fire.
                if (defkey.Equals("AttrProperty"))
                {
                    type = Int32.Parse(item.GetAttribute("id"));
                } else {
                    type = Int32.Parse(item.GetAttribute("type"));
                }
                name = item.GetAttribute("name");

                // Only the Add is guarded: a duplicate key throws, is logged as a warning, and the
                // first value stays. A non-numeric id or type throws from Int32.Parse above and
                // leaves the loop.
                try
                {
                    AttrLanDic.Add(defkey + type.ToString(), name);
                }
                catch (Exception ex)
                {
                    LSLog.LogWarning(ex.Message);
                }

            }
            return true;
        }
        
    }
}
