/*
 * Holds one game setting entry (node name, display title, type and option names), filled from an
 * XML element by initData and round-tripped through a binary stream. Serialize and Deserialize
 * must stay in step: base class data first, then the three strings, then an Int32 option count
 * followed by that many strings.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace GameData
{
    public class gameSettingItem : DataStructure
    {
        [PartialSection("Serialize")]
        public string nodeName;
        [PartialSection("Serialize")]
        public string titleName; //需要显示的名字
        [PartialSection("Serialize")]
        public string titleType; //类型
        [PartialSection("Serialize")]
        public List<string> options; //根据类型不同，参数个数不同

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, nodeName);
            DataUtil.Write(bw, titleName);
            DataUtil.Write(bw, titleType);
            if (options != null)
            {
                bw.Write(options.Count);
                for (int i = 0; i < options.Count; i++)
                    DataUtil.Write(bw, options[i]);
            }
            else
            {
                // A count of -1 marks a null list, so a null list and an empty one (count 0) stay
                // distinct in the stream.
                bw.Write(-1);
            }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nodeName = DataUtil.ReadString(br);
            titleName = DataUtil.ReadString(br);
            titleType = DataUtil.ReadString(br);
            int optionsCnt = br.ReadInt32();
            // On -1 the list is not reassigned and keeps what it held, which after the constructor
            // is an empty list rather than null.
            if (optionsCnt != -1)
            {
                options = new List<string>();
                for (int i = 0; i < optionsCnt; i++)
                {
                    string nn = DataUtil.ReadString(br);
                    options.Add(nn);
                }
            }
            Deserialize_End();
        }
        public gameSettingItem()
        {
            options = new List<string>();
        }
        public virtual void initData(string type, string modelName, XmlElement Element) {
            titleType = type;
            nodeName = modelName;

            // Without a name attribute, titleName and options are left unchanged and only the type
            // and node name are set.
            if (Element.HasAttribute("name")) {
                titleName = Element.GetAttribute("name");
                if (Element.ChildNodes.Count > 0) {
                    // Children that are not elements, such as a comment or text node, are
                    // skipped.
                    for (XmlNode selectNode = Element.FirstChild; selectNode != null; selectNode = selectNode.NextSibling) {
                        XmlElement selectelement = selectNode as XmlElement;
                        if (selectelement == null)
                            continue;
                        if (selectelement.HasAttribute("name")) {
                            string n = selectelement.GetAttribute("name");
                            // Options are appended to the existing list rather than replacing it,
                            // and a repeated name is kept once; children named a, b, a give [a,
                            // b].
                            if(!options.Contains(n))
                                options.Add(n);
                        }
                    }
                }
            }
        }
    }
}
