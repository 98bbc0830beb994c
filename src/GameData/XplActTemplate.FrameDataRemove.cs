/*
 * Removes optional child data from a frame and keeps FrameData's in-memory fields and lists in
 * step with its backing XML element. It also defines small nested records that read their values
 * from XML attributes and write or read them in a fixed binary order. Single-child removers detach
 * the first child element with an exact tag name and clear the matching field. Indexed removers
 * delete the list entry first, then the index-th XML child whose name contains the tag. Each
 * nested record holds its own elementNode, which must be set before its Parse method runs. Its
 * Serialize and Deserialize must walk the fields in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace GameData
{
	public partial class XplActTemplate
	{
		public partial class StructActTemplate
		{
			public partial class FrameData
			{
				#region 
				/// <summary>
				/// Removes the ActSkillClass child. With an XML element present, the field is
				/// cleared only when the lookup finds a child, so a frame whose XML lacks that
				/// child keeps its current m_oActSkillClass. With no XML element, the field is
				/// cleared unconditionally.
				/// </summary>
				public void RemoveActSkillClass()
                {
					if (elementNode != null)
					{
						// SelectSingleNode with a bare name is an XPath child step: it returns the
						// first direct child with exactly that name, or null when there is none.
						var element = elementNode.SelectSingleNode("ActSkillClass") as XmlElement;
						if (element != null)
						{
							// The node is detached and the field cleared in the same branch, so
							// the XML and the in-memory object change together.
							elementNode.RemoveChild(element);
							this.m_oActSkillClass = null;
						}
					}
					else
					{
						// Without a backing XML element there is nothing to detach, so only the
						// in-memory value is dropped.
						this.m_oActSkillClass = null;
					}
				}
				/// <summary>
				/// Removes the ActEffect at index from both m_oActEffects and the XML. The list
				/// decides whether the index is valid; the XML scan then assumes the index-th
				/// matching element lines up with the index-th list entry.
				/// </summary>
				public void RemoveActEffect(int index)
				{
					// A null list, a negative index, or an index at or past Count all fail this
					// test; for example index 3 on a list of 3 entries.
					if (m_oActEffects != null && index >= 0 && index < m_oActEffects.Count)
					{
						m_oActEffects.RemoveAt(index);
					}
					else
					{
						// Out-of-range requests are reported to the config log rather than thrown,
						// and return before the XML is touched, so list and XML both stay
						// unchanged.
						LSLog.LogFormat(LSLogTag.Conf, $"deleted failed index:{index} not availed");
						return;
					}

					// i counts only matching elements, while j walks every child node, including
					// text or comment nodes that the as-cast turns into null and skips.
					int i = 0;
					for (int j = 0; elementNode != null && j < elementNode.ChildNodes.Count; j++)
					{
						XmlElement element = elementNode.ChildNodes[j] as XmlElement;
						// The match is a substring test, so any child whose name contains
						// ActEffect is counted. Example with children ActEffect, ActSound,
						// ActEffect and index 1: j=0 matches and i goes from 0 to 1, j=1 is
						// skipped, j=2 matches with i==1 and is removed.
						if (element != null && element.Name.Contains("ActEffect"))
						{
							if (i == index)
							{
								elementNode.RemoveChild(element);
								// Only one element is removed per call; leaving the loop here also
								// avoids walking ChildNodes after RemoveChild has shifted the
								// later nodes down by one.
								break;
							}
							i = i + 1;

						}
					}
				}
				/// <summary>
				/// Same pairing as RemoveActEffect, for m_oActSounds and children whose names
				/// contain ActSound.
				/// </summary>
				public void RemoveActSound(int index)
				{
					if (m_oActSounds != null && index >= 0 && index < m_oActSounds.Count)
					{
						m_oActSounds.RemoveAt(index);
					}
					else
					{
						LSLog.LogFormat(LSLogTag.Conf, $"deleted failed index:{index} not availed");
						return;
					}

					int i = 0;
					// elementNode is tested in the loop condition rather than before the loop, so
					// a frame without XML removes only the list entry and skips the scan.
					for (int j = 0; elementNode != null && j < elementNode.ChildNodes.Count; j++)
					{
						XmlElement element = elementNode.ChildNodes[j] as XmlElement;
						// With index 0, the first child whose name contains ActSound is removed,
						// whatever other elements come before it.
						if (element != null && element.Name.Contains("ActSound"))
						{
							if (i == index)
							{
								elementNode.RemoveChild(element);
								break;
							}
							i = i + 1;

						}
					}
				}
				

				/// <summary>
				/// Drops the TwinkleData child and clears m_oTwinkleData; when the XML has no such
				/// child, the field is left as it is.
				/// </summary>
				public void RemoveTwinkleData()
				{
					if (elementNode != null)
					{
						// The exact-name lookup does not match TwinkleDataAlpha, so this call
						// leaves that sibling element in place.
						var element = elementNode.SelectSingleNode("TwinkleData") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oTwinkleData = null;
						}
					}
					else
					{
						this.m_oTwinkleData = null;
					}
				}
				/// <summary>
				/// Counterpart for TwinkleDataAlpha, independent of RemoveTwinkleData: each looks
				/// up only its own exact tag.
				/// </summary>
				public void RemoveTwinkleDataAlpha()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("TwinkleDataAlpha") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oTwinkleDataAlpha = null;
						}
					}
					else
					{
						this.m_oTwinkleDataAlpha = null;
					}
				}
				


				/// <summary>
				/// Removes the CommonVoice child and clears m_oCommonVoice, following the same
				/// found-then-clear rule as the other single-child removers.
				/// </summary>
				public void RemoveCommonVoice()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("CommonVoice") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oCommonVoice = null;
						}
					}
					else
					{
						this.m_oCommonVoice = null;
					}
				}
				/// <summary>
				/// Indexed removal for m_oSplashScreenDatas. The list entry goes first, then the
				/// index-th child element whose name contains SplashScreenData.
				/// </summary>
				public void RemoveSplashScreenData(int index)
				{
					if (m_oSplashScreenDatas != null && index >= 0 && index < m_oSplashScreenDatas.Count)
					{
						m_oSplashScreenDatas.RemoveAt(index);
					}
					else
					{
						// Invalid indexes, including any index on a null list, stop here with a
						// log entry and no change.
						LSLog.LogFormat(LSLogTag.Conf, $"deleted failed index:{index} not availed");
						return;
					}

					int i = 0;
					for (int j = 0; elementNode != null && j < elementNode.ChildNodes.Count; j++)
					{
						XmlElement element = elementNode.ChildNodes[j] as XmlElement;
						// Elements with other names keep their positions and are not counted
						// toward index.
						if (element != null && element.Name.Contains("SplashScreenData"))
						{
							if (i == index)
							{
								elementNode.RemoveChild(element);
								break;
							}
							i = i + 1;

						}
					}
				}
				

				/// <summary>
				/// Removes the ActingDarkScreen child and clears m_oActingDarkScreen, or only
				/// clears the field when the frame has no XML element.
				/// </summary>
				public void RemoveActingDarkScreen()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("ActingDarkScreen") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oActingDarkScreen = null;
						}
					}
					else
					{
						this.m_oActingDarkScreen = null;
					}
				}
				/// <summary>
				/// Example: index 2 on a list of 3 removes the last entry, then the third XML child
				/// whose name contains ActingCameraControl. Index 3 only logs.
				/// </summary>
				public void RemoveActingCameraControl(int index)
				{
					if (m_oActingCameraControls != null && index >= 0 && index < m_oActingCameraControls.Count)
					{
						m_oActingCameraControls.RemoveAt(index);
					}
					else
					{
						LSLog.LogFormat(LSLogTag.Conf, $"deleted failed index:{index} not availed");
						return;
					}

					int i = 0;
					for (int j = 0; elementNode != null && j < elementNode.ChildNodes.Count; j++)
					{
						XmlElement element = elementNode.ChildNodes[j] as XmlElement;
						// A partial name match also counts, so the element order in the XML must
						// mirror m_oActingCameraControls for the right node to go.
						if (element != null && element.Name.Contains("ActingCameraControl"))
						{
							if (i == index)
							{
								elementNode.RemoveChild(element);
								break;
							}
							i = i + 1;

						}
					}
				}
			
				/// <summary>
				/// Removes the FlashParamData child element and clears m_oFlashParamData when the
				/// element is found, or when there is no XML element at all.
				/// </summary>
				public void RemoveFlashParamData()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("FlashParamData") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oFlashParamData = null;
						}
					}
					else
					{
						this.m_oFlashParamData = null;
					}
				}
				/// <summary>
				/// Removes the FastMoveParamData child; if the XML holds no such child,
				/// m_oFastMoveParamData keeps its value.
				/// </summary>
				public void RemoveFastMoveParamData()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("FastMoveParamData") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oFastMoveParamData = null;
						}
					}
					else
					{
						this.m_oFastMoveParamData = null;
					}
				}
				
				/// <summary>
				/// Removes the ActingScaleChange child and its field together; repeated calls are
				/// harmless because a missing child is simply not found.
				/// </summary>
				public void RemoveActingScaleChange()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("ActingScaleChange") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oActingScaleChange = null;
						}
					}
					else
					{
						this.m_oActingScaleChange = null;
					}
				}
				/// <summary>
				/// Removes the ActCameraShake child and clears m_oActCameraShake under the same
				/// exact-name rule.
				/// </summary>
				public void RemoveActCameraShake()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("ActCameraShake") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oActCameraShake = null;
						}
					}
					else
					{
						this.m_oActCameraShake = null;
					}
				}
				/// <summary>
				/// Removes the ActingGhostingParam child; only the first child with that exact name
				/// is detached if several exist.
				/// </summary>
				public void RemoveActingGhostingParam()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("ActingGhostingParam") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oActingGhostingParam = null;
						}
					}
					else
					{
						this.m_oActingGhostingParam = null;
					}
				}
				/// <summary>
				/// Removes the ColorShift child and clears m_oColorShift, with no log entry when
				/// nothing is found.
				/// </summary>
				public void RemoveColorShift()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("ColorShift") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oColorShift = null;
						}
					}
					else
					{
						this.m_oColorShift = null;
					}
				}
				/// <summary>
				/// Removes the GhostImage child and clears m_oGhostImage on a successful lookup.
				/// </summary>
				public void RemoveGhostImage()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("GhostImage") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oGhostImage = null;
						}
					}
					else
					{
						this.m_oGhostImage = null;
					}
				}
				/// <summary>
				/// Removes the ScreenBlackWhiteFlash child and its field as one step.
				/// </summary>
				public void RemoveScreenBlackWhiteFlash()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("ScreenBlackWhiteFlash") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oScreenBlackWhiteFlash = null;
						}
					}
					else
					{
						this.m_oScreenBlackWhiteFlash = null;
					}
				}
				/// <summary>
				/// Removes the ActingSlowdown child; the exact-name lookup keeps ActingKeepSlowdown
				/// out of this removal.
				/// </summary>
				public void RemoveActingSlowdown()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("ActingSlowdown") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oActingSlowdown = null;
						}
					}
					else
					{
						this.m_oActingSlowdown = null;
					}
				}
				/// <summary>
				/// Removes the ActingKeepSlowdown child, independent of the ActingSlowdown entry.
				/// </summary>
				public void RemoveActingKeepSlowdown()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("ActingKeepSlowdown") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oActingKeepSlowdown = null;
						}
					}
					else
					{
						this.m_oActingKeepSlowdown = null;
					}
				}
				/// <summary>
				/// Removes the ActingOutScreenEff child and clears m_oActingOutScreenEff.
				/// </summary>
				public void RemoveActingOutScreenEff()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("ActingOutScreenEff") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oActingOutScreenEff = null;
						}
					}
					else
					{
						this.m_oActingOutScreenEff = null;
					}
				}
				/// <summary>
				/// Removes the DischargeMissile child and clears m_oDischargeMissile when the child
				/// exists or there is no XML element.
				/// </summary>
				public void RemoveDischargeMissile()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("DischargeMissile") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oDischargeMissile = null;
						}
					}
					else
					{
						this.m_oDischargeMissile = null;
					}
				}
				/// <summary>
				/// Removes the WarningEffect child and clears m_oWarningEffect under the same rule.
				/// </summary>
				public void RemoveWarningEffect()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("WarningEffect") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oWarningEffect = null;
						}
					}
					else
					{
						this.m_oWarningEffect = null;
					}
				}
				/// <summary>
				/// Indexed removal for m_oChangeSkins, validated against the list before any XML is
				/// changed.
				/// </summary>
				public void RemoveChangeSkin(int index)
				{
					if (m_oChangeSkins != null && index >= 0 && index < m_oChangeSkins.Count)
					{
						m_oChangeSkins.RemoveAt(index);
					}
					else
					{
						LSLog.LogFormat(LSLogTag.Conf, $"deleted failed index:{index} not availed");
						return;
					}

					int i = 0;
					for (int j = 0; elementNode != null && j < elementNode.ChildNodes.Count; j++)
					{
						XmlElement element = elementNode.ChildNodes[j] as XmlElement;
						// Because the test is Contains, any element whose name holds ChangeSkin as
						// a substring counts toward the index.
						if (element != null && element.Name.Contains("ChangeSkin"))
						{
							if (i == index)
							{
								elementNode.RemoveChild(element);
								break;
							}
							i = i + 1;

						}
					}
				}
				/// <summary>
				/// Removes the SteadyData child; the exact name means an EndSteadyData sibling is
				/// neither matched nor removed here.
				/// </summary>
				public void RemoveSteadyData()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("SteadyData") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oSteadyData = null;
						}
					}
					else
					{
						this.m_oSteadyData = null;
					}
				}
				/// <summary>
				/// Removes the EndSteadyData child, leaving any SteadyData sibling alone.
				/// </summary>
				public void RemoveEndSteadyData()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("EndSteadyData") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oEndSteadyData = null;
						}
					}
					else
					{
						this.m_oEndSteadyData = null;
					}
				}
				/// <summary>
				/// Removes the Event child and clears m_oEvent, the last of the single-child
				/// removers.
				/// </summary>
				public void RemoveEvent()
				{
					if (elementNode != null)
					{
						var element = elementNode.SelectSingleNode("Event") as XmlElement;
						if (element != null)
						{
							elementNode.RemoveChild(element);
							this.m_oEvent = null;
						}
					}
					else
					{
						this.m_oEvent = null;
					}
				}

				#endregion
				/// <summary>
				/// Box record filled from the attributes of its own elementNode; every attribute is
				/// optional, and a missing one leaves its field at its current value.
				/// </summary>
				[Serializable]
				public class ActingAttackBox
				{
                    public XmlDocument xmlDoc { get; set; }

                    /// <summary>
                    /// Must be assigned before ParseActingAttackBox, which reads attributes from it
                    /// without a null check.
                    /// </summary>
                    public XmlElement elementNode { get; set; }

                    public string m_strBoxName;

					public LSVector m_vecCenter;

					public LSVector m_vecRotation;

					public LSVector m_vecRealScale;

					public LSVector m_vecExtent;

					public LSVector m_vecXAxis;

					public LSVector m_vecYAxis;
                    /// <summary>
                    /// Each vector attribute is a comma-separated triple parsed with long.Parse;
                    /// for example Center="10,-5,0" gives LSVector(10,-5,0). A count other than
                    /// three is logged and the field is kept, while a non-integer component makes
                    /// long.Parse throw and leaves the later attributes unread.
                    /// </summary>
                    public void ParseActingAttackBox()
                    {
                        if (this.elementNode.HasAttribute("BoxName"))
                        {
							// BoxName is copied as given, so an empty attribute yields an empty
							// string.
							this.m_strBoxName= this.elementNode.GetAttribute("BoxName");
                        }
                        if (this.elementNode.HasAttribute("Center"))
                        {
                            // Split(',') keeps empty entries, so "1,,2" has three parts and fails
                            // in long.Parse rather than at the count check.
                            string[] str_Center = this.elementNode.GetAttribute("Center").Split(',');
                            if (str_Center.Length == 3)
                            {
								this.m_vecCenter = new LSVector(long.Parse(str_Center[0]), long.Parse(str_Center[1]), long.Parse(str_Center[2]));
                            }
                            else
                            {
                                // A wrong count such as "1,2" is only logged; parsing carries on
                                // with Rotation.
                                LSLog.Log(LSLogTag.Conf, "Center parse format error");
                            }
                        }
                        if (this.elementNode.HasAttribute("Rotation"))
                        {
                            string[] str_Rotation = this.elementNode.GetAttribute("Rotation").Split(',');
                            if (str_Rotation.Length == 3)
                            {
								this.m_vecRotation = new LSVector(long.Parse(str_Rotation[0]), long.Parse(str_Rotation[1]), long.Parse(str_Rotation[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Conf, "Rotation parse format error");
                            }
                        }
                        if (this.elementNode.HasAttribute("RealScale"))
                        {
                            string[] str_RealScale = this.elementNode.GetAttribute("RealScale").Split(',');
                            if (str_RealScale.Length == 3)
                            {
								this.m_vecRealScale = new LSVector(long.Parse(str_RealScale[0]), long.Parse(str_RealScale[1]), long.Parse(str_RealScale[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Conf, "RealScale parse format error");
                            }
                        }
                        if (this.elementNode.HasAttribute("Extent"))
                        {
                            string[] str_Extent = this.elementNode.GetAttribute("Extent").Split(',');
                            if (str_Extent.Length == 3)
                            {
								this.m_vecExtent = new LSVector(long.Parse(str_Extent[0]), long.Parse(str_Extent[1]), long.Parse(str_Extent[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Conf, "Extent parse format error");
                            }
                        }
                        if (this.elementNode.HasAttribute("XAxis"))
                        {
                            string[] str_XAxis = this.elementNode.GetAttribute("XAxis").Split(',');
                            if (str_XAxis.Length == 3)
                            {
								this.m_vecXAxis = new LSVector(long.Parse(str_XAxis[0]), long.Parse(str_XAxis[1]), long.Parse(str_XAxis[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Conf, "XAxis parse format error");
                            }
                        }
                        if (this.elementNode.HasAttribute("YAxis"))
                        {
                            string[] str_YAxis = this.elementNode.GetAttribute("YAxis").Split(',');
                            if (str_YAxis.Length == 3)
                            {
								this.m_vecYAxis = new LSVector(long.Parse(str_YAxis[0]), long.Parse(str_YAxis[1]), long.Parse(str_YAxis[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Conf, "YAxis parse format error");
                            }
                        }
					}
					
					/// <summary>
					/// Writes the seven fields in declaration order. Deserialize must read them
					/// back in exactly this order, so adding a field means changing both methods.
					/// </summary>
					public void Serialize(System.IO.BinaryWriter bw)
					{
						DataUtil.Write(bw, this.m_strBoxName);
						DataUtil.Write(bw, this.m_vecCenter);
						DataUtil.Write(bw, this.m_vecRotation);
						DataUtil.Write(bw, this.m_vecRealScale);
						DataUtil.Write(bw, this.m_vecExtent);
						DataUtil.Write(bw, this.m_vecXAxis);
						DataUtil.Write(bw, this.m_vecYAxis);
					}
					/// <summary>
					/// Mirror of Serialize: one string, then six vectors through the DataUtil
					/// readers.
					/// </summary>
					public void Deserialize(System.IO.BinaryReader br)
					{
						this.m_strBoxName = DataUtil.ReadString(br);
						this.m_vecCenter = DataUtil.ReadLSVector(br);
						this.m_vecRotation = DataUtil.ReadLSVector(br);
						this.m_vecRealScale = DataUtil.ReadLSVector(br);
						this.m_vecExtent = DataUtil.ReadLSVector(br);
						this.m_vecXAxis = DataUtil.ReadLSVector(br);
						this.m_vecYAxis = DataUtil.ReadLSVector(br);
					}
				}
				[Serializable]
				public class CatchTargetTransform
				{
					public XmlDocument xmlDoc { get; set; }

					public XmlElement elementNode { get; set; }

					public LSVector m_vecRotation;

					public LSVector m_vecOffset;
					/// <summary>
					/// Uses the same triple format as ActingAttackBox. Rotation and Offset each
					/// need exactly three integer components; a wrong count is logged and a
					/// non-integer throws from long.Parse.
					/// </summary>
					public void ParseCatchTargetTransform()
                    {
                        if (this.elementNode.HasAttribute("Rotation"))
                        {
                            string[] str_Rotation = this.elementNode.GetAttribute("Rotation").Split(',');
                            if (str_Rotation.Length == 3)
                            {
								this.m_vecRotation = new LSVector(long.Parse(str_Rotation[0]), long.Parse(str_Rotation[1]), long.Parse(str_Rotation[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Conf, "Rotation parse format error");
                            }
                        }
                        if (this.elementNode.HasAttribute("Offset"))
                        {
                            string[] str_Offset = this.elementNode.GetAttribute("Offset").Split(',');
                            if (str_Offset.Length == 3)
                            {
								this.m_vecOffset = new LSVector(long.Parse(str_Offset[0]), long.Parse(str_Offset[1]), long.Parse(str_Offset[2]));
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Conf, "Offset parse format error");
                            }
                        }

                    }

					/// <summary>
					/// Rotation is written before Offset, and Deserialize reads them in that same
					/// order.
					/// </summary>
					public void Serialize(System.IO.BinaryWriter bw)
					{
						DataUtil.Write(bw, this.m_vecRotation);
						DataUtil.Write(bw, this.m_vecOffset);
					}
					public void Deserialize(System.IO.BinaryReader br)
					{
						this.m_vecRotation = DataUtil.ReadLSVector(br);
						this.m_vecOffset = DataUtil.ReadLSVector(br);
					}
				}
				[Serializable]
				public class AnimationData
				{
					public XmlDocument xmlDoc { get; set; }

					public XmlElement elementNode { get; set; }

					public string m_strAnimationId;

					public string m_strSymbolName;

					public bool m_bAutoNext;

                    /// <summary>
                    /// The two strings are copied as given. AutoNext uses bool.TryParse, which
                    /// accepts True or False in any letter case; other text is logged and the
                    /// current value is kept.
                    /// </summary>
                    public void ParseAnimationData()
                    {
                        if (this.elementNode.HasAttribute("AnimationId"))
                        {
							this.m_strAnimationId= this.elementNode.GetAttribute("AnimationId");
                        }
                        if (this.elementNode.HasAttribute("SymbolName"))
                        {
							this.m_strSymbolName= this.elementNode.GetAttribute("SymbolName");
                        }
                        if (this.elementNode.HasAttribute("AutoNext"))
                        {
							string str_AutoNext = this.elementNode.GetAttribute("AutoNext");
							// An empty AutoNext attribute is skipped without a log entry, unlike
							// an unparsable one.
							if (!string.IsNullOrEmpty(str_AutoNext))
							{
								bool ret;
								if (bool.TryParse(str_AutoNext, out ret))
								{
									this.m_bAutoNext = ret;
								}
								else
								{
									 LSLog.Log(LSLogTag.Conf, $"<color=orange>AutoNext parse error,value is {str_AutoNext}</color>");
								}
							}
						}
                    }
					
					public void Serialize(System.IO.BinaryWriter bw)
					{
						DataUtil.Write(bw, this.m_strAnimationId);
						DataUtil.Write(bw, this.m_strSymbolName);
						// BinaryWriter.Write(bool) writes one byte, matched by ReadBoolean in
						// Deserialize.
						bw.Write(this.m_bAutoNext);
					}
					public void Deserialize(System.IO.BinaryReader br)
					{
						this.m_strAnimationId = DataUtil.ReadString(br);
						this.m_strSymbolName = DataUtil.ReadString(br);
						this.m_bAutoNext = br.ReadBoolean();
					}
				}
				[Serializable]
				public class ActFrequency
				{
					public XmlDocument xmlDoc { get; set; }

					public XmlElement elementNode { get; set; }

					public int m_nFrequency;
                    /// <summary>
                    /// Frequency is parsed with int.TryParse: "30" sets 30, while "3.5" or a value
                    /// beyond the int range is logged and leaves m_nFrequency unchanged.
                    /// </summary>
                    public void ParseActFrequency()
                    {
                        if (this.elementNode.HasAttribute("Frequency"))
                        {
							string str_Frequency = this.elementNode.GetAttribute("Frequency");
							if (!string.IsNullOrEmpty(str_Frequency))
							{
								int ret;
								if (int.TryParse(str_Frequency, out ret))
								{
									this.m_nFrequency = ret;
								}
								else
								{
									 LSLog.Log(LSLogTag.Conf, $"<color=orange>Frequency parse error,value is {str_Frequency}</color>");
								}
							}
						}
                    }
					
					public void Serialize(System.IO.BinaryWriter bw)
					{
						// Four bytes through BinaryWriter.Write(int), read back with ReadInt32.
						bw.Write(this.m_nFrequency);
					}
					public void Deserialize(System.IO.BinaryReader br)
					{
						this.m_nFrequency = br.ReadInt32();
					}
				}
				[Serializable]
				public class ActSkillClass
				{
					public XmlDocument xmlDoc { get; set; }

					public XmlElement elementNode { get; set; }

					public bool m_bBegin;
                    /// <summary>
                    /// Begin follows the same rule as AutoNext: an empty value is ignored and
                    /// unparsable text is logged.
                    /// </summary>
                    public void ParseActSkillClass()
                    {
                        if (this.elementNode.HasAttribute("Begin"))
                        {
							string str_Begin = this.elementNode.GetAttribute("Begin");
							if (!string.IsNullOrEmpty(str_Begin))
							{
								bool ret;
								if (bool.TryParse(str_Begin, out ret))
								{
									this.m_bBegin = ret;
								}
								else
								{
									 LSLog.Log(LSLogTag.Conf, $"<color=orange>Begin parse error,value is {str_Begin}</color>");
								}
							}
						}
                    }
					
					public void Serialize(System.IO.BinaryWriter bw)
					{
						bw.Write(this.m_bBegin);
					}
					public void Deserialize(System.IO.BinaryReader br)
					{
						this.m_bBegin = br.ReadBoolean();
					}
				}
				[Serializable]
				public class CommonVoice
				{
					public XmlDocument xmlDoc { get; set; }

					public XmlElement elementNode { get; set; }

					public int m_nCommonVoiceID;
                    /// <summary>
                    /// CommonVoiceID is an int read with TryParse; an absent or empty attribute
                    /// leaves a new object's default of 0.
                    /// </summary>
                    public void ParseCommonVoice()
                    {
                        if (this.elementNode.HasAttribute("CommonVoiceID"))
                        {
							string str_CommonVoiceID = this.elementNode.GetAttribute("CommonVoiceID");
							if (!string.IsNullOrEmpty(str_CommonVoiceID))
							{
								int ret;
								if (int.TryParse(str_CommonVoiceID, out ret))
								{
									this.m_nCommonVoiceID = ret;
								}
								else
								{
									 LSLog.Log(LSLogTag.Conf, $"<color=orange>CommonVoiceID parse error,value is {str_CommonVoiceID}</color>");
								}
							}
						}
                    }
					
					public void Serialize(System.IO.BinaryWriter bw)
					{
						bw.Write(this.m_nCommonVoiceID);
					}
					public void Deserialize(System.IO.BinaryReader br)
					{
						this.m_nCommonVoiceID = br.ReadInt32();
					}
				}
				[Serializable]
				public class SplashScreenData
				{
					public XmlDocument xmlDoc { get; set; }

					public XmlElement elementNode { get; set; }

					public bool m_bSplash;

					public float m_fDuration;

					public LColor m_cuseColor1;

					public LColor m_cuseColor2;

					public float m_fIntervalTime;

					public float m_fNextWaitTime;

                    /// <summary>
                    /// Scalar attributes use TryParse and only log bad values. The colors use
                    /// float.Parse, so a non-numeric color component throws and stops IntervalTime
                    /// and NextWaitTime from being read. Both float methods follow the current
                    /// culture's decimal separator.
                    /// </summary>
                    public void ParseSplashScreenData()
                    {
                        if (this.elementNode.HasAttribute("Splash"))
                        {
							string str_Splash = this.elementNode.GetAttribute("Splash");
							if (!string.IsNullOrEmpty(str_Splash))
							{
								bool ret;
								if (bool.TryParse(str_Splash, out ret))
								{
									this.m_bSplash = ret;
								}
								else
								{
									 LSLog.Log(LSLogTag.Conf, $"<color=orange>Splash parse error,value is {str_Splash}</color>");
								}
							}
						}
                        if (this.elementNode.HasAttribute("Duration"))
                        {
							string str_Duration = this.elementNode.GetAttribute("Duration");
							if (!string.IsNullOrEmpty(str_Duration))
							{
								float ret;
								if (float.TryParse(str_Duration, out ret))
								{
									this.m_fDuration = ret;
								}
								else
								{
									 LSLog.Log(LSLogTag.Conf, $"<color=orange>Duration parse error,value is {str_Duration}</color>");
								}
							}
						}
                        if (this.elementNode.HasAttribute("useColor1"))
                        {
                            string[] str_useColor1 = this.elementNode.GetAttribute("useColor1").Split(',');
                            // Three components use the three-argument LColor constructor and four
                            // use the four-argument one; for example "1,0.5,0" takes the first
                            // branch, and any other count is logged.
                            if (str_useColor1.Length == 3)
                            {
                                this.m_cuseColor1 = new LColor(
                                      float.Parse(str_useColor1[0]),
                                      float.Parse(str_useColor1[1]),
                                      float.Parse(str_useColor1[2]));
                            }
                            else if (str_useColor1.Length == 4)
                            {
                                this.m_cuseColor1 = new LColor(
                                    float.Parse(str_useColor1[0]),
                                    float.Parse(str_useColor1[1]),
                                    float.Parse(str_useColor1[2]),
                                    float.Parse(str_useColor1[3])
                                    );
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Conf, "useColor1 parse format error");
                            }
                        }
                        if (this.elementNode.HasAttribute("useColor2"))
                        {
                            string[] str_useColor2 = this.elementNode.GetAttribute("useColor2").Split(',');
                            if (str_useColor2.Length == 3)
                            {
                                this.m_cuseColor2 = new LColor(
                                    float.Parse(str_useColor2[0]),
                                    float.Parse(str_useColor2[1]),
                                    float.Parse(str_useColor2[2])

                                    );
                            }
                            else if (str_useColor2.Length == 4)
                            {
                                this.m_cuseColor2 = new LColor(
                                    float.Parse(str_useColor2[0]),
                                    float.Parse(str_useColor2[1]),
                                    float.Parse(str_useColor2[2]),
                                    float.Parse(str_useColor2[3])
                                    );
                            }
                            else
                            {
                                LSLog.Log(LSLogTag.Conf, "useColor2 parse format error");
                            }
                        }
                        // IntervalTime and NextWaitTime use the same empty-skip and log-on-error
                        // rule as Duration.
                        if (this.elementNode.HasAttribute("IntervalTime"))
                        {
							string str_IntervalTime = this.elementNode.GetAttribute("IntervalTime");
							if (!string.IsNullOrEmpty(str_IntervalTime))
							{
								float ret;
								if (float.TryParse(str_IntervalTime, out ret))
								{
									this.m_fIntervalTime = ret;
								}
								else
								{
									 LSLog.Log(LSLogTag.Conf, $"<color=orange>IntervalTime parse error,value is {str_IntervalTime}</color>");
								}
							}
						}
                        if (this.elementNode.HasAttribute("NextWaitTime"))
                        {
							string str_NextWaitTime = this.elementNode.GetAttribute("NextWaitTime");
							if (!string.IsNullOrEmpty(str_NextWaitTime))
							{
								float ret;
								if (float.TryParse(str_NextWaitTime, out ret))
								{
									this.m_fNextWaitTime = ret;
								}
								else
								{
									 LSLog.Log(LSLogTag.Conf, $"<color=orange>NextWaitTime parse error,value is {str_NextWaitTime}</color>");
								}
							}
						}
                    }
					
					/// <summary>
					/// Order is flag, duration, two colors, interval, then wait time. The stream
					/// carries no field names, so Deserialize must match this sequence field for
					/// field.
					/// </summary>
					public void Serialize(System.IO.BinaryWriter bw)
					{
						bw.Write(this.m_bSplash);
						bw.Write(this.m_fDuration);
						DataUtil.Write(bw, this.m_cuseColor1);
						DataUtil.Write(bw, this.m_cuseColor2);
						bw.Write(this.m_fIntervalTime);
						bw.Write(this.m_fNextWaitTime);
					}
					/// <summary>
					/// Reads the same six values in the order Serialize wrote them; the colors go
					/// through DataUtil.ReadColor.
					/// </summary>
					public void Deserialize(System.IO.BinaryReader br)
					{
						this.m_bSplash = br.ReadBoolean();
						this.m_fDuration = br.ReadSingle();
						this.m_cuseColor1 = DataUtil.ReadColor(br);
						this.m_cuseColor2 = DataUtil.ReadColor(br);
						this.m_fIntervalTime = br.ReadSingle();
						this.m_fNextWaitTime = br.ReadSingle();
					}
				}
				[Serializable]
				public partial class FlashParamData
				{
					public XmlDocument xmlDoc { get; set; }

					public XmlElement elementNode { get; set; }

					/// <summary>
					/// 开场特效
					/// </summary>
					public List<XplCommon.ActEffect> m_oStartEffects;
					/// <summary>
					/// 结束特效
					/// </summary>
					public List<XplCommon.ActEffect> m_oEndEffects;
					/// <summary>
					/// 开场音效
					/// </summary>
					public XplCommon.ActSound m_oStartSound;
					/// <summary>
					/// 结束音效
					/// </summary>
					public XplCommon.ActSound m_oEndSound;
					/// <summary>
					/// 自动逆闪烁
					/// </summary>
					public bool m_bAuto;
					/// <summary>
					/// 预留闪烁
					/// </summary>
					public bool m_bBlink;
					/// <summary>
					/// 消失时长
					/// </summary>
					public int m_nVanishTime;
					/// <summary>
					/// 锁敌范围
					/// </summary>
					public int m_nLockArea;
					/// <summary>
					/// 锁敌范围x
					/// </summary>
					public int m_nLockAreaX;
					/// <summary>
					/// 锁敌范围z
					/// </summary>
					public int m_nLockAreaZ;
					/// <summary>
					/// 移动轨迹
					/// </summary>
					public int m_nTraceType;
					/// <summary>
					/// 末端朝向
					/// </summary>
					public int m_ntraceEndFace;

					public FlashRelatePosXZType m_emFlashRelatePosXZType;
					public FlashRelatePosYType m_emFlashRelatePosYType;
					public LSVector m_vecRelatPos;
					/// <summary>
					/// 是否改变朝向
					/// </summary>
					public bool m_bChangFace;

				}
			}		}
	}
}
