/*
 * Attaches child parts to an act template's frame and keeps two views of them in step: typed
 * fields or lists on the frame, and child elements under the frame's XML element. Each Add method
 * has two modes, chosen by whether the frame has both xmlDoc and elementNode. When bound, it
 * creates a child element named after the slot in the frame's document, appends or inserts it, and
 * points the added object's xmlDoc and elementNode at that new element; when unbound, it only
 * updates the field or list. While bound, single slots accept an object only if no child of that
 * name exists yet, whereas list slots keep accepting and can place the new entry ahead of a given
 * sibling. The Remove methods drop the field or list entry and delete the matching child element,
 * so a bound single slot must be removed before a different object can take it.
 */
namespace GameData
{
    using System;
    using System.Collections.Generic;
    using System.Xml;


    using protocol;

    #pragma warning disable 169, 219, 649, 1591

    public partial class XplActTemplate
    {
        public partial class StructActTemplate
        {
            public partial class FrameData
            {
                // --------------- 代码生成 ---------------
                public void AddCatchTargetTransform(CatchTargetTransform obj)
                {
                    // Fills the single CatchTargetTransform slot. When the frame is bound to XML,
                    // the XML decides, not the field: if no CatchTargetTransform child element
                    // exists, obj is stored and given a fresh child element; if one exists, the
                    // call changes nothing. When the frame is unbound, obj simply replaces
                    // whatever the field held.
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        // SelectSingleNode with a bare name is an XPath child step, so it only
                        // finds a direct child element named exactly CatchTargetTransform (the
                        // first, if there are several); descendants deeper down and other names
                        // are not matched.
                        var tmp = this.elementNode.SelectSingleNode("CatchTargetTransform") as XmlElement;
                        // A non-null result means the slot is already taken in the XML, and the
                        // method falls through without storing obj: obj keeps its own xmlDoc and
                        // elementNode and the field keeps its old value. For example, with
                        // <CatchTargetTransform/> already under the frame a second call is a
                        // no-op; calling RemoveCatchTargetTransform first frees the slot.
                        if (null == tmp)
                        {
                            // The field is set before binding, so the assignments below write
                            // xmlDoc and elementNode onto obj itself through the field. If obj is
                            // null, the field becomes null here and reading obj.elementNode just
                            // below throws NullReferenceException, leaving the XML unchanged.
                            this.m_oCatchTargetTransform = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    // An XML node can have only one parent and obj is about to be
                                    // bound to a new element, so its old node is taken out of
                                    // whatever parent holds it; moving an object here from another
                                    // frame leaves no leftover element in that frame. A node that
                                    // has no parent is left as it is.
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                // The element is created from this frame's own document because
                                // AppendChild rejects a node owned by a different document. It
                                // starts empty: this method copies nothing from obj's former node.
                                tmp = this.xmlDoc.CreateElement("CatchTargetTransform");
                                // AppendChild puts the element after every existing child, so
                                // single-slot elements end up in the order their Add calls were
                                // made.
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oCatchTargetTransform.xmlDoc = this.xmlDoc;
                                // From here on obj reports this frame's document and the new child
                                // as its xmlDoc and elementNode; since the field and obj are the
                                // same object, either reference sees the binding.
                                this.m_oCatchTargetTransform.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        // Unbound frames keep only the in-memory value: obj overwrites any earlier
                        // one without checks, and passing null clears the slot. This differs from
                        // the bound branch, where an occupied slot ignores obj.
                        this.m_oCatchTargetTransform = obj;
                    }
                }

                /// <summary>
                /// Same single-slot rule for AnimationData. Trace: a bound frame with no
                /// AnimationData child stores obj, appends &lt;AnimationData/&gt; and rebinds obj
                /// to it; a bound frame that already has an AnimationData child leaves everything,
                /// including m_oAnimationData, as it was.
                /// </summary>
                public void AddAnimationData(AnimationData obj)
                {
                    // Both references are required: the document to create the element and the
                    // frame's element to search and append under; a frame missing either one is
                    // handled as unbound.
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("AnimationData") as XmlElement;
                        if (null == tmp)
                        {
                            // obj is stored only on this free-slot path; the occupied-slot path
                            // never touches m_oAnimationData.
                            this.m_oAnimationData = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    // RemoveChild is called on the node's actual parent, which may
                                    // be under another frame or even another document; the only
                                    // requirement is that a parent exists.
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("AnimationData");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oAnimationData.xmlDoc = this.xmlDoc;
                                // obj drops its reference to the node it was detached from and now
                                // refers only to the element just appended here.
                                this.m_oAnimationData.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        // Unbound: plain overwrite of the field with no XML work, so calling this
                        // twice keeps the second object.
                        this.m_oAnimationData = obj;
                    }
                }

                /// <summary>
                /// Single ActFrequency slot; while bound, the first object attached stays until
                /// RemoveActFrequency deletes the ActFrequency child. Sequence: Add(a) binds a;
                /// Add(b) is ignored; RemoveActFrequency(); Add(b) now binds b.
                /// </summary>
                public void AddActFrequency(ActFrequency obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        // The test is by element name only, so a child named ActFrequency counts
                        // as an occupied slot even when m_oActFrequency is null.
                        var tmp = this.elementNode.SelectSingleNode("ActFrequency") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oActFrequency = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                // When obj has never been bound, or its node is detached, its
                                // elementNode or ParentNode is null and the removal step is
                                // skipped.
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("ActFrequency");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oActFrequency.xmlDoc = this.xmlDoc;
                                this.m_oActFrequency.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        // Unbound frames never check for an existing value, so the field always
                        // ends up holding obj.
                        this.m_oActFrequency = obj;
                    }
                }

                /// <summary>
                /// ActSkillClass slot, same pattern. A null obj is harmless when the frame is
                /// unbound (it clears the field) or the slot is occupied (it is ignored); on a free
                /// bound slot it throws at the obj.elementNode check after the field has been set
                /// to null.
                /// </summary>
                public void AddActSkillClass(ActSkillClass obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("ActSkillClass") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oActSkillClass = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                // The element name is the literal ActSkillClass, matching the
                                // lookup above, so a later Add finds this element and treats the
                                // slot as taken.
                                tmp = this.xmlDoc.CreateElement("ActSkillClass");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oActSkillClass.xmlDoc = this.xmlDoc;
                                this.m_oActSkillClass.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oActSkillClass = obj;
                    }
                }

                /// <summary>
                /// Adds one ActEffect to the frame's list, creating the list on first use.
                /// AfterObj, despite its name, marks the entry that the new one is placed in front
                /// of: in both the list and the XML, obj lands immediately before AfterObj. Without
                /// AfterObj, or when the frame is unbound, obj goes to the end. No check is made
                /// for obj already being in the list.
                /// </summary>
                public void AddActEffect(XplCommon.ActEffect obj, XplCommon.ActEffect AfterObj = null)
                {
                    // The list may be null until the first Add; the search and the Add or Insert
                    // below need it to exist.
                    if (null == this.m_oActEffects)
                    {
                        this.m_oActEffects = new List<XplCommon.ActEffect>();
                    }

                    // idx stays -1 unless AfterObj is found in the list; -1 selects appending at
                    // the end below.
                    int idx = -1;
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        // Detaching first means that re-adding an object already bound under this
                        // frame removes its old element before a new one is created, while the
                        // list receives the object once more.
                        if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                        }

                        // Created before the placement choice so the same element is used by both
                        // the insert branch and the append branch.
                        var tmp = this.xmlDoc.CreateElement("ActEffect");
                        // Positioning is used only when AfterObj is given, is itself bound to an
                        // element, and the list has at least one entry; otherwise the element is
                        // appended as the frame's last child.
                        if (null != AfterObj && null != AfterObj.elementNode && this.m_oActEffects.Count > 0)
                        {
                            // Searching backwards means the last occurrence wins if AfterObj
                            // appears more than once: list [A, B, A] with AfterObj A gives idx 2.
                            // If nothing matches, idx stays -1 and the list falls back to
                            // appending.
                            for (int i = this.m_oActEffects.Count - 1; i > -1; --i)
                            {
                                if (this.m_oActEffects[i] == AfterObj)
                                {
                                    idx = i;
                                    break;
                                }
                            }

                            // InsertBefore places the new element in front of AfterObj's element,
                            // mirroring the list Insert below. It requires AfterObj.elementNode to
                            // be a direct child of this frame's element; XmlNode.InsertBefore
                            // throws ArgumentException otherwise. Example: children a, b with
                            // AfterObj b become a, new, b.
                            this.elementNode.InsertBefore(tmp as XmlNode, AfterObj.elementNode as XmlNode);
                        }
                        else
                        {
                            // Appending puts the new ActEffect after all existing children,
                            // including children of other kinds, not just after the last
                            // ActEffect.
                            this.elementNode.AppendChild(tmp as XmlNode);
                        }

                        // obj is rebound to the new, empty element; its old element was detached
                        // above.
                        obj.xmlDoc = this.xmlDoc;
                        obj.elementNode = tmp;
                    }

                    // Unbound frames never reach the search, so AfterObj is ignored and obj is
                    // appended there.
                    if (-1 == idx)
                    {
                        this.m_oActEffects.Add(obj);
                    }
                    else
                    {
                        // List.Insert at AfterObj's index shifts AfterObj and everything after it
                        // up by one: [A, B, C] with AfterObj B gives idx 1 and [A, obj, B, C].
                        this.m_oActEffects.Insert(idx, obj);
                    }
                }

                /// <summary>
                /// Same placement rules as AddActEffect, for ActSound entries. With bound sounds
                /// [s1, s2], AddActSound(s3) gives [s1, s2, s3] and appends its element, while
                /// AddActSound(s3, s1) gives [s3, s1, s2] and puts the new ActSound element before
                /// s1's element.
                /// </summary>
                public void AddActSound(XplCommon.ActSound obj, XplCommon.ActSound AfterObj = null)
                {
                    if (null == this.m_oActSounds)
                    {
                        this.m_oActSounds = new List<XplCommon.ActSound>();
                    }

                    // -1 means append; only a successful search below changes it.
                    int idx = -1;
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                        }

                        var tmp = this.xmlDoc.CreateElement("ActSound");
                        // An AfterObj that has no element cannot serve as an XML anchor, so the
                        // call behaves as if no AfterObj was given.
                        if (null != AfterObj && null != AfterObj.elementNode && this.m_oActSounds.Count > 0)
                        {
                            // A reverse scan over the current list; a list of one entry is checked
                            // once at index 0.
                            for (int i = this.m_oActSounds.Count - 1; i > -1; --i)
                            {
                                if (this.m_oActSounds[i] == AfterObj)
                                {
                                    idx = i;
                                    break;
                                }
                            }

                            // The XML anchor comes from AfterObj itself rather than from idx, so
                            // the element is positioned even when the list search above finds no
                            // match.
                            this.elementNode.InsertBefore(tmp as XmlNode, AfterObj.elementNode as XmlNode);
                        }
                        else
                        {
                            this.elementNode.AppendChild(tmp as XmlNode);
                        }

                        // The object passed in now carries this frame's document and the new
                        // ActSound element.
                        obj.xmlDoc = this.xmlDoc;
                        obj.elementNode = tmp;
                    }

                    // The list order is updated after the XML so that the list and the child
                    // elements describe the same sequence when AfterObj was found.
                    if (-1 == idx)
                    {
                        this.m_oActSounds.Add(obj);
                    }
                    else
                    {
                        this.m_oActSounds.Insert(idx, obj);
                    }
                }

                /// <summary>
                /// Single TwinkleData slot. AddTwinkleDataAlpha stores the same type under a
                /// different element name; the two slots are independent because the lookup is by
                /// name.
                /// </summary>
                public void AddTwinkleData(XplCommon.TwinkleData obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        // A TwinkleDataAlpha child does not match this exact-name lookup, so it
                        // never occupies this slot.
                        var tmp = this.elementNode.SelectSingleNode("TwinkleData") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oTwinkleData = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("TwinkleData");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oTwinkleData.xmlDoc = this.xmlDoc;
                                this.m_oTwinkleData.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        // Unbound: the field is overwritten; no element is created or searched
                        // for.
                        this.m_oTwinkleData = obj;
                    }
                }

                /// <summary>
                /// Holds a second TwinkleData under the element name TwinkleDataAlpha. Passing,
                /// while bound, the object already held by m_oTwinkleData detaches its TwinkleData
                /// element from this frame and rebinds it to the new TwinkleDataAlpha element,
                /// while m_oTwinkleData still points to that same object.
                /// </summary>
                public void AddTwinkleDataAlpha(XplCommon.TwinkleData obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        // The lookup name must match the name created below; both are the literal
                        // TwinkleDataAlpha.
                        var tmp = this.elementNode.SelectSingleNode("TwinkleDataAlpha") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oTwinkleDataAlpha = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    // When obj is currently bound under this very frame in another
                                    // slot, its parent is this frame's element, so the element
                                    // removed here belongs to this frame.
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("TwinkleDataAlpha");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oTwinkleDataAlpha.xmlDoc = this.xmlDoc;
                                this.m_oTwinkleDataAlpha.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oTwinkleDataAlpha = obj;
                    }
                }

                /// <summary>
                /// CommonVoice slot; first bound object wins, unbound frames overwrite.
                /// </summary>
                public void AddCommonVoice(CommonVoice obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        // Only the first CommonVoice child is examined; one existing child is
                        // enough to block the add.
                        var tmp = this.elementNode.SelectSingleNode("CommonVoice") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oCommonVoice = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                // The new element is appended at the end of the frame's children,
                                // after any list elements added earlier.
                                tmp = this.xmlDoc.CreateElement("CommonVoice");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oCommonVoice.xmlDoc = this.xmlDoc;
                                this.m_oCommonVoice.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oCommonVoice = obj;
                    }
                }

                /// <summary>
                /// List of SplashScreenData with the same rules as AddActEffect. When unbound,
                /// AddSplashScreenData(x, y) appends x to the end even though y is given, because
                /// positioning happens only on the bound path.
                /// </summary>
                public void AddSplashScreenData(SplashScreenData obj, SplashScreenData AfterObj = null)
                {
                    if (null == this.m_oSplashScreenDatas)
                    {
                        // Created on first Add, so a frame that never gets a splash entry keeps a
                        // null list.
                        this.m_oSplashScreenDatas = new List<SplashScreenData>();
                    }

                    int idx = -1;
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                        }

                        var tmp = this.xmlDoc.CreateElement("SplashScreenData");
                        // A non-empty list is required before anchoring; with an empty list the
                        // element is appended even if AfterObj is bound.
                        if (null != AfterObj && null != AfterObj.elementNode && this.m_oSplashScreenDatas.Count > 0)
                        {
                            for (int i = this.m_oSplashScreenDatas.Count - 1; i > -1; --i)
                            {
                                if (this.m_oSplashScreenDatas[i] == AfterObj)
                                {
                                    idx = i;
                                    break;
                                }
                            }

                            // The new element goes directly before AfterObj's element, which must
                            // be a direct child of this frame's element.
                            this.elementNode.InsertBefore(tmp as XmlNode, AfterObj.elementNode as XmlNode);
                        }
                        else
                        {
                            this.elementNode.AppendChild(tmp as XmlNode);
                        }

                        obj.xmlDoc = this.xmlDoc;
                        obj.elementNode = tmp;
                    }

                    if (-1 == idx)
                    {
                        // Append path: taken when unbound, when no usable AfterObj was given, or
                        // when AfterObj was not found in the list.
                        this.m_oSplashScreenDatas.Add(obj);
                    }
                    else
                    {
                        // Insert path: obj takes AfterObj's index and AfterObj moves one place
                        // later.
                        this.m_oSplashScreenDatas.Insert(idx, obj);
                    }
                }

                /// <summary>
                /// ActingDarkScreen slot, same single-slot rule: a bound frame with an existing
                /// ActingDarkScreen child ignores obj.
                /// </summary>
                public void AddActingDarkScreen(XplCommon.ActingDarkScreen obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("ActingDarkScreen") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oActingDarkScreen = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                // Created from xmlDoc, the same document the frame's element
                                // belongs to, so the append below is accepted.
                                tmp = this.xmlDoc.CreateElement("ActingDarkScreen");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oActingDarkScreen.xmlDoc = this.xmlDoc;
                                this.m_oActingDarkScreen.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oActingDarkScreen = obj;
                    }
                }

                /// <summary>
                /// List of ActingCameraControl entries; same placement rules as AddActEffect, with
                /// obj going in front of AfterObj in both list and XML.
                /// </summary>
                public void AddActingCameraControl(XplCommon.ActingCameraControl obj, XplCommon.ActingCameraControl AfterObj = null)
                {
                    if (null == this.m_oActingCameraControls)
                    {
                        this.m_oActingCameraControls = new List<XplCommon.ActingCameraControl>();
                    }

                    int idx = -1;
                    // Unbound frames skip element handling entirely; obj's xmlDoc and elementNode
                    // stay as they were.
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                        }

                        var tmp = this.xmlDoc.CreateElement("ActingCameraControl");
                        // All three conditions must hold for positioned insertion; any one failing
                        // sends the element to the end of the frame's children.
                        if (null != AfterObj && null != AfterObj.elementNode && this.m_oActingCameraControls.Count > 0)
                        {
                            for (int i = this.m_oActingCameraControls.Count - 1; i > -1; --i)
                            {
                                if (this.m_oActingCameraControls[i] == AfterObj)
                                {
                                    idx = i;
                                    break;
                                }
                            }

                            // With children c1, c2, c3 and AfterObj c2, the new
                            // ActingCameraControl element lands between c1 and c2.
                            this.elementNode.InsertBefore(tmp as XmlNode, AfterObj.elementNode as XmlNode);
                        }
                        else
                        {
                            this.elementNode.AppendChild(tmp as XmlNode);
                        }

                        obj.xmlDoc = this.xmlDoc;
                        obj.elementNode = tmp;
                    }

                    if (-1 == idx)
                    {
                        this.m_oActingCameraControls.Add(obj);
                    }
                    else
                    {
                        // Matching the XML example, list [c1, c2, c3] becomes [c1, obj, c2, c3].
                        this.m_oActingCameraControls.Insert(idx, obj);
                    }
                }

                /// <summary>
                /// FlashParamData slot; first bound object stays until its child element is
                /// removed.
                /// </summary>
                public void AddFlashParamData(FlashParamData obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        // Exact-name lookup of FlashParamData; other children do not affect the
                        // result.
                        var tmp = this.elementNode.SelectSingleNode("FlashParamData") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oFlashParamData = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("FlashParamData");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oFlashParamData.xmlDoc = this.xmlDoc;
                                this.m_oFlashParamData.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        // Unbound: overwrite.
                        this.m_oFlashParamData = obj;
                    }
                }

                /// <summary>
                /// FastMoveParamData slot, same single-slot pattern.
                /// </summary>
                public void AddFastMoveParamData(FastMoveParamData obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("FastMoveParamData") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oFastMoveParamData = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                // A fresh empty FastMoveParamData element; obj is bound to it two
                                // lines below.
                                tmp = this.xmlDoc.CreateElement("FastMoveParamData");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oFastMoveParamData.xmlDoc = this.xmlDoc;
                                this.m_oFastMoveParamData.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oFastMoveParamData = obj;
                    }
                }

                /// <summary>
                /// The element name is ActingScaleChange while the stored type is
                /// XplCommon.ScaleChange; lookup and creation both use the slot's name, so a child
                /// named ScaleChange would not occupy this slot.
                /// </summary>
                public void AddActingScaleChange(XplCommon.ScaleChange obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("ActingScaleChange") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oActingScaleChange = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                // The created element's name is ActingScaleChange, the name used
                                // by the lookup above.
                                tmp = this.xmlDoc.CreateElement("ActingScaleChange");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oActingScaleChange.xmlDoc = this.xmlDoc;
                                this.m_oActingScaleChange.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oActingScaleChange = obj;
                    }
                }

                /// <summary>
                /// ActCameraShake slot; a second call on a bound frame is ignored until the
                /// existing ActCameraShake child is gone.
                /// </summary>
                public void AddActCameraShake(XplCommon.ActCameraShake obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        // Existence of the child, not the field value, decides whether obj is
                        // accepted.
                        var tmp = this.elementNode.SelectSingleNode("ActCameraShake") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oActCameraShake = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("ActCameraShake");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oActCameraShake.xmlDoc = this.xmlDoc;
                                this.m_oActCameraShake.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oActCameraShake = obj;
                    }
                }

                /// <summary>
                /// ActingGhostingParam slot, same single-slot rule.
                /// </summary>
                public void AddActingGhostingParam(ActingGhostingParam obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("ActingGhostingParam") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oActingGhostingParam = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("ActingGhostingParam");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oActingGhostingParam.xmlDoc = this.xmlDoc;
                                // obj now points at the ActingGhostingParam element appended under
                                // this frame.
                                this.m_oActingGhostingParam.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oActingGhostingParam = obj;
                    }
                }

                /// <summary>
                /// ColorShift slot, same single-slot rule.
                /// </summary>
                public void AddColorShift(ColorShift obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("ColorShift") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oColorShift = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                // Created in this frame's document and appended at the end of its
                                // children.
                                tmp = this.xmlDoc.CreateElement("ColorShift");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oColorShift.xmlDoc = this.xmlDoc;
                                this.m_oColorShift.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oColorShift = obj;
                    }
                }

                /// <summary>
                /// GhostImage slot. GhostImage and ActingGhostingParam are separate slots with
                /// separate element names.
                /// </summary>
                public void AddGhostImage(GhostImage obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("GhostImage") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oGhostImage = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("GhostImage");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oGhostImage.xmlDoc = this.xmlDoc;
                                this.m_oGhostImage.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oGhostImage = obj;
                    }
                }

                /// <summary>
                /// ScreenBlackWhiteFlash slot, same single-slot rule.
                /// </summary>
                public void AddScreenBlackWhiteFlash(ScreenBlackWhiteFlash obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("ScreenBlackWhiteFlash") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oScreenBlackWhiteFlash = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("ScreenBlackWhiteFlash");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oScreenBlackWhiteFlash.xmlDoc = this.xmlDoc;
                                this.m_oScreenBlackWhiteFlash.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oScreenBlackWhiteFlash = obj;
                    }
                }

                /// <summary>
                /// ActingSlowdown slot, same single-slot rule.
                /// </summary>
                public void AddActingSlowdown(ActingSlowdown obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        // Exact-name lookup: an ActingKeepSlowdown child does not match
                        // ActingSlowdown.
                        var tmp = this.elementNode.SelectSingleNode("ActingSlowdown") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oActingSlowdown = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("ActingSlowdown");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oActingSlowdown.xmlDoc = this.xmlDoc;
                                this.m_oActingSlowdown.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oActingSlowdown = obj;
                    }
                }

                /// <summary>
                /// ActingKeepSlowdown slot. Because lookup uses the exact name, an ActingSlowdown
                /// child does not block this slot and vice versa, so a frame can hold one of each.
                /// </summary>
                public void AddActingKeepSlowdown(ActingKeepSlowdown obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("ActingKeepSlowdown") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oActingKeepSlowdown = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("ActingKeepSlowdown");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oActingKeepSlowdown.xmlDoc = this.xmlDoc;
                                this.m_oActingKeepSlowdown.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oActingKeepSlowdown = obj;
                    }
                }

                /// <summary>
                /// ActingOutScreenEff slot, same single-slot rule.
                /// </summary>
                public void AddActingOutScreenEff(ActingOutScreenEff obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("ActingOutScreenEff") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oActingOutScreenEff = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("ActingOutScreenEff");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oActingOutScreenEff.xmlDoc = this.xmlDoc;
                                this.m_oActingOutScreenEff.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oActingOutScreenEff = obj;
                    }
                }

                /// <summary>
                /// DischargeMissile slot, same single-slot rule.
                /// </summary>
                public void AddDischargeMissile(DischargeMissile obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("DischargeMissile") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oDischargeMissile = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("DischargeMissile");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oDischargeMissile.xmlDoc = this.xmlDoc;
                                this.m_oDischargeMissile.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oDischargeMissile = obj;
                    }
                }

                /// <summary>
                /// WarningEffect slot, same single-slot rule.
                /// </summary>
                public void AddWarningEffect(WarningEffect obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("WarningEffect") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oWarningEffect = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("WarningEffect");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oWarningEffect.xmlDoc = this.xmlDoc;
                                this.m_oWarningEffect.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oWarningEffect = obj;
                    }
                }

                /// <summary>
                /// List of ChangeSkin entries with the same rules as AddActEffect: lazy list, obj
                /// placed in front of a found AfterObj, otherwise appended; unbound frames always
                /// append.
                /// </summary>
                public void AddChangeSkin(ChangeSkin obj, ChangeSkin AfterObj = null)
                {
                    if (null == this.m_oChangeSkins)
                    {
                        this.m_oChangeSkins = new List<ChangeSkin>();
                    }

                    int idx = -1;
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                        }

                        var tmp = this.xmlDoc.CreateElement("ChangeSkin");
                        // An AfterObj that is not bound, or an empty list, leads to appending even
                        // when AfterObj is passed.
                        if (null != AfterObj && null != AfterObj.elementNode && this.m_oChangeSkins.Count > 0)
                        {
                            for (int i = this.m_oChangeSkins.Count - 1; i > -1; --i)
                            {
                                if (this.m_oChangeSkins[i] == AfterObj)
                                {
                                    idx = i;
                                    break;
                                }
                            }

                            // AfterObj.elementNode must be a direct child of this frame's element
                            // for InsertBefore to succeed.
                            this.elementNode.InsertBefore(tmp as XmlNode, AfterObj.elementNode as XmlNode);
                        }
                        else
                        {
                            this.elementNode.AppendChild(tmp as XmlNode);
                        }

                        obj.xmlDoc = this.xmlDoc;
                        obj.elementNode = tmp;
                    }

                    if (-1 == idx)
                    {
                        this.m_oChangeSkins.Add(obj);
                    }
                    else
                    {
                        // With [k1, k2] and AfterObj k1, idx is 0 and the list becomes [obj, k1,
                        // k2].
                        this.m_oChangeSkins.Insert(idx, obj);
                    }
                }

                /// <summary>
                /// SteadyData slot, same single-slot rule.
                /// </summary>
                public void AddSteadyData(SteadyData obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("SteadyData") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oSteadyData = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("SteadyData");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oSteadyData.xmlDoc = this.xmlDoc;
                                this.m_oSteadyData.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oSteadyData = obj;
                    }
                }

                /// <summary>
                /// EndSteadyData slot. Its exact-name lookup does not match a SteadyData child, so
                /// both slots can be filled on one frame.
                /// </summary>
                public void AddEndSteadyData(EndSteadyData obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("EndSteadyData") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oEndSteadyData = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("EndSteadyData");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oEndSteadyData.xmlDoc = this.xmlDoc;
                                this.m_oEndSteadyData.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oEndSteadyData = obj;
                    }
                }

                /// <summary>
                /// Event slot, same single-slot rule; only a direct child named Event counts as
                /// occupying it.
                /// </summary>
                public void AddEvent(Event obj)
                {
                    if (null != this.xmlDoc && null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("Event") as XmlElement;
                        if (null == tmp)
                        {
                            this.m_oEvent = obj;
                            if (null != this.xmlDoc && null != this.elementNode)
                            {
                                if (null != obj.elementNode && null != obj.elementNode.ParentNode)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode as XmlNode);
                                }

                                tmp = this.xmlDoc.CreateElement("Event");
                                this.elementNode.AppendChild(tmp as XmlNode);
                                this.m_oEvent.xmlDoc = this.xmlDoc;
                                this.m_oEvent.elementNode = tmp;
                            }
                        }
                    }
                    else
                    {
                        this.m_oEvent = obj;
                    }
                }

                /// <summary>
                /// Removes the index-th ActingAttackBox from the list and from the frame's XML. The
                /// list entry goes first; the XML element is then found by counting matching
                /// children in document order, so the two only stay aligned while the list order
                /// and the element order agree. An unbound frame only loses the list entry.
                /// </summary>
                public void RemoveActingAttackBox(int index)
                {
                    // Only the upper bound is checked: a negative index passes this guard and
                    // RemoveAt throws ArgumentOutOfRangeException. A null list, or an index at or
                    // past Count, leads to the log line and no change to list or XML.
                    if (null != this.m_oActingAttackBoxs && index < this.m_oActingAttackBoxs.Count)
                    {
                        this.m_oActingAttackBoxs.RemoveAt(index);
                    }
                    else
                    {
                        // The index is written into the message so the rejected value can be seen
                        // in the log.
                        LSLog.LogFormat(LSLogTag.ActionEdit, "deleted failed index:{0} not availed", index);
                        return;
                    }

                    // Without an element there is no XML to edit; the list removal above stands.
                    if (null == this.elementNode)
                    {
                        return;
                    }

                    // curatIdx counts matching elements seen so far, giving each ActingAttackBox
                    // element its ordinal among its own kind regardless of other children between
                    // them.
                    int curatIdx = 0;
                    for (int i = 0; i < elementNode.ChildNodes.Count; ++i)
                    {
                        // The as-cast yields null for non-element children such as text or
                        // comments, so they are skipped and not counted.
                        var tmp = this.elementNode.ChildNodes[i] as XmlElement;
                        // Contains is a substring test, so any child element whose name includes
                        // ActingAttackBox is counted, not only exact matches.
                        if (null != tmp && tmp.Name.Contains("ActingAttackBox"))
                        {
                            // Example: children [AnimationData, ActingAttackBox, ActEffect,
                            // ActingAttackBox] with index 1: the first match has curatIdx 0 and
                            // bumps it to 1; the second match equals 1 and is removed.
                            if (curatIdx == index)
                            {
                                this.elementNode.RemoveChild(tmp);
                                // Returning right after RemoveChild stops the loop over a child
                                // list that has just shrunk. If no match reaches index, the XML is
                                // left unchanged.
                                return;
                            }

                            curatIdx++;
                            continue;
                        }
                    }
                }

                /// <summary>
                /// Clears the CatchTargetTransform slot so a later bound AddCatchTargetTransform
                /// can attach a new object. With an element, the CatchTargetTransform child is
                /// removed and the field nulled together; without an element, only the field is
                /// cleared.
                /// </summary>
                public void RemoveCatchTargetTransform()
                {
                    if (null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("CatchTargetTransform") as XmlElement;
                        // If the frame has an element but no CatchTargetTransform child, the field
                        // is not cleared, even when it holds an object.
                        if (null != tmp)
                        {
                            // Removing the child is what frees the slot, since the Add method
                            // decides by looking for this element.
                            this.elementNode.RemoveChild(tmp);
                            this.m_oCatchTargetTransform = null;
                        }
                    }
                    else
                    {
                        // Unbound frame: only the in-memory value exists, so clearing the field is
                        // the whole removal.
                        this.m_oCatchTargetTransform = null;
                    }
                }

                /// <summary>
                /// Clears the AnimationData slot. Trace: a bound frame with an AnimationData child
                /// loses the child and the field becomes null; a bound frame without one keeps its
                /// field; an unbound frame just gets a null field.
                /// </summary>
                public void RemoveAnimationData()
                {
                    if (null != this.elementNode)
                    {
                        // Only the first direct child named AnimationData is removed; a second
                        // such child, if present, stays.
                        var tmp = this.elementNode.SelectSingleNode("AnimationData") as XmlElement;
                        if (null != tmp)
                        {
                            this.elementNode.RemoveChild(tmp);
                            this.m_oAnimationData = null;
                        }
                    }
                    else
                    {
                        this.m_oAnimationData = null;
                    }
                }

                /// <summary>
                /// Clears the ActFrequency slot in the same way, removing the child element and the
                /// field together when bound.
                /// </summary>
                public void RemoveActFrequency()
                {
                    if (null != this.elementNode)
                    {
                        var tmp = this.elementNode.SelectSingleNode("ActFrequency") as XmlElement;
                        // No ActFrequency child means nothing to remove, and m_oActFrequency keeps
                        // its value.
                        if (null != tmp)
                        {
                            this.elementNode.RemoveChild(tmp);
                            this.m_oActFrequency = null;
                        }
                    }
                    else
                    {
                        // Unbound frame: the field alone is cleared.
                        this.m_oActFrequency = null;
                    }
                }
            }
        }
    }

    #pragma warning restore 169, 219, 649, 1591
}
