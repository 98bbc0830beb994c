/*
 * Loads video tag phrases from an XML file into a VideoTagLanguage and looks up a phrase by match
 * result and surviving hero counts. Load clears the current entries and parses the root video
 * element. It turns each element child of every tag element into a VideoTag and appends it to one
 * list, which GetVideoTag then scans. The object can also be streamed, with the tag set carried
 * behind a presence flag.
 */
using System.IO;
using System.Xml;

namespace GameData
{
    public class VideoLanguage : DataStructure
    {
        #region Serialize
        [PartialSection("Serialize")]
        public VideoTagLanguage videoTagLanguage;
        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            if (videoTagLanguage != null)
            {
                bw.Write(true);
                videoTagLanguage.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            if (br.ReadBoolean())
            {
                videoTagLanguage = new VideoTagLanguage();
                videoTagLanguage.Deserialize(br);
            }

            Deserialize_End();
        }

		/// <summary>
		/// The constructor creates the tag set so that Load and GetVideoTag can use it. Deserialize
		/// replaces the tag set only when its flag is true.
		/// </summary>
		public VideoLanguage()
		{
			videoTagLanguage = new VideoTagLanguage();
		}

		public void Load()
        {
            LoadVideoFile(XmlFile.VideoLang);
        }
        //video词条没有根据区域配表，所以也不再有区域相关逻辑
        private void LoadVideoFile(string strXml)
        {
            // Clearing first means a second call to Load replaces the entries instead of adding to
            // them.
            videoTagLanguage.Clear();

            string str = ManagerLayer.Instance.dataLoader.LoadXmlFile(strXml);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(str);

            XmlNode rootNode = doc.SelectSingleNode("video");
            XmlNodeList nodeLst = rootNode.ChildNodes;
            int nLength = nodeLst.Count;
            XmlElement subNode = null;

            for (int i = 0; i < nLength; ++i)
            {
                subNode = nodeLst[i] as XmlElement;
                // Each child is visited once, so every "tag" element is loaded exactly once.
                if (subNode != null && subNode.Name.Equals("tag"))
                    LoadVideoTagLanguage(subNode);
            }
        }

        private void LoadVideoTagLanguage(XmlElement xmlNode)
        {
            XmlNode tagChildNode = xmlNode.FirstChild;
            // Entries from every "tag" element are added to the same list.
            if (videoTagLanguage.lstVideoTags == null)
                videoTagLanguage.lstVideoTags = new System.Collections.Generic.List<VideoTag>();
            for (; tagChildNode != null; tagChildNode = tagChildNode.NextSibling)
            {
                XmlElement subXmlNode = tagChildNode as XmlElement;
                // Comments and text nodes between entries are skipped.
                if (subXmlNode == null)
                    continue;
                VideoTag tag = new VideoTag();
                // Any value other than exactly "win", including a missing attribute, becomes 0.
                tag.result = subXmlNode.GetAttribute("result") == "win" ? 1 : 0;
                // int.Parse throws FormatException when a count attribute is missing, because
                // GetAttribute then returns an empty string. The exception stops the rest of the
                // load.
                tag.self_alive_hero_num = int.Parse(subXmlNode.GetAttribute("self_alive_hero_num"));
                tag.enemy_alive_hero_num = int.Parse(subXmlNode.GetAttribute("enemy_alive_hero_num"));
                tag.desc = subXmlNode.GetAttribute("desc");
                videoTagLanguage.lstVideoTags.Add(tag);
            }
        }

        public string GetVideoTag(int result, int self_alive_hero_num, int enemy_alive_hero_num)
        {
            return videoTagLanguage.GetVideoTag(result, self_alive_hero_num, enemy_alive_hero_num);
        }
    }
}
