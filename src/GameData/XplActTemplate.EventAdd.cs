/*
 * Restores an Event's optional sections from a binary stream and attaches new sections to the
 * Event while keeping its XML tree in step. Deserialize walks a fixed list of 39 sections. For
 * each one it reads a one-byte presence flag and, when the flag is set, builds the section object
 * and passes it the same BinaryReader, so the section consumes its own payload before the next
 * flag is read. Each Add method stores a section object in its m_o field. When the Event is bound
 * to a document through xmlDoc and elementNode, the Add method also detaches the object's old
 * element, appends a fresh child element named after the section and rebinds the object to that
 * child. Both paths write the same m_o fields, but Deserialize never looks at the XML state.
 */
using System.IO;
using System.Xml;
using static GameData.XplCommon;


namespace GameData
{
    public partial class XplActTemplate
    {
        public partial class StructActTemplate
        {
            //结构帧数据
            public partial class FrameData
            {
                //event数据
                public partial class Event
                {
                    /// <summary>
                    /// Reads the sections in one fixed order that must match the writer byte for
                    /// byte. Each BinaryReader.ReadBoolean consumes one byte, where zero means
                    /// false and any other value means true, and a true flag is followed directly
                    /// by that section's payload. A frame with no sections is therefore 39 zero
                    /// bytes. A false flag leaves the matching field as it was, so calling this on
                    /// an Event that already holds sections keeps them. If the stream ends early,
                    /// ReadBoolean or a section reader throws EndOfStreamException, and the
                    /// sections read before that point stay in place.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        // Flag 1 of 39. Example: the bytes 00 01 skip AttackBeginData and then
                        // create AttackEnd, whose Deserialize reads its own bytes. The byte after
                        // those is the ForbidEscape flag.
                        if (br.ReadBoolean())
                        {
                            // A new object is created for every true flag, and this method gives
                            // it no xmlDoc or elementNode, so a section read from binary is not
                            // tied to any XML element here.
                            m_oAttackBeginData = new AttackBeginData();
                            // The section reads from br at its current position. Its size must
                            // equal what the writer emitted for it, or every later flag is read
                            // from the wrong byte.
                            m_oAttackBeginData.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oAttackEnd = new AttackEnd();
                            m_oAttackEnd.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oForbidEscape = new ForbidEscape();
                            m_oForbidEscape.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oChangeSkillBySortData = new ChangeSkillBySortData();
                            m_oChangeSkillBySortData.Deserialize(br);
                        }
                        // Flag 5. Because positions are fixed, inserting a new section anywhere
                        // except after MoveToFrame shifts every later flag, and data laid out in
                        // the old order would then be read wrongly.
                        if (br.ReadBoolean())
                        {
                            m_oReviveSkill = new ReviveSkill();
                            m_oReviveSkill.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oActingBuff = new ActingBuff();
                            m_oActingBuff.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oActingAura = new ActingAura();
                            m_oActingAura.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oGodData = new GodData();
                            m_oGodData.Deserialize(br);
                        }
                        // Flag 9. Every flag is read whether or not earlier flags were true, so an
                        // Event can hold any combination of sections.
                        if (br.ReadBoolean())
                        {
                            m_oAddCopyTime = new AddCopyTime();
                            m_oAddCopyTime.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oSkillWordsData = new SkillWordsData();
                            m_oSkillWordsData.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oSkillWarningWords = new SkillWarningWords();
                            m_oSkillWarningWords.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oInvisibleData = new InvisibleData();
                            m_oInvisibleData.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oDirControlInput = new DirControlInput();
                            m_oDirControlInput.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oChangeFaceDir = new ChangeFaceDir();
                            m_oChangeFaceDir.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oActingSummon = new ActingSummon();
                            m_oActingSummon.Deserialize(br);
                        }
                        // Flags 16 to 18 sit next to each other, but each is read on its own.
                        // WaitNextAct, WaitNextActEnd and WaitNextActCutActing can all be present,
                        // or any subset of them.
                        if (br.ReadBoolean())
                        {
                            m_oWaitNextAct = new WaitNextAct();
                            m_oWaitNextAct.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oWaitNextActEnd = new WaitNextActEnd();
                            m_oWaitNextActEnd.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oWaitNextActCutActing = new WaitNextActCutActing();
                            m_oWaitNextActCutActing.Deserialize(br);
                        }
                        // Flags 19 to 22 are read in this order: CatchBegin,
                        // CatchTargetTriggerActing, CatchRelease, CanCatchOver.
                        if (br.ReadBoolean())
                        {
                            m_oCatchBegin = new CatchBegin();
                            m_oCatchBegin.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oCatchTargetTriggerActing = new CatchTargetTriggerActing();
                            m_oCatchTargetTriggerActing.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oCatchRelease = new CatchRelease();
                            m_oCatchRelease.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oCanCatchOver = new CanCatchOver();
                            m_oCanCatchOver.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oActingDamageTargetOnly = new ActingDamageTargetOnly();
                            m_oActingDamageTargetOnly.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oAckFree = new AckFree();
                            m_oAckFree.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oRunFree = new RunFree();
                            m_oRunFree.Deserialize(br);
                        }
                        // Flag 26, the second after AckFree.
                        if (br.ReadBoolean())
                        {
                            m_oActingShock = new ActingShock();
                            m_oActingShock.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oUniteSkillData = new UniteSkillData();
                            m_oUniteSkillData.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oActingKillSelf = new ActingKillSelf();
                            m_oActingKillSelf.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oUseCutGroundShader = new UseCutGroundShader();
                            m_oUseCutGroundShader.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oSprintToTarget = new SprintToTarget();
                            m_oSprintToTarget.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oKeepSprintToTarget = new KeepSprintToTarget();
                            m_oKeepSprintToTarget.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oPerfectDodgeBegin = new PerfectDodgeBegin();
                            m_oPerfectDodgeBegin.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oPerfectDodgeEnd = new PerfectDodgeEnd();
                            m_oPerfectDodgeEnd.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oSendEventToMissile = new SendEventToMissile();
                            m_oSendEventToMissile.Deserialize(br);
                        }
                        // Flags 35 to 37 are StartTimeLine, TimeLineShowMainCamera and
                        // EndTimeLine, in that order.
                        if (br.ReadBoolean())
                        {
                            m_oStartTimeLine = new StartTimeLine();
                            m_oStartTimeLine.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oTimeLineShowMainCamera = new TimeLineShowMainCamera();
                            m_oTimeLineShowMainCamera.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oEndTimeLine = new EndTimeLine();
                            m_oEndTimeLine.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oAdsorbForce = new AdsorbForce();
                            m_oAdsorbForce.Deserialize(br);
                        }
                        // Flag 39, the last. After its payload the reader sits just past this
                        // Event's data, which is where the caller continues reading.
                        if (br.ReadBoolean())
                        {
                            m_oMoveToFrame = new MoveToFrame();
                            m_oMoveToFrame.Deserialize(br);
                        }
                    }
                    //以下添加成功或失败皆不影响到表格数据
                    public void AddAttackBeginData(AttackBeginData obj)
                    {
                        // The result depends on the XML binding, with three outcomes. If the Event
                        // is bound (xmlDoc and elementNode both set) and has no direct child named
                        // AttackBeginData, obj is stored and given a new element. If it is bound
                        // and such a child already exists, nothing changes: obj is not stored and
                        // the field keeps its value. If either xmlDoc or elementNode is null, obj
                        // is stored with no XML work. Example: on a bound Event,
                        // AddAttackBeginData(a) creates an AttackBeginData child; a later
                        // AddAttackBeginData(b) finds that child and leaves m_oAttackBeginData
                        // equal to a.
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("AttackBeginData") as XmlElement) == null)
                        {
                            // The field is set before any XML work, so if a later step throws, the
                            // Event still holds obj. Passing null stores null here and then throws
                            // NullReferenceException when obj.elementNode is read.
                            m_oAttackBeginData = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                // CreateElement only makes an empty element owned by xmlDoc; it
                                // joins the tree at AppendChild. Nothing from obj's old element,
                                // such as attributes or children, is copied into the new one here.
                                // Using a fresh element also means a node from another XmlDocument
                                // is never appended.
                                XmlElement eleTemp = xmlDoc.CreateElement("AttackBeginData");
                                // AppendChild puts the new element last. Sections therefore appear
                                // in the XML in the order they were added, not in Deserialize's
                                // order.
                                elementNode.AppendChild(eleTemp);
                                m_oAttackBeginData.xmlDoc = xmlDoc;
                                // After this rebinding, obj's later writes go to the new child.
                                // Its old element has already been removed from its parent and is
                                // no longer referenced by obj.
                                m_oAttackBeginData.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oAttackBeginData = obj;
                    }
                    /// <summary>
                    /// Follows the same pattern as AddAttackBeginData, using the name AttackEnd.
                    /// The lookup string and the name passed to CreateElement must stay identical.
                    /// If they differ, the duplicate check searches for one name while another is
                    /// created, and repeated calls would append several elements.
                    /// </summary>
                    public void AddAttackEnd(AttackEnd obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("AttackEnd") as XmlElement) == null)
                        {
                            // Reached only when the bound Event has no AttackEnd child yet.
                            m_oAttackEnd = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("AttackEnd");
                                elementNode.AppendChild(eleTemp);
                                m_oAttackEnd.xmlDoc = xmlDoc;
                                m_oAttackEnd.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oAttackEnd = obj;
                    }
                    /// <summary>
                    /// SelectSingleNode with a bare name is an XPath child step. Only a direct
                    /// child named ForbidEscape blocks the add; a ForbidEscape element deeper in
                    /// the subtree does not. The match is case-sensitive, so a child named
                    /// forbidEscape would not stop a second element from being created.
                    /// </summary>
                    public void AddForbidEscape(ForbidEscape obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("ForbidEscape") as XmlElement) == null)
                        {
                            m_oForbidEscape = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                // A new element with the same name as the lookup string, so the
                                // next AddForbidEscape on this Event finds it and is refused.
                                XmlElement eleTemp = xmlDoc.CreateElement("ForbidEscape");
                                elementNode.AppendChild(eleTemp);
                                m_oForbidEscape.xmlDoc = xmlDoc;
                                m_oForbidEscape.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oForbidEscape = obj;
                    }
                    /// <summary>
                    /// If obj already sits under another Event's element, it is removed from there
                    /// and rebound here. Nothing in this method clears the field of whatever held
                    /// obj before, so that holder may still reference obj while its tree no longer
                    /// contains the node.
                    /// </summary>
                    public void AddChangeSkillBySortData(ChangeSkillBySortData obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("ChangeSkillBySortData") as XmlElement) == null)
                        {
                            m_oChangeSkillBySortData = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("ChangeSkillBySortData");
                                // From this point the parent's child list contains a
                                // ChangeSkillBySortData element, which is what later duplicate
                                // checks rely on.
                                elementNode.AppendChild(eleTemp);
                                m_oChangeSkillBySortData.xmlDoc = xmlDoc;
                                m_oChangeSkillBySortData.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oChangeSkillBySortData = obj;
                    }
                    /// <summary>
                    /// On an unbound Event, for example one built in memory before elementNode is
                    /// set, the call simply overwrites m_oReviveSkill even if one was already set.
                    /// Only the bound path refuses duplicates.
                    /// </summary>
                    public void AddReviveSkill(ReviveSkill obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("ReviveSkill") as XmlElement) == null)
                        {
                            m_oReviveSkill = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("ReviveSkill");
                                elementNode.AppendChild(eleTemp);
                                m_oReviveSkill.xmlDoc = xmlDoc;
                                m_oReviveSkill.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oReviveSkill = obj;
                    }
                    /// <summary>
                    /// The method returns void, so a caller cannot tell a refused duplicate from a
                    /// success. To find out, compare m_oActingBuff with obj by reference
                    /// afterwards.
                    /// </summary>
                    public void AddActingBuff(ActingBuff obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("ActingBuff") as XmlElement) == null)
                        {
                            m_oActingBuff = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("ActingBuff");
                                elementNode.AppendChild(eleTemp);
                                m_oActingBuff.xmlDoc = xmlDoc;
                                m_oActingBuff.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oActingBuff = obj;
                    }
                    /// <summary>
                    /// If obj.elementNode is already the ActingAura child of this same elementNode,
                    /// the duplicate check stops first and obj stays bound to that node. The method
                    /// never detaches a node and then refuses to replace it, because detaching
                    /// happens only after the check has passed.
                    /// </summary>
                    public void AddActingAura(ActingAura obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("ActingAura") as XmlElement) == null)
                        {
                            m_oActingAura = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("ActingAura");
                                elementNode.AppendChild(eleTemp);
                                m_oActingAura.xmlDoc = xmlDoc;
                                m_oActingAura.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oActingAura = obj;
                    }
                    /// <summary>
                    /// When obj.elementNode has no parent, for example a standalone element or one
                    /// already removed, the ParentNode test skips the removal, and obj is still
                    /// rebound to the new child.
                    /// </summary>
                    public void AddGodData(GodData obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("GodData") as XmlElement) == null)
                        {
                            m_oGodData = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("GodData");
                                elementNode.AppendChild(eleTemp);
                                m_oGodData.xmlDoc = xmlDoc;
                                m_oGodData.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oGodData = obj;
                    }
                    /// <summary>
                    /// The element name and the lookup name are both AddCopyTime, and
                    /// m_oAddCopyTime is the field that is set.
                    /// </summary>
                    public void AddAddCopyTime(AddCopyTime obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("AddCopyTime") as XmlElement) == null)
                        {
                            m_oAddCopyTime = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("AddCopyTime");
                                elementNode.AppendChild(eleTemp);
                                m_oAddCopyTime.xmlDoc = xmlDoc;
                                m_oAddCopyTime.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oAddCopyTime = obj;
                    }
                    /// <summary>
                    /// If a SkillWordsData object was stored while the Event was unbound and the
                    /// Event is later bound, a call on the bound Event still goes through, because
                    /// no SkillWordsData child exists yet. That call replaces the earlier field
                    /// value and creates the element.
                    /// </summary>
                    public void AddSkillWordsData(SkillWordsData obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("SkillWordsData") as XmlElement) == null)
                        {
                            m_oSkillWordsData = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("SkillWordsData");
                                elementNode.AppendChild(eleTemp);
                                m_oSkillWordsData.xmlDoc = xmlDoc;
                                m_oSkillWordsData.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oSkillWordsData = obj;
                    }
                    /// <summary>
                    /// Binding is checked once per call. An Event that gains elementNode between
                    /// two calls treats the first call as unbound and the second as bound.
                    /// </summary>
                    public void AddSkillWarningWords(SkillWarningWords obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("SkillWarningWords") as XmlElement) == null)
                        {
                            m_oSkillWarningWords = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("SkillWarningWords");
                                elementNode.AppendChild(eleTemp);
                                m_oSkillWarningWords.xmlDoc = xmlDoc;
                                m_oSkillWarningWords.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oSkillWarningWords = obj;
                    }
                    /// <summary>
                    /// xmlDoc serves only to create the element; the element is appended under
                    /// elementNode. If elementNode belongs to a different document than xmlDoc,
                    /// AppendChild throws ArgumentException, after m_oInvisibleData has already
                    /// been set.
                    /// </summary>
                    public void AddInvisibleData(InvisibleData obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("InvisibleData") as XmlElement) == null)
                        {
                            m_oInvisibleData = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("InvisibleData");
                                elementNode.AppendChild(eleTemp);
                                m_oInvisibleData.xmlDoc = xmlDoc;
                                m_oInvisibleData.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oInvisibleData = obj;
                    }
                    /// <summary>
                    /// Both of obj's binding fields are overwritten. Whatever document obj carried
                    /// before is replaced with this Event's xmlDoc, so obj always ends up tied to
                    /// the same document as its new parent.
                    /// </summary>
                    public void AddDirControlInput(DirControlInput obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("DirControlInput") as XmlElement) == null)
                        {
                            m_oDirControlInput = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("DirControlInput");
                                elementNode.AppendChild(eleTemp);
                                m_oDirControlInput.xmlDoc = xmlDoc;
                                // obj.elementNode now points to a node that is a child of this
                                // Event's elementNode.
                                m_oDirControlInput.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oDirControlInput = obj;
                    }
                    /// <summary>
                    /// Same three-way outcome as the other Add methods, using the name
                    /// ChangeFaceDir. A refused call leaves both m_oChangeFaceDir and obj's own
                    /// binding untouched.
                    /// </summary>
                    public void AddChangeFaceDir(ChangeFaceDir obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("ChangeFaceDir") as XmlElement) == null)
                        {
                            m_oChangeFaceDir = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("ChangeFaceDir");
                                elementNode.AppendChild(eleTemp);
                                m_oChangeFaceDir.xmlDoc = xmlDoc;
                                m_oChangeFaceDir.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oChangeFaceDir = obj;
                    }
                    /// <summary>
                    /// Example of a move: obj was bound to an ActingSummon element under Event A,
                    /// and this bound Event B has no such child. The call removes A's element from
                    /// A's tree, appends a new empty ActingSummon under B, and points obj at B's
                    /// element.
                    /// </summary>
                    public void AddActingSummon(ActingSummon obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("ActingSummon") as XmlElement) == null)
                        {
                            m_oActingSummon = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("ActingSummon");
                                elementNode.AppendChild(eleTemp);
                                m_oActingSummon.xmlDoc = xmlDoc;
                                m_oActingSummon.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oActingSummon = obj;
                    }
                    /// <summary>
                    /// This method and the next two each check only their own element name. An
                    /// existing WaitNextAct child does not block WaitNextActEnd or
                    /// WaitNextActCutActing.
                    /// </summary>
                    public void AddWaitNextAct(WaitNextAct obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("WaitNextAct") as XmlElement) == null)
                        {
                            m_oWaitNextAct = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("WaitNextAct");
                                // Appended after any sections added earlier. Adding WaitNextAct
                                // and then WaitNextActEnd leaves them in that order in the
                                // element.
                                elementNode.AppendChild(eleTemp);
                                m_oWaitNextAct.xmlDoc = xmlDoc;
                                m_oWaitNextAct.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oWaitNextAct = obj;
                    }
                    /// <summary>
                    /// Refused only when a direct WaitNextActEnd child is present.
                    /// </summary>
                    public void AddWaitNextActEnd(WaitNextActEnd obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("WaitNextActEnd") as XmlElement) == null)
                        {
                            m_oWaitNextActEnd = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("WaitNextActEnd");
                                elementNode.AppendChild(eleTemp);
                                m_oWaitNextActEnd.xmlDoc = xmlDoc;
                                m_oWaitNextActEnd.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oWaitNextActEnd = obj;
                    }
                    /// <summary>
                    /// A refused call does not detach obj from its current parent. Only the bound
                    /// path that passes the check moves the node.
                    /// </summary>
                    public void AddWaitNextActCutActing(WaitNextActCutActing obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("WaitNextActCutActing") as XmlElement) == null)
                        {
                            m_oWaitNextActCutActing = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("WaitNextActCutActing");
                                elementNode.AppendChild(eleTemp);
                                m_oWaitNextActCutActing.xmlDoc = xmlDoc;
                                m_oWaitNextActCutActing.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oWaitNextActCutActing = obj;
                    }
                    /// <summary>
                    /// Goes through the same checks as the methods above, using the name
                    /// CatchBegin.
                    /// </summary>
                    public void AddCatchBegin(CatchBegin obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("CatchBegin") as XmlElement) == null)
                        {
                            m_oCatchBegin = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("CatchBegin");
                                // elementNode gains exactly one CatchBegin child per successful
                                // call, and at most one can come from this method because the
                                // check runs first.
                                elementNode.AppendChild(eleTemp);
                                m_oCatchBegin.xmlDoc = xmlDoc;
                                m_oCatchBegin.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oCatchBegin = obj;
                    }
                    /// <summary>
                    /// The lookup uses the full name CatchTargetTriggerActing. An element named
                    /// CatchTarget, or any other prefix, does not count as a match.
                    /// </summary>
                    public void AddCatchTargetTriggerActing(CatchTargetTriggerActing obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("CatchTargetTriggerActing") as XmlElement) == null)
                        {
                            m_oCatchTargetTriggerActing = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("CatchTargetTriggerActing");
                                elementNode.AppendChild(eleTemp);
                                m_oCatchTargetTriggerActing.xmlDoc = xmlDoc;
                                m_oCatchTargetTriggerActing.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oCatchTargetTriggerActing = obj;
                    }
                    /// <summary>
                    /// On an unbound Event, passing null clears m_oCatchRelease without throwing,
                    /// because the null obj is never dereferenced on that path.
                    /// </summary>
                    public void AddCatchRelease(CatchRelease obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("CatchRelease") as XmlElement) == null)
                        {
                            m_oCatchRelease = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("CatchRelease");
                                // The new element is empty until obj or other code writes into it
                                // through the elementNode set just below.
                                elementNode.AppendChild(eleTemp);
                                m_oCatchRelease.xmlDoc = xmlDoc;
                                m_oCatchRelease.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oCatchRelease = obj;
                    }
                    /// <summary>
                    /// When the bound Event already has a CanCatchOver child, the call changes
                    /// neither the field nor the tree, whatever obj holds.
                    /// </summary>
                    public void AddCanCatchOver(CanCatchOver obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("CanCatchOver") as XmlElement) == null)
                        {
                            m_oCanCatchOver = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("CanCatchOver");
                                elementNode.AppendChild(eleTemp);
                                m_oCanCatchOver.xmlDoc = xmlDoc;
                                m_oCanCatchOver.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oCanCatchOver = obj;
                    }
                    /// <summary>
                    /// The name ActingDamageTargetOnly is used in three places that must agree: the
                    /// lookup, CreateElement and the field it guards.
                    /// </summary>
                    public void AddActingDamageTargetOnly(ActingDamageTargetOnly obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("ActingDamageTargetOnly") as XmlElement) == null)
                        {
                            m_oActingDamageTargetOnly = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("ActingDamageTargetOnly");
                                elementNode.AppendChild(eleTemp);
                                m_oActingDamageTargetOnly.xmlDoc = xmlDoc;
                                m_oActingDamageTargetOnly.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oActingDamageTargetOnly = obj;
                    }
                    /// <summary>
                    /// With this method, 24 Add methods in total follow one rule on a bound Event:
                    /// at most one child element per section name is created through them, and each
                    /// stored object ends up pointing at the child made for it.
                    /// </summary>
                    public void AddAckFree(AckFree obj)
                    {
                        if (xmlDoc != null && elementNode != null && (elementNode.SelectSingleNode("AckFree") as XmlElement) == null)
                        {
                            m_oAckFree = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                //移动节点
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null) { obj.elementNode.ParentNode.RemoveChild(obj.elementNode); }

                                XmlElement eleTemp = xmlDoc.CreateElement("AckFree");
                                // On success, m_oAckFree and the new AckFree child are linked
                                // through obj.elementNode, which keeps the field and the tree in
                                // step for this section.
                                elementNode.AppendChild(eleTemp);
                                m_oAckFree.xmlDoc = xmlDoc;
                                m_oAckFree.elementNode = eleTemp;
                            }
                        }
                        else if (xmlDoc == null || elementNode == null)
                            m_oAckFree = obj;
                    }
                } //Event
            } //FrameData

        } //模板定义类
    }//模板定义-Skill技能
}  //GameData
