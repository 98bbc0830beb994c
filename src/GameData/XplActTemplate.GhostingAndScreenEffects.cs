/*
 * Holds the per-frame effect settings of an act template: ghost trails, colour shift, phantom
 * images, a black-and-white flash, slow motion, a data-less keep-slowdown marker, lists of
 * full-screen effects, projectile launches and warning shapes. Most classes are filled in one of
 * two ways. A Parse method reads attributes from elementNode, and Deserialize reads the fixed
 * binary record that the matching Serialize writes. Scalar attributes go through TryParse and are
 * only logged on failure, while three-part vector attributes use float.Parse and can throw.
 * ActingOutScreenEff also owns a list of ActEffect children and keeps that list in the same order
 * as its XML child elements when effects are added or removed.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using GameData;
using System.IO;
using static GameData.XplCommon;

namespace GameData {
    public partial class XplActTemplate {
        public partial class StructActTemplate {
            public partial class FrameData {
                public partial class ActingGhostingParam
                {
                    /// <summary>
                    /// Reads the ghost trail settings from elementNode's attributes. A missing or
                    /// empty attribute, or one that fails to parse, leaves the field at its
                    /// previous value. Parse failures are only logged.
                    /// </summary>
                    public void ParseActingGhostingParam()
                    {
                        
                        // elementNode must be set before this runs, since this first HasAttribute
                        // call on a null element throws NullReferenceException. Each attribute
                        // block below is independent and runs in this fixed order, whatever order
                        // the attributes have in the XML.
                        if (elementNode.HasAttribute("IsShow"))
                        {
                            string value = elementNode.GetAttribute("IsShow");
                            // An attribute written as IsShow="" passes HasAttribute but is dropped
                            // here silently, with no log line, unlike a non-empty value that fails
                            // to parse.
                            if (!String.IsNullOrEmpty(value))
                            {
                                // On failure TryParse sets _value to false, but that result is
                                // discarded, because only the success branch assigns m_bIsShow.
                                bool _value;
                                // Boolean.TryParse accepts "true" or "false" in any letter case,
                                // with surrounding spaces. "1" and "0" are rejected and logged.
                                if (Boolean.TryParse(value, out _value))
                                {
                                    m_bIsShow = _value;
                                }
                                else
                                {
                                    // The bad text is logged inside a color tag and the field is
                                    // not touched, so a typo such as "ture" leaves the old flag in
                                    // place.
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>IsShow parse error,value is " + value + "</color>");
                                }
                            }
                        }
                        
                        if (elementNode.HasAttribute("GhostType"))
                        {
                            string value = elementNode.GetAttribute("GhostType");
                            if (!String.IsNullOrEmpty(value))
                            {
                                int _value;
                                // Int32.TryParse with its default style accepts an optional sign
                                // and surrounding spaces, but no decimal point or group separator.
                                // "2" and " -1 " parse, while "2.0" and "1,000" are logged. A
                                // value outside the int range, such as "3000000000", also fails
                                // and is logged rather than wrapping.
                                if (Int32.TryParse(value, out _value))
                                {
                                    // Any int is stored, and nothing limits GhostType to a known
                                    // set of values.
                                    m_nGhostType = _value;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>GhostType parse error,value is " + value + "</color>");
                                }
                            }
                        }
                        
                        if (elementNode.HasAttribute("LifeTime"))
                        {
                            string value = elementNode.GetAttribute("LifeTime");
                            if (!String.IsNullOrEmpty(value))
                            {
                                float _value;
                                // float.TryParse uses the current culture, so the decimal
                                // separator written in the XML must match the machine's culture.
                                if (float.TryParse(value, out _value))
                                {
                                    // No range check is made here, so zero or negative lifetimes
                                    // are stored as given.
                                    m_fLifeTime = _value;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>LifeTime parse error,value is " + value + "</color>");
                                }
                            }
                        }
                        
                        if (elementNode.HasAttribute("Distance"))
                        {
                            string value = elementNode.GetAttribute("Distance");
                            if (!String.IsNullOrEmpty(value))
                            {
                                float _value;
                                // The default float style also allows group separators. In a
                                // culture that uses "." for decimals and "," for groups, "1,5" is
                                // read as 15, not 1.5.
                                if (float.TryParse(value, out _value))
                                {
                                    // Stored without clamping. Exponent forms such as "1e-3" are
                                    // also accepted by the default float style.
                                    m_fDistance = _value;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>Distance parse error,value is " + value + "</color>");
                                }
                            }
                        }
                        
                        if (elementNode.HasAttribute("InterTime"))
                        {
                            string value = elementNode.GetAttribute("InterTime");
                            if (!String.IsNullOrEmpty(value))
                            {
                                float _value;
                                if (float.TryParse(value, out _value))
                                {
                                    // No check relates InterTime to LifeTime, and each value is
                                    // stored independently.
                                    m_fInterTime = _value;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>InterTime parse error,value is " + value + "</color>");
                                }
                            }
                        }
                        
                        if (elementNode.HasAttribute("MotionScale"))
                        {
                            // Unlike the scalar fields, an empty value is not skipped here. An
                            // empty string splits into one part and is logged as a format error.
                            string value = elementNode.GetAttribute("MotionScale");
                            // Split does no trimming, but float.Parse tolerates spaces around each
                            // part, so "1, 0.5, 2" works. A trailing comma, as in "1,2,3,", gives
                            // four parts with an empty last part and is logged.
                            string[] values = value.Split(',');
                            // Needs exactly three comma-separated parts, for example "1,0.5,2"
                            // gives (1, 0.5, 2). Two or four parts are logged and the field is
                            // kept.
                            if (values.Length == 3)
                            {
                                // float.Parse throws on a part that is not a number, which ends
                                // the whole parse. Fields after this one are then not read.
                                m_vecMotionScale = new LVector3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
                            }
                            else
                            {
                                // This message carries neither the bad value nor a color tag, and
                                // the previous vector stays in place.
                                LSLog.Log(LSLogTag.ActInfoConfig, "MotionScale parse format error");
                            }
                        }
                        
                        // An exception thrown here or in the blocks below leaves
                        // ParseActingGhostingParam partway through. Fields assigned above it keep
                        // their new values, so the object ends up partly updated.
                        if (elementNode.HasAttribute("MotionPos"))
                        {
                            string value = elementNode.GetAttribute("MotionPos");
                            string[] values = value.Split(',');
                            if (values.Length == 3)
                            {
                                // Three parts that pass the length check can still hold an empty
                                // middle, as in "0,,1". That part reaches float.Parse and throws a
                                // FormatException.
                                m_vecMotionPos = new LVector3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.ActInfoConfig, "MotionPos parse format error");
                            }
                        }
                        
                        // Rotation uses the same three-part rule. No unit or range is checked, so
                        // the values are stored as parsed.
                        if (elementNode.HasAttribute("MotionRotation"))
                        {
                            string value = elementNode.GetAttribute("MotionRotation");
                            string[] values = value.Split(',');
                            if (values.Length == 3)
                            {
                                m_vecMotionRotation = new LVector3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.ActInfoConfig, "MotionRotation parse format error");
                            }
                        }
                        
                        // Only three parts are accepted, so a four-part value such as "1,1,1,1" is
                        // rejected here as a format error.
                        if (elementNode.HasAttribute("MotionColor"))
                        {
                            string value = elementNode.GetAttribute("MotionColor");
                            string[] values = value.Split(',');
                            if (values.Length == 3)
                            {
                                m_vecMotionColor = new LVector3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.ActInfoConfig, "MotionColor parse format error");
                            }
                        }
                        
                        // This float and the four after it come last in the binary record, after
                        // the four vectors.
                        if (elementNode.HasAttribute("MotionTurbuleSpeed"))
                        {
                            string value = elementNode.GetAttribute("MotionTurbuleSpeed");
                            if (!String.IsNullOrEmpty(value))
                            {
                                float _value;
                                if (float.TryParse(value, out _value))
                                {
                                    m_fMotionTurbuleSpeed = _value;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>MotionTurbuleSpeed parse error,value is " + value + "</color>");
                                }
                            }
                        }
                        
                        // HasAttribute matches names exactly and case-sensitively, so the XML must
                        // spell this attribute MotionNoiseWavaSpeed.
                        if (elementNode.HasAttribute("MotionNoiseWavaSpeed"))
                        {
                            string value = elementNode.GetAttribute("MotionNoiseWavaSpeed");
                            if (!String.IsNullOrEmpty(value))
                            {
                                float _value;
                                if (float.TryParse(value, out _value))
                                {
                                    m_fMotionNoiseWavaSpeed = _value;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>MotionNoiseWavaSpeed parse error,value is " + value + "</color>");
                                }
                            }
                        }
                        
                        if (elementNode.HasAttribute("MotionStrength"))
                        {
                            string value = elementNode.GetAttribute("MotionStrength");
                            if (!String.IsNullOrEmpty(value))
                            {
                                float _value;
                                if (float.TryParse(value, out _value))
                                {
                                    m_fMotionStrength = _value;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>MotionStrength parse error,value is " + value + "</color>");
                                }
                            }
                        }
                        
                        // Resolution values are parsed as floats, so a fractional value such as
                        // "512.5" is kept as is rather than rounded.
                        if (elementNode.HasAttribute("MotionResolutionX"))
                        {
                            string value = elementNode.GetAttribute("MotionResolutionX");
                            if (!String.IsNullOrEmpty(value))
                            {
                                float _value;
                                if (float.TryParse(value, out _value))
                                {
                                    m_fMotionResolutionX = _value;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>MotionResolutionX parse error,value is " + value + "</color>");
                                }
                            }
                        }
                        
                        if (elementNode.HasAttribute("MotionResolutionY"))
                        {
                            string value = elementNode.GetAttribute("MotionResolutionY");
                            if (!String.IsNullOrEmpty(value))
                            {
                                float _value;
                                if (float.TryParse(value, out _value))
                                {
                                    m_fMotionResolutionY = _value;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>MotionResolutionY parse error,value is " + value + "</color>");
                                }
                            }
                        }
                    }
                    /// <summary>
                    /// Writes the fields in a fixed order: bool (1 byte), int, three floats, four
                    /// vectors through DataUtil, then five floats. Deserialize must mirror this
                    /// order exactly. Inserting or reordering a field breaks every stored record.
                    /// </summary>
                    public void Serialize(System.IO.BinaryWriter bw){
                        
                        // BinaryWriter writes a bool as one byte and each int or float as four
                        // little-endian bytes. The part before the vectors is therefore 1 + 4 + 4
                        // + 4 + 4 = 17 bytes, and the five trailing floats add 20 more.
                        bw.Write(m_bIsShow);
                        bw.Write(m_nGhostType);
                        bw.Write(m_fLifeTime);
                        bw.Write(m_fDistance);
                        bw.Write(m_fInterTime);
                        // The vector encoding is set by DataUtil.Write, and DataUtil.ReadVector3
                        // reads it back. Changing one without the other shifts every field after
                        // it.
                        DataUtil.Write(bw, m_vecMotionScale);
                        DataUtil.Write(bw, m_vecMotionPos);
                        DataUtil.Write(bw, m_vecMotionRotation);
                        DataUtil.Write(bw, m_vecMotionColor);
                        bw.Write(m_fMotionTurbuleSpeed);
                        bw.Write(m_fMotionNoiseWavaSpeed);
                        bw.Write(m_fMotionStrength);
                        bw.Write(m_fMotionResolutionX);
                        bw.Write(m_fMotionResolutionY);
                    }
                    /// <summary>
                    /// Reads back in the exact order Serialize writes. Any change must be made in
                    /// both methods.
                    /// </summary>
                    public void Deserialize(System.IO.BinaryReader br){
                        // ReadBoolean treats any nonzero byte as true. If the stream ends early,
                        // the reader throws EndOfStreamException, and the fields read before that
                        // point keep their new values.
                        m_bIsShow = br.ReadBoolean();
                        m_nGhostType = br.ReadInt32();
                        m_fLifeTime = br.ReadSingle();
                        m_fDistance = br.ReadSingle();
                        m_fInterTime = br.ReadSingle();
                        // The four vectors are read in the order Serialize writes them: scale,
                        // position, rotation, colour.
                        m_vecMotionScale = DataUtil.ReadVector3(br);
                        m_vecMotionPos = DataUtil.ReadVector3(br);
                        m_vecMotionRotation = DataUtil.ReadVector3(br);
                        m_vecMotionColor = DataUtil.ReadVector3(br);
                        // The five trailing floats follow the vectors directly. If DataUtil reads
                        // a different byte count than it writes, these come back wrong.
                        m_fMotionTurbuleSpeed = br.ReadSingle();
                        m_fMotionNoiseWavaSpeed = br.ReadSingle();
                        m_fMotionStrength = br.ReadSingle();
                        m_fMotionResolutionX = br.ReadSingle();
                        m_fMotionResolutionY = br.ReadSingle();
                    }
                }
                
        /// <summary>
        /// Colour shift settings for one frame, read from XML and stored as a fixed binary record.
        /// </summary>
        [Serializable]
        public class ColorShift
        {
            /// <summary>
            /// ColorShift has no constructor, so a new instance starts with IsShow false and all
            /// three floats at 0 until it is parsed or deserialized.
            /// </summary>
            public bool m_bIsShow;

            //光环强度
            public float m_fIntensity;
            //光环X坐标
            public float m_fCenterX;
            //光环Y坐标
            public float m_fCenterY;


            /// <summary>
            /// No method in ColorShift reads xmlDoc, and parsing relies only on elementNode.
            /// </summary>
            public XmlDocument xmlDoc {
                get;
                set;
            }

            /// <summary>
            /// Must be set before ParseColorShift, whose first HasAttribute call throws
            /// NullReferenceException on a null element.
            /// </summary>
            public XmlElement elementNode {
                get;
                set;
            }

            /// <summary>
            /// Same rules as the other parsers: a missing, empty or unparseable attribute keeps the
            /// current value, and a failure is only logged.
            /// </summary>
            public void ParseColorShift()
            {
                
                if (elementNode.HasAttribute("IsShow"))
                {
                    string value = elementNode.GetAttribute("IsShow");
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool _value;
                        if (Boolean.TryParse(value, out _value))
                        {
                            m_bIsShow = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>IsShow parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("Intensity"))
                {
                    string value = elementNode.GetAttribute("Intensity");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            // Any parsed float is stored, and nothing clamps the intensity to a
                            // range.
                            m_fIntensity = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>Intensity parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("CenterX"))
                {
                    string value = elementNode.GetAttribute("CenterX");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            // CenterX and CenterY are stored exactly as parsed, with no bounds
                            // check.
                            m_fCenterX = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>CenterX parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("CenterY"))
                {
                    string value = elementNode.GetAttribute("CenterY");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            m_fCenterY = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>CenterY parse error,value is " + value + "</color>");
                        }
                    }
                }
            }
            /// <summary>
            /// Layout: bool plus three floats, 1 + 4 + 4 + 4 = 13 bytes.
            /// </summary>
            public void Serialize(System.IO.BinaryWriter bw){
                
                bw.Write(m_bIsShow);
                // BinaryWriter writes each float as its four-byte IEEE 754 pattern, so NaN and
                // infinities round-trip unchanged.
                bw.Write(m_fIntensity);
                bw.Write(m_fCenterX);
                bw.Write(m_fCenterY);
            }
            /// <summary>
            /// Reads exactly 13 bytes in the order Serialize writes them and leaves the reader at
            /// the next record. Reading a record of another class here would misalign every later
            /// read.
            /// </summary>
            public void Deserialize(System.IO.BinaryReader br){
                m_bIsShow = br.ReadBoolean();
                m_fIntensity = br.ReadSingle();
                m_fCenterX = br.ReadSingle();
                m_fCenterY = br.ReadSingle();
            }
        }
        /// <summary>
        /// Phantom image settings for one frame. The count, the direction vector and the circle
        /// shape are all kept together here.
        /// </summary>
        [Serializable]
        public class GhostImage
        {
            /// <summary>
            /// GhostImage has no constructor, so a new instance starts with IsShow false and the
            /// ints and floats at 0 until it is parsed or deserialized.
            /// </summary>
            public bool m_bIsShow;

            //幻影类型
            public int m_nGhostType;
            //幻影数量
            public int m_nGhostCount;
            //插值程度
            public float m_fLerpLevel;
            //运动方向
            public LVector3 m_vecDirection;
            //偏移
            public float m_fOffset;
            //圆心位置X
            public float m_fCenterX;
            //圆心位置Y
            public float m_fCenterY;
            //内圆半径
            public float m_fRadius;
            //外部补充半径
            public float m_fRange;


            /// <summary>
            /// No method in GhostImage reads xmlDoc, and parsing uses only elementNode.
            /// </summary>
            public XmlDocument xmlDoc {
                get;
                set;
            }

            /// <summary>
            /// Must be set before ParseGhostImage is called, since every attribute block reads it.
            /// </summary>
            public XmlElement elementNode {
                get;
                set;
            }

            /// <summary>
            /// A missing, empty or invalid attribute keeps the current field value. The vector
            /// attribute follows the stricter three-part rule below.
            /// </summary>
            public void ParseGhostImage()
            {
                
                if (elementNode.HasAttribute("IsShow"))
                {
                    string value = elementNode.GetAttribute("IsShow");
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool _value;
                        if (Boolean.TryParse(value, out _value))
                        {
                            m_bIsShow = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>IsShow parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("GhostType"))
                {
                    string value = elementNode.GetAttribute("GhostType");
                    if (!String.IsNullOrEmpty(value))
                    {
                        int _value;
                        // Same integer rules as GhostCount below: a sign is allowed, and decimals
                        // or out-of-range values are logged.
                        if (Int32.TryParse(value, out _value))
                        {
                            m_nGhostType = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>GhostType parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("GhostCount"))
                {
                    string value = elementNode.GetAttribute("GhostCount");
                    if (!String.IsNullOrEmpty(value))
                    {
                        int _value;
                        // Negative and zero counts parse and are stored, because nothing checks
                        // that the count is positive.
                        if (Int32.TryParse(value, out _value))
                        {
                            m_nGhostCount = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>GhostCount parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("LerpLevel"))
                {
                    string value = elementNode.GetAttribute("LerpLevel");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        // LerpLevel is not clamped, so values outside 0 to 1 are stored as given.
                        if (float.TryParse(value, out _value))
                        {
                            m_fLerpLevel = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>LerpLevel parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                // Needs exactly three comma parts. A part that is not a number makes float.Parse
                // throw and stops the rest of the parse.
                if (elementNode.HasAttribute("Direction"))
                {
                    // An empty value is not skipped. It splits into one empty part and is logged.
                    // "0,0" gives two parts and is logged too, and the previous direction stays.
                    string value = elementNode.GetAttribute("Direction");
                    string[] values = value.Split(',');
                    if (values.Length == 3)
                    {
                        // The direction is stored as parsed and not normalised, so "2,0,0" keeps
                        // its length of 2.
                        m_vecDirection = new LVector3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
                    }
                    else
                    {
                        LSLog.Log(LSLogTag.ActInfoConfig, "Direction parse format error");
                    }
                }
                
                if (elementNode.HasAttribute("Offset"))
                {
                    string value = elementNode.GetAttribute("Offset");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            // Offset, like the four floats after it, is stored without range
                            // checks.
                            m_fOffset = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>Offset parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("CenterX"))
                {
                    string value = elementNode.GetAttribute("CenterX");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            m_fCenterX = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>CenterX parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("CenterY"))
                {
                    string value = elementNode.GetAttribute("CenterY");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            m_fCenterY = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>CenterY parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("Radius"))
                {
                    string value = elementNode.GetAttribute("Radius");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            // Radius and Range are independent attributes, and nothing checks that
                            // either is non-negative.
                            m_fRadius = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>Radius parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("Range"))
                {
                    string value = elementNode.GetAttribute("Range");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            m_fRange = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>Range parse error,value is " + value + "</color>");
                        }
                    }
                }
            }
            /// <summary>
            /// Order is bool, two ints, a float, a vector, then five floats. Deserialize reads it
            /// in the same sequence.
            /// </summary>
            public void Serialize(System.IO.BinaryWriter bw){
                
                // Before the vector the record holds 1 + 4 + 4 + 4 = 13 bytes, and after it five
                // floats add 20 bytes.
                bw.Write(m_bIsShow);
                bw.Write(m_nGhostType);
                bw.Write(m_nGhostCount);
                bw.Write(m_fLerpLevel);
                DataUtil.Write(bw, m_vecDirection);
                bw.Write(m_fOffset);
                bw.Write(m_fCenterX);
                bw.Write(m_fCenterY);
                bw.Write(m_fRadius);
                bw.Write(m_fRange);
            }
            /// <summary>
            /// Reads the fields in the same order Serialize writes them, and the vector is decoded
            /// by DataUtil.ReadVector3 between LerpLevel and Offset.
            /// </summary>
            public void Deserialize(System.IO.BinaryReader br){
                m_bIsShow = br.ReadBoolean();
                m_nGhostType = br.ReadInt32();
                m_nGhostCount = br.ReadInt32();
                m_fLerpLevel = br.ReadSingle();
                m_vecDirection = DataUtil.ReadVector3(br);
                m_fOffset = br.ReadSingle();
                m_fCenterX = br.ReadSingle();
                m_fCenterY = br.ReadSingle();
                m_fRadius = br.ReadSingle();
                m_fRange = br.ReadSingle();
            }
        }
        /// <summary>
        /// Black-and-white flash settings for one frame.
        /// </summary>
        [Serializable]
        public class ScreenBlackWhiteFlash
        {
            /// <summary>
            /// ScreenBlackWhiteFlash has no constructor, so a new instance starts with IsShow false
            /// and both floats at 0.
            /// </summary>
            public bool m_bIsShow;

            //彩色度数
            public float m_fExtent;
            //黑白度
            public float m_fthreshold;


            /// <summary>
            /// No method in ScreenBlackWhiteFlash reads xmlDoc.
            /// </summary>
            public XmlDocument xmlDoc {
                get;
                set;
            }

            public XmlElement elementNode {
                get;
                set;
            }

            /// <summary>
            /// Reads IsShow, Extent and threshold in that order, and elementNode must already be
            /// set.
            /// </summary>
            public void ParseScreenBlackWhiteFlash()
            {
                
                if (elementNode.HasAttribute("IsShow"))
                {
                    string value = elementNode.GetAttribute("IsShow");
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool _value;
                        if (Boolean.TryParse(value, out _value))
                        {
                            m_bIsShow = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>IsShow parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("Extent"))
                {
                    string value = elementNode.GetAttribute("Extent");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            // Extent is stored as parsed, with no clamping to any range.
                            m_fExtent = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>Extent parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                // The attribute name is lowercase "threshold", matching the field, and the lookup
                // is case-sensitive.
                if (elementNode.HasAttribute("threshold"))
                {
                    string value = elementNode.GetAttribute("threshold");
                    if (!String.IsNullOrEmpty(value))
                    {
                        float _value;
                        if (float.TryParse(value, out _value))
                        {
                            m_fthreshold = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>threshold parse error,value is " + value + "</color>");
                        }
                    }
                }
            }
            /// <summary>
            /// Layout: bool plus two floats, 1 + 4 + 4 = 9 bytes.
            /// </summary>
            public void Serialize(System.IO.BinaryWriter bw){
                
                // The flag comes first, then Extent, then threshold. Deserialize below reads the
                // same three fields in this order.
                bw.Write(m_bIsShow);
                bw.Write(m_fExtent);
                bw.Write(m_fthreshold);
            }
            /// <summary>
            /// Reads exactly 9 bytes, and a short stream throws EndOfStreamException partway
            /// through.
            /// </summary>
            public void Deserialize(System.IO.BinaryReader br){
                m_bIsShow = br.ReadBoolean();
                m_fExtent = br.ReadSingle();
                m_fthreshold = br.ReadSingle();
            }
        }
        /// <summary>
        /// Slow motion settings. All fields are written as 4-byte ints.
        /// </summary>
        [Serializable]
        public class ActingSlowdown
        {
            //减速类型
            public SlowDownType m_emSlowDownType;
            //减速时间
            public int m_nSlowDownTime;
            //倍数
            public int m_nSlowDownMut;


            public XmlDocument xmlDoc {
                get;
                set;
            }

            public XmlElement elementNode {
                get;
                set;
            }

            /// <summary>
            /// Only the SlowDownType branch can throw, through Enum.Parse. The two int fields
            /// follow the usual log-and-keep rule.
            /// </summary>
            public void ParseActingSlowdown()
            {
                
                // Accepts either a number or an enum member name.
                if (elementNode.HasAttribute("SlowDownType"))
                {
                    string value = elementNode.GetAttribute("SlowDownType");
                    if (!String.IsNullOrEmpty(value))
                    {
                        int _value;
                        // Int32.TryParse trims spaces, so " 2 " takes this numeric branch. Any
                        // text that is not an integer goes to Enum.Parse instead.
                        if (Int32.TryParse(value, out _value))
                        {
                            // A numeric value is cast without checking that it names a defined
                            // SlowDownType member.
                            m_emSlowDownType = (SlowDownType)_value;
                        }
                        else
                        {
                            // Enum.Parse matches names case-insensitively here. It throws on an
                            // unknown name instead of logging, so one bad value stops the whole
                            // parse.
                            m_emSlowDownType = (SlowDownType)Enum.Parse(typeof(SlowDownType), value, true);
                        }
                    }
                }
                
                if (elementNode.HasAttribute("SlowDownTime"))
                {
                    string value = elementNode.GetAttribute("SlowDownTime");
                    if (!String.IsNullOrEmpty(value))
                    {
                        int _value;
                        if (Int32.TryParse(value, out _value))
                        {
                            // Any int is stored, including zero and negative values.
                            m_nSlowDownTime = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>SlowDownTime parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("SlowDownMut"))
                {
                    string value = elementNode.GetAttribute("SlowDownMut");
                    if (!String.IsNullOrEmpty(value))
                    {
                        int _value;
                        if (Int32.TryParse(value, out _value))
                        {
                            // The multiplier is an int, so a value such as "1.5" fails TryParse
                            // and is logged, keeping the old value.
                            m_nSlowDownMut = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>SlowDownMut parse error,value is " + value + "</color>");
                        }
                    }
                }
            }
            /// <summary>
            /// Layout: three 4-byte ints, 12 bytes in all, read back in the same order.
            /// </summary>
            public void Serialize(System.IO.BinaryWriter bw){
                
                // The enum is stored as its underlying int, so renumbering SlowDownType members
                // changes how existing binary data reads back.
                bw.Write((int)m_emSlowDownType);
                bw.Write(m_nSlowDownTime);
                bw.Write(m_nSlowDownMut);
            }
            public void Deserialize(System.IO.BinaryReader br){
                // The int read back is cast without any check, so a value with no matching
                // SlowDownType member is stored as it is.
                m_emSlowDownType = (SlowDownType)br.ReadInt32();
                m_nSlowDownTime = br.ReadInt32();
                m_nSlowDownMut = br.ReadInt32();
            }
        }
        /// <summary>
        /// Carries no data. Its parse and serialize methods read and write nothing, so its binary
        /// record takes 0 bytes.
        /// </summary>
        [Serializable]
        public class ActingKeepSlowdown
        {

            public XmlDocument xmlDoc {
                get;
                set;
            }

            public XmlElement elementNode {
                get;
                set;
            }

            /// <summary>
            /// Reading elementNode is not needed here, so this method works even when elementNode
            /// is null.
            /// </summary>
            public void ParseActingKeepSlowdown()
            {
            }
            public void Serialize(System.IO.BinaryWriter bw){
            }
            public void Deserialize(System.IO.BinaryReader br){
            }
        }
        /// <summary>
        /// Full-screen effect settings: a list of ActEffect children plus two flags taken from the
        /// element's own attributes.
        /// </summary>
        [Serializable]
        public class ActingOutScreenEff
        {
            //ActEffect有哪些
            public List<ActEffect> m_oActEffectLists;
            //是否开启
            public bool m_bStart;
            //是否直接用全屏特效
            public bool m_bIsLocal;


            public XmlDocument xmlDoc {
                get;
                set;
            }

            public XmlElement elementNode {
                get;
                set;
            }

            /// <summary>
            /// elementNode must be set, while xmlDoc may be null and is handed to each child as it
            /// is.
            /// </summary>
            public void ParseActingOutScreenEff()
            {
                
                // Each parse replaces the list, so parsing twice does not duplicate entries. With
                // no children, the result is an empty list, not null.
                m_oActEffectLists = new List<ActEffect>();
                for (var i = 0; i < elementNode.ChildNodes.Count; i++)
                {
                    // Every child element becomes an ActEffect whatever its tag name. Comments and
                    // text nodes fail the cast and are skipped.
                    XmlElement SonNode = elementNode.ChildNodes[i] as XmlElement;
                    if (SonNode == null) continue;
                    // A new ActEffect is made for every child element, so no entry from an earlier
                    // parse is reused.
                    ActEffect obj = new ActEffect();
                    // Children share this document, so later edits through them change the same
                    // XML tree.
                    obj.xmlDoc = xmlDoc;
                    obj.elementNode = SonNode;
                    // ParseActEffect runs before Add. If it throws, m_oActEffectLists keeps the
                    // effects parsed so far, and Start and IsLocal are not read.
                    obj.ParseActEffect();
                    m_oActEffectLists.Add(obj);
                }
                
                // Attributes are read after the children, and both flags keep their previous
                // values when absent or invalid.
                if (elementNode.HasAttribute("Start"))
                {
                    string value = elementNode.GetAttribute("Start");
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool _value;
                        if (Boolean.TryParse(value, out _value))
                        {
                            // Start and IsLocal are independent flags, and each one is set only
                            // from its own attribute.
                            m_bStart = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>Start parse error,value is " + value + "</color>");
                        }
                    }
                }
                
                if (elementNode.HasAttribute("IsLocal"))
                {
                    string value = elementNode.GetAttribute("IsLocal");
                    if (!String.IsNullOrEmpty(value))
                    {
                        bool _value;
                        if (Boolean.TryParse(value, out _value))
                        {
                            m_bIsLocal = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>IsLocal parse error,value is " + value + "</color>");
                        }
                    }
                }
            }
            /// <summary>
            /// Layout: a 4-byte count, then each ActEffect in list order, then Start and IsLocal.
            /// Deserialize must read the same fields in the same order.
            /// </summary>
            public void Serialize(System.IO.BinaryWriter bw){
                
                // The count is taken once before the loop and written first, so Deserialize knows
                // how many ActEffect records follow.
                if (m_oActEffectLists != null)
                {
                    int m_oActEffectListsLen = m_oActEffectLists.Count;
                    bw.Write(m_oActEffectListsLen);
                    for (var m_oActEffectListsIdx = 0; m_oActEffectListsIdx < m_oActEffectListsLen; m_oActEffectListsIdx++)
                    {
                        // Each entry writes its own record through ActEffect.Serialize. Entries
                        // must be non-null, because a null entry throws after the count has
                        // already been written.
                        m_oActEffectLists[m_oActEffectListsIdx].Serialize(bw);
                    }
                }
                else
                {
                    // -1 marks a null list, so a null list can be told apart from an empty one,
                    // which is written as count 0. Deserialize relies on this exact value.
                    bw.Write(-1);
                }
                
                // The two flags always follow the list. An empty list gives 4 + 1 + 1 = 6 bytes in
                // total, and a null list, written as -1, is also 6 bytes.
                bw.Write(m_bStart);
                bw.Write(m_bIsLocal);
            }
            public void Deserialize(System.IO.BinaryReader br){
                // Count -1 leaves m_oActEffectLists as it was rather than setting it to null. Any
                // other count builds a new list of that many entries.
                int m_oActEffectListsLen = br.ReadInt32();
                // Any other negative count, such as -2, skips the loop and leaves an empty list.
                if (m_oActEffectListsLen != -1)
                {
                    m_oActEffectLists = new List<ActEffect>();
                    for (var m_oActEffectListsIdx = 0; m_oActEffectListsIdx < m_oActEffectListsLen; m_oActEffectListsIdx++)
                    {
                        // This method sets neither xmlDoc nor elementNode on the new entries, so
                        // they are not tied to any XML element.
                        ActEffect m_oActEffectListsTemp = new ActEffect();
                        m_oActEffectListsTemp.Deserialize(br);
                        m_oActEffectLists.Add(m_oActEffectListsTemp);
                    }
                }
                // The flags are read after the list, matching Serialize, so a miscounted list
                // misreads both of them.
                m_bStart = br.ReadBoolean();
                m_bIsLocal = br.ReadBoolean();
            }
            
        /// <summary>
        /// Keeps the list and the XML children in the same order, so that an index into
        /// m_oActEffectLists also names the matching child element. With no xmlDoc or elementNode,
        /// only the list is changed.
        /// </summary>
        public void AddActEffectList(ActEffect obj, ActEffect AfterObj = null)
        {
            // Created on first use, so adding to an object that was never parsed or deserialized
            // still works.
            if(m_oActEffectLists==null)
            {
                m_oActEffectLists = new List<ActEffect>();
            }
            // -1 means append. Otherwise obj is inserted into the list at AfterObj's position,
            // which puts it just before AfterObj.
            int NextIndex=-1;
            // The XML half needs both xmlDoc and elementNode. If either is null, NextIndex stays
            // -1 and obj is appended to the list even when AfterObj is given.
            if (this.xmlDoc != null && this.elementNode != null)
            {
                // Detaches obj's old element first, so moving an effect from elsewhere does not
                // leave a stale copy in its former parent.
                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                {
                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                }
                // obj always gets a fresh, empty "ActEffectList" element. It is attached below,
                // and its attributes are not copied from the old node.
                XmlElement Son = this.xmlDoc.CreateElement("ActEffectList");
                // An ordered insert needs all three: AfterObj is given, AfterObj has an element,
                // and the list is not empty. Otherwise Son is appended to elementNode and obj goes
                // to the end of the list.
                if (AfterObj != null && AfterObj.elementNode != null && this.m_oActEffectLists.Count > 0)
                {
                    // Searches from the end, so if the same object appears twice, the last
                    // occurrence is used.
                    for (int i = this.m_oActEffectLists.Count - 1; i > -1; i--)
                    {
                        // AfterObj is matched with ==. For example, with the list [A, B, C] and
                        // AfterObj B, NextIndex becomes 1, the list becomes [A, obj, B, C] and Son
                        // is placed directly before B's element.
                        if (this.m_oActEffectLists[i] == AfterObj)
                        {
                            NextIndex = i;
                            break;
                        }
                }
                // The XML insert mirrors the list insert below: the new element goes directly
                // before AfterObj's element.
                this.elementNode.InsertBefore(Son, AfterObj.elementNode);
                }else
                    this.elementNode.AppendChild(Son);
                // From here on, obj edits the new element and the shared document.
                obj.xmlDoc = this.xmlDoc;
                // obj now points at the new, empty element. Any attributes it held on its old
                // element are no longer in the document.
                obj.elementNode = Son;
            }
            // The list is updated only after the XML, and both use the same position, which keeps
            // each list index matched to the child element at that position.
            if(NextIndex==-1)
                this.m_oActEffectLists.Add(obj);
            else
                this.m_oActEffectLists.Insert(NextIndex,obj);
        }
        /// <summary>
        /// Removes the entry at index from the list, then the child node at the same position. An
        /// out-of-range index or a null list only logs and returns, leaving the XML untouched.
        /// </summary>
        public void RemoveActEffectList(int index)
        {
            // All three checks must pass. For example, with three entries, index 3 or -1 is logged
            // and returns without changing the list or the XML.
            if(this.m_oActEffectLists!=null && index >= 0 && index < this.m_oActEffectLists.Count)
                this.m_oActEffectLists.RemoveAt(index);
            else
            {
                LSLog.LogFormat(LSLogTag.ActInfoConfig, "deleted failed index:{0} not availed", index);
                return;
            }
            XmlElement Remove;
            // Indexs counts element children only, so that it matches the list index even when
            // comments or text sit between elements.
            int Indexs=0;
            // Walks the child nodes by position, with Indexs counting only element nodes, and stops
            // at the first match.
            for (int i = 0; this.elementNode != null && i < this.elementNode.ChildNodes.Count; i++)
            {
                // Example: with children [comment, A, B] and index 1, the comment is skipped, A
                // counts as 0 and B counts as 1, so B is removed.
                Remove = this.elementNode.ChildNodes[i] as XmlElement;
                if (Remove == null) continue;
                if (Indexs == index)
                {
                    this.elementNode.RemoveChild(Remove);
                    // Returns after the first match, so only one element is removed. If
                    // elementNode is null or has too few element children, the list change stays
                    // and the XML is left as it was.
                    return;
                }
                Indexs++;
            }
        }
        }
        /// <summary>
        /// Projectile launch for one frame, identified only by an index.
        /// </summary>
        [Serializable]
        public class DischargeMissile
        {
            //发射的子弹索引
            public int m_nMissileIndex;


            /// <summary>
            /// No method in DischargeMissile reads xmlDoc, and parsing uses only elementNode.
            /// </summary>
            public XmlDocument xmlDoc {
                get;
                set;
            }

            public XmlElement elementNode {
                get;
                set;
            }

            /// <summary>
            /// Reads only MissileIndex, and elementNode must already be set.
            /// </summary>
            public void ParseDischargeMissile()
            {
                
                if (elementNode.HasAttribute("MissileIndex"))
                {
                    string value = elementNode.GetAttribute("MissileIndex");
                    if (!String.IsNullOrEmpty(value))
                    {
                        int _value;
                        if (Int32.TryParse(value, out _value))
                        {
                            // Any int is stored, and nothing checks that the index is in range for
                            // any missile table.
                            m_nMissileIndex = _value;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ActInfoConfig, "<color=orange>MissileIndex parse error,value is " + value + "</color>");
                        }
                    }
                }
            }
            /// <summary>
            /// A single 4-byte int.
            /// </summary>
            public void Serialize(System.IO.BinaryWriter bw){
                
                // Deserialize reads this back as one 4-byte int, so the whole record is 4 bytes.
                bw.Write(m_nMissileIndex);
            }
            public void Deserialize(System.IO.BinaryReader br){
                // Reads one int, and a short stream throws EndOfStreamException, leaving the old
                // index.
                m_nMissileIndex = br.ReadInt32();
            }
        }
        [Serializable]
        public partial class WarningEffect
        {
            //形状
            public int m_nShape;
            //半径
            public float m_fRadius;
            //宽
            public float m_fWidth;
            //长
            public float m_fLength;
            //显示形式
            public int m_nShowType;
            //显示时间(持续时间？)
            public float m_fShowTime;
            /// <summary>
            /// Written and read outside the code shown here, in the WarningEffect partial.
            /// </summary>
            public LColor m_cColor;
            public bool m_buseDefaultColor;
            //目标相对位置
            public LSVector m_vecRelatePos;
            //自己隐藏
            public bool m_bWarningHideEffect;



            /// <summary>
            /// These are plain auto-properties, so setting xmlDoc or elementNode does not parse
            /// anything, and the data fields keep their values until something assigns them.
            /// </summary>
            public XmlDocument xmlDoc {
                get;
                set;
            }

            public XmlElement elementNode {
                get;
                set;
            }
        }
    }
}
}
}
