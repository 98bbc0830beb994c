/*
 * Loads a set of action templates from an XML file whose root is ActTemplate, keeps them in a
 * dictionary keyed by action ID, and writes or reads that dictionary in a binary form.
 * LoadFromFile parses the file into one shared XmlDocument and gives each child element to a new
 * StructActTemplate. That template reads its own attributes and then passes its FrameData,
 * WaitMissileHit, HitData and AttackPhysEffect children to their own parse methods. Each template
 * keeps references to the document and to its element, so the Add and Remove methods can edit the
 * in-memory objects and the XML tree together. Serialize and Deserialize walk the same fields in
 * the same fixed order, using -1 for an absent list and a bool flag for an absent object, so the
 * two must be changed in step.
 */
using System;
    using System.IO;
    using System.Xml;
    using System.Collections.Generic;

namespace GameData
{
    public partial class XplActTemplate
    {
        private string filePath;
        /// <summary>
        /// Document from the last LoadFromFile; every template parsed from it holds a reference to
        /// this same instance and creates its new child elements through it.
        /// </summary>
        private XmlDocument m_XmlDoc;
        /// <summary>
        /// Reads the whole file into one string so it can be passed to XmlDocument.LoadXml;
        /// LoadFromFile calls it inside its try block, so an error opening or reading the file ends
        /// up in that method's catch.
        /// </summary>
        private string ReadXml(string path)
        {

            StreamReader stream = new StreamReader(path); //从路径中读取转成流
            string json = stream.ReadToEnd(); //转成string
            stream.Close();
            return json;
        }

        public void SetPath(string path)
        {
            this.filePath = path;
        }
        /// <summary>
        /// Empties the template dictionary only; the stored document and path are left as they are.
        /// </summary>
        public void Clear()
        {
            m_hXplActTemplate.Clear();
        }

        /// <summary>
        /// Returns false without touching the dictionary when the file does not exist, and false
        /// after logging when reading or parsing throws, in which case the dictionary may already
        /// be cleared or partly filled. Returns true once parsing finishes, even when the document
        /// has no ActTemplate root and nothing was added.
        /// </summary>
        public bool LoadFromFile(string file)
        {
            filePath = file;
            if (File.Exists(file))
            {
                // Clearing before parsing means a successful load replaces, rather than merges
                // with, whatever was loaded or deserialized before.
                Clear();
                try
                {
                    m_XmlDoc = new XmlDocument();
                    m_XmlDoc.LoadXml(ReadXml(file));
                    // The XPath is evaluated from the document node, so it matches only when the
                    // document element itself is named ActTemplate.
                    XmlNode nodeRoot = m_XmlDoc.SelectSingleNode("ActTemplate");
                    if (nodeRoot != null)
                    {
                        XmlNodeList xmlNodeList = nodeRoot.ChildNodes;
                        for (int cnt = 0; cnt < xmlNodeList.Count; cnt++)
                        {
                            // Non-element children such as comments and whitespace text fail the
                            // cast and are skipped.
                            XmlElement element = xmlNodeList[cnt] as XmlElement;
                            if (element != null)
                            {
                                string strID = element.GetAttribute("ActID");
                                // An element without an ActID attribute, or with an empty one, is
                                // keyed by its tag name instead; e.g. <Attack01/> with no ActID is
                                // stored under "Attack01".
                                if (string.IsNullOrEmpty(strID))
                                {
                                    strID = element.Name;
                                }

                                StructActTemplate xplAction = new StructActTemplate();
                                xplAction.xmlDoc = m_XmlDoc;
                                xplAction.elementNode = element;
                                // The document and element must be set before parsing, since
                                // ParseActTemplateChild reads attributes from elementNode and
                                // hands xmlDoc on to the child objects it builds.
                                xplAction.ParseActTemplateChild();
                                // A repeated ID does not throw here: the later element overwrites
                                // the earlier one, so the last occurrence in the file wins.
                                if (!m_hXplActTemplate.ContainsKey(strID))
                                {
                                    m_hXplActTemplate.Add(strID, xplAction);
                                }
                                else
                                {
                                    m_hXplActTemplate[strID] = xplAction;
                                }
                            }
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // Any exception from reading or parsing, including one thrown by a template's
                    // or child's parse method, ends the load here with false.
                    LSLog.LogError(string.Format("XML:{0}LoadFromFile Error,message:{1}!", file, ex.Message));
                }
            }
            return false;
        }
        /// <summary>
        /// Public map from action ID to parsed template; filled by LoadFromFile or Deserialize and
        /// read by Serialize.
        /// </summary>
        public Dictionary<string, StructActTemplate> m_hXplActTemplate = new Dictionary<string, StructActTemplate>();

        /// <summary>
        /// 序列化到文件
        /// </summary>
        /// <param name="bw"></param>
        public void Serialize(BinaryWriter bw)
        {
            // Layout is an Int32 count followed, per entry, by the key written with
            // BinaryWriter.Write(string) and then the template's own fields; a null template
            // writes its key with nothing after it.
            int nCount = m_hXplActTemplate.Count;
            bw.Write(nCount);
            foreach (var item in m_hXplActTemplate)
            {
                bw.Write(item.Key);
                if (item.Value != null)
                    item.Value.Serialize(bw);
            }
        }
        /// <summary>
        ///  从文件中反序列化
        /// </summary>
        /// <param name="br"></param>
        public void Deserialize(BinaryReader br)
        {
            // A count of -1 is treated as an empty section and leaves the dictionary untouched.
            int nCount = br.ReadInt32();
            if (nCount == -1)
            {
                return;
            }
            // Entries are added to whatever the dictionary already holds, with no Clear first;
            // Dictionary.Add throws ArgumentException if a key read here is already present.
            for (int cnt = 0; cnt < nCount; cnt++)
            {
                string strID = DataUtil.ReadString(br);
                // Templates built here have no xmlDoc or elementNode, so later Add and Remove
                // calls on them change only the lists and fields, not any XML.
                StructActTemplate xplAction = new StructActTemplate();
                xplAction.Deserialize(br);
                m_hXplActTemplate.Add(strID, xplAction);
            }
        }

        [Serializable]
        public partial class StructActTemplate
        {
            /// <summary>
            /// Document used to create new child elements in the Add methods; it is null for
            /// templates made by Deserialize.
            /// </summary>
            public XmlDocument xmlDoc
            {
                get;
                set;
            }

            /// <summary>
            /// Element this template was parsed from and that the Add and Remove methods edit;
            /// their XML branches run only when it is non-null.
            /// </summary>
            public XmlElement elementNode
            {
                get;
                set;
            }

            /// <summary>
            /// Filled from attributes of the same name by ParseActTemplateChild or from the binary
            /// stream by Deserialize; any attribute missing from the XML leaves its field at its
            /// default (null, 0 or false).
            /// </summary>
            public string m_strActID;
            public int m_nActUseType;
            public string m_strActDesc;
            public string m_strActState;
            public int m_nAutoNext;
            public bool m_bLoop;
            public int m_nLoopTime;
            public int m_nHitNext;
            public int m_nHitNextCut;
            public int m_nPressNext;
            public int m_nActingFrameLength;
            public int m_nActingClass;
            public int m_nMaxActRangeFrameIndex;

            /// <summary>
            /// Reads each attribute only when present, then builds the child objects; elementNode
            /// must be set first or the first HasAttribute call throws NullReferenceException.
            /// </summary>
            public void ParseActTemplateChild()
            {
                if (elementNode.HasAttribute("ActID"))
                {
                    m_strActID = elementNode.GetAttribute("ActID");
                }
                // Numeric attributes all follow one pattern: an absent or empty value leaves the
                // field unchanged, and a value int.TryParse rejects (e.g. "12.5" or "abc") is
                // logged under ConfigureError and also leaves the field unchanged, so parsing goes
                // on with the next attribute.
                if (elementNode.HasAttribute("ActUseType"))
                {
                    string strValue = elementNode.GetAttribute("ActUseType");
                    int nValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (int.TryParse(strValue, out nValue))
                        {
                            m_nActUseType = nValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>ActUseType parse error,value is " + strValue + "</color>");
                        }
                    }
                }
                if (elementNode.HasAttribute("ActDesc"))
                {
                    m_strActDesc = elementNode.GetAttribute("ActDesc");
                }
                if (elementNode.HasAttribute("ActState"))
                {
                    m_strActState = elementNode.GetAttribute("ActState");
                }
                if (elementNode.HasAttribute("AutoNext"))
                {
                    string strValue = elementNode.GetAttribute("AutoNext");
                    int nValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (int.TryParse(strValue, out nValue))
                        {
                            m_nAutoNext = nValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>AutoNext parse error,value is " + strValue + "</color>");
                        }
                    }
                }
                // bool.TryParse accepts only True or False in any letter case, ignoring
                // surrounding whitespace; a value such as "1" or "yes" is logged and m_bLoop keeps
                // its previous value.
                if (elementNode.HasAttribute("Loop"))
                {
                    string strValue = elementNode.GetAttribute("Loop");
                    bool bValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (bool.TryParse(strValue, out bValue))
                        {
                            m_bLoop = bValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>Loop parse error,value is " + strValue + "</color>");
                        }
                    }
                }
                if (elementNode.HasAttribute("LoopTime"))
                {
                    string strValue = elementNode.GetAttribute("LoopTime");
                    int nValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (int.TryParse(strValue, out nValue))
                        {
                            m_nLoopTime = nValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>LoopTime parse error,value is " + strValue + "</color>");
                        }
                    }
                }
                if (elementNode.HasAttribute("HitNext"))
                {
                    string strValue = elementNode.GetAttribute("HitNext");
                    int nValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (int.TryParse(strValue, out nValue))
                        {
                            m_nHitNext = nValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>HitNext parse error,value is " + strValue + "</color>");
                        }
                    }
                }
                if (elementNode.HasAttribute("HitNextCut"))
                {
                    string strValue = elementNode.GetAttribute("HitNextCut");
                    int nValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (int.TryParse(strValue, out nValue))
                        {
                            m_nHitNextCut = nValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>HitNextCut parse error,value is " + strValue + "</color>");
                        }
                    }
                }
                if (elementNode.HasAttribute("PressNext"))
                {
                    string strValue = elementNode.GetAttribute("PressNext");
                    int nValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (int.TryParse(strValue, out nValue))
                        {
                            m_nPressNext = nValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>PressNext parse error,value is " + strValue + "</color>");
                        }
                    }
                }
                if (elementNode.HasAttribute("ActingFrameLength"))
                {
                    string strValue = elementNode.GetAttribute("ActingFrameLength");
                    int nValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (int.TryParse(strValue, out nValue))
                        {
                            m_nActingFrameLength = nValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>ActingFrameLength parse error,value is " + strValue + "</color>");
                        }
                    }
                }
                if (elementNode.HasAttribute("ActingClass"))
                {
                    string strValue = elementNode.GetAttribute("ActingClass");
                    int nValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (int.TryParse(strValue, out nValue))
                        {
                            m_nActingClass = nValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>ActingClass parse error,value is " + strValue + "</color>");
                        }
                    }
                }
                if (elementNode.HasAttribute("MaxActRangeFrameIndex"))
                {
                    string strValue = elementNode.GetAttribute("MaxActRangeFrameIndex");
                    int nValue;
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        if (int.TryParse(strValue, out nValue))
                        {
                            m_nMaxActRangeFrameIndex = nValue;
                        }
                        else
                        {
                            LSLog.Log(LSLogTag.ConfigureError, "<color=orange>MaxActRangeFrameIndex parse error,value is " + strValue + "</color>");
                        }
                    }
                }

                // The list is recreated on every parse, so calling this again replaces earlier
                // FrameData objects instead of adding to them.
                m_oFrameDatas = new List<FrameData>();
                for (int cnt = 0; cnt < elementNode.ChildNodes.Count; cnt++)
                {
                    XmlElement element = elementNode.ChildNodes[cnt] as XmlElement;
                    if (element == null)
                    {
                        continue;
                    }
                    // Contains matches any tag with FrameData in its name, so <FrameData> and, for
                    // instance, <FrameData2> both become entries, kept in document order.
                    if (element.Name.Contains("FrameData"))
                    {
                        FrameData framedata = new FrameData();
                        framedata.xmlDoc = xmlDoc;
                        framedata.elementNode = element;
                        framedata.ParseFrameData();
                        m_oFrameDatas.Add(framedata);
                    }
                }
                // Only the first direct child named WaitMissileHit is used; when there is none,
                // m_oWaitMissileHit keeps whatever value it had.
                XmlElement element_WaitMissileHit = elementNode.SelectSingleNode("WaitMissileHit") as XmlElement;
                if (element_WaitMissileHit != null)
                {
                    m_oWaitMissileHit = new WaitMissileHit();
                    m_oWaitMissileHit.xmlDoc = xmlDoc;
                    m_oWaitMissileHit.elementNode = element_WaitMissileHit;
                    m_oWaitMissileHit.ParseWaitMissileHit();
                }

                // As with WaitMissileHit, only the first HitData child is parsed and an absent one
                // leaves m_oHitData as it was.
                XmlElement element_HitData = elementNode.SelectSingleNode("HitData") as XmlElement;

                if (element_HitData != null)
                {
                    m_oHitData = new XplCommon.BeHitData();
                    m_oHitData.xmlDoc = xmlDoc;
                    m_oHitData.elementNode = element_HitData;
                    m_oHitData.ParseBeHitData();
                }

                // Second pass over the same children; the same substring rule applies, so any tag
                // containing AttackPhysEffect in its name is parsed as one.
                m_oAttackPhysEffects = new List<XplCommon.AttackPhysEffect>();
                for (int cnt = 0; cnt < elementNode.ChildNodes.Count; cnt++)
                {
                    XmlElement element = elementNode.ChildNodes[cnt] as XmlElement;
                    if (element == null)
                    {
                        continue;
                    }
                    if (element.Name.Contains("AttackPhysEffect"))
                    {
                        XplCommon.AttackPhysEffect attackPhysEffect = new XplCommon.AttackPhysEffect();
                        attackPhysEffect.xmlDoc = xmlDoc;
                        attackPhysEffect.elementNode = element;
                        attackPhysEffect.ParseAttackPhysEffect();
                        m_oAttackPhysEffects.Add(attackPhysEffect);
                    }
                }
            }
            /// <summary>
            /// 序列化到文件
            /// </summary>
            /// <param name="bw"></param>
            public void Serialize(BinaryWriter bw)
            {
                // Field order here is the binary format; Deserialize reads in exactly this
                // sequence, so adding or moving a field needs the same change on both sides.
                DataUtil.Write(bw, m_strActID);
                bw.Write(m_nActUseType);
                DataUtil.Write(bw, m_strActDesc);
                DataUtil.Write(bw, m_strActState);
                bw.Write(m_nAutoNext);
                bw.Write(m_bLoop);
                bw.Write(m_nLoopTime);
                bw.Write(m_nHitNext);
                bw.Write(m_nHitNextCut);
                bw.Write(m_nPressNext);

                bw.Write(m_nActingFrameLength);
                bw.Write(m_nActingClass);
                bw.Write(m_nMaxActRangeFrameIndex);

                // A null list writes -1 while an empty one writes 0; Deserialize uses this to tell
                // them apart and leaves the list null for -1.
                if (m_oFrameDatas != null)
                {
                    int nCount = m_oFrameDatas.Count;
                    bw.Write(nCount);
                    for (int cnt = 0; cnt < nCount; cnt++)
                    {
                        m_oFrameDatas[cnt].Serialize(bw);
                    }
                }
                else
                {
                    bw.Write(-1);
                }

                // Optional objects are preceded by a bool flag: true followed by the object's own
                // data, or just false.
                if (m_oWaitMissileHit != null)
                {
                    bw.Write(true);
                    m_oWaitMissileHit.Serialize(bw);
                }
                else
                {
                    bw.Write(false);
                }

                if (m_oHitData != null)
                {
                    bw.Write(true);
                    m_oHitData.Serialize(bw);
                }
                else
                {
                    bw.Write(false);
                }

                if (m_oAttackPhysEffects != null)
                {
                    int nCount = m_oAttackPhysEffects.Count;
                    bw.Write(nCount);
                    for (int cnt = 0; cnt < nCount; cnt++)
                    {
                        m_oAttackPhysEffects[cnt].Serialize(bw);
                    }
                }
                else
                {
                    bw.Write(-1);
                }
            }
            /// <summary>
            ///  从文件中反序列化
            /// </summary>
            /// <param name="br"></param>
            public void Deserialize(BinaryReader br)
            {
                // Strings go through DataUtil.ReadString to match the DataUtil.Write calls in
                // Serialize; the primitive reads must stay in the same order and width as the
                // writes.
                m_strActID = DataUtil.ReadString(br);
                m_nActUseType = br.ReadInt32();
                m_strActDesc = DataUtil.ReadString(br);
                m_strActState = DataUtil.ReadString(br);
                m_nAutoNext = br.ReadInt32();
                m_bLoop = br.ReadBoolean();
                m_nLoopTime = br.ReadInt32();
                m_nHitNext = br.ReadInt32();
                m_nHitNextCut = br.ReadInt32();
                m_nPressNext = br.ReadInt32(); ;

                m_nActingFrameLength = br.ReadInt32();
                m_nActingClass = br.ReadInt32();
                m_nMaxActRangeFrameIndex = br.ReadInt32();

                // -1 leaves m_oFrameDatas as it was (null on a new object); any other count,
                // including 0, creates a fresh list of that many entries.
                int nCount = br.ReadInt32();
                if (nCount != -1)
                {
                    m_oFrameDatas = new List<FrameData>();
                    for (int cnt = 0; cnt < nCount; cnt++)
                    {
                        FrameData obj = new FrameData();
                        obj.Deserialize(br);
                        m_oFrameDatas.Add(obj);
                    }
                }

                // The flag written by Serialize decides whether an object follows; when false the
                // field is not touched.
                if (br.ReadBoolean() == true)
                {
                    m_oWaitMissileHit = new WaitMissileHit();
                    m_oWaitMissileHit.Deserialize(br);
                }

                if (br.ReadBoolean() == true)
                {
                    this.m_oHitData = new XplCommon.BeHitData();
                    this.m_oHitData.Deserialize(br);
                }

                // Same -1 convention as the frame list, here for the attack effect list that ends
                // this template's data.
                nCount = br.ReadInt32();
                if (nCount != -1)
                {
                    m_oAttackPhysEffects = new List<XplCommon.AttackPhysEffect>();
                    for (int cnt = 0; cnt < nCount; cnt++)
                    {
                        XplCommon.AttackPhysEffect obj = new XplCommon.AttackPhysEffect();
                        obj.Deserialize(br);
                        m_oAttackPhysEffects.Add(obj);
                    }
                }
            }
            [Serializable]
            public partial class FrameData
            {
                /// <summary>
                /// Set by ParseActTemplateChild and AddFrameData to the owning template's document.
                /// </summary>
                public XmlDocument xmlDoc
                {
                    get;
                    set;
                }

                /// <summary>
                /// Element for this frame; AddFrameData points it at a newly created, empty
                /// FrameData element under the template.
                /// </summary>
                public XmlElement elementNode
                {
                    get;
                    set;
                }

                public int m_nFrameIndex;
                public LSVector m_vecOffset;

                public List<ActingAttackBox> m_oActingAttackBoxs;

                public CatchTargetTransform m_oCatchTargetTransform;

                public AnimationData m_oAnimationData;

                public ActFrequency m_oActFrequency;

                public ActSkillClass m_oActSkillClass;

                public List<XplCommon.ActEffect> m_oActEffects;

                public List<XplCommon.ActSound> m_oActSounds;

                public XplCommon.TwinkleData m_oTwinkleData;

                public XplCommon.TwinkleData m_oTwinkleDataAlpha;

                public CommonVoice m_oCommonVoice;

                public List<SplashScreenData> m_oSplashScreenDatas;

                public XplCommon.ActingDarkScreen m_oActingDarkScreen;

                public List<XplCommon.ActingCameraControl> m_oActingCameraControls;

                public FlashParamData m_oFlashParamData;

                public FastMoveParamData m_oFastMoveParamData;

                public XplCommon.ScaleChange m_oActingScaleChange;

                public XplCommon.ActCameraShake m_oActCameraShake;

                public ActingGhostingParam m_oActingGhostingParam;

                public ColorShift m_oColorShift;

                public GhostImage m_oGhostImage;

                public ScreenBlackWhiteFlash m_oScreenBlackWhiteFlash;

                public ActingSlowdown m_oActingSlowdown;

                public ActingKeepSlowdown m_oActingKeepSlowdown;

                public ActingOutScreenEff m_oActingOutScreenEff;

                public DischargeMissile m_oDischargeMissile;

                public WarningEffect m_oWarningEffect;

                public List<ChangeSkin> m_oChangeSkins;
                /// <summary>
                /// 动作暂停
                /// </summary>
                public SteadyData m_oSteadyData;
                /// <summary>
                /// 取消暂停
                /// </summary>
                public EndSteadyData m_oEndSteadyData;

                public Event m_oEvent;
            }


            /// <summary>
            /// One entry per FrameData-named child element, in document order; AddFrameData and
            /// RemoveFrameData rely on this order matching those elements.
            /// </summary>
            public List<FrameData> m_oFrameDatas;

            public WaitMissileHit m_oWaitMissileHit;

            public XplCommon.BeHitData m_oHitData;

            public List<XplCommon.AttackPhysEffect> m_oAttackPhysEffects;

            /// <summary>
            /// Adds obj to the list and, when this template is bound to XML, detaches obj's old
            /// element from its parent and gives obj a new empty FrameData element under this
            /// template; obj's field values are not written into that element here.
            /// </summary>
            public void AddFrameData(FrameData obj, FrameData AfterObj = null)
            {
                if (m_oFrameDatas == null)
                {
                    m_oFrameDatas = new List<FrameData>();
                }
                int index = -1;

                if (xmlDoc != null && elementNode != null)
                {
                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                    {
                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                    }
                    XmlElement elem = xmlDoc.CreateElement("FrameData");

                    // With AfterObj given, the new element goes just before AfterObj's element and
                    // obj takes AfterObj's list index, so obj ends up ahead of AfterObj in both.
                    // The search runs from the end; e.g. with list [A, B, C] and AfterObj B, index
                    // is 1 and the list becomes [A, obj, B, C].
                    if (AfterObj != null && AfterObj.elementNode != null && m_oFrameDatas.Count > 0)
                    {
                        for (int cnt = m_oFrameDatas.Count - 1; cnt > -1; cnt--)
                        {
                            if (m_oFrameDatas[cnt] == AfterObj)
                            {
                                index = cnt;
                                break;
                            }
                        }
                        // XmlNode.InsertBefore requires AfterObj's element to be a direct child of
                        // elementNode; otherwise it throws ArgumentException.
                        elementNode.InsertBefore(elem, AfterObj.elementNode);
                    }
                    else
                    {
                        elementNode.AppendChild(elem);
                    }
                    obj.xmlDoc = xmlDoc;
                    obj.elementNode = elem;
                }

                // Index stays -1 when no XML is bound, when AfterObj is null, or when AfterObj is
                // not in the list; obj is then appended at the end.
                if (index == -1)
                {
                    m_oFrameDatas.Add(obj);
                }
                else
                {
                    m_oFrameDatas.Insert(index, obj);
                }
            }

            /// <summary>
            /// When bound to XML, obj is taken only if no WaitMissileHit element exists yet; if one
            /// exists the call does nothing and the current m_oWaitMissileHit stays. Without XML
            /// the field is simply replaced.
            /// </summary>
            public void AddWaitMissileHit(WaitMissileHit obj)
            {
                if (xmlDoc != null && elementNode != null)
                {
                    XmlElement element_WaitMissileHit = elementNode.SelectSingleNode("WaitMissileHit") as XmlElement;
                    if (element_WaitMissileHit == null)
                    {
                        m_oWaitMissileHit = obj;

                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                            {
                                obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                            }
                            // A new empty element replaces obj's old one and obj is repointed to
                            // it; obj's values are not copied into the XML here.
                            element_WaitMissileHit = xmlDoc.CreateElement("WaitMissileHit");
                            elementNode.AppendChild(element_WaitMissileHit);
                            m_oWaitMissileHit.xmlDoc = xmlDoc;
                            m_oWaitMissileHit.elementNode = element_WaitMissileHit;
                        }
                    }
                }
                else
                {
                    m_oWaitMissileHit = obj;
                }
            }

            /// <summary>
            /// Same rules as AddWaitMissileHit, applied to the HitData element and m_oHitData.
            /// </summary>
            public void AddHitData(XplCommon.BeHitData obj)
            {
                if (xmlDoc != null && elementNode != null)
                {
                    XmlElement element_HitData = elementNode.SelectSingleNode("HitData") as XmlElement;
                    if (element_HitData == null)
                    {
                        this.m_oHitData = obj;

                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                            {
                                obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                            }
                            element_HitData = xmlDoc.CreateElement("HitData");
                            elementNode.AppendChild(element_HitData);
                            m_oHitData.xmlDoc = xmlDoc;
                            m_oHitData.elementNode = element_HitData;
                        }
                    }
                }
                else
                {
                    this.m_oHitData = obj;
                }
            }

            /// <summary>
            /// Works like AddFrameData for AttackPhysEffect entries: detach the old element, create
            /// an empty AttackPhysEffect element, and place obj before AfterObj in both the XML and
            /// the list, or at the end.
            /// </summary>
            public void AddAttackPhysEffect(XplCommon.AttackPhysEffect obj, XplCommon.AttackPhysEffect AfterObj = null)
            {
                if (this.m_oAttackPhysEffects == null)
                {
                    this.m_oAttackPhysEffects = new List<XplCommon.AttackPhysEffect>();
                }
                int index = -1;

                if (xmlDoc != null && elementNode != null)
                {
                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                    {
                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                    }
                    XmlElement elem = xmlDoc.CreateElement("AttackPhysEffect");

                    if (AfterObj != null && AfterObj.elementNode != null && this.m_oAttackPhysEffects.Count > 0)
                    {
                        for (int cnt = this.m_oAttackPhysEffects.Count - 1; cnt > -1; cnt--)
                        {
                            if (this.m_oAttackPhysEffects[cnt] == AfterObj)
                            {
                                index = cnt;
                                break;
                            }
                        }
                        elementNode.InsertBefore(elem, AfterObj.elementNode);
                    }
                    else
                    {
                        elementNode.AppendChild(elem);
                    }
                    obj.xmlDoc = xmlDoc;
                    obj.elementNode = elem;
                }

                if (index == -1)
                {
                    this.m_oAttackPhysEffects.Add(obj);
                }
                else
                {
                    this.m_oAttackPhysEffects.Insert(index, obj);
                }
            }

            /// <summary>
            /// Removes the list entry first and then the XML element at the same position among
            /// FrameData-named children, relying on both having the same order. An index at or past
            /// Count is logged and nothing changes; a negative index passes the check and RemoveAt
            /// throws ArgumentOutOfRangeException.
            /// </summary>
            public void RemoveFrameData(int index)
            {
                if (m_oFrameDatas != null && index < m_oFrameDatas.Count)
                {
                    m_oFrameDatas.RemoveAt(index);
                }
                else
                {
                    LSLog.LogFormat(LSLogTag.ConfigureError, "deleted failed index:{0} not availed", index);
                    return;
                }
                if (elementNode == null)
                {
                    return;
                }
                // realIndex counts only matching elements; e.g. with children FrameData, HitData,
                // FrameData and index 1, the HitData child is skipped and the second FrameData is
                // removed.
                int realIndex = 0;
                for (int cnt = 0; cnt < elementNode.ChildNodes.Count; cnt++)
                {
                    XmlElement element = elementNode.ChildNodes[cnt] as XmlElement;
                    if (element != null && element.Name.Contains("FrameData"))
                    {
                        if (realIndex == index)
                        {
                            elementNode.RemoveChild(element);
                            return;
                        }
                        realIndex++;

                    }
                }
            }

            /// <summary>
            /// With XML bound, the field is cleared only when a WaitMissileHit element is found and
            /// removed; if that element is absent the field keeps its value. Without XML the field
            /// is just cleared.
            /// </summary>
            public void RemoveWaitMissileHit()
            {
                if (elementNode != null)
                {
                    XmlElement element_WaitMissileHit = elementNode.SelectSingleNode("WaitMissileHit") as XmlElement;
                    if (element_WaitMissileHit != null)
                    {
                        elementNode.RemoveChild(element_WaitMissileHit);
                        m_oWaitMissileHit = null;
                    }
                }
                else
                {
                    m_oWaitMissileHit = null;
                }
            }

            /// <summary>
            /// Same rules as RemoveWaitMissileHit, for the HitData element and m_oHitData.
            /// </summary>
            public void RemoveHitData()
            {
                if (elementNode != null)
                {
                    XmlElement element_HitData = elementNode.SelectSingleNode("HitData") as XmlElement;
                    if (element_HitData != null)
                    {
                        elementNode.RemoveChild(element_HitData);
                        m_oHitData = null;
                    }
                }
                else
                {
                    m_oHitData = null;
                }
            }

            /// <summary>
            /// Works like RemoveFrameData: removes the list entry by index, then the
            /// AttackPhysEffect-named child at the same position among such elements; an index at
            /// or past Count is logged and ignored.
            /// </summary>
            public void RemoveAttackPhysEffect(int index)
            {
                if (this.m_oAttackPhysEffects != null && index < this.m_oAttackPhysEffects.Count)
                {
                    this.m_oAttackPhysEffects.RemoveAt(index);
                }
                else
                {
                    LSLog.LogFormat(LSLogTag.ConfigureError, "deleted failed index:{0} not availed", index);
                    return;
                }
                if (elementNode == null)
                {
                    return;
                }
                int realIndex = 0;
                for (int cnt = 0; cnt < elementNode.ChildNodes.Count; cnt++)
                {
                    XmlElement element = elementNode.ChildNodes[cnt] as XmlElement;
                    if (element != null && element.Name.Contains("AttackPhysEffect"))
                    {
                        if (realIndex == index)
                        {
                            elementNode.RemoveChild(element);
                            return;
                        }
                        realIndex++;

                    }
                }
            }
        }
    }
}
