/// <summary>
/// .xpl结构体类型
/// Time:2023-3-14 21:32:39
/// </summary>

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GameData
{
    public partial class XplActTemplate
    {
        public partial class StructActTemplate
        {
            public partial class FrameData
            {
                //---------------begin 分割 FrameData

                public void ParseFrameData()
                {
                    #region 特殊的属性
                    // Reads the frame number first. When the attribute is missing or empty,
                    // m_nFrameIndex keeps whatever value it held before this call, so parsing
                    // never resets it to a default.
                    if (elementNode.HasAttribute("FrameIndex"))
                    {
                        string value_str = elementNode.GetAttribute("FrameIndex");
                        if (!string.IsNullOrEmpty(value_str))
                        {
                            int result;
                            // TryParse accepts only a whole number in Int32 range. "12" sets the
                            // index to 12, while "1.5", "abc" or "3000000000" fail without
                            // throwing and fall through to the log line.
                            if (int.TryParse(value_str, out result))
                            {
                                m_nFrameIndex = result;
                            }
                            else
                            {
                                // A bad FrameIndex is only logged and the field is left unchanged.
                                // Parsing then goes on to the offset and every child element.
                                LSLog.Log(LSLogTag.XplTable, "<color=orange>FrameIndex parse error,value is " + value_str + "</color>");
                            }
                        }
                    }
                    // Offset is a comma-separated triple whose parts become the three components
                    // of the vector in order, for example "100,0,-50".
                    if (elementNode.HasAttribute("Offset"))
                    {
                        // Split keeps empty entries, so "1,,3" still gives three parts and the
                        // empty middle one is passed on to long.Parse.
                        string[] vals = elementNode.GetAttribute("Offset").Split(',');
                        if (vals.Length == 3)
                        {
                            // Unlike FrameIndex, each part goes through long.Parse, so a part that
                            // is not an integer (such as "1.5" or an empty entry) throws and ends
                            // ParseFrameData before any child element below is read. Surrounding
                            // spaces, as in "1, 2, 3", are accepted by the default integer style.
                            m_vecOffset = new LSVector(long.Parse(vals[0]), long.Parse(vals[1]), long.Parse(vals[2]));
                        }
                        else
                        {
                            // A wrong part count, such as "1,2" or "1,2,3,4", is only logged and
                            // leaves m_vecOffset as it was.
                            LSLog.Log(LSLogTag.XplTable, "Offset parse format error");
                        }
                    }
                    #endregion

                    //解析ActingAttackBox
                    m_oActingAttackBoxs = new List<ActingAttackBox>();
                    // Repeated children are gathered by walking every direct child of the frame
                    // element, not by XPath, so the list keeps document order. Serialize later
                    // writes the boxes in that same order.
                    for (int k = 0; k < elementNode.ChildNodes.Count; k++)
                    {
                        // The cast turns text, comment and whitespace nodes into null, and those
                        // are skipped.
                        XmlElement child_element = elementNode.ChildNodes[k] as XmlElement;
                        if (child_element == null)
                            continue;
                        else if (child_element.Name.Contains("ActingAttackBox"))
                        {
                            // The test is a substring match on the element name, so any direct
                            // child whose name merely contains "ActingAttackBox" is parsed as one,
                            // not only an exact match.
                            ActingAttackBox child = new ActingAttackBox();
                            // Each child is handed the shared document and its own element before
                            // its parser runs. These are the same two fields this method reads
                            // from, and AddActingAttackBox later relies on elementNode being set
                            // to place new siblings in the tree.
                            child.xmlDoc = xmlDoc;
                            child.elementNode = child_element;
                            child.ParseActingAttackBox();
                            // The list is created anew on every call, so after parsing it is empty
                            // rather than null when no box exists. Serialize then writes a count
                            // of 0 instead of -1.
                            m_oActingAttackBoxs.Add(child);
                        }
                    }

                    //CatchTargetTransform
                    XmlElement CatchTargetTransform_element = elementNode.SelectSingleNode("CatchTargetTransform") as XmlElement;
                    // SelectSingleNode with a bare name matches only a direct child, and only the
                    // first one if several share the name. When it is absent, the field is not
                    // cleared and keeps any earlier value.
                    if (CatchTargetTransform_element != null)
                    {
                        m_oCatchTargetTransform = new CatchTargetTransform();
                        m_oCatchTargetTransform.xmlDoc = xmlDoc;
                        m_oCatchTargetTransform.elementNode = CatchTargetTransform_element;
                        // The child reads its own content only after both fields above are
                        // assigned, so the order of these lines matters.
                        m_oCatchTargetTransform.ParseCatchTargetTransform();
                    }

                    //AnimationData
                    XmlElement AnimationData_element = elementNode.SelectSingleNode("AnimationData") as XmlElement;
                    // AnimationData uses the same optional single-child pattern: an object is
                    // created only when the element exists, otherwise the field is left untouched.
                    if (AnimationData_element != null)
                    {
                        m_oAnimationData = new AnimationData();
                        m_oAnimationData.xmlDoc = xmlDoc;
                        m_oAnimationData.elementNode = AnimationData_element;
                        m_oAnimationData.ParseAnimationData();
                    }

                    //ActFrequency
                    XmlElement ActFrequency_element = elementNode.SelectSingleNode("ActFrequency") as XmlElement;
                    // ActFrequency is read the same way as the previous single elements. In the
                    // binary stream its flag follows AnimationData's.
                    if (ActFrequency_element != null)
                    {
                        m_oActFrequency = new ActFrequency();
                        m_oActFrequency.xmlDoc = xmlDoc;
                        m_oActFrequency.elementNode = ActFrequency_element;
                        m_oActFrequency.ParseActFrequency();
                    }

                    //ActSkillClass
                    XmlElement ActSkillClass_element = elementNode.SelectSingleNode("ActSkillClass") as XmlElement;
                    // ActSkillClass is the last single element before the effect and sound lists,
                    // and its position here matches the order used by Serialize.
                    if (ActSkillClass_element != null)
                    {
                        m_oActSkillClass = new ActSkillClass();
                        m_oActSkillClass.xmlDoc = xmlDoc;
                        m_oActSkillClass.elementNode = ActSkillClass_element;
                        m_oActSkillClass.ParseActSkillClass();
                    }

                    //解析ActEffect
                    m_oActEffects = new List<XplCommon.ActEffect>();
                    // This is a second full walk over the same children, this time collecting
                    // names containing "ActEffect". A frame with n children is walked once for
                    // each of the six list kinds.
                    for (int k = 0; k < elementNode.ChildNodes.Count; k++)
                    {
                        XmlElement child_element = elementNode.ChildNodes[k] as XmlElement;
                        if (child_element == null)
                            continue;
                        else if (child_element.Name.Contains("ActEffect"))
                        {
                            // Effects use the XplCommon type rather than a type nested in this
                            // template, but are parsed through the same xmlDoc/elementNode
                            // handoff.
                            XplCommon.ActEffect child = new XplCommon.ActEffect();
                            child.xmlDoc = xmlDoc;
                            child.elementNode = child_element;
                            child.ParseActEffect();
                            m_oActEffects.Add(child);
                        }
                    }

                    //解析ActSound
                    m_oActSounds = new List<XplCommon.ActSound>();
                    // The sound walk follows the same substring rule, so the order of sounds in
                    // the list is the document order of matching elements.
                    for (int k = 0; k < elementNode.ChildNodes.Count; k++)
                    {
                        XmlElement child_element = elementNode.ChildNodes[k] as XmlElement;
                        if (child_element == null)
                            continue;
                        else if (child_element.Name.Contains("ActSound"))
                        {
                            XplCommon.ActSound child = new XplCommon.ActSound();
                            child.xmlDoc = xmlDoc;
                            child.elementNode = child_element;
                            child.ParseActSound();
                            m_oActSounds.Add(child);
                        }
                    }

                    //TwinkleData
                    XmlElement TwinkleData_element = elementNode.SelectSingleNode("TwinkleData") as XmlElement;
                    // TwinkleData and TwinkleDataAlpha share one type and one parser method. Only
                    // the element name decides which of the two fields gets filled.
                    if (TwinkleData_element != null)
                    {
                        m_oTwinkleData = new XplCommon.TwinkleData();
                        m_oTwinkleData.xmlDoc = xmlDoc;
                        m_oTwinkleData.elementNode = TwinkleData_element;
                        m_oTwinkleData.ParseTwinkleData();
                    }

                    //TwinkleDataAlpha
                    XmlElement TwinkleDataAlpha_element = elementNode.SelectSingleNode("TwinkleDataAlpha") as XmlElement;
                    // Reading "TwinkleDataAlpha" into its own field keeps it separate from the
                    // plain TwinkleData, even though both are parsed by ParseTwinkleData.
                    if (TwinkleDataAlpha_element != null)
                    {
                        m_oTwinkleDataAlpha = new XplCommon.TwinkleData();
                        m_oTwinkleDataAlpha.xmlDoc = xmlDoc;
                        m_oTwinkleDataAlpha.elementNode = TwinkleDataAlpha_element;
                        m_oTwinkleDataAlpha.ParseTwinkleData();
                    }

                    //CommonVoice
                    XmlElement CommonVoice_element = elementNode.SelectSingleNode("CommonVoice") as XmlElement;
                    // CommonVoice is optional and single. If more than one such element exists,
                    // only the first is read.
                    if (CommonVoice_element != null)
                    {
                        m_oCommonVoice = new CommonVoice();
                        m_oCommonVoice.xmlDoc = xmlDoc;
                        m_oCommonVoice.elementNode = CommonVoice_element;
                        m_oCommonVoice.ParseCommonVoice();
                    }

                    //解析SplashScreenData
                    m_oSplashScreenDatas = new List<SplashScreenData>();
                    // Splash-screen entries are collected into a list in document order. The list
                    // is again non-null afterwards, even when empty.
                    for (int k = 0; k < elementNode.ChildNodes.Count; k++)
                    {
                        XmlElement child_element = elementNode.ChildNodes[k] as XmlElement;
                        if (child_element == null)
                            continue;
                        else if (child_element.Name.Contains("SplashScreenData"))
                        {
                            SplashScreenData child = new SplashScreenData();
                            child.xmlDoc = xmlDoc;
                            child.elementNode = child_element;
                            child.ParseSplashScreenData();
                            m_oSplashScreenDatas.Add(child);
                        }
                    }

                    //ActingDarkScreen
                    XmlElement ActingDarkScreen_element = elementNode.SelectSingleNode("ActingDarkScreen") as XmlElement;
                    // ActingDarkScreen is a single optional element placed between the splash list
                    // and the camera-control list in the stream order.
                    if (ActingDarkScreen_element != null)
                    {
                        m_oActingDarkScreen = new XplCommon.ActingDarkScreen();
                        m_oActingDarkScreen.xmlDoc = xmlDoc;
                        m_oActingDarkScreen.elementNode = ActingDarkScreen_element;
                        m_oActingDarkScreen.ParseActingDarkScreen();
                    }

                    //解析ActingCameraControl
                    m_oActingCameraControls = new List<XplCommon.ActingCameraControl>();
                    // Camera controls are collected like the other lists. Each item's parser is
                    // given its own element, not the frame element.
                    for (int k = 0; k < elementNode.ChildNodes.Count; k++)
                    {
                        XmlElement child_element = elementNode.ChildNodes[k] as XmlElement;
                        if (child_element == null)
                            continue;
                        else if (child_element.Name.Contains("ActingCameraControl"))
                        {
                            XplCommon.ActingCameraControl child = new XplCommon.ActingCameraControl();
                            child.xmlDoc = xmlDoc;
                            child.elementNode = child_element;
                            child.ParseActingCameraControl();
                            m_oActingCameraControls.Add(child);
                        }
                    }

                    //FlashParamData
                    XmlElement FlashParamData_element = elementNode.SelectSingleNode("FlashParamData") as XmlElement;
                    // FlashParamData is created only when present. On a repeated parse without the
                    // element, the earlier object survives.
                    if (FlashParamData_element != null)
                    {
                        m_oFlashParamData = new FlashParamData();
                        m_oFlashParamData.xmlDoc = xmlDoc;
                        m_oFlashParamData.elementNode = FlashParamData_element;
                        m_oFlashParamData.ParseFlashParamData();
                    }

                    //FastMoveParamData
                    XmlElement FastMoveParamData_element = elementNode.SelectSingleNode("FastMoveParamData") as XmlElement;
                    // FastMoveParamData follows the same single-element rule as FlashParamData.
                    if (FastMoveParamData_element != null)
                    {
                        m_oFastMoveParamData = new FastMoveParamData();
                        m_oFastMoveParamData.xmlDoc = xmlDoc;
                        m_oFastMoveParamData.elementNode = FastMoveParamData_element;
                        m_oFastMoveParamData.ParseFastMoveParamData();
                    }

                    //ActingScaleChange
                    XmlElement ActingScaleChange_element = elementNode.SelectSingleNode("ActingScaleChange") as XmlElement;
                    // The element name "ActingScaleChange" maps to the XplCommon ScaleChange type
                    // and its ParseScaleChange method.
                    if (ActingScaleChange_element != null)
                    {
                        m_oActingScaleChange = new XplCommon.ScaleChange();
                        m_oActingScaleChange.xmlDoc = xmlDoc;
                        m_oActingScaleChange.elementNode = ActingScaleChange_element;
                        m_oActingScaleChange.ParseScaleChange();
                    }

                    //ActCameraShake
                    XmlElement ActCameraShake_element = elementNode.SelectSingleNode("ActCameraShake") as XmlElement;
                    // ActCameraShake is read only as a direct child. A shake element nested deeper
                    // inside another child is not picked up by this query.
                    if (ActCameraShake_element != null)
                    {
                        m_oActCameraShake = new XplCommon.ActCameraShake();
                        m_oActCameraShake.xmlDoc = xmlDoc;
                        m_oActCameraShake.elementNode = ActCameraShake_element;
                        m_oActCameraShake.ParseActCameraShake();
                    }

                    //ActingGhostingParam一个元素
                    XmlElement ActingGhostingParam_element = elementNode.SelectSingleNode("ActingGhostingParam") as XmlElement;
                    // Ghosting parameters, colour shift and ghost image that follow are three
                    // separate single elements, each filled independently.
                    if (ActingGhostingParam_element != null)
                    {
                        m_oActingGhostingParam = new ActingGhostingParam();
                        m_oActingGhostingParam.xmlDoc = xmlDoc;
                        m_oActingGhostingParam.elementNode = ActingGhostingParam_element;
                        m_oActingGhostingParam.ParseActingGhostingParam();
                    }

                    //一个元素
                    XmlElement ColorShift_element = elementNode.SelectSingleNode("ColorShift") as XmlElement;
                    // ColorShift is optional. Its absence leaves m_oColorShift unchanged.
                    if (ColorShift_element != null)
                    {
                        m_oColorShift = new ColorShift();
                        m_oColorShift.xmlDoc = xmlDoc;
                        m_oColorShift.elementNode = ColorShift_element;
                        m_oColorShift.ParseColorShift();
                    }

                    //一个元素
                    XmlElement GhostImage_element = elementNode.SelectSingleNode("GhostImage") as XmlElement;
                    // GhostImage is read the same way and is kept distinct from the ghosting
                    // parameters above.
                    if (GhostImage_element != null)
                    {
                        m_oGhostImage = new GhostImage();
                        m_oGhostImage.xmlDoc = xmlDoc;
                        m_oGhostImage.elementNode = GhostImage_element;
                        m_oGhostImage.ParseGhostImage();
                    }

                    //一个元素
                    XmlElement ScreenBlackWhiteFlash_element = elementNode.SelectSingleNode("ScreenBlackWhiteFlash") as XmlElement;
                    // ScreenBlackWhiteFlash is parsed only when its element exists directly under
                    // the frame.
                    if (ScreenBlackWhiteFlash_element != null)
                    {
                        m_oScreenBlackWhiteFlash = new ScreenBlackWhiteFlash();
                        m_oScreenBlackWhiteFlash.xmlDoc = xmlDoc;
                        m_oScreenBlackWhiteFlash.elementNode = ScreenBlackWhiteFlash_element;
                        m_oScreenBlackWhiteFlash.ParseScreenBlackWhiteFlash();
                    }

                    //一个元素
                    XmlElement ActingSlowdown_element = elementNode.SelectSingleNode("ActingSlowdown") as XmlElement;
                    // ActingSlowdown and ActingKeepSlowdown, which follows, are independent
                    // elements, and either may appear without the other.
                    if (ActingSlowdown_element != null)
                    {
                        m_oActingSlowdown = new ActingSlowdown();
                        m_oActingSlowdown.xmlDoc = xmlDoc;
                        m_oActingSlowdown.elementNode = ActingSlowdown_element;
                        m_oActingSlowdown.ParseActingSlowdown();
                    }

                    //一个元素
                    XmlElement ActingKeepSlowdown_element = elementNode.SelectSingleNode("ActingKeepSlowdown") as XmlElement;
                    // ActingKeepSlowdown is looked up by exact name through SelectSingleNode,
                    // unlike the list loops' substring test.
                    if (ActingKeepSlowdown_element != null)
                    {
                        m_oActingKeepSlowdown = new ActingKeepSlowdown();
                        m_oActingKeepSlowdown.xmlDoc = xmlDoc;
                        m_oActingKeepSlowdown.elementNode = ActingKeepSlowdown_element;
                        m_oActingKeepSlowdown.ParseActingKeepSlowdown();
                    }

                    //一个元素
                    XmlElement ActingOutScreenEff_element = elementNode.SelectSingleNode("ActingOutScreenEff") as XmlElement;
                    // ActingOutScreenEff is an optional single child, written later in the stream
                    // right after ActingKeepSlowdown.
                    if (ActingOutScreenEff_element != null)
                    {
                        m_oActingOutScreenEff = new ActingOutScreenEff();
                        m_oActingOutScreenEff.xmlDoc = xmlDoc;
                        m_oActingOutScreenEff.elementNode = ActingOutScreenEff_element;
                        m_oActingOutScreenEff.ParseActingOutScreenEff();
                    }

                    //发射炮弹
                    XmlElement DischargeMissile_element = elementNode.SelectSingleNode("DischargeMissile") as XmlElement;
                    // DischargeMissile is an optional single child. Only the first matching
                    // element is used.
                    if (DischargeMissile_element != null)
                    {
                        m_oDischargeMissile = new DischargeMissile();
                        m_oDischargeMissile.xmlDoc = xmlDoc;
                        m_oDischargeMissile.elementNode = DischargeMissile_element;
                        m_oDischargeMissile.ParseDischargeMissile();
                    }

                    //一个元素
                    XmlElement WarningEffect_element = elementNode.SelectSingleNode("WarningEffect") as XmlElement;
                    // WarningEffect is the last single element before the ChangeSkin list,
                    // matching the Serialize order.
                    if (WarningEffect_element != null)
                    {
                        m_oWarningEffect = new WarningEffect();
                        m_oWarningEffect.xmlDoc = xmlDoc;
                        m_oWarningEffect.elementNode = WarningEffect_element;
                        m_oWarningEffect.ParseWarningEffect();
                    }

                    //解析ChangeSkin
                    m_oChangeSkins = new List<ChangeSkin>();
                    // The ChangeSkin list is the sixth and last list collected, and its items keep
                    // document order.
                    for (int k = 0; k < elementNode.ChildNodes.Count; k++)
                    {
                        XmlElement child_element = elementNode.ChildNodes[k] as XmlElement;
                        if (child_element == null)
                            continue;
                        else if (child_element.Name.Contains("ChangeSkin"))
                        {
                            ChangeSkin child = new ChangeSkin();
                            child.xmlDoc = xmlDoc;
                            child.elementNode = child_element;
                            child.ParseChangeSkin();
                            m_oChangeSkins.Add(child);
                        }
                    }
        
                    //一个元素
                    XmlElement SteadyData_element = elementNode.SelectSingleNode("SteadyData") as XmlElement;
                    // SteadyData is a single optional element, independent of EndSteadyData below.
                    if (SteadyData_element != null)
                    {
                        m_oSteadyData = new SteadyData();
                        m_oSteadyData.xmlDoc = xmlDoc;
                        m_oSteadyData.elementNode = SteadyData_element;
                        m_oSteadyData.ParseSteadyData();
                    }

                    //一个元素
                    XmlElement EndSteadyData_element = elementNode.SelectSingleNode("EndSteadyData") as XmlElement;
                    // EndSteadyData is read by exact element name, so it is not confused with
                    // SteadyData even though one name contains the other.
                    if (EndSteadyData_element != null)
                    {
                        m_oEndSteadyData = new EndSteadyData();
                        m_oEndSteadyData.xmlDoc = xmlDoc;
                        m_oEndSteadyData.elementNode = EndSteadyData_element;
                        m_oEndSteadyData.ParseEndSteadyData();
                    }

                    //一个元素
                    XmlElement Event_element = elementNode.SelectSingleNode("Event") as XmlElement;
                    // Event is the final child read here and also the final item Serialize writes.
                    if (Event_element != null)
                    {
                        m_oEvent = new Event();
                        m_oEvent.xmlDoc = xmlDoc;
                        m_oEvent.elementNode = Event_element;
                        m_oEvent.ParseEvent();
                    }
                }
        
                /// <summary>
                /// Writes the frame as a flat sequence in a fixed order that Deserialize reads back
                /// step by step. The stream holds no names or lengths, so adding, removing or
                /// reordering one entry on only one side shifts every later read. For example, a
                /// parsed frame with index 5, two attack boxes and only an AnimationData writes 5,
                /// the offset, 2, box, box, false, true plus the AnimationData, then false or a
                /// count for every remaining entry.
                /// </summary>
                public void Serialize(BinaryWriter bw)
                {
                    // The index goes out as a 4-byte Int32, matched by ReadInt32 at the start of
                    // Deserialize.
                    bw.Write(m_nFrameIndex);
                    // The offset is written by DataUtil.Write and read back by
                    // DataUtil.ReadLSVector, so those two helpers must use the same layout.
                    DataUtil.Write(bw, m_vecOffset);
                    // Lists are encoded as an Int32 count followed by each item's own data, with
                    // no per-item length.
                    if (m_oActingAttackBoxs != null)
                    {
                        // The count is taken once and used for both the prefix and the loop, so
                        // the number written always equals the number of items that follow.
                        int total_ActingAttackBoxs = m_oActingAttackBoxs.Count;
                        bw.Write(total_ActingAttackBoxs);
                        for (int i = 0; i < total_ActingAttackBoxs; i++)
                        {
                            m_oActingAttackBoxs[i].Serialize(bw);
                        }
                    }
                    else
                    {
                        // A null list is marked with -1, which keeps it distinct from an empty
                        // list written as 0.
                        bw.Write(-1);
                    }
                    // Single optional items are prefixed by a one-byte bool: true followed by the
                    // item's fields, or false with nothing after it.
                    if (m_oCatchTargetTransform != null)
                    {
                        bw.Write(true);
                        m_oCatchTargetTransform.Serialize(bw);
                    }
                    else
                    {
                        // Writing false keeps the stream aligned, because Deserialize always reads
                        // one bool here.
                        bw.Write(false);
                    }
                    if (m_oAnimationData != null)
                    {
                        bw.Write(true);
                        m_oAnimationData.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oActFrequency != null)
                    {
                        bw.Write(true);
                        m_oActFrequency.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oActSkillClass != null)
                    {
                        bw.Write(true);
                        m_oActSkillClass.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    // The effect list comes right after ActSkillClass's flag and uses the same
                    // count-or-minus-one encoding.
                    if (m_oActEffects != null)
                    {
                        int total_ActEffects = m_oActEffects.Count;
                        bw.Write(total_ActEffects);
                        for (int i = 0; i < total_ActEffects; i++)
                        {
                            m_oActEffects[i].Serialize(bw);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                    // The sound list directly follows the effects.
                    if (m_oActSounds != null)
                    {
                        int total_ActSounds = m_oActSounds.Count;
                        bw.Write(total_ActSounds);
                        for (int i = 0; i < total_ActSounds; i++)
                        {
                            m_oActSounds[i].Serialize(bw);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                    // The plain TwinkleData flag is written before the alpha variant, and
                    // Deserialize reads them in that order.
                    if (m_oTwinkleData != null)
                    {
                        bw.Write(true);
                        m_oTwinkleData.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    // The alpha variant has its own flag, so either twinkle item can be present
                    // without the other.
                    if (m_oTwinkleDataAlpha != null)
                    {
                        bw.Write(true);
                        m_oTwinkleDataAlpha.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oCommonVoice != null)
                    {
                        bw.Write(true);
                        m_oCommonVoice.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    // The splash-screen list is written after CommonVoice and before
                    // ActingDarkScreen.
                    if (m_oSplashScreenDatas != null)
                    {
                        int total_SplashScreenDatas = m_oSplashScreenDatas.Count;
                        bw.Write(total_SplashScreenDatas);
                        for (int i = 0; i < total_SplashScreenDatas; i++)
                        {
                            m_oSplashScreenDatas[i].Serialize(bw);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                    if (m_oActingDarkScreen != null)
                    {
                        bw.Write(true);
                        m_oActingDarkScreen.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    // The camera-control list sits between ActingDarkScreen and FlashParamData in
                    // the stream.
                    if (m_oActingCameraControls != null)
                    {
                        int total_ActingCameraControls = m_oActingCameraControls.Count;
                        bw.Write(total_ActingCameraControls);
                        for (int i = 0; i < total_ActingCameraControls; i++)
                        {
                            m_oActingCameraControls[i].Serialize(bw);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                    // From here to WarningEffect, every entry is a bool flag with an optional
                    // payload, in the same order as ParseFrameData reads the elements.
                    if (m_oFlashParamData != null)
                    {
                        bw.Write(true);
                        m_oFlashParamData.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oFastMoveParamData != null)
                    {
                        bw.Write(true);
                        m_oFastMoveParamData.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oActingScaleChange != null)
                    {
                        bw.Write(true);
                        m_oActingScaleChange.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oActCameraShake != null)
                    {
                        bw.Write(true);
                        m_oActCameraShake.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oActingGhostingParam != null)
                    {
                        bw.Write(true);
                        m_oActingGhostingParam.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oColorShift != null)
                    {
                        bw.Write(true);
                        m_oColorShift.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oGhostImage != null)
                    {
                        bw.Write(true);
                        m_oGhostImage.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oScreenBlackWhiteFlash != null)
                    {
                        bw.Write(true);
                        m_oScreenBlackWhiteFlash.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oActingSlowdown != null)
                    {
                        bw.Write(true);
                        m_oActingSlowdown.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oActingKeepSlowdown != null)
                    {
                        bw.Write(true);
                        m_oActingKeepSlowdown.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oActingOutScreenEff != null)
                    {
                        bw.Write(true);
                        m_oActingOutScreenEff.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oDischargeMissile != null)
                    {
                        bw.Write(true);
                        m_oDischargeMissile.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oWarningEffect != null)
                    {
                        bw.Write(true);
                        m_oWarningEffect.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    // ChangeSkins is the last list in the stream. Only three single items
                    // (SteadyData, EndSteadyData, Event) follow it.
                    if (m_oChangeSkins != null)
                    {
                        int total_ChangeSkins = m_oChangeSkins.Count;
                        bw.Write(total_ChangeSkins);
                        for (int i = 0; i < total_ChangeSkins; i++)
                        {
                            m_oChangeSkins[i].Serialize(bw);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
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
                    if (m_oEndSteadyData != null)
                    {
                        bw.Write(true);
                        m_oEndSteadyData.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    // Event closes the frame's data. Nothing is written after its flag or payload.
                    if (m_oEvent != null)
                    {
                        bw.Write(true);
                        m_oEvent.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
        
                /// <summary>
                /// Reads back exactly what Serialize wrote, in the same order. It fills only what
                /// the stream marks as present and never sets a field to null, so calling it on an
                /// object that already holds data can leave stale values where the stream says
                /// "absent".
                /// </summary>
                public void Deserialize(BinaryReader br)
                {
                    // The index is read as Int32 first, matching the first write in Serialize.
                    m_nFrameIndex = br.ReadInt32();
                    // The offset must be consumed before any count, otherwise the attack-box count
                    // would be read from the vector's bytes.
                    m_vecOffset = DataUtil.ReadLSVector(br);
                    // This count may be -1 for a null list, 0 for an empty one, or the number of
                    // boxes that follow.
                    int total_ActingAttackBoxs = br.ReadInt32();
                    // On -1 the field is left as it was rather than set to null. Any other
                    // negative count creates an empty list, because the loop below never runs.
                    if (total_ActingAttackBoxs != -1)
                    {
                        m_oActingAttackBoxs = new List<ActingAttackBox>();
                        ActingAttackBox tmp_ActingAttackBoxs;
                        // Each box reads its own fields from the same reader, so the position
                        // after the loop is the start of the CatchTargetTransform flag.
                        for (int i = 0; i < total_ActingAttackBoxs; i++)
                        {
                            tmp_ActingAttackBoxs = new ActingAttackBox();
                            tmp_ActingAttackBoxs.Deserialize(br);
                            m_oActingAttackBoxs.Add(tmp_ActingAttackBoxs);
                        }
                    }
                    // ReadBoolean consumes one byte. When it is false, nothing else was written
                    // for this entry and the existing field is kept.
                    bool has_CatchTargetTransform = br.ReadBoolean();
                    if (has_CatchTargetTransform)
                    {
                         // A new object is created before its Deserialize call, so the item never
                         // shares state with any previous value of the field.
                         m_oCatchTargetTransform = new CatchTargetTransform();
                         m_oCatchTargetTransform.Deserialize(br);
                    }
                    bool has_AnimationData = br.ReadBoolean();
                    if (has_AnimationData)
                    {
                         m_oAnimationData = new AnimationData();
                         m_oAnimationData.Deserialize(br);
                    }
                    bool has_ActFrequency = br.ReadBoolean();
                    if (has_ActFrequency)
                    {
                         m_oActFrequency = new ActFrequency();
                         m_oActFrequency.Deserialize(br);
                    }
                    bool has_ActSkillClass = br.ReadBoolean();
                    if (has_ActSkillClass)
                    {
                         m_oActSkillClass = new ActSkillClass();
                         m_oActSkillClass.Deserialize(br);
                    }
                    // The effect count follows ActSkillClass, mirroring the write order.
                    int total_ActEffects = br.ReadInt32();
                    if (total_ActEffects != -1)
                    {
                        m_oActEffects = new List<XplCommon.ActEffect>();
                        XplCommon.ActEffect tmp_ActEffects;
                        for (int i = 0; i < total_ActEffects; i++)
                        {
                            tmp_ActEffects = new XplCommon.ActEffect();
                            tmp_ActEffects.Deserialize(br);
                            m_oActEffects.Add(tmp_ActEffects);
                        }
                    }
                    // The sound count is read right after the last effect item.
                    int total_ActSounds = br.ReadInt32();
                    if (total_ActSounds != -1)
                    {
                        m_oActSounds = new List<XplCommon.ActSound>();
                        XplCommon.ActSound tmp_ActSounds;
                        for (int i = 0; i < total_ActSounds; i++)
                        {
                            tmp_ActSounds = new XplCommon.ActSound();
                            tmp_ActSounds.Deserialize(br);
                            m_oActSounds.Add(tmp_ActSounds);
                        }
                    }
                    // The plain TwinkleData flag comes before the alpha flag, as written.
                    bool has_TwinkleData = br.ReadBoolean();
                    if (has_TwinkleData)
                    {
                         m_oTwinkleData = new XplCommon.TwinkleData();
                         m_oTwinkleData.Deserialize(br);
                    }
                    bool has_TwinkleDataAlpha = br.ReadBoolean();
                    if (has_TwinkleDataAlpha)
                    {
                         m_oTwinkleDataAlpha = new XplCommon.TwinkleData();
                         m_oTwinkleDataAlpha.Deserialize(br);
                    }
                    bool has_CommonVoice = br.ReadBoolean();
                    if (has_CommonVoice)
                    {
                         m_oCommonVoice = new CommonVoice();
                         m_oCommonVoice.Deserialize(br);
                    }
                    // The splash-screen count follows the CommonVoice entry.
                    int total_SplashScreenDatas = br.ReadInt32();
                    if (total_SplashScreenDatas != -1)
                    {
                        m_oSplashScreenDatas = new List<SplashScreenData>();
                        SplashScreenData tmp_SplashScreenDatas;
                        for (int i = 0; i < total_SplashScreenDatas; i++)
                        {
                            tmp_SplashScreenDatas = new SplashScreenData();
                            tmp_SplashScreenDatas.Deserialize(br);
                            m_oSplashScreenDatas.Add(tmp_SplashScreenDatas);
                        }
                    }
                    bool has_ActingDarkScreen = br.ReadBoolean();
                    if (has_ActingDarkScreen)
                    {
                         m_oActingDarkScreen = new XplCommon.ActingDarkScreen();
                         m_oActingDarkScreen.Deserialize(br);
                    }
                    // The camera-control count follows the ActingDarkScreen entry.
                    int total_ActingCameraControls = br.ReadInt32();
                    if (total_ActingCameraControls != -1)
                    {
                        m_oActingCameraControls = new List<XplCommon.ActingCameraControl>();
                        XplCommon.ActingCameraControl tmp_ActingCameraControls;
                        for (int i = 0; i < total_ActingCameraControls; i++)
                        {
                            tmp_ActingCameraControls = new XplCommon.ActingCameraControl();
                            tmp_ActingCameraControls.Deserialize(br);
                            m_oActingCameraControls.Add(tmp_ActingCameraControls);
                        }
                    }
                    bool has_FlashParamData = br.ReadBoolean();
                    if (has_FlashParamData)
                    {
                         m_oFlashParamData = new FlashParamData();
                         m_oFlashParamData.Deserialize(br);
                    }
                    bool has_FastMoveParamData = br.ReadBoolean();
                    if (has_FastMoveParamData)
                    {
                         m_oFastMoveParamData = new FastMoveParamData();
                         m_oFastMoveParamData.Deserialize(br);
                    }
                    // ActingScaleChange is read into the XplCommon ScaleChange type, matching what
                    // Serialize wrote for that field.
                    bool has_ActingScaleChange = br.ReadBoolean();
                    if (has_ActingScaleChange)
                    {
                         m_oActingScaleChange = new XplCommon.ScaleChange();
                         m_oActingScaleChange.Deserialize(br);
                    }
                    bool has_ActCameraShake = br.ReadBoolean();
                    if (has_ActCameraShake)
                    {
                         m_oActCameraShake = new XplCommon.ActCameraShake();
                         m_oActCameraShake.Deserialize(br);
                    }
                    bool has_ActingGhostingParam = br.ReadBoolean();
                    if (has_ActingGhostingParam)
                    {
                         m_oActingGhostingParam = new ActingGhostingParam();
                         m_oActingGhostingParam.Deserialize(br);
                    }
                    bool has_ColorShift = br.ReadBoolean();
                    if (has_ColorShift)
                    {
                         m_oColorShift = new ColorShift();
                         m_oColorShift.Deserialize(br);
                    }
                    bool has_GhostImage = br.ReadBoolean();
                    if (has_GhostImage)
                    {
                         m_oGhostImage = new GhostImage();
                         m_oGhostImage.Deserialize(br);
                    }
                    bool has_ScreenBlackWhiteFlash = br.ReadBoolean();
                    if (has_ScreenBlackWhiteFlash)
                    {
                         m_oScreenBlackWhiteFlash = new ScreenBlackWhiteFlash();
                         m_oScreenBlackWhiteFlash.Deserialize(br);
                    }
                    bool has_ActingSlowdown = br.ReadBoolean();
                    if (has_ActingSlowdown)
                    {
                         m_oActingSlowdown = new ActingSlowdown();
                         m_oActingSlowdown.Deserialize(br);
                    }
                    bool has_ActingKeepSlowdown = br.ReadBoolean();
                    if (has_ActingKeepSlowdown)
                    {
                         m_oActingKeepSlowdown = new ActingKeepSlowdown();
                         m_oActingKeepSlowdown.Deserialize(br);
                    }
                    bool has_ActingOutScreenEff = br.ReadBoolean();
                    if (has_ActingOutScreenEff)
                    {
                         m_oActingOutScreenEff = new ActingOutScreenEff();
                         m_oActingOutScreenEff.Deserialize(br);
                    }
                    bool has_DischargeMissile = br.ReadBoolean();
                    if (has_DischargeMissile)
                    {
                         m_oDischargeMissile = new DischargeMissile();
                         m_oDischargeMissile.Deserialize(br);
                    }
                    bool has_WarningEffect = br.ReadBoolean();
                    if (has_WarningEffect)
                    {
                         m_oWarningEffect = new WarningEffect();
                         m_oWarningEffect.Deserialize(br);
                    }
                    // The ChangeSkin count follows the WarningEffect entry. A count of 3, for
                    // example, reads three ChangeSkin items back to back.
                    int total_ChangeSkins = br.ReadInt32();
                    if (total_ChangeSkins != -1)
                    {
                        m_oChangeSkins = new List<ChangeSkin>();
                        ChangeSkin tmp_ChangeSkins;
                        for (int i = 0; i < total_ChangeSkins; i++)
                        {
                            tmp_ChangeSkins = new ChangeSkin();
                            tmp_ChangeSkins.Deserialize(br);
                            m_oChangeSkins.Add(tmp_ChangeSkins);
                        }
                    }
                    bool has_SteadyData = br.ReadBoolean();
                    if (has_SteadyData)
                    {
                         m_oSteadyData = new SteadyData();
                         m_oSteadyData.Deserialize(br);
                    }
                    bool has_EndSteadyData = br.ReadBoolean();
                    if (has_EndSteadyData)
                    {
                         m_oEndSteadyData = new EndSteadyData();
                         m_oEndSteadyData.Deserialize(br);
                    }
                    // Event is the last entry. After it, the reader sits at the first byte beyond
                    // this frame.
                    bool has_Event = br.ReadBoolean();
                    if (has_Event)
                    {
                         m_oEvent = new Event();
                         m_oEvent.Deserialize(br);
                    }
                }
        
                /// <summary>
                /// Adds obj to the attack-box list. When this frame is backed by XML, it also gives
                /// obj a new "ActingAttackBox" element under this frame's element, keeping list
                /// order and element order in step.
                /// </summary>
                public void AddActingAttackBox(ActingAttackBox obj, ActingAttackBox AfterObj = null)
                {
                    // The list is created on demand, which covers a frame that was never parsed or
                    // whose box count was -1 on Deserialize.
                    if(m_oActingAttackBoxs == null)
                    {
                        m_oActingAttackBoxs = new List<ActingAttackBox>();
                    }
                    // The index stays -1 unless AfterObj is found in the list, and -1 selects
                    // appending below.
                    int index = -1;
                    // With no document or element, for example a frame filled only by Deserialize
                    // (which sets neither), just the list changes and obj is always appended.
                    if (xmlDoc != null && elementNode != null)
                    {
                        // obj's earlier element, if it is attached anywhere, is detached first so
                        // the same box is not left in two places in the tree.
                        if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                        {
                            // The removed element's content is not carried over. obj is pointed at
                            // a brand-new element below.
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                        }
                        // The new element is created with no attributes or children.
                        XmlElement new_element = xmlDoc.CreateElement("ActingAttackBox");
                        // Placement next to AfterObj needs AfterObj to have an element and the
                        // list to be non-empty. Otherwise the element is appended.
                        if (AfterObj != null && AfterObj.elementNode != null && m_oActingAttackBoxs.Count > 0)
                        {
                            // The search runs from the end and compares references, so if AfterObj
                            // occurs more than once, the last occurrence is used.
                            for (int i = m_oActingAttackBoxs.Count - 1; i > -1; i--)
                            {
                                if (m_oActingAttackBoxs[i] == AfterObj)
                                {
                                    index = i;
                                    break;
                                }
                            }
                            // The new element goes immediately before AfterObj's element, not
                            // after it. InsertBefore throws an ArgumentException if that element
                            // is not a child of this frame's element. The XML insert happens even
                            // when AfterObj was not found in the list, in which case the list
                            // appends while the tree inserts.
                            elementNode.InsertBefore(new_element, AfterObj.elementNode);
                        }
                        else
                        {
                            // With no reference box, the element becomes the last child, after any
                            // other children such as Event.
                            elementNode.AppendChild(new_element);
                        }
                        // obj now refers to the new element, so later edits made through obj land
                        // in this frame's part of the tree.
                        obj.xmlDoc = xmlDoc;
                        obj.elementNode = new_element as XmlElement;
                    }
                    // -1 here means no XML backing, no usable AfterObj, or AfterObj not in the
                    // list. In each case obj goes to the end.
                    if(index == -1)
                    {
                        m_oActingAttackBoxs.Add(obj);
                    }
                    else
                    {
                        // Inserting at AfterObj's index pushes AfterObj one place later, so obj
                        // ends up in front of it. With the list [A,B,C] and AfterObj B, the index
                        // is 1 and the list becomes [A,obj,B,C], matching where the element was
                        // placed in the tree.
                        m_oActingAttackBoxs.Insert(index, obj);
                    }
                }
            }
        }
    }
}
