/*
 * Defines four record types carried through a BinaryWriter and BinaryReader pair, each holding ID,
 * quality, level, string and list fields. Every Serialize first calls the base, then writes its
 * fields in a fixed order. Every Deserialize calls the base, reads the same fields in the same
 * order and ends with Deserialize_End. Object lists share one layout: an Int32 count (or -1 for
 * null), then per element a bool presence flag followed by the element's own payload. Adding,
 * removing or reordering a field means changing both methods together, or every later read is
 * misaligned.
 */
using System.IO;

namespace GameData
{
    /// <summary>
    /// Holds three ints plus a list of DoubleIntClass entries.
    /// </summary>
    public class WingImproveTemplateData : DataStructure
    {
        //----------------------   Serialize Start    ----------------------

        [PartialSectionAttribute("Serialize")]
        public int nQuality = 0;


        [PartialSectionAttribute("Serialize")]
        public int nLevel = 0;


        [PartialSectionAttribute("Serialize")]
        public int nNeedStarLevel = 0;


        [PartialSectionAttribute("Serialize")]
        public System.Collections.Generic.List<DoubleIntClass> consumeList
        = new System.Collections.Generic.List<DoubleIntClass>();


        //----------------------    Serialize End     ----------------------
        public override void Serialize(BinaryWriter bw)
        {
            // Base fields go first, and Deserialize reads them first too.
            base.Serialize(bw);
            bw.Write(nQuality);
            bw.Write(nLevel);
            bw.Write(nNeedStarLevel);
            // -1 marks a null list. An empty list writes 0 and reads back as an empty list, not
            // null.
            if (consumeList != null)
            {
                bw.Write(consumeList.Count);
                for (int i = 0; i < consumeList.Count; ++i)
                {
                    if (consumeList[i] != null)
                    {
                        bw.Write(true);
                        consumeList[i].Serialize(bw);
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
            nQuality = br.ReadInt32();
            nLevel = br.ReadInt32();
            nNeedStarLevel = br.ReadInt32();
            // On -1 the field keeps its current value, which on a new instance is the
            // initializer's empty list.
            int consumeListCount = br.ReadInt32();
            if (consumeListCount != -1)
            {
                consumeList = new System.Collections.Generic.List<DoubleIntClass>();
                for (int i = 0; i < consumeListCount; ++i)
                {
                    DoubleIntClass tmp_consumeList;
                    bool bconsumeList = br.ReadBoolean();
                    // A false flag adds null at this index, so positions match the written list.
                    if (bconsumeList)
                    {
                        tmp_consumeList = new DoubleIntClass();
                        tmp_consumeList.Deserialize(br);
                    }
                    else
                    {
                        tmp_consumeList = null;
                    }
                    consumeList.Add(tmp_consumeList);
                }
            }

            // Called only after every field has been read.
            Deserialize_End();
        }


    };

    /// <summary>
    /// Holds an ID, a quality, a name, a list of IntDoubleClass attributes and an activation value.
    /// </summary>
    public class WingHandbookTemplateData : DataStructure
    {
        //----------------------   Serialize Start    ----------------------

       

             [PartialSectionAttribute("Serialize")]
           public int nWingID = 0;

             [PartialSectionAttribute("Serialize")]
           public int nQuality = 0;

             [PartialSectionAttribute("Serialize")]
           public string strWingName = string.Empty;

             [PartialSectionAttribute("Serialize")]
           public System.Collections.Generic.List<IntDoubleClass> attrList
           = new System.Collections.Generic.List<IntDoubleClass>();

             [PartialSectionAttribute("Serialize")]
           public int nActivate = 0;
           
        
        //----------------------    Serialize End     ----------------------
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nWingID);
            bw.Write(nQuality);
            // Strings go through DataUtil.Write and are read back with DataUtil.ReadString.
            DataUtil.Write(bw, strWingName);
            if (attrList != null)
            {
                bw.Write(attrList.Count);
                for (int i = 0; i < attrList.Count; ++i)
                {
                    if (attrList[i] != null)
                    {
                        bw.Write(true);
                        attrList[i].Serialize(bw);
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
            // nActivate is written after the list, so the reader must consume the whole list
            // before it.
            bw.Write(nActivate);

        }


        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nWingID = br.ReadInt32();
            nQuality = br.ReadInt32();
            strWingName = DataUtil.ReadString(br);
            int attrListCount = br.ReadInt32();
            if (attrListCount != -1)
            {
                attrList = new System.Collections.Generic.List<IntDoubleClass>();
                for (int i = 0; i < attrListCount; ++i)
                {
                    IntDoubleClass tmp_attrList;
                    bool battrList = br.ReadBoolean();
                    // A false flag stores null, keeping element indices aligned with the writer.
                    if(battrList)
                    {
                        tmp_attrList = new IntDoubleClass();
                        tmp_attrList.Deserialize(br);
                    }
                    else
                    {
                        tmp_attrList = null;
                    }
                    attrList.Add(tmp_attrList);
                }
            }
            // Read only once the list's count and all its elements have been consumed.
            nActivate = br.ReadInt32();

            Deserialize_End();
        }


		
		  
    };


    /// <summary>
    /// Holds star levels, a single DoubleIntClass cost, an energy value and a list of
    /// DoubleIntClass entries.
    /// </summary>
    public class WingStarTemlateData : DataStructure
    {
        //----------------------   Serialize Start    ----------------------

             [PartialSectionAttribute("Serialize")]
           public int nQuality = 0;
           
             [PartialSectionAttribute("Serialize")]
           public int nShowStarLevel = 0;
           
             [PartialSectionAttribute("Serialize")]
           public int nStarLevel = 0;
           
             [PartialSectionAttribute("Serialize")]
           public DoubleIntClass consumeEnergy = new DoubleIntClass();
           
             [PartialSectionAttribute("Serialize")]
           public int nUpEnergy = 0;
           
             [PartialSectionAttribute("Serialize")]
           public System.Collections.Generic.List<DoubleIntClass> upProbabilityList
           = new System.Collections.Generic.List<DoubleIntClass>();
           
        
        //----------------------    Serialize End     ----------------------
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nQuality);
            bw.Write(nShowStarLevel);
            bw.Write(nStarLevel);
            // A single object takes just a presence flag, with no count.
            if (consumeEnergy != null)
            {
                bw.Write(true);
                consumeEnergy.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
            bw.Write(nUpEnergy);
            if (upProbabilityList != null)
            {
                bw.Write(upProbabilityList.Count);
                for (int i = 0; i < upProbabilityList.Count; ++i)
                {
                    if (upProbabilityList[i] != null)
                    {
                        bw.Write(true);
                        upProbabilityList[i].Serialize(bw);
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
            nQuality = br.ReadInt32();
            nShowStarLevel = br.ReadInt32();
            nStarLevel = br.ReadInt32();
            // When the flag is false, consumeEnergy is not assigned and keeps its current value.
            bool consumeEnergycheck = br.ReadBoolean();
            if (consumeEnergycheck)
            {
                consumeEnergy = new DoubleIntClass();
                consumeEnergy.Deserialize(br);
            }
            // Read after the optional object, matching the write order.
            nUpEnergy = br.ReadInt32();
            int upProbabilityListCount = br.ReadInt32();
            if (upProbabilityListCount != -1)
            {
                upProbabilityList = new System.Collections.Generic.List<DoubleIntClass>();
                for (int i = 0; i < upProbabilityListCount; ++i)
                {
                    DoubleIntClass tmp_upProbabilityList;
                    bool bupProbabilityList = br.ReadBoolean();
                    if (bupProbabilityList)
                    {
                        tmp_upProbabilityList = new DoubleIntClass();
                        tmp_upProbabilityList.Deserialize(br);
                    }
                    else
                    {
                        tmp_upProbabilityList = null;
                    }
                    upProbabilityList.Add(tmp_upProbabilityList);
                }
            }

            Deserialize_End();
        }


    };

    /// <summary>
    /// Holds an ID, three strings, six ints, four object lists and a string list. All of them go
    /// through the stream in declaration order, except stoneList.
    /// </summary>
    public class WingTemplateData : DataStructure
    {
        //----------------------   Serialize Start    ----------------------
        [PartialSectionAttribute("Serialize")]
        public int nWingID
            = 0;


        [PartialSectionAttribute("Serialize")]
        public string strName
            = string.Empty;


        [PartialSectionAttribute("Serialize")]
        public string strAssetID
            = string.Empty;


        [PartialSectionAttribute("Serialize")]
        public string strImageName
            = string.Empty;

        [PartialSectionAttribute("Serialize")]
        public int nQuality
           = 0;

        [PartialSectionAttribute("Serialize")]
        public int nWearLevel
           = 0;

        [PartialSectionAttribute("Serialize")]
        public int nMaxLevel
           = 0;

        [PartialSectionAttribute("Serialize")]
        public int nMaxStar
           = 0;

        [PartialSectionAttribute("Serialize")]
        public int nSortID
           = 0;

        [PartialSectionAttribute("Serialize")]
        public int nWingSkillID
           = 0;

        [PartialSectionAttribute("Serialize")]
        public System.Collections.Generic.List<WingEffectClass> effectList
           = new System.Collections.Generic.List<WingEffectClass>();

        [PartialSectionAttribute("Serialize")]
        public System.Collections.Generic.List<DoubleIntClass> baseAttrList
           = new System.Collections.Generic.List<DoubleIntClass>();

        [PartialSectionAttribute("Serialize")]
        public System.Collections.Generic.List<DoubleIntClass> improveAttrList
        = new System.Collections.Generic.List<DoubleIntClass>();

        [PartialSectionAttribute("Serialize")]
        public System.Collections.Generic.List<DoubleIntClass> starAttrList
        = new System.Collections.Generic.List<DoubleIntClass>();

        /// <summary>
        /// Has no Serialize attribute and is neither written nor read, so its contents exist only
        /// in memory.
        /// </summary>
        public System.Collections.Generic.List<int> stoneList
        = new System.Collections.Generic.List<int>();

        [PartialSectionAttribute("Serialize")]
        public System.Collections.Generic.List<string> effectPathList
        = new System.Collections.Generic.List<string>();
        
        //----------------------    Serialize End     ----------------------
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nWingID);
            DataUtil.Write(bw, strName);
            DataUtil.Write(bw, strAssetID);
            DataUtil.Write(bw, strImageName);
            bw.Write(nQuality);
            bw.Write(nWearLevel);
            bw.Write(nMaxLevel);
            bw.Write(nMaxStar);
            bw.Write(nSortID);
            bw.Write(nWingSkillID);
            // Five lists follow in fixed order: effects, base attributes, improve attributes, star
            // attributes, then effect paths.
            if (effectList != null)
            {
                 bw.Write(effectList.Count);
                 for (int i = 0; i < effectList.Count; ++i)
                 {
                     if (effectList[i] != null)
                     {
                          bw.Write(true);
                          effectList[i].Serialize(bw);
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
            if (baseAttrList != null)
            {
                 bw.Write(baseAttrList.Count);
                 for (int i = 0; i < baseAttrList.Count; ++i)
                 {
                     if (baseAttrList[i] != null)
                     {
                          bw.Write(true);
                          baseAttrList[i].Serialize(bw);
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
            if (improveAttrList != null)
            {
                 bw.Write(improveAttrList.Count);
                 for (int i = 0; i < improveAttrList.Count; ++i)
                 {
                     if (improveAttrList[i] != null)
                     {
                          bw.Write(true);
                          improveAttrList[i].Serialize(bw);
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
            if (starAttrList != null)
            {
                 bw.Write(starAttrList.Count);
                 for (int i = 0; i < starAttrList.Count; ++i)
                 {
                     if (starAttrList[i] != null)
                     {
                          bw.Write(true);
                          starAttrList[i].Serialize(bw);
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
            // Paths are written with no per-item flag; each string goes straight through
            // DataUtil.Write.
            if (effectPathList != null)
            {
                 bw.Write(effectPathList.Count);
                 for (int i = 0; i < effectPathList.Count; ++i)
                 {
                     DataUtil.Write(bw, effectPathList[i]);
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
            nWingID = br.ReadInt32();
            strName = DataUtil.ReadString(br);
            strAssetID = DataUtil.ReadString(br);
            strImageName = DataUtil.ReadString(br);
            nQuality = br.ReadInt32();
            nWearLevel = br.ReadInt32();
            nMaxLevel = br.ReadInt32();
            nMaxStar = br.ReadInt32();
            nSortID = br.ReadInt32();
            nWingSkillID = br.ReadInt32();
            // Lists are read back in the order they were written: effect, base, improve, star,
            // effect path.
            int effectListCount = br.ReadInt32();
            if (effectListCount != -1)
            {
                 effectList = new System.Collections.Generic.List<WingEffectClass>();
                 for (int i = 0; i < effectListCount; ++i)
                 {
                      WingEffectClass tmp_effectList;
                      bool beffectList = br.ReadBoolean();
                      // A false flag adds null, keeping the written list's indices.
                      if (beffectList)
                      {
                            tmp_effectList = new WingEffectClass();
                            tmp_effectList.Deserialize(br);
                      }
                      else
                      {
                           tmp_effectList = null;                      }
                           effectList.Add(tmp_effectList);
                      }
                 }
              // Read only after every effect element, since the effect list comes first in the
              // stream.
              int baseAttrListCount = br.ReadInt32();
              if (baseAttrListCount != -1)
              {
                 baseAttrList = new System.Collections.Generic.List<DoubleIntClass>();
                 for (int i = 0; i < baseAttrListCount; ++i)
                 {
                      DoubleIntClass tmp_baseAttrList;
                      bool bbaseAttrList = br.ReadBoolean();
                      if (bbaseAttrList)
                      {
                            tmp_baseAttrList = new DoubleIntClass();
                            tmp_baseAttrList.Deserialize(br);
                      }
                      else
                      {
                           tmp_baseAttrList = null;                      }
                           baseAttrList.Add(tmp_baseAttrList);
                      }
                 }
              // Follows the base attribute list in the stream.
              int improveAttrListCount = br.ReadInt32();
              if (improveAttrListCount != -1)
              {
                 improveAttrList = new System.Collections.Generic.List<DoubleIntClass>();
                 for (int i = 0; i < improveAttrListCount; ++i)
                 {
                      DoubleIntClass tmp_improveAttrList;
                      bool bimproveAttrList = br.ReadBoolean();
                      if (bimproveAttrList)
                      {
                            tmp_improveAttrList = new DoubleIntClass();
                            tmp_improveAttrList.Deserialize(br);
                      }
                      else
                      {
                           tmp_improveAttrList = null;                      }
                           improveAttrList.Add(tmp_improveAttrList);
                      }
                 }
              // Follows the improve attribute list in the stream.
              int starAttrListCount = br.ReadInt32();
              if (starAttrListCount != -1)
              {
                 starAttrList = new System.Collections.Generic.List<DoubleIntClass>();
                 for (int i = 0; i < starAttrListCount; ++i)
                 {
                      DoubleIntClass tmp_starAttrList;
                      bool bstarAttrList = br.ReadBoolean();
                      if (bstarAttrList)
                      {
                            tmp_starAttrList = new DoubleIntClass();
                            tmp_starAttrList.Deserialize(br);
                      }
                      else
                      {
                           tmp_starAttrList = null;                      }
                           starAttrList.Add(tmp_starAttrList);
                      }
                 }
              // Each element is read with DataUtil.ReadString, matching the flagless write.
              int effectPathListCount = br.ReadInt32();
              if (effectPathListCount != -1)
              {
                 effectPathList = new System.Collections.Generic.List<string>();
                 for (int i = 0; i < effectPathListCount; ++i)
                 {
                      string tmp_effectPathList = DataUtil.ReadString(br);
                      effectPathList.Add(tmp_effectPathList);
                 }
            }

            Deserialize_End();
        }
    };
}
