/*
 * Defines configuration records nested under XplActTemplate.StructActTemplate: a set of
 * FrameData.Event payloads (sprint, perfect dodge, missile signal, timeline and frame jump) plus
 * WaitMissileHit. Each record is filled from its XML element by its Parse method. Serialize and
 * Deserialize then copy it to and from a binary stream, and each pair must keep the same field
 * order because the stream carries no names or markers. In every Parse method an absent or empty
 * attribute keeps the field's default, and an integer, float or bool attribute that fails TryParse
 * is logged under ConfigLoad without changing the field. PerfectDodgeBegin also owns nested
 * XplCommon objects and has Add and Remove methods that keep those fields in step with the child
 * elements of its own XML element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using LitJson;
using System.IO;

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
						public partial class KeepSprintToTarget
						{
							/// <summary>
							/// The only input ParseKeepSprintToTarget reads, so it must be set
							/// before that call.
							/// </summary>
							public XmlElement elementNode { get; set; } 
							/// <summary>
							/// Each of these six fields defaults to 0 and is filled from the
							/// attribute whose name follows the m_n prefix, such as Vel for m_nVel.
							/// </summary>
							public System.Int32 m_nVel = 0;
							public System.Int32 m_nDuration = 0;
							public System.Int32 m_nSuccessActionIdex = 0;
							public System.Int32 m_nFailActionIdex = 0;
							public System.Int32 m_nSearchArea = 0;
							public System.Int32 m_nTriggerArea = 0;

							/// <summary>
							/// Handles all six attributes the same way. For example Duration="500"
							/// sets m_nDuration to 500, Duration="" keeps 0, and Duration="fast"
							/// logs the text and keeps 0.
							/// </summary>
							public void ParseKeepSprintToTarget()
							{
								if (this.elementNode.HasAttribute("Vel"))
								{
									string sValue = this.elementNode.GetAttribute("Vel");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										// With default int.TryParse rules, surrounding spaces and
										// a leading sign are accepted, so " -3" gives -3. "12.5"
										// fails, and so does a value beyond Int32 range such as
										// "3000000000".
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nVel = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>Vel parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("Duration"))
								{
									string sValue = this.elementNode.GetAttribute("Duration");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nDuration = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>Duration parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("SuccessActionIdex"))
								{
									string sValue = this.elementNode.GetAttribute("SuccessActionIdex");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nSuccessActionIdex = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>SuccessActionIdex parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("FailActionIdex"))
								{
									string sValue = this.elementNode.GetAttribute("FailActionIdex");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nFailActionIdex = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>FailActionIdex parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("SearchArea"))
								{
									string sValue = this.elementNode.GetAttribute("SearchArea");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nSearchArea = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>SearchArea parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("TriggerArea"))
								{
									string sValue = this.elementNode.GetAttribute("TriggerArea");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nTriggerArea = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>TriggerArea parse error,value is {sValue}</color>");
										}
									}
								}
							}
							/// <summary>
							/// Writes six Int32 values with no header, 24 bytes in all, in exactly
							/// the order Deserialize reads them.
							/// </summary>
							public void Serialize(BinaryWriter bw)
							{
								bw.Write(this.m_nVel);
								bw.Write(this.m_nDuration);
								bw.Write(this.m_nSuccessActionIdex);
								bw.Write(this.m_nFailActionIdex);
								bw.Write(this.m_nSearchArea);
								bw.Write(this.m_nTriggerArea);
							}
							/// <summary>
							/// Reads the six values back in the order Serialize wrote them. A field
							/// added to one method needs the same change in the other, or every
							/// later read in the stream shifts.
							/// </summary>
							public void Deserialize(BinaryReader br)
							{
								this.m_nVel = br.ReadInt32();
								this.m_nDuration = br.ReadInt32();
								this.m_nSuccessActionIdex = br.ReadInt32();
								this.m_nFailActionIdex = br.ReadInt32();
								this.m_nSearchArea = br.ReadInt32();
								this.m_nTriggerArea = br.ReadInt32();
							}
						}
						[Serializable]
						public class PerfectDodgeBegin
						{
							/// <summary>
							/// The owning document. The Add methods create new child elements
							/// through it, and Parse hands it to every nested object it builds.
							/// </summary>
							public XmlDocument xmlDoc { get; set; } 
							/// <summary>
							/// The element Parse reads from. The Add and Remove methods edit its
							/// child elements.
							/// </summary>
							public XmlElement elementNode { get; set; } 
							/// <summary>
							/// Null until a BeAttackEffect child is parsed or added. Serialize
							/// records whether it is set with a leading bool.
							/// </summary>
							public XplCommon.ActEffect m_oBeAttackEffect = null;
							public System.Int32 m_nAttackerSlowDownTime = 0;
							public System.Int32 m_nAttackerSlowDownMut = 0;
							public System.Int32 m_nDefenderSlowDownTime = 0;
							public System.Int32 m_nDefenderSlowDownMut = 0;
							public System.Boolean m_bIsAutoSwitch = false;
							public System.Int32 m_nSuccessReduceCd = 0;
							public System.Int32 m_nSuccessActIdex = 0;
							/// <summary>
							/// Keeps the default LColor unless a color attribute with three or four
							/// comma-separated parts is parsed.
							/// </summary>
							public LColor m_ccolor = new LColor();
							public float m_fOutline = 0;
							public XplCommon.ActCameraShake m_oActCameraShake = null;
							public XplCommon.ActingDarkScreen m_oActingDarkScreen = null;
							/// <summary>
							/// Parse always replaces this with a new list, possibly empty, so it is
							/// null only on an object that was never parsed and never given an
							/// entry by AddActingCameraControl or Deserialize.
							/// </summary>
							public List<XplCommon.ActingCameraControl> m_oActingCameraControls = null;
							public XplCommon.AttackBlurEffect m_oAttackBlurEffect = null;

							/// <summary>
							/// Reads the nested BeAttackEffect, then the scalar attributes, then
							/// the camera shake, dark screen, camera-control list and blur effect.
							/// Each nested object gets xmlDoc and elementNode before its own Parse
							/// method runs, because that method reads from them.
							/// </summary>
							public void ParsePerfectDodgeBegin()
							{
								// A plain name passed to SelectSingleNode matches only a direct
								// child element, and only the first one if there are several.
								XmlElement BeAttackEffect = this.elementNode.SelectSingleNode("BeAttackEffect") as XmlElement;
								if (BeAttackEffect != null)
								{
									this.m_oBeAttackEffect = new XplCommon.ActEffect();
									this.m_oBeAttackEffect.xmlDoc = this.xmlDoc;
									this.m_oBeAttackEffect.elementNode = BeAttackEffect;
									this.m_oBeAttackEffect.ParseActEffect();
								}
								if (this.elementNode.HasAttribute("AttackerSlowDownTime"))
								{
									string sValue = this.elementNode.GetAttribute("AttackerSlowDownTime");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nAttackerSlowDownTime = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>AttackerSlowDownTime parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("AttackerSlowDownMut"))
								{
									string sValue = this.elementNode.GetAttribute("AttackerSlowDownMut");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nAttackerSlowDownMut = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>AttackerSlowDownMut parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("DefenderSlowDownTime"))
								{
									string sValue = this.elementNode.GetAttribute("DefenderSlowDownTime");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nDefenderSlowDownTime = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>DefenderSlowDownTime parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("DefenderSlowDownMut"))
								{
									string sValue = this.elementNode.GetAttribute("DefenderSlowDownMut");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nDefenderSlowDownMut = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>DefenderSlowDownMut parse error,value is {sValue}</color>");
										}
									}
								}
								// bool.TryParse accepts "true" or "false" in any case with
								// surrounding spaces. Text such as "1" or "yes" fails and is
								// logged.
								if (this.elementNode.HasAttribute("IsAutoSwitch"))
								{
									string sValue = this.elementNode.GetAttribute("IsAutoSwitch");
									if (!string.IsNullOrEmpty(sValue))
									{
										bool outValue;
										if (bool.TryParse(sValue, out outValue))
										{
											this.m_bIsAutoSwitch = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>IsAutoSwitch parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("SuccessReduceCd"))
								{
									string sValue = this.elementNode.GetAttribute("SuccessReduceCd");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nSuccessReduceCd = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>SuccessReduceCd parse error,value is {sValue}</color>");
										}
									}
								}
								if (this.elementNode.HasAttribute("SuccessActIdex"))
								{
									string sValue = this.elementNode.GetAttribute("SuccessActIdex");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nSuccessActIdex = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>SuccessActIdex parse error,value is {sValue}</color>");
										}
									}
								}
								// The attribute is split on commas. "1,0.5,0" has three parts and
								// goes to the three-argument LColor constructor, and four parts go
								// to the four-argument one. Any other count, including an empty
								// attribute (one part) or "1,0.5" (two parts), logs a format
								// message and keeps the old color.
								if (this.elementNode.HasAttribute("color"))
								{
									string[] colorStrs = this.elementNode.GetAttribute("color").Split(new Char[] { ',' });
									if (colorStrs.Length == 3)
									{
										// float.Parse is used here, not TryParse, so a part that
										// is not a number throws instead of being logged.
										this.m_ccolor = new LColor(float.Parse(colorStrs[0]), float.Parse(colorStrs[1]), float.Parse(colorStrs[2]));
									}
									else if (colorStrs.Length == 4)
									{
										this.m_ccolor = new LColor(float.Parse(colorStrs[0]), float.Parse(colorStrs[1]), float.Parse(colorStrs[2]), float.Parse(colorStrs[3]));
									}
									else
									{
										LSLog.Log(LSLogTag.ConfigLoad, $"color parse format error");
									}
								}
								if (this.elementNode.HasAttribute("Outline"))
								{
									string sValue = this.elementNode.GetAttribute("Outline");
									if (!string.IsNullOrEmpty(sValue))
									{
										float outValue;
										if (float.TryParse(sValue, out outValue))
										{
											this.m_fOutline = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>Outline parse error,value is {sValue}</color>");
										}
									}
								}
								XmlElement ActCameraShake = this.elementNode.SelectSingleNode("ActCameraShake") as XmlElement;
								if (ActCameraShake != null)
								{
									this.m_oActCameraShake = new XplCommon.ActCameraShake();
									this.m_oActCameraShake.xmlDoc = this.xmlDoc;
									this.m_oActCameraShake.elementNode = ActCameraShake;
									this.m_oActCameraShake.ParseActCameraShake();
								}
								XmlElement ActingDarkScreen = this.elementNode.SelectSingleNode("ActingDarkScreen") as XmlElement;
								if (ActingDarkScreen != null)
								{
									this.m_oActingDarkScreen = new XplCommon.ActingDarkScreen();
									this.m_oActingDarkScreen.xmlDoc = this.xmlDoc;
									this.m_oActingDarkScreen.elementNode = ActingDarkScreen;
									this.m_oActingDarkScreen.ParseActingDarkScreen();
								}
								// Collects, in document order, every child element whose name
								// contains "ActingCameraControl", so a name such as
								// ActingCameraControl2 also matches. Text and comment nodes fail
								// the XmlElement cast and are skipped.
								this.m_oActingCameraControls = new List<XplCommon.ActingCameraControl>();
								for (int i = 0; i < this.elementNode.ChildNodes.Count; i++)
								{
									XmlElement oTempElement = this.elementNode.ChildNodes[i] as XmlElement;
									if (oTempElement == null)
										continue;

									if (!oTempElement.Name.Contains("ActingCameraControl"))
										continue;

									XplCommon.ActingCameraControl oActingCameraControl = new XplCommon.ActingCameraControl();
									oActingCameraControl.xmlDoc = this.xmlDoc;
									oActingCameraControl.elementNode = oTempElement;
									oActingCameraControl.ParseActingCameraControl();
									this.m_oActingCameraControls.Add(oActingCameraControl);
								}
								XmlElement AttackBlurEffect = this.elementNode.SelectSingleNode("AttackBlurEffect") as XmlElement;
								if (AttackBlurEffect != null)
								{
									this.m_oAttackBlurEffect = new XplCommon.AttackBlurEffect();
									this.m_oAttackBlurEffect.xmlDoc = this.xmlDoc;
									this.m_oAttackBlurEffect.elementNode = AttackBlurEffect;
									this.m_oAttackBlurEffect.ParseAttackBlurEffect();
								}
							}
							/// <summary>
							/// Layout: a bool, plus the payload when true, for the BeAttackEffect.
							/// Then the seven scalars and the color and outline. Then a flag with
							/// payload for the shake and for the dark screen, the camera-control
							/// count followed by each item, and a flag with payload for the blur
							/// effect. With nothing nested, the stream holds false, the scalars,
							/// false, false, 0 and false.
							/// </summary>
							public void Serialize(BinaryWriter bw)
							{
								if (this.m_oBeAttackEffect != null)
								{
									bw.Write(true);
									this.m_oBeAttackEffect.Serialize(bw);
								}
								else
								{
									bw.Write(false);
								}
								bw.Write(this.m_nAttackerSlowDownTime);
								bw.Write(this.m_nAttackerSlowDownMut);
								bw.Write(this.m_nDefenderSlowDownTime);
								bw.Write(this.m_nDefenderSlowDownMut);
								bw.Write(this.m_bIsAutoSwitch);
								bw.Write(this.m_nSuccessReduceCd);
								bw.Write(this.m_nSuccessActIdex);
								DataUtil.Write(bw, this.m_ccolor);
								bw.Write(this.m_fOutline);
								if (this.m_oActCameraShake != null)
								{
									bw.Write(true);
									this.m_oActCameraShake.Serialize(bw);
								}
								else
								{
									bw.Write(false);
								}
								if (this.m_oActingDarkScreen != null)
								{
									bw.Write(true);
									this.m_oActingDarkScreen.Serialize(bw);
								}
								else
								{
									bw.Write(false);
								}
								// A count of -1 stands for a null list and 0 for an empty one, so
								// Deserialize can tell the two apart.
								if (this.m_oActingCameraControls != null)
								{
									var count = this.m_oActingCameraControls.Count;
									bw.Write(count);
									for (Int32 i = 0; i < count; i++)
									{
										this.m_oActingCameraControls[i].Serialize(bw);
									}
								}
								else
								{
									bw.Write(-1);
								}
								if (this.m_oAttackBlurEffect != null)
								{
									bw.Write(true);
									this.m_oAttackBlurEffect.Serialize(bw);
								}
								else
								{
									bw.Write(false);
								}
							}
							/// <summary>
							/// Mirrors Serialize step for step. When a flag reads false the field
							/// is left as it was, which on a new object means null.
							/// </summary>
							public void Deserialize(BinaryReader br)
							{
								if (br.ReadBoolean())
								{
									this.m_oBeAttackEffect = new XplCommon.ActEffect();
									this.m_oBeAttackEffect.Deserialize(br);
								}
								this.m_nAttackerSlowDownTime = br.ReadInt32();
								this.m_nAttackerSlowDownMut = br.ReadInt32();
								this.m_nDefenderSlowDownTime = br.ReadInt32();
								this.m_nDefenderSlowDownMut = br.ReadInt32();
								this.m_bIsAutoSwitch = br.ReadBoolean();
								this.m_nSuccessReduceCd = br.ReadInt32();
								this.m_nSuccessActIdex = br.ReadInt32();
								this.m_ccolor = DataUtil.ReadColor(br);
								this.m_fOutline = br.ReadSingle();
								if (br.ReadBoolean())
								{
									this.m_oActCameraShake = new XplCommon.ActCameraShake();
									this.m_oActCameraShake.Deserialize(br);
								}
								if (br.ReadBoolean())
								{
									this.m_oActingDarkScreen = new XplCommon.ActingDarkScreen();
									this.m_oActingDarkScreen.Deserialize(br);
								}
								// When the count is -1, the list is left as it was rather than
								// replaced, so a new object keeps null.
								Int32 Count = br.ReadInt32();
								if (Count != -1)
								{
									this.m_oActingCameraControls = new List<XplCommon.ActingCameraControl>();
									for (Int32 i = 0; i < Count; i++)
									{
										XplCommon.ActingCameraControl oActingCameraControl = new XplCommon.ActingCameraControl();
										oActingCameraControl.Deserialize(br);
										this.m_oActingCameraControls.Add(oActingCameraControl);
									}
								}
								if (br.ReadBoolean())
								{
									this.m_oAttackBlurEffect = new XplCommon.AttackBlurEffect();
									this.m_oAttackBlurEffect.Deserialize(br);
								}
							}
							/// <summary>
							/// With both xmlDoc and elementNode set, this acts only when no
							/// BeAttackEffect child exists yet; if one exists, neither the field
							/// nor the XML changes. When it acts, obj's old element is detached
							/// from its parent, and obj is given a new, empty BeAttackEffect
							/// element appended under this one, so attributes on the old element
							/// are not carried over. Without a document or element, obj is only
							/// stored in the field.
							/// </summary>
							public void AddBeAttackEffect(XplCommon.ActEffect obj)
							{
								if (this.xmlDoc != null && this.elementNode != null)
								{
									XmlElement effectNode = this.elementNode.SelectSingleNode("BeAttackEffect") as XmlElement;
									if (effectNode == null)
									{
										this.m_oBeAttackEffect = obj;
										if (this.xmlDoc != null && this.elementNode != null)
										{
											if (obj.elementNode != null && obj.elementNode.ParentNode != null)
											{
												obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
											}
											effectNode = this.xmlDoc.CreateElement("BeAttackEffect");
											this.elementNode.AppendChild(effectNode);
											this.m_oBeAttackEffect.xmlDoc = this.xmlDoc;
											this.m_oBeAttackEffect.elementNode = effectNode;
										}
									}
								}
								else
								{
									this.m_oBeAttackEffect = obj;
								}
							}
							/// <summary>
							/// Same steps as AddBeAttackEffect, applied to the ActCameraShake child
							/// and field.
							/// </summary>
							public void AddActCameraShake(XplCommon.ActCameraShake obj)
							{
								if (this.xmlDoc != null && this.elementNode != null)
								{
									XmlElement effectNode = this.elementNode.SelectSingleNode("ActCameraShake") as XmlElement;
									if (effectNode == null)
									{
										this.m_oActCameraShake = obj;
										if (this.xmlDoc != null && this.elementNode != null)
										{
											if (obj.elementNode != null && obj.elementNode.ParentNode != null)
											{
												obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
											}
											effectNode = this.xmlDoc.CreateElement("ActCameraShake");
											this.elementNode.AppendChild(effectNode);
											this.m_oActCameraShake.xmlDoc = this.xmlDoc;
											this.m_oActCameraShake.elementNode = effectNode;
										}
									}
								}
								else
								{
									this.m_oActCameraShake = obj;
								}
							}
							/// <summary>
							/// Same steps as AddBeAttackEffect, applied to the ActingDarkScreen
							/// child and field.
							/// </summary>
							public void AddActingDarkScreen(XplCommon.ActingDarkScreen obj)
							{
								if (this.xmlDoc != null && this.elementNode != null)
								{
									XmlElement effectNode = this.elementNode.SelectSingleNode("ActingDarkScreen") as XmlElement;
									if (effectNode == null)
									{
										this.m_oActingDarkScreen = obj;
										if (this.xmlDoc != null && this.elementNode != null)
										{
											if (obj.elementNode != null && obj.elementNode.ParentNode != null)
											{
												obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
											}
											effectNode = this.xmlDoc.CreateElement("ActingDarkScreen");
											this.elementNode.AppendChild(effectNode);
											this.m_oActingDarkScreen.xmlDoc = this.xmlDoc;
											this.m_oActingDarkScreen.elementNode = effectNode;
										}
									}
								}
								else
								{
									this.m_oActingDarkScreen = obj;
								}
							}
							/// <summary>
							/// Unlike the single-child Add methods, this always adds an entry,
							/// creating the list first if needed. When a document and element are
							/// attached, obj's old element is detached and obj is given a new,
							/// empty ActingCameraControl element.
							/// </summary>
							public void AddActingCameraControl(XplCommon.ActingCameraControl obj, XplCommon.ActingCameraControl AfterObj = null)
							{
								if (this.m_oActingCameraControls == null)
								{
									this.m_oActingCameraControls = new List<XplCommon.ActingCameraControl>();
								}
								Int32 InsertIndex = -1;
								if (this.xmlDoc != null && this.elementNode != null)
								{
									if (obj.elementNode != null && obj.elementNode.ParentNode != null)
									{
										obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
									}
									XmlElement effectNode = this.xmlDoc.CreateElement("ActingCameraControl");
									if (AfterObj != null && AfterObj.elementNode != null && this.m_oActingCameraControls.Count > 0)
									{
										// Looks for AfterObj by reference, scanning from the end
										// of the list. Equal but separate objects do not match.
										for (Int32 i = this.m_oActingCameraControls.Count - 1; i > -1; i--)
										{
											if (object.ReferenceEquals(this.m_oActingCameraControls[i], AfterObj))
											{
												InsertIndex = i;
												break;
											}
										}
										// The new element goes before AfterObj's element, and
										// InsertIndex puts the list entry before AfterObj too, so
										// both orders agree. For example, with list [A, B, C] and
										// AfterObj B, InsertIndex is 1 and the list becomes [A,
										// obj, B, C].
										this.elementNode.InsertBefore(effectNode, AfterObj.elementNode);
									}
									else
									{
										this.elementNode.AppendChild(effectNode);
									}
									obj.xmlDoc = this.xmlDoc;
									obj.elementNode = effectNode;
								}
								// InsertIndex stays -1 with no document or element, with no
								// AfterObj, or with an empty list. In those cases obj is appended
								// to the end of the list.
								if (InsertIndex == -1)
								{
									this.m_oActingCameraControls.Add(obj);
								}
								else
								{
									this.m_oActingCameraControls.Insert(InsertIndex, obj);
								}
							}
							/// <summary>
							/// Same steps as AddBeAttackEffect, applied to the AttackBlurEffect
							/// child and field.
							/// </summary>
							public void AddAttackBlurEffect(XplCommon.AttackBlurEffect obj)
							{
								if (this.xmlDoc != null && this.elementNode != null)
								{
									XmlElement effectNode = this.elementNode.SelectSingleNode("AttackBlurEffect") as XmlElement;
									if (effectNode == null)
									{
										this.m_oAttackBlurEffect = obj;
										if (this.xmlDoc != null && this.elementNode != null)
										{
											if (obj.elementNode != null && obj.elementNode.ParentNode != null)
											{
												obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
											}
											effectNode = this.xmlDoc.CreateElement("AttackBlurEffect");
											this.elementNode.AppendChild(effectNode);
											this.m_oAttackBlurEffect.xmlDoc = this.xmlDoc;
											this.m_oAttackBlurEffect.elementNode = effectNode;
										}
									}
								}
								else
								{
									this.m_oAttackBlurEffect = obj;
								}
							}
							/// <summary>
							/// With an element attached, the field is cleared only when a
							/// BeAttackEffect child is found and removed; otherwise the field keeps
							/// its value. With no element, the field is simply cleared.
							/// </summary>
							public void RemoveBeAttackEffect()
							{
								if (this.elementNode != null)
								{
									XmlElement effectNode = this.elementNode.SelectSingleNode("BeAttackEffect") as XmlElement;
									if (effectNode != null)
									{
										this.elementNode.RemoveChild(effectNode);
										this.m_oBeAttackEffect = null;
									}
								}
								else
								{
									this.m_oBeAttackEffect = null;
								}
							}
							/// <summary>
							/// Same steps as RemoveBeAttackEffect, applied to the ActCameraShake
							/// child and field.
							/// </summary>
							public void RemoveActCameraShake()
							{
								if (this.elementNode != null)
								{
									XmlElement effectNode = this.elementNode.SelectSingleNode("ActCameraShake") as XmlElement;
									if (effectNode != null)
									{
										this.elementNode.RemoveChild(effectNode);
										this.m_oActCameraShake = null;
									}
								}
								else
								{
									this.m_oActCameraShake = null;
								}
							}
							/// <summary>
							/// Same steps as RemoveBeAttackEffect, applied to the ActingDarkScreen
							/// child and field.
							/// </summary>
							public void RemoveActingDarkScreen()
							{
								if (this.elementNode != null)
								{
									XmlElement effectNode = this.elementNode.SelectSingleNode("ActingDarkScreen") as XmlElement;
									if (effectNode != null)
									{
										this.elementNode.RemoveChild(effectNode);
										this.m_oActingDarkScreen = null;
									}
								}
								else
								{
									this.m_oActingDarkScreen = null;
								}
							}
							/// <summary>
							/// Takes an index into m_oActingCameraControls. An index at or beyond
							/// the list's count, or a null list, is logged, and neither the list
							/// nor the XML changes.
							/// </summary>
							public void RemoveActingCameraControl(int index)
							{
								if (this.m_oActingCameraControls != null && index < this.m_oActingCameraControls.Count)
								{
									this.m_oActingCameraControls.RemoveAt(index);
								}
								else
								{
									LSLog.LogFormat(LSLogTag.ConfigLoad, "deleted failed index:{0} not availed", index);
									return;
								}
								// Counts the matching child elements seen so far, so the index-th
								// match can be found with the same name test Parse uses.
								int nFound = 0;
								// With no attached element, only the list entry is removed, as
								// in the single-child Remove methods.
								if (this.elementNode == null)
									return;
								// With children [ActingCameraControl, ActCameraShake,
								// ActingCameraControl] and index 1, the first child counts as 0,
								// the second does not match, and the third is removed when the
								// count reaches 1.
								for (int i = 0; i < this.elementNode.ChildNodes.Count; i++)
								{
									XmlElement effectNode = this.elementNode.ChildNodes[i] as XmlElement;
									if (effectNode != null && effectNode.Name.Contains("ActingCameraControl"))
									{
										if (index == nFound)
										{
											this.elementNode.RemoveChild(effectNode);
											break;
										}
										nFound++;
									}
								}
							}
							/// <summary>
							/// Same steps as RemoveBeAttackEffect, applied to the AttackBlurEffect
							/// child and field.
							/// </summary>
							public void RemoveAttackBlurEffect()
							{
								if (this.elementNode != null)
								{
									XmlElement effectNode = this.elementNode.SelectSingleNode("AttackBlurEffect") as XmlElement;
									if (effectNode != null)
									{
										this.elementNode.RemoveChild(effectNode);
										this.m_oAttackBlurEffect = null;
									}
								}
								else
								{
									this.m_oAttackBlurEffect = null;
								}
							}
						}
						/// <summary>
						/// Carries no data. Its Parse, Serialize and Deserialize do nothing, so it
						/// adds zero bytes to the stream.
						/// </summary>
						[Serializable]
						public class PerfectDodgeEnd
						{
							public XmlDocument xmlDoc { get; set; } 
							public XmlElement elementNode { get; set; } 

							public void ParsePerfectDodgeEnd()
							{
							}
							public void Serialize(BinaryWriter bw)
							{
							}
							public void Deserialize(BinaryReader br)
							{
							}
						}
						[Serializable]
						public class SendEventToMissile
						{
							public XmlDocument xmlDoc { get; set; } 
							public XmlElement elementNode { get; set; } 
							/// <summary>
							/// Defaults to the enum's zero value.
							/// </summary>
							public eSkillToMissileEvent m_emMissileEventEnum = new eSkillToMissileEvent();
							public System.Int32 m_nParam = 0;

							/// <summary>
							/// MissileEventEnum may be given as a number or as a member name. Param
							/// follows the same integer rules as the other classes.
							/// </summary>
							public void ParseSendEventToMissile()
							{
								if (this.elementNode.HasAttribute("MissileEventEnum"))
								{
									string sValue = this.elementNode.GetAttribute("MissileEventEnum");
									if (!string.IsNullOrEmpty(sValue))
									{
										int n;
										// Numeric text is cast directly, so any integer is stored
										// whether or not it names a member. Other text goes to
										// Enum.Parse with case ignored, which throws
										// ArgumentException when no member matches; this case is
										// not logged.
										if (int.TryParse(sValue, out n))
										{
											this.m_emMissileEventEnum = (eSkillToMissileEvent)n;
										}
										else
										{
											this.m_emMissileEventEnum = (eSkillToMissileEvent)Enum.Parse(typeof(eSkillToMissileEvent), sValue, true);
										}
									}
								}
								if (this.elementNode.HasAttribute("Param"))
								{
									string sValue = this.elementNode.GetAttribute("Param");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nParam = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>Param parse error,value is {sValue}</color>");
										}
									}
								}
							}
							public void Serialize(BinaryWriter bw)
							{
								// The enum is written as its Int32 value, and Deserialize casts
								// the value back.
								bw.Write((Int32)this.m_emMissileEventEnum);
								bw.Write(this.m_nParam);
							}
							public void Deserialize(BinaryReader br)
							{
								this.m_emMissileEventEnum = (eSkillToMissileEvent)br.ReadInt32();
								this.m_nParam = br.ReadInt32();
							}
						}
						[Serializable]
						public class StartTimeLine
						{
							public XmlDocument xmlDoc { get; set; } 
							public XmlElement elementNode { get; set; } 
							public System.String m_strTimeLineAssetId = string.Empty;

							public void ParseStartTimeLine()
							{
								// The attribute text is stored as it stands, with no trimming, and
								// an empty value replaces the default too.
								if (this.elementNode.HasAttribute("TimeLineAssetId"))
								{
									this.m_strTimeLineAssetId = elementNode.GetAttribute("TimeLineAssetId");
								}
							}
							/// <summary>
							/// DataUtil.Write and DataUtil.ReadString form a pair and must stay
							/// matched.
							/// </summary>
							public void Serialize(BinaryWriter bw)
							{
								DataUtil.Write(bw, this.m_strTimeLineAssetId);
							}
							public void Deserialize(BinaryReader br)
							{
								this.m_strTimeLineAssetId = DataUtil.ReadString(br);
							}
						}
						/// <summary>
						/// Carries no data, so it adds zero bytes to the stream.
						/// </summary>
						[Serializable]
						public class TimeLineShowMainCamera
						{
							public XmlElement elementNode { get; set; } 
							public XmlDocument xmlDoc { get; set; } 

							public void ParseTimeLineShowMainCamera()
							{
							}
							public void Serialize(BinaryWriter bw)
							{
							}
							public void Deserialize(BinaryReader br)
							{
							}
						}
						/// <summary>
						/// Carries no data, so it adds zero bytes to the stream.
						/// </summary>
						[Serializable]
						public class EndTimeLine
						{
							public XmlElement elementNode { get; set; } 
							public XmlDocument xmlDoc { get; set; } 

							public void ParseEndTimeLine()
							{
							}
							public void Serialize(BinaryWriter bw)
							{
							}
							public void Deserialize(BinaryReader br)
							{
							}
						}
						[Serializable]
						public class MoveToFrame
						{
							public XmlElement elementNode { get; set; } 
							public XmlDocument xmlDoc { get; set; }
							/// <summary>
							/// Parsed with the same integer rules as the other classes. It is
							/// written as a single Int32.
							/// </summary>
							public System.Int32 m_nTargetFrame = 0;

							public void ParseMoveToFrame()
							{
								if (this.elementNode.HasAttribute("TargetFrame"))
								{
									string sValue = this.elementNode.GetAttribute("TargetFrame");
									if (!string.IsNullOrEmpty(sValue))
									{
										int outValue;
										if (int.TryParse(sValue, out outValue))
										{
											this.m_nTargetFrame = outValue;
										}
										else
										{
											LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>TargetFrame parse error,value is {sValue}</color>");
										}
									}
								}
							}
							public void Serialize(BinaryWriter bw)
							{
								bw.Write(this.m_nTargetFrame);
							}
							public void Deserialize(BinaryReader br)
							{
								this.m_nTargetFrame = br.ReadInt32();
							}
						}
					}
				}
				/// <summary>
				/// Sits directly in StructActTemplate rather than among the FrameData events. It
				/// holds one Int32, parsed from WaitMissileHitTime and written as 4 bytes.
				/// </summary>
				[Serializable]
				public class WaitMissileHit
				{
					public XmlDocument xmlDoc { get; set; } 
					public XmlElement elementNode { get; set; } 
					public System.Int32 m_nWaitMissileHitTime = 0;

					public void ParseWaitMissileHit()
					{
						if (this.elementNode.HasAttribute("WaitMissileHitTime"))
						{
							// Absent or empty text keeps 0, and non-integer text such as "1.5" is
							// logged and also keeps the previous value.
							string sValue = this.elementNode.GetAttribute("WaitMissileHitTime");
							if (!string.IsNullOrEmpty(sValue))
							{
								int outValue;
								if (int.TryParse(sValue, out outValue))
								{
									this.m_nWaitMissileHitTime = outValue;
								}
								else
								{
									LSLog.Log(LSLogTag.ConfigLoad, $"<color=orange>WaitMissileHitTime parse error,value is {sValue}</color>");
								}
							}
						}
					}
					public void Serialize(BinaryWriter bw)
					{
						bw.Write(this.m_nWaitMissileHitTime);
					}
					public void Deserialize(BinaryReader br)
					{
						this.m_nWaitMissileHitTime = br.ReadInt32();
					}
				}
			}
		
	}
}
