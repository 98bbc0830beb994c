/*
 * Loads groups of atlas and sprite names, arranged by group ID and then by quality level, from an
 * XML file, and answers lookups by group. LoadGameData resets the list and parses the file.
 * Serialize and Deserialize store the same list as a binary record that must be read in the order
 * it was written. GetGroupQualityLevels is the read side once the list is filled.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
namespace GameData
{
    public class GameUseAtlasData : StaticData
    {
        [PartialSection("Serialize")]
        List<AtlasCommonData> atlasDatas = new List<AtlasCommonData>();


        /// <summary>
        /// The layout is the element count (or -1 when null), then for each element a bool presence
        /// flag followed by that element's own bytes.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
            if (writer == null)
            {
                return;
            }
            if (atlasDatas != null)
            {
                writer.Write(atlasDatas.Count);
                for (int i = 0; i < atlasDatas.Count; i++)
                {
                    if (atlasDatas[i] != null)
                    {
                        writer.Write(true);
                        atlasDatas[i].Serialize(writer);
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
        /// Mirrors Serialize. Missing elements come back as null entries, so positions are kept.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader reader = DataLayer.Instance.GetStreamReader();
            int dic_Cz_Count = reader.ReadInt32();
            if (dic_Cz_Count != -1)
            {
                atlasDatas = new List<AtlasCommonData>();
                for (int i = 0; i < dic_Cz_Count; i++)
                {
                    AtlasCommonData cz_value = null;
                    if (reader.ReadBoolean())
                    {
                        cz_value = new AtlasCommonData();
                        cz_value.Deserialize(reader);
                    }
                    atlasDatas.Add(cz_value);
                }
            }
            Deserialize_End();
        }

        public override bool Initialize()
        {
            return true;
        }

        public override void LoadGameData()
        {
            LoadXmlFile();
        }
        void LoadXmlFile()
        {
            // A fresh list is made on each load, so loading twice does not duplicate groups.
            atlasDatas = new List<AtlasCommonData>(); ;
            LoadXmlSceFile(XmlFile.GameAtlasUse);
        }
        /// <summary>
        /// Parses three levels of elements. Groups under the AtlasCommonData root carry an ID,
        /// their children carry a quality Level, and the children of those carry Atlas and
        /// SpriteName. The root must exist, because FirstChild is read straight off the result of
        /// SelectSingleNode. ID and Level go through int.Parse, which throws on a missing or
        /// non-numeric attribute.
        /// </summary>
        private void LoadXmlSceFile(string strFileName)
        { 
            string xml = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(xml);

            XmlNode groupNode = xmldoc.SelectSingleNode("AtlasCommonData").FirstChild;
            for (; groupNode != null; groupNode = groupNode.NextSibling)
            {
                XmlElement refFile_root = groupNode as XmlElement;
                if (refFile_root == null)
                    continue;
                AtlasCommonData atlasData = new AtlasCommonData();
                atlasData.groupID = int.Parse(refFile_root.GetAttribute("ID"));
                XmlNode qualityLevelNode = refFile_root.FirstChild;
                for (; qualityLevelNode != null; qualityLevelNode = qualityLevelNode.NextSibling)
                {
                    XmlElement QualityLevelElement = qualityLevelNode as XmlElement;
                    if (QualityLevelElement == null)
                        continue;
                    AtlasQualityLevel qualityLevel = new AtlasQualityLevel();
                    qualityLevel.nQuality = int.Parse(QualityLevelElement.GetAttribute("Level"));
                    XmlNode atlasAttrNode = QualityLevelElement.FirstChild;
                    // Like every walk here, this skips non-element siblings, such as XML
                    // comments.
                    for (; atlasAttrNode != null; atlasAttrNode = atlasAttrNode.NextSibling)
                    {
                        XmlElement atlasAttrs = atlasAttrNode as XmlElement;
                        if (atlasAttrs == null)
                            continue;
                        AtlasAttr atlasAttr = new AtlasAttr();
                        atlasAttr.atlasName = atlasAttrs.GetAttribute("Atlas");
                        atlasAttr.spriteName = atlasAttrs.GetAttribute("SpriteName");
                        qualityLevel.atlasAttrs.Add(atlasAttr);
                    }
                    atlasData.qualityLevels.Add(qualityLevel);
                }
                atlasDatas.Add(atlasData);
            }
        }

        /// <summary>
        /// Scans every group without stopping, so when several share the requested ID the last one
        /// wins. Returns that group's own list, not a copy, and returns a new empty list when
        /// nothing matches. For example, IDs 1, 2, 1 with atlasType 1 give the third group's
        /// levels.
        /// </summary>
        public List<AtlasQualityLevel> GetGroupQualityLevels(EGameUseAtlasType atlasType)
        {
            List<AtlasQualityLevel> levels = new List<AtlasQualityLevel>();
            for (int i = 0; i < atlasDatas.Count; i++)
            {
                if (atlasDatas[i].groupID == (int)atlasType)
                {
                    levels = atlasDatas[i].qualityLevels;
                }
            }
            return levels;
        }
    }
}
