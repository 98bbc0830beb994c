/*
 * Loads skill template definitions from an XML file whose root element is SkillTemplateNew, and
 * keeps each child element as a StructSkillTemplateNew in a dictionary. Each template parses its
 * own attributes, then builds nested records by giving each record its XmlElement and calling that
 * record's Parse method. Templates keep the shared XmlDocument and their own element, so the Add
 * and Remove methods edit the live DOM together with the in-memory fields. Serialize and
 * Deserialize write and read the same data as a flat binary stream, so field order and widths must
 * match exactly on both sides.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Xml;

namespace GameData
{
    /// <summary>
    /// Holds the whole table. LoadFromFile fills it from XML and Deserialize fills it from binary.
    /// The public dictionary is its only store, and the templates in it are public, mutable
    /// objects.
    /// </summary>
    public class XplSkillTemplateNew
    {
        /// <summary>
        /// One skill template. ParseSkillTemplateNewChild is the parse entry point and needs
        /// elementNode set first. xmlDoc is needed only by the Add methods, which create new
        /// elements in that document.
        /// </summary>
        [Serializable]
        public class StructSkillTemplateNew
        {
            /// <summary>
            /// One entry of a template's ChangeSkillData list. It is parsed from any child element
            /// whose name contains "ChangeSkillData". In binary it is two Int32 values, SkillId
            /// then Index.
            /// </summary>
            [Serializable]
            public class ChangeSkillData
            {
                /// <summary>
                /// Stays 0 when the SkillId attribute is missing or empty, or is not an integer.
                /// </summary>
                public int m_nSkillId = 0;

                public int m_nIndex = 0;

                /// <summary>
                /// This class's own parsing never reads it. The owning template sets it, during
                /// parsing and in AddChangeSkillData, so the record carries the document it belongs
                /// to.
                /// </summary>
                public XmlDocument xmlDoc { get; set; }
                /// <summary>
                /// Source element for ParseChangeSkillData. It must be non-null before that call,
                /// or the first HasAttribute call throws a NullReferenceException. After
                /// AddChangeSkillData it points at the newly created element, which has no
                /// attributes.
                /// </summary>
                public XmlElement elementNode { get; set; }
                /// <summary>
                /// Each attribute follows the same rule. Missing or empty leaves the field as it
                /// was, and a valid integer overwrites it. Anything else, such as "12a" or "3.5",
                /// is logged and leaves the field unchanged, because TryParse reports failure
                /// instead of raising an exception.
                /// </summary>
                public void ParseChangeSkillData()
                {
                    if (elementNode.HasAttribute("SkillId"))
                    {
                        string value = elementNode.GetAttribute("SkillId");
                        // An empty attribute is skipped without a log entry, while a non-numeric
                        // one is logged below.
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nSkillId = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>SkillId parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("Index"))
                    {
                        string value = elementNode.GetAttribute("Index");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nIndex = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>Index parse error,value is " + value + "</color>");
                            }
                        }

                    }
                }

                /// <summary>
                /// Writes exactly eight bytes: two little-endian Int32 values in field order.
                /// Deserialize must read them back in the same order.
                /// </summary>
                public void Serialize(BinaryWriter bw)
                {
                    bw.Write(m_nSkillId);
                    bw.Write(m_nIndex);
                }

                /// <summary>
                /// Reads the two Int32 values in the order Serialize wrote them. A stream that ends
                /// early makes ReadInt32 throw EndOfStreamException.
                /// </summary>
                public void Deserialize(BinaryReader br)
                {
                    m_nSkillId = br.ReadInt32();
                    m_nIndex = br.ReadInt32();
                }
            }

            /// <summary>
            /// One entry of a template's SkillActing list, parsed from any child element whose name
            /// contains "SkillActing". Its binary layout is the ActID string written through
            /// DataUtil, followed by an Int32.
            /// </summary>
            [Serializable]
            public class SkillActing
            {
                /// <summary>
                /// Copied verbatim from the ActID attribute, so it is "" when the attribute is
                /// present but empty and stays null when the attribute is absent.
                /// </summary>
                public string m_strActID;

                public int m_nActingIndex = 0;

                public XmlDocument xmlDoc { get; set; }
                public XmlElement elementNode { get; set; }
                /// <summary>
                /// ActID is copied as text with no checks. ActingIndex uses the same
                /// TryParse-and-log rule as the ChangeSkillData fields.
                /// </summary>
                public void ParseSkillActing()
                {
                    if (elementNode.HasAttribute("ActID"))
                    {
                        m_strActID = elementNode.GetAttribute("ActID");
                    }
                    if (elementNode.HasAttribute("ActingIndex"))
                    {
                        string value = elementNode.GetAttribute("ActingIndex");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nActingIndex = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>ActingIndex parse error,value is " + value + "</color>");
                            }
                        }

                    }
                }

                /// <summary>
                /// The string goes through DataUtil.Write and comes back through
                /// DataUtil.ReadString, so those two helpers must agree on the string encoding. The
                /// index follows as a plain Int32.
                /// </summary>
                public void Serialize(BinaryWriter bw)
                {
                    DataUtil.Write(bw, m_strActID);
                    bw.Write(m_nActingIndex);
                }

                public void Deserialize(BinaryReader br)
                {
                    m_strActID = DataUtil.ReadString(br);
                    m_nActingIndex = br.ReadInt32();
                }

            }

            /// <summary>
            /// A set of ten flags, one per attribute of the first UsageCondition child. In binary
            /// they are ten single-byte booleans.
            /// </summary>
            [Serializable]
            public class UsageCondition
            {
                public bool m_bIdleUse = false;

                public bool m_bWalkingUse = false;

                public bool m_bRunningUse = false;

                public bool m_bJumpingUse = false;

                public bool m_bBeAttackNormal = false;

                public bool m_bBeAttackThrow = false;

                public bool m_bBeAttackLay = false;

                public bool m_bStandUp = false;

                public bool m_bJumpAttackingUse = false;

                public bool m_bCheckPreJumpAttackHeight = false;

                public XmlDocument xmlDoc { get; set; }
                public XmlElement elementNode { get; set; }
                /// <summary>
                /// A flag becomes true only when its attribute is exactly "1". Any other present
                /// value, including "true", "yes" or " 1", sets it to false, and nothing is logged.
                /// A missing attribute leaves the current value, which is false for a new object.
                /// </summary>
                public void ParseUsageCondition()
                {
                    if (elementNode.HasAttribute("IdleUse"))
                    {
                        m_bIdleUse = elementNode.GetAttribute("IdleUse") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("WalkingUse"))
                    {
                        m_bWalkingUse = elementNode.GetAttribute("WalkingUse") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("RunningUse"))
                    {
                        m_bRunningUse = elementNode.GetAttribute("RunningUse") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("JumpingUse"))
                    {
                        m_bJumpingUse = elementNode.GetAttribute("JumpingUse") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("BeAttackNormal"))
                    {
                        m_bBeAttackNormal = elementNode.GetAttribute("BeAttackNormal") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("BeAttackThrow"))
                    {
                        m_bBeAttackThrow = elementNode.GetAttribute("BeAttackThrow") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("BeAttackLay"))
                    {
                        m_bBeAttackLay = elementNode.GetAttribute("BeAttackLay") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("StandUp"))
                    {
                        m_bStandUp = elementNode.GetAttribute("StandUp") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("JumpAttackingUse"))
                    {
                        m_bJumpAttackingUse = elementNode.GetAttribute("JumpAttackingUse") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("CheckPreJumpAttackHeight"))
                    {
                        m_bCheckPreJumpAttackHeight = elementNode.GetAttribute("CheckPreJumpAttackHeight") == "1" ? true : false;
                    }
                }

                /// <summary>
                /// Ten bools, one byte each, in declaration order. A new flag must go at the same
                /// position in both Serialize and Deserialize, or every later read in the stream
                /// shifts by one byte.
                /// </summary>
                public void Serialize(BinaryWriter bw)
                {
                    bw.Write(m_bIdleUse);
                    bw.Write(m_bWalkingUse);
                    bw.Write(m_bRunningUse);
                    bw.Write(m_bJumpingUse);
                    bw.Write(m_bBeAttackNormal);
                    bw.Write(m_bBeAttackThrow);
                    bw.Write(m_bBeAttackLay);
                    bw.Write(m_bStandUp);
                    bw.Write(m_bJumpAttackingUse);
                    bw.Write(m_bCheckPreJumpAttackHeight);
                }

                /// <summary>
                /// ReadBoolean treats any nonzero byte as true. The read order mirrors Serialize.
                /// </summary>
                public void Deserialize(BinaryReader br)
                {
                    m_bIdleUse = br.ReadBoolean();
                    m_bWalkingUse = br.ReadBoolean();
                    m_bRunningUse = br.ReadBoolean();
                    m_bJumpingUse = br.ReadBoolean();
                    m_bBeAttackNormal = br.ReadBoolean();
                    m_bBeAttackThrow = br.ReadBoolean();
                    m_bBeAttackLay = br.ReadBoolean();
                    m_bStandUp = br.ReadBoolean();
                    m_bJumpAttackingUse = br.ReadBoolean();
                    m_bCheckPreJumpAttackHeight = br.ReadBoolean();
                }
            }

            /// <summary>
            /// Record read from the first SteadyData child. It holds the same seven fields as
            /// GodData, IsUseLocal through DurationTime, parsed with the same rules, preceded by
            /// two enum fields.
            /// </summary>
            [Serializable]
            public class SteadyData
            {
                /// <summary>
                /// Left at the enum's zero value when the SteadyType attribute is missing or empty.
                /// </summary>
                public lSSteadyType m_emSteadyType;

                public lSSteadyLevel m_emlevel;

                public bool m_bIsUseLocal = false;

                public float m_fOutline = 0.0f;

                /// <summary>
                /// Parsed with short.TryParse, so a value outside -32768..32767, such as "40000",
                /// is logged and ignored. It is written as two bytes in binary.
                /// </summary>
                public short m_nType;

                public int m_nTwinkleID = 0;

                /// <summary>
                /// Stays at LColor's default value when Color is missing or splits into the wrong
                /// number of parts.
                /// </summary>
                public LColor m_cColor;

                public int m_nDelayTime = 0;

                public int m_nDurationTime = 0;

                public XmlDocument xmlDoc { get; set; }
                public XmlElement elementNode { get; set; }
                /// <summary>
                /// The enum attributes accept either a number or a name. A number is cast straight
                /// to the enum, whether or not it names a defined member. The remaining fields use
                /// the usual TryParse-and-log rule, except Color, whose parts are parsed with
                /// float.Parse.
                /// </summary>
                public void ParseSteadyData()
                {
                    if (elementNode.HasAttribute("SteadyType"))
                    {
                        string value = elementNode.GetAttribute("SteadyType");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                // For example, "2" becomes the enum value 2 through a plain cast,
                                // with no check that the value is defined.
                                m_emSteadyType = (lSSteadyType)val;
                            }
                            else
                            {
                                // Enum.Parse ignores case but throws ArgumentException for a name
                                // that matches no member. Nothing here catches it, so it
                                // propagates to LoadFromFile's catch block, which logs it and
                                // returns false.
                                m_emSteadyType = (lSSteadyType)Enum.Parse(typeof(lSSteadyType), value, true);
                            }
                        }

                    }
                    if (elementNode.HasAttribute("level"))
                    {
                        string value = elementNode.GetAttribute("level");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_emlevel = (lSSteadyLevel)val;
                            }
                            else
                            {
                                m_emlevel = (lSSteadyLevel)Enum.Parse(typeof(lSSteadyLevel), value, true);
                            }
                        }

                    }
                    if (elementNode.HasAttribute("IsUseLocal"))
                    {
                        // The same exactly-"1" rule as the UsageCondition flags.
                        m_bIsUseLocal = elementNode.GetAttribute("IsUseLocal") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("Outline"))
                    {
                        string value = elementNode.GetAttribute("Outline");
                        if (!string.IsNullOrEmpty(value))
                        {
                            float val;
                            // float.TryParse here uses the current culture's number format, so
                            // which decimal separator a value such as "0.5" needs depends on the
                            // machine's culture settings.
                            if (float.TryParse(value, out val))
                            {
                                m_fOutline = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>Outline parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("Type"))
                    {
                        string value = elementNode.GetAttribute("Type");
                        if (!string.IsNullOrEmpty(value))
                        {
                            short val;
                            // short.TryParse narrows the accepted range. "32767" parses, while
                            // "32768" is logged and leaves the previous value.
                            if (short.TryParse(value, out val))
                            {
                                m_nType = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>Type parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("TwinkleID"))
                    {
                        string value = elementNode.GetAttribute("TwinkleID");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nTwinkleID = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>TwinkleID parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("Color"))
                    {
                        string value = elementNode.GetAttribute("Color");
                        // For example, "1,0.5,0" splits into three parts and uses the
                        // three-argument LColor constructor, and "1,0.5,0,0.8" uses the
                        // four-argument one. An empty attribute splits into one empty part and is
                        // only logged.
                        string[] colorSplit = value.Split(',');
                        if (colorSplit.Length == 3)
                        {
                            // float.Parse throws FormatException on a non-numeric part such as
                            // "1,x,0". That ends the whole load through LoadFromFile's catch,
                            // unlike the TryParse fields, which only log.
                            m_cColor = new LColor(float.Parse(colorSplit[0]), float.Parse(colorSplit[1]), float.Parse(colorSplit[2]));
                        }
                        else if (colorSplit.Length == 4)
                        {
                            m_cColor = new LColor(float.Parse(colorSplit[0]), float.Parse(colorSplit[1]), float.Parse(colorSplit[2]), float.Parse(colorSplit[3]));
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "Color parse format error");
                        }
                    }
                    if (elementNode.HasAttribute("DelayTime"))
                    {
                        string value = elementNode.GetAttribute("DelayTime");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nDelayTime = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>DelayTime parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("DurationTime"))
                    {
                        string value = elementNode.GetAttribute("DurationTime");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nDurationTime = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>DurationTime parse error,value is " + value + "</color>");
                            }
                        }

                    }
                }

                /// <summary>
                /// Enums are written as Int32, the bool as one byte, the outline as a four-byte
                /// float and m_nType as an Int16. The colour goes through DataUtil.Write.
                /// Deserialize reads the same nine values in this order.
                /// </summary>
                public void Serialize(BinaryWriter bw)
                {
                    bw.Write((int)m_emSteadyType);
                    bw.Write((int)m_emlevel);
                    bw.Write(m_bIsUseLocal);
                    bw.Write(m_fOutline);
                    bw.Write(m_nType);
                    bw.Write(m_nTwinkleID);
                    DataUtil.Write(bw, m_cColor);
                    bw.Write(m_nDelayTime);
                    bw.Write(m_nDurationTime);
                }

                public void Deserialize(BinaryReader br)
                {
                    // Enum values are cast back from Int32 without range checks, just as the
                    // parser accepts any number.
                    m_emSteadyType = (lSSteadyType)br.ReadInt32();
                    m_emlevel = (lSSteadyLevel)br.ReadInt32();
                    m_bIsUseLocal = br.ReadBoolean();
                    m_fOutline = br.ReadSingle();
                    // ReadInt16 matches the two-byte short written for m_nType. Changing the
                    // field's type means changing both sides.
                    m_nType = br.ReadInt16();
                    m_nTwinkleID = br.ReadInt32();
                    // DataUtil.ReadColor must consume exactly what DataUtil.Write wrote for an
                    // LColor, or the later fields misalign.
                    m_cColor = DataUtil.ReadColor(br);
                    m_nDelayTime = br.ReadInt32();
                    m_nDurationTime = br.ReadInt32();
                }
            }

            /// <summary>
            /// Record read from the first GodData child. Its fields, parsing rules and binary
            /// layout equal those of SteadyData after SteadyData's two enum values.
            /// </summary>
            [Serializable]
            public class GodData
            {
                public bool m_bIsUseLocal = false;

                public float m_fOutline = 0.0f;

                public short m_nType;

                public int m_nTwinkleID = 0;

                public LColor m_cColor;

                public int m_nDelayTime = 0;

                public int m_nDurationTime = 0;

                public XmlDocument xmlDoc { get; set; }
                public XmlElement elementNode { get; set; }
                /// <summary>
                /// Missing or empty attributes keep their defaults, and TryParse failures are
                /// logged. Of these attributes, only a malformed number inside Color raises an
                /// exception, which then ends the load.
                /// </summary>
                public void ParseGodData()
                {
                    if (elementNode.HasAttribute("IsUseLocal"))
                    {
                        m_bIsUseLocal = elementNode.GetAttribute("IsUseLocal") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("Outline"))
                    {
                        string value = elementNode.GetAttribute("Outline");
                        if (!string.IsNullOrEmpty(value))
                        {
                            float val;
                            if (float.TryParse(value, out val))
                            {
                                m_fOutline = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>Outline parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("Type"))
                    {
                        string value = elementNode.GetAttribute("Type");
                        if (!string.IsNullOrEmpty(value))
                        {
                            short val;
                            if (short.TryParse(value, out val))
                            {
                                m_nType = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>Type parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("TwinkleID"))
                    {
                        string value = elementNode.GetAttribute("TwinkleID");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nTwinkleID = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>TwinkleID parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("Color"))
                    {
                        string value = elementNode.GetAttribute("Color");
                        string[] colorSplit = value.Split(',');
                        // The same three- or four-part rule as SteadyData.Color. For example,
                        // "1,1" has two parts and falls to the logged branch.
                        if (colorSplit.Length == 3)
                        {
                            m_cColor = new LColor(float.Parse(colorSplit[0]), float.Parse(colorSplit[1]), float.Parse(colorSplit[2]));
                        }
                        else if (colorSplit.Length == 4)
                        {
                            m_cColor = new LColor(float.Parse(colorSplit[0]), float.Parse(colorSplit[1]), float.Parse(colorSplit[2]), float.Parse(colorSplit[3]));
                        }
                        else
                        {
                            // Reached for one, two, or five or more parts. The colour keeps its
                            // previous value.
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "Color parse format error");
                        }
                    }
                    if (elementNode.HasAttribute("DelayTime"))
                    {
                        string value = elementNode.GetAttribute("DelayTime");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nDelayTime = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>DelayTime parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("DurationTime"))
                    {
                        string value = elementNode.GetAttribute("DurationTime");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nDurationTime = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>DurationTime parse error,value is " + value + "</color>");
                            }
                        }

                    }
                }

                /// <summary>
                /// Seven values in declaration order. The layout is byte-for-byte the tail of
                /// SteadyData's layout.
                /// </summary>
                public void Serialize(BinaryWriter bw)
                {
                    bw.Write(m_bIsUseLocal);
                    bw.Write(m_fOutline);
                    bw.Write(m_nType);
                    bw.Write(m_nTwinkleID);
                    DataUtil.Write(bw, m_cColor);
                    bw.Write(m_nDelayTime);
                    bw.Write(m_nDurationTime);
                }

                public void Deserialize(BinaryReader br)
                {
                    m_bIsUseLocal = br.ReadBoolean();
                    m_fOutline = br.ReadSingle();
                    m_nType = br.ReadInt16();
                    m_nTwinkleID = br.ReadInt32();
                    m_cColor = DataUtil.ReadColor(br);
                    m_nDelayTime = br.ReadInt32();
                    m_nDurationTime = br.ReadInt32();
                }
            }

            /// <summary>
            /// Record read from the first VideoData child: one Int32 duration and four strings
            /// copied verbatim.
            /// </summary>
            [Serializable]
            public class VideoData
            {
                public int m_nDurationTime;

                /// <summary>
                /// Read from the strVideoAsset attribute. It is null when that attribute is absent.
                /// </summary>
                public string m_strstrVideoAsset;

                public string m_strSkillNameAtlas;

                public string m_strSkillNameSprite;

                public string m_strHetiUISound;

                public XmlDocument xmlDoc { get; set; }
                public XmlElement elementNode { get; set; }
                /// <summary>
                /// DurationTime uses the usual integer rule. The four strings are taken as they
                /// are, with no trimming, so an empty attribute yields "" rather than null.
                /// </summary>
                public void ParseVideoData()
                {
                    if (elementNode.HasAttribute("DurationTime"))
                    {
                        string value = elementNode.GetAttribute("DurationTime");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nDurationTime = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>DurationTime parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("strVideoAsset"))
                    {
                        m_strstrVideoAsset = elementNode.GetAttribute("strVideoAsset");
                    }
                    if (elementNode.HasAttribute("SkillNameAtlas"))
                    {
                        m_strSkillNameAtlas = elementNode.GetAttribute("SkillNameAtlas");
                    }
                    if (elementNode.HasAttribute("SkillNameSprite"))
                    {
                        m_strSkillNameSprite = elementNode.GetAttribute("SkillNameSprite");
                    }
                    if (elementNode.HasAttribute("HetiUISound"))
                    {
                        m_strHetiUISound = elementNode.GetAttribute("HetiUISound");
                    }
                }

                /// <summary>
                /// The Int32 comes first, then the four strings through DataUtil.Write in field
                /// order. Deserialize reads them back with DataUtil.ReadString in the same order.
                /// </summary>
                public void Serialize(BinaryWriter bw)
                {
                    bw.Write(m_nDurationTime);
                    DataUtil.Write(bw, m_strstrVideoAsset);
                    DataUtil.Write(bw, m_strSkillNameAtlas);
                    DataUtil.Write(bw, m_strSkillNameSprite);
                    DataUtil.Write(bw, m_strHetiUISound);
                }

                public void Deserialize(BinaryReader br)
                {
                    m_nDurationTime = br.ReadInt32();
                    m_strstrVideoAsset = DataUtil.ReadString(br);
                    m_strSkillNameAtlas = DataUtil.ReadString(br);
                    m_strSkillNameSprite = DataUtil.ReadString(br);
                    m_strHetiUISound = DataUtil.ReadString(br);
                }
            }

            /// <summary>
            /// Record read from the first BeAttackSwitchSkillData child: one flag and three Int32
            /// indices.
            /// </summary>
            [Serializable]
            public class BeAttackSwitchSkillData
            {
                public bool m_bIsImmediate = false;

                public int m_nCommonSkillEndActionIndex = 0;

                public int m_nNormalSkillBeginActionIndex = 0;

                public int m_nSwitchSkillBeginActionIndex = 0;

                public XmlDocument xmlDoc { get; set; }
                public XmlElement elementNode { get; set; }
                /// <summary>
                /// IsImmediate is parsed with bool.TryParse rather than the exactly-"1" rule used
                /// elsewhere. It accepts "true" or "False" in any letter case, but "1" fails, is
                /// logged and leaves the flag false. The three indices follow the usual integer
                /// rule.
                /// </summary>
                public void ParseBeAttackSwitchSkillData()
                {
                    if (elementNode.HasAttribute("IsImmediate"))
                    {
                        string value = elementNode.GetAttribute("IsImmediate");
                        if (!string.IsNullOrEmpty(value))
                        {
                            bool val;
                            if (bool.TryParse(value, out val))
                            {
                                m_bIsImmediate = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>IsImmediate parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("CommonSkillEndActionIndex"))
                    {
                        string value = elementNode.GetAttribute("CommonSkillEndActionIndex");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nCommonSkillEndActionIndex = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>CommonSkillEndActionIndex parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("NormalSkillBeginActionIndex"))
                    {
                        string value = elementNode.GetAttribute("NormalSkillBeginActionIndex");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nNormalSkillBeginActionIndex = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>NormalSkillBeginActionIndex parse error,value is " + value + "</color>");
                            }
                        }

                    }
                    if (elementNode.HasAttribute("SwitchSkillBeginActionIndex"))
                    {
                        string value = elementNode.GetAttribute("SwitchSkillBeginActionIndex");
                        if (!string.IsNullOrEmpty(value))
                        {
                            int val;
                            if (int.TryParse(value, out val))
                            {
                                m_nSwitchSkillBeginActionIndex = val;
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>SwitchSkillBeginActionIndex parse error,value is " + value + "</color>");
                            }
                        }

                    }
                }

                /// <summary>
                /// Thirteen bytes: one bool, then three Int32 values in field order.
                /// </summary>
                public void Serialize(BinaryWriter bw)
                {
                    bw.Write(m_bIsImmediate);
                    bw.Write(m_nCommonSkillEndActionIndex);
                    bw.Write(m_nNormalSkillBeginActionIndex);
                    bw.Write(m_nSwitchSkillBeginActionIndex);
                }

                public void Deserialize(BinaryReader br)
                {
                    m_bIsImmediate = br.ReadBoolean();
                    m_nCommonSkillEndActionIndex = br.ReadInt32();
                    m_nNormalSkillBeginActionIndex = br.ReadInt32();
                    m_nSwitchSkillBeginActionIndex = br.ReadInt32();
                }

            }

            /// <summary>
            /// Parsed with uint.TryParse, so a negative SkillID such as "-5" is logged and leaves
            /// this at 0. LoadFromFile keys the dictionary by the raw attribute text, not by this
            /// number.
            /// </summary>
            public uint m_nSkillID = 0;

            /// <summary>
            /// Raw StateID text. It is null when the attribute is absent.
            /// </summary>
            public string m_strStateID;

            /// <summary>
            /// A short, so an out-of-range value such as "70000" is logged and leaves 0.
            /// </summary>
            public short m_nSort = 0;

            /// <summary>
            /// Read from the attribute named "Type", with the same number-or-name rule as the
            /// SteadyData enums. An unknown name throws and aborts the load.
            /// </summary>
            public eSkillKind m_emType;

            public eSkillClass m_emSkillClass;

            public string m_strdesc;

            public bool m_bShowDefendIcon = false;

            public bool m_bShowDestoryIcon = false;

            public int m_nChangeWeapon = 0;

            /// <summary>
            /// Read from BodyColor with the same three- or four-part rule as SteadyData.Color.
            /// </summary>
            public LColor m_cBodyColor;

            public bool m_bWholeGod = false;

            public bool m_bWholeSteady = false;

            public bool m_bLockCamera = false;

            public bool m_bIsTrickSkill = false;

            /// <summary>
            /// Parsed with bool.TryParse ("true" or "false"), not the exactly-"1" rule used by the
            /// flags around it.
            /// </summary>
            public bool m_bPressTrigger = false;

            /// <summary>
            /// The six range values are parsed independently. No relation among them is checked or
            /// enforced.
            /// </summary>
            public int m_nRangeMinX = 0;

            public int m_nRangeMinY = 0;

            public int m_nRangeMaxX = 0;

            public int m_nRangeMaxY = 0;

            public int m_nRangeBestX = 0;

            public int m_nRangeBestY = 0;

            /// <summary>
            /// Null when ExtraData is missing or empty. A list parsed from XML always has at least
            /// one element, because a non-empty string splits into one or more pieces, while a list
            /// read from binary can be empty.
            /// </summary>
            public List<int> m_arrExtraData = null;

            /// <summary>
            /// Same format and null rule as m_arrExtraData, read from UISortGuide.
            /// </summary>
            public List<int> m_arrUISortGuide = null;

            /// <summary>
            /// After ParseSkillTemplateNewChild this is always a list, possibly empty. Its order
            /// follows the matching child elements, and RemoveChangeSkillData relies on that order
            /// to remove the right element.
            /// </summary>
            public List<ChangeSkillData> m_oChangeSkillDatas = null;

            /// <summary>
            /// Same list rules as m_oChangeSkillDatas, for elements whose name contains
            /// "SkillActing". RemoveSkillActing relies on the same order.
            /// </summary>
            public List<SkillActing> m_oSkillActings = null;

            /// <summary>
            /// Null when the template has no UsageCondition child. The four optional records below
            /// follow the same rule, and in binary each one is preceded by a bool that says whether
            /// it is present.
            /// </summary>
            public UsageCondition m_oUsageCondition = null;

            public SteadyData m_oSteadyData = null;

            public GodData m_oGodData = null;

            public VideoData m_oVideoData = null;

            public BeAttackSwitchSkillData m_oBeAttackSwitchSkillData = null;

            /// <summary>
            /// The document the Add methods create new elements in. It stays null for templates
            /// built by Deserialize, in which case the Add methods only update fields.
            /// </summary>
            public XmlDocument xmlDoc { get; set; }
            /// <summary>
            /// The template's own element. Parsing requires it. The Remove methods use it to find
            /// child elements, and when it is null they only clear fields.
            /// </summary>
            public XmlElement elementNode { get; set; }
            /// <summary>
            /// Reads the template's own attributes first. It then walks the children twice, once
            /// for ChangeSkillData names and once for SkillActing names, and finally parses each
            /// optional child that is present. Calling it again replaces both lists with new ones,
            /// but overwrites an optional record only when its child exists, so an older record
            /// survives if its child is gone.
            /// </summary>
            public void ParseSkillTemplateNewChild()
            {
                // SelectSingleNode with a bare name is a relative XPath that finds the first
                // direct child element with that name. Later children with the same name are
                // ignored, and an absent child leaves the variable null.
                XmlElement childUsageCondition = elementNode.SelectSingleNode("UsageCondition") as XmlElement;
                XmlElement childSteadyData = elementNode.SelectSingleNode("SteadyData") as XmlElement;
                XmlElement childGodData = elementNode.SelectSingleNode("GodData") as XmlElement;
                XmlElement childVideoData = elementNode.SelectSingleNode("VideoData") as XmlElement;
                XmlElement childBeAttackSwitchSkillData = elementNode.SelectSingleNode("BeAttackSwitchSkillData") as XmlElement;
                if (elementNode.HasAttribute("SkillID"))
                {
                    string value = elementNode.GetAttribute("SkillID");
                    // An empty SkillID is skipped here. LoadFromFile then keys the template by its
                    // element name.
                    if (!string.IsNullOrEmpty(value))
                    {
                        uint val;
                        if (uint.TryParse(value, out val))
                        {
                            m_nSkillID = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>SkillID parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("StateID"))
                {
                    m_strStateID = elementNode.GetAttribute("StateID");
                }
                if (elementNode.HasAttribute("Sort"))
                {
                    string value = elementNode.GetAttribute("Sort");
                    if (!string.IsNullOrEmpty(value))
                    {
                        short val;
                        if (short.TryParse(value, out val))
                        {
                            m_nSort = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>Sort parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("Type"))
                {
                    string value = elementNode.GetAttribute("Type");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int val;
                        if (int.TryParse(value, out val))
                        {
                            // For example, "3" is cast to eSkillKind even when no member has that
                            // value.
                            m_emType = (eSkillKind)val;
                        }
                        else
                        {
                            // Unknown names make Enum.Parse throw ArgumentException, which ends
                            // the whole load through LoadFromFile's catch block.
                            m_emType = (eSkillKind)Enum.Parse(typeof(eSkillKind), value, true);
                        }
                    }

                }
                if (elementNode.HasAttribute("SkillClass"))
                {
                    string value = elementNode.GetAttribute("SkillClass");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int val;
                        if (int.TryParse(value, out val))
                        {
                            m_emSkillClass = (eSkillClass)val;
                        }
                        else
                        {
                            // Same number-or-name rule as Type, applied to eSkillClass.
                            m_emSkillClass = (eSkillClass)Enum.Parse(typeof(eSkillClass), value, true);
                        }
                    }

                }
                if (elementNode.HasAttribute("desc"))
                {
                    m_strdesc = elementNode.GetAttribute("desc");
                }
                // This flag and the other flags compared with "1" below are true only for exactly
                // "1"; a value of "true" yields false.
                if (elementNode.HasAttribute("ShowDefendIcon"))
                {
                    m_bShowDefendIcon = elementNode.GetAttribute("ShowDefendIcon") == "1" ? true : false;
                }
                if (elementNode.HasAttribute("ShowDestoryIcon"))
                {
                    m_bShowDestoryIcon = elementNode.GetAttribute("ShowDestoryIcon") == "1" ? true : false;
                }
                if (elementNode.HasAttribute("ChangeWeapon"))
                {
                    string value = elementNode.GetAttribute("ChangeWeapon");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int val;
                        if (int.TryParse(value, out val))
                        {
                            m_nChangeWeapon = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>ChangeWeapon parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("BodyColor"))
                {
                    string value = elementNode.GetAttribute("BodyColor");
                    // For example, "0.2,0.4,0.6" gives three floats. A non-numeric part makes
                    // float.Parse throw and ends the load.
                    string[] colorSplit = value.Split(',');
                    if (colorSplit.Length == 3)
                    {
                        m_cBodyColor = new LColor(float.Parse(colorSplit[0]), float.Parse(colorSplit[1]), float.Parse(colorSplit[2]));
                    }
                    else if (colorSplit.Length == 4)
                    {
                        m_cBodyColor = new LColor(float.Parse(colorSplit[0]), float.Parse(colorSplit[1]), float.Parse(colorSplit[2]), float.Parse(colorSplit[3]));
                    }
                    else
                    {
                        LSLog.Log(LSLogTag.XMLSkillConfigTag, "BodyColor parse format error");
                    }
                }
                if (elementNode.HasAttribute("WholeGod"))
                {
                    m_bWholeGod = elementNode.GetAttribute("WholeGod") == "1" ? true : false;
                }
                if (elementNode.HasAttribute("WholeSteady"))
                {
                    m_bWholeSteady = elementNode.GetAttribute("WholeSteady") == "1" ? true : false;
                }
                if (elementNode.HasAttribute("LockCamera"))
                {
                    m_bLockCamera = elementNode.GetAttribute("LockCamera") == "1" ? true : false;
                }
                if (elementNode.HasAttribute("IsTrickSkill"))
                {
                    m_bIsTrickSkill = elementNode.GetAttribute("IsTrickSkill") == "1" ? true : false;
                }
                if (elementNode.HasAttribute("PressTrigger"))
                {
                    string value = elementNode.GetAttribute("PressTrigger");
                    if (!string.IsNullOrEmpty(value))
                    {
                        bool val;
                        // "True", "false" and similar values parse. "1" or "0" fails and is
                        // logged, leaving the flag false.
                        if (bool.TryParse(value, out val))
                        {
                            m_bPressTrigger = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>PressTrigger parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("RangeMinX"))
                {
                    string value = elementNode.GetAttribute("RangeMinX");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int val;
                        if (int.TryParse(value, out val))
                        {
                            m_nRangeMinX = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>RangeMinX parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("RangeMinY"))
                {
                    string value = elementNode.GetAttribute("RangeMinY");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int val;
                        if (int.TryParse(value, out val))
                        {
                            m_nRangeMinY = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>RangeMinY parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("RangeMaxX"))
                {
                    string value = elementNode.GetAttribute("RangeMaxX");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int val;
                        if (int.TryParse(value, out val))
                        {
                            m_nRangeMaxX = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>RangeMaxX parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("RangeMaxY"))
                {
                    string value = elementNode.GetAttribute("RangeMaxY");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int val;
                        if (int.TryParse(value, out val))
                        {
                            m_nRangeMaxY = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>RangeMaxY parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("RangeBestX"))
                {
                    string value = elementNode.GetAttribute("RangeBestX");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int val;
                        if (int.TryParse(value, out val))
                        {
                            m_nRangeBestX = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>RangeBestX parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("RangeBestY"))
                {
                    string value = elementNode.GetAttribute("RangeBestY");
                    if (!string.IsNullOrEmpty(value))
                    {
                        int val;
                        if (int.TryParse(value, out val))
                        {
                            m_nRangeBestY = val;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.XMLSkillConfigTag, "<color=orange>RangeBestY parse error,value is " + value + "</color>");
                        }
                    }

                }
                if (elementNode.HasAttribute("ExtraData"))
                {
                    string value = elementNode.GetAttribute("ExtraData");
                    if (!string.IsNullOrEmpty(value))
                    {
                        // For example, "3;5;7" becomes [3, 5, 7].
                        var arra = value.Split(';');
                        m_arrExtraData = new List<int>(arra.Length);
                        foreach (var str in arra)
                        {
                            // int.Parse throws FormatException for any piece that is not an
                            // integer. That includes the empty piece left by a trailing ";" as in
                            // "3;5;", and the load then ends through LoadFromFile's catch block.
                            m_arrExtraData.Add(int.Parse(str));
                        }
                    }

                }
                if (elementNode.HasAttribute("UISortGuide"))
                {
                    string value = elementNode.GetAttribute("UISortGuide");
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Same splitting and failure rules as ExtraData. For example, "2;1"
                        // becomes [2, 1].
                        var arra = value.Split(';');
                        m_arrUISortGuide = new List<int>(arra.Length);
                        foreach (var str in arra)
                        {
                            m_arrUISortGuide.Add(int.Parse(str));
                        }
                    }

                }
                //处理基类:ChangeSkillData
                m_oChangeSkillDatas = new List<ChangeSkillData>();
                // Comment, text and whitespace nodes are skipped, because the as-cast yields null
                // for anything that is not an element. The name test is a case-sensitive substring
                // match, not an equality check.
                for (int i = 0; i < elementNode.ChildNodes.Count; i++)
                {
                    XmlElement elem = elementNode.ChildNodes[i] as XmlElement;
                    if (elem == null)
                        continue;

                    //处理基类以及派生类:ChangeSkillData
                    if (!elem.Name.Contains("ChangeSkillData"))
                        continue;
                    // Each record gets the shared document and its own element before parsing,
                    // because its Parse method reads only elementNode.
                    ChangeSkillData structCSD = new ChangeSkillData();
                    structCSD.xmlDoc = xmlDoc;
                    structCSD.elementNode = elem;
                    structCSD.ParseChangeSkillData();
                    m_oChangeSkillDatas.Add(structCSD);
                }
                //处理基类:SkillActing
                m_oSkillActings = new List<SkillActing>();
                // A second, independent pass. An element whose name contained both
                // "ChangeSkillData" and "SkillActing" would be added to both lists.
                for (int i = 0; i < elementNode.ChildNodes.Count; i++)
                {
                    XmlElement elem = elementNode.ChildNodes[i] as XmlElement;
                    if (elem == null)
                        continue;

                    //处理基类以及派生类:SkillActing
                    if (!elem.Name.Contains("SkillActing"))
                        continue;
                    SkillActing structSA = new SkillActing();
                    structSA.xmlDoc = xmlDoc;
                    structSA.elementNode = elem;
                    structSA.ParseSkillActing();
                    m_oSkillActings.Add(structSA);
                }
                //处理类:UsageCondition
                if (childUsageCondition != null)
                {
                    // Created only when the child element exists. Otherwise the field keeps
                    // whatever it held, which is null for a new template.
                    m_oUsageCondition = new UsageCondition();
                    m_oUsageCondition.xmlDoc = xmlDoc;
                    m_oUsageCondition.elementNode = childUsageCondition;
                    m_oUsageCondition.ParseUsageCondition();
                }
                //处理类:SteadyData
                if (childSteadyData != null)
                {
                    m_oSteadyData = new SteadyData();
                    m_oSteadyData.xmlDoc = xmlDoc;
                    m_oSteadyData.elementNode = childSteadyData;
                    m_oSteadyData.ParseSteadyData();
                }
                //处理类:GodData
                if (childGodData != null)
                {
                    m_oGodData = new GodData();
                    m_oGodData.xmlDoc = xmlDoc;
                    m_oGodData.elementNode = childGodData;
                    m_oGodData.ParseGodData();
                }
                //处理类:VideoData
                if (childVideoData != null)
                {
                    m_oVideoData = new VideoData();
                    m_oVideoData.xmlDoc = xmlDoc;
                    m_oVideoData.elementNode = childVideoData;
                    m_oVideoData.ParseVideoData();
                }
                //处理类:BeAttackSwitchSkillData
                if (childBeAttackSwitchSkillData != null)
                {
                    m_oBeAttackSwitchSkillData = new BeAttackSwitchSkillData();
                    m_oBeAttackSwitchSkillData.xmlDoc = xmlDoc;
                    m_oBeAttackSwitchSkillData.elementNode = childBeAttackSwitchSkillData;
                    m_oBeAttackSwitchSkillData.ParseBeAttackSwitchSkillData();
                }
            }
            /// <summary>
            /// Layout: the scalar fields in declaration order; then, for each of the four lists, an
            /// Int32 count followed by its items, with -1 for a null list and 0 for an empty one;
            /// then, for each of the five optional records, a bool presence flag followed by its
            /// data. Deserialize must follow the same sequence.
            /// </summary>
            public void Serialize(BinaryWriter bw)
            {
                bw.Write(m_nSkillID);
                DataUtil.Write(bw, m_strStateID);
                bw.Write(m_nSort);
                // Both enums are stored as Int32, whatever their underlying type.
                bw.Write((int)m_emType);
                bw.Write((int)m_emSkillClass);
                DataUtil.Write(bw, m_strdesc);
                bw.Write(m_bShowDefendIcon);
                bw.Write(m_bShowDestoryIcon);
                bw.Write(m_nChangeWeapon);
                DataUtil.Write(bw, m_cBodyColor);
                bw.Write(m_bWholeGod);
                bw.Write(m_bWholeSteady);
                bw.Write(m_bLockCamera);
                bw.Write(m_bIsTrickSkill);
                bw.Write(m_bPressTrigger);
                bw.Write(m_nRangeMinX);
                bw.Write(m_nRangeMinY);
                bw.Write(m_nRangeMaxX);
                bw.Write(m_nRangeMaxY);
                bw.Write(m_nRangeBestX);
                bw.Write(m_nRangeBestY);
                // For example, [3, 5] is written as the Int32 values 2, 3, 5.
                if (m_arrExtraData != null)
                {
                    int count = m_arrExtraData.Count;
                    bw.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        bw.Write(m_arrExtraData[i]);
                    }
                }
                else
                {
                    // -1 marks a null list, so Deserialize can tell it apart from an empty list,
                    // which writes 0.
                    bw.Write(-1);
                }
                if (m_arrUISortGuide != null)
                {
                    int count = m_arrUISortGuide.Count;
                    bw.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        bw.Write(m_arrUISortGuide[i]);
                    }
                }
                else
                {
                    bw.Write(-1);
                }
                if (m_oChangeSkillDatas != null)
                {
                    int count = m_oChangeSkillDatas.Count;
                    bw.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_oChangeSkillDatas[i].Serialize(bw);
                    }
                }
                else
                {
                    bw.Write(-1);
                }
                if (m_oSkillActings != null)
                {
                    int count = m_oSkillActings.Count;
                    bw.Write(count);
                    for (int i = 0; i < count; ++i)
                    {
                        m_oSkillActings[i].Serialize(bw);
                    }
                }
                else
                {
                    bw.Write(-1);
                }
                if (m_oUsageCondition != null)
                {
                    // The presence flag comes first, so the reader knows whether to construct the
                    // record before reading its fields.
                    bw.Write(true);
                    m_oUsageCondition.Serialize(bw);
                }
                else
                {
                    bw.Write(false);
                }
                if (m_oSteadyData != null)
                {
                    bw.Write(true);
                    m_oSteadyData.Serialize(bw);
                }
                else
                {
                    bw.Write(false);
                }
                if (m_oGodData != null)
                {
                    bw.Write(true);
                    m_oGodData.Serialize(bw);
                }
                else
                {
                    bw.Write(false);
                }
                if (m_oVideoData != null)
                {
                    bw.Write(true);
                    m_oVideoData.Serialize(bw);
                }
                else
                {
                    bw.Write(false);
                }
                if (m_oBeAttackSwitchSkillData != null)
                {
                    bw.Write(true);
                    m_oBeAttackSwitchSkillData.Serialize(bw);
                }
                else
                {
                    bw.Write(false);
                }
            }

            /// <summary>
            /// Reads fields in exactly Serialize's order and widths. A count of -1 leaves a list at
            /// its current value, and a false flag leaves an optional record unchanged, both null
            /// on a new object. xmlDoc and elementNode are not set, so the result is detached from
            /// any XML.
            /// </summary>
            public void Deserialize(BinaryReader br)
            {
                m_nSkillID = br.ReadUInt32();
                m_strStateID = DataUtil.ReadString(br);
                m_nSort = br.ReadInt16();
                m_emType = (eSkillKind)br.ReadInt32();
                m_emSkillClass = (eSkillClass)br.ReadInt32();
                m_strdesc = DataUtil.ReadString(br);
                m_bShowDefendIcon = br.ReadBoolean();
                m_bShowDestoryIcon = br.ReadBoolean();
                m_nChangeWeapon = br.ReadInt32();
                m_cBodyColor = DataUtil.ReadColor(br);
                m_bWholeGod = br.ReadBoolean();
                m_bWholeSteady = br.ReadBoolean();
                m_bLockCamera = br.ReadBoolean();
                m_bIsTrickSkill = br.ReadBoolean();
                m_bPressTrigger = br.ReadBoolean();
                m_nRangeMinX = br.ReadInt32();
                m_nRangeMinY = br.ReadInt32();
                m_nRangeMaxX = br.ReadInt32();
                m_nRangeMaxY = br.ReadInt32();
                m_nRangeBestX = br.ReadInt32();
                m_nRangeBestY = br.ReadInt32();
                // Any value other than -1 is used as a count; for example, 2 reads two Int32
                // values. A negative count other than -1 makes the List constructor throw
                // ArgumentOutOfRangeException.
                int len = br.ReadInt32();
                if (len != -1)
                {
                    m_arrExtraData = new List<int>(len);
                    for (int i = 0; i < len; ++i)
                    {
                        m_arrExtraData.Add(br.ReadInt32());
                    }
                }
                len = br.ReadInt32();
                if (len != -1)
                {
                    m_arrUISortGuide = new List<int>(len);
                    for (int i = 0; i < len; ++i)
                    {
                        m_arrUISortGuide.Add(br.ReadInt32());
                    }
                }
                len = br.ReadInt32();
                if (len != -1)
                {
                    // This list is created without a capacity, so a negative count other than -1
                    // produces an empty list because the loop body never runs.
                    m_oChangeSkillDatas = new List<ChangeSkillData>();
                    for (int i = 0; i < len; ++i)
                    {
                        var item = new ChangeSkillData();
                        item.Deserialize(br);
                        m_oChangeSkillDatas.Add(item);
                    }
                }
                len = br.ReadInt32();
                if (len != -1)
                {
                    m_oSkillActings = new List<SkillActing>();
                    for (int i = 0; i < len; ++i)
                    {
                        var item = new SkillActing();
                        item.Deserialize(br);
                        m_oSkillActings.Add(item);
                    }
                }
                // The five presence flags are read in the same record order Serialize used:
                // UsageCondition, SteadyData, GodData, VideoData, BeAttackSwitchSkillData.
                if (br.ReadBoolean())
                {
                    m_oUsageCondition = new UsageCondition();
                    m_oUsageCondition.Deserialize(br);
                }
                if (br.ReadBoolean())
                {
                    m_oSteadyData = new SteadyData();
                    m_oSteadyData.Deserialize(br);
                }
                if (br.ReadBoolean())
                {
                    m_oGodData = new GodData();
                    m_oGodData.Deserialize(br);
                }
                if (br.ReadBoolean())
                {
                    m_oVideoData = new VideoData();
                    m_oVideoData.Deserialize(br);
                }
                if (br.ReadBoolean())
                {
                    m_oBeAttackSwitchSkillData = new BeAttackSwitchSkillData();
                    m_oBeAttackSwitchSkillData.Deserialize(br);
                }
            }

            /// <summary>
            /// When the template is bound to XML, obj is detached from its old parent, a new empty
            /// ChangeSkillData element is created, and obj is rebound to it. This method does not
            /// copy obj's field values into that element as attributes. Without AfterObj, both
            /// element and object go to the end. With AfterObj they go immediately before AfterObj.
            /// When unbound, obj is appended and AfterObj is ignored.
            /// </summary>
            public void AddChangeSkillData(ChangeSkillData obj, ChangeSkillData AfterObj = null)
            {
                if (m_oChangeSkillDatas == null)
                {
                    m_oChangeSkillDatas = new List<ChangeSkillData>();
                }
                // FindIndex stays -1 unless AfterObj is found in the list, and -1 means append.
                int FindIndex = -1;
                if (xmlDoc != null && elementNode != null)
                {
                    if (obj.elementNode != null)
                    {
                        if (obj.elementNode.ParentNode != null)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                        }
                    }
                    XmlElement newElement = xmlDoc.CreateElement("", "ChangeSkillData", "");
                    if (AfterObj != null && AfterObj.elementNode != null && m_oChangeSkillDatas.Count > 0)
                    {
                        // The search compares references, not values, so a separate but equal
                        // object does not match. For example, with the list [A, B, C] and AfterObj
                        // B, FindIndex becomes 1, and Insert(1, obj) gives [A, obj, B, C]. That
                        // matches the DOM, where the new element lands before B's element.
                        for (int i = m_oChangeSkillDatas.Count - 1; i > -1; --i)
                        {
                            if (object.ReferenceEquals(m_oChangeSkillDatas[i], AfterObj))
                            {
                                FindIndex = i;
                                break;
                            }
                        }
                        // XmlNode.InsertBefore throws ArgumentException when AfterObj.elementNode
                        // is not a child of this template's element. If AfterObj is missing from
                        // the list but its element is a child, obj is appended to the list while
                        // its element goes before AfterObj's.
                        elementNode.InsertBefore(newElement, AfterObj.elementNode);
                    }
                    else
                    {
                        elementNode.AppendChild(newElement);
                    }
                    obj.xmlDoc = xmlDoc;
                    obj.elementNode = newElement;
                }
                if (FindIndex == -1)
                {
                    m_oChangeSkillDatas.Add(obj);
                }
                else
                {
                    m_oChangeSkillDatas.Insert(FindIndex, obj);
                }
            }

            /// <summary>
            /// Same placement rules as AddChangeSkillData, applied to the SkillActing list and a
            /// new SkillActing element.
            /// </summary>
            public void AddSkillActing(SkillActing obj, SkillActing AfterObj = null)
            {
                if (m_oSkillActings == null)
                {
                    m_oSkillActings = new List<SkillActing>();
                }
                int FindIndex = -1;
                if (xmlDoc != null && elementNode != null)
                {
                    if (obj.elementNode != null)
                    {
                        if (obj.elementNode.ParentNode != null)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                        }
                    }
                    XmlElement newElement = xmlDoc.CreateElement("", "SkillActing", "");
                    if (AfterObj != null && AfterObj.elementNode != null && m_oSkillActings.Count > 0)
                    {
                        for (int i = m_oSkillActings.Count - 1; i > -1; --i)
                        {
                            if (object.ReferenceEquals(m_oSkillActings[i], AfterObj))
                            {
                                FindIndex = i;
                                break;
                            }
                        }
                        elementNode.InsertBefore(newElement, AfterObj.elementNode);
                    }
                    else
                    {
                        elementNode.AppendChild(newElement);
                    }
                    obj.xmlDoc = xmlDoc;
                    obj.elementNode = newElement;
                }
                if (FindIndex == -1)
                {
                    m_oSkillActings.Add(obj);
                }
                else
                {
                    m_oSkillActings.Insert(FindIndex, obj);
                }
            }

            /// <summary>
            /// When the template is bound, this acts only if no UsageCondition child exists yet. In
            /// that case obj becomes the field, is detached from any old parent, and is rebound to
            /// a newly appended empty element. If a child already exists, the call changes nothing,
            /// so RemoveUsageCondition must come first to replace it. When unbound, obj simply
            /// replaces the field.
            /// </summary>
            public void AddUsageCondition(UsageCondition obj)
            {
                if (xmlDoc != null && elementNode != null)
                {
                    XmlElement tmpUsageCondition = elementNode.SelectSingleNode("UsageCondition") as XmlElement;
                    if (tmpUsageCondition == null)
                    {
                        m_oUsageCondition = obj;
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null)
                            {
                                if (obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                            }
                            tmpUsageCondition = xmlDoc.CreateElement("", "UsageCondition", "");
                            elementNode.AppendChild(tmpUsageCondition);
                            m_oUsageCondition.xmlDoc = xmlDoc;
                            m_oUsageCondition.elementNode = tmpUsageCondition;
                        }
                    }
                }
                else
                {
                    m_oUsageCondition = obj;
                }
            }

            /// <summary>
            /// Same rules as AddUsageCondition: while bound it is a no-op if a SteadyData child
            /// already exists, and while unbound it is a plain field assignment.
            /// </summary>
            public void AddSteadyData(SteadyData obj)
            {
                if (xmlDoc != null && elementNode != null)
                {
                    XmlElement tmpSteadyData = elementNode.SelectSingleNode("SteadyData") as XmlElement;
                    if (tmpSteadyData == null)
                    {
                        m_oSteadyData = obj;
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null)
                            {
                                if (obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                            }
                            tmpSteadyData = xmlDoc.CreateElement("", "SteadyData", "");
                            elementNode.AppendChild(tmpSteadyData);
                            m_oSteadyData.xmlDoc = xmlDoc;
                            m_oSteadyData.elementNode = tmpSteadyData;
                        }
                    }
                }
                else
                {
                    m_oSteadyData = obj;
                }
            }

            /// <summary>
            /// Same rules as AddUsageCondition, for the GodData child and field.
            /// </summary>
            public void AddGodData(GodData obj)
            {
                if (xmlDoc != null && elementNode != null)
                {
                    XmlElement tmpGodData = elementNode.SelectSingleNode("GodData") as XmlElement;
                    if (tmpGodData == null)
                    {
                        m_oGodData = obj;
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null)
                            {
                                if (obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                            }
                            tmpGodData = xmlDoc.CreateElement("", "GodData", "");
                            elementNode.AppendChild(tmpGodData);
                            m_oGodData.xmlDoc = xmlDoc;
                            m_oGodData.elementNode = tmpGodData;
                        }
                    }
                }
                else
                {
                    m_oGodData = obj;
                }
            }

            /// <summary>
            /// Same rules as AddUsageCondition, for the VideoData child and field.
            /// </summary>
            public void AddVideoData(VideoData obj)
            {
                if (xmlDoc != null && elementNode != null)
                {
                    XmlElement tmpVideoData = elementNode.SelectSingleNode("VideoData") as XmlElement;
                    if (tmpVideoData == null)
                    {
                        m_oVideoData = obj;
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null)
                            {
                                if (obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                            }
                            tmpVideoData = xmlDoc.CreateElement("", "VideoData", "");
                            elementNode.AppendChild(tmpVideoData);
                            m_oVideoData.xmlDoc = xmlDoc;
                            m_oVideoData.elementNode = tmpVideoData;
                        }
                    }
                }
                else
                {
                    m_oVideoData = obj;
                }
            }

            /// <summary>
            /// Same rules as AddUsageCondition, for the BeAttackSwitchSkillData child and field.
            /// </summary>
            public void AddBeAttackSwitchSkillData(BeAttackSwitchSkillData obj)
            {
                if (xmlDoc != null && elementNode != null)
                {
                    XmlElement tmpBeAttackSwitchSkillData = elementNode.SelectSingleNode("BeAttackSwitchSkillData") as XmlElement;
                    if (tmpBeAttackSwitchSkillData == null)
                    {
                        m_oBeAttackSwitchSkillData = obj;
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null)
                            {
                                if (obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                            }
                            tmpBeAttackSwitchSkillData = xmlDoc.CreateElement("", "BeAttackSwitchSkillData", "");
                            elementNode.AppendChild(tmpBeAttackSwitchSkillData);
                            m_oBeAttackSwitchSkillData.xmlDoc = xmlDoc;
                            m_oBeAttackSwitchSkillData.elementNode = tmpBeAttackSwitchSkillData;
                        }
                    }
                }
                else
                {
                    m_oBeAttackSwitchSkillData = obj;
                }
            }

            /// <summary>
            /// Removes the entry from the list first, then removes the index-th child element whose
            /// name contains "ChangeSkillData". List and DOM stay in step only while their orders
            /// match, as Parse and Add keep them. An index at or past Count is logged and nothing
            /// is removed. Only the upper bound is checked, so -1 reaches RemoveAt, which throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public void RemoveChangeSkillData(int index)
            {
                if (m_oChangeSkillDatas != null && index < m_oChangeSkillDatas.Count)
                {
                    m_oChangeSkillDatas.RemoveAt(index);
                }
                else
                {
                    LSLog.LogFormat(LSLogTag.XMLSkillConfigTag, "deleted failed index:{0} not availed", index);
                    return;
                }
                // Counts only matching elements. For example, index 1 skips the first
                // ChangeSkillData element and removes the second. On an unbound template the loop
                // condition fails at once, so only the list entry is removed.
                int iFindIndex = 0;
                for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; ++i)
                {
                    XmlElement elem = elementNode.ChildNodes[i] as XmlElement;
                    if (elem != null && elem.Name.Contains("ChangeSkillData"))
                    {
                        if (iFindIndex == index)
                        {
                            elementNode.RemoveChild(elem);
                            break;
                        }
                        ++iFindIndex;
                    }
                }
            }

            /// <summary>
            /// Same list-then-DOM removal and bounds behaviour as RemoveChangeSkillData, counting
            /// elements whose name contains "SkillActing".
            /// </summary>
            public void RemoveSkillActing(int index)
            {
                if (m_oSkillActings != null && index < m_oSkillActings.Count)
                {
                    m_oSkillActings.RemoveAt(index);
                }
                else
                {
                    LSLog.LogFormat(LSLogTag.XMLSkillConfigTag, "deleted failed index:{0} not availed", index);
                    return;
                }
                int iFindIndex = 0;
                for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; ++i)
                {
                    XmlElement elem = elementNode.ChildNodes[i] as XmlElement;
                    if (elem != null && elem.Name.Contains("SkillActing"))
                    {
                        if (iFindIndex == index)
                        {
                            elementNode.RemoveChild(elem);
                            break;
                        }
                        ++iFindIndex;
                    }
                }
            }

            /// <summary>
            /// When bound, the field is cleared only if a UsageCondition child is found and
            /// removed, so a record with no matching element stays. When unbound, the field is
            /// cleared unconditionally.
            /// </summary>
            public void RemoveUsageCondition()
            {
                if (elementNode != null)
                {
                    XmlElement childUsageCondition = elementNode.SelectSingleNode("UsageCondition") as XmlElement;
                    if (childUsageCondition != null)
                    {
                        elementNode.RemoveChild(childUsageCondition);
                        m_oUsageCondition = null;
                    }
                }
                else
                {
                    m_oUsageCondition = null;
                }
            }

            /// <summary>
            /// Same rules as RemoveUsageCondition, for SteadyData.
            /// </summary>
            public void RemoveSteadyData()
            {
                if (elementNode != null)
                {
                    XmlElement childSteadyData = elementNode.SelectSingleNode("SteadyData") as XmlElement;
                    if (childSteadyData != null)
                    {
                        elementNode.RemoveChild(childSteadyData);
                        m_oSteadyData = null;
                    }
                }
                else
                {
                    m_oSteadyData = null;
                }
            }

            /// <summary>
            /// Same rules as RemoveUsageCondition, for GodData.
            /// </summary>
            public void RemoveGodData()
            {
                if (elementNode != null)
                {
                    XmlElement childGodData = elementNode.SelectSingleNode("GodData") as XmlElement;
                    if (childGodData != null)
                    {
                        elementNode.RemoveChild(childGodData);
                        m_oGodData = null;
                    }
                }
                else
                {
                    m_oGodData = null;
                }
            }

            /// <summary>
            /// Same rules as RemoveUsageCondition, for VideoData.
            /// </summary>
            public void RemoveVideoData()
            {
                if (elementNode != null)
                {
                    XmlElement childVideoData = elementNode.SelectSingleNode("VideoData") as XmlElement;
                    if (childVideoData != null)
                    {
                        elementNode.RemoveChild(childVideoData);
                        m_oVideoData = null;
                    }
                }
                else
                {
                    m_oVideoData = null;
                }
            }

            /// <summary>
            /// Same rules as RemoveUsageCondition, for BeAttackSwitchSkillData.
            /// </summary>
            public void RemoveBeAttackSwitchSkillData()
            {
                if (elementNode != null)
                {
                    XmlElement childBeAttackSwitchSkillData = elementNode.SelectSingleNode("BeAttackSwitchSkillData") as XmlElement;
                    if (childBeAttackSwitchSkillData != null)
                    {
                        elementNode.RemoveChild(childBeAttackSwitchSkillData);
                        m_oBeAttackSwitchSkillData = null;
                    }
                }
                else
                {
                    m_oBeAttackSwitchSkillData = null;
                }
            }

        }

        /// <summary>
        /// Keyed by the SkillID attribute text, or by the element name when that attribute is
        /// missing or empty. Because the key is text, "007" and "7" are separate keys even though
        /// both parse to an m_nSkillID of 7.
        /// </summary>
        public Dictionary<string, StructSkillTemplateNew> m_hXplSkillTemplateNew = new Dictionary<string, StructSkillTemplateNew>();

        /// <summary>
        /// Set by SetPath and by LoadFromFile.
        /// </summary>
        private string filePath;

        /// <summary>
        /// Recreated on each LoadFromFile call and shared by every template from that load, so
        /// their Add and Remove calls all modify this one document. Templates from an earlier load
        /// keep pointing at the older document.
        /// </summary>
        private XmlDocument m_XmlDoc;

        /// <summary>
        /// Reads the whole file into a string for LoadXml. StreamReader detects the encoding from a
        /// byte order mark and otherwise uses UTF-8.
        /// </summary>
        private string ReadXml(string path)
        {
            var reader = new StreamReader(path);
            var xmlStr = reader.ReadToEnd();
            reader.Close();
            return xmlStr;
        }

        public void SetPath(string path)
        {
            filePath = path;
        }

        /// <summary>
        /// Empties only the dictionary. m_XmlDoc and filePath keep their values.
        /// </summary>
        public void Clear()
        {
            m_hXplSkillTemplateNew.Clear();
        }

        /// <summary>
        /// Returns false without touching the dictionary when the file does not exist. Otherwise it
        /// clears, parses and returns true, including when there is no SkillTemplateNew root, which
        /// leaves the table empty. Any exception, such as malformed XML, an unknown enum name, or a
        /// bad number in a colour or list, is logged and returns false, with the table holding only
        /// the templates added before the failure.
        /// </summary>
        public bool LoadFromFile(string file)
        {
            filePath = file;
            if (File.Exists(file))
            {
                Clear();
                try
                {
                    m_XmlDoc = new XmlDocument();
                    m_XmlDoc.LoadXml(ReadXml(file));
                    // Matches only when the document's root element is named SkillTemplateNew.
                    XmlNode xmlNode = m_XmlDoc.SelectSingleNode("SkillTemplateNew");
                    if (xmlNode != null)
                    {
                        XmlNodeList childNodeList = xmlNode.ChildNodes;
                        for (int i = 0; i < childNodeList.Count; ++i)
                        {
                            XmlElement elem = childNodeList[i] as XmlElement;
                            if (elem == null)
                                continue;

                            // GetAttribute returns "" for a missing attribute, so a missing
                            // SkillID and an empty one both fall back to the element name.
                            string ID = elem.GetAttribute("SkillID");
                            if (String.IsNullOrEmpty(ID))
                            {
                                ID = elem.Name;
                            }
                            StructSkillTemplateNew data = new StructSkillTemplateNew();
                            data.xmlDoc = m_XmlDoc;
                            data.elementNode = elem;
                            // Parsing happens before insertion, so a template whose parse throws
                            // never reaches the dictionary.
                            data.ParseSkillTemplateNewChild();
                            // For duplicate keys the later element wins. The replaced template
                            // still references its own element in the document.
                            if (!m_hXplSkillTemplateNew.ContainsKey(ID))
                            {
                                m_hXplSkillTemplateNew.Add(ID, data);
                            }
                            else
                            {
                                m_hXplSkillTemplateNew[ID] = data;
                            }
                        }
                    }
                    return true;
                }
                catch (Exception e)
                {
                    LSLog.LogError(string.Format("XML:{0}LoadFromFile Error,message:{1}!", file, e.Message));
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the entry count, then for each entry the key as BinaryWriter's length-prefixed
        /// string followed by the template's own Serialize output, in dictionary enumeration order.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            int count = m_hXplSkillTemplateNew.Count;
            bw.Write(count);
            foreach (var kvp in m_hXplSkillTemplateNew)
            {
                bw.Write(kvp.Key);
                if (kvp.Value != null)
                {
                    kvp.Value.Serialize(bw);
                }
            }
        }

        /// <summary>
        /// Reads a count, then that many key and template pairs; a count of -1 returns without
        /// reading more. It does not clear the table, and Dictionary.Add throws ArgumentException
        /// on a key already present, so call Clear before reading into a filled table. The
        /// templates read here are not bound to any XML.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            int len = br.ReadInt32();
            if (len == -1)
                return;
            for (int i = 0; i < len; ++i)
            {
                string key = DataUtil.ReadString(br);
                // Each template is built empty and filled only from the stream. Fields whose list
                // count is -1 or whose presence flag is false keep their initial null.
                StructSkillTemplateNew data = new StructSkillTemplateNew();
                data.Deserialize(br);
                m_hXplSkillTemplateNew.Add(key, data);
            }
        }

    }
}
