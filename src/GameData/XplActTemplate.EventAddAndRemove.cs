/*
 * Attaches and detaches the optional sub-objects of a frame event, keeping each m_o field in step
 * with a child element of the same name under the event's elementNode. When the event has both
 * xmlDoc and elementNode, an Add call that finds no child with its tag sets the field, creates an
 * empty child with that tag, appends it, and rebinds the passed object's xmlDoc and elementNode to
 * that child. Without that XML backing, an Add call only sets the field. A Remove call deletes the
 * first child with its tag and clears the field, or only clears the field when the event has no
 * element. AttackBeginData is also declared here as a data holder with its own pair of XML binding
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using protocol;
using LitJson;

namespace GameData
{
    //动作模板
    public partial class XplActTemplate
    {
        public partial class StructActTemplate
        {
            public partial class FrameData
            {
                public partial class Event
                {
                    //1--攻击
                    [System.Serializable]
                    public partial class AttackBeginData
                    {
                        /// <summary>
                        /// The document that owns elementNode. RemoveAttackBeginData detaches the
                        /// event's "AttackBeginData" child but never touches this property, so it
                        /// can still refer to that document afterwards.
                        /// </summary>
                        public XmlDocument xmlDoc { get; set; }
                        /// <summary>
                        /// The XML node this data is bound to. It is read and written only by code
                        /// outside this class; nothing here keeps it in step with the field values
                        /// below.
                        /// </summary>
                        public XmlElement elementNode { get; set; }

                        public string m_strDamage;                  //伤害作用列表 id列表（可衍射，在配置表设置）或TargetOnly(仅作用到目标)、Self(目标为自己)、SummonTarget(召唤者目标)
                        /// <summary>
                        /// Has no initializer, so it is null until something assigns a list. Check
                        /// for null before iterating or counting it.
                        /// </summary>
                        public List<int> m_arrPhysicalIndex;        //物理骨骼
                        /// <summary>
                        /// Measured in milliseconds, so 500 means each segment is shown for half a
                        /// second. An unassigned int field reads as 0.
                        /// </summary>
                        public int m_nHurtInterVal;     //每段显示时间（毫秒）
                        /// <summary>
                        /// An unassigned bool field reads as false, so this option is off unless
                        /// the data sets it.
                        /// </summary>
                        public bool m_bAutoCleareHurt;

                        /// <summary>
                        /// Defaults to false when the field is never assigned.
                        /// </summary>
                        public bool m_bGroundAttack;

                        /// <summary>
                        /// Defaults to false when the field is never assigned.
                        /// </summary>
                        public bool m_bShowProgressBar;

                        /// <summary>
                        /// Reads as 0 when unassigned. Under the rule that only values above 1
                        /// count, 0 and 1 both mean no combo, while 3 means three attacks.
                        /// </summary>
                        public int m_nMultipleAttack;              //连击攻击次数，大于1才有效
                        /// <summary>
                        /// No unit is stated here, unlike the millisecond interval above. Reads as
                        /// 0 when unassigned.
                        /// </summary>
                        public int m_nHitDelayTime;                //伤害下发的延时时间

                    }

                    //免疫闪避
                    public void AddRunFree(XplActTemplate.StructActTemplate.FrameData.Event.RunFree obj)
                    {
                        // With XML backing, the method adds a child only if one with this tag is
                        // missing. Without it, the method only assigns the field. Both xmlDoc and
                        // elementNode must be non-null; with only one of them set, the method
                        // takes the plain-assignment branch and writes no XML.
                        if (xmlDoc != null && elementNode != null)
                        {
                            // A bare name in SelectSingleNode is an XPath step that matches only
                            // direct child elements of elementNode with exactly this
                            // case-sensitive tag, and it returns the first match. Deeper
                            // descendants named RunFree are not found. The "as" cast turns any
                            // non-element result into null.
                            XmlElement xelem = this.elementNode.SelectSingleNode("RunFree") as XmlElement;
                            // If a RunFree child already exists, nothing changes: m_oRunFree keeps
                            // its old object and obj stays unbound. To replace the entry, call
                            // RemoveRunFree first and then AddRunFree.
                            if (xelem == null)
                            {
                                // m_oRunFree and obj are now the same reference, so the rebinding
                                // below changes the caller's object as well. A null obj gets this
                                // far and then throws when obj.elementNode is read.
                                m_oRunFree = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        // An element with no parent is not in any tree, so there
                                        // is nothing to detach. Calling RemoveChild through a null
                                        // ParentNode would throw.
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            // Takes obj's previous element out of whatever tree
                                            // held it, for example another frame event's element
                                            // when an entry is moved. The old parent then no
                                            // longer lists it. The element's attributes and
                                            // children are not copied anywhere.
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    // The new element is created by this event's own document
                                    // because XmlNode.AppendChild throws ArgumentException for a
                                    // node owned by a different XmlDocument. The element starts
                                    // with no attributes or children.
                                    xelem = this.xmlDoc.CreateElement("RunFree");
                                    // AppendChild places the new element after all existing
                                    // children, so its position among siblings depends on the
                                    // order of Add calls.
                                    this.elementNode.AppendChild(xelem);
                                    // Rebinding obj means later writes through m_oRunFree land in
                                    // this event's document, not in the one obj came from.
                                    m_oRunFree.xmlDoc = this.xmlDoc;
                                    // From here on, RemoveRunFree will find this exact element
                                    // through SelectSingleNode, because it sits directly under
                                    // elementNode with the matching tag.
                                    m_oRunFree.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            // With no XML backing this is a plain overwrite: a previous object is
                            // replaced and null is accepted. This differs from the XML branch,
                            // which ignores a second add and throws on null.
                            m_oRunFree = obj;
                        }
                    }

                    /// <summary>
                    /// Same sequence as AddRunFree, keyed on the tag "ActingShock" and the field
                    /// m_oActingShock. RemoveActingShock must use the identical tag string, or the
                    /// two calls would look for different elements.
                    /// </summary>
                    public void AddActingShock(XplActTemplate.StructActTemplate.FrameData.Event.ActingShock obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ActingShock") as XmlElement;
                            // Example: AddActingShock(a) followed by AddActingShock(b) on a backed
                            // event leaves m_oActingShock == a, with b's xmlDoc and elementNode
                            // unchanged, because the second call finds the child created by the
                            // first.
                            if (xelem == null)
                            {
                                m_oActingShock = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    // Created empty, so whatever was under obj's old element is
                                    // not part of the new child.
                                    xelem = this.xmlDoc.CreateElement("ActingShock");
                                    this.elementNode.AppendChild(xelem);
                                    m_oActingShock.xmlDoc = this.xmlDoc;
                                    m_oActingShock.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            // In this branch obj's own xmlDoc and elementNode are left as they
                            // are, whatever they point to.
                            m_oActingShock = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a UniteSkillData under the tag "UniteSkillData". The lookup,
                    /// detach, create, append and rebind steps run in the same order as in
                    /// AddRunFree.
                    /// </summary>
                    public void AddUniteSkillData(XplActTemplate.StructActTemplate.FrameData.Event.UniteSkillData obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("UniteSkillData") as XmlElement;
                            if (xelem == null)
                            {
                                // The field is set before obj.elementNode is read. If obj is null,
                                // m_oUniteSkillData already holds null when the
                                // NullReferenceException is raised.
                                m_oUniteSkillData = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            // If obj's element is already a child of this event's
                                            // element under another tag, it is removed here too,
                                            // and only the new empty child remains.
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("UniteSkillData");
                                    this.elementNode.AppendChild(xelem);
                                    m_oUniteSkillData.xmlDoc = this.xmlDoc;
                                    m_oUniteSkillData.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            // Example: with xmlDoc null, calling AddUniteSkillData(u) twice with
                            // different objects leaves the second object in the field.
                            m_oUniteSkillData = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches an ActingKillSelf under the tag "ActingKillSelf", following the
                    /// pattern of AddRunFree.
                    /// </summary>
                    public void AddActingKillSelf(XplActTemplate.StructActTemplate.FrameData.Event.ActingKillSelf obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            // Only direct children are searched, so an ActingKillSelf element
                            // nested deeper does not block the add.
                            XmlElement xelem = this.elementNode.SelectSingleNode("ActingKillSelf") as XmlElement;
                            if (xelem == null)
                            {
                                m_oActingKillSelf = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    // After this call the event's element gains one empty child
                                    // named ActingKillSelf at the end of its child list.
                                    xelem = this.xmlDoc.CreateElement("ActingKillSelf");
                                    this.elementNode.AppendChild(xelem);
                                    m_oActingKillSelf.xmlDoc = this.xmlDoc;
                                    m_oActingKillSelf.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            m_oActingKillSelf = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a UseCutGroundShader under the tag "UseCutGroundShader". Creating
                    /// and appending happen only when no such child exists.
                    /// </summary>
                    public void AddUseCutGroundShader(XplActTemplate.StructActTemplate.FrameData.Event.UseCutGroundShader obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("UseCutGroundShader") as XmlElement;
                            // An existing child blocks the add even if m_oUseCutGroundShader is
                            // null, so the field and the XML can disagree after such a call.
                            if (xelem == null)
                            {
                                m_oUseCutGroundShader = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("UseCutGroundShader");
                                    this.elementNode.AppendChild(xelem);
                                    // The two rebinding assignments run after the append, so obj
                                    // ends up pointing at an element that is already in this
                                    // event's tree.
                                    m_oUseCutGroundShader.xmlDoc = this.xmlDoc;
                                    m_oUseCutGroundShader.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            m_oUseCutGroundShader = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a SprintToTarget under the tag "SprintToTarget".
                    /// </summary>
                    public void AddSprintToTarget(XplActTemplate.StructActTemplate.FrameData.Event.SprintToTarget obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("SprintToTarget") as XmlElement;
                            if (xelem == null)
                            {
                                m_oSprintToTarget = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        // Example: if s.elementNode is a SprintToTarget child of
                                        // another event element, that event loses the child, this
                                        // event gains an empty SprintToTarget child, and
                                        // s.elementNode refers to the new one.
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("SprintToTarget");
                                    this.elementNode.AppendChild(xelem);
                                    m_oSprintToTarget.xmlDoc = this.xmlDoc;
                                    m_oSprintToTarget.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            // Replaces m_oSprintToTarget directly, with no existence check.
                            m_oSprintToTarget = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a KeepSprintToTarget under the tag "KeepSprintToTarget". This is a
                    /// separate tag from SprintToTarget, so both entries can exist on one event.
                    /// </summary>
                    public void AddKeepSprintToTarget(XplActTemplate.StructActTemplate.FrameData.Event.KeepSprintToTarget obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            // The match is on the exact tag name, so an existing SprintToTarget
                            // child does not block this add.
                            XmlElement xelem = this.elementNode.SelectSingleNode("KeepSprintToTarget") as XmlElement;
                            if (xelem == null)
                            {
                                m_oKeepSprintToTarget = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    // The tag string here must stay identical to the one in
                                    // RemoveKeepSprintToTarget for the pair to find the same
                                    // element.
                                    xelem = this.xmlDoc.CreateElement("KeepSprintToTarget");
                                    this.elementNode.AppendChild(xelem);
                                    m_oKeepSprintToTarget.xmlDoc = this.xmlDoc;
                                    m_oKeepSprintToTarget.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            m_oKeepSprintToTarget = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a PerfectDodgeBegin under the tag "PerfectDodgeBegin". Pairs with
                    /// AddPerfectDodgeEnd, which uses its own tag and field.
                    /// </summary>
                    public void AddPerfectDodgeBegin(XplActTemplate.StructActTemplate.FrameData.Event.PerfectDodgeBegin obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("PerfectDodgeBegin") as XmlElement;
                            if (xelem == null)
                            {
                                // The object is stored in the field only on the path that also
                                // creates its element, so with XML backing the field and the child
                                // appear together.
                                m_oPerfectDodgeBegin = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("PerfectDodgeBegin");
                                    this.elementNode.AppendChild(xelem);
                                    m_oPerfectDodgeBegin.xmlDoc = this.xmlDoc;
                                    // obj is bound only to the new element. Its former xmlDoc
                                    // reference is dropped, even if that was a different document.
                                    m_oPerfectDodgeBegin.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            m_oPerfectDodgeBegin = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a PerfectDodgeEnd under the tag "PerfectDodgeEnd", following the
                    /// pattern of AddRunFree.
                    /// </summary>
                    public void AddPerfectDodgeEnd(XplActTemplate.StructActTemplate.FrameData.Event.PerfectDodgeEnd obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("PerfectDodgeEnd") as XmlElement;
                            // A second add while the child exists is ignored without any signal,
                            // because the method returns void and raises nothing.
                            if (xelem == null)
                            {
                                m_oPerfectDodgeEnd = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("PerfectDodgeEnd");
                                    this.elementNode.AppendChild(xelem);
                                    m_oPerfectDodgeEnd.xmlDoc = this.xmlDoc;
                                    m_oPerfectDodgeEnd.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            // An event without XML backing accepts the object as is, including one
                            // still bound to another document.
                            m_oPerfectDodgeEnd = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a SendEventToMissile under the tag "SendEventToMissile".
                    /// </summary>
                    public void AddSendEventToMissile(XplActTemplate.StructActTemplate.FrameData.Event.SendEventToMissile obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            // The lookup runs against this event's elementNode, so other events'
                            // children never count as existing.
                            XmlElement xelem = this.elementNode.SelectSingleNode("SendEventToMissile") as XmlElement;
                            if (xelem == null)
                            {
                                m_oSendEventToMissile = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    // The new child is empty until something writes obj's values
                                    // into the rebound elementNode.
                                    xelem = this.xmlDoc.CreateElement("SendEventToMissile");
                                    this.elementNode.AppendChild(xelem);
                                    m_oSendEventToMissile.xmlDoc = this.xmlDoc;
                                    m_oSendEventToMissile.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            m_oSendEventToMissile = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a StartTimeLine under the tag "StartTimeLine". It is independent of
                    /// EndTimeLine and TimeLineShowMainCamera, which each have their own tag and
                    /// field.
                    /// </summary>
                    public void AddStartTimeLine(XplActTemplate.StructActTemplate.FrameData.Event.StartTimeLine obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            // Finding a StartTimeLine child ends the call, and nothing is added or
                            // reassigned.
                            XmlElement xelem = this.elementNode.SelectSingleNode("StartTimeLine") as XmlElement;
                            if (xelem == null)
                            {
                                m_oStartTimeLine = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("StartTimeLine");
                                    this.elementNode.AppendChild(xelem);
                                    m_oStartTimeLine.xmlDoc = this.xmlDoc;
                                    m_oStartTimeLine.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            // Example: for an event built in code with null xmlDoc,
                            // AddStartTimeLine(t) and then AddStartTimeLine(u) leaves u in
                            // m_oStartTimeLine.
                            m_oStartTimeLine = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a TimeLineShowMainCamera under the tag "TimeLineShowMainCamera",
                    /// following the pattern of AddRunFree.
                    /// </summary>
                    public void AddTimeLineShowMainCamera(XplActTemplate.StructActTemplate.FrameData.Event.TimeLineShowMainCamera obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("TimeLineShowMainCamera") as XmlElement;
                            if (xelem == null)
                            {
                                m_oTimeLineShowMainCamera = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            // Detaching here happens before the new element is
                                            // created, so obj is out of its old tree before it is
                                            // rebound.
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("TimeLineShowMainCamera");
                                    this.elementNode.AppendChild(xelem);
                                    m_oTimeLineShowMainCamera.xmlDoc = this.xmlDoc;
                                    m_oTimeLineShowMainCamera.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            // Without XML backing, any earlier object in m_oTimeLineShowMainCamera
                            // is simply replaced.
                            m_oTimeLineShowMainCamera = obj;
                        }
                    }
                    /// <summary>
                    /// Attaches an EndTimeLine under the tag "EndTimeLine".
                    /// </summary>
                    public void AddEndTimeLine(XplActTemplate.StructActTemplate.FrameData.Event.EndTimeLine obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("EndTimeLine") as XmlElement;
                            // Only a missing EndTimeLine child lets the add go ahead. A
                            // StartTimeLine child does not affect it.
                            if (xelem == null)
                            {
                                m_oEndTimeLine = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("EndTimeLine");
                                    this.elementNode.AppendChild(xelem);
                                    m_oEndTimeLine.xmlDoc = this.xmlDoc;
                                    // After this line, RemoveEndTimeLine will find and detach this
                                    // element.
                                    m_oEndTimeLine.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            m_oEndTimeLine = obj;
                        }
                    }
                    /// <summary>
                    /// Takes an XplCommon.AdsorbForce rather than a type nested in Event, but that
                    /// type exposes the same xmlDoc and elementNode members, so the steps match
                    /// AddRunFree under the tag "AdsorbForce".
                    /// </summary>
                    public void AddAdsorbForce(XplCommon.AdsorbForce obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            // The tag name is the same string RemoveAdsorbForce uses.
                            XmlElement xelem = this.elementNode.SelectSingleNode("AdsorbForce") as XmlElement;
                            if (xelem == null)
                            {
                                m_oAdsorbForce = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("AdsorbForce");
                                    this.elementNode.AppendChild(xelem);
                                    m_oAdsorbForce.xmlDoc = this.xmlDoc;
                                    // obj now lives under this event's element, whichever
                                    // structure it belonged to before.
                                    m_oAdsorbForce.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            m_oAdsorbForce = obj;
                        }
                    }

                    /// <summary>
                    /// Attaches a MoveToFrame under the tag "MoveToFrame".
                    /// </summary>
                    public void AddMoveToFrame(XplActTemplate.StructActTemplate.FrameData.Event.MoveToFrame obj)
                    {
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("MoveToFrame") as XmlElement;
                            // When a MoveToFrame child is already present, obj is neither stored
                            // nor rebound.
                            if (xelem == null)
                            {
                                m_oMoveToFrame = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null)
                                    {
                                        if (obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                    }
                                    xelem = this.xmlDoc.CreateElement("MoveToFrame");
                                    this.elementNode.AppendChild(xelem);
                                    m_oMoveToFrame.xmlDoc = this.xmlDoc;
                                    m_oMoveToFrame.elementNode = xelem;
                                }
                            }
                        }
                        else
                        {
                            // Assigns the field without creating XML. A later Add on the same
                            // event with backing does not create an element for this object unless
                            // no MoveToFrame child exists at that point.
                            m_oMoveToFrame = obj;
                        }
                    }

                    /// <summary>
                    /// Remove methods check only elementNode and not xmlDoc, so an event with an
                    /// element but no document still has its child removed.
                    /// </summary>
                    public void RemoveAttackBeginData()
                    {
                        // With an element present, the field is cleared only when a matching child
                        // is found. If no "AttackBeginData" child exists, m_oAttackBeginData keeps
                        // its value.
                        if (elementNode != null)
                        {
                            // Returns the first direct child with this tag. A second child with
                            // the same tag remains after this call.
                            XmlElement xelem = this.elementNode.SelectSingleNode("AttackBeginData") as XmlElement;
                            if (xelem != null)
                            {
                                // xelem came from a child-only XPath step on elementNode, so
                                // RemoveChild is called on its real parent and cannot throw for a
                                // non-child node.
                                elementNode.RemoveChild(xelem);
                                // Only the field is cleared. The removed object's own xmlDoc and
                                // elementNode still refer to the now-detached element.
                                this.m_oAttackBeginData = null;
                            }
                        }
                        else
                        {
                            // With no element, the field is cleared unconditionally, so a repeated
                            // call does nothing further.
                            this.m_oAttackBeginData = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "AttackEnd" child and clears m_oAttackEnd, following the same
                    /// branches as RemoveAttackBeginData.
                    /// </summary>
                    public void RemoveAttackEnd()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("AttackEnd") as XmlElement;
                            // If m_oAttackEnd was set without XML while elementNode exists, no
                            // child is found and the field is not cleared.
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oAttackEnd = null;
                            }
                        }
                        else
                        {
                            this.m_oAttackEnd = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "ForbidEscape" child and clears m_oForbidEscape.
                    /// </summary>
                    public void RemoveForbidEscape()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ForbidEscape") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oForbidEscape = null;
                            }
                        }
                        else
                        {
                            // Clearing an already-null field is harmless.
                            this.m_oForbidEscape = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "ChangeSkillBySortData" child and clears its field. The tag is
                    /// matched case-sensitively.
                    /// </summary>
                    public void RemoveChangeSkillBySortData()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ChangeSkillBySortData") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oChangeSkillBySortData = null;
                            }
                        }
                        else
                        {
                            this.m_oChangeSkillBySortData = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "ReviveSkill" child and clears m_oReviveSkill.
                    /// </summary>
                    public void RemoveReviveSkill()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ReviveSkill") as XmlElement;
                            if (xelem != null)
                            {
                                // Detaching the node does not delete it. Any object still
                                // referencing it keeps a parentless element.
                                elementNode.RemoveChild(xelem);
                                this.m_oReviveSkill = null;
                            }
                        }
                        else
                        {
                            this.m_oReviveSkill = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "ActingBuff" child and clears m_oActingBuff.
                    /// </summary>
                    public void RemoveActingBuff()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ActingBuff") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oActingBuff = null;
                            }
                        }
                        else
                        {
                            this.m_oActingBuff = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "ActingAura" child and clears m_oActingAura.
                    /// </summary>
                    public void RemoveActingAura()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ActingAura") as XmlElement;
                            if (xelem != null)
                            {
                                // Example: with two ActingAura children, this call removes the
                                // first, and a second call removes the other.
                                elementNode.RemoveChild(xelem);
                                this.m_oActingAura = null;
                            }
                        }
                        else
                        {
                            this.m_oActingAura = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "GodData" child and clears m_oGodData.
                    /// </summary>
                    public void RemoveGodData()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("GodData") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oGodData = null;
                            }
                        }
                        else
                        {
                            this.m_oGodData = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "AddCopyTime" child and clears m_oAddCopyTime. The "Add" here is
                    /// part of the tag name, not an attach operation.
                    /// </summary>
                    public void RemoveAddCopyTime()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("AddCopyTime") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oAddCopyTime = null;
                            }
                        }
                        else
                        {
                            this.m_oAddCopyTime = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "SkillWordsData" child and clears m_oSkillWordsData.
                    /// </summary>
                    public void RemoveSkillWordsData()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("SkillWordsData") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oSkillWordsData = null;
                            }
                        }
                        else
                        {
                            this.m_oSkillWordsData = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "SkillWarningWords" child. This is a separate tag from
                    /// SkillWordsData and does not affect it.
                    /// </summary>
                    public void RemoveSkillWarningWords()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("SkillWarningWords") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oSkillWarningWords = null;
                            }
                        }
                        else
                        {
                            this.m_oSkillWarningWords = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "InvisibleData" child and clears m_oInvisibleData.
                    /// </summary>
                    public void RemoveInvisibleData()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("InvisibleData") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oInvisibleData = null;
                            }
                        }
                        else
                        {
                            this.m_oInvisibleData = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "DirControlInput" child and clears m_oDirControlInput.
                    /// </summary>
                    public void RemoveDirControlInput()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("DirControlInput") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oDirControlInput = null;
                            }
                        }
                        else
                        {
                            this.m_oDirControlInput = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "ChangeFaceDir" child and clears m_oChangeFaceDir.
                    /// </summary>
                    public void RemoveChangeFaceDir()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ChangeFaceDir") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oChangeFaceDir = null;
                            }
                        }
                        else
                        {
                            this.m_oChangeFaceDir = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "ActingSummon" child and clears m_oActingSummon.
                    /// </summary>
                    public void RemoveActingSummon()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ActingSummon") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oActingSummon = null;
                            }
                        }
                        else
                        {
                            this.m_oActingSummon = null;
                        }
                    }

                    /// <summary>
                    /// Removes only the "WaitNextAct" child. The tags WaitNextActEnd and
                    /// WaitNextActCutActing do not match this exact-name lookup.
                    /// </summary>
                    public void RemoveWaitNextAct()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("WaitNextAct") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oWaitNextAct = null;
                            }
                        }
                        else
                        {
                            this.m_oWaitNextAct = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "WaitNextActEnd" child and clears m_oWaitNextActEnd.
                    /// </summary>
                    public void RemoveWaitNextActEnd()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("WaitNextActEnd") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oWaitNextActEnd = null;
                            }
                        }
                        else
                        {
                            this.m_oWaitNextActEnd = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "WaitNextActCutActing" child and clears its field.
                    /// </summary>
                    public void RemoveWaitNextActCutActing()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("WaitNextActCutActing") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oWaitNextActCutActing = null;
                            }
                        }
                        else
                        {
                            this.m_oWaitNextActCutActing = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "CatchBegin" child. The other Catch entries below each use their
                    /// own tag and are left in place.
                    /// </summary>
                    public void RemoveCatchBegin()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("CatchBegin") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oCatchBegin = null;
                            }
                        }
                        else
                        {
                            this.m_oCatchBegin = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "CatchTargetTriggerActing" child and clears its field.
                    /// </summary>
                    public void RemoveCatchTargetTriggerActing()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("CatchTargetTriggerActing") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oCatchTargetTriggerActing = null;
                            }
                        }
                        else
                        {
                            this.m_oCatchTargetTriggerActing = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "CatchRelease" child and clears m_oCatchRelease.
                    /// </summary>
                    public void RemoveCatchRelease()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("CatchRelease") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oCatchRelease = null;
                            }
                        }
                        else
                        {
                            this.m_oCatchRelease = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "CanCatchOver" child and clears m_oCanCatchOver.
                    /// </summary>
                    public void RemoveCanCatchOver()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("CanCatchOver") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oCanCatchOver = null;
                            }
                        }
                        else
                        {
                            this.m_oCanCatchOver = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "ActingDamageTargetOnly" child and clears its field.
                    /// </summary>
                    public void RemoveActingDamageTargetOnly()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ActingDamageTargetOnly") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oActingDamageTargetOnly = null;
                            }
                        }
                        else
                        {
                            this.m_oActingDamageTargetOnly = null;
                        }
                    }

                    /// <summary>
                    /// Removes the "AckFree" child and clears m_oAckFree.
                    /// </summary>
                    public void RemoveAckFree()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("AckFree") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oAckFree = null;
                            }
                        }
                        else
                        {
                            this.m_oAckFree = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddRunFree: it finds the child that method appended and detaches it.
                    /// Afterwards a new AddRunFree can attach a replacement.
                    /// </summary>
                    public void RemoveRunFree()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("RunFree") as XmlElement;
                            if (xelem != null)
                            {
                                // The object that AddRunFree rebound still holds this detached
                                // element in its elementNode.
                                elementNode.RemoveChild(xelem);
                                this.m_oRunFree = null;
                            }
                        }
                        else
                        {
                            this.m_oRunFree = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddActingShock with the same "ActingShock" tag, so the pair stays
                    /// consistent.
                    /// </summary>
                    public void RemoveActingShock()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ActingShock") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oActingShock = null;
                            }
                        }
                        else
                        {
                            this.m_oActingShock = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddUniteSkillData. After removal, the next AddUniteSkillData call on
                    /// a backed event creates a fresh empty child.
                    /// </summary>
                    public void RemoveUniteSkillData()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("UniteSkillData") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oUniteSkillData = null;
                            }
                        }
                        else
                        {
                            this.m_oUniteSkillData = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddActingKillSelf by tag "ActingKillSelf".
                    /// </summary>
                    public void RemoveActingKillSelf()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("ActingKillSelf") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oActingKillSelf = null;
                            }
                        }
                        else
                        {
                            this.m_oActingKillSelf = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddUseCutGroundShader. Where that add was blocked by an existing
                    /// child, this call removes that child.
                    /// </summary>
                    public void RemoveUseCutGroundShader()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("UseCutGroundShader") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oUseCutGroundShader = null;
                            }
                        }
                        else
                        {
                            this.m_oUseCutGroundShader = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddSprintToTarget. It leaves any KeepSprintToTarget child in place.
                    /// </summary>
                    public void RemoveSprintToTarget()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("SprintToTarget") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oSprintToTarget = null;
                            }
                        }
                        else
                        {
                            this.m_oSprintToTarget = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddKeepSprintToTarget by tag "KeepSprintToTarget".
                    /// </summary>
                    public void RemoveKeepSprintToTarget()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("KeepSprintToTarget") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oKeepSprintToTarget = null;
                            }
                        }
                        else
                        {
                            this.m_oKeepSprintToTarget = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddPerfectDodgeBegin. Any PerfectDodgeEnd entry is untouched.
                    /// </summary>
                    public void RemovePerfectDodgeBegin()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("PerfectDodgeBegin") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oPerfectDodgeBegin = null;
                            }
                        }
                        else
                        {
                            this.m_oPerfectDodgeBegin = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddPerfectDodgeEnd by tag "PerfectDodgeEnd".
                    /// </summary>
                    public void RemovePerfectDodgeEnd()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("PerfectDodgeEnd") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oPerfectDodgeEnd = null;
                            }
                        }
                        else
                        {
                            this.m_oPerfectDodgeEnd = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddSendEventToMissile by tag "SendEventToMissile".
                    /// </summary>
                    public void RemoveSendEventToMissile()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("SendEventToMissile") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oSendEventToMissile = null;
                            }
                        }
                        else
                        {
                            this.m_oSendEventToMissile = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddStartTimeLine. EndTimeLine and TimeLineShowMainCamera entries are
                    /// untouched.
                    /// </summary>
                    public void RemoveStartTimeLine()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("StartTimeLine") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oStartTimeLine = null;
                            }
                        }
                        else
                        {
                            this.m_oStartTimeLine = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddTimeLineShowMainCamera by tag "TimeLineShowMainCamera".
                    /// </summary>
                    public void RemoveTimeLineShowMainCamera()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("TimeLineShowMainCamera") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oTimeLineShowMainCamera = null;
                            }
                        }
                        else
                        {
                            this.m_oTimeLineShowMainCamera = null;
                        }
                    }
                    /// <summary>
                    /// Undoes AddEndTimeLine by tag "EndTimeLine".
                    /// </summary>
                    public void RemoveEndTimeLine()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("EndTimeLine") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oEndTimeLine = null;
                            }
                        }
                        else
                        {
                            this.m_oEndTimeLine = null;
                        }
                    }
                    /// <summary>
                    /// Undoes AddAdsorbForce. The cleared field is typed XplCommon.AdsorbForce, but
                    /// the lookup works the same way.
                    /// </summary>
                    public void RemoveAdsorbForce()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("AdsorbForce") as XmlElement;
                            if (xelem != null)
                            {
                                elementNode.RemoveChild(xelem);
                                this.m_oAdsorbForce = null;
                            }
                        }
                        else
                        {
                            this.m_oAdsorbForce = null;
                        }
                    }

                    /// <summary>
                    /// Undoes AddMoveToFrame. Without an element on the event, it only clears
                    /// m_oMoveToFrame.
                    /// </summary>
                    public void RemoveMoveToFrame()
                    {
                        if (elementNode != null)
                        {
                            XmlElement xelem = this.elementNode.SelectSingleNode("MoveToFrame") as XmlElement;
                            if (xelem != null)
                            {
                                // The detached MoveToFrame element's attributes and children leave
                                // the event's tree together with it.
                                elementNode.RemoveChild(xelem);
                                this.m_oMoveToFrame = null;
                            }
                        }
                        else
                        {
                            this.m_oMoveToFrame = null;
                        }
                    }
                }
            }
        }
    }
}
