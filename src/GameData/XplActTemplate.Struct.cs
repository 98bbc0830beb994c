/*
 * Nested data classes for an act template's frame data. Each class reads its settings from the
 * attributes of one XML element (elementNode) and writes or reads them as binary in a fixed field
 * order, so each Serialize and its Deserialize must stay in step. A Parse method needs elementNode
 * set before it is called. ChangeSkin can own one DissolveParam child: it writes a presence flag
 * for it in binary, and its add and remove methods keep the XML child element in step with the
 * field.
 */
using System;
using System.IO;
using System.Xml;

namespace GameData {

public partial class XplActTemplate
{
public partial class StructActTemplate
{
public partial class FrameData
{
public partial class WarningEffect
{
/// <summary>
/// Each attribute is optional. An absent or empty attribute leaves its field unchanged, and a
/// scalar that fails to parse logs an orange warning and also keeps the old value. elementNode must
/// be non-null, or the first HasAttribute call throws NullReferenceException.
/// </summary>
public void ParseWarningEffect()
{
if (elementNode.HasAttribute("Shape")) {
string strShape = elementNode.GetAttribute("Shape");
if (false == string.IsNullOrEmpty(strShape)) {
int nTemp;
// For example, "2" sets m_nShape to 2, while "2.5" or "circle" fails TryParse and only logs.
if (int.TryParse(strShape, out nTemp)) {
m_nShape = nTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>Shape parse error,value is " + strShape + "</color>");
}
}
}
if (elementNode.HasAttribute("Radius")) {
string strRadius = elementNode.GetAttribute("Radius");
if (false == string.IsNullOrEmpty(strRadius)) {
float fTemp;
// float.TryParse without a format provider uses the current culture, so whether "0.5" or "0,5"
// parses depends on the machine's culture settings.
if (float.TryParse(strRadius, out fTemp)) {
m_fRadius = fTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>Radius parse error,value is " + strRadius + "</color>");
}
}
}
if (elementNode.HasAttribute("Width")) {
string strWidth = elementNode.GetAttribute("Width");
if (false == string.IsNullOrEmpty(strWidth)) {
float fTemp;
if (float.TryParse(strWidth, out fTemp)) {
m_fWidth = fTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>Width parse error,value is " + strWidth + "</color>");
}
}
}
if (elementNode.HasAttribute("Length")) {
string strLength = elementNode.GetAttribute("Length");
if (false == string.IsNullOrEmpty(strLength)) {
float fTemp;
if (float.TryParse(strLength, out fTemp)) {
m_fLength = fTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>Length parse error,value is " + strLength + "</color>");
}
}
}
if (elementNode.HasAttribute("ShowType")) {
string strShowType = elementNode.GetAttribute("ShowType");
if (false == string.IsNullOrEmpty(strShowType)) {
int nTemp;
if (int.TryParse(strShowType, out nTemp)) {
m_nShowType = nTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>ShowType parse error,value is " + strShowType + "</color>");
}
}
}
if (elementNode.HasAttribute("ShowTime")) {
string strShowTime = elementNode.GetAttribute("ShowTime");
if (false == string.IsNullOrEmpty(strShowTime)) {
float fTemp;
if (float.TryParse(strShowTime, out fTemp)) {
m_fShowTime = fTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>ShowTime parse error,value is " + strShowTime + "</color>");
}
}
}
if (elementNode.HasAttribute("Color")) {
// The text is split on commas. Three parts, such as "1,0.5,0", use the three-argument LColor
// constructor, four parts use the four-argument one, and any other count only logs. These use
// float.Parse, so a non-numeric part throws FormatException and the attributes after Color are not
// read.
string[] strvalues = elementNode.GetAttribute("Color").Split(',');
if (strvalues.Length == 3) {
m_cColor = new LColor(
float.Parse(strvalues[0]),
float.Parse(strvalues[1]),
float.Parse(strvalues[2])
);
}
else if (strvalues.Length == 4) {
m_cColor = new LColor(
float.Parse(strvalues[0]),
float.Parse(strvalues[1]),
float.Parse(strvalues[2]),
float.Parse(strvalues[3])
);
}
else
{
LSLog.Log(LSLogTag.Skill, "Color parse format error");
}
}
// bool.TryParse accepts only "true" or "false", in any letter case. "1" fails and logs, unlike
// IsUseLocal in SteadyData.
if (elementNode.HasAttribute("useDefaultColor")) {
string strTemp = elementNode.GetAttribute("useDefaultColor");
if (false == string.IsNullOrEmpty(strTemp)) {
bool bTemp;
if (bool.TryParse(strTemp, out bTemp)) {
m_buseDefaultColor = bTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>useDefaultColor parse error,value is " + strTemp + "</color>");
}
}
}
if (elementNode.HasAttribute("RelatePos")) {
// Exactly three comma-separated parts are required, each parsed as a long. "1.5" throws
// FormatException, and a count other than three only logs.
string[] strvalues = elementNode.GetAttribute("RelatePos").Split(',');
if (strvalues.Length == 3) {
m_vecRelatePos = new LSVector(
long.Parse(strvalues[0]),
long.Parse(strvalues[1]),
long.Parse(strvalues[2])
);
}
else
{
LSLog.Log(LSLogTag.Skill, "RelatePos parse format error");
}
}
if (elementNode.HasAttribute("WarningHideEffect")) {
string strTemp = elementNode.GetAttribute("WarningHideEffect");
if (false == string.IsNullOrEmpty(strTemp)) {
bool bTemp;
if (bool.TryParse(strTemp, out bTemp)) {
m_bWarningHideEffect = bTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>WarningHideEffect parse error,value is " + strTemp + "</color>");
}
}
}
}
/// <summary>
/// Writes fields in a fixed order that Deserialize reads back the same way. Adding, removing or
/// reordering a field in one method without the other shifts every later value.
/// </summary>
public void Serialize(BinaryWriter bw)
{
bw.Write(m_nShape);
bw.Write(m_fRadius);
bw.Write(m_fWidth);
bw.Write(m_fLength);
bw.Write(m_nShowType);
bw.Write(m_fShowTime);
DataUtil.Write(bw, m_cColor);
bw.Write(m_buseDefaultColor);
DataUtil.Write(bw, m_vecRelatePos);
bw.Write(m_bWarningHideEffect);
}
/// <summary>
/// BinaryReader reads Int32 and Single as four bytes each and Boolean as one byte, matching what
/// BinaryWriter produced for the same field types.
/// </summary>
public void Deserialize(BinaryReader br)
{
m_nShape = br.ReadInt32();
m_fRadius = br.ReadSingle();
m_fWidth = br.ReadSingle();
m_fLength = br.ReadSingle();
m_nShowType = br.ReadInt32();
m_fShowTime = br.ReadSingle();
m_cColor = DataUtil.ReadColor(br);
m_buseDefaultColor = br.ReadBoolean();
m_vecRelatePos = DataUtil.ReadLSVector(br);
m_bWarningHideEffect = br.ReadBoolean();
}
}
/// <summary>
/// Skin-change settings parsed from XML, with an optional nested dissolve setting.
/// </summary>
[Serializable]
public class ChangeSkin
{
public SkinEfficacyBone m_emSkinIndex;
public bool m_bIsActive = false;
public DissolveParam m_oDissolveParam;

public XmlDocument xmlDoc { get; set; }
public XmlElement elementNode { get; set; }
/// <summary>
/// Same rules as the other parsers: absent or empty attributes leave fields as they were.
/// elementNode must be set.
/// </summary>
public void ParseChangeSkin()
{
if (elementNode.HasAttribute("SkinIndex")) {
string strSkin = elementNode.GetAttribute("SkinIndex");
if (false == string.IsNullOrEmpty(strSkin)) {
int nTemp;
if (int.TryParse(strSkin, out nTemp)) {
// Numeric text is cast straight to the enum, even when no named member has that value.
m_emSkinIndex = (SkinEfficacyBone)nTemp;
} else {
// Non-numeric text is matched case-insensitively against member names. An unknown name throws
// ArgumentException from Enum.Parse instead of logging.
m_emSkinIndex = (SkinEfficacyBone)Enum.Parse(typeof(SkinEfficacyBone), strSkin, true);
}
}
}
if (elementNode.HasAttribute("IsActive")) {
string strActive = elementNode.GetAttribute("IsActive");
if (false == string.IsNullOrEmpty(strActive)) {
bool bTemp;
if (bool.TryParse(strActive, out bTemp)) {
m_bIsActive = bTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>IsActive parse error,value is " + strActive + "</color>");
}
}
}
// The relative XPath "DissolveParam" selects the first direct child element with that name. Only
// when it exists is a new DissolveParam built, given this document and element, and parsed.
// Otherwise m_oDissolveParam keeps its current value.
XmlElement dissolveElement = elementNode.SelectSingleNode("DissolveParam") as XmlElement;
if (dissolveElement != null) {
m_oDissolveParam = new DissolveParam();
m_oDissolveParam.xmlDoc = xmlDoc;
m_oDissolveParam.elementNode = dissolveElement;
m_oDissolveParam.ParseDissolveParam();
}
}
/// <summary>
/// A bool flag is written before the optional DissolveParam so that Deserialize knows whether its
/// bytes follow. For example, with no DissolveParam the section ends with the int and two false
/// bools.
/// </summary>
public void Serialize(BinaryWriter bw)
{
bw.Write((int)m_emSkinIndex);
bw.Write(m_bIsActive);
if (m_oDissolveParam != null) {
bw.Write(true);
m_oDissolveParam.Serialize(bw);
}
else
{
bw.Write(false);
}
}
public void Deserialize(BinaryReader br)
{
m_emSkinIndex = (SkinEfficacyBone)br.ReadInt32();
m_bIsActive = br.ReadBoolean();
// When the flag is false, m_oDissolveParam is not touched, so it keeps whatever it held before. An
// instance built here has no xmlDoc or elementNode.
if (br.ReadBoolean())
{
m_oDissolveParam = new DissolveParam();
m_oDissolveParam.Deserialize(br);
}
}
/// <summary>
/// With XML context and no existing DissolveParam child, this adopts obj and detaches obj's old
/// element from its parent. It then creates a new, empty DissolveParam element under this element
/// and points obj at it. The new element gets no attributes, so obj's values live only in memory.
/// If a child already exists, nothing changes. Without XML context, obj is just assigned.
/// </summary>
public void AddDissolveParam(DissolveParam obj)
{
if (xmlDoc != null && elementNode != null) {
XmlElement dissolveElement = elementNode.SelectSingleNode("DissolveParam") as XmlElement;
if (dissolveElement == null) {
m_oDissolveParam = obj;
if (xmlDoc != null && elementNode != null) {
if (obj.elementNode != null && obj.elementNode.ParentNode != null){
obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
}
dissolveElement = xmlDoc.CreateElement("DissolveParam");
elementNode.AppendChild(dissolveElement);
m_oDissolveParam.xmlDoc = xmlDoc;
m_oDissolveParam.elementNode = dissolveElement;
}
}
}
else
{
m_oDissolveParam = obj;
}
}
/// <summary>
/// With an elementNode, the field is cleared only when a DissolveParam child was found and removed.
/// If the element has no such child, m_oDissolveParam is kept. Without an elementNode, the field is
/// simply cleared.
/// </summary>
public void RemoveDissolveParam()
{
if (elementNode != null) {
XmlElement dissolveElement = elementNode.SelectSingleNode("DissolveParam") as XmlElement;
if (dissolveElement != null) {
elementNode.RemoveChild(dissolveElement);
m_oDissolveParam = null;
}
}
else
{
m_oDissolveParam = null;
}
}
/// <summary>
/// Dissolve timing, active flag and two color/factor pairs, read from the DissolveParam element's
/// attributes.
/// </summary>
[Serializable]
public class DissolveParam
{
public float m_fTime = 0;
public bool m_bisActive = false;
public LColor m_cDissolveColorA;
public float m_fDissolveFactorA = 0;
public LColor m_cDissolveColorB;
public float m_fDissolveFactorB = 0;

public XmlDocument xmlDoc { get; set; }
public XmlElement elementNode { get; set; }
/// <summary>
/// Scalar attributes log on bad values and keep defaults. The two color attributes use float.Parse
/// and can throw.
/// </summary>
public void ParseDissolveParam()
{
if (elementNode.HasAttribute("Time")) {
string strTime = elementNode.GetAttribute("Time");
if (false == string.IsNullOrEmpty(strTime)) {
float fTemp;
if (float.TryParse(strTime, out fTemp)) {
m_fTime = fTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>Time parse error,value is " + strTime + "</color>");
}
}
}
if (elementNode.HasAttribute("isActive")) {
string strActive = elementNode.GetAttribute("isActive");
if (false == string.IsNullOrEmpty(strActive)) {
bool bTemp;
if (bool.TryParse(strActive, out bTemp)) {
m_bisActive = bTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>isActive parse error,value is " + strActive + "</color>");
}
}
}
// Three or four comma-separated numbers are accepted, as with Color in WarningEffect. Other counts
// log and leave the color unset.
if (elementNode.HasAttribute("DissolveColorA")) {
string[] strvalues = elementNode.GetAttribute("DissolveColorA").Split(',');
if (strvalues.Length == 3) {
m_cDissolveColorA = new LColor(
float.Parse(strvalues[0]),
float.Parse(strvalues[1]),
float.Parse(strvalues[2])
);
}
else if (strvalues.Length == 4) {
m_cDissolveColorA = new LColor(
float.Parse(strvalues[0]),
float.Parse(strvalues[1]),
float.Parse(strvalues[2]),
float.Parse(strvalues[3])
);
}
else
{
LSLog.Log(LSLogTag.Skill, "DissolveColorA parse format error");
}
}
if (elementNode.HasAttribute("DissolveFactorA")) {
string strFactorA = elementNode.GetAttribute("DissolveFactorA");
if (false == string.IsNullOrEmpty(strFactorA)) {
float fTemp;
if (float.TryParse(strFactorA, out fTemp)) {
m_fDissolveFactorA = fTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>DissolveFactorA parse error,value is " + strFactorA + "</color>");
}
}
}
if (elementNode.HasAttribute("DissolveColorB")) {
string[] strvalues = elementNode.GetAttribute("DissolveColorB").Split(',');
if (strvalues.Length == 3) {
m_cDissolveColorB = new LColor(
float.Parse(strvalues[0]),
float.Parse(strvalues[1]),
float.Parse(strvalues[2])
);
}
else if (strvalues.Length == 4) {
m_cDissolveColorB = new LColor(
float.Parse(strvalues[0]),
float.Parse(strvalues[1]),
float.Parse(strvalues[2]),
float.Parse(strvalues[3])
);
}
else
{
LSLog.Log(LSLogTag.Skill, "DissolveColorB parse format error");
}
}
if (elementNode.HasAttribute("DissolveFactorB")) {
string strFactorB = elementNode.GetAttribute("DissolveFactorB");
if (false == string.IsNullOrEmpty(strFactorB)) {
float fTemp;
if (float.TryParse(strFactorB, out fTemp)) {
m_fDissolveFactorB = fTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>DissolveFactorB parse error,value is " + strFactorB + "</color>");
}
}
}
}
/// <summary>
/// The order here must match Deserialize below. ChangeSkin writes this block only after its
/// presence flag is true.
/// </summary>
public void Serialize(BinaryWriter bw)
{
bw.Write(m_fTime);
bw.Write(m_bisActive);
DataUtil.Write(bw, m_cDissolveColorA);
bw.Write(m_fDissolveFactorA);
DataUtil.Write(bw, m_cDissolveColorB);
bw.Write(m_fDissolveFactorB);
}
public void Deserialize(BinaryReader br)
{
m_fTime = br.ReadSingle();
m_bisActive = br.ReadBoolean();
m_cDissolveColorA = DataUtil.ReadColor(br);
m_fDissolveFactorA = br.ReadSingle();
m_cDissolveColorB = DataUtil.ReadColor(br);
m_fDissolveFactorB = br.ReadSingle();
}
}
}
/// <summary>
/// Steady-state settings, parsed from XML and stored in binary.
/// </summary>
[Serializable]
public class SteadyData
{
public lSSteadyType m_emSteadyType;
public lSSteadyLevel m_emlevel;
public bool m_bIsUseLocal = false;
public float m_fOutline = 0;
/// <summary>
/// Stored as a short, so it takes two bytes in the binary form and is read back with ReadInt16.
/// </summary>
public short m_nType = 0;
public int m_nTwinkleID = 0;
public LColor m_cColor;
public int m_nDelayTime = 0;
public int m_nDurationTime = 0;

public XmlDocument xmlDoc { get; set; }
public XmlElement elementNode { get; set; }
public void ParseSteadyData()
{
// The enum accepts either a number, cast directly, or a member name matched case-insensitively. An
// unknown name throws rather than logging.
if (elementNode.HasAttribute("SteadyType")) {
string strSteadyType = elementNode.GetAttribute("SteadyType");
if (false == string.IsNullOrEmpty(strSteadyType)) {
int nType;
if (int.TryParse(strSteadyType, out nType)) {
m_emSteadyType = (lSSteadyType)nType;
} else {
m_emSteadyType = (lSSteadyType)Enum.Parse(typeof(lSSteadyType), strSteadyType, true);
}
}
}
if (elementNode.HasAttribute("level")) {
string level = elementNode.GetAttribute("level");
if (false == string.IsNullOrEmpty(level)) {
int nType;
if (int.TryParse(level, out nType)) {
m_emlevel = (lSSteadyLevel)nType;
} else {
m_emlevel = (lSSteadyLevel)Enum.Parse(typeof(lSSteadyLevel), level, true);
}
}
}
if (elementNode.HasAttribute("IsUseLocal")) {
// True only for the exact text "1". "true", "True" or "yes" gives false. A present attribute
// always overwrites the field, even when it is empty.
m_bIsUseLocal = elementNode.GetAttribute("IsUseLocal") == "1";
}
if (elementNode.HasAttribute("Outline")) {
string strOutLine = elementNode.GetAttribute("Outline");
if (false == string.IsNullOrEmpty(strOutLine)) {
float fTemp = 0;
if (float.TryParse(strOutLine, out fTemp)) {
m_fOutline = fTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>Outline parse error,value is " + strOutLine + "</color>");
}
}
}
if (elementNode.HasAttribute("Type")) {
string strType = elementNode.GetAttribute("Type");
if (false == string.IsNullOrEmpty(strType)) {
short nTemp;
// short.TryParse fails outside -32768..32767, so "40000" logs and keeps the old value.
if (short.TryParse(strType, out nTemp)) {
m_nType = nTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>Type parse error,value is " + strType + "</color>");
}
}
}
if (elementNode.HasAttribute("TwinkleID")) {
string strTwinkleID = elementNode.GetAttribute("TwinkleID");
if (false == string.IsNullOrEmpty(strTwinkleID)) {
int nTemp;
if (int.TryParse(strTwinkleID, out nTemp)) {
m_nTwinkleID = nTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>TwinkleID parse error,value is " + strTwinkleID + "</color>");
}
}
}
// Three or four comma-separated numbers make the color. A non-numeric part throws FormatException,
// and the DelayTime and DurationTime attributes after it are not read.
if (elementNode.HasAttribute("Color")) {
string[] strvalues = elementNode.GetAttribute("Color").Split(',');
if (strvalues.Length == 3) {
m_cColor = new LColor(
float.Parse(strvalues[0]),
float.Parse(strvalues[1]),
float.Parse(strvalues[2])
);
}
else if (strvalues.Length == 4) {
m_cColor = new LColor(
float.Parse(strvalues[0]),
float.Parse(strvalues[1]),
float.Parse(strvalues[2]),
float.Parse(strvalues[3])
);
}
else
{
LSLog.Log(LSLogTag.Skill, "Color parse format error");
}
}
if (elementNode.HasAttribute("DelayTime")) {
string strTime = elementNode.GetAttribute("DelayTime");
if (false == string.IsNullOrEmpty(strTime)) {
int nTemp;
if (int.TryParse(strTime, out nTemp)) {
m_nDelayTime = nTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>DelayTime parse error,value is " + strTime + "</color>");
}
}
}
if (elementNode.HasAttribute("DurationTime")) {
string strTime = elementNode.GetAttribute("DurationTime");
if (false == string.IsNullOrEmpty(strTime)) {
int nTemp;
if (int.TryParse(strTime, out nTemp)) {
m_nDurationTime = nTemp;
}
else
{
LSLog.Log(LSLogTag.Skill, "<color=orange>DurationTime parse error,value is " + strTime + "</color>");
}
}
}
}
/// <summary>
/// Both enums are written as int and read back as Int32. m_nType goes out as Int16 because the
/// field is a short.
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
m_emSteadyType = (lSSteadyType)br.ReadInt32();
m_emlevel = (lSSteadyLevel)br.ReadInt32();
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
/// Holds no fields. Parsing does nothing, and Serialize writes zero bytes, so Deserialize correctly
/// reads nothing.
/// </summary>
[Serializable]
public class EndSteadyData {
public XmlDocument xmlDoc { get; set; }
public XmlElement elementNode { get; set; }
public void ParseEndSteadyData() {
}
public void Serialize(BinaryWriter bw) {
}
public void Deserialize(BinaryReader br) {
}
}

[Serializable]
public partial class Event {
/// <summary>
/// Each field refers to one kind of event payload for a frame, typed by its own class.
/// </summary>
public AttackBeginData m_oAttackBeginData;
public AttackEnd m_oAttackEnd;
public ForbidEscape m_oForbidEscape;
public ChangeSkillBySortData m_oChangeSkillBySortData;
public ReviveSkill m_oReviveSkill;
public ActingBuff m_oActingBuff;
public ActingAura m_oActingAura;
public GodData m_oGodData;
public AddCopyTime m_oAddCopyTime;
public SkillWordsData m_oSkillWordsData;
public SkillWarningWords m_oSkillWarningWords;
public InvisibleData m_oInvisibleData;
public DirControlInput m_oDirControlInput;
public ChangeFaceDir m_oChangeFaceDir;
public ActingSummon m_oActingSummon;
public WaitNextAct m_oWaitNextAct;
public WaitNextActEnd m_oWaitNextActEnd;
public WaitNextActCutActing m_oWaitNextActCutActing;
public CatchBegin m_oCatchBegin;
public CatchTargetTriggerActing m_oCatchTargetTriggerActing;
public CatchRelease m_oCatchRelease;
public CanCatchOver m_oCanCatchOver;
public ActingDamageTargetOnly m_oActingDamageTargetOnly;
public AckFree m_oAckFree;
public RunFree m_oRunFree;
public ActingShock m_oActingShock;
public UniteSkillData m_oUniteSkillData;
public ActingKillSelf m_oActingKillSelf;
public UseCutGroundShader m_oUseCutGroundShader;
public SprintToTarget m_oSprintToTarget;
public KeepSprintToTarget m_oKeepSprintToTarget;
public PerfectDodgeBegin m_oPerfectDodgeBegin;
public PerfectDodgeEnd m_oPerfectDodgeEnd;
public SendEventToMissile m_oSendEventToMissile;
public StartTimeLine m_oStartTimeLine;
public TimeLineShowMainCamera m_oTimeLineShowMainCamera;
public EndTimeLine m_oEndTimeLine;
public XplCommon.AdsorbForce m_oAdsorbForce;
public MoveToFrame m_oMoveToFrame;
 /// <summary>
 /// XML context for this event, in the same form as the other classes here use for parsing.
 /// </summary>
 public XmlDocument xmlDoc { get; set; }
 public XmlElement elementNode { get; set; }
}
}
}
}
}
