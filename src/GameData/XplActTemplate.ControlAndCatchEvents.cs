using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
#if HotFix
#endif
namespace GameData
{
    public partial class XplActTemplate
    {
        public partial class StructActTemplate
        {
            #region FrameData
            public partial class FrameData
            {
                public partial class Event
                {
                    #region DirControlInput
                    public partial class DirControlInput
                    {
                        #region DirControlInputAngle
                        [Serializable]
                        public class DirControlInputAngle
                        {
                            public XmlDocument xmlDoc { get; set; }
                            public XmlElement elementNode { get; set; }

                            public int m_nInput;
                            public int m_nOutPut;

                            public void ParseDirControlInputAngle()
                            {
                                if (elementNode.HasAttribute("Input"))
                                {

                                    var StrValue = elementNode.GetAttribute("Input");
                                    if (!string.IsNullOrEmpty(StrValue))
                                    {
                                        int TempValue;
                                        if (int.TryParse(StrValue, out TempValue))
                                        {
                                            m_nInput = TempValue;
                                        }
                                        else
                                        {
                                            LSLog.Log(LSLogTag.LockStep, "<color=orange>Input parse error,value is " + StrValue + "</color>");
                                        }
                                    }

                                }

                                if (elementNode.HasAttribute("OutPut"))
                                {

                                    var StrValue = elementNode.GetAttribute("OutPut");
                                    if (!string.IsNullOrEmpty(StrValue))
                                    {
                                        int TempValue;
                                        if (int.TryParse(StrValue, out TempValue))
                                        {
                                            m_nOutPut = TempValue;
                                        }
                                        else
                                        {
                                            LSLog.Log(LSLogTag.LockStep, "<color=orange>OutPut parse error,value is " + StrValue + "</color>");
                                        }
                                    }

                                }

                            }
                            #region 序列化反序列化代码
                            public void Serialize(BinaryWriter bw)
                            {
                                bw.Write(m_nInput);
                                bw.Write(m_nOutPut);

                            }
                            public void Deserialize(BinaryReader br)
                            {
                                m_nInput = br.ReadInt32();
                                m_nOutPut = br.ReadInt32();

                            }


                            #endregion
                        };
                        #endregion DirControlInputAngle

                        public void ParseDirControlInput()
                        {
                            if (elementNode.HasAttribute("Duration"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("Duration");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nDuration = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>Duration parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("StartVel"))
                            {
                                string[] vec = elementNode.GetAttribute("StartVel").Split(',');
                                if (vec.Length == 3)
                                {
                                    m_vecStartVel = new LSVector(long.Parse(vec[0]), long.Parse(vec[1]), long.Parse(vec[2]));
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.LockStep, "StartVel parse format error");
                                }
                            }

                            if (elementNode.HasAttribute("IsChangeFace"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("IsChangeFace");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    bool TempValue;
                                    if (bool.TryParse(StrValue, out TempValue))
                                    {
                                        m_bIsChangeFace = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>IsChangeFace parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("IsLockDir"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("IsLockDir");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    bool TempValue;
                                    if (bool.TryParse(StrValue, out TempValue))
                                    {
                                        m_bIsLockDir = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>IsLockDir parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("DirControlBreak"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("DirControlBreak");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    bool TempValue;
                                    if (bool.TryParse(StrValue, out TempValue))
                                    {
                                        m_bDirControlBreak = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>DirControlBreak parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("ChangeVel"))
                            {
                                string[] vec = elementNode.GetAttribute("ChangeVel").Split(',');
                                if (vec.Length == 3)
                                {
                                    m_vecChangeVel = new LSVector(long.Parse(vec[0]), long.Parse(vec[1]), long.Parse(vec[2]));
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.LockStep, "ChangeVel parse format error");
                                }
                            }

                            //解析m_oDirControlInputAngleList
                            //先清空
                            m_oDirControlInputAngles = new List<DirControlInputAngle>();
                            XmlElement element = null;
                            DirControlInputAngle DirControlInputAngleTemp = null;
                            for (int _DirControlInputAngle_index = 0; _DirControlInputAngle_index < elementNode.ChildNodes.Count; ++_DirControlInputAngle_index)
                            {
                                element = elementNode.ChildNodes[_DirControlInputAngle_index] as XmlElement;
                                if (element == null)
                                {
                                    continue;
                                }
                                if (!element.Name.Contains("DirControlInputAngle"))
                                {
                                    continue;
                                }
                                DirControlInputAngleTemp = new DirControlInputAngle();
                                DirControlInputAngleTemp.xmlDoc = xmlDoc;
                                DirControlInputAngleTemp.elementNode = element;

                                DirControlInputAngleTemp.ParseDirControlInputAngle();

                                m_oDirControlInputAngles.Add(DirControlInputAngleTemp);
                            }
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nDuration);
                            DataUtil.Write(bw, m_vecStartVel);
                            bw.Write(m_bIsChangeFace);
                            bw.Write(m_bIsLockDir);
                            bw.Write(m_bDirControlBreak);
                            DataUtil.Write(bw, m_vecChangeVel);

                            if (m_oDirControlInputAngles != null)
                            {
                                int nCount = m_oDirControlInputAngles.Count;
                                bw.Write(nCount);
                                for (int i = 0; i < nCount; ++i)
                                {
                                    m_oDirControlInputAngles[i].Serialize(bw);
                                }
                            }
                            else
                            {
                                bw.Write(-1);
                            }


                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nDuration = br.ReadInt32();
                            m_vecStartVel = DataUtil.ReadLSVector(br);
                            m_bIsChangeFace = br.ReadBoolean();
                            m_bIsLockDir = br.ReadBoolean();
                            m_bDirControlBreak = br.ReadBoolean();
                            m_vecChangeVel = DataUtil.ReadLSVector(br);

                            int nCount = br.ReadInt32();
                            if (nCount != -1)
                            {
                                m_oDirControlInputAngles = new List<DirControlInputAngle>();
                                DirControlInputAngle DirControlInputAngleTemp;
                                for (int i = 0; i < nCount; ++i)
                                {
                                    DirControlInputAngleTemp = new DirControlInputAngle();
                                    DirControlInputAngleTemp.Deserialize(br);
                                    m_oDirControlInputAngles.Add(DirControlInputAngleTemp);
                                }
                            }


                        }


                        #endregion
                        /////******数据链表相关方法******/     
                        ///// <summary>添加一个m_oDirControlInputAngles数据</summary>
                        public void AddDirControlInputAngle(DirControlInputAngle obj, DirControlInputAngle AfterObj = null)
                        {
                            if (m_oDirControlInputAngles == null)
                            {
                                m_oDirControlInputAngles = new List<DirControlInputAngle>();
                            }


                            int insertIndex = -1;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    //delete
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                //add
                                XmlElement DirControlInputAngleElement = xmlDoc.CreateElement("DirControlInputAngle");
                                if (AfterObj != null && AfterObj.elementNode != null && m_oDirControlInputAngles.Count > 0)
                                {
                                    for (int i = m_oDirControlInputAngles.Count - 1; i > -1; --i)
                                    {
                                        if (m_oDirControlInputAngles[i] == AfterObj)
                                        {
                                            insertIndex = i;
                                            break;
                                        }
                                    }
                                    elementNode.InsertBefore(DirControlInputAngleElement, AfterObj.elementNode);
                                }
                                else
                                {
                                    elementNode.AppendChild(DirControlInputAngleElement);
                                }

                                obj.xmlDoc = xmlDoc;
                                obj.elementNode = DirControlInputAngleElement;

                            }

                            if (insertIndex == -1)
                            {
                                m_oDirControlInputAngles.Add(obj);        //default insert
                            }
                            else
                            {
                                m_oDirControlInputAngles.Insert(insertIndex, obj);
                            }

                        }

                        /////******数据链表相关方法******/
                        ///// <summary>删除一个m_oDirControlInputAngles数据</summary>               
                        public void RemoveDirControlInputAngle(int index)
                        {
                            if (m_oDirControlInputAngles != null && index < m_oDirControlInputAngles.Count)
                            {
                                m_oDirControlInputAngles.RemoveAt(index);
                            }
                            else
                            {
                                LSLog.LogFormat(LSLogTag.LockStep, "deleted failed index:{0} not availed", index);
                                return;
                            }

                            XmlElement element = null;
                            int _index = 0;
                            for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; ++i)
                            {
                                element = elementNode.ChildNodes[i] as XmlElement;
                                if (element != null && element.Name.Contains("DirControlInputAngle"))
                                {
                                    if (_index == index)
                                    {
                                        elementNode.RemoveChild(element);
                                        return;
                                    }

                                    ++_index;
                                }
                            }

                        }


                    };
                    #endregion DirControlInput


                    #region ChangeFaceDir
                    [Serializable]
                    public class ChangeFaceDir
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }


                        public void ParseChangeFaceDir()
                        {
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {


                        }
                        public void Deserialize(BinaryReader br)
                        {

                        }


                        #endregion
                    };
                    #endregion ChangeFaceDir


                    #region ActingSummon
                    [Serializable]
                    public class ActingSummon
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }


                        public void ParseActingSummon()
                        {
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {


                        }
                        public void Deserialize(BinaryReader br)
                        {

                        }


                        #endregion
                    };
                    #endregion ActingSummon




                    #region WaitNextAct
                    [Serializable]
                    public class WaitNextAct
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        public int m_nWaitActingIndex;
                        public bool m_bWaitCurActionEnd;
                        public List<int> m_arrNextPressKeyID;
                        public int m_nWaitNextPressKeyCD;
                        public int m_nMaxRepeatTimes;

                        public void ParseWaitNextAct()
                        {
                            if (elementNode.HasAttribute("WaitActingIndex"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("WaitActingIndex");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nWaitActingIndex = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>WaitActingIndex parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("WaitCurActionEnd"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("WaitCurActionEnd");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    bool TempValue;
                                    if (bool.TryParse(StrValue, out TempValue))
                                    {
                                        m_bWaitCurActionEnd = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>WaitCurActionEnd parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("NextPressKeyID"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("NextPressKeyID");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    string[] vec = StrValue.Split(';');
                                    m_arrNextPressKeyID = new List<int>(vec.Length);                               
                                    foreach (var str in vec)
                                    {
                                        m_arrNextPressKeyID.Add(int.Parse(str));
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("WaitNextPressKeyCD"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("WaitNextPressKeyCD");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nWaitNextPressKeyCD = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>WaitNextPressKeyCD parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("MaxRepeatTimes"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("MaxRepeatTimes");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nMaxRepeatTimes = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>MaxRepeatTimes parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nWaitActingIndex);
                            bw.Write(m_bWaitCurActionEnd);

                            if (m_arrNextPressKeyID != null)
                            {
                                int nCount = m_arrNextPressKeyID.Count;
                                bw.Write(nCount);
                                for (int i = 0; i < nCount; ++i)
                                {
                                    bw.Write(m_arrNextPressKeyID[i]);
                                }
                            }
                            else
                            {
                                bw.Write(-1);
                            }


                            bw.Write(m_nWaitNextPressKeyCD);
                            bw.Write(m_nMaxRepeatTimes);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nWaitActingIndex = br.ReadInt32();
                            m_bWaitCurActionEnd = br.ReadBoolean();
                            int nCount = br.ReadInt32();
                            if (nCount != -1)
                            {
                                m_arrNextPressKeyID = new List<int>(nCount);

                                for (int i = 0; i < nCount; ++i)
                                {
                                    m_arrNextPressKeyID.Add(br.ReadInt32());
                                }
                            }

                            m_nWaitNextPressKeyCD = br.ReadInt32();
                            m_nMaxRepeatTimes = br.ReadInt32();

                        }


                        #endregion
                    };
                    #endregion WaitNextAct

                    #region WaitNextActEnd
                    [Serializable]
                    public class WaitNextActEnd
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }


                        public void ParseWaitNextActEnd()
                        {
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {


                        }
                        public void Deserialize(BinaryReader br)
                        {

                        }


                        #endregion
                    };
                    #endregion WaitNextActEnd

                    #region WaitNextActCutActing
                    [Serializable]
                    public class WaitNextActCutActing
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }


                        public void ParseWaitNextActCutActing()
                        {
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {


                        }
                        public void Deserialize(BinaryReader br)
                        {

                        }


                        #endregion
                    };
                    #endregion WaitNextActCutActing



                    #region CatchBegin
                    [Serializable]
                    public class CatchBegin
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        public int m_nMaxCatchCount;
                        public string m_strCatchTargetNode;
                        public int m_nSwitchCatchIndex;

                        public void ParseCatchBegin()
                        {
                            if (elementNode.HasAttribute("MaxCatchCount"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("MaxCatchCount");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nMaxCatchCount = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>MaxCatchCount parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("CatchTargetNode"))
                            {
                                m_strCatchTargetNode = elementNode.GetAttribute("CatchTargetNode");
                            }

                            if (elementNode.HasAttribute("SwitchCatchIndex"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("SwitchCatchIndex");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nSwitchCatchIndex = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>SwitchCatchIndex parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nMaxCatchCount);
                            DataUtil.Write(bw, m_strCatchTargetNode);
                            bw.Write(m_nSwitchCatchIndex);

                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nMaxCatchCount = br.ReadInt32();
                            m_strCatchTargetNode = DataUtil.ReadString(br);
                            m_nSwitchCatchIndex = br.ReadInt32();

                        }


                        #endregion
                    };
                    #endregion CatchBegin



                    #region CatchTargetTriggerActing
                    [Serializable]
                    public class CatchTargetTriggerActing
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        public string m_strActingId;

                        public void ParseCatchTargetTriggerActing()
                        {
                            if (elementNode.HasAttribute("ActingId"))
                            {
                                m_strActingId = elementNode.GetAttribute("ActingId");
                            }

                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {
                            DataUtil.Write(bw, m_strActingId);

                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_strActingId = DataUtil.ReadString(br);

                        }


                        #endregion
                    };
                    #endregion CatchTargetTriggerActing

                    #region CatchRelease
                    [Serializable]
                    public class CatchRelease
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }


                        public void ParseCatchRelease()
                        {
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {


                        }
                        public void Deserialize(BinaryReader br)
                        {

                        }


                        #endregion
                    };
                    #endregion CatchRelease

                    #region CanCatchOver
                    [Serializable]
                    public class CanCatchOver
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }


                        public void ParseCanCatchOver()
                        {
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {


                        }
                        public void Deserialize(BinaryReader br)
                        {

                        }


                        #endregion
                    };
                    #endregion CanCatchOver



                    #region ActingDamageTargetOnly
                    [Serializable]
                    public class ActingDamageTargetOnly
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        public bool m_bIsStart;

                        public void ParseActingDamageTargetOnly()
                        {
                            if (elementNode.HasAttribute("IsStart"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("IsStart");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    bool TempValue;
                                    if (bool.TryParse(StrValue, out TempValue))
                                    {
                                        m_bIsStart = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>IsStart parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_bIsStart);

                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_bIsStart = br.ReadBoolean();

                        }


                        #endregion
                    };
                    #endregion ActingDamageTargetOnly



                    #region AckFree
                    [Serializable]
                    public class AckFree
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        public LSAttackFreeType m_emAckFreeEnum;

                        public void ParseAckFree()
                        {
                            if (elementNode.HasAttribute("AckFreeEnum"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("AckFreeEnum");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_emAckFreeEnum = (LSAttackFreeType)TempValue;
                                    }
                                    else
                                    {
                                        m_emAckFreeEnum = (LSAttackFreeType)Enum.Parse(typeof(LSAttackFreeType), StrValue, true);
                                    }
                                }

                            }

                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {

                            bw.Write((int)m_emAckFreeEnum);
                        }
                        public void Deserialize(BinaryReader br)
                        {

                            m_emAckFreeEnum = (LSAttackFreeType)br.ReadInt32();
                        }


                        #endregion
                    };
                    #endregion AckFree

                    #region RunFree
                    [Serializable]
                    public class RunFree
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }


                        public void ParseRunFree()
                        {
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {


                        }
                        public void Deserialize(BinaryReader br)
                        {

                        }


                        #endregion
                    };
                    #endregion RunFree

                    #region ActingShock
                    [Serializable]
                    public class ActingShock
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }


                        public void ParseActingShock()
                        {
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {


                        }
                        public void Deserialize(BinaryReader br)
                        {

                        }


                        #endregion
                    };
                    #endregion ActingShock



                    #region UniteSkillData
                    [Serializable]
                    public class UniteSkillData
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        public bool m_bUniteSkillCatch;

                        public void ParseUniteSkillData()
                        {
                            if (elementNode.HasAttribute("UniteSkillCatch"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("UniteSkillCatch");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    bool TempValue;
                                    if (bool.TryParse(StrValue, out TempValue))
                                    {
                                        m_bUniteSkillCatch = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>UniteSkillCatch parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_bUniteSkillCatch);

                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_bUniteSkillCatch = br.ReadBoolean();

                        }


                        #endregion
                    };
                    #endregion UniteSkillData



                    #region ActingKillSelf
                    [Serializable]
                    public class ActingKillSelf
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }


                        public void ParseActingKillSelf()
                        {
                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {


                        }
                        public void Deserialize(BinaryReader br)
                        {

                        }


                        #endregion
                    };
                    #endregion ActingKillSelf



                    #region UseCutGroundShader
                    [Serializable]
                    public class UseCutGroundShader
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        public bool m_bIsUse;

                        public void ParseUseCutGroundShader()
                        {
                            if (elementNode.HasAttribute("IsUse"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("IsUse");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    bool TempValue;
                                    if (bool.TryParse(StrValue, out TempValue))
                                    {
                                        m_bIsUse = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>IsUse parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_bIsUse);

                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_bIsUse = br.ReadBoolean();

                        }


                        #endregion
                    };
                    #endregion UseCutGroundShader

                    #region SprintToTarget
                    [Serializable]
                    public class SprintToTarget
                    {
                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        public int m_nFindTargetType;
                        public eLockType m_emLockType;
                        public int m_nSearchArea;
                        public int m_nDuration;
                        public bool m_bIsReachStop;
                        public int m_nVel;
                        public LSVector m_vecOffset;

                        public void ParseSprintToTarget()
                        {
                            if (elementNode.HasAttribute("FindTargetType"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("FindTargetType");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nFindTargetType = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>FindTargetType parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("LockType"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("LockType");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_emLockType = (eLockType)(byte)TempValue;
                                    }
                                    else
                                    {
                                        m_emLockType = (eLockType)Enum.Parse(typeof(eLockType), StrValue, true);
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("SearchArea"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("SearchArea");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nSearchArea = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>SearchArea parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("Duration"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("Duration");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nDuration = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>Duration parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("IsReachStop"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("IsReachStop");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    bool TempValue;
                                    if (bool.TryParse(StrValue, out TempValue))
                                    {
                                        m_bIsReachStop = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>IsReachStop parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("Vel"))
                            {
                           
                                var StrValue = elementNode.GetAttribute("Vel");
                                if (!string.IsNullOrEmpty(StrValue))
                                {
                                    int TempValue;
                                    if (int.TryParse(StrValue, out TempValue))
                                    {
                                        m_nVel = TempValue;
                                    }
                                    else
                                    {
                                        LSLog.Log(LSLogTag.LockStep, "<color=orange>Vel parse error,value is " + StrValue + "</color>");
                                    }
                                }

                            }

                            if (elementNode.HasAttribute("Offset"))
                            {
                                string[] vec = elementNode.GetAttribute("Offset").Split(',');
                                if (vec.Length == 3)
                                {
                                    m_vecOffset = new LSVector(long.Parse(vec[0]), long.Parse(vec[1]), long.Parse(vec[2]));
                                }
                                else
                                {
                                    LSLog.Log(LSLogTag.LockStep, "Offset parse format error");
                                }
                            }

                        }
                        #region 序列化反序列化代码
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nFindTargetType);
                            bw.Write((int)(byte)m_emLockType);
                            bw.Write(m_nSearchArea);
                            bw.Write(m_nDuration);
                            bw.Write(m_bIsReachStop);
                            bw.Write(m_nVel);
                            DataUtil.Write(bw, m_vecOffset);

                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nFindTargetType = br.ReadInt32();
                            m_emLockType = (eLockType)(byte)br.ReadInt32();
                            m_nSearchArea = br.ReadInt32();
                            m_nDuration = br.ReadInt32();
                            m_bIsReachStop = br.ReadBoolean();
                            m_nVel = br.ReadInt32();
                            m_vecOffset = DataUtil.ReadLSVector(br);

                        }


                        #endregion
                    };
                    #endregion SprintToTarget

                    #region KeepSprintToTarget
                    [Serializable]
                    public partial class KeepSprintToTarget
                    {
                        public XmlDocument xmlDoc { get; set; }

                    };
                    #endregion KeepSprintToTarget

                }

            }
            #endregion FrameData

        }
    }

}
