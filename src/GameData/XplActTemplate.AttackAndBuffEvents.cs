/*
 * Reads skill-action frame events from XML element attributes and writes them to, or reads them
 * from, a compact binary stream. Callers set an event's elementNode (and xmlDoc) before calling
 * its Parse method, which copies attributes into public fields. Serialize and Deserialize then
 * write and read those same fields in a fixed order, so a reader must consume exactly what the
 * matching writer produced. A missing or empty attribute leaves its field at its current value,
 * and most unparsable values are logged under the config-load tag instead of throwing.
 * ChangeSkillBySortData also owns a list of ChangeSkillInfo children and keeps that list lined up
 * with its child XML elements when entries are added or removed.
 */
namespace GameData
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.IO;

    public partial class XplActTemplate
    {
        public partial class StructActTemplate
        {
            public partial class FrameData
            {
                public partial class Event
                {
                    public partial class AttackBeginData
                    {
                        /// <summary>
                        /// Copies the attack-begin attributes from elementNode into fields, so
                        /// elementNode must be set first; a null node throws on the first
                        /// HasAttribute call. Every attribute is optional. When one is missing or
                        /// empty its field keeps whatever value it already had, so parsing into a
                        /// reused instance resets nothing. Integer and boolean attributes go
                        /// through TryParse and a bad value is logged instead of thrown. For
                        /// example, HurtInterVal="abc" logs the text and leaves m_nHurtInterVal
                        /// unchanged.
                        /// </summary>
                        public void ParseAttackBeginData()
                        {
                            if (elementNode.HasAttribute("Damage")) {
                                // Damage is kept as raw text without any check. An empty attribute
                                // still overwrites the field with an empty string, unlike the
                                // numeric attributes below, which skip empty values.
                                this.m_strDamage = elementNode.GetAttribute("Damage");
                            }
                            if (elementNode.HasAttribute("PhysicalIndex")) {
                                var strPhysicalIndex = elementNode.GetAttribute("PhysicalIndex");
                                if (!string.IsNullOrEmpty(strPhysicalIndex)) {
                                    // The value is a semicolon-separated list, so "2;5;7" becomes
                                    // [2, 5, 7]. int.Parse throws FormatException on any piece
                                    // that is not an integer, including the empty piece left by
                                    // "2;;5" or a trailing semicolon. The exception leaves this
                                    // method, so the attributes after this one are not read.
                                    var arrIndex = strPhysicalIndex.Split(';');
                                    // A new list replaces any earlier one. Its capacity is set to
                                    // the piece count so the adds below do not reallocate.
                                    this.m_arrPhysicalIndex = new List<int>(arrIndex.Length);
                                    foreach (var item in arrIndex) {
                                        this.m_arrPhysicalIndex.Add(int.Parse(item));
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("HurtInterVal")) {
                                var strHurtInterVal = elementNode.GetAttribute("HurtInterVal");
                                if (!string.IsNullOrEmpty(strHurtInterVal)) {
                                    int outValue;
                                    // A value outside the 32-bit range, such as "99999999999",
                                    // fails TryParse the same way as non-numeric text: it is
                                    // logged and the field is left as it was.
                                    if (int.TryParse(strHurtInterVal, out outValue)) {
                                        this.m_nHurtInterVal = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>HurtInterVal parse error,value is " + strHurtInterVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("AutoCleareHurt")) {
                                var strAutoCleareHurt = elementNode.GetAttribute("AutoCleareHurt");
                                if (!string.IsNullOrEmpty(strAutoCleareHurt)) {
                                    bool outValue;
                                    // bool.TryParse accepts "true" or "false" in any letter case
                                    // and ignores surrounding whitespace. Text such as "1" or
                                    // "yes" fails and is logged.
                                    if (bool.TryParse(strAutoCleareHurt, out outValue)) {
                                        this.m_bAutoCleareHurt = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>AutoCleareHurt parse error,value is " + strAutoCleareHurt + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("GroundAttack")) {
                                var strGroundAttack = elementNode.GetAttribute("GroundAttack");
                                if (!string.IsNullOrEmpty(strGroundAttack)) {
                                    bool outValue;
                                    if (bool.TryParse(strGroundAttack, out outValue)) {
                                        this.m_bGroundAttack = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>GroundAttack parse error,value is " + strGroundAttack + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("ShowProgressBar")) {
                                var strShowProgressBar = elementNode.GetAttribute("ShowProgressBar");
                                if (!string.IsNullOrEmpty(strShowProgressBar)) {
                                    bool outValue;
                                    if (bool.TryParse(strShowProgressBar, out outValue)) {
                                        this.m_bShowProgressBar = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>ShowProgressBar parse error,value is " + strShowProgressBar + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("MultipleAttack")) {
                                var strMultipleAttack = elementNode.GetAttribute("MultipleAttack");
                                if (!string.IsNullOrEmpty(strMultipleAttack)) {
                                    int outValue;
                                    if (int.TryParse(strMultipleAttack, out outValue)) {
                                        this.m_nMultipleAttack = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>MultipleAttack parse error,value is " + strMultipleAttack + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("HitDelayTime")) {
                                var strHitDelayTime = elementNode.GetAttribute("HitDelayTime");
                                if (!string.IsNullOrEmpty(strHitDelayTime)) {
                                    int outValue;
                                    if (int.TryParse(strHitDelayTime, out outValue)) {
                                        this.m_nHitDelayTime = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>HitDelayTime parse error,value is " + strHitDelayTime + "</color>");
                                    }
                                }
                            }
                            
                        }


                        /// <summary>
                        /// Writes the fields in a fixed order that Deserialize reads back one by
                        /// one. Any write added, removed or reordered here needs the same change in
                        /// Deserialize, or every later field is read from the wrong position in the
                        /// stream. The physical index list is written as a count followed by that
                        /// many 32-bit integers.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            DataUtil.Write(bw, m_strDamage);
                            // Null and empty lists are told apart. Null writes only the marker -1,
                            // while an empty list writes a count of 0. For [3, 8] the stream gets
                            // 2, then 3, then 8.
                            if (m_arrPhysicalIndex != null) {
                                var length = m_arrPhysicalIndex.Count;
                                bw.Write(length);
                                for (int i = 0; i < length; i++) {
                                    bw.Write(m_arrPhysicalIndex[i]);
                                }
                            } else {
                                bw.Write(-1);
                            }
                            // The three booleans follow at one byte each, then MultipleAttack and
                            // HitDelayTime at four bytes each.
                            bw.Write(m_nHurtInterVal);
                            bw.Write(m_bAutoCleareHurt);
                            bw.Write(m_bGroundAttack);
                            bw.Write(m_bShowProgressBar);
                            bw.Write(m_nMultipleAttack);
                            bw.Write(m_nHitDelayTime);
                        }
                        /// <summary>
                        /// Reads the layout that Serialize writes, in the same order, so the reader
                        /// must be positioned at the start of an AttackBeginData record. A count of
                        /// -1 leaves m_arrPhysicalIndex as it was instead of setting it to null, so
                        /// a reused instance keeps its earlier list.
                        /// </summary>
                        public void Deserialize(BinaryReader br)
                        {
                            m_strDamage = DataUtil.ReadString(br);
                            var length = br.ReadInt32();
                            // A count of 0 builds an empty list. Any other negative count reaches
                            // the List constructor, which throws ArgumentOutOfRangeException for a
                            // negative capacity.
                            if (length != -1) {
                                m_arrPhysicalIndex = new List<int>(length);
                                for (int i = 0; i < length; i++) {
                                    m_arrPhysicalIndex.Add(br.ReadInt32());
                                }
                            }
                            // The remaining reads must match Serialize exactly: one int, three
                            // single-byte booleans, then two ints.
                            m_nHurtInterVal = br.ReadInt32();
                            m_bAutoCleareHurt = br.ReadBoolean();
                            m_bGroundAttack = br.ReadBoolean();
                            m_bShowProgressBar = br.ReadBoolean();
                            m_nMultipleAttack = br.ReadInt32();
                            m_nHitDelayTime = br.ReadInt32();
                        }
                    }


                    //////////////////////////////////////////////////


//----------------------------AttackEnd-------------------------
                    [System.Serializable()]
                    public class AttackEnd
                    {
                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        /// <summary>
                        /// Reads nothing from elementNode, because this event carries no fields.
                        /// </summary>
                        public void ParseAttackEnd()
                        {
                        }
                        /// <summary>
                        /// Writes no bytes, and Deserialize reads none, so an AttackEnd record
                        /// takes no space in the stream. Any field added later needs a matching
                        /// write here and read there.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            
                        }
                    }   //AttackEnd

                    //////////////////////////////////////////////////


//----------------------------ForbidEscape-------------------------
//文字 播放时间(帧)IsStart:是true否false
                    [System.Serializable()]
                    public class ForbidEscape
                    {
                        //属性：
                        public bool m_bIsStart;    //否:false	是:true

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseForbidEscape()
                        {
                            // IsStart is the only attribute. A missing, empty or unparsable value
                            // leaves m_bIsStart as it was, which is false on a new instance; only
                            // the unparsable case is logged.
                            if (elementNode.HasAttribute("IsStart")) {
                                var strIsStart = elementNode.GetAttribute("IsStart");
                                if (!string.IsNullOrEmpty(strIsStart)) {
                                    bool outValue;
                                    if (bool.TryParse(strIsStart, out outValue)) {
                                        this.m_bIsStart = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>IsStart parse error,value is " + strIsStart + "</color>");
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Writes one byte for m_bIsStart, and Deserialize reads exactly that one
                        /// byte back.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_bIsStart);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_bIsStart = br.ReadBoolean();
                        }
                    }   //ForbidEscape

                    //////////////////////////////////////////////////

                    [System.Serializable()]
                    public class ChangeSkillBySortData
                    {
                        //属性：
                        public List<ChangeSkillInfo> m_oChangeSkillInfos;

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseChangeSkillBySortData()
                        {
                            // Each parse starts a fresh list, so earlier entries, including ones
                            // added with AddChangeSkillInfo, are dropped and rebuilt from the
                            // current child elements.
                            this.m_oChangeSkillInfos = new List<ChangeSkillInfo>();
                            var count = 0;
                            // Walks the child nodes by index. The loop only reads the tree and
                            // never changes it, so the index stays valid.
                            while (count < elementNode.ChildNodes.Count)
                            {
                                var xmlElement = elementNode.ChildNodes[count] as XmlElement;
                                // Text, comment and whitespace nodes are not XmlElement, so they
                                // fall out of the cast and are skipped.
                                if (xmlElement == null) {
                                    count++;
                                    continue;
                                }
                                // The match uses Contains, so any element whose name includes
                                // ChangeSkillInfo is taken, such as both ChangeSkillInfo and
                                // ChangeSkillInfoOld. Other elements are ignored. Entries keep
                                // document order, and RemoveChangeSkillInfo relies on that order.
                                if (xmlElement.Name.Contains("ChangeSkillInfo")) {
                                    var tNodeChangeSkillInfo = new ChangeSkillInfo();
                                    // Each child gets the shared document and its own element
                                    // before parsing, because ParseChangeSkillInfo reads from
                                    // elementNode.
                                    tNodeChangeSkillInfo.xmlDoc = xmlDoc;
                                    tNodeChangeSkillInfo.elementNode = xmlElement;
                                    tNodeChangeSkillInfo.ParseChangeSkillInfo();
                                    this.m_oChangeSkillInfos.Add(tNodeChangeSkillInfo);
                                }
                                count++;
                            }
                        }
                        
                        /// <summary>
                        /// Writes a count and then each child's record of four 32-bit integers, or
                        /// only -1 when the list is null. For example, two entries take 4 + 2 × 16
                        /// = 36 bytes.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            if (m_oChangeSkillInfos != null) {
                                var length = m_oChangeSkillInfos.Count;
                                bw.Write(length);
                                for (int i = 0; i < length; i++) {
                                    m_oChangeSkillInfos[i].Serialize(bw);
                                }
                            } else {
                                bw.Write(-1);
                            }
                        }
                        /// <summary>
                        /// Mirrors Serialize by building a fresh list from the given number of
                        /// child records. On -1 the existing list is kept rather than cleared.
                        /// </summary>
                        public void Deserialize(BinaryReader br)
                        {
                            var length = br.ReadInt32();
                            if (length != -1) {
                                m_oChangeSkillInfos = new List<ChangeSkillInfo>();
                                for (int i = 0; i < length; i++) {
                                    var tChangeSkillInfo = new ChangeSkillInfo();
                                    tChangeSkillInfo.Deserialize(br);
                                    m_oChangeSkillInfos.Add(tChangeSkillInfo);
                                }
                            }
                        }
                        //////////////////////////////////////////////////

                        public void AddChangeSkillInfo(ChangeSkillInfo obj, ChangeSkillInfo AfterObj = null)
                        {
                            // Creates the list on demand so entries can be added before any parse
                            // or deserialize. insertOjbIndex stays -1 unless a position is found
                            // below, and -1 means the entry is appended.
                            if (this.m_oChangeSkillInfos == null) {
                                this.m_oChangeSkillInfos = new List<ChangeSkillInfo>();
                            }
                            var insertOjbIndex = -1;
                            // The XML is updated only when this record is bound to both a document
                            // and an element. Without that binding, obj is appended to the list
                            // and its own node fields are left untouched.
                            if (xmlDoc != null && elementNode != null) {
                                // Detaches obj's earlier element from its parent, so moving an
                                // entry from another place does not leave its old node behind. The
                                // replacement node created next is a new, empty element from this
                                // record's document; no attribute values are copied into it here.
                                if (obj.elementNode != null) {
                                    if (obj.elementNode.ParentNode != null) {
                                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                    }
                                }
                                var tChangeSkillInfoNode = xmlDoc.CreateElement("ChangeSkillInfo");
                                // AfterObj marks the entry that the new one goes in front of. The
                                // XML node is inserted before AfterObj's element, and inserting
                                // into the list at AfterObj's index moves AfterObj one slot later.
                                // For example, list [A, B, C] with AfterObj B becomes [A, obj, B,
                                // C].
                                if (AfterObj != null && AfterObj.elementNode != null 
                                        && this.m_oChangeSkillInfos.Count > 0) {
                                    //查找在该索引前插入 产生新的索引
                                    for (int i = m_oChangeSkillInfos.Count - 1; i > -1; i--) {
                                        if (this.m_oChangeSkillInfos[i] == AfterObj) {
                                            insertOjbIndex = i;
                                            break;
                                        }
                                    }
                                    elementNode.InsertBefore(tChangeSkillInfoNode, AfterObj.elementNode);
                                } else {
                                    elementNode.AppendChild(tChangeSkillInfoNode);
                                }
                                // obj now points at this record's document and its new element, so
                                // later edits made through obj act on that node.
                                obj.xmlDoc = xmlDoc;
                                obj.elementNode = tChangeSkillInfoNode;
                            }
                            // -1 covers every case without a found position: no AfterObj, an empty
                            // list, no XML binding, or AfterObj not in the list. In each of these
                            // obj goes to the end.
                            if (insertOjbIndex == -1) {
                                this.m_oChangeSkillInfos.Add(obj);
                            } else {
                                this.m_oChangeSkillInfos.Insert(insertOjbIndex, obj);
                            }
                        }
                        /// <summary>
                        /// Removes the entry at index from the list, then removes the index-th
                        /// ChangeSkillInfo element from the XML. Only matching elements are
                        /// counted, in document order, so the two stay lined up only while the list
                        /// order matches the element order. For example, with children [comment,
                        /// ChangeSkillInfo, Other, ChangeSkillInfo] and index 1, the second
                        /// ChangeSkillInfo element is removed.
                        /// </summary>
                        public void RemoveChangeSkillInfo(int index)
                        {
                            // Only the upper bound is checked here. A null list, or an index equal
                            // to or above Count, logs and returns before the XML is touched. A
                            // negative index reaches RemoveAt, which throws
                            // ArgumentOutOfRangeException.
                            if (this.m_oChangeSkillInfos != null && index < m_oChangeSkillInfos.Count) {
                                this.m_oChangeSkillInfos.RemoveAt(index);
                            } else {
                                LSLog.LogFormat(LSLogTag.ConfigLoad, "deleted failed index:{0} not availed", index);
                                return;
                            }
                            var tIndex = 0;
                            // With no elementNode the loop ends at once and only the list entry is
                            // removed. Non-element children, and elements whose name lacks
                            // ChangeSkillInfo, are not counted; this is the same Contains test the
                            // parse uses.
                            for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++) {
                                var xmlElement = elementNode.ChildNodes[i] as XmlElement;
                                if (xmlElement != null && xmlElement.Name.Contains("ChangeSkillInfo")) {
                                    if (tIndex == index) {
                                        elementNode.RemoveChild(xmlElement);
                                        // Returns at the first match, so at most one element is
                                        // removed.
                                        return;
                                    }
                                    tIndex++;
                                }
                            }
                        }

                        /// <summary>
                        /// Holds one skill replacement entry: four integers read from attributes
                        /// and stored as four 32-bit values in declaration order.
                        /// </summary>
                        [System.Serializable()]
                        public class ChangeSkillInfo
                        {
                            public int m_nTargetSkill;   // SkillID
                            public int m_nSkillSort;
                            public int m_nSkillCDType;   // 替换技能CD类型
                            public int m_nChangeLastTime;
                            //节点约束
                            public XmlDocument xmlDoc {
                                get;set;
                            }
                            public XmlElement elementNode {
                                get;set;
                            }

                            ///analysis
                            public void ParseChangeSkillInfo()
                            {
                                // The four attributes are independent and optional. Missing or
                                // empty text leaves a field at 0 on a new instance. Bad text is
                                // logged with the attribute's name and value, and the field keeps
                                // its earlier value.
                                if (elementNode.HasAttribute("TargetSkill")) {
                                    var strTargetSkill = elementNode.GetAttribute("TargetSkill");
                                    if (!string.IsNullOrEmpty(strTargetSkill)) {
                                        int outValue;
                                        if (int.TryParse(strTargetSkill, out outValue)) {
                                            this.m_nTargetSkill = outValue;
                                        } else {
                                            LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>TargetSkill parse error,value is " + strTargetSkill + "</color>");
                                        }
                                    }
                                }
                                if (elementNode.HasAttribute("SkillSort")) {
                                    var strSkillSort = elementNode.GetAttribute("SkillSort");
                                    if (!string.IsNullOrEmpty(strSkillSort)) {
                                        int outValue;
                                        if (int.TryParse(strSkillSort, out outValue)) {
                                            this.m_nSkillSort = outValue;
                                        } else {
                                            LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>SkillSort parse error,value is " + strSkillSort + "</color>");
                                        }
                                    }
                                }
                                if (elementNode.HasAttribute("SkillCDType")) {
                                    var strSkillCDType = elementNode.GetAttribute("SkillCDType");
                                    if (!string.IsNullOrEmpty(strSkillCDType)) {
                                        int outValue;
                                        if (int.TryParse(strSkillCDType, out outValue)) {
                                            this.m_nSkillCDType = outValue;
                                        } else {
                                            LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>SkillCDType parse error,value is " + strSkillCDType + "</color>");
                                        }
                                    }
                                }
                                if (elementNode.HasAttribute("ChangeLastTime")) {
                                    var strChangeLastTime = elementNode.GetAttribute("ChangeLastTime");
                                    if (!string.IsNullOrEmpty(strChangeLastTime)) {
                                        int outValue;
                                        if (int.TryParse(strChangeLastTime, out outValue)) {
                                            this.m_nChangeLastTime = outValue;
                                        } else {
                                            LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>ChangeLastTime parse error,value is " + strChangeLastTime + "</color>");
                                        }
                                    }
                                }
                            }
                            /// <summary>
                            /// Writes TargetSkill, SkillSort, SkillCDType and ChangeLastTime in
                            /// that order, 16 bytes in all. Deserialize must read them back in the
                            /// same order.
                            /// </summary>
                            public void Serialize(BinaryWriter bw)
                            {
                                bw.Write(m_nTargetSkill);
                                bw.Write(m_nSkillSort);
                                bw.Write(m_nSkillCDType);
                                bw.Write(m_nChangeLastTime);
                            }
                            public void Deserialize(BinaryReader br)
                            {
                                m_nTargetSkill = br.ReadInt32();
                                m_nSkillSort = br.ReadInt32();
                                m_nSkillCDType = br.ReadInt32();
                                m_nChangeLastTime = br.ReadInt32();
                            }

                        }   //ChangeSkillInfo
                    }   //ChangeSkillBySortData

                    //////////////////////////////////////////////////


//----------------------------ReviveSkill-------------------------
                    [System.Serializable()]
                    public class ReviveSkill
                    {

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseReviveSkill()
                        {
                            
                        }
                        
                        /// <summary>
                        /// Writes nothing, and Deserialize reads nothing, so ReviveSkill adds no
                        /// bytes to a stream. ParseReviveSkill likewise reads no attributes.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            
                        }
                    }   //ReviveSkill

                    //////////////////////////////////////////////////


//----------------------------ActingBuff-------------------------
// 播放时间(帧)BuffID触发哪个ID的BUFF
                    [System.Serializable()]
                    public class ActingBuff
                    {
                        public int m_nBuffID;

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseActingBuff()
                        {
                            // BuffID follows the usual pattern. When the attribute is absent or
                            // empty, m_nBuffID keeps its value, which is 0 on a fresh instance.
                            // When the text is not an integer, the value is logged.
                            if (elementNode.HasAttribute("BuffID")) {
                                var strBuffID = elementNode.GetAttribute("BuffID");
                                if (!string.IsNullOrEmpty(strBuffID)) {
                                    int outValue;
                                    if (int.TryParse(strBuffID, out outValue)) {
                                        this.m_nBuffID = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>BuffID parse error,value is " + strBuffID + "</color>");
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Writes four bytes for the buff ID, and Deserialize reads exactly four
                        /// back.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nBuffID);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nBuffID = br.ReadInt32();
                        }
                    }   //ActingBuff


                    
                    /// <summary>
                    /// Has the same shape as ActingBuff, with an AuraID attribute: one integer
                    /// parsed with TryParse and stored as four bytes.
                    /// </summary>
                    [System.Serializable()]
                    public class ActingAura
                    {
                        public int m_nAuraID;

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseActingAura()
                        {
                            if (elementNode.HasAttribute("AuraID")) {
                                var strAuraID = elementNode.GetAttribute("AuraID");
                                if (!string.IsNullOrEmpty(strAuraID)) {
                                    int outValue;
                                    if (int.TryParse(strAuraID, out outValue)) {
                                        this.m_nAuraID = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>AuraID parse error,value is " + strAuraID + "</color>");
                                    }
                                }
                            }
                        }
                        
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nAuraID);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nAuraID = br.ReadInt32();
                        }
                    }   //ActingAura

                    //////////////////////////////////////////////////


//----------------------------God-------------------------
                    [System.Serializable()]
                    public class GodData
                    {
                        public bool m_bIsUseLocal;
                        public bool m_bIsOnlyEndWithTime;
                        public int m_nDuration;
                        public int m_nDelayTime;
                        /// <summary>
                        /// Filled from the color attribute as three or four comma-separated
                        /// numbers, and written and read through DataUtil instead of BinaryWriter
                        /// directly.
                        /// </summary>
                        public LColor m_ccolor;
                        public int m_nTwinkleID;
                        public float m_fOutline;
                        public int m_nType;

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseGodData()
                        {
                            // GodData reads eight optional attributes. All except color use
                            // TryParse and log bad values while leaving the field unchanged.
                            if (elementNode.HasAttribute("IsUseLocal")) {
                                var strIsUseLocal = elementNode.GetAttribute("IsUseLocal");
                                if (!string.IsNullOrEmpty(strIsUseLocal)) {
                                    bool outValue;
                                    if (bool.TryParse(strIsUseLocal, out outValue)) {
                                        this.m_bIsUseLocal = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>IsUseLocal parse error,value is " + strIsUseLocal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("IsOnlyEndWithTime")) {
                                var strIsOnlyEndWithTime = elementNode.GetAttribute("IsOnlyEndWithTime");
                                if (!string.IsNullOrEmpty(strIsOnlyEndWithTime)) {
                                    bool outValue;
                                    if (bool.TryParse(strIsOnlyEndWithTime, out outValue)) {
                                        this.m_bIsOnlyEndWithTime = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>IsOnlyEndWithTime parse error,value is " + strIsOnlyEndWithTime + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("Duration")) {
                                var strDuration = elementNode.GetAttribute("Duration");
                                if (!string.IsNullOrEmpty(strDuration)) {
                                    int outValue;
                                    if (int.TryParse(strDuration, out outValue)) {
                                        this.m_nDuration = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>Duration parse error,value is " + strDuration + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("DelayTime")) {
                                var strDelayTime = elementNode.GetAttribute("DelayTime");
                                if (!string.IsNullOrEmpty(strDelayTime)) {
                                    int outValue;
                                    if (int.TryParse(strDelayTime, out outValue)) {
                                        this.m_nDelayTime = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>DelayTime parse error,value is " + strDelayTime + "</color>");
                                    }
                                }
                            }
                            // Unlike the other attributes, color is not checked for empty text and
                            // is read with float.Parse. An empty value splits into one piece and
                            // is logged as a format error, while a non-numeric piece such as
                            // "1,x,0" throws FormatException. "1,0.5,0" builds the color from
                            // three values, and "1,0.5,0,0.8" passes the fourth value as an extra
                            // constructor argument. float.Parse uses the current culture, so
                            // whether "0.5" parses depends on the system's decimal separator.
                            if (elementNode.HasAttribute("color")) {
                                var strcolor = elementNode.GetAttribute("color");
                                var strs = strcolor.Split(',');
                                if (strs.Length == 3) {
                                    m_ccolor = new LColor(float.Parse(strs[0]), float.Parse(strs[1]), float.Parse(strs[2]));
                                } else if (strs.Length == 4) {
                                    m_ccolor = new LColor(float.Parse(strs[0]), float.Parse(strs[1]), float.Parse(strs[2]), float.Parse(strs[3]));
                                } else {
                                    // When the piece count is neither 3 nor 4, m_ccolor keeps its
                                    // earlier value.
                                    LSLog.Log(LSLogTag.ConfigLoad, "color parse format error");
                                }
                                
                            }
                            if (elementNode.HasAttribute("TwinkleID")) {
                                var strTwinkleID = elementNode.GetAttribute("TwinkleID");
                                if (!string.IsNullOrEmpty(strTwinkleID)) {
                                    int outValue;
                                    if (int.TryParse(strTwinkleID, out outValue)) {
                                        this.m_nTwinkleID = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>TwinkleID parse error,value is " + strTwinkleID + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("Outline")) {
                                var strOutline = elementNode.GetAttribute("Outline");
                                if (!string.IsNullOrEmpty(strOutline)) {
                                    float outValue;
                                    // float.TryParse also follows the current culture, so the same
                                    // Outline text can parse on one system and be logged as an
                                    // error on another.
                                    if (float.TryParse(strOutline, out outValue)) {
                                        this.m_fOutline = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>Outline parse error,value is " + strOutline + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("Type")) {
                                var strType = elementNode.GetAttribute("Type");
                                if (!string.IsNullOrEmpty(strType)) {
                                    int outValue;
                                    if (int.TryParse(strType, out outValue)) {
                                        this.m_nType = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>Type parse error,value is " + strType + "</color>");
                                    }
                                }
                            }
                        }
                        /// <summary>
                        /// The field order here is the stream layout: two bools, two ints, the
                        /// color through DataUtil, then TwinkleID, the outline as a 4-byte float,
                        /// and Type. Deserialize reads the same sequence. The color's size in bytes
                        /// is set by DataUtil, so its write and read must agree.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_bIsUseLocal);
                            bw.Write(m_bIsOnlyEndWithTime);
                            bw.Write(m_nDuration);
                            bw.Write(m_nDelayTime);
                            DataUtil.Write(bw, m_ccolor);
                            bw.Write(m_nTwinkleID);
                            bw.Write(m_fOutline);
                            bw.Write(m_nType);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_bIsUseLocal = br.ReadBoolean();
                            m_bIsOnlyEndWithTime = br.ReadBoolean();
                            m_nDuration = br.ReadInt32();
                            m_nDelayTime = br.ReadInt32();
                            m_ccolor = DataUtil.ReadColor(br);
                            m_nTwinkleID = br.ReadInt32();
                            m_fOutline = br.ReadSingle();
                            m_nType = br.ReadInt32();
                        }
                    }   //GodData

                    //////////////////////////////////////////////////


//----------------------------AddCopyTime-------------------------
                    [System.Serializable()]
                    public class AddCopyTime
                    {
                        public int m_nAddTime;

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseAddCopyTime()
                        {
                            // AddTime is optional. A missing or empty value keeps m_nAddTime at
                            // its earlier value, and unparsable text is logged.
                            if (elementNode.HasAttribute("AddTime")) {
                                var strAddTime = elementNode.GetAttribute("AddTime");
                                if (!string.IsNullOrEmpty(strAddTime)) {
                                    int outValue;
                                    if (int.TryParse(strAddTime, out outValue)) {
                                        this.m_nAddTime = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>AddTime parse error,value is " + strAddTime + "</color>");
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Writes four bytes for m_nAddTime, and Deserialize reads exactly four
                        /// back.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nAddTime);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nAddTime = br.ReadInt32();
                        }
                    }   //AddCopyTime

                    //////////////////////////////////////////////////


//----------------------------SkillWordsData-------------------------
//文字 播放时间(帧)WordKey: 对应 SkillWords.xml 中的Key
                    [System.Serializable()]
                    public class SkillWordsData
                    {
                        public int m_nTime;
                        public string m_strWordKey;
                        public int m_nAnimType;

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseSkillWordsData()
                        {
                            // Time and AnimType are parsed as integers with TryParse. WordKey,
                            // between them, is copied as text.
                            if (elementNode.HasAttribute("Time")) {
                                var strTime = elementNode.GetAttribute("Time");
                                if (!string.IsNullOrEmpty(strTime)) {
                                    int outValue;
                                    if (int.TryParse(strTime, out outValue)) {
                                        this.m_nTime = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>Time parse error,value is " + strTime + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("WordKey")) {
                                // WordKey is taken exactly as written, including an empty string,
                                // and this method does not check whether the key exists in any
                                // table.
                                m_strWordKey = elementNode.GetAttribute("WordKey");

                            }
                            if (elementNode.HasAttribute("AnimType")) {
                                var strAnimType = elementNode.GetAttribute("AnimType");
                                if (!string.IsNullOrEmpty(strAnimType)) {
                                    int outValue;
                                    if (int.TryParse(strAnimType, out outValue)) {
                                        this.m_nAnimType = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>AnimType parse error,value is " + strAnimType + "</color>");
                                    }
                                }
                            }
                        }

                        /// <summary>
                        /// Writes Time, then WordKey through DataUtil, then AnimType. Because the
                        /// string sits between the two integers, any disagreement between
                        /// DataUtil's string write and read shifts where AnimType is read from.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nTime);
                            DataUtil.Write(bw, m_strWordKey);
                            bw.Write(m_nAnimType);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nTime = br.ReadInt32();
                            m_strWordKey = DataUtil.ReadString(br);
                            m_nAnimType = br.ReadInt32();
                        }
                    }   //SkillWordsData

                    //////////////////////////////////////////////////

//----------------------------SkillWarningWords-------------------------
//文字 播放时间(帧)WordKey: 对应 SkillWords.xml 中的Key
                    [System.Serializable()]
                    public class SkillWarningWords
                    {
                        public int m_nTime;
                        public string m_strWordKey;

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseSkillWarningWords()
                        {
                            // Follows the same pattern as SkillWordsData, without AnimType.
                            if (elementNode.HasAttribute("Time")) {
                                var strTime = elementNode.GetAttribute("Time");
                                if (!string.IsNullOrEmpty(strTime)) {
                                    int outValue;
                                    if (int.TryParse(strTime, out outValue)) {
                                        this.m_nTime = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>Time parse error,value is " + strTime + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("WordKey")) {
                                m_strWordKey = elementNode.GetAttribute("WordKey");

                            }
                        }

                        /// <summary>
                        /// This layout is one integer and one string, one field shorter than
                        /// SkillWordsData, so records of the two classes cannot be read as each
                        /// other.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nTime);
                            DataUtil.Write(bw, m_strWordKey);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nTime = br.ReadInt32();
                            m_strWordKey = DataUtil.ReadString(br);
                        }
                    }

                    //////////////////////////////////////////////////

//----------------------------Invisible-------------------------
                    [System.Serializable()]
                    public class InvisibleData
                    {
                        public int m_nInvisibleType;

                        //节点约束
                        public XmlDocument xmlDoc {
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }

                        ///analysis
                        public void ParseInvisibleData()
                        {
                            // InvisibleType is the only attribute. Missing or empty text leaves it
                            // at its earlier value, and non-integer text is logged.
                            if (elementNode.HasAttribute("InvisibleType")) {
                                var strInvisibleType = elementNode.GetAttribute("InvisibleType");
                                if (!string.IsNullOrEmpty(strInvisibleType)) {
                                    int outValue;
                                    if (int.TryParse(strInvisibleType, out outValue)) {
                                        this.m_nInvisibleType = outValue;
                                    } else {
                                        LSLog.Log(LSLogTag.ConfigLoad, "<color=orange>InvisibleType parse error,value is " + strInvisibleType + "</color>");
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Writes four bytes for m_nInvisibleType, and Deserialize reads exactly
                        /// four back.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nInvisibleType);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nInvisibleType = br.ReadInt32();
                        }
                    }   //InvisibleData

                    //////////////////////////////////////////////////

//----------------------------DirControlInput-------------------------
                    [System.Serializable()]
                    public partial class DirControlInput
                    {
                        //属性：
                        public int m_nDuration;
                        public LSVector m_vecStartVel;    //速度x,z刚性移动
                        public bool m_bIsChangeFace;    //否:false	是:true
                        public bool m_bIsLockDir;    //锁定前方朝向
                        public bool m_bDirControlBreak;    //否:false	是:true
                        /// <summary>
                        /// A second vector beside m_vecStartVel. Like the other fields, it is
                        /// filled only by code that sets it; nothing in this class sets it.
                        /// </summary>
                        public LSVector m_vecChangeVel;
                        /// <summary>
                        /// Holds the angle entries for this input. It is null on a new instance
                        /// until something assigns a list.
                        /// </summary>
                        public List<DirControlInputAngle> m_oDirControlInputAngles;

                        //节点约束
                        public XmlDocument xmlDoc {
                            // xmlDoc and elementNode start null and must be set before any
                            // attribute is read from this record.
                            get;set;
                        }
                        public XmlElement elementNode {
                            get;set;
                        }
                    }


                }
            }
        }
    }
}
