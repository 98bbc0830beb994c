/*
 * Describes a three-level tree of sprite references: an AtlasCommonData group holds
 * AtlasQualityLevel entries, and each level holds AtlasAttr pairs of atlas name and sprite name.
 * Each class writes its base fields, then its own fields, then calls Serialize on its children, so
 * a group writes its whole tree in one pass and Deserialize rebuilds it in the same order. Lists
 * are written as a count, or -1 when null, with a presence flag before each element.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    public class AtlasAttr : DataStructure{
        [PartialSection("Serialize")]
        public string atlasName;
        [PartialSection("Serialize")]
        public string spriteName;

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            // Both names use DataUtil's string format, atlas name first, and must be read back in
            // that order.
            DataUtil.Write(bw, atlasName);
            DataUtil.Write(bw, spriteName);

        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            atlasName = DataUtil.ReadString(br);
            spriteName = DataUtil.ReadString(br);

            Deserialize_End();
        }
    }

    public class AtlasCommonData : DataStructure{
        [PartialSection("Serialize")]
        public int groupID;
        [PartialSection("Serialize")]
        public List<AtlasQualityLevel> qualityLevels;

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(groupID);
            if(qualityLevels != null)
            {
                bw.Write(qualityLevels.Count);
                // A list [levelA, null] writes 2, true, levelA's bytes, false, and reads back as
                // two entries with the second one null.
                for(int i = 0;i < qualityLevels.Count; i++)
                {
                    if(qualityLevels[i] != null)
                    {
                        bw.Write(true);
                        qualityLevels[i].Serialize(bw);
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

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            groupID = br.ReadInt32();
            int levelCount =  br.ReadInt32();
            // On -1 the list made by the constructor stays, so a null list reads back as empty on
            // a new object; any other count replaces the list.
            if(levelCount != -1)
            {
                qualityLevels = new List<AtlasQualityLevel>();
                for(int i = 0; i < levelCount; i++)
                {
                    AtlasQualityLevel mAtlasQualityLevel = null;

                    if(br.ReadBoolean())
                    {
                        mAtlasQualityLevel = new AtlasQualityLevel();
                        mAtlasQualityLevel.Deserialize(br);
                    }
                    qualityLevels.Add(mAtlasQualityLevel);
                }
            }
            Deserialize_End();
        }
        public AtlasCommonData()
        {
            // Starting with an empty list means Add works on a new object without a null check.
            qualityLevels = new List<AtlasQualityLevel>();
        }
    }



    public class AtlasQualityLevel : DataStructure{
        [PartialSection("Serialize")]
        public int nQuality;
        [PartialSection("Serialize")]
        public List<AtlasAttr> atlasAttrs;

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nQuality);
            if(atlasAttrs != null)
            {
                bw.Write(atlasAttrs.Count);
                for(int i = 0;i < atlasAttrs.Count; i++)
                {
                    if(atlasAttrs[i] != null)
                    {
                        bw.Write(true);
                        atlasAttrs[i].Serialize(bw);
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

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nQuality = br.ReadInt32();
            // Attributes follow the same count, -1 and flag layout as the quality levels in
            // AtlasCommonData.
            int attrCount =  br.ReadInt32();
            if(attrCount != -1)
            {
                atlasAttrs = new List<AtlasAttr>();
                for(int i = 0; i < attrCount; i++)
                {
                    AtlasAttr mAtlasAttr = null;

                    if(br.ReadBoolean())
                    {
                        mAtlasAttr = new AtlasAttr();
                        mAtlasAttr.Deserialize(br);
                    }
                    atlasAttrs.Add(mAtlasAttr);
                }
            }
            Deserialize_End();
        }
        public AtlasQualityLevel()
        {
            atlasAttrs = new List<AtlasAttr>();
        }
    }
    

    

}
