/*
 * Parses configuration records from XML attributes and child elements, stores them in public
 * fields, and writes and reads them as fixed-order binary streams. Each record is bound to an
 * element through xmlDoc and elementNode, and its Parse method fills fields attribute by
 * attribute. It logs most unparsable values through LSLog and keeps the old field value. Parents
 * bind each child record to the child element and parse it in turn. Serialize and Deserialize
 * mirror each other, marking a null list with a -1 count and an optional child with a leading
 * bool. Add and Remove methods edit a record's lists or child fields and its element tree
 * together.
 */
namespace GameData
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Xml;
	
	/// <summary>
	/// Acts only as a container: it declares no fields or methods of its own, so each record is
	/// named as XplCommon.ActSound and so on, and BeHitData and AttackPhysEffect nest their own
	/// child record classes one level deeper.
	/// </summary>
	public class XplCommon
	{

		/// <summary>
		/// Camera shake settings parsed from the attributes of one element. AttackPhysEffect reuses
		/// this class for its child element named HitCameraShake, and the parser does not look at
		/// the element's name. Its binary form is eleven values: four one-byte bools and seven
		/// four-byte floats, 32 bytes.
		/// </summary>
		[Serializable]
		public class ActCameraShake
		{
			/// <summary>
			/// Document that owns elementNode. Parent records copy their own reference into child
			/// records before parsing them, and parent Add methods use it to create elements;
			/// Deserialize does not set it, so a record read from binary stays unbound.
			/// </summary>
			public XmlDocument xmlDoc { get; set; }

			/// <summary>
			/// Element whose attributes ParseActCameraShake reads; it must be set before that call,
			/// since every step dereferences it without a null check.
			/// </summary>
			public XmlElement elementNode { get; set; }

			// 是否震动相机
			public bool m_bShake;
			// 是否只对玩家自己的相机震动
			public bool m_bIsLocal;
			// 延时震动时间
			public float m_fDelayShakeTime;
			// 震动的持续时间
			public float m_fDuration;
			// 震动的衰减时间
			public float m_fDebilityDuration;
			// 震动的振动频率，值越大，震动越密集
			public float m_fFrequency;
			// X方向震动幅度
			public float m_fIntensityX;
			// X方向是否随机
			public bool m_bXRandom;
			// Y方向震动幅度
			public float m_fIntensityY;
			// Y方向是否随机
			public bool m_bYRandom;
			// Z方向震动幅度
			public float m_fIntensityZ;


			/// <summary>
			/// Handles each of the eleven attributes on its own: an absent or empty value leaves
			/// the field as it was, and a value that fails TryParse is logged and also leaves the
			/// field as it was, so one bad attribute does not stop the rest. On a new object
			/// untouched fields keep the defaults false and 0; on a reused object they keep
			/// whatever an earlier parse or Deserialize stored.
			/// </summary>
			public void ParseActCameraShake()
			{
				// GetAttribute returns an empty string for a missing attribute, so HasAttribute
				// plus the empty check below make Shake="" and no Shake attribute behave the same,
				// with nothing logged.
				if (elementNode.HasAttribute("Shake"))
				{
					string strShake = elementNode.GetAttribute("Shake");
					if (!string.IsNullOrEmpty(strShake))
					{
						bool bShake;
						// bool.TryParse accepts true or false in any letter case, with surrounding
						// white space; values such as 1, yes or on fail and are logged, so
						// m_bShake keeps its earlier value.
						if (bool.TryParse(strShake, out bShake))
						{
							m_bShake = bShake;
						}
						else
						{
							// The message wraps the raw text in color markup; after logging,
							// parsing moves on to IsLocal, and nothing records that a value was
							// rejected.
							LSLog.Log(LSLogTag.LogData, "<color=orange>Shake parse error,value is " + strShake + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("IsLocal"))
				{
					string strIsLocal = elementNode.GetAttribute("IsLocal");
					if (!string.IsNullOrEmpty(strIsLocal))
					{
						bool bIsLocal;
						if (bool.TryParse(strIsLocal, out bIsLocal))
						{
							m_bIsLocal = bIsLocal;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>IsLocal parse error,value is " + strIsLocal + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("DelayShakeTime"))
				{
					string strDelayShakeTime = elementNode.GetAttribute("DelayShakeTime");
					if (!string.IsNullOrEmpty(strDelayShakeTime))
					{
						float fDelayShakeTime;
						// float.TryParse without a format provider uses the current culture's
						// number format, so the same attribute text can read differently under
						// another culture; this holds for every float attribute in the file.
						if (float.TryParse(strDelayShakeTime, out fDelayShakeTime))
						{
							m_fDelayShakeTime = fDelayShakeTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>DelayShakeTime parse error,value is " + strDelayShakeTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Duration"))
				{
					string strDuration = elementNode.GetAttribute("Duration");
					if (!string.IsNullOrEmpty(strDuration))
					{
						float fDuration;
						// Duration is taken as given with no range check; a negative value such as
						// -1 parses and is stored like any other number.
						if (float.TryParse(strDuration, out fDuration))
						{
							m_fDuration = fDuration;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Duration parse error,value is " + strDuration + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("DebilityDuration"))
				{
					string strDebilityDuration = elementNode.GetAttribute("DebilityDuration");
					if (!string.IsNullOrEmpty(strDebilityDuration))
					{
						float fDebilityDuration;
						if (float.TryParse(strDebilityDuration, out fDebilityDuration))
						{
							m_fDebilityDuration = fDebilityDuration;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>DebilityDuration parse error,value is " + strDebilityDuration + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Frequency"))
				{
					string strFrequency = elementNode.GetAttribute("Frequency");
					if (!string.IsNullOrEmpty(strFrequency))
					{
						float fFrequency;
						if (float.TryParse(strFrequency, out fFrequency))
						{
							m_fFrequency = fFrequency;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Frequency parse error,value is " + strFrequency + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("IntensityX"))
				{
					string strIntensityX = elementNode.GetAttribute("IntensityX");
					if (!string.IsNullOrEmpty(strIntensityX))
					{
						float fIntensityX;
						if (float.TryParse(strIntensityX, out fIntensityX))
						{
							m_fIntensityX = fIntensityX;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>IntensityX parse error,value is " + strIntensityX + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("XRandom"))
				{
					string strXRandom = elementNode.GetAttribute("XRandom");
					if (!string.IsNullOrEmpty(strXRandom))
					{
						bool bXRandom;
						// XRandom and YRandom sit between the intensity values rather than grouped
						// with the other flags, and Serialize keeps that exact interleaving.
						if (bool.TryParse(strXRandom, out bXRandom))
						{
							m_bXRandom = bXRandom;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>XRandom parse error,value is " + strXRandom + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("IntensityY"))
				{
					string strIntensityY = elementNode.GetAttribute("IntensityY");
					if (!string.IsNullOrEmpty(strIntensityY))
					{
						float fIntensityY;
						if (float.TryParse(strIntensityY, out fIntensityY))
						{
							m_fIntensityY = fIntensityY;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>IntensityY parse error,value is " + strIntensityY + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("YRandom"))
				{
					string strYRandom = elementNode.GetAttribute("YRandom");
					if (!string.IsNullOrEmpty(strYRandom))
					{
						bool bYRandom;
						if (bool.TryParse(strYRandom, out bYRandom))
						{
							m_bYRandom = bYRandom;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>YRandom parse error,value is " + strYRandom + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("IntensityZ"))
				{
					string strIntensityZ = elementNode.GetAttribute("IntensityZ");
					if (!string.IsNullOrEmpty(strIntensityZ))
					{
						float fIntensityZ;
						if (float.TryParse(strIntensityZ, out fIntensityZ))
						{
							m_fIntensityZ = fIntensityZ;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>IntensityZ parse error,value is " + strIntensityZ + "</color>");
						}
					}
				}
			}

			/// <summary>
			/// Writes the fields in a fixed order with no header, names or length prefix, so
			/// Deserialize must read the same types in the same order. Moving, adding or removing
			/// one line here without the same change in Deserialize shifts every later value in the
			/// stream, including the values of a parent record such as AttackPhysEffect that writes
			/// this block in the middle of its own.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_bShake);
				bw.Write(m_bIsLocal);
				bw.Write(m_fDelayShakeTime);
				bw.Write(m_fDuration);
				bw.Write(m_fDebilityDuration);
				bw.Write(m_fFrequency);
				bw.Write(m_fIntensityX);
				bw.Write(m_bXRandom);
				bw.Write(m_fIntensityY);
				bw.Write(m_bYRandom);
				bw.Write(m_fIntensityZ);
			}

			/// <summary>
			/// Reads back exactly the 32 bytes Serialize wrote; each field is overwritten
			/// unconditionally, and xmlDoc and elementNode are left as they were.
			/// </summary>
			public void Deserialize(BinaryReader br)
			{
				m_bShake = br.ReadBoolean();
				m_bIsLocal = br.ReadBoolean();
				m_fDelayShakeTime = br.ReadSingle();
				m_fDuration = br.ReadSingle();
				m_fDebilityDuration = br.ReadSingle();
				m_fFrequency = br.ReadSingle();
				m_fIntensityX = br.ReadSingle();
				m_bXRandom = br.ReadBoolean();
				m_fIntensityY = br.ReadSingle();
				m_bYRandom = br.ReadBoolean();
				m_fIntensityZ = br.ReadSingle();
			}
		}

		/// <summary>
		/// Screen darkening and color settings. Its binary form is two bools, the color through
		/// DataUtil.Write, and three floats, so its total size depends on how DataUtil encodes an
		/// LColor.
		/// </summary>
		[Serializable]
		public class ActingDarkScreen
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 是否黑屏
			public bool m_bDark;
			// 是否改变颜色
			public bool m_bChangeColor;
			// 使用颜色
			public LColor m_cUseColor;
			// 一段黑屏时间后才进入黑屏
			public float m_fWaitDuration;
			// 谁的黑屏动画
			public float m_fTwinkleID;
			// 闪烁间隔
			public float m_fBlinkInterval;


			/// <summary>
			/// Uses the same per-attribute pattern as ParseActCameraShake for the two flags and
			/// three floats; only UseColor is read differently, by splitting and calling
			/// float.Parse directly.
			/// </summary>
			public void ParseActingDarkScreen()
			{
				if (elementNode.HasAttribute("Dark"))
				{
					string strDark = elementNode.GetAttribute("Dark");
					if (!string.IsNullOrEmpty(strDark))
					{
						bool bDark;
						if (bool.TryParse(strDark, out bDark))
						{
							m_bDark = bDark;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Dark parse error,value is " + strDark + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("ChangeColor"))
				{
					string strChangeColor = elementNode.GetAttribute("ChangeColor");
					if (!string.IsNullOrEmpty(strChangeColor))
					{
						bool bChangeColor;
						if (bool.TryParse(strChangeColor, out bChangeColor))
						{
							m_bChangeColor = bChangeColor;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>ChangeColor parse error,value is " + strChangeColor + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("UseColor"))
				{
					// Splits the raw text on commas: "1,0.5,0" gives three pieces and the
					// three-argument LColor constructor, "1,0.5,0,0.8" gives four pieces and the
					// four-argument one.
					string[] oTemp = elementNode.GetAttribute("UseColor").Split(',');
					if (oTemp.Length == 3)
					{
						// float.Parse throws FormatException on a piece that is not a number, so a
						// bad component ends ParseActingDarkScreen here and WaitDuration,
						// TwinkleID and BlinkInterval are not read; the TryParse attributes do not
						// stop parsing this way.
						m_cUseColor = new LColor(float.Parse(oTemp[0]),float.Parse(oTemp[1]),float.Parse(oTemp[2]));
					}
					else if (oTemp.Length == 4)
					{
						m_cUseColor = new LColor(float.Parse(oTemp[0]), float.Parse(oTemp[1]), float.Parse(oTemp[2]), float.Parse(oTemp[3]));
					}
					else
					{
						// Any other piece count is only logged: an empty UseColor splits into one
						// empty piece and "1,0" into two, and in both cases m_cUseColor keeps its
						// earlier value.
						LSLog.Log(LSLogTag.LogData, "UseColor parse format error");
					}
				}
				if (elementNode.HasAttribute("WaitDuration"))
				{
					string strWaitDuration = elementNode.GetAttribute("WaitDuration");
					if (!string.IsNullOrEmpty(strWaitDuration))
					{
						float fWaitDuration;
						if (float.TryParse(strWaitDuration, out fWaitDuration))
						{
							m_fWaitDuration = fWaitDuration;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>WaitDuration parse error,value is " + strWaitDuration + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("TwinkleID"))
				{
					string strTwinkleID = elementNode.GetAttribute("TwinkleID");
					if (!string.IsNullOrEmpty(strTwinkleID))
					{
						float fTwinkleID;
						// TwinkleID is stored as a float, so a value such as 2 parses to 2.0 and a
						// fractional value is accepted too.
						if (float.TryParse(strTwinkleID, out fTwinkleID))
						{
							m_fTwinkleID = fTwinkleID;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>TwinkleID parse error,value is " + strTwinkleID + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("BlinkInterval"))
				{
					string strBlinkInterval = elementNode.GetAttribute("BlinkInterval");
					if (!string.IsNullOrEmpty(strBlinkInterval))
					{
						float fBlinkInterval;
						if (float.TryParse(strBlinkInterval, out fBlinkInterval))
						{
							m_fBlinkInterval = fBlinkInterval;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>BlinkInterval parse error,value is " + strBlinkInterval + "</color>");
						}
					}
				}
			}

			/// <summary>
			/// Two bools, then the color, then three floats; the color is written through
			/// DataUtil.Write, so the matching DataUtil.ReadColor in Deserialize must stay in the
			/// third position.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_bDark);
				bw.Write(m_bChangeColor);
				DataUtil.Write(bw, m_cUseColor);
				bw.Write(m_fWaitDuration);
				bw.Write(m_fTwinkleID);
				bw.Write(m_fBlinkInterval);
			}

			/// <summary>
			/// Mirrors Serialize read for read; m_cUseColor is replaced with whatever
			/// DataUtil.ReadColor returns.
			/// </summary>
			public void Deserialize(BinaryReader br)
			{
				m_bDark = br.ReadBoolean();
				m_bChangeColor = br.ReadBoolean();
				m_cUseColor = DataUtil.ReadColor(br);
				m_fWaitDuration = br.ReadSingle();
				m_fTwinkleID = br.ReadSingle();
				m_fBlinkInterval = br.ReadSingle();
			}
		}

		/// <summary>
		/// Camera control settings with two ordered lists of CameraCurveData keys, one for each
		/// child element family, plus editing methods that keep each list and its child elements in
		/// the same order.
		/// </summary>
		[Serializable]
		public class ActingCameraControl
		{
			/// <summary>
			/// Needed by AddCameraCurveData1 and AddCameraCurveData2 to create child elements; when
			/// it or elementNode is null, those methods change only the lists.
			/// </summary>
			public XmlDocument xmlDoc { get; set; }

			/// <summary>
			/// Parent of the curve key elements; parsing reads them from its ChildNodes, and the
			/// Remove methods delete them from it by position.
			/// </summary>
			public XmlElement elementNode { get; set; }

			// 相机控制类型
			/*
				LSDefine.CAMERA_CTRL_NORMAL = 0 相机回归正常
				LSDefine.CAMERA_CTRL_FOCUS = 1 相机对焦
				LSDefine.CAMERA_CTRL_FIXED = 2 相机固定
				LSDefine.CAMERA_CTRL_MOVE_POS = 3 相机移动到相对目标位置
				LSDefine.CAMERA_CTRL_MOVE = 4 相机移动到相对坐标(目标左右方向，和镜头方向有关，左负，右正)
				LSDefine.CAMERA_CTRL_KEYFRAME = 5 相机按表现数据关键帧运动
			 */
			public int m_nControlType;
			// 镜头曲线数据1
			public List<CameraCurveData> m_oCameraCurveData1s;
			// 镜头曲线数据2
			public List<CameraCurveData> m_oCameraCurveData2s;
			// 控制持续时间 毫秒
			public float m_fTime;
			// 对焦大小
			public float m_fSize;
			// 聚焦or移动位置
			public LSVector m_vecMovePos;
			// 额外移动X像素
			public float m_fMoveX;
			// 额外移动Y像素
			public float m_fMoveY;
			// Y轴是否锁定聚焦位置同高不移动
			public bool m_bYFree;
			// X轴是否锁定聚焦位置同点不移动
			public bool m_bXFree;


			/// <summary>
			/// Reads ControlType, then builds both curve lists, then the remaining attributes. Both
			/// lists are replaced by new lists on every call, even with no matching children, so
			/// after parsing they are not null and keys parsed earlier are dropped from them.
			/// </summary>
			public void ParseActingCameraControl()
			{
				if (elementNode.HasAttribute("ControlType"))
				{
					string strControlType = elementNode.GetAttribute("ControlType");
					if (!string.IsNullOrEmpty(strControlType))
					{
						int nControlType;
						// int.TryParse rejects fractions and values outside the Int32 range, for
						// example 2.5 or 3000000000, which are logged and leave m_nControlType
						// unchanged; an accepted number is stored with no check against the listed
						// control types.
						if (int.TryParse(strControlType, out nControlType))
						{
							m_nControlType = nControlType;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>ControlType parse error,value is " + strControlType + "</color>");
						}
					}
				}
				// Each pass walks ChildNodes in document order; text, comment and other
				// non-element nodes fail the XmlElement cast and are skipped, so list order equals
				// the order of the matching elements.
				m_oCameraCurveData1s = new List<CameraCurveData>();
				for (int i = 0; i < elementNode.ChildNodes.Count; i++)
				{
					XmlElement oChildElement = elementNode.ChildNodes[i] as XmlElement;
					if (oChildElement == null)
						continue;
					// Contains accepts any element whose name includes CameraCurveData1, so an
					// exact name is not required; children of neither family are left alone by
					// both passes.
					if (oChildElement.Name.Contains("CameraCurveData1"))
					{
						// The key shares this record's document and is bound to its own element
						// before it parses, which keeps list position and element position aligned
						// for the Remove methods.
						CameraCurveData oSubObj = new CameraCurveData();
						oSubObj.xmlDoc = xmlDoc;
						oSubObj.elementNode = oChildElement;
						oSubObj.ParseCameraCurveData();
						m_oCameraCurveData1s.Add(oSubObj);

					}
				}
				// A second full pass over the same children collects the CameraCurveData2 keys, so
				// the two families can be interleaved in the XML and still land in separate lists
				// in their own order.
				m_oCameraCurveData2s = new List<CameraCurveData>();
				for (int i = 0; i < elementNode.ChildNodes.Count; i++)
				{
					XmlElement oChildElement = elementNode.ChildNodes[i] as XmlElement;
					if (oChildElement == null)
						continue;
					if (oChildElement.Name.Contains("CameraCurveData2"))
					{
						CameraCurveData oSubObj = new CameraCurveData();
						oSubObj.xmlDoc = xmlDoc;
						oSubObj.elementNode = oChildElement;
						oSubObj.ParseCameraCurveData();
						m_oCameraCurveData2s.Add(oSubObj);

					}
				}
				if (elementNode.HasAttribute("Time"))
				{
					string strTime = elementNode.GetAttribute("Time");
					if (!string.IsNullOrEmpty(strTime))
					{
						float fTime;
						if (float.TryParse(strTime, out fTime))
						{
							m_fTime = fTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Time parse error,value is " + strTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Size"))
				{
					string strSize = elementNode.GetAttribute("Size");
					if (!string.IsNullOrEmpty(strSize))
					{
						float fSize;
						if (float.TryParse(strSize, out fSize))
						{
							m_fSize = fSize;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Size parse error,value is " + strSize + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("MovePos"))
				{
					// Splits on commas and needs exactly three pieces; for example "100,0,-50"
					// gives LSVector(100, 0, -50).
					string[] oTemp = elementNode.GetAttribute("MovePos").Split(',');
					if (oTemp.Length == 3)
					{
						// long.Parse accepts only whole numbers, so "1.5,0,0" throws and ends the
						// parse here, skipping MoveX, MoveY, YFree and XFree.
						m_vecMovePos = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
					}
					else
					{
						// A piece count other than three, such as "100,0", is only logged and
						// m_vecMovePos keeps its earlier value.
						LSLog.Log(LSLogTag.LogData, "MovePos parse format error");
					}
				}
				if (elementNode.HasAttribute("MoveX"))
				{
					string strMoveX = elementNode.GetAttribute("MoveX");
					if (!string.IsNullOrEmpty(strMoveX))
					{
						float fMoveX;
						if (float.TryParse(strMoveX, out fMoveX))
						{
							m_fMoveX = fMoveX;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>MoveX parse error,value is " + strMoveX + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("MoveY"))
				{
					string strMoveY = elementNode.GetAttribute("MoveY");
					if (!string.IsNullOrEmpty(strMoveY))
					{
						float fMoveY;
						if (float.TryParse(strMoveY, out fMoveY))
						{
							m_fMoveY = fMoveY;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>MoveY parse error,value is " + strMoveY + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("YFree"))
				{
					string strYFree = elementNode.GetAttribute("YFree");
					if (!string.IsNullOrEmpty(strYFree))
					{
						bool bYFree;
						if (bool.TryParse(strYFree, out bYFree))
						{
							m_bYFree = bYFree;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>YFree parse error,value is " + strYFree + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("XFree"))
				{
					string strXFree = elementNode.GetAttribute("XFree");
					if (!string.IsNullOrEmpty(strXFree))
					{
						bool bXFree;
						if (bool.TryParse(strXFree, out bXFree))
						{
							m_bXFree = bXFree;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>XFree parse error,value is " + strXFree + "</color>");
						}
					}
				}
			}

			/// <summary>
			/// Writes ControlType, each list as a count followed by its keys, then the four floats
			/// around the vector and the two flags. A null list writes -1 instead of a count, so a
			/// missing list and an empty list (count 0) stay distinct. Example: two
			/// CameraCurveData1 keys and a null second list give the int 2, two 24-byte keys, then
			/// the int -1.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_nControlType);
				if (m_oCameraCurveData1s != null)
				{
					int nSubObjCount = m_oCameraCurveData1s.Count;
					bw.Write(nSubObjCount);
					for (int i = 0; i < nSubObjCount; i++)
					{
						// Each key writes six floats with no marker, so the count just written is
						// the only thing that tells Deserialize where this list ends.
						m_oCameraCurveData1s[i].Serialize(bw);
					}
				}
				else
				{
					bw.Write(-1);
				}
				if (m_oCameraCurveData2s != null)
				{
					int nSubObjCount = m_oCameraCurveData2s.Count;
					bw.Write(nSubObjCount);
					for (int i = 0; i < nSubObjCount; i++)
					{
						m_oCameraCurveData2s[i].Serialize(bw);
					}
				}
				else
				{
					bw.Write(-1);
				}
				bw.Write(m_fTime);
				bw.Write(m_fSize);
				DataUtil.Write(bw, m_vecMovePos);
				bw.Write(m_fMoveX);
				bw.Write(m_fMoveY);
				bw.Write(m_bYFree);
				bw.Write(m_bXFree);
			}

			/// <summary>
			/// Reads the same layout. A count of -1 leaves the list field unassigned, so it stays
			/// null on a new object but keeps its old list on a reused one; any other count creates
			/// a new list and reads that many keys.
			/// </summary>
			public void Deserialize(BinaryReader br)
			{
				m_nControlType = br.ReadInt32();
				int nSubObjCount = br.ReadInt32();
				// A count of 0 creates an empty list and reads no keys, which restores the
				// distinction Serialize wrote.
				if (nSubObjCount != -1)
				{
					m_oCameraCurveData1s = new List<CameraCurveData>();
					for (int i = 0; i < nSubObjCount; i++)
					{
						CameraCurveData oSubObj = new CameraCurveData();
						oSubObj.Deserialize(br);
						m_oCameraCurveData1s.Add(oSubObj);
					}
				}
				nSubObjCount = br.ReadInt32();
				if (nSubObjCount != -1)
				{
					m_oCameraCurveData2s = new List<CameraCurveData>();
					for (int i = 0; i < nSubObjCount; i++)
					{
						CameraCurveData oSubObj = new CameraCurveData();
						oSubObj.Deserialize(br);
						m_oCameraCurveData2s.Add(oSubObj);
					}
				}
				m_fTime = br.ReadSingle();
				m_fSize = br.ReadSingle();
				m_vecMovePos = DataUtil.ReadLSVector(br);
				m_fMoveX = br.ReadSingle();
				m_fMoveY = br.ReadSingle();
				m_bYFree = br.ReadBoolean();
				m_bXFree = br.ReadBoolean();
			}

			/// <summary>
			/// 添加镜头曲线数据1
			/// </summary>
			public void AddCameraCurveData1(CameraCurveData obj, CameraCurveData AfterObj = null)
			{
				// Adds obj to the first curve list and, when this record is bound to XML, gives
				// obj a new empty element named CameraCurveData1. If AfterObj is given, bound and
				// found in the list, obj goes in front of AfterObj in both the list and the
				// element tree; otherwise it goes at the end. Creating the list here lets the
				// method run on a record that was never parsed or was read from a -1 count.
				if (m_oCameraCurveData1s == null)
				{
					m_oCameraCurveData1s = new List<CameraCurveData>();
				}
				// Stays -1 unless AfterObj is found, and -1 means append. It can only change
				// inside the bound branch, so on an unbound record obj is appended even when
				// AfterObj is given.
				int nInsertIndex = -1;
				if (xmlDoc != null && elementNode != null)
				{
					// Detaches obj's previous element from whatever parent holds it, so moving an
					// already bound key does not leave its old element behind.
					if (obj.elementNode != null && obj.elementNode.ParentNode != null)
					{
						obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
					}
					// The new element has no attributes; this method does not copy obj's field
					// values into it.
					XmlElement oCreateElement = xmlDoc.CreateElement("CameraCurveData1");
					// Placement before AfterObj needs AfterObj to have an element and the list to
					// be non-empty; otherwise the new element is appended.
					if (AfterObj != null && AfterObj.elementNode != null && m_oCameraCurveData1s.Count > 0)
					{
						// Searches from the end and stops at the first hit, so if the same object
						// appears twice the later position is used.
						for (int i = m_oCameraCurveData1s.Count - 1; i > -1;i-- )
						{
							// == compares references here, since CameraCurveData defines no
							// equality of its own, so another key with equal values is not a
							// match.
							if (m_oCameraCurveData1s[i] == AfterObj)
							{
								// Example: list [A, B, C] with AfterObj B gives index 1, and
								// Insert below yields [A, obj, B, C], matching the element now
								// placed in front of B's element.
								nInsertIndex = i;
								break;
							}
						}
						// XmlNode.InsertBefore requires AfterObj's element to be a child of
						// elementNode; the new element goes directly before it.
						elementNode.InsertBefore(oCreateElement,AfterObj.elementNode);
					}
					else
					{
						elementNode.AppendChild(oCreateElement);
					}
					// Rebinds obj to this document and the new element, so a later re-add detaches
					// this element through the step above.
					obj.xmlDoc = xmlDoc;
					obj.elementNode = oCreateElement;
				}
				if (nInsertIndex == -1)
				{
					m_oCameraCurveData1s.Add(obj);
				}
				else
				{
					m_oCameraCurveData1s.Insert(nInsertIndex,obj);
				}
			}

			/// <summary>
			/// 添加镜头曲线数据2
			/// </summary>
			public void AddCameraCurveData2(CameraCurveData obj, CameraCurveData AfterObj = null)
			{
				// Same steps as AddCameraCurveData1 applied to the second list, creating elements
				// named CameraCurveData2.
				if (m_oCameraCurveData2s == null)
				{
					m_oCameraCurveData2s = new List<CameraCurveData>();
				}
				int nInsertIndex = -1;
				if (xmlDoc != null && elementNode != null)
				{
					if (obj.elementNode != null && obj.elementNode.ParentNode != null)
					{
						obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
					}
					XmlElement oCreateElement = xmlDoc.CreateElement("CameraCurveData2");
					if (AfterObj != null && AfterObj.elementNode != null && m_oCameraCurveData2s.Count > 0)
					{
						for (int i = m_oCameraCurveData2s.Count - 1; i > -1;i-- )
						{
							if (m_oCameraCurveData2s[i] == AfterObj)
							{
								nInsertIndex = i;
								break;
							}
						}
						elementNode.InsertBefore(oCreateElement,AfterObj.elementNode);
					}
					else
					{
						elementNode.AppendChild(oCreateElement);
					}
					obj.xmlDoc = xmlDoc;
					obj.elementNode = oCreateElement;
				}
				if (nInsertIndex == -1)
				{
					m_oCameraCurveData2s.Add(obj);
				}
				else
				{
					m_oCameraCurveData2s.Insert(nInsertIndex,obj);
				}
			}

			/// <summary>
			/// 移除镜头曲线数据1
			/// </summary>
			public void RemoveCameraCurveData1(int index)
			{
				// Removes the index-th key from the list, then the index-th child element whose
				// name contains CameraCurveData1, which relies on the list and those elements
				// being in the same order, as parsing and the Add methods keep them. index is
				// expected to run from 0 to Count - 1.
				if (m_oCameraCurveData1s != null && index < m_oCameraCurveData1s.Count)
				{
					m_oCameraCurveData1s.RemoveAt(index);
				}
				else
				{
					// A null list or an index at or above Count is only logged, and neither the
					// list nor the XML changes.
					LSLog.LogFormat(LSLogTag.LogData, "deleted failed index:{0} not availed", index);
					return;
				}
				// Counts matching elements only, so text nodes and CameraCurveData2 elements in
				// between do not shift the position. Example: children [CameraCurveData1,
				// CameraCurveData2, CameraCurveData1] with index 1 skip the middle child and
				// remove the third.
				int nCurIndex = 0;
				// A record not bound to an element only loses the list entry.
				for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
				{
					XmlElement oChildElement = elementNode.ChildNodes[i] as XmlElement;
					if (oChildElement != null && oChildElement.Name.Contains("CameraCurveData1"))
					{
						// Stops after the first removal, so at most one element is deleted per
						// call.
						if (nCurIndex == index)
						{
							elementNode.RemoveChild(oChildElement);
							break;
						}
						nCurIndex++;
					}
				}
			}

			/// <summary>
			/// 移除镜头曲线数据2
			/// </summary>
			public void RemoveCameraCurveData2(int index)
			{
				// Same as RemoveCameraCurveData1 for the second list, counting only children whose
				// name contains CameraCurveData2.
				if (m_oCameraCurveData2s != null && index < m_oCameraCurveData2s.Count)
				{
					m_oCameraCurveData2s.RemoveAt(index);
				}
				else
				{
					LSLog.LogFormat(LSLogTag.LogData, "deleted failed index:{0} not availed", index);
					return;
				}
				int nCurIndex = 0;
				for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
				{
					XmlElement oChildElement = elementNode.ChildNodes[i] as XmlElement;
					if (oChildElement != null && oChildElement.Name.Contains("CameraCurveData2"))
					{
						if (nCurIndex == index)
						{
							elementNode.RemoveChild(oChildElement);
							break;
						}
						nCurIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Sound reference: the ID is kept as raw text and the type as an int. Binary form: the ID
		/// through DataUtil.Write, then one four-byte int.
		/// </summary>
		[Serializable]
		public class ActSound
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 声音ID
			public string m_strSoundID;
			// 声音类型
			public int m_nSoundType;


			public void ParseActSound()
			{
				if (elementNode.HasAttribute("SoundID"))
				{
					// Copied verbatim with no empty check, so SoundID="" stores an empty string,
					// unlike the numeric attributes, which skip empty values.
					m_strSoundID = elementNode.GetAttribute("SoundID");
				}
				if (elementNode.HasAttribute("SoundType"))
				{
					string strSoundType = elementNode.GetAttribute("SoundType");
					if (!string.IsNullOrEmpty(strSoundType))
					{
						int nSoundType;
						if (int.TryParse(strSoundType, out nSoundType))
						{
							m_nSoundType = nSoundType;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>SoundType parse error,value is " + strSoundType + "</color>");
						}
					}
				}
			}

			/// <summary>
			/// The string goes first through DataUtil, so Deserialize must call DataUtil.ReadString
			/// before ReadInt32.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				DataUtil.Write(bw, m_strSoundID);
				bw.Write(m_nSoundType);
			}

			public void Deserialize(BinaryReader br)
			{
				m_strSoundID = DataUtil.ReadString(br);
				m_nSoundType = br.ReadInt32();
			}
		}

		/// <summary>
		/// Four integer timing and scale values. Serialize writes KeepTime first and ScaleTime
		/// second; HurtChangeScale holds the same four fields but writes ScaleTime first, so their
		/// 16-byte blocks are not interchangeable.
		/// </summary>
		[Serializable]
		public class ScaleChange
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 变化时间
			public int m_nKeepTime;
			// 变化时间
			public int m_nScaleTime;
			// 复原时间
			public int m_nRestoreTime;
			// 变大或变小 万分之
			public int m_nChangeScale;


			/// <summary>
			/// Each attribute must be a whole number in the Int32 range: 1500 parses, while 1500.0
			/// or 1,500 fails and is logged, and the field keeps its earlier value.
			/// </summary>
			public void ParseScaleChange()
			{
				if (elementNode.HasAttribute("KeepTime"))
				{
					string strKeepTime = elementNode.GetAttribute("KeepTime");
					if (!string.IsNullOrEmpty(strKeepTime))
					{
						int nKeepTime;
						if (int.TryParse(strKeepTime, out nKeepTime))
						{
							m_nKeepTime = nKeepTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>KeepTime parse error,value is " + strKeepTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("ScaleTime"))
				{
					string strScaleTime = elementNode.GetAttribute("ScaleTime");
					if (!string.IsNullOrEmpty(strScaleTime))
					{
						int nScaleTime;
						if (int.TryParse(strScaleTime, out nScaleTime))
						{
							m_nScaleTime = nScaleTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>ScaleTime parse error,value is " + strScaleTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("RestoreTime"))
				{
					string strRestoreTime = elementNode.GetAttribute("RestoreTime");
					if (!string.IsNullOrEmpty(strRestoreTime))
					{
						int nRestoreTime;
						if (int.TryParse(strRestoreTime, out nRestoreTime))
						{
							m_nRestoreTime = nRestoreTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>RestoreTime parse error,value is " + strRestoreTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("ChangeScale"))
				{
					string strChangeScale = elementNode.GetAttribute("ChangeScale");
					if (!string.IsNullOrEmpty(strChangeScale))
					{
						int nChangeScale;
						if (int.TryParse(strChangeScale, out nChangeScale))
						{
							m_nChangeScale = nChangeScale;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>ChangeScale parse error,value is " + strChangeScale + "</color>");
						}
					}
				}
			}

			/// <summary>
			/// 16 bytes in the order KeepTime, ScaleTime, RestoreTime, ChangeScale, which
			/// Deserialize reads back in the same order.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_nKeepTime);
				bw.Write(m_nScaleTime);
				bw.Write(m_nRestoreTime);
				bw.Write(m_nChangeScale);
			}

			public void Deserialize(BinaryReader br)
			{
				m_nKeepTime = br.ReadInt32();
				m_nScaleTime = br.ReadInt32();
				m_nRestoreTime = br.ReadInt32();
				m_nChangeScale = br.ReadInt32();
			}
		}

		/// <summary>
		/// Flash settings; AttackPhysEffect reuses this class for its child element named
		/// TargetTwinkleData. Binary form: three four-byte ints then a one-byte bool, 13 bytes.
		/// </summary>
		[Serializable]
		public class TwinkleData
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 闪烁类型ID 0：不闪烁、1：白色闪烁、2：红色闪烁、3：透明闪烁、4：挂点白色闪烁、5：挂点红色闪烁
			public int m_nID;
			// 延迟闪
			public int m_nDelayTime;
			// 闪烁时间
			public int m_nDurationTime;
			// 状态结束时是否停止
			public bool m_bStopOnStateEnd;


			public void ParseTwinkleData()
			{
				if (elementNode.HasAttribute("ID"))
				{
					string strID = elementNode.GetAttribute("ID");
					if (!string.IsNullOrEmpty(strID))
					{
						int nID;
						// The parsed ID is stored as is; any Int32 is accepted, including numbers
						// outside the kinds listed for the field.
						if (int.TryParse(strID, out nID))
						{
							m_nID = nID;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>ID parse error,value is " + strID + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("DelayTime"))
				{
					string strDelayTime = elementNode.GetAttribute("DelayTime");
					if (!string.IsNullOrEmpty(strDelayTime))
					{
						int nDelayTime;
						if (int.TryParse(strDelayTime, out nDelayTime))
						{
							m_nDelayTime = nDelayTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>DelayTime parse error,value is " + strDelayTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("DurationTime"))
				{
					string strDurationTime = elementNode.GetAttribute("DurationTime");
					if (!string.IsNullOrEmpty(strDurationTime))
					{
						int nDurationTime;
						if (int.TryParse(strDurationTime, out nDurationTime))
						{
							m_nDurationTime = nDurationTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>DurationTime parse error,value is " + strDurationTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("StopOnStateEnd"))
				{
					string strStopOnStateEnd = elementNode.GetAttribute("StopOnStateEnd");
					if (!string.IsNullOrEmpty(strStopOnStateEnd))
					{
						bool bStopOnStateEnd;
						// Only true or false, in any letter case, is accepted; StopOnStateEnd="1"
						// is logged and leaves the flag unchanged.
						if (bool.TryParse(strStopOnStateEnd, out bStopOnStateEnd))
						{
							m_bStopOnStateEnd = bStopOnStateEnd;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>StopOnStateEnd parse error,value is " + strStopOnStateEnd + "</color>");
						}
					}
				}
			}

			/// <summary>
			/// Order ID, DelayTime, DurationTime, StopOnStateEnd, matching Deserialize.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_nID);
				bw.Write(m_nDelayTime);
				bw.Write(m_nDurationTime);
				bw.Write(m_bStopOnStateEnd);
			}

			public void Deserialize(BinaryReader br)
			{
				m_nID = br.ReadInt32();
				m_nDelayTime = br.ReadInt32();
				m_nDurationTime = br.ReadInt32();
				m_bStopOnStateEnd = br.ReadBoolean();
			}
		}

		/// <summary>
		/// Hit reaction settings with two optional child records; AttackPhysEffect holds a list of
		/// these. Serialize writes four strings and the numeric fields, then one presence bool
		/// before each child, and Deserialize reads the same layout.
		/// </summary>
		[Serializable]
		public class BeHitData
		{
			/// <summary>
			/// Copied into both child records when they are parsed, and used by AddBeHitThrowSlow
			/// and AddBeHitMaxRangeSlow to create their elements.
			/// </summary>
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 被攻击行为名字
			public string m_strActingName;
			// 受击类型 震屏ON 闪烁ON 受击动画OFF
			// 对应顺序是ActCameraShake.shake ActCameraShake.IsLocal TwinkleData.ID 作用于 LSDefine.BEHIT_TWINKLE_ID_CAMMERASHAKE
			public string m_strBeHitType;
			// 受击减速帧数（两帧相当于一秒）
			public int m_nSlowFrame;
			// 受击动画播放速度万分比
			public int m_nAnimScale;
			// 空中受击时下落时的减速比
			public int m_nGravityScaleDown;
			// 空中受击时上升时的减速比
			public int m_nGravityScaleUp;
			// 被抛物线生效时间
			public int m_nBounceProtectTime;
			// 落地反弹后的减速比
			public int m_nBounceSlowDownRatio;
			// 落地反弹次数
			public int m_nBounce;
			// 被抛物线动画名称
			public string m_strBounceName;
			// 被抛物线后反弹动画名称
			public string m_strHitBackBounceName;
			// 初速度，有落地反弹时初速度一定为正
			public int m_nFirstHigh;
			// 横向初速度
			public int m_nSpeedX;
			// 纵向初速度
			public int m_nSpeedY;
			// 地面减速度
			public int m_nGroundDrag;
			// 空中逗留时间
			public int m_nAirStayTime;
			// 空中滑动减速度
			public int m_nInAirDrag;
			// 不能滑动
			public bool m_bnotSlide;
			// 横向速度减少比例 0表示没有，20表示速度减少为snmoveSpeedX值的80%
			public int m_nPushPowerX_DecreaseRatio;
			// 受击滞空相关数据
			public BeHitThrowSlow m_oBeHitThrowSlow;
			// 受击达最大范围减速数据
			public BeHitMaxRangeSlow m_oBeHitMaxRangeSlow;


			/// <summary>
			/// Reads strings verbatim, numbers through int.TryParse, notSlide by direct comparison,
			/// and then the two optional children through SelectSingleNode; a missing child element
			/// leaves the corresponding field as it was, null on a new object.
			/// </summary>
			public void ParseBeHitData()
			{
				if (elementNode.HasAttribute("ActingName"))
				{
					// String attributes are taken as written, including an empty value, and
					// nothing is logged for them.
					m_strActingName = elementNode.GetAttribute("ActingName");
				}
				if (elementNode.HasAttribute("BeHitType"))
				{
					m_strBeHitType = elementNode.GetAttribute("BeHitType");
				}
				if (elementNode.HasAttribute("SlowFrame"))
				{
					string strSlowFrame = elementNode.GetAttribute("SlowFrame");
					if (!string.IsNullOrEmpty(strSlowFrame))
					{
						int nSlowFrame;
						// Whole numbers only: SlowFrame="4" parses, while "4.5" is logged and
						// leaves m_nSlowFrame unchanged.
						if (int.TryParse(strSlowFrame, out nSlowFrame))
						{
							m_nSlowFrame = nSlowFrame;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>SlowFrame parse error,value is " + strSlowFrame + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("AnimScale"))
				{
					string strAnimScale = elementNode.GetAttribute("AnimScale");
					if (!string.IsNullOrEmpty(strAnimScale))
					{
						int nAnimScale;
						if (int.TryParse(strAnimScale, out nAnimScale))
						{
							m_nAnimScale = nAnimScale;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>AnimScale parse error,value is " + strAnimScale + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("GravityScaleDown"))
				{
					string strGravityScaleDown = elementNode.GetAttribute("GravityScaleDown");
					if (!string.IsNullOrEmpty(strGravityScaleDown))
					{
						int nGravityScaleDown;
						if (int.TryParse(strGravityScaleDown, out nGravityScaleDown))
						{
							m_nGravityScaleDown = nGravityScaleDown;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>GravityScaleDown parse error,value is " + strGravityScaleDown + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("GravityScaleUp"))
				{
					string strGravityScaleUp = elementNode.GetAttribute("GravityScaleUp");
					if (!string.IsNullOrEmpty(strGravityScaleUp))
					{
						int nGravityScaleUp;
						if (int.TryParse(strGravityScaleUp, out nGravityScaleUp))
						{
							m_nGravityScaleUp = nGravityScaleUp;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>GravityScaleUp parse error,value is " + strGravityScaleUp + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("BounceProtectTime"))
				{
					string strBounceProtectTime = elementNode.GetAttribute("BounceProtectTime");
					if (!string.IsNullOrEmpty(strBounceProtectTime))
					{
						int nBounceProtectTime;
						if (int.TryParse(strBounceProtectTime, out nBounceProtectTime))
						{
							m_nBounceProtectTime = nBounceProtectTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>BounceProtectTime parse error,value is " + strBounceProtectTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("BounceSlowDownRatio"))
				{
					string strBounceSlowDownRatio = elementNode.GetAttribute("BounceSlowDownRatio");
					if (!string.IsNullOrEmpty(strBounceSlowDownRatio))
					{
						int nBounceSlowDownRatio;
						if (int.TryParse(strBounceSlowDownRatio, out nBounceSlowDownRatio))
						{
							m_nBounceSlowDownRatio = nBounceSlowDownRatio;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>BounceSlowDownRatio parse error,value is " + strBounceSlowDownRatio + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Bounce"))
				{
					string strBounce = elementNode.GetAttribute("Bounce");
					if (!string.IsNullOrEmpty(strBounce))
					{
						int nBounce;
						if (int.TryParse(strBounce, out nBounce))
						{
							m_nBounce = nBounce;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Bounce parse error,value is " + strBounce + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("BounceName"))
				{
					m_strBounceName = elementNode.GetAttribute("BounceName");
				}
				if (elementNode.HasAttribute("HitBackBounceName"))
				{
					m_strHitBackBounceName = elementNode.GetAttribute("HitBackBounceName");
				}
				if (elementNode.HasAttribute("FirstHigh"))
				{
					string strFirstHigh = elementNode.GetAttribute("FirstHigh");
					if (!string.IsNullOrEmpty(strFirstHigh))
					{
						int nFirstHigh;
						if (int.TryParse(strFirstHigh, out nFirstHigh))
						{
							m_nFirstHigh = nFirstHigh;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>FirstHigh parse error,value is " + strFirstHigh + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("SpeedX"))
				{
					string strSpeedX = elementNode.GetAttribute("SpeedX");
					if (!string.IsNullOrEmpty(strSpeedX))
					{
						int nSpeedX;
						if (int.TryParse(strSpeedX, out nSpeedX))
						{
							m_nSpeedX = nSpeedX;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>SpeedX parse error,value is " + strSpeedX + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("SpeedY"))
				{
					string strSpeedY = elementNode.GetAttribute("SpeedY");
					if (!string.IsNullOrEmpty(strSpeedY))
					{
						int nSpeedY;
						if (int.TryParse(strSpeedY, out nSpeedY))
						{
							m_nSpeedY = nSpeedY;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>SpeedY parse error,value is " + strSpeedY + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("GroundDrag"))
				{
					string strGroundDrag = elementNode.GetAttribute("GroundDrag");
					if (!string.IsNullOrEmpty(strGroundDrag))
					{
						int nGroundDrag;
						if (int.TryParse(strGroundDrag, out nGroundDrag))
						{
							m_nGroundDrag = nGroundDrag;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>GroundDrag parse error,value is " + strGroundDrag + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("AirStayTime"))
				{
					string strAirStayTime = elementNode.GetAttribute("AirStayTime");
					if (!string.IsNullOrEmpty(strAirStayTime))
					{
						int nAirStayTime;
						if (int.TryParse(strAirStayTime, out nAirStayTime))
						{
							m_nAirStayTime = nAirStayTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>AirStayTime parse error,value is " + strAirStayTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("InAirDrag"))
				{
					string strInAirDrag = elementNode.GetAttribute("InAirDrag");
					if (!string.IsNullOrEmpty(strInAirDrag))
					{
						int nInAirDrag;
						if (int.TryParse(strInAirDrag, out nInAirDrag))
						{
							m_nInAirDrag = nInAirDrag;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>InAirDrag parse error,value is " + strInAirDrag + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("notSlide"))
				{
					// Unlike the other flags in this file, which go through bool.TryParse,
					// notSlide is true only for the exact text 1; any other value, including true,
					// sets it to false. So notSlide="true" parses to false, and an empty value
					// also clears the flag.
					m_bnotSlide = (elementNode.GetAttribute("notSlide") == "1") ? true : false;
				}
				if (elementNode.HasAttribute("PushPowerX_DecreaseRatio"))
				{
					string strPushPowerX_DecreaseRatio = elementNode.GetAttribute("PushPowerX_DecreaseRatio");
					if (!string.IsNullOrEmpty(strPushPowerX_DecreaseRatio))
					{
						int nPushPowerX_DecreaseRatio;
						if (int.TryParse(strPushPowerX_DecreaseRatio, out nPushPowerX_DecreaseRatio))
						{
							m_nPushPowerX_DecreaseRatio = nPushPowerX_DecreaseRatio;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>PushPowerX_DecreaseRatio parse error,value is " + strPushPowerX_DecreaseRatio + "</color>");
						}
					}
				}
				// SelectSingleNode with a bare name is an XPath step over direct children, so it
				// returns only the first BeHitThrowSlow child of this element; later or deeper
				// ones are ignored.
				XmlElement oBeHitThrowSlow = elementNode.SelectSingleNode("BeHitThrowSlow") as XmlElement;
				if (oBeHitThrowSlow != null)
				{
					// A new child object is created only when the element exists; it gets this
					// record's document and its own element before parsing.
					m_oBeHitThrowSlow = new BeHitThrowSlow();
					m_oBeHitThrowSlow.xmlDoc = xmlDoc;
					m_oBeHitThrowSlow.elementNode = oBeHitThrowSlow;
					m_oBeHitThrowSlow.ParseBeHitThrowSlow();
				}
				XmlElement oBeHitMaxRangeSlow = elementNode.SelectSingleNode("BeHitMaxRangeSlow") as XmlElement;
				if (oBeHitMaxRangeSlow != null)
				{
					m_oBeHitMaxRangeSlow = new BeHitMaxRangeSlow();
					m_oBeHitMaxRangeSlow.xmlDoc = xmlDoc;
					m_oBeHitMaxRangeSlow.elementNode = oBeHitMaxRangeSlow;
					m_oBeHitMaxRangeSlow.ParseBeHitMaxRangeSlow();
				}
			}

			/// <summary>
			/// Four strings go through DataUtil.Write at fixed positions, the first, second, tenth
			/// and eleventh values, so the DataUtil.ReadString calls in Deserialize must sit at the
			/// same positions.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				DataUtil.Write(bw, m_strActingName);
				DataUtil.Write(bw, m_strBeHitType);
				bw.Write(m_nSlowFrame);
				bw.Write(m_nAnimScale);
				bw.Write(m_nGravityScaleDown);
				bw.Write(m_nGravityScaleUp);
				bw.Write(m_nBounceProtectTime);
				bw.Write(m_nBounceSlowDownRatio);
				bw.Write(m_nBounce);
				DataUtil.Write(bw, m_strBounceName);
				DataUtil.Write(bw, m_strHitBackBounceName);
				bw.Write(m_nFirstHigh);
				bw.Write(m_nSpeedX);
				bw.Write(m_nSpeedY);
				bw.Write(m_nGroundDrag);
				bw.Write(m_nAirStayTime);
				bw.Write(m_nInAirDrag);
				// notSlide is written as a bool whatever text it had in the XML, so the binary
				// form keeps only true or false.
				bw.Write(m_bnotSlide);
				bw.Write(m_nPushPowerX_DecreaseRatio);
				// Each optional child is preceded by one bool: true followed by the child's bytes,
				// or false alone. With both children absent the block ends with two zero bytes.
				if (m_oBeHitThrowSlow != null)
				{
					// The child's bytes follow its flag directly; for BeHitThrowSlow that is two
					// ints and a vector.
					bw.Write(true); m_oBeHitThrowSlow.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				if (m_oBeHitMaxRangeSlow != null)
				{
					bw.Write(true); m_oBeHitMaxRangeSlow.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
			}

			/// <summary>
			/// Reads the same sequence. When a flag is false the child field is not assigned, so it
			/// stays null on a new object but keeps any earlier child on a reused one.
			/// </summary>
			public void Deserialize(BinaryReader br)
			{
				m_strActingName = DataUtil.ReadString(br);
				m_strBeHitType = DataUtil.ReadString(br);
				m_nSlowFrame = br.ReadInt32();
				m_nAnimScale = br.ReadInt32();
				m_nGravityScaleDown = br.ReadInt32();
				m_nGravityScaleUp = br.ReadInt32();
				m_nBounceProtectTime = br.ReadInt32();
				m_nBounceSlowDownRatio = br.ReadInt32();
				m_nBounce = br.ReadInt32();
				m_strBounceName = DataUtil.ReadString(br);
				m_strHitBackBounceName = DataUtil.ReadString(br);
				m_nFirstHigh = br.ReadInt32();
				m_nSpeedX = br.ReadInt32();
				m_nSpeedY = br.ReadInt32();
				m_nGroundDrag = br.ReadInt32();
				m_nAirStayTime = br.ReadInt32();
				m_nInAirDrag = br.ReadInt32();
				m_bnotSlide = br.ReadBoolean();
				m_nPushPowerX_DecreaseRatio = br.ReadInt32();
				// The flag decides whether any child bytes follow; reading the child without
				// checking it would consume the next field's bytes as child data.
				if (br.ReadBoolean())
				{
					m_oBeHitThrowSlow = new BeHitThrowSlow();m_oBeHitThrowSlow.Deserialize(br);
				}
				if (br.ReadBoolean())
				{
					m_oBeHitMaxRangeSlow = new BeHitMaxRangeSlow();m_oBeHitMaxRangeSlow.Deserialize(br);
				}
			}

			/// <summary>
			/// 添加BeHitThrowSlow
			/// </summary>
			public void AddBeHitThrowSlow(BeHitThrowSlow obj)
			{
				// When bound, attaches obj as the child only if no BeHitThrowSlow element exists
				// yet; if one already exists the call changes nothing, the current child included.
				// When unbound, obj simply replaces the field.
				if (xmlDoc != null && elementNode != null)
				{
					// The check looks at elements, not at the field, so an existing element blocks
					// the add even when m_oBeHitThrowSlow is null, and a field set while unbound
					// does not block a later add once the record is bound.
					XmlElement oCreateElement = elementNode.SelectSingleNode("BeHitThrowSlow") as XmlElement;
					if (oCreateElement == null)
					{
						m_oBeHitThrowSlow = obj;
						if (xmlDoc != null && elementNode != null)
						{
							// Detaches obj's old element, if it has a parent, so a child moved
							// from another record leaves nothing behind there.
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							// The new element carries no attributes and is appended after all
							// existing children; obj's values are not written into it here.
							oCreateElement = xmlDoc.CreateElement("BeHitThrowSlow");
							elementNode.AppendChild(oCreateElement);

							m_oBeHitThrowSlow.xmlDoc = xmlDoc;
							m_oBeHitThrowSlow.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					// An unbound record has no tree to keep in step, so the field is replaced
					// outright, even if a child was already set.
					m_oBeHitThrowSlow = obj;
				}
			}

			/// <summary>
			/// 添加BeHitMaxRangeSlow
			/// </summary>
			public void AddBeHitMaxRangeSlow(BeHitMaxRangeSlow obj)
			{
				// Same rules as AddBeHitThrowSlow for the BeHitMaxRangeSlow element and field.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("BeHitMaxRangeSlow") as XmlElement;
					if (oCreateElement == null)
					{
						m_oBeHitMaxRangeSlow = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("BeHitMaxRangeSlow");
							elementNode.AppendChild(oCreateElement);

							m_oBeHitMaxRangeSlow.xmlDoc = xmlDoc;
							m_oBeHitMaxRangeSlow.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oBeHitMaxRangeSlow = obj;
				}
			}
			/// <summary>
			/// 移除BeHitThrowSlow
			/// </summary>
			public void RemoveBeHitThrowSlow()
			{
				// When bound, clears the field only after finding and removing the BeHitThrowSlow
				// element; if that element is missing, the field keeps its value. When unbound,
				// the field is cleared directly.
				if (elementNode != null)
				{
					// Removes only the first matching child, the same one ParseBeHitData would
					// have read.
					XmlElement oBeHitThrowSlowElement = elementNode.SelectSingleNode("BeHitThrowSlow") as XmlElement;
					if (oBeHitThrowSlowElement != null)
					{
						elementNode.RemoveChild(oBeHitThrowSlowElement);
						m_oBeHitThrowSlow = null;
					}
				}
				else
				{
					m_oBeHitThrowSlow = null;
				}
			}
			/// <summary>
			/// 移除BeHitMaxRangeSlow
			/// </summary>
			public void RemoveBeHitMaxRangeSlow()
			{
				// Same rules as RemoveBeHitThrowSlow for the BeHitMaxRangeSlow element and field.
				if (elementNode != null)
				{
					XmlElement oBeHitMaxRangeSlowElement = elementNode.SelectSingleNode("BeHitMaxRangeSlow") as XmlElement;
					if (oBeHitMaxRangeSlowElement != null)
					{
						elementNode.RemoveChild(oBeHitMaxRangeSlowElement);
						m_oBeHitMaxRangeSlow = null;
					}
				}
				else
				{
					m_oBeHitMaxRangeSlow = null;
				}
			}


			/// <summary>
			/// Child of BeHitData read from its BeHitThrowSlow element. Binary form: two four-byte
			/// ints, then the vector through DataUtil.
			/// </summary>
			[Serializable]
			public class BeHitThrowSlow
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 滞空开始触发帧
				public int m_nframeTrigger;
				// 受击滞空过程中重力减去的比例 10000等于gravity的物理值
				public int m_ngravityScale;
				// 初速度
				public LSVector m_vecinitialSpeed;


				/// <summary>
				/// The attribute names frameTrigger, gravityScale and initialSpeed are lower camel
				/// case; XML names are case sensitive, so FrameTrigger would not be read.
				/// </summary>
				public void ParseBeHitThrowSlow()
				{
					if (elementNode.HasAttribute("frameTrigger"))
					{
						string strframeTrigger = elementNode.GetAttribute("frameTrigger");
						if (!string.IsNullOrEmpty(strframeTrigger))
						{
							int nframeTrigger;
							if (int.TryParse(strframeTrigger, out nframeTrigger))
							{
								m_nframeTrigger = nframeTrigger;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>frameTrigger parse error,value is " + strframeTrigger + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("gravityScale"))
					{
						string strgravityScale = elementNode.GetAttribute("gravityScale");
						if (!string.IsNullOrEmpty(strgravityScale))
						{
							int ngravityScale;
							if (int.TryParse(strgravityScale, out ngravityScale))
							{
								m_ngravityScale = ngravityScale;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>gravityScale parse error,value is " + strgravityScale + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("initialSpeed"))
					{
						// Needs three comma-separated whole numbers: "0,300,0" gives LSVector(0,
						// 300, 0), "0,300" is logged as a format error, and "0,3.5,0" makes
						// long.Parse throw.
						string[] oTemp = elementNode.GetAttribute("initialSpeed").Split(',');
						if (oTemp.Length == 3)
						{
							m_vecinitialSpeed = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "initialSpeed parse format error");
						}
					}
				}

				/// <summary>
				/// Two ints then the vector; Deserialize reads them in the same order.
				/// </summary>
				public void Serialize(BinaryWriter bw)
				{
					bw.Write(m_nframeTrigger);
					bw.Write(m_ngravityScale);
					DataUtil.Write(bw, m_vecinitialSpeed);
				}

				public void Deserialize(BinaryReader br)
				{
					m_nframeTrigger = br.ReadInt32();
					m_ngravityScale = br.ReadInt32();
					m_vecinitialSpeed = DataUtil.ReadLSVector(br);
				}
			}


			/// <summary>
			/// Child of BeHitData read from its BeHitMaxRangeSlow element. Binary form: four
			/// four-byte ints then a one-byte bool, 17 bytes.
			/// </summary>
			[Serializable]
			public class BeHitMaxRangeSlow
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 受击开始延长动画播放时间 
				public int m_nBeginActingAccAnimTime;
				// 受击开始延长动画播放比例，万分比，如9000，则延长配置动画时间的90%时长（配置时间为1000毫秒，但实际播放1900毫秒）。
				public int m_nBeginActingAccAnimRatio;
				// 受击达到最大范围后进行减速的时间
				public int m_nMaxActingRangeSlowDownTime;
				// 受击达到最大范围后进行减速的比例
				public int m_nMaxActingRangeSlowDownRatio;
				// 受击达到最大范围后进行减速是否能移动
				public bool m_bIsMaxActingRangeSlowDownCanMove;


				/// <summary>
				/// Five independent attributes with the usual rule: absent or empty skips,
				/// unparsable logs, and in both cases the field keeps its value.
				/// </summary>
				public void ParseBeHitMaxRangeSlow()
				{
					if (elementNode.HasAttribute("BeginActingAccAnimTime"))
					{
						string strBeginActingAccAnimTime = elementNode.GetAttribute("BeginActingAccAnimTime");
						if (!string.IsNullOrEmpty(strBeginActingAccAnimTime))
						{
							int nBeginActingAccAnimTime;
							if (int.TryParse(strBeginActingAccAnimTime, out nBeginActingAccAnimTime))
							{
								m_nBeginActingAccAnimTime = nBeginActingAccAnimTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>BeginActingAccAnimTime parse error,value is " + strBeginActingAccAnimTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("BeginActingAccAnimRatio"))
					{
						string strBeginActingAccAnimRatio = elementNode.GetAttribute("BeginActingAccAnimRatio");
						if (!string.IsNullOrEmpty(strBeginActingAccAnimRatio))
						{
							int nBeginActingAccAnimRatio;
							if (int.TryParse(strBeginActingAccAnimRatio, out nBeginActingAccAnimRatio))
							{
								m_nBeginActingAccAnimRatio = nBeginActingAccAnimRatio;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>BeginActingAccAnimRatio parse error,value is " + strBeginActingAccAnimRatio + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("MaxActingRangeSlowDownTime"))
					{
						string strMaxActingRangeSlowDownTime = elementNode.GetAttribute("MaxActingRangeSlowDownTime");
						if (!string.IsNullOrEmpty(strMaxActingRangeSlowDownTime))
						{
							int nMaxActingRangeSlowDownTime;
							if (int.TryParse(strMaxActingRangeSlowDownTime, out nMaxActingRangeSlowDownTime))
							{
								m_nMaxActingRangeSlowDownTime = nMaxActingRangeSlowDownTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>MaxActingRangeSlowDownTime parse error,value is " + strMaxActingRangeSlowDownTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("MaxActingRangeSlowDownRatio"))
					{
						string strMaxActingRangeSlowDownRatio = elementNode.GetAttribute("MaxActingRangeSlowDownRatio");
						if (!string.IsNullOrEmpty(strMaxActingRangeSlowDownRatio))
						{
							int nMaxActingRangeSlowDownRatio;
							if (int.TryParse(strMaxActingRangeSlowDownRatio, out nMaxActingRangeSlowDownRatio))
							{
								m_nMaxActingRangeSlowDownRatio = nMaxActingRangeSlowDownRatio;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>MaxActingRangeSlowDownRatio parse error,value is " + strMaxActingRangeSlowDownRatio + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("IsMaxActingRangeSlowDownCanMove"))
					{
						string strIsMaxActingRangeSlowDownCanMove = elementNode.GetAttribute("IsMaxActingRangeSlowDownCanMove");
						if (!string.IsNullOrEmpty(strIsMaxActingRangeSlowDownCanMove))
						{
							bool bIsMaxActingRangeSlowDownCanMove;
							if (bool.TryParse(strIsMaxActingRangeSlowDownCanMove, out bIsMaxActingRangeSlowDownCanMove))
							{
								m_bIsMaxActingRangeSlowDownCanMove = bIsMaxActingRangeSlowDownCanMove;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>IsMaxActingRangeSlowDownCanMove parse error,value is " + strIsMaxActingRangeSlowDownCanMove + "</color>");
							}
						}
					}
				}

				public void Serialize(BinaryWriter bw)
				{
					bw.Write(m_nBeginActingAccAnimTime);
					bw.Write(m_nBeginActingAccAnimRatio);
					bw.Write(m_nMaxActingRangeSlowDownTime);
					bw.Write(m_nMaxActingRangeSlowDownRatio);
					bw.Write(m_bIsMaxActingRangeSlowDownCanMove);
				}

				public void Deserialize(BinaryReader br)
				{
					m_nBeginActingAccAnimTime = br.ReadInt32();
					m_nBeginActingAccAnimRatio = br.ReadInt32();
					m_nMaxActingRangeSlowDownTime = br.ReadInt32();
					m_nMaxActingRangeSlowDownRatio = br.ReadInt32();
					m_bIsMaxActingRangeSlowDownCanMove = br.ReadBoolean();
				}
			}
		}

		/// <summary>
		/// Effect placement settings: IDs and names kept as raw text, flags, a follow type, timing
		/// floats and two vectors. Its binary form is 19 values in declaration order, mixing
		/// strings and vectors through DataUtil with plain ints, floats and bools.
		/// </summary>
		[Serializable]
		public class ActEffect
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 特效ID
			public string m_strEffectID;
			// 延时生成特效
			public float m_fDelayEffectTime;
			// 非自己的位移行为是否自动激活obj
			public bool m_bAutoActive;
			// 是否跟随角色而运动FLOW_TYPE_NONE = 0不跟随,FLOW_TYPE_PARENT = 1挂点跟随，但不继承父节点的缩放 
			//FLOW_TYPE_WITH_SCALE = 2 挂点跟随，继承父节点的缩放，包括父节点另外的动态缩放
			public int m_nFlowType;
			// 跟随的角色的物体
			public string m_strFollowObj;
			// 相对mount的位置，第一个参数是x轴，第二个是y轴，第三个是z轴。
			public LSVector m_vecRelatePos;
			// 是否交换等级挂上的obj
			public bool m_bAutoSwap;
			// 是否跟随对象移动 
			public bool m_bFollow;
			// 是否按动画减速
			public bool m_bSlowByAni;
			// 所处动画名称
			public string m_strAniName;
			// 所处行为
			public string m_strActingName;
			// 随动画结束移除
			public bool m_bNeedClearWhileAniEnd;
			// 随整个状态结束移除
			public bool m_bNeedClearWhileStateEnd;
			// 随整个行为结束移除
			public bool m_bNeedClearWhileActingEnd;
			// 强制横向方向为右
			public bool m_bNeedFaceRight;
			// 镜头播放配置 0无 1爆炸 2膨胀 3卷轴
			public int m_nCameraSwirlType;
			// 延时镜头播放配置-旋转半径 Fix64数据 左乘1000为实际数据
			public float m_fCameraSwirlRadius;
			// 延时镜头播放配置-旋转时间 Fix64数据 左乘1000为实际数据
			public float m_fCameraSwirlTime;
			// 延时镜头播放配置-圆心相对自己坐标 Fix64数据 左乘1000为实际数据
			public LSVector m_vecCameraSwirlPos;


			/// <summary>
			/// Mixes three input styles: raw strings copied as written, numbers and flags through
			/// TryParse with logging, and comma-separated vectors through long.Parse, which throws
			/// on a piece that is not a whole number and so ends the parse at that attribute.
			/// </summary>
			public void ParseActEffect()
			{
				if (elementNode.HasAttribute("EffectID"))
				{
					// An empty EffectID is stored as an empty string rather than skipped.
					m_strEffectID = elementNode.GetAttribute("EffectID");
				}
				if (elementNode.HasAttribute("DelayEffectTime"))
				{
					string strDelayEffectTime = elementNode.GetAttribute("DelayEffectTime");
					if (!string.IsNullOrEmpty(strDelayEffectTime))
					{
						float fDelayEffectTime;
						if (float.TryParse(strDelayEffectTime, out fDelayEffectTime))
						{
							m_fDelayEffectTime = fDelayEffectTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>DelayEffectTime parse error,value is " + strDelayEffectTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("AutoActive"))
				{
					string strAutoActive = elementNode.GetAttribute("AutoActive");
					if (!string.IsNullOrEmpty(strAutoActive))
					{
						bool bAutoActive;
						if (bool.TryParse(strAutoActive, out bAutoActive))
						{
							m_bAutoActive = bAutoActive;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>AutoActive parse error,value is " + strAutoActive + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("FlowType"))
				{
					string strFlowType = elementNode.GetAttribute("FlowType");
					if (!string.IsNullOrEmpty(strFlowType))
					{
						int nFlowType;
						// Any Int32 is stored, not only the follow types listed for the field; no
						// range check is made here.
						if (int.TryParse(strFlowType, out nFlowType))
						{
							m_nFlowType = nFlowType;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>FlowType parse error,value is " + strFlowType + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("FollowObj"))
				{
					m_strFollowObj = elementNode.GetAttribute("FollowObj");
				}
				if (elementNode.HasAttribute("RelatePos"))
				{
					// RelatePos needs three whole numbers: "0,1500,0" works, "0,1500" is logged,
					// and "0,1.5,0" throws from long.Parse and skips every attribute after it.
					string[] oTemp = elementNode.GetAttribute("RelatePos").Split(',');
					if (oTemp.Length == 3)
					{
						m_vecRelatePos = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
					}
					else
					{
						LSLog.Log(LSLogTag.LogData, "RelatePos parse format error");
					}
				}
				if (elementNode.HasAttribute("AutoSwap"))
				{
					string strAutoSwap = elementNode.GetAttribute("AutoSwap");
					if (!string.IsNullOrEmpty(strAutoSwap))
					{
						bool bAutoSwap;
						if (bool.TryParse(strAutoSwap, out bAutoSwap))
						{
							m_bAutoSwap = bAutoSwap;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>AutoSwap parse error,value is " + strAutoSwap + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Follow"))
				{
					string strFollow = elementNode.GetAttribute("Follow");
					if (!string.IsNullOrEmpty(strFollow))
					{
						bool bFollow;
						if (bool.TryParse(strFollow, out bFollow))
						{
							m_bFollow = bFollow;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Follow parse error,value is " + strFollow + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("SlowByAni"))
				{
					string strSlowByAni = elementNode.GetAttribute("SlowByAni");
					if (!string.IsNullOrEmpty(strSlowByAni))
					{
						bool bSlowByAni;
						if (bool.TryParse(strSlowByAni, out bSlowByAni))
						{
							m_bSlowByAni = bSlowByAni;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>SlowByAni parse error,value is " + strSlowByAni + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("AniName"))
				{
					m_strAniName = elementNode.GetAttribute("AniName");
				}
				if (elementNode.HasAttribute("ActingName"))
				{
					m_strActingName = elementNode.GetAttribute("ActingName");
				}
				if (elementNode.HasAttribute("NeedClearWhileAniEnd"))
				{
					string strNeedClearWhileAniEnd = elementNode.GetAttribute("NeedClearWhileAniEnd");
					if (!string.IsNullOrEmpty(strNeedClearWhileAniEnd))
					{
						bool bNeedClearWhileAniEnd;
						if (bool.TryParse(strNeedClearWhileAniEnd, out bNeedClearWhileAniEnd))
						{
							m_bNeedClearWhileAniEnd = bNeedClearWhileAniEnd;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>NeedClearWhileAniEnd parse error,value is " + strNeedClearWhileAniEnd + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("NeedClearWhileStateEnd"))
				{
					string strNeedClearWhileStateEnd = elementNode.GetAttribute("NeedClearWhileStateEnd");
					if (!string.IsNullOrEmpty(strNeedClearWhileStateEnd))
					{
						bool bNeedClearWhileStateEnd;
						if (bool.TryParse(strNeedClearWhileStateEnd, out bNeedClearWhileStateEnd))
						{
							m_bNeedClearWhileStateEnd = bNeedClearWhileStateEnd;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>NeedClearWhileStateEnd parse error,value is " + strNeedClearWhileStateEnd + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("NeedClearWhileActingEnd"))
				{
					string strNeedClearWhileActingEnd = elementNode.GetAttribute("NeedClearWhileActingEnd");
					if (!string.IsNullOrEmpty(strNeedClearWhileActingEnd))
					{
						bool bNeedClearWhileActingEnd;
						if (bool.TryParse(strNeedClearWhileActingEnd, out bNeedClearWhileActingEnd))
						{
							m_bNeedClearWhileActingEnd = bNeedClearWhileActingEnd;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>NeedClearWhileActingEnd parse error,value is " + strNeedClearWhileActingEnd + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("NeedFaceRight"))
				{
					string strNeedFaceRight = elementNode.GetAttribute("NeedFaceRight");
					if (!string.IsNullOrEmpty(strNeedFaceRight))
					{
						bool bNeedFaceRight;
						if (bool.TryParse(strNeedFaceRight, out bNeedFaceRight))
						{
							m_bNeedFaceRight = bNeedFaceRight;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>NeedFaceRight parse error,value is " + strNeedFaceRight + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("CameraSwirlType"))
				{
					string strCameraSwirlType = elementNode.GetAttribute("CameraSwirlType");
					if (!string.IsNullOrEmpty(strCameraSwirlType))
					{
						int nCameraSwirlType;
						if (int.TryParse(strCameraSwirlType, out nCameraSwirlType))
						{
							m_nCameraSwirlType = nCameraSwirlType;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>CameraSwirlType parse error,value is " + strCameraSwirlType + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("CameraSwirlRadius"))
				{
					string strCameraSwirlRadius = elementNode.GetAttribute("CameraSwirlRadius");
					if (!string.IsNullOrEmpty(strCameraSwirlRadius))
					{
						float fCameraSwirlRadius;
						// CameraSwirlRadius and CameraSwirlTime are read as plain floats with no
						// scaling applied during parsing.
						if (float.TryParse(strCameraSwirlRadius, out fCameraSwirlRadius))
						{
							m_fCameraSwirlRadius = fCameraSwirlRadius;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>CameraSwirlRadius parse error,value is " + strCameraSwirlRadius + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("CameraSwirlTime"))
				{
					string strCameraSwirlTime = elementNode.GetAttribute("CameraSwirlTime");
					if (!string.IsNullOrEmpty(strCameraSwirlTime))
					{
						float fCameraSwirlTime;
						if (float.TryParse(strCameraSwirlTime, out fCameraSwirlTime))
						{
							m_fCameraSwirlTime = fCameraSwirlTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>CameraSwirlTime parse error,value is " + strCameraSwirlTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("CameraSwirlPos"))
				{
					string[] oTemp = elementNode.GetAttribute("CameraSwirlPos").Split(',');
					if (oTemp.Length == 3)
					{
						m_vecCameraSwirlPos = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
					}
					else
					{
						LSLog.Log(LSLogTag.LogData, "CameraSwirlPos parse format error");
					}
				}
			}

			/// <summary>
			/// Writes all 19 fields in declaration order; DataUtil handles the four strings and two
			/// vectors, and the two floats after CameraSwirlType precede the final vector.
			/// Deserialize must mirror each type at each position.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				DataUtil.Write(bw, m_strEffectID);
				bw.Write(m_fDelayEffectTime);
				bw.Write(m_bAutoActive);
				bw.Write(m_nFlowType);
				DataUtil.Write(bw, m_strFollowObj);
				DataUtil.Write(bw, m_vecRelatePos);
				bw.Write(m_bAutoSwap);
				bw.Write(m_bFollow);
				bw.Write(m_bSlowByAni);
				DataUtil.Write(bw, m_strAniName);
				DataUtil.Write(bw, m_strActingName);
				bw.Write(m_bNeedClearWhileAniEnd);
				bw.Write(m_bNeedClearWhileStateEnd);
				bw.Write(m_bNeedClearWhileActingEnd);
				bw.Write(m_bNeedFaceRight);
				bw.Write(m_nCameraSwirlType);
				bw.Write(m_fCameraSwirlRadius);
				bw.Write(m_fCameraSwirlTime);
				DataUtil.Write(bw, m_vecCameraSwirlPos);
			}

			/// <summary>
			/// Reads the 19 values back in the same order, overwriting every field.
			/// </summary>
			public void Deserialize(BinaryReader br)
			{
				m_strEffectID = DataUtil.ReadString(br);
				m_fDelayEffectTime = br.ReadSingle();
				m_bAutoActive = br.ReadBoolean();
				m_nFlowType = br.ReadInt32();
				m_strFollowObj = DataUtil.ReadString(br);
				m_vecRelatePos = DataUtil.ReadLSVector(br);
				m_bAutoSwap = br.ReadBoolean();
				m_bFollow = br.ReadBoolean();
				m_bSlowByAni = br.ReadBoolean();
				m_strAniName = DataUtil.ReadString(br);
				m_strActingName = DataUtil.ReadString(br);
				m_bNeedClearWhileAniEnd = br.ReadBoolean();
				m_bNeedClearWhileStateEnd = br.ReadBoolean();
				m_bNeedClearWhileActingEnd = br.ReadBoolean();
				m_bNeedFaceRight = br.ReadBoolean();
				m_nCameraSwirlType = br.ReadInt32();
				m_fCameraSwirlRadius = br.ReadSingle();
				m_fCameraSwirlTime = br.ReadSingle();
				m_vecCameraSwirlPos = DataUtil.ReadLSVector(br);
			}
		}

		/// <summary>
		/// One curve key with tangents, weights, time and value, used by both lists in
		/// ActingCameraControl. Binary form: six floats, 24 bytes, with no count or flag of its
		/// own, so a parent count is what frames each key.
		/// </summary>
		[Serializable]
		public class CameraCurveData
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 进曲线速率
			public float m_fInTangent;
			// 进曲线权重
			public float m_fInWeight;
			// 出曲线速率
			public float m_fOutTangent;
			// 出曲线权重
			public float m_fOutWeight;
			// 时间
			public float m_fTime;
			// 值
			public float m_fValue;


			/// <summary>
			/// Six float attributes, each skipped when absent or empty and logged when unparsable;
			/// keys are not sorted by Time here, so their order is the element order.
			/// </summary>
			public void ParseCameraCurveData()
			{
				if (elementNode.HasAttribute("InTangent"))
				{
					string strInTangent = elementNode.GetAttribute("InTangent");
					if (!string.IsNullOrEmpty(strInTangent))
					{
						float fInTangent;
						if (float.TryParse(strInTangent, out fInTangent))
						{
							m_fInTangent = fInTangent;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>InTangent parse error,value is " + strInTangent + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("InWeight"))
				{
					string strInWeight = elementNode.GetAttribute("InWeight");
					if (!string.IsNullOrEmpty(strInWeight))
					{
						float fInWeight;
						if (float.TryParse(strInWeight, out fInWeight))
						{
							m_fInWeight = fInWeight;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>InWeight parse error,value is " + strInWeight + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("OutTangent"))
				{
					string strOutTangent = elementNode.GetAttribute("OutTangent");
					if (!string.IsNullOrEmpty(strOutTangent))
					{
						float fOutTangent;
						if (float.TryParse(strOutTangent, out fOutTangent))
						{
							m_fOutTangent = fOutTangent;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>OutTangent parse error,value is " + strOutTangent + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("OutWeight"))
				{
					string strOutWeight = elementNode.GetAttribute("OutWeight");
					if (!string.IsNullOrEmpty(strOutWeight))
					{
						float fOutWeight;
						if (float.TryParse(strOutWeight, out fOutWeight))
						{
							m_fOutWeight = fOutWeight;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>OutWeight parse error,value is " + strOutWeight + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Time"))
				{
					string strTime = elementNode.GetAttribute("Time");
					if (!string.IsNullOrEmpty(strTime))
					{
						float fTime;
						if (float.TryParse(strTime, out fTime))
						{
							m_fTime = fTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Time parse error,value is " + strTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Value"))
				{
					string strValue = elementNode.GetAttribute("Value");
					if (!string.IsNullOrEmpty(strValue))
					{
						float fValue;
						if (float.TryParse(strValue, out fValue))
						{
							m_fValue = fValue;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Value parse error,value is " + strValue + "</color>");
						}
					}
				}
			}

			/// <summary>
			/// Order InTangent, InWeight, OutTangent, OutWeight, Time, Value, read back in the same
			/// order by Deserialize.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_fInTangent);
				bw.Write(m_fInWeight);
				bw.Write(m_fOutTangent);
				bw.Write(m_fOutWeight);
				bw.Write(m_fTime);
				bw.Write(m_fValue);
			}

			public void Deserialize(BinaryReader br)
			{
				m_fInTangent = br.ReadSingle();
				m_fInWeight = br.ReadSingle();
				m_fOutTangent = br.ReadSingle();
				m_fOutWeight = br.ReadSingle();
				m_fTime = br.ReadSingle();
				m_fValue = br.ReadSingle();
			}
		}

		/// <summary>
		/// A trace type plus an ordered list of CurveKeyFrame keys, with editing methods. Unlike
		/// ActingCameraControl, every element child counts as a key whatever its name, and the
		/// Remove method counts positions the same way.
		/// </summary>
		[Serializable]
		public class MoveCurve
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 轨迹类型
			public eTraceType m_emTraceType;
			// 曲线帧信息列表
			public List<CurveKeyFrame> m_oCurveKeyFrames;


			/// <summary>
			/// Reads TraceType, then replaces the key list with a new one built from all element
			/// children, so keys from an earlier parse are dropped.
			/// </summary>
			public void ParseMoveCurve()
			{
				if (elementNode.HasAttribute("TraceType"))
				{
					string strTraceType = elementNode.GetAttribute("TraceType");
					if (!string.IsNullOrEmpty(strTraceType))
					{
						int nTraceType;
						// A numeric TraceType is cast straight to eTraceType with no check that
						// the number names a defined member, so 99 is stored as is.
						if (int.TryParse(strTraceType, out nTraceType))
						{
							m_emTraceType = (eTraceType)nTraceType;
						}
						else
						{
							// Other text is looked up by member name ignoring case; Enum.Parse
							// throws ArgumentException for an unknown name, so unlike the logged
							// attributes an unknown TraceType ends the parse before the key list
							// is built.
							m_emTraceType = (eTraceType)Enum.Parse(typeof(eTraceType), strTraceType, true);
						}
					}
				}
				// No name filter here: every element child, in document order, becomes a
				// CurveKeyFrame, while text and comment nodes are skipped.
				m_oCurveKeyFrames = new List<CurveKeyFrame>();
				for (int i = 0; i < elementNode.ChildNodes.Count; i++)
				{
					XmlElement oChildElement = elementNode.ChildNodes[i] as XmlElement;
					if (oChildElement == null)
						continue;
					CurveKeyFrame oSubObj = new CurveKeyFrame();
					oSubObj.xmlDoc = xmlDoc;
					oSubObj.elementNode = oChildElement;
					oSubObj.ParseCurveKeyFrame();
					m_oCurveKeyFrames.Add(oSubObj);
				}
			}

			/// <summary>
			/// Writes the trace type as its Int32 value, then the key count or -1 for a null list,
			/// then each key's three vectors and int.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				bw.Write((int)m_emTraceType);
				if (m_oCurveKeyFrames != null)
				{
					int nSubObjCount = m_oCurveKeyFrames.Count;
					bw.Write(nSubObjCount);
					for (int i = 0; i < nSubObjCount; i++)
					{
						m_oCurveKeyFrames[i].Serialize(bw);
					}
				}
				else
				{
					bw.Write(-1);
				}
			}

			/// <summary>
			/// Casts the stored Int32 back to eTraceType, then reads the keys; -1 leaves the list
			/// field unassigned, and 0 gives an empty list.
			/// </summary>
			public void Deserialize(BinaryReader br)
			{
				m_emTraceType = (eTraceType)br.ReadInt32();
				int nSubObjCount = br.ReadInt32();
				if (nSubObjCount != -1)
				{
					m_oCurveKeyFrames = new List<CurveKeyFrame>();
					for (int i = 0; i < nSubObjCount; i++)
					{
						CurveKeyFrame oSubObj = new CurveKeyFrame();
						oSubObj.Deserialize(br);
						m_oCurveKeyFrames.Add(oSubObj);
					}
				}
			}

			/// <summary>
			/// 添加曲线帧信息
			/// </summary>
			public void AddCurveKeyFrame(CurveKeyFrame obj, CurveKeyFrame AfterObj = null)
			{
				// Same placement rules as AddCameraCurveData1, with new elements named
				// CurveKeyFrame; since ParseMoveCurve accepts any element child, a re-parsed
				// document picks these up regardless of the name.
				if (m_oCurveKeyFrames == null)
				{
					m_oCurveKeyFrames = new List<CurveKeyFrame>();
				}
				int nInsertIndex = -1;
				if (xmlDoc != null && elementNode != null)
				{
					if (obj.elementNode != null && obj.elementNode.ParentNode != null)
					{
						obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
					}
					// As with the curve data Add methods, the element is created empty; obj's Pos,
					// tangents and Time are not written into it here.
					XmlElement oCreateElement = xmlDoc.CreateElement("CurveKeyFrame");
					if (AfterObj != null && AfterObj.elementNode != null && m_oCurveKeyFrames.Count > 0)
					{
						for (int i = m_oCurveKeyFrames.Count - 1; i > -1;i-- )
						{
							if (m_oCurveKeyFrames[i] == AfterObj)
							{
								nInsertIndex = i;
								break;
							}
						}
						elementNode.InsertBefore(oCreateElement,AfterObj.elementNode);
					}
					else
					{
						elementNode.AppendChild(oCreateElement);
					}
					obj.xmlDoc = xmlDoc;
					obj.elementNode = oCreateElement;
				}
				if (nInsertIndex == -1)
				{
					m_oCurveKeyFrames.Add(obj);
				}
				else
				{
					m_oCurveKeyFrames.Insert(nInsertIndex,obj);
				}
			}

			/// <summary>
			/// 移除曲线帧信息
			/// </summary>
			public void RemoveCurveKeyFrame(int index)
			{
				// Removes the index-th key and the index-th element child, counting every element
				// child whatever its name, the same way ParseMoveCurve built the list. Example:
				// children [text, K0, comment, K1] with index 1 skip the two non-element nodes and
				// remove K1. A null list or an index at or above Count is logged and nothing
				// changes.
				if (m_oCurveKeyFrames != null && index < m_oCurveKeyFrames.Count)
				{
					m_oCurveKeyFrames.RemoveAt(index);
				}
				else
				{
					LSLog.LogFormat(LSLogTag.LogData, "deleted failed index:{0} not availed", index);
					return;
				}
				int nCurIndex = 0;
				for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
				{
					XmlElement oChildElement = elementNode.ChildNodes[i] as XmlElement;
					if (oChildElement == null)
						continue;
					if (nCurIndex == index)
					{
						elementNode.RemoveChild(oChildElement);
						break;
					}
					nCurIndex++;
				}
			}


			/// <summary>
			/// One move curve key: a position, two tangent vectors and a time. Binary form: three
			/// vectors through DataUtil, then one four-byte int.
			/// </summary>
			[Serializable]
			public class CurveKeyFrame
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 位置
				public LSVector m_vecPos;
				// 进曲线速率
				public LSVector m_vecInTangent;
				// 出速率
				public LSVector m_vecOutTangent;
				// 时间
				public int m_nTime;


				/// <summary>
				/// Each vector attribute needs exactly three comma-separated whole numbers; a wrong
				/// count is logged and keeps the old vector, while a non-integer piece makes
				/// long.Parse throw and ends the parse.
				/// </summary>
				public void ParseCurveKeyFrame()
				{
					if (elementNode.HasAttribute("Pos"))
					{
						string[] oTemp = elementNode.GetAttribute("Pos").Split(',');
						if (oTemp.Length == 3)
						{
							m_vecPos = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "Pos parse format error");
						}
					}
					if (elementNode.HasAttribute("InTangent"))
					{
						string[] oTemp = elementNode.GetAttribute("InTangent").Split(',');
						if (oTemp.Length == 3)
						{
							m_vecInTangent = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "InTangent parse format error");
						}
					}
					if (elementNode.HasAttribute("OutTangent"))
					{
						string[] oTemp = elementNode.GetAttribute("OutTangent").Split(',');
						if (oTemp.Length == 3)
						{
							m_vecOutTangent = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "OutTangent parse format error");
						}
					}
					if (elementNode.HasAttribute("Time"))
					{
						string strTime = elementNode.GetAttribute("Time");
						if (!string.IsNullOrEmpty(strTime))
						{
							int nTime;
							if (int.TryParse(strTime, out nTime))
							{
								m_nTime = nTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>Time parse error,value is " + strTime + "</color>");
							}
						}
					}
				}

				/// <summary>
				/// Pos, InTangent, OutTangent, Time; Deserialize reads them in this order.
				/// </summary>
				public void Serialize(BinaryWriter bw)
				{
					DataUtil.Write(bw, m_vecPos);
					DataUtil.Write(bw, m_vecInTangent);
					DataUtil.Write(bw, m_vecOutTangent);
					bw.Write(m_nTime);
				}

				public void Deserialize(BinaryReader br)
				{
					m_vecPos = DataUtil.ReadLSVector(br);
					m_vecInTangent = DataUtil.ReadLSVector(br);
					m_vecOutTangent = DataUtil.ReadLSVector(br);
					m_nTime = br.ReadInt32();
				}
			}
		}

		/// <summary>
		/// Blur settings, also used as AttackPhysEffect's AttackBlurEffect child. Binary form: a
		/// bool, an int and three floats, 17 bytes.
		/// </summary>
		[Serializable]
		public class AttackBlurEffect
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 是否有效 
			public bool m_bHasEffect;
			// 模糊类型 0，全局模糊 1，局部模糊。
			public int m_nType;
			// 模糊等级：当前仅对全局模糊有效 0：表示无模糊效果，1：表示模糊等级最低，2：表示模糊等级下一级 15:表示模糊等级最高
			public float m_fBlurLevel;
			// 模糊缓冲（边缘模糊）局部模糊才生效；取值0-1
			public float m_fBufferRadius;
			// 模糊持续时间，单位为S,值为0表示永久持续
			public float m_fDuration;


			/// <summary>
			/// Type is stored as any Int32, and BlurLevel and BufferRadius as any float; no range
			/// is enforced here, so a BufferRadius of 2 is kept as 2.
			/// </summary>
			public void ParseAttackBlurEffect()
			{
				if (elementNode.HasAttribute("HasEffect"))
				{
					string strHasEffect = elementNode.GetAttribute("HasEffect");
					if (!string.IsNullOrEmpty(strHasEffect))
					{
						bool bHasEffect;
						if (bool.TryParse(strHasEffect, out bHasEffect))
						{
							m_bHasEffect = bHasEffect;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>HasEffect parse error,value is " + strHasEffect + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Type"))
				{
					string strType = elementNode.GetAttribute("Type");
					if (!string.IsNullOrEmpty(strType))
					{
						int nType;
						if (int.TryParse(strType, out nType))
						{
							m_nType = nType;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Type parse error,value is " + strType + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("BlurLevel"))
				{
					string strBlurLevel = elementNode.GetAttribute("BlurLevel");
					if (!string.IsNullOrEmpty(strBlurLevel))
					{
						float fBlurLevel;
						if (float.TryParse(strBlurLevel, out fBlurLevel))
						{
							m_fBlurLevel = fBlurLevel;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>BlurLevel parse error,value is " + strBlurLevel + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("BufferRadius"))
				{
					string strBufferRadius = elementNode.GetAttribute("BufferRadius");
					if (!string.IsNullOrEmpty(strBufferRadius))
					{
						float fBufferRadius;
						if (float.TryParse(strBufferRadius, out fBufferRadius))
						{
							m_fBufferRadius = fBufferRadius;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>BufferRadius parse error,value is " + strBufferRadius + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Duration"))
				{
					string strDuration = elementNode.GetAttribute("Duration");
					if (!string.IsNullOrEmpty(strDuration))
					{
						float fDuration;
						if (float.TryParse(strDuration, out fDuration))
						{
							m_fDuration = fDuration;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Duration parse error,value is " + strDuration + "</color>");
						}
					}
				}
			}

			/// <summary>
			/// HasEffect, Type, BlurLevel, BufferRadius, Duration, matched by Deserialize.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_bHasEffect);
				bw.Write(m_nType);
				bw.Write(m_fBlurLevel);
				bw.Write(m_fBufferRadius);
				bw.Write(m_fDuration);
			}

			public void Deserialize(BinaryReader br)
			{
				m_bHasEffect = br.ReadBoolean();
				m_nType = br.ReadInt32();
				m_fBlurLevel = br.ReadSingle();
				m_fBufferRadius = br.ReadSingle();
				m_fDuration = br.ReadSingle();
			}
		}

		/// <summary>
		/// Force settings with two byte-sized selectors and three vectors. Its binary form mixes
		/// four-byte ints, one-byte values and DataUtil vectors, so Deserialize must call ReadByte
		/// at exactly the two byte positions.
		/// </summary>
		[Serializable]
		public class AdsorbForce
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 延时生效时间
			public int m_nDelayTimeActive;
			// 持续时间
			public int m_nDurationTime;
			// 偏移
			public LSVector m_vecOffset;
			// 吸附力场 40 300
			public int m_nForceField;
			// 拉扯/推动周期
			public int m_nPeriod;
			// 目标类型
			public byte m_tTargetType;
			// 吸附形状
			public byte m_tAdsorbShape;
			// 吸附参数0
			public LSVector m_vecShape0Param;
			// 吸附参数1.1 int
			public int m_nShape1Param1;
			// 吸附参数1.2 int
			public int m_nShape1Param2;
			// 吸附参数1.3
			public LSVector m_vecShape1Param3;


			/// <summary>
			/// Ints and bytes go through TryParse with logging; the three vectors need exactly
			/// three whole numbers and throw from long.Parse on a non-integer piece.
			/// </summary>
			public void ParseAdsorbForce()
			{
				if (elementNode.HasAttribute("DelayTimeActive"))
				{
					string strDelayTimeActive = elementNode.GetAttribute("DelayTimeActive");
					if (!string.IsNullOrEmpty(strDelayTimeActive))
					{
						int nDelayTimeActive;
						if (int.TryParse(strDelayTimeActive, out nDelayTimeActive))
						{
							m_nDelayTimeActive = nDelayTimeActive;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>DelayTimeActive parse error,value is " + strDelayTimeActive + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("DurationTime"))
				{
					string strDurationTime = elementNode.GetAttribute("DurationTime");
					if (!string.IsNullOrEmpty(strDurationTime))
					{
						int nDurationTime;
						if (int.TryParse(strDurationTime, out nDurationTime))
						{
							m_nDurationTime = nDurationTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>DurationTime parse error,value is " + strDurationTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Offset"))
				{
					string[] oTemp = elementNode.GetAttribute("Offset").Split(',');
					if (oTemp.Length == 3)
					{
						m_vecOffset = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
					}
					else
					{
						LSLog.Log(LSLogTag.LogData, "Offset parse format error");
					}
				}
				if (elementNode.HasAttribute("ForceField"))
				{
					string strForceField = elementNode.GetAttribute("ForceField");
					if (!string.IsNullOrEmpty(strForceField))
					{
						int nForceField;
						if (int.TryParse(strForceField, out nForceField))
						{
							m_nForceField = nForceField;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>ForceField parse error,value is " + strForceField + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Period"))
				{
					string strPeriod = elementNode.GetAttribute("Period");
					if (!string.IsNullOrEmpty(strPeriod))
					{
						int nPeriod;
						if (int.TryParse(strPeriod, out nPeriod))
						{
							m_nPeriod = nPeriod;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Period parse error,value is " + strPeriod + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("TargetType"))
				{
					string strTargetType = elementNode.GetAttribute("TargetType");
					if (!string.IsNullOrEmpty(strTargetType))
					{
						byte tTargetType;
						// byte.TryParse accepts only 0 to 255: "3" parses, while "256" and "-1"
						// fail and are logged, leaving m_tTargetType unchanged.
						if (byte.TryParse(strTargetType, out tTargetType))
						{
							m_tTargetType = tTargetType;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>TargetType parse error,value is " + strTargetType + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("AdsorbShape"))
				{
					string strAdsorbShape = elementNode.GetAttribute("AdsorbShape");
					if (!string.IsNullOrEmpty(strAdsorbShape))
					{
						byte tAdsorbShape;
						if (byte.TryParse(strAdsorbShape, out tAdsorbShape))
						{
							m_tAdsorbShape = tAdsorbShape;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>AdsorbShape parse error,value is " + strAdsorbShape + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Shape0Param"))
				{
					// Shape0Param and Shape1Param3 are both read whatever AdsorbShape holds; the
					// shape value does not decide which parameters are parsed.
					string[] oTemp = elementNode.GetAttribute("Shape0Param").Split(',');
					if (oTemp.Length == 3)
					{
						m_vecShape0Param = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
					}
					else
					{
						LSLog.Log(LSLogTag.LogData, "Shape0Param parse format error");
					}
				}
				if (elementNode.HasAttribute("Shape1Param1"))
				{
					string strShape1Param1 = elementNode.GetAttribute("Shape1Param1");
					if (!string.IsNullOrEmpty(strShape1Param1))
					{
						int nShape1Param1;
						if (int.TryParse(strShape1Param1, out nShape1Param1))
						{
							m_nShape1Param1 = nShape1Param1;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Shape1Param1 parse error,value is " + strShape1Param1 + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Shape1Param2"))
				{
					string strShape1Param2 = elementNode.GetAttribute("Shape1Param2");
					if (!string.IsNullOrEmpty(strShape1Param2))
					{
						int nShape1Param2;
						if (int.TryParse(strShape1Param2, out nShape1Param2))
						{
							m_nShape1Param2 = nShape1Param2;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>Shape1Param2 parse error,value is " + strShape1Param2 + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("Shape1Param3"))
				{
					string[] oTemp = elementNode.GetAttribute("Shape1Param3").Split(',');
					if (oTemp.Length == 3)
					{
						m_vecShape1Param3 = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
					}
					else
					{
						LSLog.Log(LSLogTag.LogData, "Shape1Param3 parse format error");
					}
				}
			}

			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_nDelayTimeActive);
				bw.Write(m_nDurationTime);
				DataUtil.Write(bw, m_vecOffset);
				bw.Write(m_nForceField);
				bw.Write(m_nPeriod);
				// Writing a byte field emits one byte, not four, which is why Deserialize uses
				// ReadByte for these two positions.
				bw.Write(m_tTargetType);
				bw.Write(m_tAdsorbShape);
				DataUtil.Write(bw, m_vecShape0Param);
				bw.Write(m_nShape1Param1);
				bw.Write(m_nShape1Param2);
				DataUtil.Write(bw, m_vecShape1Param3);
			}

			/// <summary>
			/// Reads the same eleven values; the two ReadByte calls sit between the Period int and
			/// the first shape vector.
			/// </summary>
			public void Deserialize(BinaryReader br)
			{
				m_nDelayTimeActive = br.ReadInt32();
				m_nDurationTime = br.ReadInt32();
				m_vecOffset = DataUtil.ReadLSVector(br);
				m_nForceField = br.ReadInt32();
				m_nPeriod = br.ReadInt32();
				m_tTargetType = br.ReadByte();
				m_tAdsorbShape = br.ReadByte();
				m_vecShape0Param = DataUtil.ReadLSVector(br);
				m_nShape1Param1 = br.ReadInt32();
				m_nShape1Param2 = br.ReadInt32();
				m_vecShape1Param3 = DataUtil.ReadLSVector(br);
			}
		}

		/// <summary>
		/// One hit's physical and visual effects: scalar fields, a list of ID strings, nine
		/// optional child records, a list of BeHitData and one more optional child. The binary
		/// layout follows that order, with each optional child behind a presence bool and each list
		/// behind a count or -1.
		/// </summary>
		[Serializable]
		public class AttackPhysEffect
		{
			public XmlDocument xmlDoc { get; set; }

			public XmlElement elementNode { get; set; }

			// 该次伤害对应的编号
			public int m_nindex;
			// 延迟触发物理效果时间 毫秒
			public int m_ndelayEffectTime;
			// 被击者打击表现
			public string m_strHitAct;
			// 受击者在空中表现 如果没有配置 则打击表现无法起效
			public string m_strHitAirAct;
			// 受击者躺地表现
			public string m_strHitLayAct;
			// 受击者抓取状态受击表现
			public string m_strHitCatchAct;
			// 受击方减速时间 毫秒
			public int m_nSlowDownTime;
			// 受击方减速倍率 万分之 动画速率 小越长
			public int m_nSlowDownMut;
			// 攻击方减速时间 毫秒
			public int m_nSlowDownTime_Target;
			// 攻击方减速倍率
			public int m_nSlowDownMut_Target;
			// 如果目标处于空中,是否只有受击者为空中时执行减速倍率设置
			public bool m_bInAir_SlowDownMut_Target;
			// 攻击悬空的最高高度限制
			public int m_nFloatMaxHeightLimit;
			// 受击保护 是否起效 主要是为了保护一些不需要受击保护的表现
			public bool m_bHitProtect;
			// 在攻击者身上是否有辐射效果
			public bool m_bRadiateEffect;
			// 是否持续减速动作
			public bool m_bKeepSlowDown;
			// 破韧类型
			public bool m_bBrokenSteady;
			// 破坏招式类型
			public bool m_bBrokenSkillClass;
			// 破坏免疫状态
			public bool m_bBrokenGod;
			// 受击者反向
			public bool m_bReverseDir;
			// 受击类型 物攻 魔攻 物攻是指力量攻击 魔攻是指意念类攻击， 比如光波等等非蛮力类攻击，魔攻无视某些防御
			public string m_strHitType;
			// 受击类型对应生效的防御buffid 0xffff表示无效 特效ID 用分号隔开
			public List<string> m_arrlistHitEffID;
			// 横向速度减少比例 0表示没有，20表示速度减少为snmoveSpeedX值的80%
			public int m_nPushPowerX_DecreaseRatio;
			// 破韧范围等级
			public BrokenSteadyData m_oBrokenSteadyData;
			// 对指目标设置震动 期间被击者无法移动
			public ShakeTar m_oShakeTar;
			// 受击回退处理参数，当回退时，攻击者播放的速率减速
			public BackRecover m_oBackRecover;
			// 攻击相机震动表现，如果是Local,表示只有攻击者是Local才生效
			public ActCameraShake m_oHitCameraShake;
			// 攻击模糊表现效果
			public AttackBlurEffect m_oAttackBlurEffect;
			// 受击者动画渐隐
			public HurtDisappear m_oHurtDisappear;
			// 受击者Unit个体变化大小
			public HurtChangeScale m_oHurtChangeScale;
			// 受击物理数据描述发送的特效
			public BeHitEffect m_oBeHitEffect;
			// 发送给角色的变色信息
			public TwinkleData m_oTargetTwinkleData;
			// 受击者受击数据发送的行为
			public List<BeHitData> m_oBeHitActDatas;
			// 如果此次行为是切换英雄行为，并且满足此次打击的tp-behit
			// 发送切换英雄的条件信息，比如滞空SwitchHeroCondition,LastTime
			public SwitchSkillTriggerCondition m_oSwitchSkillTriggerCondition;


			/// <summary>
			/// Reads attributes first, then nine single children by exact element name, then every
			/// child whose name contains BeHitData, then SwitchSkillTriggerCondition. Two children
			/// use element names that differ from their classes: HitCameraShake holds an
			/// ActCameraShake and TargetTwinkleData holds a TwinkleData.
			/// </summary>
			public void ParseAttackPhysEffect()
			{
				// index and delayEffectTime are lower camel case, unlike most attributes here; XML
				// names are case sensitive, so Index would not be read.
				if (elementNode.HasAttribute("index"))
				{
					string strindex = elementNode.GetAttribute("index");
					if (!string.IsNullOrEmpty(strindex))
					{
						int nindex;
						if (int.TryParse(strindex, out nindex))
						{
							m_nindex = nindex;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>index parse error,value is " + strindex + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("delayEffectTime"))
				{
					string strdelayEffectTime = elementNode.GetAttribute("delayEffectTime");
					if (!string.IsNullOrEmpty(strdelayEffectTime))
					{
						int ndelayEffectTime;
						if (int.TryParse(strdelayEffectTime, out ndelayEffectTime))
						{
							m_ndelayEffectTime = ndelayEffectTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>delayEffectTime parse error,value is " + strdelayEffectTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("HitAct"))
				{
					m_strHitAct = elementNode.GetAttribute("HitAct");
				}
				if (elementNode.HasAttribute("HitAirAct"))
				{
					m_strHitAirAct = elementNode.GetAttribute("HitAirAct");
				}
				if (elementNode.HasAttribute("HitLayAct"))
				{
					m_strHitLayAct = elementNode.GetAttribute("HitLayAct");
				}
				if (elementNode.HasAttribute("HitCatchAct"))
				{
					m_strHitCatchAct = elementNode.GetAttribute("HitCatchAct");
				}
				if (elementNode.HasAttribute("SlowDownTime"))
				{
					string strSlowDownTime = elementNode.GetAttribute("SlowDownTime");
					if (!string.IsNullOrEmpty(strSlowDownTime))
					{
						int nSlowDownTime;
						if (int.TryParse(strSlowDownTime, out nSlowDownTime))
						{
							m_nSlowDownTime = nSlowDownTime;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>SlowDownTime parse error,value is " + strSlowDownTime + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("SlowDownMut"))
				{
					string strSlowDownMut = elementNode.GetAttribute("SlowDownMut");
					if (!string.IsNullOrEmpty(strSlowDownMut))
					{
						int nSlowDownMut;
						if (int.TryParse(strSlowDownMut, out nSlowDownMut))
						{
							m_nSlowDownMut = nSlowDownMut;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>SlowDownMut parse error,value is " + strSlowDownMut + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("SlowDownTime_Target"))
				{
					string strSlowDownTime_Target = elementNode.GetAttribute("SlowDownTime_Target");
					if (!string.IsNullOrEmpty(strSlowDownTime_Target))
					{
						int nSlowDownTime_Target;
						if (int.TryParse(strSlowDownTime_Target, out nSlowDownTime_Target))
						{
							m_nSlowDownTime_Target = nSlowDownTime_Target;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>SlowDownTime_Target parse error,value is " + strSlowDownTime_Target + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("SlowDownMut_Target"))
				{
					string strSlowDownMut_Target = elementNode.GetAttribute("SlowDownMut_Target");
					if (!string.IsNullOrEmpty(strSlowDownMut_Target))
					{
						int nSlowDownMut_Target;
						if (int.TryParse(strSlowDownMut_Target, out nSlowDownMut_Target))
						{
							m_nSlowDownMut_Target = nSlowDownMut_Target;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>SlowDownMut_Target parse error,value is " + strSlowDownMut_Target + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("InAir_SlowDownMut_Target"))
				{
					string strInAir_SlowDownMut_Target = elementNode.GetAttribute("InAir_SlowDownMut_Target");
					if (!string.IsNullOrEmpty(strInAir_SlowDownMut_Target))
					{
						bool bInAir_SlowDownMut_Target;
						if (bool.TryParse(strInAir_SlowDownMut_Target, out bInAir_SlowDownMut_Target))
						{
							m_bInAir_SlowDownMut_Target = bInAir_SlowDownMut_Target;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>InAir_SlowDownMut_Target parse error,value is " + strInAir_SlowDownMut_Target + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("FloatMaxHeightLimit"))
				{
					string strFloatMaxHeightLimit = elementNode.GetAttribute("FloatMaxHeightLimit");
					if (!string.IsNullOrEmpty(strFloatMaxHeightLimit))
					{
						int nFloatMaxHeightLimit;
						if (int.TryParse(strFloatMaxHeightLimit, out nFloatMaxHeightLimit))
						{
							m_nFloatMaxHeightLimit = nFloatMaxHeightLimit;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>FloatMaxHeightLimit parse error,value is " + strFloatMaxHeightLimit + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("HitProtect"))
				{
					string strHitProtect = elementNode.GetAttribute("HitProtect");
					if (!string.IsNullOrEmpty(strHitProtect))
					{
						bool bHitProtect;
						if (bool.TryParse(strHitProtect, out bHitProtect))
						{
							m_bHitProtect = bHitProtect;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>HitProtect parse error,value is " + strHitProtect + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("RadiateEffect"))
				{
					string strRadiateEffect = elementNode.GetAttribute("RadiateEffect");
					if (!string.IsNullOrEmpty(strRadiateEffect))
					{
						bool bRadiateEffect;
						if (bool.TryParse(strRadiateEffect, out bRadiateEffect))
						{
							m_bRadiateEffect = bRadiateEffect;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>RadiateEffect parse error,value is " + strRadiateEffect + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("KeepSlowDown"))
				{
					string strKeepSlowDown = elementNode.GetAttribute("KeepSlowDown");
					if (!string.IsNullOrEmpty(strKeepSlowDown))
					{
						bool bKeepSlowDown;
						if (bool.TryParse(strKeepSlowDown, out bKeepSlowDown))
						{
							m_bKeepSlowDown = bKeepSlowDown;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>KeepSlowDown parse error,value is " + strKeepSlowDown + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("BrokenSteady"))
				{
					string strBrokenSteady = elementNode.GetAttribute("BrokenSteady");
					if (!string.IsNullOrEmpty(strBrokenSteady))
					{
						bool bBrokenSteady;
						if (bool.TryParse(strBrokenSteady, out bBrokenSteady))
						{
							m_bBrokenSteady = bBrokenSteady;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>BrokenSteady parse error,value is " + strBrokenSteady + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("BrokenSkillClass"))
				{
					string strBrokenSkillClass = elementNode.GetAttribute("BrokenSkillClass");
					if (!string.IsNullOrEmpty(strBrokenSkillClass))
					{
						bool bBrokenSkillClass;
						if (bool.TryParse(strBrokenSkillClass, out bBrokenSkillClass))
						{
							m_bBrokenSkillClass = bBrokenSkillClass;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>BrokenSkillClass parse error,value is " + strBrokenSkillClass + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("BrokenGod"))
				{
					string strBrokenGod = elementNode.GetAttribute("BrokenGod");
					if (!string.IsNullOrEmpty(strBrokenGod))
					{
						bool bBrokenGod;
						if (bool.TryParse(strBrokenGod, out bBrokenGod))
						{
							m_bBrokenGod = bBrokenGod;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>BrokenGod parse error,value is " + strBrokenGod + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("ReverseDir"))
				{
					string strReverseDir = elementNode.GetAttribute("ReverseDir");
					if (!string.IsNullOrEmpty(strReverseDir))
					{
						bool bReverseDir;
						if (bool.TryParse(strReverseDir, out bReverseDir))
						{
							m_bReverseDir = bReverseDir;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>ReverseDir parse error,value is " + strReverseDir + "</color>");
						}
					}
				}
				if (elementNode.HasAttribute("HitType"))
				{
					// HitType is copied as raw text with no validation.
					m_strHitType = elementNode.GetAttribute("HitType");
				}
				if (elementNode.HasAttribute("listHitEffID"))
				{
					string strlistHitEffID = elementNode.GetAttribute("listHitEffID");
					if (!string.IsNullOrEmpty(strlistHitEffID))
					{
						// Splits on semicolons and keeps every piece as text, empty ones included:
						// "101;205" gives ["101", "205"] and "101;" gives ["101", ""]. An absent
						// or empty attribute leaves the list as it was, null on a new object.
						string[] arrayTemp = strlistHitEffID.Split(';');
						m_arrlistHitEffID = new List<string>(arrayTemp.Length);
						foreach (string strTemp in arrayTemp)
						{
							m_arrlistHitEffID.Add(strTemp);
						}
					}
				}
				if (elementNode.HasAttribute("PushPowerX_DecreaseRatio"))
				{
					string strPushPowerX_DecreaseRatio = elementNode.GetAttribute("PushPowerX_DecreaseRatio");
					if (!string.IsNullOrEmpty(strPushPowerX_DecreaseRatio))
					{
						int nPushPowerX_DecreaseRatio;
						if (int.TryParse(strPushPowerX_DecreaseRatio, out nPushPowerX_DecreaseRatio))
						{
							m_nPushPowerX_DecreaseRatio = nPushPowerX_DecreaseRatio;
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "<color=orange>PushPowerX_DecreaseRatio parse error,value is " + strPushPowerX_DecreaseRatio + "</color>");
						}
					}
				}
				// Like the other single children below, only the first direct child with this
				// exact name is parsed, and a missing element leaves the field as it was.
				XmlElement oBrokenSteadyData = elementNode.SelectSingleNode("BrokenSteadyData") as XmlElement;
				if (oBrokenSteadyData != null)
				{
					m_oBrokenSteadyData = new BrokenSteadyData();
					m_oBrokenSteadyData.xmlDoc = xmlDoc;
					m_oBrokenSteadyData.elementNode = oBrokenSteadyData;
					m_oBrokenSteadyData.ParseBrokenSteadyData();
				}
				XmlElement oShakeTar = elementNode.SelectSingleNode("ShakeTar") as XmlElement;
				if (oShakeTar != null)
				{
					m_oShakeTar = new ShakeTar();
					m_oShakeTar.xmlDoc = xmlDoc;
					m_oShakeTar.elementNode = oShakeTar;
					m_oShakeTar.ParseShakeTar();
				}
				XmlElement oBackRecover = elementNode.SelectSingleNode("BackRecover") as XmlElement;
				if (oBackRecover != null)
				{
					m_oBackRecover = new BackRecover();
					m_oBackRecover.xmlDoc = xmlDoc;
					m_oBackRecover.elementNode = oBackRecover;
					m_oBackRecover.ParseBackRecover();
				}
				// Element name HitCameraShake, class ActCameraShake, so this child's attributes
				// use ActCameraShake's names such as Shake, Duration and IntensityX.
				XmlElement oHitCameraShake = elementNode.SelectSingleNode("HitCameraShake") as XmlElement;
				if (oHitCameraShake != null)
				{
					m_oHitCameraShake = new ActCameraShake();
					m_oHitCameraShake.xmlDoc = xmlDoc;
					m_oHitCameraShake.elementNode = oHitCameraShake;
					m_oHitCameraShake.ParseActCameraShake();
				}
				XmlElement oAttackBlurEffect = elementNode.SelectSingleNode("AttackBlurEffect") as XmlElement;
				if (oAttackBlurEffect != null)
				{
					m_oAttackBlurEffect = new AttackBlurEffect();
					m_oAttackBlurEffect.xmlDoc = xmlDoc;
					m_oAttackBlurEffect.elementNode = oAttackBlurEffect;
					m_oAttackBlurEffect.ParseAttackBlurEffect();
				}
				XmlElement oHurtDisappear = elementNode.SelectSingleNode("HurtDisappear") as XmlElement;
				if (oHurtDisappear != null)
				{
					m_oHurtDisappear = new HurtDisappear();
					m_oHurtDisappear.xmlDoc = xmlDoc;
					m_oHurtDisappear.elementNode = oHurtDisappear;
					m_oHurtDisappear.ParseHurtDisappear();
				}
				XmlElement oHurtChangeScale = elementNode.SelectSingleNode("HurtChangeScale") as XmlElement;
				if (oHurtChangeScale != null)
				{
					m_oHurtChangeScale = new HurtChangeScale();
					m_oHurtChangeScale.xmlDoc = xmlDoc;
					m_oHurtChangeScale.elementNode = oHurtChangeScale;
					m_oHurtChangeScale.ParseHurtChangeScale();
				}
				XmlElement oBeHitEffect = elementNode.SelectSingleNode("BeHitEffect") as XmlElement;
				if (oBeHitEffect != null)
				{
					m_oBeHitEffect = new BeHitEffect();
					m_oBeHitEffect.xmlDoc = xmlDoc;
					m_oBeHitEffect.elementNode = oBeHitEffect;
					m_oBeHitEffect.ParseBeHitEffect();
				}
				// Element name TargetTwinkleData, class TwinkleData, so its attributes are ID,
				// DelayTime, DurationTime and StopOnStateEnd.
				XmlElement oTargetTwinkleData = elementNode.SelectSingleNode("TargetTwinkleData") as XmlElement;
				if (oTargetTwinkleData != null)
				{
					m_oTargetTwinkleData = new TwinkleData();
					m_oTargetTwinkleData.xmlDoc = xmlDoc;
					m_oTargetTwinkleData.elementNode = oTargetTwinkleData;
					m_oTargetTwinkleData.ParseTwinkleData();
				}
				// The BeHitData list is replaced on every parse, even with no matching children,
				// so after parsing it is not null.
				m_oBeHitActDatas = new List<BeHitData>();
				for (int i = 0; i < elementNode.ChildNodes.Count; i++)
				{
					XmlElement oChildElement = elementNode.ChildNodes[i] as XmlElement;
					if (oChildElement == null)
						continue;
					// Contains accepts any element whose name includes BeHitData, in document
					// order, so list position matches the count RemoveBeHitActData uses.
					if (oChildElement.Name.Contains("BeHitData"))
					{
						BeHitData oSubObj = new BeHitData();
						oSubObj.xmlDoc = xmlDoc;
						oSubObj.elementNode = oChildElement;
						oSubObj.ParseBeHitData();
						m_oBeHitActDatas.Add(oSubObj);

					}
				}
				XmlElement oSwitchSkillTriggerCondition = elementNode.SelectSingleNode("SwitchSkillTriggerCondition") as XmlElement;
				if (oSwitchSkillTriggerCondition != null)
				{
					m_oSwitchSkillTriggerCondition = new SwitchSkillTriggerCondition();
					m_oSwitchSkillTriggerCondition.xmlDoc = xmlDoc;
					m_oSwitchSkillTriggerCondition.elementNode = oSwitchSkillTriggerCondition;
					m_oSwitchSkillTriggerCondition.ParseSwitchSkillTriggerCondition();
				}
			}

			/// <summary>
			/// Layout: two ints, four strings, four ints, a bool, an int, seven bools, a string,
			/// the ID list, an int, nine flagged children, the BeHitData list and one last flagged
			/// child. Any reader of this stream depends on that exact sequence, and each child
			/// block is as long as its own Serialize makes it.
			/// </summary>
			public void Serialize(BinaryWriter bw)
			{
				bw.Write(m_nindex);
				bw.Write(m_ndelayEffectTime);
				DataUtil.Write(bw, m_strHitAct);
				DataUtil.Write(bw, m_strHitAirAct);
				DataUtil.Write(bw, m_strHitLayAct);
				DataUtil.Write(bw, m_strHitCatchAct);
				bw.Write(m_nSlowDownTime);
				bw.Write(m_nSlowDownMut);
				bw.Write(m_nSlowDownTime_Target);
				bw.Write(m_nSlowDownMut_Target);
				bw.Write(m_bInAir_SlowDownMut_Target);
				bw.Write(m_nFloatMaxHeightLimit);
				bw.Write(m_bHitProtect);
				bw.Write(m_bRadiateEffect);
				bw.Write(m_bKeepSlowDown);
				bw.Write(m_bBrokenSteady);
				bw.Write(m_bBrokenSkillClass);
				bw.Write(m_bBrokenGod);
				bw.Write(m_bReverseDir);
				DataUtil.Write(bw, m_strHitType);
				// The ID list follows the list convention: null writes -1, an empty list writes 0,
				// otherwise the count and then each string through DataUtil.
				if (m_arrlistHitEffID != null)
				{
					int nCount = m_arrlistHitEffID.Count;
					bw.Write(nCount);
					for (int i = 0; i < nCount; i++)
					{
						DataUtil.Write(bw, m_arrlistHitEffID[i]);
					}
				}
				else
				{
					bw.Write(-1);
				}
				bw.Write(m_nPushPowerX_DecreaseRatio);
				// Nine optional children follow, each as a bool and, when true, its own block;
				// their order here must match the nine flag checks in Deserialize.
				if (m_oBrokenSteadyData != null)
				{
					bw.Write(true); m_oBrokenSteadyData.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				if (m_oShakeTar != null)
				{
					bw.Write(true); m_oShakeTar.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				if (m_oBackRecover != null)
				{
					bw.Write(true); m_oBackRecover.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				if (m_oHitCameraShake != null)
				{
					bw.Write(true); m_oHitCameraShake.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				if (m_oAttackBlurEffect != null)
				{
					bw.Write(true); m_oAttackBlurEffect.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				if (m_oHurtDisappear != null)
				{
					bw.Write(true); m_oHurtDisappear.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				if (m_oHurtChangeScale != null)
				{
					bw.Write(true); m_oHurtChangeScale.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				if (m_oBeHitEffect != null)
				{
					bw.Write(true); m_oBeHitEffect.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				if (m_oTargetTwinkleData != null)
				{
					bw.Write(true); m_oTargetTwinkleData.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
				// Each BeHitData writes its full layout, its own two child flags included, so a
				// count of 2 is followed by two complete BeHitData blocks back to back.
				if (m_oBeHitActDatas != null)
				{
					int nSubObjCount = m_oBeHitActDatas.Count;
					bw.Write(nSubObjCount);
					for (int i = 0; i < nSubObjCount; i++)
					{
						m_oBeHitActDatas[i].Serialize(bw);
					}
				}
				else
				{
					bw.Write(-1);
				}
				if (m_oSwitchSkillTriggerCondition != null)
				{
					bw.Write(true); m_oSwitchSkillTriggerCondition.Serialize(bw);
				}
				else
				{
					bw.Write(false);
				}
			}

			/// <summary>
			/// Reads the same sequence; list fields and flagged children are assigned only when
			/// present in the stream, so on a reused object absent ones keep earlier values.
			/// </summary>
			public void Deserialize(BinaryReader br)
			{
				m_nindex = br.ReadInt32();
				m_ndelayEffectTime = br.ReadInt32();
				m_strHitAct = DataUtil.ReadString(br);
				m_strHitAirAct = DataUtil.ReadString(br);
				m_strHitLayAct = DataUtil.ReadString(br);
				m_strHitCatchAct = DataUtil.ReadString(br);
				m_nSlowDownTime = br.ReadInt32();
				m_nSlowDownMut = br.ReadInt32();
				m_nSlowDownTime_Target = br.ReadInt32();
				m_nSlowDownMut_Target = br.ReadInt32();
				m_bInAir_SlowDownMut_Target = br.ReadBoolean();
				m_nFloatMaxHeightLimit = br.ReadInt32();
				m_bHitProtect = br.ReadBoolean();
				m_bRadiateEffect = br.ReadBoolean();
				m_bKeepSlowDown = br.ReadBoolean();
				m_bBrokenSteady = br.ReadBoolean();
				m_bBrokenSkillClass = br.ReadBoolean();
				m_bBrokenGod = br.ReadBoolean();
				m_bReverseDir = br.ReadBoolean();
				m_strHitType = DataUtil.ReadString(br);
				int nCount = br.ReadInt32();
				if (nCount != -1)
				{
					// The list capacity comes straight from the stream count; a count of 0 gives
					// an empty list.
					m_arrlistHitEffID = new List<string>(nCount);
					for (int i = 0; i < nCount; i++)
					{
						m_arrlistHitEffID.Add(DataUtil.ReadString(br));
					}
				}
				m_nPushPowerX_DecreaseRatio = br.ReadInt32();
				if (br.ReadBoolean())
				{
					m_oBrokenSteadyData = new BrokenSteadyData();m_oBrokenSteadyData.Deserialize(br);
				}
				if (br.ReadBoolean())
				{
					m_oShakeTar = new ShakeTar();m_oShakeTar.Deserialize(br);
				}
				if (br.ReadBoolean())
				{
					m_oBackRecover = new BackRecover();m_oBackRecover.Deserialize(br);
				}
				if (br.ReadBoolean())
				{
					m_oHitCameraShake = new ActCameraShake();m_oHitCameraShake.Deserialize(br);
				}
				if (br.ReadBoolean())
				{
					m_oAttackBlurEffect = new AttackBlurEffect();m_oAttackBlurEffect.Deserialize(br);
				}
				if (br.ReadBoolean())
				{
					m_oHurtDisappear = new HurtDisappear();m_oHurtDisappear.Deserialize(br);
				}
				if (br.ReadBoolean())
				{
					m_oHurtChangeScale = new HurtChangeScale();m_oHurtChangeScale.Deserialize(br);
				}
				if (br.ReadBoolean())
				{
					m_oBeHitEffect = new BeHitEffect();m_oBeHitEffect.Deserialize(br);
				}
				if (br.ReadBoolean())
				{
					m_oTargetTwinkleData = new TwinkleData();m_oTargetTwinkleData.Deserialize(br);
				}
				// A fresh BeHitData is made for each entry and reads its own flags and children,
				// so nested records come back unbound, with xmlDoc and elementNode null.
				int nSubObjCount = br.ReadInt32();
				if (nSubObjCount != -1)
				{
					m_oBeHitActDatas = new List<BeHitData>();
					for (int i = 0; i < nSubObjCount; i++)
					{
						BeHitData oSubObj = new BeHitData();
						oSubObj.Deserialize(br);
						m_oBeHitActDatas.Add(oSubObj);
					}
				}
				if (br.ReadBoolean())
				{
					m_oSwitchSkillTriggerCondition = new SwitchSkillTriggerCondition();m_oSwitchSkillTriggerCondition.Deserialize(br);
				}
			}

			/// <summary>
			/// 添加BrokenSteadyData
			/// </summary>
			public void AddBrokenSteadyData(BrokenSteadyData obj)
			{
				// When bound, attaches obj only if no BrokenSteadyData element exists yet,
				// appending a new empty element for it; an existing element makes the call change
				// nothing. When unbound, obj simply replaces the field. The other single-child Add
				// methods below follow the same rules with their own element names.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("BrokenSteadyData") as XmlElement;
					if (oCreateElement == null)
					{
						m_oBrokenSteadyData = obj;
						if (xmlDoc != null && elementNode != null)
						{
							// Detaches obj's old element from its parent first, so moving a child
							// from another record leaves no copy there.
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("BrokenSteadyData");
							elementNode.AppendChild(oCreateElement);

							m_oBrokenSteadyData.xmlDoc = xmlDoc;
							m_oBrokenSteadyData.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oBrokenSteadyData = obj;
				}
			}

			/// <summary>
			/// 添加ShakeTar
			/// </summary>
			public void AddShakeTar(ShakeTar obj)
			{
				// Finds or creates an element named ShakeTar, the name ParseAttackPhysEffect
				// reads.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("ShakeTar") as XmlElement;
					if (oCreateElement == null)
					{
						m_oShakeTar = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("ShakeTar");
							elementNode.AppendChild(oCreateElement);

							m_oShakeTar.xmlDoc = xmlDoc;
							m_oShakeTar.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oShakeTar = obj;
				}
			}

			/// <summary>
			/// 添加BackRecover
			/// </summary>
			public void AddBackRecover(BackRecover obj)
			{
				// Uses the element name BackRecover; an existing BackRecover element blocks the
				// add even if m_oBackRecover is null.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("BackRecover") as XmlElement;
					if (oCreateElement == null)
					{
						m_oBackRecover = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("BackRecover");
							elementNode.AppendChild(oCreateElement);

							m_oBackRecover.xmlDoc = xmlDoc;
							m_oBackRecover.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oBackRecover = obj;
				}
			}

			/// <summary>
			/// 添加HitCameraShake
			/// </summary>
			public void AddHitCameraShake(ActCameraShake obj)
			{
				// Looks for and creates an element named HitCameraShake, not ActCameraShake,
				// matching what ParseAttackPhysEffect reads, so a saved document re-parses this
				// child.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("HitCameraShake") as XmlElement;
					if (oCreateElement == null)
					{
						m_oHitCameraShake = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("HitCameraShake");
							elementNode.AppendChild(oCreateElement);

							m_oHitCameraShake.xmlDoc = xmlDoc;
							m_oHitCameraShake.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oHitCameraShake = obj;
				}
			}

			/// <summary>
			/// 添加AttackBlurEffect
			/// </summary>
			public void AddAttackBlurEffect(AttackBlurEffect obj)
			{
				// Element name AttackBlurEffect; the new element is appended after all existing
				// children, possibly after BeHitData elements, which parsing accepts since single
				// children are found by name.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("AttackBlurEffect") as XmlElement;
					if (oCreateElement == null)
					{
						m_oAttackBlurEffect = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("AttackBlurEffect");
							elementNode.AppendChild(oCreateElement);

							m_oAttackBlurEffect.xmlDoc = xmlDoc;
							m_oAttackBlurEffect.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oAttackBlurEffect = obj;
				}
			}

			/// <summary>
			/// 添加HurtDisappear
			/// </summary>
			public void AddHurtDisappear(HurtDisappear obj)
			{
				// Same single-child rules with the element name HurtDisappear.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("HurtDisappear") as XmlElement;
					if (oCreateElement == null)
					{
						m_oHurtDisappear = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("HurtDisappear");
							elementNode.AppendChild(oCreateElement);

							m_oHurtDisappear.xmlDoc = xmlDoc;
							m_oHurtDisappear.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oHurtDisappear = obj;
				}
			}

			/// <summary>
			/// 添加HurtChangeScale
			/// </summary>
			public void AddHurtChangeScale(HurtChangeScale obj)
			{
				// Same single-child rules with the element name HurtChangeScale.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("HurtChangeScale") as XmlElement;
					if (oCreateElement == null)
					{
						m_oHurtChangeScale = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("HurtChangeScale");
							elementNode.AppendChild(oCreateElement);

							m_oHurtChangeScale.xmlDoc = xmlDoc;
							m_oHurtChangeScale.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oHurtChangeScale = obj;
				}
			}

			/// <summary>
			/// 添加BeHitEffect
			/// </summary>
			public void AddBeHitEffect(BeHitEffect obj)
			{
				// Same single-child rules with the element name BeHitEffect.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("BeHitEffect") as XmlElement;
					if (oCreateElement == null)
					{
						m_oBeHitEffect = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("BeHitEffect");
							elementNode.AppendChild(oCreateElement);

							m_oBeHitEffect.xmlDoc = xmlDoc;
							m_oBeHitEffect.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oBeHitEffect = obj;
				}
			}

			/// <summary>
			/// 添加TargetTwinkleData
			/// </summary>
			public void AddTargetTwinkleData(TwinkleData obj)
			{
				// Uses the element name TargetTwinkleData for a TwinkleData object, mirroring the
				// parse.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("TargetTwinkleData") as XmlElement;
					if (oCreateElement == null)
					{
						m_oTargetTwinkleData = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("TargetTwinkleData");
							elementNode.AppendChild(oCreateElement);

							m_oTargetTwinkleData.xmlDoc = xmlDoc;
							m_oTargetTwinkleData.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oTargetTwinkleData = obj;
				}
			}

			/// <summary>
			/// 添加受击者受击数据
			/// </summary>
			public void AddBeHitActData(BeHitData obj, BeHitData AfterObj = null)
			{
				// List add with the same placement as AddCameraCurveData1: obj goes in front of
				// AfterObj when AfterObj is bound and found, else at the end. New elements are
				// named BeHitData, which the Contains match in parsing and in RemoveBeHitActData
				// picks up.
				if (m_oBeHitActDatas == null)
				{
					m_oBeHitActDatas = new List<BeHitData>();
				}
				int nInsertIndex = -1;
				if (xmlDoc != null && elementNode != null)
				{
					if (obj.elementNode != null && obj.elementNode.ParentNode != null)
					{
						obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
					}
					XmlElement oCreateElement = xmlDoc.CreateElement("BeHitData");
					if (AfterObj != null && AfterObj.elementNode != null && m_oBeHitActDatas.Count > 0)
					{
						for (int i = m_oBeHitActDatas.Count - 1; i > -1;i-- )
						{
							// Reference comparison, searching from the end; example: list [H0, H1]
							// with AfterObj H1 gives index 1 and the list becomes [H0, obj, H1].
							if (m_oBeHitActDatas[i] == AfterObj)
							{
								nInsertIndex = i;
								break;
							}
						}
						// InsertBefore needs AfterObj's element to be a child of this element; the
						// new element goes directly in front of it, among whatever single children
						// sit there.
						elementNode.InsertBefore(oCreateElement,AfterObj.elementNode);
					}
					else
					{
						elementNode.AppendChild(oCreateElement);
					}
					obj.xmlDoc = xmlDoc;
					obj.elementNode = oCreateElement;
				}
				if (nInsertIndex == -1)
				{
					m_oBeHitActDatas.Add(obj);
				}
				else
				{
					m_oBeHitActDatas.Insert(nInsertIndex,obj);
				}
			}

			/// <summary>
			/// 添加SwitchSkillTriggerCondition
			/// </summary>
			public void AddSwitchSkillTriggerCondition(SwitchSkillTriggerCondition obj)
			{
				// Same single-child rules with the element name SwitchSkillTriggerCondition.
				if (xmlDoc != null && elementNode != null)
				{
					XmlElement oCreateElement = elementNode.SelectSingleNode("SwitchSkillTriggerCondition") as XmlElement;
					if (oCreateElement == null)
					{
						m_oSwitchSkillTriggerCondition = obj;
						if (xmlDoc != null && elementNode != null)
						{
							if (obj.elementNode != null && obj.elementNode.ParentNode != null)
							{
								obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
							}
							oCreateElement = xmlDoc.CreateElement("SwitchSkillTriggerCondition");
							elementNode.AppendChild(oCreateElement);

							m_oSwitchSkillTriggerCondition.xmlDoc = xmlDoc;
							m_oSwitchSkillTriggerCondition.elementNode = oCreateElement;
						}
					}
				}
				else
				{
					m_oSwitchSkillTriggerCondition = obj;
				}
			}
			/// <summary>
			/// 移除BrokenSteadyData
			/// </summary>
			public void RemoveBrokenSteadyData()
			{
				// When bound, clears the field only after finding and removing the
				// BrokenSteadyData element by name; if that element is missing, the field stays
				// set. When unbound, it clears the field directly. The Remove methods below for
				// the other single children behave the same way with their own names.
				if (elementNode != null)
				{
					XmlElement oBrokenSteadyDataElement = elementNode.SelectSingleNode("BrokenSteadyData") as XmlElement;
					if (oBrokenSteadyDataElement != null)
					{
						elementNode.RemoveChild(oBrokenSteadyDataElement);
						m_oBrokenSteadyData = null;
					}
				}
				else
				{
					m_oBrokenSteadyData = null;
				}
			}
			/// <summary>
			/// 移除ShakeTar
			/// </summary>
			public void RemoveShakeTar()
			{
				// Removes the first ShakeTar child and clears m_oShakeTar; with no such child the
				// field is left as it is.
				if (elementNode != null)
				{
					XmlElement oShakeTarElement = elementNode.SelectSingleNode("ShakeTar") as XmlElement;
					if (oShakeTarElement != null)
					{
						elementNode.RemoveChild(oShakeTarElement);
						m_oShakeTar = null;
					}
				}
				else
				{
					m_oShakeTar = null;
				}
			}
			/// <summary>
			/// 移除BackRecover
			/// </summary>
			public void RemoveBackRecover()
			{
				if (elementNode != null)
				{
					XmlElement oBackRecoverElement = elementNode.SelectSingleNode("BackRecover") as XmlElement;
					if (oBackRecoverElement != null)
					{
						elementNode.RemoveChild(oBackRecoverElement);
						m_oBackRecover = null;
					}
				}
				else
				{
					m_oBackRecover = null;
				}
			}
			/// <summary>
			/// 移除HitCameraShake
			/// </summary>
			public void RemoveHitCameraShake()
			{
				// Looks for HitCameraShake, the element name used for the ActCameraShake child.
				if (elementNode != null)
				{
					XmlElement oHitCameraShakeElement = elementNode.SelectSingleNode("HitCameraShake") as XmlElement;
					if (oHitCameraShakeElement != null)
					{
						elementNode.RemoveChild(oHitCameraShakeElement);
						m_oHitCameraShake = null;
					}
				}
				else
				{
					m_oHitCameraShake = null;
				}
			}
			/// <summary>
			/// 移除AttackBlurEffect
			/// </summary>
			public void RemoveAttackBlurEffect()
			{
				if (elementNode != null)
				{
					XmlElement oAttackBlurEffectElement = elementNode.SelectSingleNode("AttackBlurEffect") as XmlElement;
					if (oAttackBlurEffectElement != null)
					{
						elementNode.RemoveChild(oAttackBlurEffectElement);
						m_oAttackBlurEffect = null;
					}
				}
				else
				{
					m_oAttackBlurEffect = null;
				}
			}
			/// <summary>
			/// 移除HurtDisappear
			/// </summary>
			public void RemoveHurtDisappear()
			{
				if (elementNode != null)
				{
					XmlElement oHurtDisappearElement = elementNode.SelectSingleNode("HurtDisappear") as XmlElement;
					if (oHurtDisappearElement != null)
					{
						elementNode.RemoveChild(oHurtDisappearElement);
						m_oHurtDisappear = null;
					}
				}
				else
				{
					m_oHurtDisappear = null;
				}
			}
			/// <summary>
			/// 移除HurtChangeScale
			/// </summary>
			public void RemoveHurtChangeScale()
			{
				if (elementNode != null)
				{
					XmlElement oHurtChangeScaleElement = elementNode.SelectSingleNode("HurtChangeScale") as XmlElement;
					if (oHurtChangeScaleElement != null)
					{
						elementNode.RemoveChild(oHurtChangeScaleElement);
						m_oHurtChangeScale = null;
					}
				}
				else
				{
					m_oHurtChangeScale = null;
				}
			}
			/// <summary>
			/// 移除BeHitEffect
			/// </summary>
			public void RemoveBeHitEffect()
			{
				if (elementNode != null)
				{
					XmlElement oBeHitEffectElement = elementNode.SelectSingleNode("BeHitEffect") as XmlElement;
					if (oBeHitEffectElement != null)
					{
						elementNode.RemoveChild(oBeHitEffectElement);
						m_oBeHitEffect = null;
					}
				}
				else
				{
					m_oBeHitEffect = null;
				}
			}
			/// <summary>
			/// 移除TargetTwinkleData
			/// </summary>
			public void RemoveTargetTwinkleData()
			{
				// Looks for TargetTwinkleData, the element name used for the TwinkleData child.
				if (elementNode != null)
				{
					XmlElement oTargetTwinkleDataElement = elementNode.SelectSingleNode("TargetTwinkleData") as XmlElement;
					if (oTargetTwinkleDataElement != null)
					{
						elementNode.RemoveChild(oTargetTwinkleDataElement);
						m_oTargetTwinkleData = null;
					}
				}
				else
				{
					m_oTargetTwinkleData = null;
				}
			}
			/// <summary>
			/// 移除受击者受击数据
			/// </summary>
			public void RemoveBeHitActData(int index)
			{
				// Removes the index-th list entry and the index-th child element whose name
				// contains BeHitData; single children such as ShakeTar between them are not
				// counted. index is expected to run from 0 to Count - 1; a null list or an index
				// at or above Count is logged and changes nothing.
				if (m_oBeHitActDatas != null && index < m_oBeHitActDatas.Count)
				{
					m_oBeHitActDatas.RemoveAt(index);
				}
				else
				{
					LSLog.LogFormat(LSLogTag.LogData, "deleted failed index:{0} not availed", index);
					return;
				}
				int nCurIndex = 0;
				for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
				{
					XmlElement oChildElement = elementNode.ChildNodes[i] as XmlElement;
					// Example: children [ShakeTar, BeHitData, BeHitData] with index 1 skip
					// ShakeTar, pass the first BeHitData as position 0 and remove the second.
					if (oChildElement != null && oChildElement.Name.Contains("BeHitData"))
					{
						if (nCurIndex == index)
						{
							elementNode.RemoveChild(oChildElement);
							break;
						}
						nCurIndex++;
					}
				}
			}
			/// <summary>
			/// 移除SwitchSkillTriggerCondition
			/// </summary>
			public void RemoveSwitchSkillTriggerCondition()
			{
				// Same single-child removal with the element name SwitchSkillTriggerCondition.
				if (elementNode != null)
				{
					XmlElement oSwitchSkillTriggerConditionElement = elementNode.SelectSingleNode("SwitchSkillTriggerCondition") as XmlElement;
					if (oSwitchSkillTriggerConditionElement != null)
					{
						elementNode.RemoveChild(oSwitchSkillTriggerConditionElement);
						m_oSwitchSkillTriggerCondition = null;
					}
				}
				else
				{
					m_oSwitchSkillTriggerCondition = null;
				}
			}


			/// <summary>
			/// Two enum values, each given in XML as a number or as a member name. Binary form: two
			/// Int32 values, 8 bytes.
			/// </summary>
			[Serializable]
			public class BrokenSteadyData
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 破韧类型
				public lSSteadyType m_emBrokenSteadyType;
				// 破韧范围等级
				public lSSteadyLevel m_emBrokenSteadylevel;


				public void ParseBrokenSteadyData()
				{
					if (elementNode.HasAttribute("BrokenSteadyType"))
					{
						string strBrokenSteadyType = elementNode.GetAttribute("BrokenSteadyType");
						if (!string.IsNullOrEmpty(strBrokenSteadyType))
						{
							int nBrokenSteadyType;
							// A numeric value is cast directly, with no check that it names a
							// defined member.
							if (int.TryParse(strBrokenSteadyType, out nBrokenSteadyType))
							{
								m_emBrokenSteadyType = (lSSteadyType)nBrokenSteadyType;
							}
							else
							{
								// Non-numeric text is matched to a member name ignoring case; an
								// unknown name makes Enum.Parse throw ArgumentException instead of
								// being logged, which also skips BrokenSteadylevel.
								m_emBrokenSteadyType = (lSSteadyType)Enum.Parse(typeof(lSSteadyType), strBrokenSteadyType, true);
							}
						}
					}
					if (elementNode.HasAttribute("BrokenSteadylevel"))
					{
						string strBrokenSteadylevel = elementNode.GetAttribute("BrokenSteadylevel");
						if (!string.IsNullOrEmpty(strBrokenSteadylevel))
						{
							int nBrokenSteadylevel;
							if (int.TryParse(strBrokenSteadylevel, out nBrokenSteadylevel))
							{
								m_emBrokenSteadylevel = (lSSteadyLevel)nBrokenSteadylevel;
							}
							else
							{
								m_emBrokenSteadylevel = (lSSteadyLevel)Enum.Parse(typeof(lSSteadyLevel), strBrokenSteadylevel, true);
							}
						}
					}
				}

				/// <summary>
				/// Enums are written as their Int32 values, so renumbering a member changes how
				/// streams written before that change are read.
				/// </summary>
				public void Serialize(BinaryWriter bw)
				{
					bw.Write((int)m_emBrokenSteadyType);
					bw.Write((int)m_emBrokenSteadylevel);
				}

				public void Deserialize(BinaryReader br)
				{
					m_emBrokenSteadyType = (lSSteadyType)br.ReadInt32();
					m_emBrokenSteadylevel = (lSSteadyLevel)br.ReadInt32();
				}
			}


			/// <summary>
			/// Target shake settings as three ints. Binary form: 12 bytes in the order
			/// ShakeTarTime, ShakeTarDis, ShakeTarFreq.
			/// </summary>
			[Serializable]
			public class ShakeTar
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 震动持续时间
				public int m_nShakeTarTime;
				// 震动不能走出的距离 Fix64数据 左乘1,000为实际数据 0代表不限制震动瞬移范围
				public int m_nShakeTarDis;
				// 震动屏幕震动频率，值越低越密集
				public int m_nShakeTarFreq;


				/// <summary>
				/// Three whole-number attributes; absent or empty values are skipped and unparsable
				/// ones logged, keeping the old value.
				/// </summary>
				public void ParseShakeTar()
				{
					if (elementNode.HasAttribute("ShakeTarTime"))
					{
						string strShakeTarTime = elementNode.GetAttribute("ShakeTarTime");
						if (!string.IsNullOrEmpty(strShakeTarTime))
						{
							int nShakeTarTime;
							if (int.TryParse(strShakeTarTime, out nShakeTarTime))
							{
								m_nShakeTarTime = nShakeTarTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>ShakeTarTime parse error,value is " + strShakeTarTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("ShakeTarDis"))
					{
						string strShakeTarDis = elementNode.GetAttribute("ShakeTarDis");
						if (!string.IsNullOrEmpty(strShakeTarDis))
						{
							int nShakeTarDis;
							if (int.TryParse(strShakeTarDis, out nShakeTarDis))
							{
								m_nShakeTarDis = nShakeTarDis;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>ShakeTarDis parse error,value is " + strShakeTarDis + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("ShakeTarFreq"))
					{
						string strShakeTarFreq = elementNode.GetAttribute("ShakeTarFreq");
						if (!string.IsNullOrEmpty(strShakeTarFreq))
						{
							int nShakeTarFreq;
							if (int.TryParse(strShakeTarFreq, out nShakeTarFreq))
							{
								m_nShakeTarFreq = nShakeTarFreq;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>ShakeTarFreq parse error,value is " + strShakeTarFreq + "</color>");
							}
						}
					}
				}

				public void Serialize(BinaryWriter bw)
				{
					bw.Write(m_nShakeTarTime);
					bw.Write(m_nShakeTarDis);
					bw.Write(m_nShakeTarFreq);
				}

				public void Deserialize(BinaryReader br)
				{
					m_nShakeTarTime = br.ReadInt32();
					m_nShakeTarDis = br.ReadInt32();
					m_nShakeTarFreq = br.ReadInt32();
				}
			}


			/// <summary>
			/// Three ints, 12 bytes, in the order SlowDownTime, SlowDownMut, Frequency.
			/// </summary>
			[Serializable]
			public class BackRecover
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 持续时间 毫秒
				public int m_nBackRecover_SlowDownTime;
				// 减速倍率 万分之
				public int m_nBackRecover_SlowDownMut;
				// 屏幕震动 频率
				public int m_nBackRecover_Frequency;


				/// <summary>
				/// Attribute names carry the BackRecover_ prefix, so SlowDownTime alone on this
				/// element would not be read.
				/// </summary>
				public void ParseBackRecover()
				{
					if (elementNode.HasAttribute("BackRecover_SlowDownTime"))
					{
						string strBackRecover_SlowDownTime = elementNode.GetAttribute("BackRecover_SlowDownTime");
						if (!string.IsNullOrEmpty(strBackRecover_SlowDownTime))
						{
							int nBackRecover_SlowDownTime;
							if (int.TryParse(strBackRecover_SlowDownTime, out nBackRecover_SlowDownTime))
							{
								m_nBackRecover_SlowDownTime = nBackRecover_SlowDownTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>BackRecover_SlowDownTime parse error,value is " + strBackRecover_SlowDownTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("BackRecover_SlowDownMut"))
					{
						string strBackRecover_SlowDownMut = elementNode.GetAttribute("BackRecover_SlowDownMut");
						if (!string.IsNullOrEmpty(strBackRecover_SlowDownMut))
						{
							int nBackRecover_SlowDownMut;
							if (int.TryParse(strBackRecover_SlowDownMut, out nBackRecover_SlowDownMut))
							{
								m_nBackRecover_SlowDownMut = nBackRecover_SlowDownMut;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>BackRecover_SlowDownMut parse error,value is " + strBackRecover_SlowDownMut + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("BackRecover_Frequency"))
					{
						string strBackRecover_Frequency = elementNode.GetAttribute("BackRecover_Frequency");
						if (!string.IsNullOrEmpty(strBackRecover_Frequency))
						{
							int nBackRecover_Frequency;
							if (int.TryParse(strBackRecover_Frequency, out nBackRecover_Frequency))
							{
								m_nBackRecover_Frequency = nBackRecover_Frequency;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>BackRecover_Frequency parse error,value is " + strBackRecover_Frequency + "</color>");
							}
						}
					}
				}

				public void Serialize(BinaryWriter bw)
				{
					bw.Write(m_nBackRecover_SlowDownTime);
					bw.Write(m_nBackRecover_SlowDownMut);
					bw.Write(m_nBackRecover_Frequency);
				}

				public void Deserialize(BinaryReader br)
				{
					m_nBackRecover_SlowDownTime = br.ReadInt32();
					m_nBackRecover_SlowDownMut = br.ReadInt32();
					m_nBackRecover_Frequency = br.ReadInt32();
				}
			}


			/// <summary>
			/// Fade-out settings. Binary form: two ints, a vector and two strings through DataUtil.
			/// </summary>
			[Serializable]
			public class HurtDisappear
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 受击延迟消失时间
				public int m_nHurtdisappearDelayTime;
				// 受击消失持续时间
				public int m_nHurtdisappearTime;
				// 攻击受击相对位置
				public LSVector m_vecHurtdisappearRelatPos;
				// 开始显示的声音
				public string m_strBeginSound;
				// 结束显示的声音
				public string m_strEndSound;


				/// <summary>
				/// Times are whole-number TryParse values, the position needs three whole numbers,
				/// and both sound names are copied as written, empty included.
				/// </summary>
				public void ParseHurtDisappear()
				{
					if (elementNode.HasAttribute("HurtdisappearDelayTime"))
					{
						string strHurtdisappearDelayTime = elementNode.GetAttribute("HurtdisappearDelayTime");
						if (!string.IsNullOrEmpty(strHurtdisappearDelayTime))
						{
							int nHurtdisappearDelayTime;
							if (int.TryParse(strHurtdisappearDelayTime, out nHurtdisappearDelayTime))
							{
								m_nHurtdisappearDelayTime = nHurtdisappearDelayTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>HurtdisappearDelayTime parse error,value is " + strHurtdisappearDelayTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("HurtdisappearTime"))
					{
						string strHurtdisappearTime = elementNode.GetAttribute("HurtdisappearTime");
						if (!string.IsNullOrEmpty(strHurtdisappearTime))
						{
							int nHurtdisappearTime;
							if (int.TryParse(strHurtdisappearTime, out nHurtdisappearTime))
							{
								m_nHurtdisappearTime = nHurtdisappearTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>HurtdisappearTime parse error,value is " + strHurtdisappearTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("HurtdisappearRelatPos"))
					{
						// "0,200,0" gives LSVector(0, 200, 0); a two-piece value is logged, and a
						// fractional piece makes long.Parse throw, skipping BeginSound and
						// EndSound.
						string[] oTemp = elementNode.GetAttribute("HurtdisappearRelatPos").Split(',');
						if (oTemp.Length == 3)
						{
							m_vecHurtdisappearRelatPos = new LSVector(long.Parse(oTemp[0]),long.Parse(oTemp[1]),long.Parse(oTemp[2]));
						}
						else
						{
							LSLog.Log(LSLogTag.LogData, "HurtdisappearRelatPos parse format error");
						}
					}
					if (elementNode.HasAttribute("BeginSound"))
					{
						m_strBeginSound = elementNode.GetAttribute("BeginSound");
					}
					if (elementNode.HasAttribute("EndSound"))
					{
						m_strEndSound = elementNode.GetAttribute("EndSound");
					}
				}

				/// <summary>
				/// Two ints, the vector, then the two sound strings; Deserialize reads them in the
				/// same order.
				/// </summary>
				public void Serialize(BinaryWriter bw)
				{
					bw.Write(m_nHurtdisappearDelayTime);
					bw.Write(m_nHurtdisappearTime);
					DataUtil.Write(bw, m_vecHurtdisappearRelatPos);
					DataUtil.Write(bw, m_strBeginSound);
					DataUtil.Write(bw, m_strEndSound);
				}

				public void Deserialize(BinaryReader br)
				{
					m_nHurtdisappearDelayTime = br.ReadInt32();
					m_nHurtdisappearTime = br.ReadInt32();
					m_vecHurtdisappearRelatPos = DataUtil.ReadLSVector(br);
					m_strBeginSound = DataUtil.ReadString(br);
					m_strEndSound = DataUtil.ReadString(br);
				}
			}


			/// <summary>
			/// Same four fields as ScaleChange, but the binary order is ScaleTime, KeepTime,
			/// RestoreTime, ChangeScale, so the two 16-byte blocks cannot be swapped.
			/// </summary>
			[Serializable]
			public class HurtChangeScale
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 变化时间
				public int m_nScaleTime;
				// 保持变大片刻的时间
				public int m_nKeepTime;
				// 复原时间
				public int m_nRestoreTime;
				// 变大或变小 10000代表无变化  6000 变小一点   14000 变大点
				public int m_nChangeScale;
				/// <summary>
				/// Reads ScaleTime, KeepTime, RestoreTime and ChangeScale independently; for
				/// example ChangeScale="14000" stores 14000, while ChangeScale="1.4" is logged and
				/// leaves the field unchanged.
				/// </summary>
				public void ParseHurtChangeScale()
				{
					if (elementNode.HasAttribute("ScaleTime"))
					{
						string strScaleTime = elementNode.GetAttribute("ScaleTime");
						if (!string.IsNullOrEmpty(strScaleTime))
						{
							int nScaleTime;
							if (int.TryParse(strScaleTime, out nScaleTime))
							{
								m_nScaleTime = nScaleTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>ScaleTime parse error,value is " + strScaleTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("KeepTime"))
					{
						string strKeepTime = elementNode.GetAttribute("KeepTime");
						if (!string.IsNullOrEmpty(strKeepTime))
						{
							int nKeepTime;
							if (int.TryParse(strKeepTime, out nKeepTime))
							{
								m_nKeepTime = nKeepTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>KeepTime parse error,value is " + strKeepTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("RestoreTime"))
					{
						string strRestoreTime = elementNode.GetAttribute("RestoreTime");
						if (!string.IsNullOrEmpty(strRestoreTime))
						{
							int nRestoreTime;
							if (int.TryParse(strRestoreTime, out nRestoreTime))
							{
								m_nRestoreTime = nRestoreTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>RestoreTime parse error,value is " + strRestoreTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("ChangeScale"))
					{
						string strChangeScale = elementNode.GetAttribute("ChangeScale");
						if (!string.IsNullOrEmpty(strChangeScale))
						{
							int nChangeScale;
							if (int.TryParse(strChangeScale, out nChangeScale))
							{
								m_nChangeScale = nChangeScale;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>ChangeScale parse error,value is " + strChangeScale + "</color>");
							}
						}
					}
				}

				/// <summary>
				/// ScaleTime first, then KeepTime; Deserialize below keeps that same order.
				/// </summary>
				public void Serialize(BinaryWriter bw)
				{
					bw.Write(m_nScaleTime);
					bw.Write(m_nKeepTime);
					bw.Write(m_nRestoreTime);
					bw.Write(m_nChangeScale);
				}

				public void Deserialize(BinaryReader br)
				{
					m_nScaleTime = br.ReadInt32();
					m_nKeepTime = br.ReadInt32();
					m_nRestoreTime = br.ReadInt32();
					m_nChangeScale = br.ReadInt32();
				}
			}


			/// <summary>
			/// Hit effect reference. Binary form: the ID string through DataUtil, then two
			/// four-byte ints.
			/// </summary>
			[Serializable]
			public class BeHitEffect
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 被击者打击表现 特效Id
				public string m_strEffectId;
				// 特效持续时间
				public int m_nEffectTime;
				// 特效染色类型
				public int m_nColorEffectType;


				/// <summary>
				/// EffectId is copied as written; EffectTime and ColorEffectType must be whole
				/// numbers, and any accepted value is stored without a range check.
				/// </summary>
				public void ParseBeHitEffect()
				{
					if (elementNode.HasAttribute("EffectId"))
					{
						m_strEffectId = elementNode.GetAttribute("EffectId");
					}
					if (elementNode.HasAttribute("EffectTime"))
					{
						string strEffectTime = elementNode.GetAttribute("EffectTime");
						if (!string.IsNullOrEmpty(strEffectTime))
						{
							int nEffectTime;
							if (int.TryParse(strEffectTime, out nEffectTime))
							{
								m_nEffectTime = nEffectTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>EffectTime parse error,value is " + strEffectTime + "</color>");
							}
						}
					}
					if (elementNode.HasAttribute("ColorEffectType"))
					{
						string strColorEffectType = elementNode.GetAttribute("ColorEffectType");
						if (!string.IsNullOrEmpty(strColorEffectType))
						{
							int nColorEffectType;
							if (int.TryParse(strColorEffectType, out nColorEffectType))
							{
								m_nColorEffectType = nColorEffectType;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>ColorEffectType parse error,value is " + strColorEffectType + "</color>");
							}
						}
					}
				}

				public void Serialize(BinaryWriter bw)
				{
					DataUtil.Write(bw, m_strEffectId);
					bw.Write(m_nEffectTime);
					bw.Write(m_nColorEffectType);
				}

				public void Deserialize(BinaryReader br)
				{
					m_strEffectId = DataUtil.ReadString(br);
					m_nEffectTime = br.ReadInt32();
					m_nColorEffectType = br.ReadInt32();
				}
			}


			/// <summary>
			/// Enum condition plus a duration. Binary form: two Int32 values, 8 bytes.
			/// </summary>
			[Serializable]
			public class SwitchSkillTriggerCondition
			{
				public XmlDocument xmlDoc { get; set; }

				public XmlElement elementNode { get; set; }

				// 条件类型
				public SwitchHeroCondition m_emConditionType;
				// 持续时间 毫秒
				public int m_nLastTime;


				public void ParseSwitchSkillTriggerCondition()
				{
					if (elementNode.HasAttribute("ConditionType"))
					{
						string strConditionType = elementNode.GetAttribute("ConditionType");
						if (!string.IsNullOrEmpty(strConditionType))
						{
							int nConditionType;
							// A number is cast to SwitchHeroCondition without checking that it is
							// defined; other text goes to Enum.Parse, which throws for an unknown
							// name and so skips LastTime.
							if (int.TryParse(strConditionType, out nConditionType))
							{
								m_emConditionType = (SwitchHeroCondition)nConditionType;
							}
							else
							{
								m_emConditionType = (SwitchHeroCondition)Enum.Parse(typeof(SwitchHeroCondition), strConditionType, true);
							}
						}
					}
					if (elementNode.HasAttribute("LastTime"))
					{
						string strLastTime = elementNode.GetAttribute("LastTime");
						if (!string.IsNullOrEmpty(strLastTime))
						{
							int nLastTime;
							if (int.TryParse(strLastTime, out nLastTime))
							{
								m_nLastTime = nLastTime;
							}
							else
							{
								LSLog.Log(LSLogTag.LogData, "<color=orange>LastTime parse error,value is " + strLastTime + "</color>");
							}
						}
					}
				}

				/// <summary>
				/// Writes the enum as its Int32 value, then LastTime.
				/// </summary>
				public void Serialize(BinaryWriter bw)
				{
					bw.Write((int)m_emConditionType);
					bw.Write(m_nLastTime);
				}

				public void Deserialize(BinaryReader br)
				{
					m_emConditionType = (SwitchHeroCondition)br.ReadInt32();
					m_nLastTime = br.ReadInt32();
				}
			}
		}
	}
}
