/*
 * Reads up to 39 optional child elements of an event's XML element into typed member objects, then
 * writes those members to a binary stream as a sequence of flagged entries. ParseEvent looks up
 * each child by name. For every child it finds, it creates the matching object, gives it the
 * shared xmlDoc and that child's own element, and calls the object's parse method; a missing child
 * leaves its member untouched. Serialize walks the same 39 members in the same order. For each one
 * it writes a true byte followed by that member's own output when the member is set, or a lone
 * false byte when it is null. The flags carry no names, so the fixed member order is what ties
 * each flag to its payload.
 */
#region using

using System.IO;
using System.Xml;
using static GameData.XplCommon;

#endregion

namespace GameData
{
    public partial class XplActTemplate
    {
        public partial class StructActTemplate
        {
            public partial class FrameData
            {
                public partial class Event
                {
                    /// <summary>
                    /// Requires elementNode to be set before the call; if it is null, the first
                    /// lookup throws NullReferenceException. Every lookup is independent, so the
                    /// XML may hold any subset of these children in any order, and only their
                    /// presence matters here. If a child's parse method throws, members already
                    /// assigned keep their new objects and the remaining lookups are never reached.
                    /// </summary>
                    public void ParseEvent()
                    {
                        // A bare name is an XPath child step, so it matches only direct child
                        // elements named exactly AttackBeginData. Grandchildren are not matched,
                        // and neither are elements in a default namespace. When several match,
                        // SelectSingleNode returns the first in document order.
                        XmlElement node_AttackBeginData = elementNode.SelectSingleNode("AttackBeginData") as XmlElement;
                        // The as cast turns a non-element result into null, so that case is
                        // skipped the same way as a missing child.
                        if (node_AttackBeginData != null)
                        {
                            // A missing child does not clear m_oAttackBeginData. If ParseEvent
                            // runs a second time on another element, an object from the earlier
                            // call stays in place.
                            m_oAttackBeginData = new AttackBeginData();
                            // The xmlDoc handed on is the same XmlDocument reference this event
                            // holds, so every child object built here points at one shared
                            // document.
                            m_oAttackBeginData.xmlDoc = xmlDoc;
                            // elementNode is set to the child element, not to this event's
                            // element. Both fields are in place before the parse call on the next
                            // line runs.
                            m_oAttackBeginData.elementNode = node_AttackBeginData;
                            m_oAttackBeginData.ParseAttackBeginData();
                        }

                        // Second of 39 lookups. An AttackEnd element placed before AttackBeginData
                        // in the XML is found just the same, because each lookup scans the child
                        // list on its own.
                        XmlElement node_AttackEnd = elementNode.SelectSingleNode("AttackEnd") as XmlElement;
                        if (node_AttackEnd != null)
                        {
                            m_oAttackEnd = new AttackEnd();
                            m_oAttackEnd.xmlDoc = xmlDoc;
                            m_oAttackEnd.elementNode = node_AttackEnd;
                            m_oAttackEnd.ParseAttackEnd();
                        }

                        // Third lookup. This method reads nothing from ForbidEscape beyond the
                        // fact that it exists; attributes and content reach the new object only
                        // through elementNode.
                        XmlElement node_ForbidEscape = elementNode.SelectSingleNode("ForbidEscape") as XmlElement;
                        if (node_ForbidEscape != null)
                        {
                            m_oForbidEscape = new ForbidEscape();
                            m_oForbidEscape.xmlDoc = xmlDoc;
                            m_oForbidEscape.elementNode = node_ForbidEscape;
                            m_oForbidEscape.ParseForbidEscape();
                        }

                        // Fourth lookup. An empty ChangeSkillBySortData element with no attributes
                        // still counts as present, so an object is still created and parsed for
                        // it.
                        XmlElement node_ChangeSkillBySortData = elementNode.SelectSingleNode("ChangeSkillBySortData") as XmlElement;
                        if (node_ChangeSkillBySortData != null)
                        {
                            m_oChangeSkillBySortData = new ChangeSkillBySortData();
                            m_oChangeSkillBySortData.xmlDoc = xmlDoc;
                            m_oChangeSkillBySortData.elementNode = node_ChangeSkillBySortData;
                            m_oChangeSkillBySortData.ParseChangeSkillBySortData();
                        }

                        // Fifth lookup. Name matching is case-sensitive, so an element spelled
                        // reviveSkill is ignored and m_oReviveSkill keeps whatever it held.
                        XmlElement node_ReviveSkill = elementNode.SelectSingleNode("ReviveSkill") as XmlElement;
                        if (node_ReviveSkill != null)
                        {
                            m_oReviveSkill = new ReviveSkill();
                            m_oReviveSkill.xmlDoc = xmlDoc;
                            m_oReviveSkill.elementNode = node_ReviveSkill;
                            m_oReviveSkill.ParseReviveSkill();
                        }

                        // Sixth lookup. Only one ActingBuff object is held, so any further
                        // ActingBuff siblings after the first are never parsed.
                        XmlElement node_ActingBuff = elementNode.SelectSingleNode("ActingBuff") as XmlElement;
                        if (node_ActingBuff != null)
                        {
                            m_oActingBuff = new ActingBuff();
                            m_oActingBuff.xmlDoc = xmlDoc;
                            m_oActingBuff.elementNode = node_ActingBuff;
                            m_oActingBuff.ParseActingBuff();
                        }

                        // Seventh lookup. The name test selects only element nodes, so text or
                        // comment nodes in the event never produce an ActingAura.
                        XmlElement node_ActingAura = elementNode.SelectSingleNode("ActingAura") as XmlElement;
                        if (node_ActingAura != null)
                        {
                            m_oActingAura = new ActingAura();
                            m_oActingAura.xmlDoc = xmlDoc;
                            m_oActingAura.elementNode = node_ActingAura;
                            m_oActingAura.ParseActingAura();
                        }

                        // Eighth lookup. No lookup depends on another's result, so GodData is
                        // parsed whether or not any other child is present.
                        XmlElement node_GodData = elementNode.SelectSingleNode("GodData") as XmlElement;
                        if (node_GodData != null)
                        {
                            m_oGodData = new GodData();
                            m_oGodData.xmlDoc = xmlDoc;
                            m_oGodData.elementNode = node_GodData;
                            m_oGodData.ParseGodData();
                        }

                        // Ninth lookup; the AddCopyTime object is filled in the eighth slot before
                        // it, so its position in Serialize is ninth as well.
                        XmlElement node_AddCopyTime = elementNode.SelectSingleNode("AddCopyTime") as XmlElement;
                        if (node_AddCopyTime != null)
                        {
                            m_oAddCopyTime = new AddCopyTime();
                            m_oAddCopyTime.xmlDoc = xmlDoc;
                            m_oAddCopyTime.elementNode = node_AddCopyTime;
                            m_oAddCopyTime.ParseAddCopyTime();
                        }

                        // Tenth lookup. SkillWordsData and SkillWarningWords, checked next, are
                        // separate exact names, so either one may appear without the other.
                        XmlElement node_SkillWordsData = elementNode.SelectSingleNode("SkillWordsData") as XmlElement;
                        if (node_SkillWordsData != null)
                        {
                            m_oSkillWordsData = new SkillWordsData();
                            m_oSkillWordsData.xmlDoc = xmlDoc;
                            m_oSkillWordsData.elementNode = node_SkillWordsData;
                            m_oSkillWordsData.ParseSkillWordsData();
                        }

                        // Eleventh lookup. Its match is exact, so it does not overlap with
                        // SkillWordsData even though both names begin with Skill.
                        XmlElement node_SkillWarningWords = elementNode.SelectSingleNode("SkillWarningWords") as XmlElement;
                        if (node_SkillWarningWords != null)
                        {
                            m_oSkillWarningWords = new SkillWarningWords();
                            m_oSkillWarningWords.xmlDoc = xmlDoc;
                            m_oSkillWarningWords.elementNode = node_SkillWarningWords;
                            m_oSkillWarningWords.ParseSkillWarningWords();
                        }

                        // Twelfth lookup. As with every block here, a missing InvisibleData
                        // element is not an error; the method simply moves on.
                        XmlElement node_InvisibleData = elementNode.SelectSingleNode("InvisibleData") as XmlElement;
                        if (node_InvisibleData != null)
                        {
                            m_oInvisibleData = new InvisibleData();
                            m_oInvisibleData.xmlDoc = xmlDoc;
                            m_oInvisibleData.elementNode = node_InvisibleData;
                            m_oInvisibleData.ParseInvisibleData();
                        }

                        // Thirteenth lookup; the resulting object, if any, is the thirteenth entry
                        // written by Serialize.
                        XmlElement node_DirControlInput = elementNode.SelectSingleNode("DirControlInput") as XmlElement;
                        if (node_DirControlInput != null)
                        {
                            m_oDirControlInput = new DirControlInput();
                            m_oDirControlInput.xmlDoc = xmlDoc;
                            m_oDirControlInput.elementNode = node_DirControlInput;
                            m_oDirControlInput.ParseDirControlInput();
                        }

                        // Fourteenth lookup. ChangeFaceDir is independent of DirControlInput
                        // above; each is found and parsed on its own.
                        XmlElement node_ChangeFaceDir = elementNode.SelectSingleNode("ChangeFaceDir") as XmlElement;
                        if (node_ChangeFaceDir != null)
                        {
                            m_oChangeFaceDir = new ChangeFaceDir();
                            m_oChangeFaceDir.xmlDoc = xmlDoc;
                            m_oChangeFaceDir.elementNode = node_ChangeFaceDir;
                            m_oChangeFaceDir.ParseChangeFaceDir();
                        }

                        // Fifteenth lookup; ActingSummon is created and parsed only when that
                        // element exists under this event.
                        XmlElement node_ActingSummon = elementNode.SelectSingleNode("ActingSummon") as XmlElement;
                        if (node_ActingSummon != null)
                        {
                            m_oActingSummon = new ActingSummon();
                            m_oActingSummon.xmlDoc = xmlDoc;
                            m_oActingSummon.elementNode = node_ActingSummon;
                            m_oActingSummon.ParseActingSummon();
                        }

                        // Sixteenth lookup. The name test is exact, so WaitNextAct does not also
                        // pick up WaitNextActEnd or WaitNextActCutActing.
                        XmlElement node_WaitNextAct = elementNode.SelectSingleNode("WaitNextAct") as XmlElement;
                        if (node_WaitNextAct != null)
                        {
                            m_oWaitNextAct = new WaitNextAct();
                            m_oWaitNextAct.xmlDoc = xmlDoc;
                            m_oWaitNextAct.elementNode = node_WaitNextAct;
                            m_oWaitNextAct.ParseWaitNextAct();
                        }

                        // Seventeenth lookup. WaitNextActEnd may be present without WaitNextAct;
                        // nothing here requires the two to come as a pair.
                        XmlElement node_WaitNextActEnd = elementNode.SelectSingleNode("WaitNextActEnd") as XmlElement;
                        if (node_WaitNextActEnd != null)
                        {
                            m_oWaitNextActEnd = new WaitNextActEnd();
                            m_oWaitNextActEnd.xmlDoc = xmlDoc;
                            m_oWaitNextActEnd.elementNode = node_WaitNextActEnd;
                            m_oWaitNextActEnd.ParseWaitNextActEnd();
                        }

                        // Eighteenth lookup; this is the third of the WaitNextAct names and is
                        // handled exactly like the other two.
                        XmlElement node_WaitNextActCutActing = elementNode.SelectSingleNode("WaitNextActCutActing") as XmlElement;
                        if (node_WaitNextActCutActing != null)
                        {
                            m_oWaitNextActCutActing = new WaitNextActCutActing();
                            m_oWaitNextActCutActing.xmlDoc = xmlDoc;
                            m_oWaitNextActCutActing.elementNode = node_WaitNextActCutActing;
                            m_oWaitNextActCutActing.ParseWaitNextActCutActing();
                        }

                        // Nineteenth lookup. CatchBegin, CatchTargetTriggerActing, CatchRelease
                        // and CanCatchOver are four distinct names, each parsed only if present.
                        XmlElement node_CatchBegin = elementNode.SelectSingleNode("CatchBegin") as XmlElement;
                        if (node_CatchBegin != null)
                        {
                            m_oCatchBegin = new CatchBegin();
                            m_oCatchBegin.xmlDoc = xmlDoc;
                            m_oCatchBegin.elementNode = node_CatchBegin;
                            m_oCatchBegin.ParseCatchBegin();
                        }

                        // Twentieth lookup. No order among the catch-related children is checked
                        // here; any combination is accepted.
                        XmlElement node_CatchTargetTriggerActing = elementNode.SelectSingleNode("CatchTargetTriggerActing") as XmlElement;
                        if (node_CatchTargetTriggerActing != null)
                        {
                            m_oCatchTargetTriggerActing = new CatchTargetTriggerActing();
                            m_oCatchTargetTriggerActing.xmlDoc = xmlDoc;
                            m_oCatchTargetTriggerActing.elementNode = node_CatchTargetTriggerActing;
                            m_oCatchTargetTriggerActing.ParseCatchTargetTriggerActing();
                        }

                        // Twenty-first lookup. CatchRelease is accepted even if CatchBegin is
                        // missing, since each block looks only at its own name.
                        XmlElement node_CatchRelease = elementNode.SelectSingleNode("CatchRelease") as XmlElement;
                        if (node_CatchRelease != null)
                        {
                            m_oCatchRelease = new CatchRelease();
                            m_oCatchRelease.xmlDoc = xmlDoc;
                            m_oCatchRelease.elementNode = node_CatchRelease;
                            m_oCatchRelease.ParseCatchRelease();
                        }

                        // Twenty-second lookup; CanCatchOver follows the same find, create, assign
                        // and parse sequence as every other block.
                        XmlElement node_CanCatchOver = elementNode.SelectSingleNode("CanCatchOver") as XmlElement;
                        if (node_CanCatchOver != null)
                        {
                            m_oCanCatchOver = new CanCatchOver();
                            m_oCanCatchOver.xmlDoc = xmlDoc;
                            m_oCanCatchOver.elementNode = node_CanCatchOver;
                            m_oCanCatchOver.ParseCanCatchOver();
                        }

                        // Twenty-third lookup; ActingDamageTargetOnly is filled here and written
                        // as the twenty-third Serialize entry.
                        XmlElement node_ActingDamageTargetOnly = elementNode.SelectSingleNode("ActingDamageTargetOnly") as XmlElement;
                        if (node_ActingDamageTargetOnly != null)
                        {
                            m_oActingDamageTargetOnly = new ActingDamageTargetOnly();
                            m_oActingDamageTargetOnly.xmlDoc = xmlDoc;
                            m_oActingDamageTargetOnly.elementNode = node_ActingDamageTargetOnly;
                            m_oActingDamageTargetOnly.ParseActingDamageTargetOnly();
                        }

                        // Twenty-fourth lookup. AckFree and RunFree, checked next, are unrelated
                        // names, so either may appear alone.
                        XmlElement node_AckFree = elementNode.SelectSingleNode("AckFree") as XmlElement;
                        if (node_AckFree != null)
                        {
                            m_oAckFree = new AckFree();
                            m_oAckFree.xmlDoc = xmlDoc;
                            m_oAckFree.elementNode = node_AckFree;
                            m_oAckFree.ParseAckFree();
                        }

                        // Twenty-fifth lookup; as elsewhere, a second RunFree sibling would be
                        // ignored.
                        XmlElement node_RunFree = elementNode.SelectSingleNode("RunFree") as XmlElement;
                        if (node_RunFree != null)
                        {
                            m_oRunFree = new RunFree();
                            m_oRunFree.xmlDoc = xmlDoc;
                            m_oRunFree.elementNode = node_RunFree;
                            m_oRunFree.ParseRunFree();
                        }

                        // Twenty-sixth lookup; ActingShock is parsed only when that exact element
                        // name is present.
                        XmlElement node_ActingShock = elementNode.SelectSingleNode("ActingShock") as XmlElement;
                        if (node_ActingShock != null)
                        {
                            m_oActingShock = new ActingShock();
                            m_oActingShock.xmlDoc = xmlDoc;
                            m_oActingShock.elementNode = node_ActingShock;
                            m_oActingShock.ParseActingShock();
                        }

                        // Twenty-seventh lookup. If this child's parse throws, the twelve children
                        // after it are left unparsed for this call.
                        XmlElement node_UniteSkillData = elementNode.SelectSingleNode("UniteSkillData") as XmlElement;
                        if (node_UniteSkillData != null)
                        {
                            m_oUniteSkillData = new UniteSkillData();
                            m_oUniteSkillData.xmlDoc = xmlDoc;
                            m_oUniteSkillData.elementNode = node_UniteSkillData;
                            m_oUniteSkillData.ParseUniteSkillData();
                        }

                        // Twenty-eighth lookup; ActingKillSelf is an independent child like the
                        // others.
                        XmlElement node_ActingKillSelf = elementNode.SelectSingleNode("ActingKillSelf") as XmlElement;
                        if (node_ActingKillSelf != null)
                        {
                            m_oActingKillSelf = new ActingKillSelf();
                            m_oActingKillSelf.xmlDoc = xmlDoc;
                            m_oActingKillSelf.elementNode = node_ActingKillSelf;
                            m_oActingKillSelf.ParseActingKillSelf();
                        }

                        // Twenty-ninth lookup; UseCutGroundShader's object receives the same
                        // shared xmlDoc as every other child.
                        XmlElement node_UseCutGroundShader = elementNode.SelectSingleNode("UseCutGroundShader") as XmlElement;
                        if (node_UseCutGroundShader != null)
                        {
                            m_oUseCutGroundShader = new UseCutGroundShader();
                            m_oUseCutGroundShader.xmlDoc = xmlDoc;
                            m_oUseCutGroundShader.elementNode = node_UseCutGroundShader;
                            m_oUseCutGroundShader.ParseUseCutGroundShader();
                        }

                        // Thirtieth lookup. The exact match keeps SprintToTarget from also
                        // matching KeepSprintToTarget.
                        XmlElement node_SprintToTarget = elementNode.SelectSingleNode("SprintToTarget") as XmlElement;
                        if (node_SprintToTarget != null)
                        {
                            m_oSprintToTarget = new SprintToTarget();
                            m_oSprintToTarget.xmlDoc = xmlDoc;
                            m_oSprintToTarget.elementNode = node_SprintToTarget;
                            m_oSprintToTarget.ParseSprintToTarget();
                        }

                        // Thirty-first lookup; KeepSprintToTarget may be present with or without
                        // SprintToTarget.
                        XmlElement node_KeepSprintToTarget = elementNode.SelectSingleNode("KeepSprintToTarget") as XmlElement;
                        if (node_KeepSprintToTarget != null)
                        {
                            m_oKeepSprintToTarget = new KeepSprintToTarget();
                            m_oKeepSprintToTarget.xmlDoc = xmlDoc;
                            m_oKeepSprintToTarget.elementNode = node_KeepSprintToTarget;
                            m_oKeepSprintToTarget.ParseKeepSprintToTarget();
                        }

                        // Thirty-second lookup. PerfectDodgeBegin and PerfectDodgeEnd are parsed
                        // separately, and neither requires the other.
                        XmlElement node_PerfectDodgeBegin = elementNode.SelectSingleNode("PerfectDodgeBegin") as XmlElement;
                        if (node_PerfectDodgeBegin != null)
                        {
                            m_oPerfectDodgeBegin = new PerfectDodgeBegin();
                            m_oPerfectDodgeBegin.xmlDoc = xmlDoc;
                            m_oPerfectDodgeBegin.elementNode = node_PerfectDodgeBegin;
                            m_oPerfectDodgeBegin.ParsePerfectDodgeBegin();
                        }

                        // Thirty-third lookup; PerfectDodgeEnd is written as the thirty-third
                        // Serialize entry.
                        XmlElement node_PerfectDodgeEnd = elementNode.SelectSingleNode("PerfectDodgeEnd") as XmlElement;
                        if (node_PerfectDodgeEnd != null)
                        {
                            m_oPerfectDodgeEnd = new PerfectDodgeEnd();
                            m_oPerfectDodgeEnd.xmlDoc = xmlDoc;
                            m_oPerfectDodgeEnd.elementNode = node_PerfectDodgeEnd;
                            m_oPerfectDodgeEnd.ParsePerfectDodgeEnd();
                        }

                        // Thirty-fourth lookup; SendEventToMissile is parsed only when that
                        // element exists.
                        XmlElement node_SendEventToMissile = elementNode.SelectSingleNode("SendEventToMissile") as XmlElement;
                        if (node_SendEventToMissile != null)
                        {
                            m_oSendEventToMissile = new SendEventToMissile();
                            m_oSendEventToMissile.xmlDoc = xmlDoc;
                            m_oSendEventToMissile.elementNode = node_SendEventToMissile;
                            m_oSendEventToMissile.ParseSendEventToMissile();
                        }

                        // Thirty-fifth lookup. StartTimeLine, TimeLineShowMainCamera and
                        // EndTimeLine are three independent names, and no pairing between them is
                        // checked here.
                        XmlElement node_StartTimeLine = elementNode.SelectSingleNode("StartTimeLine") as XmlElement;
                        if (node_StartTimeLine != null)
                        {
                            m_oStartTimeLine = new StartTimeLine();
                            m_oStartTimeLine.xmlDoc = xmlDoc;
                            m_oStartTimeLine.elementNode = node_StartTimeLine;
                            m_oStartTimeLine.ParseStartTimeLine();
                        }

                        // Thirty-sixth lookup; TimeLineShowMainCamera is accepted whether or not
                        // StartTimeLine is present.
                        XmlElement node_TimeLineShowMainCamera = elementNode.SelectSingleNode("TimeLineShowMainCamera") as XmlElement;
                        if (node_TimeLineShowMainCamera != null)
                        {
                            m_oTimeLineShowMainCamera = new TimeLineShowMainCamera();
                            m_oTimeLineShowMainCamera.xmlDoc = xmlDoc;
                            m_oTimeLineShowMainCamera.elementNode = node_TimeLineShowMainCamera;
                            m_oTimeLineShowMainCamera.ParseTimeLineShowMainCamera();
                        }

                        // Thirty-seventh lookup; EndTimeLine may appear without StartTimeLine.
                        XmlElement node_EndTimeLine = elementNode.SelectSingleNode("EndTimeLine") as XmlElement;
                        if (node_EndTimeLine != null)
                        {
                            m_oEndTimeLine = new EndTimeLine();
                            m_oEndTimeLine.xmlDoc = xmlDoc;
                            m_oEndTimeLine.elementNode = node_EndTimeLine;
                            m_oEndTimeLine.ParseEndTimeLine();
                        }

                        // Thirty-eighth lookup; AdsorbForce is handled the same way as all the
                        // blocks above.
                        XmlElement node_AdsorbForce = elementNode.SelectSingleNode("AdsorbForce") as XmlElement;
                        if (node_AdsorbForce != null)
                        {
                            m_oAdsorbForce = new AdsorbForce();
                            m_oAdsorbForce.xmlDoc = xmlDoc;
                            m_oAdsorbForce.elementNode = node_AdsorbForce;
                            m_oAdsorbForce.ParseAdsorbForce();
                        }

                        // Last of the 39 lookups. A new child type added below it would also need
                        // a matching entry at the same position in Serialize.
                        XmlElement node_MoveToFrame = elementNode.SelectSingleNode("MoveToFrame") as XmlElement;
                        if (node_MoveToFrame != null)
                        {
                            m_oMoveToFrame = new MoveToFrame();
                            m_oMoveToFrame.xmlDoc = xmlDoc;
                            m_oMoveToFrame.elementNode = node_MoveToFrame;
                            m_oMoveToFrame.ParseMoveToFrame();
                        }
                    }

                    /// <summary>
                    /// Writes 39 entries in a fixed order. Each is a one-byte bool from
                    /// BinaryWriter (1 for true, 0 for false), followed by the member's payload
                    /// when the flag is true. No entry count or names are written, so reading the
                    /// data back depends on knowing this exact order and count. Output starts at
                    /// bw's current position, and nothing here flushes or closes the writer. If a
                    /// member's Serialize throws, the stream is left with a partial entry list.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        // Flag 1 of 39. With every member null, the method writes exactly 39 zero
                        // bytes. With only this member set, the stream is 01, then its payload,
                        // then 38 zero bytes.
                        if (m_oAttackBeginData != null)
                        {
                            bw.Write(true);
                            m_oAttackBeginData.Serialize(bw);
                        }
                        else
                        {
                            // The false flag stands alone with no placeholder payload, so the next
                            // flag follows immediately.
                            bw.Write(false);
                        }

                        // Flag 2. It sits at byte offset 1 only when AttackBeginData was null.
                        // Otherwise it comes after that member's payload, whose length this method
                        // does not record.
                        if (m_oAttackEnd != null)
                        {
                            bw.Write(true);
                            m_oAttackEnd.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 3. What matters for reading back is the order here; ParseEvent
                        // happens to list the members in the same order.
                        if (m_oForbidEscape != null)
                        {
                            bw.Write(true);
                            m_oForbidEscape.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 4. Inserting a new member between existing ones would shift every
                        // later flag, so bytes written before that change would no longer line up.
                        if (m_oChangeSkillBySortData != null)
                        {
                            bw.Write(true);
                            m_oChangeSkillBySortData.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 5. Only null is tested, so an object created from an empty
                        // ReviveSkill element still writes true plus its payload.
                        if (m_oReviveSkill != null)
                        {
                            bw.Write(true);
                            m_oReviveSkill.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 6; ActingBuff's payload, if any, comes straight after this byte.
                        if (m_oActingBuff != null)
                        {
                            bw.Write(true);
                            m_oActingBuff.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 7. Example: if only ActingBuff and ActingAura are set, bytes 0–4
                        // are zero, then come 01 and the ActingBuff payload, then 01 and the
                        // ActingAura payload, then 32 zero bytes.
                        if (m_oActingAura != null)
                        {
                            bw.Write(true);
                            m_oActingAura.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 8; the GodData entry is the same true-plus-payload or single false
                        // byte as all the others.
                        if (m_oGodData != null)
                        {
                            bw.Write(true);
                            m_oGodData.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 9; AddCopyTime writes its own payload through the same bw, so its
                        // output lands between this flag and the next.
                        if (m_oAddCopyTime != null)
                        {
                            bw.Write(true);
                            m_oAddCopyTime.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 10; SkillWordsData occupies this position regardless of whether
                        // SkillWarningWords follows.
                        if (m_oSkillWordsData != null)
                        {
                            bw.Write(true);
                            m_oSkillWordsData.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 11. A null SkillWarningWords costs exactly one byte in the output.
                        if (m_oSkillWarningWords != null)
                        {
                            bw.Write(true);
                            m_oSkillWarningWords.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 12; InvisibleData's entry follows whatever the first eleven entries
                        // wrote.
                        if (m_oInvisibleData != null)
                        {
                            bw.Write(true);
                            m_oInvisibleData.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 13; DirControlInput is written here.
                        if (m_oDirControlInput != null)
                        {
                            bw.Write(true);
                            m_oDirControlInput.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 14; ChangeFaceDir comes next in the fixed order.
                        if (m_oChangeFaceDir != null)
                        {
                            bw.Write(true);
                            m_oChangeFaceDir.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 15; ActingSummon is written only when ParseEvent or other code has
                        // set it.
                        if (m_oActingSummon != null)
                        {
                            bw.Write(true);
                            m_oActingSummon.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 16. The three WaitNextAct members are written consecutively as
                        // flags 16, 17 and 18.
                        if (m_oWaitNextAct != null)
                        {
                            bw.Write(true);
                            m_oWaitNextAct.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 17; WaitNextActEnd's entry directly follows WaitNextAct's.
                        if (m_oWaitNextActEnd != null)
                        {
                            bw.Write(true);
                            m_oWaitNextActEnd.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 18; WaitNextActCutActing closes the WaitNextAct group.
                        if (m_oWaitNextActCutActing != null)
                        {
                            bw.Write(true);
                            m_oWaitNextActCutActing.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 19. The four catch-related members occupy flags 19 through 22.
                        if (m_oCatchBegin != null)
                        {
                            bw.Write(true);
                            m_oCatchBegin.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 20; CatchTargetTriggerActing is written between CatchBegin and
                        // CatchRelease.
                        if (m_oCatchTargetTriggerActing != null)
                        {
                            bw.Write(true);
                            m_oCatchTargetTriggerActing.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 21; CatchRelease's entry is written even if CatchBegin was null, as
                        // a false byte or a payload independent of it.
                        if (m_oCatchRelease != null)
                        {
                            bw.Write(true);
                            m_oCatchRelease.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 22; CanCatchOver ends the catch group.
                        if (m_oCanCatchOver != null)
                        {
                            bw.Write(true);
                            m_oCanCatchOver.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 23; ActingDamageTargetOnly is written here.
                        if (m_oActingDamageTargetOnly != null)
                        {
                            bw.Write(true);
                            m_oActingDamageTargetOnly.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 24; AckFree comes immediately before RunFree.
                        if (m_oAckFree != null)
                        {
                            bw.Write(true);
                            m_oAckFree.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 25; RunFree is written here.
                        if (m_oRunFree != null)
                        {
                            bw.Write(true);
                            m_oRunFree.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 26; ActingShock's entry is written here.
                        if (m_oActingShock != null)
                        {
                            bw.Write(true);
                            m_oActingShock.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 27. If UniteSkillData's Serialize throws, flags 28 to 39 are never
                        // written.
                        if (m_oUniteSkillData != null)
                        {
                            bw.Write(true);
                            m_oUniteSkillData.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 28; ActingKillSelf is written here.
                        if (m_oActingKillSelf != null)
                        {
                            bw.Write(true);
                            m_oActingKillSelf.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 29; UseCutGroundShader's entry is written here.
                        if (m_oUseCutGroundShader != null)
                        {
                            bw.Write(true);
                            m_oUseCutGroundShader.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 30; SprintToTarget comes immediately before KeepSprintToTarget.
                        if (m_oSprintToTarget != null)
                        {
                            bw.Write(true);
                            m_oSprintToTarget.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 31; KeepSprintToTarget is written whether or not SprintToTarget was
                        // set.
                        if (m_oKeepSprintToTarget != null)
                        {
                            bw.Write(true);
                            m_oKeepSprintToTarget.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 32; PerfectDodgeBegin and PerfectDodgeEnd take flags 32 and 33.
                        if (m_oPerfectDodgeBegin != null)
                        {
                            bw.Write(true);
                            m_oPerfectDodgeBegin.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 33; PerfectDodgeEnd is written here.
                        if (m_oPerfectDodgeEnd != null)
                        {
                            bw.Write(true);
                            m_oPerfectDodgeEnd.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 34; SendEventToMissile's entry is written here.
                        if (m_oSendEventToMissile != null)
                        {
                            bw.Write(true);
                            m_oSendEventToMissile.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 35. The three timeline members take flags 35, 36 and 37.
                        if (m_oStartTimeLine != null)
                        {
                            bw.Write(true);
                            m_oStartTimeLine.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 36; TimeLineShowMainCamera sits between the start and end timeline
                        // entries.
                        if (m_oTimeLineShowMainCamera != null)
                        {
                            bw.Write(true);
                            m_oTimeLineShowMainCamera.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 37; EndTimeLine is written here.
                        if (m_oEndTimeLine != null)
                        {
                            bw.Write(true);
                            m_oEndTimeLine.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 38; AdsorbForce is the second-to-last entry.
                        if (m_oAdsorbForce != null)
                        {
                            bw.Write(true);
                            m_oAdsorbForce.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }

                        // Flag 39, the last. If only MoveToFrame is set, the output is 38 zero
                        // bytes, then 01, then its payload.
                        if (m_oMoveToFrame != null)
                        {
                            bw.Write(true);
                            m_oMoveToFrame.Serialize(bw);
                        }
                        else
                        {
                            // This false byte is the final byte the method writes, so an event
                            // with no members always ends on a zero.
                            bw.Write(false);
                        }
                    }
                }
            }
        }
    }
}
