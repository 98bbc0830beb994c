/*
 * Loads, edits and round-trips through binary the parameters of two frame actions, plus a holder
 * for ghosting settings. The flash action has start and end effect lists, start and end sounds,
 * and flag, integer, enum and vector settings. The fast move action has effect lists, a move time,
 * a relative offset and a sound name. Each parameter object keeps an xmlDoc and elementNode: Parse
 * methods read that element into fields, while Add and Remove methods change the in-memory lists
 * and the XML children together so both keep the same order. Serialize and Deserialize use one
 * fixed field order, with -1 counts and bool flags marking absent lists and sounds, so the two
 * must always change together.
 */
using System.Collections.Generic;
using System;
using System.Xml;
using System.IO;
using static GameData.XplCommon;

namespace GameData
{
    public partial class XplActTemplate
    {
        public partial class StructActTemplate
        {
            public partial class FrameData
            {
                #region flash
                public partial class FlashParamData
                {
                    /// <summary>
                    /// Fills the fields from elementNode, which must be set before the call or the
                    /// first ChildNodes access throws. Child elements supply effects and sounds,
                    /// and attributes supply the scalar settings. A missing or empty attribute
                    /// leaves its field at whatever value it already held. A bool or int that fails
                    /// to parse is logged and also leaves the field unchanged, so reparsing over an
                    /// older state can mix values.
                    /// </summary>
                    public void ParseFlashParamData()
                    {
                        #region 开始特效
                        // The list is rebuilt on every call, so parsing twice does not duplicate
                        // effects. Matching uses Contains, so any element whose name includes
                        // StartEffect is taken, in document order; RemoveStartEffect later counts
                        // elements in that same order to find the one that matches a list index.
                        m_oStartEffects = new List<ActEffect>();
                        for (int i = 0; i < elementNode.ChildNodes.Count; i++)
                        {
                            // Children that are not elements, such as text, whitespace or
                            // comments, fail the as-cast and are skipped.
                            XmlElement childeNode = elementNode.ChildNodes[i] as XmlElement;
                            if (childeNode == null)
                            {
                                continue;
                            }
                            if (childeNode.Name.Contains("StartEffect"))
                            {
                                ActEffect oEffect = new ActEffect();
                                // The effect is bound to the same document and to its own child
                                // node, so later edits to that effect act on this XML tree.
                                oEffect.xmlDoc = xmlDoc;
                                oEffect.elementNode = childeNode;
                                oEffect.ParseActEffect();

                                m_oStartEffects.Add(oEffect);
                            }
                        }
                        #endregion

                        #region 结束特效
                        // A second, separate pass over all children collects EndEffect elements.
                        // Their list order is document order among end effects only, independent
                        // of where the start effects sit.
                        m_oEndEffects = new List<ActEffect>();
                        for (int i = 0; i < elementNode.ChildNodes.Count; i++)
                        {
                            XmlElement childeNode = elementNode.ChildNodes[i] as XmlElement;
                            if (childeNode == null)
                            {
                                continue;
                            }
                            if (childeNode.Name.Contains("EndEffect"))
                            {
                                ActEffect oEffect = new ActEffect();
                                oEffect.xmlDoc = xmlDoc;
                                oEffect.elementNode = childeNode;
                                oEffect.ParseActEffect();

                                m_oEndEffects.Add(oEffect);
                            }
                        }
                        #endregion

                        #region 开始音效
                        // With a bare name, SelectSingleNode returns the first direct child named
                        // exactly StartSound; any further StartSound children are ignored. If
                        // there is none, m_oStartSound is not reset and keeps its previous value.
                        XmlElement oStartNode = elementNode.SelectSingleNode("StartSound") as XmlElement;
                        if (oStartNode != null)
                        {
                            m_oStartSound = new ActSound();
                            m_oStartSound.xmlDoc = xmlDoc;
                            m_oStartSound.elementNode = oStartNode;
                            m_oStartSound.ParseActSound();
                        }
                        #endregion

                        #region 结束音效
                        // Same lookup as the start sound: only the first direct EndSound child is
                        // read, and the field is left as it was when none exists.
                        XmlElement oEndNode = elementNode.SelectSingleNode("EndSound") as XmlElement;
                        if (oEndNode != null)
                        {
                            m_oEndSound = new ActSound();
                            m_oEndSound.xmlDoc = xmlDoc;
                            m_oEndSound.elementNode = oEndNode;
                            m_oEndSound.ParseActSound();
                        }
                        #endregion

                        #region 自动追踪
                        // bool.TryParse accepts true or false in any letter case, with surrounding
                        // white space. A value such as 1 or yes fails, is logged, and leaves
                        // m_bAuto at its previous value.
                        if (elementNode.HasAttribute("Auto"))
                        {
                            string cAttriValue = elementNode.GetAttribute("Auto");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                bool boValue = false;
                                if (bool.TryParse(cAttriValue, out boValue))
                                {
                                    m_bAuto = boValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>Auto parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion


                        #region Blink闪现中表现
                        // Parsed like Auto: only true or false text is accepted. Anything else is
                        // logged and m_bBlink keeps what it had.
                        if (elementNode.HasAttribute("Blink"))
                        {
                            string cAttriValue = elementNode.GetAttribute("Blink");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                bool boValue = false;
                                if (bool.TryParse(cAttriValue, out boValue))
                                {
                                    m_bBlink = boValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>Blink parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion

                        #region VanishTime Time
                        // int.TryParse accepts signed whole numbers, so -3 is stored as is; 12.5
                        // or an empty decimal fails and is logged. No range check is applied here.
                        if (elementNode.HasAttribute("VanishTime"))
                        {
                            string cAttriValue = elementNode.GetAttribute("VanishTime");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                int nValue = 0;
                                if (int.TryParse(cAttriValue, out nValue))
                                {
                                    m_nVanishTime = nValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>VanishTime parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion

                        #region LockArea
                        // Same integer handling as VanishTime: a failed parse logs and leaves
                        // m_nLockArea unchanged.
                        if (elementNode.HasAttribute("LockArea"))
                        {
                            string cAttriValue = elementNode.GetAttribute("LockArea");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                int nValue = 0;
                                if (int.TryParse(cAttriValue, out nValue))
                                {
                                    m_nLockArea = nValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>LockArea parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion
                        #region LockAreaX
                        // Parsed with the same integer rule into m_nLockAreaX.
                        if (elementNode.HasAttribute("LockAreaX"))
                        {
                            string cAttriValue = elementNode.GetAttribute("LockAreaX");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                int nValue = 0;
                                if (int.TryParse(cAttriValue, out nValue))
                                {
                                    m_nLockAreaX = nValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>LockAreaX parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion
                        #region LockAreaZ
                        // Parsed with the same integer rule into m_nLockAreaZ.
                        if (elementNode.HasAttribute("LockAreaZ"))
                        {
                            string cAttriValue = elementNode.GetAttribute("LockAreaZ");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                int nValue = 0;
                                if (int.TryParse(cAttriValue, out nValue))
                                {
                                    m_nLockAreaZ = nValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>LockAreaZ parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion

                        #region TraceType
                        // Stored as the raw integer; no mapping to named values is done while
                        // parsing.
                        if (elementNode.HasAttribute("TraceType"))
                        {
                            string cAttriValue = elementNode.GetAttribute("TraceType");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                int nValue = 0;
                                if (int.TryParse(cAttriValue, out nValue))
                                {
                                    this.m_nTraceType = nValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>TraceType parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion

                        #region traceEndFace
                        // XML attribute names are case-sensitive, so only the lower-case
                        // traceEndFace spelling is matched here.
                        if (elementNode.HasAttribute("traceEndFace"))
                        {
                            string cAttriValue = elementNode.GetAttribute("traceEndFace");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                int nValue = 0;
                                if (int.TryParse(cAttriValue, out nValue))
                                {
                                    this.m_ntraceEndFace = nValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>traceEndFace parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion

                        #region FlashRelatePosType
                        // The value may be a number or an enum member name. A number is tried
                        // first and, if that fails, the text is parsed as a name ignoring case.
                        if (elementNode.HasAttribute("FlashRelatePosXZType"))
                        {
                            string cAttriValue = elementNode.GetAttribute("FlashRelatePosXZType");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                int nValue = 0;
                                if (int.TryParse(cAttriValue, out nValue))
                                {
                                    // The int is narrowed to byte before the enum cast. In the
                                    // default unchecked context this keeps the low eight bits, so
                                    // 3 gives member value 3 but 300 gives 44, because 300 - 256 =
                                    // 44.
                                    this.m_emFlashRelatePosXZType = (FlashRelatePosXZType)((byte)nValue);
                                }
                                else
                                {
                                    // Enum.Parse throws when the text names no member, which ends
                                    // this method at that point and leaves every later attribute
                                    // unread.
                                    this.m_emFlashRelatePosXZType = (FlashRelatePosXZType)Enum.Parse(typeof(FlashRelatePosXZType), cAttriValue, true);
                                }
                            }
                        }
                        // Same number-then-name handling as the XZ type, applied to the Y type
                        // with the same byte narrowing.
                        if (elementNode.HasAttribute("FlashRelatePosYType"))
                        {
                            string cAttriValue = elementNode.GetAttribute("FlashRelatePosYType");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                int nValue = 0;
                                if (int.TryParse(cAttriValue, out nValue))
                                {
                                    this.m_emFlashRelatePosYType = (FlashRelatePosYType)((byte)nValue);
                                }
                                else
                                {
                                    this.m_emFlashRelatePosYType = (FlashRelatePosYType)Enum.Parse(typeof(FlashRelatePosYType), cAttriValue, true);
                                }
                            }
                        }
                        #endregion

                        #region RelatPos
                        // The value must be three comma-separated integers. Any other number of
                        // parts is logged and m_vecRelatPos keeps its previous value; an empty
                        // value splits into one part and is logged the same way.
                        if (elementNode.HasAttribute("RelatPos"))
                        {
                            string cAttriValue = elementNode.GetAttribute("RelatPos");
                            string[] vecStrs = cAttriValue.Split(new char[] { ',' });
                            if (vecStrs.Length == 3)
                            {
                                // Int64.Parse allows white space around each part, so 100, 0, -50
                                // becomes (100, 0, -50). A part such as a or 1.5 makes it throw
                                // FormatException, which ends the parse here.
                                m_vecRelatPos = new LSVector(Int64.Parse(vecStrs[0]), Int64.Parse(vecStrs[1]), Int64.Parse(vecStrs[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Debug, "RelatPos parse format error");
                            }
                        }
                        #endregion

                        #region ChangFace
                        // Read with the same bool rule as Auto; a failed parse is logged and
                        // m_bChangFace keeps its previous value.
                        if (elementNode.HasAttribute("ChangFace"))
                        {
                            string cAttriValue = elementNode.GetAttribute("ChangFace");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                bool boValue = false;
                                if (bool.TryParse(cAttriValue, out boValue))
                                {
                                    m_bChangFace = boValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>ChangFace parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }

                        #endregion
                    }

                    /// <summary>
                    /// Writes every field in one fixed order: start effects, end effects, start
                    /// sound, end sound, Auto, Blink, VanishTime, LockArea, LockAreaX, LockAreaZ,
                    /// TraceType, traceEndFace, the two enum types, RelatPos and ChangFace.
                    /// Deserialize reads back in exactly this order with matching widths, so any
                    /// change here needs the same change there.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        #region 开始特效
                        // A count of -1 marks a null list, while 0 marks an empty one. For
                        // example, two start effects are written as the int 2 followed by both
                        // effects' own bytes.
                        if (this.m_oStartEffects != null)
                        {
                            int amount = m_oStartEffects.Count;
                            bw.Write(amount);
                            for (int i = 0; i < amount; ++i)
                            {
                                this.m_oStartEffects[i].Serialize(bw);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                        #endregion

                        #region 结束特效
                        if (this.m_oEndEffects != null)
                        {
                            int amount = this.m_oEndEffects.Count;
                            bw.Write(amount);
                            for (int i = 0; i < amount; ++i)
                            {
                                this.m_oEndEffects[i].Serialize(bw);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                        #endregion

                        #region 开始音效
                        // A leading bool records whether a sound follows, because the reader has
                        // no other way to tell an absent sound from sound data.
                        if (this.m_oStartSound != null)
                        {
                            bw.Write(true);
                            this.m_oStartSound.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }
                        #endregion

                        #region 结束音效
                        if (this.m_oEndSound != null)
                        {
                            bw.Write(true);
                            this.m_oEndSound.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }
                        #endregion

                        #region 自动追踪
                        // Scalars are always written, including values that were never parsed and
                        // so still hold their defaults.
                        bw.Write(this.m_bAuto);
                        #endregion

                        #region Blink
                        bw.Write(this.m_bBlink);
                        #endregion

                        #region VanishTime
                        bw.Write(this.m_nVanishTime);
                        #endregion

                        #region LockArea
                        bw.Write(this.m_nLockArea);
                        #endregion
                        #region LockAreaX
                        bw.Write(this.m_nLockAreaX);
                        #endregion
                        #region LockAreaZ
                        bw.Write(this.m_nLockAreaZ);
                        #endregion

                        #region TraceType
                        bw.Write(this.m_nTraceType);
                        #endregion

                        #region traceEndFace
                        bw.Write(this.m_ntraceEndFace);
                        #endregion

                        #region FlashRelatePosType
                        // Each enum is narrowed to byte and then written as a four-byte int;
                        // Deserialize reads an int and narrows it again.
                        bw.Write((int)((byte)m_emFlashRelatePosXZType));
                        bw.Write((int)((byte)m_emFlashRelatePosYType));
                        #endregion

                        #region RelatPos
                        // The vector's byte layout is defined by DataUtil and is read back with
                        // DataUtil.ReadLSVector.
                        DataUtil.Write(bw, this.m_vecRelatPos);
                        #endregion

                        #region ChangFace
                        bw.Write(this.m_bChangFace);
                        #endregion
                    }

                    /// <summary>
                    /// Restores the fields from the layout that Serialize writes, consuming exactly
                    /// the same sequence of values. The new effects and sounds are created here
                    /// without any xmlDoc or elementNode being set, and this object's own XML
                    /// binding is not touched.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        #region 开始特效
                        int nStartEffectCount = br.ReadInt32();
                        // Only -1 leaves m_oStartEffects untouched, not reset to null. A count of
                        // 0, or any other negative number, creates an empty list because the loop
                        // does not run.
                        if (nStartEffectCount != -1)
                        {
                            m_oStartEffects = new List<ActEffect>();
                            ActEffect oEffect = null;
                            for (int i = 0; i < nStartEffectCount; ++i)
                            {
                                oEffect = new ActEffect();
                                oEffect.Deserialize(br);
                                m_oStartEffects.Add(oEffect);
                            }
                        }
                        #endregion

                        #region 结束特效
                        // The same local is reused for the end effect count, and the same -1 rule
                        // applies.
                        nStartEffectCount = br.ReadInt32();
                        if (nStartEffectCount != -1)
                        {
                            m_oEndEffects = new List<ActEffect>();
                            ActEffect oEffect = null;
                            for (int i = 0; i < nStartEffectCount; ++i)
                            {
                                oEffect = new ActEffect();
                                oEffect.Deserialize(br);
                                m_oEndEffects.Add(oEffect);
                            }
                        }
                        #endregion

                        #region 开始音效
                        // When the flag reads false, m_oStartSound is not cleared; it keeps
                        // whatever the object held before this call.
                        if (br.ReadBoolean())
                        {
                            m_oStartSound = new ActSound();
                            m_oStartSound.Deserialize(br);
                        }
                        #endregion

                        #region 结束音效
                        // Same flag rule as the start sound; false leaves m_oEndSound as it was.
                        if (br.ReadBoolean())
                        {
                            m_oEndSound = new ActSound();
                            m_oEndSound.Deserialize(br);
                        }
                        #endregion

                        #region 自动追踪
                        // The scalars follow in the order in which Serialize wrote them.
                        this.m_bAuto = br.ReadBoolean();
                        #endregion

                        #region Blink
                        this.m_bBlink = br.ReadBoolean();
                        #endregion

                        #region VanishTime
                        this.m_nVanishTime = br.ReadInt32();
                        #endregion

                        #region LockArea
                        this.m_nLockArea = br.ReadInt32();
                        #endregion
                        #region LockAreaX
                        this.m_nLockAreaX = br.ReadInt32();
                        #endregion
                        #region LockAreaZ
                        this.m_nLockAreaZ = br.ReadInt32();
                        #endregion

                        #region TraceType
                        this.m_nTraceType = br.ReadInt32();
                        #endregion

                        #region traceEndFace
                        this.m_ntraceEndFace = br.ReadInt32();
                        #endregion

                        #region FlashRelatePosType
                        // The ints written by Serialize go back through byte, so the stored value
                        // is the same as the one that was written.
                        this.m_emFlashRelatePosXZType = (FlashRelatePosXZType)((byte)br.ReadInt32());
                        this.m_emFlashRelatePosYType = (FlashRelatePosYType)((byte)br.ReadInt32());
                        #endregion

                        #region RelatPos
                        // Must pair with DataUtil.Write for the vector, which Serialize used.
                        this.m_vecRelatPos = DataUtil.ReadLSVector(br);
                        #endregion

                        #region ChangFace
                        // ChangFace is the last field, matching the last value written by
                        // Serialize.
                        this.m_bChangFace = br.ReadBoolean();
                        #endregion
                    }
                    /// <summary>
                    /// Adds obj to the start effects. When this object is bound to XML, it also
                    /// creates a fresh StartEffect element for obj and rebinds obj to that element.
                    /// When AfterObj is given, obj goes before AfterObj in both the list and the
                    /// XML, despite the parameter name.
                    /// </summary>
                    public void AddStartEffect(ActEffect obj, ActEffect AfterObj = null)
                    {
                        // The list is created lazily, so an effect can be added before any parse
                        // or deserialize has run.
                        if (this.m_oStartEffects == null)
                        {
                            this.m_oStartEffects = new List<ActEffect>();
                        }
                        int nInsert = -1;
                        // When this object has no XML binding, the whole block is skipped and
                        // nInsert stays -1. In that case obj is simply appended, and AfterObj is
                        // ignored.
                        if (xmlDoc != null && elementNode != null)
                        {
                            // Detaches obj's previous element from whatever parent it had, so an
                            // effect moved here from another list or action does not stay in its
                            // old XML.
                            if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                            // The element is created empty, and obj is repointed to it below;
                            // attributes on obj's old element are not copied across here.
                            XmlElement oStart = xmlDoc.CreateElement("StartEffect");
                            // The search runs from the end and stops at the last list slot that
                            // holds AfterObj, comparing by reference.
                            if (AfterObj != null && AfterObj.elementNode != null && this.m_oStartEffects.Count > 0)
                            {
                                for (int i = this.m_oStartEffects.Count - 1; i > -1; --i)
                                {
                                    if (this.m_oStartEffects[i] == AfterObj)
                                    {
                                        nInsert = i;
                                        break;
                                    }
                                }
                                // The XML element goes before AfterObj's element, and the list
                                // insert below also puts obj at AfterObj's old index, before it.
                                // For example, with list [A, B, C] and AfterObj B, nInsert is 1
                                // and the list becomes [A, obj, B, C].
                                elementNode.InsertBefore(oStart, AfterObj.elementNode);
                            }
                            else
                            {
                                elementNode.AppendChild(oStart);
                            }
                            // From here on, obj belongs to this document and to the new element.
                            obj.xmlDoc = xmlDoc;
                            obj.elementNode = oStart;
                        }
                        // -1 means there was no binding, no AfterObj, or AfterObj was not found in
                        // the list; in all these cases obj is appended to the list.
                        if (nInsert == -1)
                        {
                            this.m_oStartEffects.Add(obj);
                        }
                        else
                        {
                            this.m_oStartEffects.Insert(nInsert, obj);
                        }
                    }
                    /// <summary>
                    /// Same as AddStartEffect but for the end effects list and EndEffect elements.
                    /// obj is placed before AfterObj in both the list and the XML when AfterObj is
                    /// given and bound.
                    /// </summary>
                    public void AddEndEffect(ActEffect obj, ActEffect AfterObj = null)
                    {
                        if (this.m_oEndEffects == null)
                        {
                            this.m_oEndEffects = new List<ActEffect>();
                        }
                        int nInsert = -1;
                        // Without an XML binding, only the list changes and AfterObj is ignored.
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                            // A new empty EndEffect element replaces obj's old binding; the old
                            // element was detached just above.
                            XmlElement oEnd = xmlDoc.CreateElement("EndEffect");
                            if (AfterObj != null && AfterObj.elementNode != null && this.m_oEndEffects.Count > 0)
                            {
                                for (int i = this.m_oEndEffects.Count - 1; i > -1; --i)
                                {
                                    if (this.m_oEndEffects[i] == AfterObj)
                                    {
                                        nInsert = i;
                                        break;
                                    }
                                }
                                // Both the list slot and the XML position put obj ahead of
                                // AfterObj, keeping the order that RemoveEndEffect relies on.
                                elementNode.InsertBefore(oEnd, AfterObj.elementNode);
                            }
                            else
                            {
                                elementNode.AppendChild(oEnd);
                            }
                            obj.xmlDoc = xmlDoc;
                            obj.elementNode = oEnd;
                        }
                        if (nInsert == -1)
                        {
                            this.m_oEndEffects.Add(obj);
                        }
                        else
                        {
                            this.m_oEndEffects.Insert(nInsert, obj);
                        }
                    }
                    /// <summary>
                    /// When bound to XML, obj is set only if there is no StartSound child yet; if
                    /// one exists, the call changes nothing and the current sound stays. When not
                    /// bound, obj simply replaces m_oStartSound.
                    /// </summary>
                    public void AddStartSound(ActSound obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement oEnd = elementNode.SelectSingleNode("StartSound") as XmlElement;
                            if (oEnd == null)
                            {
                                this.m_oStartSound = obj;

                                if (xmlDoc != null && elementNode != null)
                                {
                                    // obj's old element is detached first, so the sound does not
                                    // stay in the XML it came from.
                                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);

                                    // The new, empty StartSound element is appended after every
                                    // existing child, and obj is rebound to it.
                                    oEnd = xmlDoc.CreateElement("StartSound");
                                    elementNode.AppendChild(oEnd);

                                    this.m_oStartSound.xmlDoc = xmlDoc;
                                    this.m_oStartSound.elementNode = oEnd;
                                }
                            }
                        }
                        else
                        {
                            // Without an XML binding there is nothing to check, so any existing
                            // sound is overwritten.
                            this.m_oStartSound = obj;
                        }
                    }
                    /// <summary>
                    /// Mirrors AddStartSound for EndSound: when bound, it is a no-op if an EndSound
                    /// child already exists; when unbound, it always replaces m_oEndSound.
                    /// </summary>
                    public void AddEndSound(ActSound obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement oEnd = elementNode.SelectSingleNode("EndSound") as XmlElement;
                            if (oEnd == null)
                            {
                                this.m_oEndSound = obj;

                                if (xmlDoc != null && elementNode != null)
                                {
                                    // Detaching obj's old element keeps one sound from sitting
                                    // under two parents.
                                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);

                                    oEnd = xmlDoc.CreateElement("EndSound");
                                    elementNode.AppendChild(oEnd);

                                    this.m_oEndSound.xmlDoc = xmlDoc;
                                    this.m_oEndSound.elementNode = oEnd;
                                }
                            }
                        }
                        else
                        {
                            // When unbound, the field is replaced directly.
                            this.m_oEndSound = obj;
                        }
                    }
                    /// <summary>
                    /// Removes the start effect at index from the list and, when bound, the
                    /// index-th StartEffect child from the XML. Only the upper bound is checked, so
                    /// a negative index reaches RemoveAt and throws ArgumentOutOfRangeException. A
                    /// null list or a too-large index is logged and changes nothing.
                    /// </summary>
                    public void RemoveStartEffect(int index)
                    {
                        if (this.m_oStartEffects != null && index < this.m_oStartEffects.Count)
                        {
                            this.m_oStartEffects.RemoveAt(index);
                        }
                        else
                        {
                            LSLog.LogFormat(LSLogTag.Debug, "deleted failed index:{0} not availed", index);
                            return;
                        }

                        // Without an element, only the list is changed.
                        if (elementNode == null)
                        {
                            return;
                        }

                        // count numbers only StartEffect children, in document order. For children
                        // StartEffect, EndEffect, StartEffect, index 1 removes the third child.
                        // This gives the right element only while list order and XML order match,
                        // which Parse and AddStartEffect maintain.
                        int count = 0;
                        for (int i = 0; i < elementNode.ChildNodes.Count; ++i)
                        {
                            XmlElement childeNode = elementNode.ChildNodes[i] as XmlElement;
                            if (childeNode != null && childeNode.Name.Contains("StartEffect"))
                            {
                                if (count == index)
                                {
                                    // Returning right after the removal avoids walking a
                                    // ChildNodes collection that has just shifted.
                                    elementNode.RemoveChild(childeNode);
                                    return;
                                }
                                count += 1;
                            }
                        }
                    }
                    /// <summary>
                    /// Mirrors RemoveStartEffect for end effects: a bad upper index is logged, a
                    /// negative index throws from RemoveAt, and the XML element is found by
                    /// counting EndEffect children in document order.
                    /// </summary>
                    public void RemoveEndEffect(int index)
                    {
                        if (this.m_oEndEffects != null && index < this.m_oEndEffects.Count)
                        {
                            this.m_oEndEffects.RemoveAt(index);
                        }
                        else
                        {
                            LSLog.LogFormat(LSLogTag.Debug, "deleted failed index:{0} not availed", index);

                            return;
                        }

                        if (elementNode == null)
                        {
                            return;
                        }

                        // Counting works only while m_oEndEffects is in the same order as the
                        // EndEffect children.
                        int count = 0;
                        for (int i = 0; i < elementNode.ChildNodes.Count; ++i)
                        {
                            XmlElement childeNode = elementNode.ChildNodes[i] as XmlElement;
                            if (childeNode != null && childeNode.Name.Contains("EndEffect"))
                            {
                                if (count == index)
                                {
                                    elementNode.RemoveChild(childeNode);
                                    return;
                                }
                                count += 1;
                            }
                        }
                    }
                    /// <summary>
                    /// When bound, the field is cleared only if a StartSound child was found and
                    /// removed; otherwise m_oStartSound keeps its value. When unbound, the field is
                    /// always cleared.
                    /// </summary>
                    public void RemoveStartSound()
                    {
                        if (elementNode != null)
                        {
                            XmlElement oEnd = elementNode.SelectSingleNode("StartSound") as XmlElement;
                            if (oEnd != null)
                            {
                                elementNode.RemoveChild(oEnd);

                                this.m_oStartSound = null;
                            }
                        }
                        else
                        {
                            this.m_oStartSound = null;
                        }
                    }
                    /// <summary>
                    /// Same rule as RemoveStartSound for EndSound: when bound, the field is cleared
                    /// only together with an existing XML child.
                    /// </summary>
                    public void RemoveEndSound()
                    {
                        if (elementNode != null)
                        {
                            XmlElement oEnd = elementNode.SelectSingleNode("EndSound") as XmlElement;
                            if (oEnd != null)
                            {
                                elementNode.RemoveChild(oEnd);

                                this.m_oEndSound = null;
                            }
                        }
                        else
                        {
                            this.m_oEndSound = null;
                        }
                    }
                }
                #endregion

                #region FastMove

                /// <summary>
                /// Parameters for a fast move: start and end effects, an Auto flag, a move time, a
                /// relative offset and a sound name. It follows the same parse, serialize and edit
                /// pattern as FlashParamData, but has no sound objects and fewer scalars.
                /// </summary>
                [Serializable]
                public class FastMoveParamData
                {
                    /// <summary>
                    /// Built from child elements whose names contain StartEffect, in document
                    /// order; RemoveStartEffect depends on that order.
                    /// </summary>
                    public List<ActEffect> m_oStartEffects;
                    /// <summary>
                    /// Built from child elements whose names contain EndEffect, also in document
                    /// order.
                    /// </summary>
                    public List<ActEffect> m_oEndEffects;

                    /// <summary>
                    /// Set from the Auto attribute using bool.TryParse.
                    /// </summary>
                    public bool m_bAuto;
                    /// <summary>
                    /// Set from the MoveTime attribute as an integer; no range check is applied.
                    /// </summary>
                    public int m_nMoveTime;
                    /// <summary>
                    /// Set from RelatPos, which must be three comma-separated integers.
                    /// </summary>
                    public LSVector m_vecRelatPos;
                    /// <summary>
                    /// The MoveSound attribute text is stored as is, with no parsing.
                    /// </summary>
                    public string m_strMoveSound;
                    /// <summary>
                    /// Document used to create new elements when effects are added.
                    /// </summary>
                    public XmlDocument xmlDoc { get; set; }
                    /// <summary>
                    /// The element this object reads from and edits. ParseFastMoveParamData needs
                    /// it set, and the Add and Remove methods touch XML only while it is non-null.
                    /// </summary>
                    public XmlElement elementNode { get; set; }

                    /// <summary>
                    /// Reads elementNode into the fields with the same rules as
                    /// ParseFlashParamData. Effect lists are rebuilt, missing or empty attributes
                    /// leave fields as they were, and int or bool parse failures are logged without
                    /// changing the field.
                    /// </summary>
                    public void ParseFastMoveParamData()
                    {
                        #region 开始特效
                        // Rebuilt on every call; any child whose name contains StartEffect is
                        // parsed and bound to its own node.
                        m_oStartEffects = new List<ActEffect>();
                        for (int i = 0; i < elementNode.ChildNodes.Count; i++)
                        {
                            XmlElement childeNode = elementNode.ChildNodes[i] as XmlElement;
                            if (childeNode == null)
                            {
                                continue;
                            }
                            if (childeNode.Name.Contains("StartEffect"))
                            {
                                ActEffect oEffect = new ActEffect();
                                oEffect.xmlDoc = xmlDoc;
                                oEffect.elementNode = childeNode;
                                oEffect.ParseActEffect();

                                m_oStartEffects.Add(oEffect);
                            }
                        }
                        #endregion

                        #region 结束特效
                        // A separate pass collects children whose names contain EndEffect.
                        m_oEndEffects = new List<ActEffect>();
                        for (int i = 0; i < elementNode.ChildNodes.Count; i++)
                        {
                            XmlElement childeNode = elementNode.ChildNodes[i] as XmlElement;
                            if (childeNode == null)
                            {
                                continue;
                            }
                            if (childeNode.Name.Contains("EndEffect"))
                            {
                                ActEffect oEffect = new ActEffect();
                                oEffect.xmlDoc = xmlDoc;
                                oEffect.elementNode = childeNode;
                                oEffect.ParseActEffect();

                                m_oEndEffects.Add(oEffect);
                            }
                        }
                        #endregion

                        #region 自动追踪
                        // Only true or false text, in any case, is accepted; anything else is
                        // logged.
                        if (elementNode.HasAttribute("Auto"))
                        {
                            string cAttriValue = elementNode.GetAttribute("Auto");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                bool boValue = false;
                                if (bool.TryParse(cAttriValue, out boValue))
                                {
                                    m_bAuto = boValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>Auto parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion


                        #region MoveTime Time
                        // Signed whole numbers only: 150 or -1 are stored, while 1.5 fails and is
                        // logged.
                        if (elementNode.HasAttribute("MoveTime"))
                        {
                            string cAttriValue = elementNode.GetAttribute("MoveTime");
                            if (!string.IsNullOrEmpty(cAttriValue))
                            {
                                int nValue = 0;
                                if (int.TryParse(cAttriValue, out nValue))
                                {
                                    m_nMoveTime = nValue;
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.Debug, "<color=orange>MoveTime parse error,value is " + cAttriValue + "</color>");
                                }
                            }
                        }
                        #endregion

                        #region RelatPos
                        // Wrong part counts are logged. A non-numeric part makes Int64.Parse throw
                        // FormatException, which skips the MoveSound step after it.
                        if (elementNode.HasAttribute("RelatPos"))
                        {
                            string cAttriValue = elementNode.GetAttribute("RelatPos");
                            string[] vecStrs = cAttriValue.Split(new char[] { ',' });
                            if (vecStrs.Length == 3)
                            {
                                m_vecRelatPos = new LSVector(Int64.Parse(vecStrs[0]), Int64.Parse(vecStrs[1]), Int64.Parse(vecStrs[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Debug, "RelatPos parse format error");
                            }
                        }
                        #endregion

                        #region MoveSound
                        // Unlike the other attributes, an empty value is accepted and stored. An
                        // absent attribute leaves m_strMoveSound unchanged.
                        if (elementNode.HasAttribute("MoveSound"))
                        {
                            m_strMoveSound = elementNode.GetAttribute("MoveSound");
                        }
                        #endregion
                    }

                    /// <summary>
                    /// Layout: start effect count (-1 for null) and effects, end effect count (-1
                    /// for null) and effects, Auto, MoveTime, RelatPos, then MoveSound. Deserialize
                    /// must read in this same order.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        #region 开始特效
                        if (this.m_oStartEffects != null)
                        {
                            int amount = m_oStartEffects.Count;
                            bw.Write(amount);
                            for (int i = 0; i < amount; ++i)
                            {
                                this.m_oStartEffects[i].Serialize(bw);
                            }
                        }
                        else
                        {
                            // -1 marks a null list so the reader can keep it distinct from an
                            // empty one.
                            bw.Write(-1);
                        }
                        #endregion

                        #region 结束特效
                        if (this.m_oEndEffects != null)
                        {
                            int amount = this.m_oEndEffects.Count;
                            bw.Write(amount);
                            for (int i = 0; i < amount; ++i)
                            {
                                this.m_oEndEffects[i].Serialize(bw);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                        #endregion

                        #region 自动追踪
                        // The scalars are always written, whether or not they were parsed.
                        bw.Write(this.m_bAuto);
                        #endregion

                        #region MoveTime
                        bw.Write(this.m_nMoveTime);
                        #endregion

                        #region RelatPos
                        DataUtil.Write(bw, this.m_vecRelatPos);
                        #endregion

                        #region m_strMoveSound
                        // Written with DataUtil and read back with DataUtil.ReadString.
                        DataUtil.Write(bw, this.m_strMoveSound);
                        #endregion
                    }

                    /// <summary>
                    /// Reads the layout written by Serialize, in the same order. The new effects
                    /// get no xmlDoc or elementNode here.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        #region 开始特效
                        int nStartEffectCount = br.ReadInt32();
                        // A count of -1 leaves m_oStartEffects as it was. Any other value,
                        // including 0, creates a new list with that many effects.
                        if (nStartEffectCount != -1)
                        {
                            m_oStartEffects = new List<ActEffect>();
                            ActEffect oEffect = null;
                            for (int i = 0; i < nStartEffectCount; ++i)
                            {
                                oEffect = new ActEffect();
                                oEffect.Deserialize(br);
                                m_oStartEffects.Add(oEffect);
                            }
                        }
                        #endregion

                        #region 结束特效
                        // The local is reused for the end effect count, with the same -1 rule.
                        nStartEffectCount = br.ReadInt32();
                        if (nStartEffectCount != -1)
                        {
                            m_oEndEffects = new List<ActEffect>();
                            ActEffect oEffect = null;
                            for (int i = 0; i < nStartEffectCount; ++i)
                            {
                                oEffect = new ActEffect();
                                oEffect.Deserialize(br);
                                m_oEndEffects.Add(oEffect);
                            }
                        }
                        #endregion


                        #region 自动追踪
                        this.m_bAuto = br.ReadBoolean();
                        #endregion


                        #region MoveTime
                        this.m_nMoveTime = br.ReadInt32();
                        #endregion

                        #region RelatPos
                        this.m_vecRelatPos = DataUtil.ReadLSVector(br);
                        #endregion


                        #region m_strMoveSound
                        this.m_strMoveSound = DataUtil.ReadString(br);
                        #endregion
                    }

                    /// <summary>
                    /// Same behaviour as FlashParamData.AddStartEffect. When bound, obj's old
                    /// element is detached, a new empty StartEffect element is created, and obj
                    /// goes before AfterObj in both the XML and the list; when unbound, obj is
                    /// appended.
                    /// </summary>
                    public void AddStartEffect(ActEffect obj, ActEffect AfterObj = null)
                    {
                        if (this.m_oStartEffects == null)
                        {
                            this.m_oStartEffects = new List<ActEffect>();
                        }
                        int nInsert = -1;
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                            XmlElement oStart = xmlDoc.CreateElement("StartEffect");

                            // The reverse search takes the last list slot holding AfterObj,
                            // compared by reference.
                            if (AfterObj != null && AfterObj.elementNode != null && this.m_oStartEffects.Count > 0)
                            {
                                for (int i = this.m_oStartEffects.Count - 1; i > -1; --i)
                                {
                                    if (this.m_oStartEffects[i] == AfterObj)
                                    {
                                        nInsert = i;
                                        break;
                                    }
                                }
                                // The XML node is placed before AfterObj's node, matching the list
                                // insert at AfterObj's index below.
                                elementNode.InsertBefore(oStart, AfterObj.elementNode);
                            }
                            else
                            {
                                elementNode.AppendChild(oStart);
                            }
                            obj.xmlDoc = xmlDoc;
                            obj.elementNode = oStart;
                        }
                        // -1 covers no binding, no AfterObj, or AfterObj not found; in each case
                        // obj is appended to the list.
                        if (nInsert == -1)
                        {
                            this.m_oStartEffects.Add(obj);
                        }
                        else
                        {
                            this.m_oStartEffects.Insert(nInsert, obj);
                        }
                    }
                    /// <summary>
                    /// Same as AddStartEffect for end effects and EndEffect elements, with obj
                    /// placed before AfterObj when one is given.
                    /// </summary>
                    public void AddEndEffect(ActEffect obj, ActEffect AfterObj = null)
                    {
                        if (this.m_oEndEffects == null)
                        {
                            this.m_oEndEffects = new List<ActEffect>();
                        }
                        int nInsert = -1;
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                            XmlElement oEnd = xmlDoc.CreateElement("EndEffect");
                            if (AfterObj != null && AfterObj.elementNode != null && this.m_oEndEffects.Count > 0)
                            {
                                for (int i = this.m_oEndEffects.Count - 1; i > -1; --i)
                                {
                                    if (this.m_oEndEffects[i] == AfterObj)
                                    {
                                        nInsert = i;
                                        break;
                                    }
                                }
                                // The list and the XML both place obj before AfterObj, so the
                                // index counting used by RemoveEndEffect stays aligned.
                                elementNode.InsertBefore(oEnd, AfterObj.elementNode);
                            }
                            else
                            {
                                elementNode.AppendChild(oEnd);
                            }
                            obj.xmlDoc = xmlDoc;
                            obj.elementNode = oEnd;
                        }
                        if (nInsert == -1)
                        {
                            this.m_oEndEffects.Add(obj);
                        }
                        else
                        {
                            this.m_oEndEffects.Insert(nInsert, obj);
                        }
                    }

                    /// <summary>
                    /// Removes the list entry at index and, when bound, the StartEffect child at
                    /// the same position among StartEffect children. An index that is too large, or
                    /// a null list, is logged; a negative index throws from RemoveAt.
                    /// </summary>
                    public void RemoveStartEffect(int index)
                    {
                        if (this.m_oStartEffects != null && index < this.m_oStartEffects.Count)
                        {
                            this.m_oStartEffects.RemoveAt(index);
                        }
                        else
                        {
                            LSLog.LogFormat(LSLogTag.Debug, "deleted failed index:{0} not availed", index);

                            return;
                        }

                        if (elementNode == null)
                        {
                            return;
                        }

                        // Counts only StartEffect children, so with children EndEffect,
                        // StartEffect, StartEffect, index 0 removes the second child.
                        int count = 0;
                        for (int i = 0; i < elementNode.ChildNodes.Count; ++i)
                        {
                            XmlElement childeNode = elementNode.ChildNodes[i] as XmlElement;
                            if (childeNode != null && childeNode.Name.Contains("StartEffect"))
                            {
                                if (count == index)
                                {
                                    elementNode.RemoveChild(childeNode);
                                    return;
                                }
                                count += 1;
                            }
                        }
                    }
                    /// <summary>
                    /// Mirrors RemoveStartEffect for end effects, counting EndEffect children to
                    /// find the element that matches the list index.
                    /// </summary>
                    public void RemoveEndEffect(int index)
                    {
                        if (this.m_oEndEffects != null && index < this.m_oEndEffects.Count)
                        {
                            this.m_oEndEffects.RemoveAt(index);
                        }
                        else
                        {
                            LSLog.LogFormat(LSLogTag.Debug, "deleted failed index:{0} not availed", index);
                            return;
                        }

                        if (elementNode == null)
                        {
                            return;
                        }

                        // This relies on m_oEndEffects and the EndEffect children being in the
                        // same order.
                        int count = 0;
                        for (int i = 0; i < elementNode.ChildNodes.Count; ++i)
                        {
                            XmlElement childeNode = elementNode.ChildNodes[i] as XmlElement;
                            if (childeNode != null && childeNode.Name.Contains("EndEffect"))
                            {
                                if (count == index)
                                {
                                    elementNode.RemoveChild(childeNode);
                                    return;
                                }
                                count += 1;
                            }
                        }
                    }
                }
                #endregion

                #region acting ghosting
                //残影
                [Serializable]
                public partial class ActingGhostingParam
                {
                    /// <summary>
                    /// Ghosting settings as plain fields with defaults: not shown, type 0, life
                    /// time 0, distance 1 and interval 0.01. No parsing or serialization is
                    /// declared for them here.
                    /// </summary>
                    public bool m_bIsShow = false;
                    public int m_nGhostType = 0;
                    public float m_fLifeTime = 0f;
                    public float m_fDistance = 1f;
                    public float m_fInterTime = 0.01f;
                    /// <summary>
                    /// The LVector3 fields have no initializer and so start at their type's default
                    /// value.
                    /// </summary>
                    public LVector3 m_vecMotionScale;
                    public LVector3 m_vecMotionPos;
                    public LVector3 m_vecMotionRotation;
                    public LVector3 m_vecMotionColor;
                    /// <summary>
                    /// These float settings all start at 0.
                    /// </summary>
                    public float m_fMotionTurbuleSpeed = 0;
                    public float m_fMotionNoiseWavaSpeed = 0;
                    public float m_fMotionStrength = 0;
                    public float m_fMotionResolutionX = 0;
                    public float m_fMotionResolutionY = 0;


                    /// <summary>
                    /// XML binding in the same form as the other parameter classes; nothing shown
                    /// here reads or writes through it.
                    /// </summary>
                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }
                }

                #endregion
            }
        }

    }
}
