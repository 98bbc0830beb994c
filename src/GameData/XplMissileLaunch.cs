/*
 * Loads missile-launch definitions from an XML file into a dictionary of nested data objects, lets
 * callers edit that XML tree in place, and writes or reads the same objects in a binary form. init
 * reads the file into one XmlDocument. LoadFromFile then walks the element children of the
 * MissileLaunch root and builds a StructMissileLaunch for each; that object in turn builds
 * MissileParamData children and their nested parts. Every object parsed this way keeps references
 * to the shared document and to its own element, so the Add and Remove methods change the same
 * tree the data came from. Serialize and Deserialize at each level must write and read fields in
 * exactly the same order.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// Top-level store. init loads the XML text into m_XmlDoc, LoadFromFile turns each element
    /// under the MissileLaunch root into a StructMissileLaunch keyed in m_hXplMissileLaunch, and
    /// Serialize or Deserialize moves that dictionary to and from a binary stream. Calling
    /// LoadFromFile before init leaves m_XmlDoc null; the resulting NullReferenceException is
    /// caught and logged there, and nothing is loaded. A dictionary filled by Deserialize has no
    /// XML behind it, so the Add and Remove methods of its entries change only the in-memory lists
    /// and fields.
    /// </summary>
    public class XplMissileLaunch
    {
        /// <summary>
        /// Relative path joined to the base path in init, and also printed in the LoadFromFile
        /// error message. Because it is public and static, a change here applies to every instance
        /// at once, and it must happen before init to affect which file is read.
        /// </summary>
        public static string m_srcPath = "Common/MissileLaunch.xml";

        /// <summary>
        /// Full path of the file that init reads. init always rebuilds it from its basePath
        /// argument, so a value stored by SetPath before init is replaced; in the code shown it is
        /// read only inside init.
        /// </summary>
        private string filePath = null;
        /// <summary>
        /// The single parsed document shared by every entry that LoadFromFile builds. Each
        /// StructMissileLaunch and each nested object holds a reference to it and creates new
        /// elements through it. It stays null until init succeeds, and init replaces it with a new
        /// document on every call.
        /// </summary>
        private XmlDocument m_XmlDoc = null;
        /// <summary>
        /// Prepares a load without parsing any entries: it clears the dictionary, reads the file
        /// text and parses it into a new XmlDocument, and LoadFromFile must be called afterwards to
        /// fill m_hXplMissileLaunch. Unlike LoadFromFile, nothing here catches exceptions, so a
        /// missing file (FileNotFoundException from StreamReader) or malformed XML (XmlException
        /// from LoadXml) reaches the caller. In that case the dictionary has already been emptied.
        /// </summary>
        public void init(string basePath)
        {
            // Clearing first stops entries from a previous load from surviving into the next one;
            // LoadFromFile on its own only overwrites keys that appear again.
            Clear();
            // Plain string concatenation with a forward slash. Example: basePath "Data" gives
            // "Data/Common/MissileLaunch.xml". A basePath that already ends in a slash gives a
            // doubled slash, because no trimming is done.
            filePath = basePath + "/" + m_srcPath;
            // A fresh document is made on each call. Objects built after an earlier init still
            // point at the old document and are no longer connected to m_XmlDoc.
            m_XmlDoc = new XmlDocument();
            // LoadXml parses the text already held in memory. Text with no root element, or with
            // broken markup, throws XmlException here.
            m_XmlDoc.LoadXml(ReadXml(filePath));
        }

        /// <summary>
        /// xml文件读取
        /// </summary>
        private string ReadXml(string path)
        {
            // StreamReader(path) assumes UTF-8 unless the file starts with a byte-order mark for
            // another Unicode encoding. ReadToEnd returns the whole file as one string, so memory
            // use grows with the file size.
            StreamReader sr = new StreamReader(path);
            string buffer = sr.ReadToEnd();
            // Closing releases the file handle before the text is handed back to init for LoadXml.
            sr.Close();
            return buffer;
        }

        /// <summary>
        /// Only stores the given path. init overwrites filePath with its own computed path, so this
        /// value matters only to code that reads filePath after init.
        /// </summary>
        public void SetPath(string path)
        {
            this.filePath = path;
        }

        #region 数据域

        /// <summary>
        /// Loaded entries, keyed by the element's TemplateID text or, when that is missing or
        /// empty, by its tag name. LoadFromFile replaces an entry whose key repeats, while
        /// Deserialize uses Add and throws on a repeated key. The field is public, so outside code
        /// can also change it directly.
        /// </summary>
        public Dictionary<string, StructMissileLaunch> m_hXplMissileLaunch = new Dictionary<string, StructMissileLaunch>();

        #endregion

        #region 存取器

        /// <summary>
        /// Empties only the dictionary. m_XmlDoc and filePath keep their values, so a following
        /// LoadFromFile refills the dictionary from the same document without rereading the file.
        /// </summary>
        public void Clear()
        {
            m_hXplMissileLaunch.Clear();
        }

        #endregion

        #region 功能函数

        /// <summary>
        /// Builds one StructMissileLaunch for each element child of the MissileLaunch root in
        /// m_XmlDoc and stores it under its key. It does not clear the dictionary first, so keys
        /// from earlier loads that are absent from this document remain; init is where clearing
        /// happens. A single numeric attribute that fails to parse is logged inside the parse
        /// methods and skipped, but any thrown exception ends the whole loop here.
        /// </summary>
        public bool LoadFromFile()
        {
            // One try surrounds the whole loop. An exception thrown while parsing stops all
            // remaining entries; examples are Enum.Parse meeting an unknown name, or int.Parse
            // meeting an empty list item deep in a child. Entries stored before the failing one
            // stay in the dictionary, and the failing entry itself is not stored.
            try
            {
                // On an XmlDocument, SelectSingleNode with a bare name matches only when the root
                // element is named exactly MissileLaunch, and the match is case-sensitive. Any
                // other root name gives null, so nothing is loaded and no error is logged.
                XmlNode innerNode = m_XmlDoc.SelectSingleNode("MissileLaunch");
                if (innerNode != null)
                {
                    // ChildNodes holds comments, processing instructions and whitespace text as
                    // well as elements. The as-cast below skips every node that is not an element.
                    XmlNodeList cNodeReg = innerNode.ChildNodes;
                    for (int index = 0; index < cNodeReg.Count; index++)
                    {
                        XmlElement xe = cNodeReg[index] as XmlElement;
                        if (xe != null)
                        {
                            // GetAttribute returns an empty string, not null, for a missing
                            // attribute, so the IsNullOrEmpty test covers both missing and empty
                            // values. Example: an element Arrow with TemplateID 101 is keyed
                            // "101", while Arrow with no TemplateID, or with an empty one, is
                            // keyed "Arrow". The key keeps the raw text, so " 101" and "101" are
                            // different keys even though both parse to 101.
                            string keyName = xe.GetAttribute("TemplateID");
                            if (string.IsNullOrEmpty(keyName))
                            {
                                keyName = xe.Name;
                            }
                            // The document and element must be set before ParseMissileLaunchData
                            // runs. That method reads elementNode directly and passes xmlDoc down
                            // to every child it creates, so parsing first would throw
                            // NullReferenceException.
                            StructMissileLaunch newVar = new StructMissileLaunch();
                            newVar.xmlDoc = m_XmlDoc;
                            newVar.elementNode = xe;
                            newVar.ParseMissileLaunchData();
                            // A repeated key keeps the last element in document order. Example:
                            // two children that both have TemplateID 7 leave only the second one's
                            // data, and the first object is dropped without a log entry.
                            if (!m_hXplMissileLaunch.ContainsKey(keyName))
                            {
                                m_hXplMissileLaunch.Add(keyName, newVar);
                            }
                            else
                            {
                                m_hXplMissileLaunch[keyName] = newVar;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                /// 取得Xpl代码定义文件失败
                LSLog.LogError(string.Format("XML:{0}LoadFromFile Error,message:{1}!", m_srcPath, exp.Message));
            }
            // Every path returns true, including the one where an exception was caught and logged,
            // so the return value does not tell success from failure. The log and the dictionary
            // contents are the only sign of a failed load.
            return true;
        }

        #endregion


        #region 序列化相关
        /// <summary>
        /// Layout: a 4-byte entry count, then for each entry its key followed by the entry's own
        /// fields as written by StructMissileLaunch.Serialize. Nothing marks where one entry ends,
        /// so Deserialize must read every field in the same order. Entries come out in the
        /// dictionary's enumeration order, which Dictionary does not promise to be insertion order.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            int cnt = m_hXplMissileLaunch.Count;
            // BinaryWriter writes an int as 4 bytes, least significant byte first; Deserialize
            // reads it back with ReadInt32.
            bw.Write(cnt);
            foreach (var v in m_hXplMissileLaunch)
            {
                // BinaryWriter.Write(string) emits a 7-bit-encoded length followed by the string's
                // bytes in the writer's encoding.
                bw.Write(v.Key);
                if (v.Value != null)
                {
                    v.Value.Serialize(bw);
                }
            }
        }
        /// <summary>
        /// Appends entries read from the stream to whatever the dictionary already holds. It
        /// neither clears the dictionary nor sets xmlDoc or elementNode, so the new objects are not
        /// attached to any XML. A key that is already present makes Add throw ArgumentException
        /// partway through, leaving the reader in the middle of the data, so Clear has to come
        /// first when reloading.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            int cnt = br.ReadInt32();
            // A count of -1 is taken as no entries and returns at once; any other value, including
            // 0, goes through the loop.
            if (cnt == -1)
            {
                return;
            }
            for (int i = 0; i < cnt; i++)
            {
                // Keys are read with DataUtil.ReadString, and each entry body follows its key
                // directly in the stream.
                string missileName = DataUtil.ReadString(br);
                StructMissileLaunch obj = new StructMissileLaunch();
                obj.Deserialize(br);
                // Dictionary.Add throws ArgumentException for a key that already exists, whether
                // it came from an earlier load or from a repeated key in the stream.
                m_hXplMissileLaunch.Add(missileName, obj);
            }
        }

        #endregion
        #region 子结构定义
        /// <summary>
        /// One launch entry: a set of top-level attributes, a list of MissileParamData built from
        /// every element child, and references to its source element and document. The same object
        /// can be filled from XML through ParseMissileLaunchData or from a stream through
        /// Deserialize. Only the first sets xmlDoc and elementNode, and AddMissileParamData and
        /// RemoveMissileParamData edit the XML only when those are set.
        /// </summary>
        [Serializable]
        public class StructMissileLaunch
        { 
            
            #region 数据域

            /// <summary>
            /// The element's own tag name. For entries that have no TemplateID this is also the
            /// dictionary key.
            /// </summary>
            public string m_strNodeName;
            public string m_strShadow;
            /// <summary>
            /// Integer form of the TemplateID attribute. It stays 0 when the attribute is missing,
            /// empty or not a valid int, even though the dictionary key still holds the raw text.
            /// For example TemplateID "A12" gives the key "A12", 0 here, and one log line.
            /// </summary>
            public int m_nTemplateID;
            /// <summary>
            /// Kind, like the other string fields below, is copied verbatim when present and stays
            /// null when absent.
            /// </summary>
            public string m_strKind;
            /// <summary>
            /// 主资源ID
            /// </summary>
            public string m_strMainAssetID;
            public string m_strMissileName;
            public string m_strHitType;
            /// <summary>
            /// Effect IDs split from one ';'-separated attribute. The list stays null when the
            /// attribute is missing or empty, and Serialize writes -1 for null so that Deserialize
            /// can tell null from an empty list.
            /// </summary>
            public List<string> m_arrHitEffectID;
            public string m_strFlyingSoundID;
            public string m_strFlyingEffectID;
            /// <summary>
            /// 物体爆炸的音效ID
            /// </summary>
            public string m_strExplodingSoundID;
            /// <summary>
            /// 物体爆炸的特效ID
            /// </summary>
            public string m_strExplodingEffectID;
            /// <summary>
            /// 物体开始的音效ID
            /// </summary>
            public string m_strStartSoundID;
            /// <summary>
            /// 物体开始的特效ID
            /// </summary>
            public string m_strStartEffectID;
            /// <summary>
            /// 到达地面时的特效
            /// </summary>
            public string m_strHitGroundEffectID;
            /// <summary>
            /// 到达地面时的音效
            /// </summary>
            public string m_strHitGroundSoundID;
            /// <summary>
            /// 是否自动发射子弹
            /// </summary>
            public bool m_bAutoLaunche;
            /// <summary>
            /// 特效挂接节点
            /// </summary>
            public string m_strEffectAttachNode;
            /// <summary>
            /// 动画ID
            /// </summary>
            public string m_strAnimationID;
            /// <summary>
            /// One entry per element child of this launch element, in document order, whatever the
            /// child's tag name. Because the list and the element children line up by position,
            /// RemoveMissileParamData can use the list index to find the XML child to delete.
            /// </summary>
            public List<MissileParamData> m_oMissileParamDatas;

            #endregion
            #region 存取器

            /// <summary>
            /// Document used to create new child elements in AddMissileParamData. New elements must
            /// come from the document of the node they are appended to, or XmlNode.AppendChild and
            /// InsertBefore throw ArgumentException.
            /// </summary>
            public XmlDocument xmlDoc { get; set; }
            /// <summary>
            /// The element this entry was parsed from. It is null on objects made by Deserialize or
            /// by plain construction; the edit methods then skip all XML work.
            /// </summary>
            public XmlElement elementNode { get; set; }

            #endregion
            #region 功能函数

            /// <summary>
            /// Copies each present attribute into its field and leaves the fields of absent
            /// attributes untouched, so on a new object those keep their defaults of null, 0 or
            /// false. It then rebuilds m_oMissileParamDatas from all element children and hands
            /// each child the same document. Exceptions from a child's parsing are not caught here
            /// and reach LoadFromFile.
            /// </summary>
            public void ParseMissileLaunchData()
            {
                m_strNodeName = elementNode.Name;
                // HasAttribute separates a missing attribute from an empty one. An empty Shadow
                // attribute stores an empty string, while no Shadow attribute leaves the field
                // null.
                if (elementNode.HasAttribute("Shadow"))
                {
                    m_strShadow = elementNode.GetAttribute("Shadow");
                }
                if (elementNode.HasAttribute("TemplateID"))
                {
                    string tmpVal = elementNode.GetAttribute("TemplateID");
                    // An empty TemplateID is skipped silently; only non-empty text that fails to
                    // parse is logged.
                    if (!string.IsNullOrEmpty(tmpVal))
                    {
                        int etmpVal;
                        // int.TryParse with default number styles accepts surrounding whitespace
                        // and a leading sign, so " -3 " gives -3. It rejects decimals such as
                        // "3.0" and values beyond the int range such as "3000000000", and those
                        // leave m_nTemplateID unchanged.
                        if (int.TryParse(tmpVal, out etmpVal))
                        {
                            m_nTemplateID = etmpVal;
                        }
                        else
                        {
                            LSLog.Log((LSLogTag)5,"<color=orange>TemplateID parse error,value is " + tmpVal + "</color>");
                        }
                    }
                }
                if (elementNode.HasAttribute("Kind"))
                {
                    m_strKind = elementNode.GetAttribute("Kind");
                }
                if (elementNode.HasAttribute("MainAssetID"))
                {
                    m_strMainAssetID = elementNode.GetAttribute("MainAssetID");
                }
                if (elementNode.HasAttribute("MissileName"))
                {
                    m_strMissileName = elementNode.GetAttribute("MissileName");
                }
                if (elementNode.HasAttribute("HitType"))
                {
                    m_strHitType = elementNode.GetAttribute("HitType");
                }
                if (elementNode.HasAttribute("HitEffectID"))
                {
                    string tmpVal = elementNode.GetAttribute("HitEffectID");
                    if (!string.IsNullOrEmpty(tmpVal))
                    {
                        // Split keeps empty pieces: "fx1;;fx2" yields three IDs with an empty
                        // string in the middle, and a trailing semicolon adds a trailing empty ID.
                        // Pieces are not trimmed, so "fx1; fx2" keeps the leading space on the
                        // second ID.
                        string[] arr = tmpVal.Split(new char[] { ';' });
                        // The capacity is set to the piece count so the list does not grow while
                        // it fills. A new list replaces any earlier one on this object.
                        m_arrHitEffectID = new List<string>(arr.Length);
                        foreach (var val in arr)
                        {
                            m_arrHitEffectID.Add(val);
                        }
                    }
                }
                if (elementNode.HasAttribute("FlyingSoundID"))
                {
                    m_strFlyingSoundID = elementNode.GetAttribute("FlyingSoundID");
                }
                if (elementNode.HasAttribute("FlyingEffectID"))
                {
                    m_strFlyingEffectID = elementNode.GetAttribute("FlyingEffectID");
                }
                if (elementNode.HasAttribute("ExplodingSoundID"))
                {
                    m_strExplodingSoundID = elementNode.GetAttribute("ExplodingSoundID");
                }
                if (elementNode.HasAttribute("ExplodingEffectID"))
                {
                    m_strExplodingEffectID = elementNode.GetAttribute("ExplodingEffectID");
                }
                if (elementNode.HasAttribute("StartSoundID"))
                {
                    m_strStartSoundID = elementNode.GetAttribute("StartSoundID");
                }
                if (elementNode.HasAttribute("StartEffectID"))
                {
                    m_strStartEffectID = elementNode.GetAttribute("StartEffectID");
                }
                if (elementNode.HasAttribute("HitGroundEffectID"))
                {
                    m_strHitGroundEffectID = elementNode.GetAttribute("HitGroundEffectID");
                }
                if (elementNode.HasAttribute("HitGroundSoundID"))
                {
                    m_strHitGroundSoundID = elementNode.GetAttribute("HitGroundSoundID");
                }
                if (elementNode.HasAttribute("AutoLaunche"))
                {
                    // Only the exact text "1" means true; "true", "TRUE", " 1" and "01" all give
                    // false. The field is assigned whenever the attribute is present, so a true
                    // already stored is reset to false by any other value.
                    m_bAutoLaunche = (elementNode.GetAttribute("AutoLaunche") == "1" ? true : false);
                }
                if (elementNode.HasAttribute("EffectAttachNode"))
                {
                    m_strEffectAttachNode = elementNode.GetAttribute("EffectAttachNode");
                }
                if (elementNode.HasAttribute("AnimationID"))
                {
                    m_strAnimationID = elementNode.GetAttribute("AnimationID");
                }
                // Always a new list, so after parsing it is never null. An element with no
                // children gives an empty list, which Serialize writes as count 0 rather than -1.
                m_oMissileParamDatas = new List<MissileParamData>();
                // Element children are taken whatever their tag name. Example: a launch element
                // holding a MissileParamData element, a comment and a Note element gives two
                // entries, the Note element included; the comment is skipped.
                for (int index = 0; index < elementNode.ChildNodes.Count; index++)
                {
                    XmlElement childElement = elementNode.ChildNodes[index] as XmlElement;
                    if (childElement == null)
                    {
                        continue;
                    }
                    MissileParamData newVar = new MissileParamData();
                    // Sharing the same document lets the nested Add methods create elements that
                    // can be appended under the nested element nodes.
                    newVar.xmlDoc = xmlDoc;
                    newVar.elementNode = childElement;
                    newVar.ParseMissileParamData();
                    // Each entry is added only after it finishes parsing, so an exception inside
                    // ParseMissileParamData leaves the list holding just the earlier children.
                    m_oMissileParamDatas.Add(newVar);
                }
            }


            /// <summary>
            /// Writes the fields in a fixed order that Deserialize reads back one for one. Strings
            /// go through DataUtil.Write, numbers and flags through BinaryWriter directly. Lists
            /// are written as a count followed by their items, with -1 for null, so null and empty
            /// lists stay distinct. Adding, removing or reordering a field here needs the same
            /// change in Deserialize, or every later field in the stream is read at the wrong
            /// offset.
            /// </summary>
            public void Serialize(BinaryWriter bw)
            {
                DataUtil.Write(bw, m_strNodeName);
                DataUtil.Write(bw, m_strShadow);
                // TemplateID goes out as a 4-byte int, not as the attribute text. A non-numeric
                // TemplateID therefore reaches the stream only through the dictionary key.
                bw.Write(m_nTemplateID);
                DataUtil.Write(bw, m_strKind);
                DataUtil.Write(bw, m_strMainAssetID);
                DataUtil.Write(bw, m_strMissileName);
                DataUtil.Write(bw, m_strHitType);
                if (m_arrHitEffectID != null)
                {
                    int cnt = m_arrHitEffectID.Count;
                    // Example: IDs ["a", "b"] are written as the int 2 followed by the two
                    // strings; a null list is written as the single int -1.
                    bw.Write(cnt);
                    for (int i = 0; i < cnt; i++)
                    {
                        DataUtil.Write(bw, m_arrHitEffectID[i]);
                    }
                }
                else
                {
                    bw.Write(-1);
                }
                DataUtil.Write(bw, m_strFlyingSoundID);
                DataUtil.Write(bw, m_strFlyingEffectID);
                DataUtil.Write(bw, m_strExplodingSoundID);
                DataUtil.Write(bw, m_strExplodingEffectID);
                DataUtil.Write(bw, m_strStartSoundID);
                DataUtil.Write(bw, m_strStartEffectID);
                DataUtil.Write(bw, m_strHitGroundEffectID);
                DataUtil.Write(bw, m_strHitGroundSoundID);
                // BinaryWriter writes a bool as one byte, 1 for true and 0 for false.
                bw.Write(m_bAutoLaunche);
                DataUtil.Write(bw, m_strEffectAttachNode);
                DataUtil.Write(bw, m_strAnimationID);
                if (m_oMissileParamDatas != null)
                {
                    int cnt = m_oMissileParamDatas.Count;
                    bw.Write(cnt);
                    for (int i = 0; i < cnt; i++)
                    {
                        // Each parameter block is written inline with no length prefix, so a
                        // reader cannot skip a block without reading all of it.
                        m_oMissileParamDatas[i].Serialize(bw);
                    }
                }
                else
                {
                    bw.Write(-1);
                }
            }
            /// <summary>
            /// Reads the fields in exactly the order Serialize wrote them. xmlDoc and elementNode
            /// stay null, so later edits through AddMissileParamData or RemoveMissileParamData
            /// change only the list. Reading past the end of the stream throws EndOfStreamException
            /// from the BinaryReader.
            /// </summary>
            public void Deserialize(BinaryReader br)
            {
                m_strNodeName = DataUtil.ReadString(br);
                m_strShadow = DataUtil.ReadString(br);
                m_nTemplateID = br.ReadInt32();
                m_strKind = DataUtil.ReadString(br);
                m_strMainAssetID = DataUtil.ReadString(br);
                m_strMissileName = DataUtil.ReadString(br);
                m_strHitType = DataUtil.ReadString(br);
                int cnt = br.ReadInt32();
                // -1 leaves the list null, matching a null list at write time, and 0 creates an
                // empty list. Any other negative count makes the List constructor throw
                // ArgumentOutOfRangeException.
                if (cnt != -1)
                {
                    m_arrHitEffectID = new List<string>(cnt);
                    for (int i = 0; i < cnt; i++)
                    {
                        m_arrHitEffectID.Add(DataUtil.ReadString(br));
                    }
                }
                m_strFlyingSoundID = DataUtil.ReadString(br);
                m_strFlyingEffectID = DataUtil.ReadString(br);
                m_strExplodingSoundID = DataUtil.ReadString(br);
                m_strExplodingEffectID = DataUtil.ReadString(br);
                m_strStartSoundID = DataUtil.ReadString(br);
                m_strStartEffectID = DataUtil.ReadString(br);
                m_strHitGroundEffectID = DataUtil.ReadString(br);
                m_strHitGroundSoundID = DataUtil.ReadString(br);
                // ReadBoolean reads one byte and treats any nonzero value as true.
                m_bAutoLaunche = br.ReadBoolean();
                m_strEffectAttachNode = DataUtil.ReadString(br);
                m_strAnimationID = DataUtil.ReadString(br);
                // The counter variable is reused for the second list, and the -1 rule is the same.
                cnt = br.ReadInt32();
                if (cnt != -1)
                {
                    // No capacity is given here; the list grows as the blocks are read.
                    m_oMissileParamDatas = new List<MissileParamData>();
                    for (int i = 0; i < cnt; i++)
                    {
                        MissileParamData obj = new MissileParamData();
                        obj.Deserialize(br);
                        m_oMissileParamDatas.Add(obj);
                    }
                }
            }

            #endregion
            #region 嵌套定义
            /// <summary>
            /// 添加新的参数
            /// </summary>
            public void AddMissileParamData(MissileParamData obj, MissileParamData AfterObj = null)
            {
                // Objects created without parsing can have a null list, so the list is made when
                // first needed, before any insertion.
                if (m_oMissileParamDatas == null)
                {
                    m_oMissileParamDatas = new List<MissileParamData>();
                }

                // -1 means append at the end. It changes only when AfterObj is found in the list.
                int index = -1;
                // XML is touched only when this entry has both a document and an element, that is,
                // when it came from ParseMissileLaunchData. Otherwise AfterObj is ignored and obj
                // is simply appended to the list.
                if (xmlDoc != null && elementNode != null)
                {
                    // Detaching obj's previous element first means that moving an entry from
                    // another launch, or adding it again here, does not leave its old element
                    // behind under the old parent.
                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                    {
                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                    }
                    // The new element is created empty and named MissileParamData, and none of
                    // obj's field values are written into it as attributes. obj is then pointed at
                    // this element in place of its old one.
                    XmlElement xmlEle = xmlDoc.CreateElement("MissileParamData");

                    // Positioned insertion needs an AfterObj that has an element and a non-empty
                    // list to search. Every other case appends, both in the list and in the XML.
                    if (AfterObj != null && AfterObj.elementNode != null && m_oMissileParamDatas.Count > 0)
                    {
                        // Searches from the last entry backwards and stops at the first match. The
                        // test uses reference identity, since MissileParamData defines no ==
                        // operator. Example: for list [A, B, C] and AfterObj B, C is checked at 2,
                        // then B at 1, so index becomes 1.
                        for (int i = m_oMissileParamDatas.Count - 1; i > -1; i--)
                        {
                            if (m_oMissileParamDatas[i] == AfterObj)
                            {
                                index = i;
                                break;
                            }
                        }
                        // InsertBefore places the new element ahead of AfterObj's element, so the
                        // new entry lands before AfterObj, the same place the list insertion below
                        // uses. AfterObj's element must be a child of this elementNode, otherwise
                        // XmlNode.InsertBefore throws ArgumentException.
                        elementNode.InsertBefore(xmlEle, AfterObj.elementNode);
                    }
                    else
                    {
                        elementNode.AppendChild(xmlEle);
                    }

                    obj.xmlDoc = xmlDoc;
                    // From here on obj reads and edits through the new element, so nested Add
                    // calls on obj build their elements under it.
                    obj.elementNode = xmlEle;
                }

                if (index == -1)
                {
                    m_oMissileParamDatas.Add(obj);
                }
                else
                {
                    // Continuing the example, Insert(1, obj) turns [A, B, C] into [A, obj, B, C],
                    // and the XML holds obj's element just before B's, so list order and element
                    // order stay in step.
                    m_oMissileParamDatas.Insert(index, obj);
                }
            }

            ///<summary>
            /// 删除某个子结点
            ///</summary>
            public void RemoveMissileParamData(int index)
            {
                // Only the upper bound is checked. An index equal to or above Count, or a null
                // list, logs and returns, while a negative index passes the test and List.RemoveAt
                // throws ArgumentOutOfRangeException.
                if (m_oMissileParamDatas != null && index < m_oMissileParamDatas.Count)
                {
                    // The list entry is removed first. Its elementNode is not used to find the XML
                    // child; that child is found by position instead.
                    m_oMissileParamDatas.RemoveAt(index);
                }
                else
                {
                    // On a rejected index neither the list nor the XML changes.
                    LSLog.LogFormat((LSLogTag)5, "deleted failed index:{0} not availed", index);
                    return;
                }

                // Counts only element children when matching the index.
                int curIndex = 0;
                // The elementNode test is part of the loop condition, so for entries without XML
                // the loop never runs and only the list changes.
                for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
                {
                    XmlElement childElement = elementNode.ChildNodes[i] as XmlElement;
                    if (childElement == null)
                    {
                        continue;
                    }

                    // Example: with children [comment, A, B] and index 1, the comment is skipped,
                    // A is checked at curIndex 0, then B matches curIndex 1 and is removed.
                    // Stopping at the first match removes exactly one element.
                    if (curIndex == index)
                    {
                        elementNode.RemoveChild(childElement);
                        break;
                    }

                    curIndex++;

                }
            }

            #endregion
            #region 嵌套定义
            /// <summary>
            /// One launch parameter block: many scalar settings read from attributes, optional
            /// nested parts found by exact child tag name, and three lists built from children
            /// whose tag name contains a keyword. Like its parent it keeps its document and
            /// element, so its Add and Remove methods can edit the XML in step with the fields.
            /// Serialization writes every scalar, then a presence flag for each optional part, then
            /// each list as a count or -1.
            /// </summary>
            [Serializable]
            public class MissileParamData
            {
                #region 数据域
                /// <summary>
                /// Copied verbatim when present; like every string field here it stays null when
                /// the attribute is absent.
                /// </summary>
                public string m_strMissileParamType;
                public string m_strMissileName;
                /// <summary>
                /// Parsed with int.TryParse. An empty attribute is skipped, and non-numeric text is
                /// logged and leaves 0.
                /// </summary>
                public int m_nMissileTplID;
                public string m_strHeroUseType;
                public string m_strLaunchNode;
                public string m_strLaunchNode_1;
                public string m_strLaunchNode_2;
                /// <summary>
                /// Set from either a number or a member name. A number is cut to a byte before the
                /// cast, so "258" stores the same value as "2". A name is matched ignoring case,
                /// and an unknown name throws.
                /// </summary>
                public FlashToSelfType m_emFlashToSelfType;
                /// <summary>
                /// Like the other flags in this class, this is set true only by the exact attribute
                /// text "1".
                /// </summary>
                public bool m_bMoveToStayBoundary;
                public bool m_bLaunchStayBoundary;
                /// <summary>
                /// 发射音效ID
                /// </summary>
                public string m_strLaunchSound;
                /// <summary>
                /// 发射特效ID
                /// </summary>
                public string m_strLaunchEffect;
                public string m_strLaunchActiveAllyNodePath;
                public string m_strLaunchActiveEnemyNodePath;
                /// <summary>
                /// 飞行时间
                /// </summary>
                public int m_nFlyTime;
                /// <summary>
                /// Both times are plain ints from int.TryParse. No unit conversion or range check
                /// happens here, so negative values are stored as given.
                /// </summary>
                public int m_nLayTime;
                public int m_nLayWaitLaunchTime;
                public bool m_bActive;
                public int m_nLaunchWaitTime;
                /// <summary>
                /// The enum fields in this block are parsed like m_emFlashToSelfType and written to
                /// the stream as an int that holds only the low byte of the value.
                /// </summary>
                public eLauncherType m_emLaunchType;
                public eHitResult m_emHitRes;
                public bool m_bAttackSelf;
                public eDropResult m_emDropRes;
                /// <summary>
                /// 飞行时间到后的表现
                /// </summary>
                public eTimeOverResult m_emDestroyRes;
                /// <summary>
                /// 旋转方向为速度方向
                /// </summary>
                public bool m_bRotateToVel;
                /// <summary>
                /// 是否需要处理碰撞，服务器用
                /// </summary>
                public bool m_bBounding;
                /// <summary>
                /// 最大伤害次数
                /// </summary>
                public byte m_tMaxHurt;
                /// <summary>
                /// 光环ID
                /// </summary>
                public int m_nAuraID;
                /// <summary>
                /// 伤害间隔
                /// </summary>
                public int m_nHurtInterval;
                /// <summary>
                /// 接触地面后开始攻击
                /// </summary>
                public bool m_bGroundAttacking;
                /// <summary>
                /// 清除之前受击的单位
                /// </summary>
                public bool m_bAutoClearHurt;
                /// <summary>
                /// An int, not a flag: any integer text is stored as given, while LoopAutoAim on
                /// the next line is true only for "1".
                /// </summary>
                public int m_nAutoAim;
                public bool m_bLoopAutoAim;
                public int m_nAutoAimLauncherNum;
                /// <summary>
                /// 自动瞄准攻击类型
                /// </summary>
                public eAutoAimAttackType m_emAutoAimAttackType;
                /// <summary>
                /// Parsed and serialized without the byte narrowing used for the other enums here.
                /// The int goes straight into the enum and is written back as a full int, so values
                /// above 255 survive a round trip.
                /// </summary>
                public eNoTargetHandleType m_emNoTargetHandleType;
                /// <summary>
                /// 锁定目标
                /// </summary>
                public bool m_bLockTarg;
                /// <summary>
                /// 是否以按键状态控制
                /// </summary>
                public bool m_bKeyDownControl;
                /// <summary>
                /// 以按键状态控制时最大允许打开关闭次数，超出则缺省规则自动控制
                /// </summary>
                public byte m_tMaxKeyDownTimes;
                /// <summary>
                /// TraceType, TraceLockType and LockType in this class all narrow through a byte,
                /// both when parsed and when serialized.
                /// </summary>
                public eTraceType m_emTraceType;
                public eTraceLockType m_emTraceLockType;
                /// <summary>
                /// 追踪后是否失去目标或时间到点后的表现
                /// </summary>
                public eLockType m_emLockType;
                /// <summary>
                /// LockArea, LockAreaX, LockAreaZ and LockMaxY are independent ints; the parser
                /// does not check them against each other.
                /// </summary>
                public int m_nLockArea;
                /// <summary>
                /// 矩形区域X轴
                /// </summary>
                public int m_nLockAreaX;
                /// <summary>
                /// 矩形区域Z轴
                /// </summary>
                public int m_nLockAreaZ;
                public int m_nLockMaxY;
                public bool m_bIsInTheAir;
                public bool m_bIsMirror;
                /// <summary>
                /// 是否跟随面向
                /// </summary>
                public bool m_bMatchFace;
                public bool m_bFaceReverse;
                /// <summary>
                /// Copied verbatim; null when the attribute is absent.
                /// </summary>
                public string m_strBackNode;
                /// <summary>
                /// 是否跟随所有者进行变化
                /// </summary>
                public bool m_bChangeScaleByOwner;
                /// <summary>
                /// Kept as text rather than parsed, so any value, numeric or not, passes through to
                /// the stream unchanged.
                /// </summary>
                public string m_strDamageIndex;
                /// <summary>
                /// 多次伤害系数
                /// </summary>
                public int m_nMultipleAttack;
                /// <summary>
                /// 禁止躲开时间
                /// </summary>
                public int m_nForbidEscapeTime;
                /// <summary>
                /// 总次数阈值
                /// </summary>
                public int m_nLauncherTotalDamageLimitRate;
                public bool m_bMarkTarget;
                public bool m_bSearchMarkTarget;
                /// <summary>
                /// 伤害衰减次数万分比
                /// </summary>
                public int m_nAttackFallOffRate;
                /// <summary>
                /// X坐标偏移
                /// </summary>
                public PosPitch m_oPosPitch;
                /// <summary>
                /// 伤害参数
                /// </summary>
                public DamageParam m_oDamageParam;
                /// <summary>
                /// 寄生效果列表
                /// </summary>
                public Parasitic m_oParasitic;
                /// <summary>
                /// 粒子拉伸效果
                /// </summary>
                public Stretch m_oStretch;
                /// <summary>
                /// 自我闪影表现
                /// </summary>
                public OwnerFlash m_oOwnerFlash;
                /// <summary>
                /// 反弹效果
                /// </summary>
                public Bounce m_oBounce;
                /// <summary>
                /// 持续时间参数
                /// </summary>
                public DurParam m_oDurParam;
                /// <summary>
                /// 吸力参数
                /// </summary>
                public XplCommon.AdsorbForce m_oAdsorbForce;
                /// <summary>
                /// 捕获参数
                /// </summary>
                public CatchParam m_oCatchParam;
                /// <summary>
                /// 包围盒参数
                /// </summary>
                public BoundingData m_oBoundingData;
                /// <summary>
                /// 速度
                /// </summary>
                public Vel m_oVel;
                /// <summary>
                /// 加速度
                /// </summary>
                public Acc m_oAcc;
                /// <summary>
                /// 自动追踪速度
                /// </summary>
                public AutoAimVel m_oAutoAimVel;
                /// <summary>
                /// 旋转
                /// </summary>
                public Rotation m_oRotation;
                /// <summary>
                /// 缩放
                /// </summary>
                public Scale m_oScale;
                /// <summary>
                /// 背向偏移坐标
                /// </summary>
                public BackDeviationPos m_oBackDeviationPos;
                /// <summary>
                /// 弹道曲线
                /// </summary>
                public XplCommon.MoveCurve m_oMissileCurve;
                /// <summary>
                /// Optional nested part like the others above: null unless a direct child named
                /// exactly WarningEffect exists, and only the first such child is read.
                /// </summary>
                public WarningEffect m_oWarningEffect;
                /// <summary>
                /// 物理表现列表
                /// </summary>
                public List<XplCommon.AttackPhysEffect> m_oPhysicalEffects;
                /// <summary>
                /// 随机Missile表现列表
                /// </summary>
                public List<RandomMissile> m_oRandomMissiles;
                /// <summary>
                /// 事件触发后发射Missile列表
                /// </summary>
                public List<EventMissileHitLaunch> m_oEventMissileHitLaunchs;
                /// <summary>
                /// Optional part read from the first direct child named Secondary. Serialize marks
                /// its presence with a leading bool.
                /// </summary>
                public Secondary m_oSecondary;

                #endregion
                #region 存取器

                public XmlDocument xmlDoc { get; set; }
                /// <summary>
                /// Null for blocks made by Deserialize; the Add and Remove methods then change
                /// fields only.
                /// </summary>
                public XmlElement elementNode { get; set; }

                #endregion
                #region 功能函数

                /// <summary>
                /// Reads the attributes first, then one optional nested part per known child tag,
                /// then three lists gathered by scanning the children for tag names that contain a
                /// keyword, and Secondary last. Missing attributes leave fields as they were.
                /// Numeric text that fails TryParse is logged and skipped, but Enum.Parse on an
                /// unknown name, and int.Parse or long.Parse inside nested parts, throw and abort
                /// the load in LoadFromFile.
                /// </summary>
                public void ParseMissileParamData()
                {
                    if (elementNode.HasAttribute("MissileParamType"))
                    {
                        m_strMissileParamType = elementNode.GetAttribute("MissileParamType");
                    }
                    if (elementNode.HasAttribute("MissileName"))
                    {
                        m_strMissileName = elementNode.GetAttribute("MissileName");
                    }
                    if (elementNode.HasAttribute("MissileTplID"))
                    {
                        string tmpVal = elementNode.GetAttribute("MissileTplID");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            // Example: MissileTplID "1001" stores 1001, while "1001a" logs a parse
                            // error and keeps the previous value, which is 0 on a new object.
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nMissileTplID = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>MissileTplID parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("HeroUseType"))
                    {
                        m_strHeroUseType = elementNode.GetAttribute("HeroUseType");
                    }
                    if (elementNode.HasAttribute("LaunchNode"))
                    {
                        m_strLaunchNode = elementNode.GetAttribute("LaunchNode");
                    }
                    if (elementNode.HasAttribute("LaunchNode_1"))
                    {
                        m_strLaunchNode_1 = elementNode.GetAttribute("LaunchNode_1");
                    }
                    if (elementNode.HasAttribute("LaunchNode_2"))
                    {
                        m_strLaunchNode_2 = elementNode.GetAttribute("LaunchNode_2");
                    }
                    if (elementNode.HasAttribute("FlashToSelfType"))
                    {
                        string tmpVal = elementNode.GetAttribute("FlashToSelfType");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                // The int is narrowed to a byte first, wrapping around in the
                                // default unchecked context, so "256" becomes 0 and "-1" becomes
                                // 255 before the enum cast. The value is stored even if the enum
                                // defines no member for it.
                                m_emFlashToSelfType = (FlashToSelfType)(byte)etmpVal;
                            }
                            else
                            {
                                // Reached only when the text is not an int. Enum.Parse ignores
                                // case here and throws ArgumentException for a name the enum
                                // lacks; that exception leaves this method and ends the loop in
                                // LoadFromFile.
                                m_emFlashToSelfType = (FlashToSelfType)Enum.Parse(typeof(FlashToSelfType), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("MoveToStayBoundary"))
                    {
                        // The exact text "1" gives true and anything else false, so the value
                        // "true" turns this flag off.
                        m_bMoveToStayBoundary = (elementNode.GetAttribute("MoveToStayBoundary") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("LaunchStayBoundary"))
                    {
                        m_bLaunchStayBoundary = (elementNode.GetAttribute("LaunchStayBoundary") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("LaunchSound"))
                    {
                        m_strLaunchSound = elementNode.GetAttribute("LaunchSound");
                    }
                    if (elementNode.HasAttribute("LaunchEffect"))
                    {
                        m_strLaunchEffect = elementNode.GetAttribute("LaunchEffect");
                    }
                    if (elementNode.HasAttribute("LaunchActiveAllyNodePath"))
                    {
                        m_strLaunchActiveAllyNodePath = elementNode.GetAttribute("LaunchActiveAllyNodePath");
                    }
                    if (elementNode.HasAttribute("LaunchActiveEnemyNodePath"))
                    {
                        m_strLaunchActiveEnemyNodePath = elementNode.GetAttribute("LaunchActiveEnemyNodePath");
                    }
                    // Times and counts in this block share one pattern: present, non-empty text is
                    // parsed with int.TryParse, a failure is logged with the attribute name and
                    // value, and the field keeps its previous value.
                    if (elementNode.HasAttribute("FlyTime"))
                    {
                        string tmpVal = elementNode.GetAttribute("FlyTime");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nFlyTime = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>FlyTime parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LayTime"))
                    {
                        string tmpVal = elementNode.GetAttribute("LayTime");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nLayTime = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>LayTime parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LayWaitLaunchTime"))
                    {
                        string tmpVal = elementNode.GetAttribute("LayWaitLaunchTime");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nLayWaitLaunchTime = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>LayWaitLaunchTime parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    // Active follows the same exact-"1" rule as the other flags here.
                    if (elementNode.HasAttribute("Active"))
                    {
                        m_bActive = (elementNode.GetAttribute("Active") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("LaunchWaitTime"))
                    {
                        string tmpVal = elementNode.GetAttribute("LaunchWaitTime");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nLaunchWaitTime = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>LaunchWaitTime parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LaunchType"))
                    {
                        string tmpVal = elementNode.GetAttribute("LaunchType");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                // Example: LaunchType "3" stores (eLauncherType)3. A name is
                                // matched ignoring case, and numeric text takes the byte path
                                // first.
                                m_emLaunchType = (eLauncherType)(byte)etmpVal;
                            }
                            else
                            {
                                m_emLaunchType = (eLauncherType)Enum.Parse(typeof(eLauncherType), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("HitRes"))
                    {
                        string tmpVal = elementNode.GetAttribute("HitRes");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_emHitRes = (eHitResult)(byte)etmpVal;
                            }
                            else
                            {
                                m_emHitRes = (eHitResult)Enum.Parse(typeof(eHitResult), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("AttackSelf"))
                    {
                        // AttackSelf is a flag by the "1" rule; it sits between two enum
                        // attributes but is not parsed like them.
                        m_bAttackSelf = (elementNode.GetAttribute("AttackSelf") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("DropRes"))
                    {
                        string tmpVal = elementNode.GetAttribute("DropRes");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_emDropRes = (eDropResult)(byte)etmpVal;
                            }
                            else
                            {
                                m_emDropRes = (eDropResult)Enum.Parse(typeof(eDropResult), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("DestroyRes"))
                    {
                        string tmpVal = elementNode.GetAttribute("DestroyRes");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_emDestroyRes = (eTimeOverResult)(byte)etmpVal;
                            }
                            else
                            {
                                m_emDestroyRes = (eTimeOverResult)Enum.Parse(typeof(eTimeOverResult), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("RotateToVel"))
                    {
                        m_bRotateToVel = (elementNode.GetAttribute("RotateToVel") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("Bounding"))
                    {
                        m_bBounding = (elementNode.GetAttribute("Bounding") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("MaxHurt"))
                    {
                        string tmpVal = elementNode.GetAttribute("MaxHurt");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            byte etmpVal;
                            // MaxHurt is read as a byte, so only 0 to 255 is accepted. "256" or
                            // "-1" fail byte.TryParse, are logged, and leave the field unchanged.
                            if (byte.TryParse(tmpVal, out etmpVal))
                            {
                                m_tMaxHurt = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>MaxHurt parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("AuraID"))
                    {
                        string tmpVal = elementNode.GetAttribute("AuraID");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nAuraID = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>AuraID parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("HurtInterval"))
                    {
                        string tmpVal = elementNode.GetAttribute("HurtInterval");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nHurtInterval = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>HurtInterval parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("GroundAttacking"))
                    {
                        m_bGroundAttacking = (elementNode.GetAttribute("GroundAttacking") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("AutoClearHurt"))
                    {
                        m_bAutoClearHurt = (elementNode.GetAttribute("AutoClearHurt") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("AutoAim"))
                    {
                        string tmpVal = elementNode.GetAttribute("AutoAim");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nAutoAim = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>AutoAim parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LoopAutoAim"))
                    {
                        m_bLoopAutoAim = (elementNode.GetAttribute("LoopAutoAim") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("AutoAimLauncherNum"))
                    {
                        string tmpVal = elementNode.GetAttribute("AutoAimLauncherNum");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nAutoAimLauncherNum = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>AutoAimLauncherNum parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("AutoAimAttackType"))
                    {
                        string tmpVal = elementNode.GetAttribute("AutoAimAttackType");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_emAutoAimAttackType = (eAutoAimAttackType)(byte)etmpVal;
                            }
                            else
                            {
                                m_emAutoAimAttackType = (eAutoAimAttackType)Enum.Parse(typeof(eAutoAimAttackType), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("NoTargetHandleType"))
                    {
                        string tmpVal = elementNode.GetAttribute("NoTargetHandleType");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                // Direct int cast with no byte step, unlike the other enums parsed
                                // in this method.
                                m_emNoTargetHandleType = (eNoTargetHandleType)etmpVal;
                            }
                            else
                            {
                                m_emNoTargetHandleType = (eNoTargetHandleType)Enum.Parse(typeof(eNoTargetHandleType), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LockTarg"))
                    {
                        m_bLockTarg = (elementNode.GetAttribute("LockTarg") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("KeyDownControl"))
                    {
                        m_bKeyDownControl = (elementNode.GetAttribute("KeyDownControl") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("MaxKeyDownTimes"))
                    {
                        string tmpVal = elementNode.GetAttribute("MaxKeyDownTimes");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            byte etmpVal;
                            // Same byte range as MaxHurt: "300" is rejected and logged.
                            if (byte.TryParse(tmpVal, out etmpVal))
                            {
                                m_tMaxKeyDownTimes = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>MaxKeyDownTimes parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("TraceType"))
                    {
                        string tmpVal = elementNode.GetAttribute("TraceType");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_emTraceType = (eTraceType)(byte)etmpVal;
                            }
                            else
                            {
                                // Enum.Parse also accepts a comma-separated list of names and
                                // combines them, so text of that form is not rejected here.
                                m_emTraceType = (eTraceType)Enum.Parse(typeof(eTraceType), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("TraceLockType"))
                    {
                        string tmpVal = elementNode.GetAttribute("TraceLockType");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_emTraceLockType = (eTraceLockType)(byte)etmpVal;
                            }
                            else
                            {
                                m_emTraceLockType = (eTraceLockType)Enum.Parse(typeof(eTraceLockType), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LockType"))
                    {
                        string tmpVal = elementNode.GetAttribute("LockType");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_emLockType = (eLockType)(byte)etmpVal;
                            }
                            else
                            {
                                m_emLockType = (eLockType)Enum.Parse(typeof(eLockType), tmpVal, true);
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LockArea"))
                    {
                        string tmpVal = elementNode.GetAttribute("LockArea");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nLockArea = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>LockArea parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LockAreaX"))
                    {
                        string tmpVal = elementNode.GetAttribute("LockAreaX");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nLockAreaX = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>LockAreaX parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LockAreaZ"))
                    {
                        string tmpVal = elementNode.GetAttribute("LockAreaZ");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nLockAreaZ = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>LockAreaZ parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LockMaxY"))
                    {
                        string tmpVal = elementNode.GetAttribute("LockMaxY");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nLockMaxY = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>LockMaxY parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("IsInTheAir"))
                    {
                        m_bIsInTheAir = (elementNode.GetAttribute("IsInTheAir") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("IsMirror"))
                    {
                        m_bIsMirror = (elementNode.GetAttribute("IsMirror") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("MatchFace"))
                    {
                        m_bMatchFace = (elementNode.GetAttribute("MatchFace") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("FaceReverse"))
                    {
                        m_bFaceReverse = (elementNode.GetAttribute("FaceReverse") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("BackNode"))
                    {
                        m_strBackNode = elementNode.GetAttribute("BackNode");
                    }
                    if (elementNode.HasAttribute("ChangeScaleByOwner"))
                    {
                        m_bChangeScaleByOwner = (elementNode.GetAttribute("ChangeScaleByOwner") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("DamageIndex"))
                    {
                        m_strDamageIndex = elementNode.GetAttribute("DamageIndex");
                    }
                    if (elementNode.HasAttribute("MultipleAttack"))
                    {
                        string tmpVal = elementNode.GetAttribute("MultipleAttack");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nMultipleAttack = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>MultipleAttack parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("ForbidEscapeTime"))
                    {
                        string tmpVal = elementNode.GetAttribute("ForbidEscapeTime");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nForbidEscapeTime = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>ForbidEscapeTime parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("LauncherTotalDamageLimitRate"))
                    {
                        string tmpVal = elementNode.GetAttribute("LauncherTotalDamageLimitRate");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                m_nLauncherTotalDamageLimitRate = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>LauncherTotalDamageLimitRate parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    if (elementNode.HasAttribute("MarkTarget"))
                    {
                        m_bMarkTarget = (elementNode.GetAttribute("MarkTarget") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("SearchMarkTarget"))
                    {
                        m_bSearchMarkTarget = (elementNode.GetAttribute("SearchMarkTarget") == "1" ? true : false);
                    }
                    if (elementNode.HasAttribute("AttackFallOffRate"))
                    {
                        string tmpVal = elementNode.GetAttribute("AttackFallOffRate");
                        if (!string.IsNullOrEmpty(tmpVal))
                        {
                            int etmpVal;
                            if (int.TryParse(tmpVal, out etmpVal))
                            {
                                // AttackFallOffRate is stored as the integer given; no scaling is
                                // applied while parsing.
                                m_nAttackFallOffRate = etmpVal;
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"<color=orange>AttackFallOffRate parse error,value is " + tmpVal + "</color>");
                            }
                        }
                    }
                    // Optional parts are found with SelectSingleNode on the bare tag name, which
                    // looks only at direct children, is case-sensitive and returns the first
                    // match. A second PosPitch child is ignored, and a missing one leaves
                    // m_oPosPitch null, which Serialize records as false.
                    XmlElement posPitchElement = elementNode.SelectSingleNode("PosPitch") as XmlElement;
                    if (posPitchElement != null)
                    {
                        m_oPosPitch = new PosPitch();
                        m_oPosPitch.xmlDoc = xmlDoc;
                        m_oPosPitch.elementNode = posPitchElement;
                        // The part gets the shared document and its own element before parsing,
                        // the same order its parent followed.
                        m_oPosPitch.ParsePosPitch();
                    }
                    // DamageParam holds a single text attribute, which is not checked here.
                    XmlElement damageParamElement = elementNode.SelectSingleNode("DamageParam") as XmlElement;
                    if (damageParamElement != null)
                    {
                        m_oDamageParam = new DamageParam();
                        m_oDamageParam.xmlDoc = xmlDoc;
                        m_oDamageParam.elementNode = damageParamElement;
                        m_oDamageParam.ParseDamageParam();
                    }
                    // Parasitic parses its own element children as effects, so any element placed
                    // under Parasitic becomes a ParasiticEffect.
                    XmlElement parasiticElement = elementNode.SelectSingleNode("Parasitic") as XmlElement;
                    if (parasiticElement != null)
                    {
                        m_oParasitic = new Parasitic();
                        m_oParasitic.xmlDoc = xmlDoc;
                        m_oParasitic.elementNode = parasiticElement;
                        m_oParasitic.ParseParasitic();
                    }
                    // Stretch in turn reads up to three stage children.
                    XmlElement stretchElement = elementNode.SelectSingleNode("Stretch") as XmlElement;
                    if (stretchElement != null)
                    {
                        m_oStretch = new Stretch();
                        m_oStretch.xmlDoc = xmlDoc;
                        m_oStretch.elementNode = stretchElement;
                        m_oStretch.ParseStretch();
                    }
                    XmlElement ownerFlashElement = elementNode.SelectSingleNode("OwnerFlash") as XmlElement;
                    if (ownerFlashElement != null)
                    {
                        m_oOwnerFlash = new OwnerFlash();
                        m_oOwnerFlash.xmlDoc = xmlDoc;
                        m_oOwnerFlash.elementNode = ownerFlashElement;
                        m_oOwnerFlash.ParseOwnerFlash();
                    }
                    XmlElement bounceElement = elementNode.SelectSingleNode("Bounce") as XmlElement;
                    if (bounceElement != null)
                    {
                        m_oBounce = new Bounce();
                        m_oBounce.xmlDoc = xmlDoc;
                        m_oBounce.elementNode = bounceElement;
                        m_oBounce.ParseBounce();
                    }
                    XmlElement durParamElement = elementNode.SelectSingleNode("DurParam") as XmlElement;
                    if (durParamElement != null)
                    {
                        m_oDurParam = new DurParam();
                        m_oDurParam.xmlDoc = xmlDoc;
                        m_oDurParam.elementNode = durParamElement;
                        m_oDurParam.ParseDurParam();
                    }
                    // AdsorbForce is a shared type from XplCommon; its parsing and its stream
                    // layout come from that type's own methods.
                    XmlElement adsorbForceElement = elementNode.SelectSingleNode("AdsorbForce") as XmlElement;
                    if (adsorbForceElement != null)
                    {
                        m_oAdsorbForce = new XplCommon.AdsorbForce();
                        m_oAdsorbForce.xmlDoc = xmlDoc;
                        m_oAdsorbForce.elementNode = adsorbForceElement;
                        m_oAdsorbForce.ParseAdsorbForce();
                    }
                    XmlElement catchParamElement = elementNode.SelectSingleNode("CatchParam") as XmlElement;
                    if (catchParamElement != null)
                    {
                        m_oCatchParam = new CatchParam();
                        m_oCatchParam.xmlDoc = xmlDoc;
                        m_oCatchParam.elementNode = catchParamElement;
                        m_oCatchParam.ParseCatchParam();
                    }
                    XmlElement boundingDataElement = elementNode.SelectSingleNode("BoundingData") as XmlElement;
                    if (boundingDataElement != null)
                    {
                        m_oBoundingData = new BoundingData();
                        m_oBoundingData.xmlDoc = xmlDoc;
                        m_oBoundingData.elementNode = boundingDataElement;
                        m_oBoundingData.ParseBoundingData();
                    }
                    // The bare name Vel matches only a child named exactly Vel, so AutoAimVel
                    // children are not picked up here; they are read separately below.
                    XmlElement velElement = elementNode.SelectSingleNode("Vel") as XmlElement;
                    if (velElement != null)
                    {
                        m_oVel = new Vel();
                        m_oVel.xmlDoc = xmlDoc;
                        m_oVel.elementNode = velElement;
                        m_oVel.ParseVel();
                    }
                    XmlElement accElement = elementNode.SelectSingleNode("Acc") as XmlElement;
                    if (accElement != null)
                    {
                        m_oAcc = new Acc();
                        m_oAcc.xmlDoc = xmlDoc;
                        m_oAcc.elementNode = accElement;
                        m_oAcc.ParseAcc();
                    }
                    XmlElement autoAimVelElement = elementNode.SelectSingleNode("AutoAimVel") as XmlElement;
                    if (autoAimVelElement != null)
                    {
                        m_oAutoAimVel = new AutoAimVel();
                        m_oAutoAimVel.xmlDoc = xmlDoc;
                        m_oAutoAimVel.elementNode = autoAimVelElement;
                        m_oAutoAimVel.ParseAutoAimVel();
                    }
                    XmlElement rotationElement = elementNode.SelectSingleNode("Rotation") as XmlElement;
                    if (rotationElement != null)
                    {
                        m_oRotation = new Rotation();
                        m_oRotation.xmlDoc = xmlDoc;
                        m_oRotation.elementNode = rotationElement;
                        m_oRotation.ParseRotation();
                    }
                    XmlElement scaleElement = elementNode.SelectSingleNode("Scale") as XmlElement;
                    if (scaleElement != null)
                    {
                        m_oScale = new Scale();
                        m_oScale.xmlDoc = xmlDoc;
                        m_oScale.elementNode = scaleElement;
                        m_oScale.ParseScale();
                    }
                    XmlElement backDeviationPosElement = elementNode.SelectSingleNode("BackDeviationPos") as XmlElement;
                    if (backDeviationPosElement != null)
                    {
                        m_oBackDeviationPos = new BackDeviationPos();
                        m_oBackDeviationPos.xmlDoc = xmlDoc;
                        m_oBackDeviationPos.elementNode = backDeviationPosElement;
                        m_oBackDeviationPos.ParseBackDeviationPos();
                    }
                    // The child tag is MissileCurve, while the object is an XplCommon.MoveCurve
                    // parsed with ParseMoveCurve.
                    XmlElement missileCurveElement = elementNode.SelectSingleNode("MissileCurve") as XmlElement;
                    if (missileCurveElement != null)
                    {
                        m_oMissileCurve = new XplCommon.MoveCurve();
                        m_oMissileCurve.xmlDoc = xmlDoc;
                        m_oMissileCurve.elementNode = missileCurveElement;
                        m_oMissileCurve.ParseMoveCurve();
                    }
                    XmlElement warningEffectElement = elementNode.SelectSingleNode("WarningEffect") as XmlElement;
                    if (warningEffectElement != null)
                    {
                        m_oWarningEffect = new WarningEffect();
                        m_oWarningEffect.xmlDoc = xmlDoc;
                        m_oWarningEffect.elementNode = warningEffectElement;
                        m_oWarningEffect.ParseWarningEffect();
                    }
                    // Always a new list, so it is never null after parsing. The filter uses
                    // string.Contains, an ordinal, case-sensitive substring test: a child named
                    // PhysicalEffect or PhysicalEffect2 is taken, while physicalEffect is not.
                    m_oPhysicalEffects = new List<XplCommon.AttackPhysEffect>();
                    for (int index = 0; index < elementNode.ChildNodes.Count; index++)
                    {
                        XmlElement childElement = elementNode.ChildNodes[index] as XmlElement;
                        if (childElement == null)
                        {
                            continue;
                        }
                        // Children that fail this test are skipped silently, so a misspelt tag
                        // simply yields no entry.
                        if (!childElement.Name.Contains("PhysicalEffect"))
                            continue;
                        XplCommon.AttackPhysEffect newVar = new XplCommon.AttackPhysEffect();
                        newVar.xmlDoc = xmlDoc;
                        newVar.elementNode = childElement;
                        newVar.ParseAttackPhysEffect();
                        m_oPhysicalEffects.Add(newVar);
                    }
                    // A second full pass over the children: any tag containing RandomMissile
                    // qualifies, in document order.
                    m_oRandomMissiles = new List<RandomMissile>();
                    for (int index = 0; index < elementNode.ChildNodes.Count; index++)
                    {
                        XmlElement childElement = elementNode.ChildNodes[index] as XmlElement;
                        if (childElement == null)
                        {
                            continue;
                        }
                        if (!childElement.Name.Contains("RandomMissile"))
                            continue;
                        RandomMissile newVar = new RandomMissile();
                        newVar.xmlDoc = xmlDoc;
                        newVar.elementNode = childElement;
                        newVar.ParseRandomMissile();
                        m_oRandomMissiles.Add(newVar);
                    }
                    // A third pass, for tags containing EventMissileHitLaunch. Each pass is
                    // independent, so a child whose name contained two keywords would appear in
                    // both lists.
                    m_oEventMissileHitLaunchs = new List<EventMissileHitLaunch>();
                    for (int index = 0; index < elementNode.ChildNodes.Count; index++)
                    {
                        XmlElement childElement = elementNode.ChildNodes[index] as XmlElement;
                        if (childElement == null)
                        {
                            continue;
                        }
                        if (!childElement.Name.Contains("EventMissileHitLaunch"))
                            continue;
                        EventMissileHitLaunch newVar = new EventMissileHitLaunch();
                        newVar.xmlDoc = xmlDoc;
                        newVar.elementNode = childElement;
                        newVar.ParseEventMissileHitLaunch();
                        m_oEventMissileHitLaunchs.Add(newVar);
                    }
                    // Secondary is read last, but its position in the XML does not matter because
                    // the lookup is by name.
                    XmlElement secondaryElement = elementNode.SelectSingleNode("Secondary") as XmlElement;
                    if (secondaryElement != null)
                    {
                        m_oSecondary = new Secondary();
                        m_oSecondary.xmlDoc = xmlDoc;
                        m_oSecondary.elementNode = secondaryElement;
                        m_oSecondary.ParseSecondary();
                    }
                }

                #endregion
                #region 序列化相关


                /// <summary>
                /// Writes all scalar fields in declaration order, then a bool flag for each
                /// optional part followed by the part's own data when present, then each list as a
                /// count or -1, then Secondary. Enums are stored as 4-byte ints holding only the
                /// low byte of the value, except NoTargetHandleType, which is stored whole.
                /// Deserialize must match this sequence exactly.
                /// </summary>
                public void Serialize(BinaryWriter bw)
                {
                    DataUtil.Write(bw, m_strMissileParamType);
                    DataUtil.Write(bw, m_strMissileName);
                    bw.Write(m_nMissileTplID);
                    DataUtil.Write(bw, m_strHeroUseType);
                    DataUtil.Write(bw, m_strLaunchNode);
                    DataUtil.Write(bw, m_strLaunchNode_1);
                    DataUtil.Write(bw, m_strLaunchNode_2);
                    // Example: an enum value of 3 is written as the bytes 03 00 00 00. The byte
                    // cast means a value of 300 would be written as 44, since 300 mod 256 is 44.
                    bw.Write((int)(byte)m_emFlashToSelfType);
                    bw.Write(m_bMoveToStayBoundary);
                    bw.Write(m_bLaunchStayBoundary);
                    DataUtil.Write(bw, m_strLaunchSound);
                    DataUtil.Write(bw, m_strLaunchEffect);
                    DataUtil.Write(bw, m_strLaunchActiveAllyNodePath);
                    DataUtil.Write(bw, m_strLaunchActiveEnemyNodePath);
                    bw.Write(m_nFlyTime);
                    bw.Write(m_nLayTime);
                    bw.Write(m_nLayWaitLaunchTime);
                    bw.Write(m_bActive);
                    bw.Write(m_nLaunchWaitTime);
                    bw.Write((int)(byte)m_emLaunchType);
                    bw.Write((int)(byte)m_emHitRes);
                    bw.Write(m_bAttackSelf);
                    bw.Write((int)(byte)m_emDropRes);
                    bw.Write((int)(byte)m_emDestroyRes);
                    bw.Write(m_bRotateToVel);
                    bw.Write(m_bBounding);
                    // MaxHurt is written as a single byte because the field is a byte; Deserialize
                    // reads it with ReadByte.
                    bw.Write(m_tMaxHurt);
                    bw.Write(m_nAuraID);
                    bw.Write(m_nHurtInterval);
                    bw.Write(m_bGroundAttacking);
                    bw.Write(m_bAutoClearHurt);
                    bw.Write(m_nAutoAim);
                    bw.Write(m_bLoopAutoAim);
                    bw.Write(m_nAutoAimLauncherNum);
                    bw.Write((int)(byte)m_emAutoAimAttackType);
                    // A full int with no byte narrowing, to match how this enum is parsed and read
                    // back.
                    bw.Write((int)m_emNoTargetHandleType);
                    bw.Write(m_bLockTarg);
                    bw.Write(m_bKeyDownControl);
                    bw.Write(m_tMaxKeyDownTimes);
                    bw.Write((int)(byte)m_emTraceType);
                    bw.Write((int)(byte)m_emTraceLockType);
                    bw.Write((int)(byte)m_emLockType);
                    bw.Write(m_nLockArea);
                    bw.Write(m_nLockAreaX);
                    bw.Write(m_nLockAreaZ);
                    bw.Write(m_nLockMaxY);
                    bw.Write(m_bIsInTheAir);
                    bw.Write(m_bIsMirror);
                    bw.Write(m_bMatchFace);
                    bw.Write(m_bFaceReverse);
                    DataUtil.Write(bw, m_strBackNode);
                    bw.Write(m_bChangeScaleByOwner);
                    DataUtil.Write(bw, m_strDamageIndex);
                    bw.Write(m_nMultipleAttack);
                    bw.Write(m_nForbidEscapeTime);
                    bw.Write(m_nLauncherTotalDamageLimitRate);
                    bw.Write(m_bMarkTarget);
                    bw.Write(m_bSearchMarkTarget);
                    bw.Write(m_nAttackFallOffRate);
                    // Presence flag: true followed by the part's data, or false on its own.
                    // Deserialize reads the flag and creates the part only when it is true.
                    if (m_oPosPitch != null)
                    {
                        bw.Write(true);
                        m_oPosPitch.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oDamageParam != null)
                    {
                        bw.Write(true);
                        m_oDamageParam.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oParasitic != null)
                    {
                        bw.Write(true);
                        m_oParasitic.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oStretch != null)
                    {
                        bw.Write(true);
                        m_oStretch.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oOwnerFlash != null)
                    {
                        bw.Write(true);
                        m_oOwnerFlash.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oBounce != null)
                    {
                        bw.Write(true);
                        m_oBounce.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oDurParam != null)
                    {
                        bw.Write(true);
                        m_oDurParam.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oAdsorbForce != null)
                    {
                        bw.Write(true);
                        m_oAdsorbForce.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oCatchParam != null)
                    {
                        bw.Write(true);
                        m_oCatchParam.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oBoundingData != null)
                    {
                        bw.Write(true);
                        m_oBoundingData.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oVel != null)
                    {
                        bw.Write(true);
                        m_oVel.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oAcc != null)
                    {
                        bw.Write(true);
                        m_oAcc.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oAutoAimVel != null)
                    {
                        bw.Write(true);
                        m_oAutoAimVel.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oRotation != null)
                    {
                        bw.Write(true);
                        m_oRotation.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oScale != null)
                    {
                        bw.Write(true);
                        m_oScale.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oBackDeviationPos != null)
                    {
                        bw.Write(true);
                        m_oBackDeviationPos.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                    if (m_oMissileCurve != null)
                    {
                        bw.Write(true);
                        m_oMissileCurve.Serialize(bw);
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
                    // Lists use a count prefix, and -1 marks null so that Deserialize leaves the
                    // list null. After parsing these lists are never null, so -1 appears only for
                    // blocks built some other way.
                    if (m_oPhysicalEffects != null)
                    {
                        int cnt = m_oPhysicalEffects.Count;
                        bw.Write(cnt);
                        for (int i = 0; i < cnt; i++)
                        {
                            m_oPhysicalEffects[i].Serialize(bw);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                    if (m_oRandomMissiles != null)
                    {
                        int cnt = m_oRandomMissiles.Count;
                        bw.Write(cnt);
                        for (int i = 0; i < cnt; i++)
                        {
                            m_oRandomMissiles[i].Serialize(bw);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                    if (m_oEventMissileHitLaunchs != null)
                    {
                        int cnt = m_oEventMissileHitLaunchs.Count;
                        bw.Write(cnt);
                        for (int i = 0; i < cnt; i++)
                        {
                            m_oEventMissileHitLaunchs[i].Serialize(bw);
                        }
                    }
                    else
                    {
                        bw.Write(-1);
                    }
                    if (m_oSecondary != null)
                    {
                        bw.Write(true);
                        m_oSecondary.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
                /// <summary>
                /// Mirror of Serialize: reads each field with the same order and types, creates
                /// optional parts only when their flag is true, and creates lists only when their
                /// count is not -1. xmlDoc and elementNode stay null here and in every nested part.
                /// </summary>
                public void Deserialize(BinaryReader br)
                {
                    m_strMissileParamType = DataUtil.ReadString(br);
                    m_strMissileName = DataUtil.ReadString(br);
                    m_nMissileTplID = br.ReadInt32();
                    m_strHeroUseType = DataUtil.ReadString(br);
                    m_strLaunchNode = DataUtil.ReadString(br);
                    m_strLaunchNode_1 = DataUtil.ReadString(br);
                    m_strLaunchNode_2 = DataUtil.ReadString(br);
                    // The int is narrowed to a byte before the enum cast, matching the write side,
                    // so a stream value of 258 would become 2.
                    m_emFlashToSelfType = (FlashToSelfType)(byte)br.ReadInt32();
                    m_bMoveToStayBoundary = br.ReadBoolean();
                    m_bLaunchStayBoundary = br.ReadBoolean();
                    m_strLaunchSound = DataUtil.ReadString(br);
                    m_strLaunchEffect = DataUtil.ReadString(br);
                    m_strLaunchActiveAllyNodePath = DataUtil.ReadString(br);
                    m_strLaunchActiveEnemyNodePath = DataUtil.ReadString(br);
                    m_nFlyTime = br.ReadInt32();
                    m_nLayTime = br.ReadInt32();
                    m_nLayWaitLaunchTime = br.ReadInt32();
                    m_bActive = br.ReadBoolean();
                    m_nLaunchWaitTime = br.ReadInt32();
                    m_emLaunchType = (eLauncherType)(byte)br.ReadInt32();
                    m_emHitRes = (eHitResult)(byte)br.ReadInt32();
                    m_bAttackSelf = br.ReadBoolean();
                    m_emDropRes = (eDropResult)(byte)br.ReadInt32();
                    m_emDestroyRes = (eTimeOverResult)(byte)br.ReadInt32();
                    m_bRotateToVel = br.ReadBoolean();
                    m_bBounding = br.ReadBoolean();
                    // One byte, matching the single-byte write of m_tMaxHurt.
                    m_tMaxHurt = br.ReadByte();
                    m_nAuraID = br.ReadInt32();
                    m_nHurtInterval = br.ReadInt32();
                    m_bGroundAttacking = br.ReadBoolean();
                    m_bAutoClearHurt = br.ReadBoolean();
                    m_nAutoAim = br.ReadInt32();
                    m_bLoopAutoAim = br.ReadBoolean();
                    m_nAutoAimLauncherNum = br.ReadInt32();
                    m_emAutoAimAttackType = (eAutoAimAttackType)(byte)br.ReadInt32();
                    // Read as a full int with no narrowing, matching the write side.
                    m_emNoTargetHandleType = (eNoTargetHandleType)br.ReadInt32();
                    m_bLockTarg = br.ReadBoolean();
                    m_bKeyDownControl = br.ReadBoolean();
                    m_tMaxKeyDownTimes = br.ReadByte();
                    m_emTraceType = (eTraceType)(byte)br.ReadInt32();
                    m_emTraceLockType = (eTraceLockType)(byte)br.ReadInt32();
                    m_emLockType = (eLockType)(byte)br.ReadInt32();
                    m_nLockArea = br.ReadInt32();
                    m_nLockAreaX = br.ReadInt32();
                    m_nLockAreaZ = br.ReadInt32();
                    m_nLockMaxY = br.ReadInt32();
                    m_bIsInTheAir = br.ReadBoolean();
                    m_bIsMirror = br.ReadBoolean();
                    m_bMatchFace = br.ReadBoolean();
                    m_bFaceReverse = br.ReadBoolean();
                    m_strBackNode = DataUtil.ReadString(br);
                    m_bChangeScaleByOwner = br.ReadBoolean();
                    m_strDamageIndex = DataUtil.ReadString(br);
                    m_nMultipleAttack = br.ReadInt32();
                    m_nForbidEscapeTime = br.ReadInt32();
                    m_nLauncherTotalDamageLimitRate = br.ReadInt32();
                    m_bMarkTarget = br.ReadBoolean();
                    m_bSearchMarkTarget = br.ReadBoolean();
                    m_nAttackFallOffRate = br.ReadInt32();
                    // Each flag must be read even when it is false, because it still takes one
                    // byte in the stream.
                    if (br.ReadBoolean())
                    {
                        m_oPosPitch = new PosPitch();
                        m_oPosPitch.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oDamageParam = new DamageParam();
                        m_oDamageParam.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oParasitic = new Parasitic();
                        m_oParasitic.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oStretch = new Stretch();
                        m_oStretch.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oOwnerFlash = new OwnerFlash();
                        m_oOwnerFlash.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oBounce = new Bounce();
                        m_oBounce.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oDurParam = new DurParam();
                        m_oDurParam.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oAdsorbForce = new XplCommon.AdsorbForce();
                        m_oAdsorbForce.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oCatchParam = new CatchParam();
                        m_oCatchParam.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oBoundingData = new BoundingData();
                        m_oBoundingData.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oVel = new Vel();
                        m_oVel.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oAcc = new Acc();
                        m_oAcc.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oAutoAimVel = new AutoAimVel();
                        m_oAutoAimVel.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oRotation = new Rotation();
                        m_oRotation.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oScale = new Scale();
                        m_oScale.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oBackDeviationPos = new BackDeviationPos();
                        m_oBackDeviationPos.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oMissileCurve = new XplCommon.MoveCurve();
                        m_oMissileCurve.Deserialize(br);
                    }
                    if (br.ReadBoolean())
                    {
                        m_oWarningEffect = new WarningEffect();
                        m_oWarningEffect.Deserialize(br);
                    }
                    // A count of -1 leaves m_oPhysicalEffects null, and 0 creates an empty list.
                    int cnt = br.ReadInt32();
                    if (cnt != -1)
                    {
                        m_oPhysicalEffects = new List<XplCommon.AttackPhysEffect>();
                        for (int i = 0; i < cnt; i++)
                        {
                            XplCommon.AttackPhysEffect obj = new XplCommon.AttackPhysEffect();
                            obj.Deserialize(br);
                            m_oPhysicalEffects.Add(obj);
                        }
                    }
                    cnt = br.ReadInt32();
                    if (cnt != -1)
                    {
                        m_oRandomMissiles = new List<RandomMissile>();
                        for (int i = 0; i < cnt; i++)
                        {
                            RandomMissile obj = new RandomMissile();
                            obj.Deserialize(br);
                            m_oRandomMissiles.Add(obj);
                        }
                    }
                    cnt = br.ReadInt32();
                    if (cnt != -1)
                    {
                        m_oEventMissileHitLaunchs = new List<EventMissileHitLaunch>();
                        for (int i = 0; i < cnt; i++)
                        {
                            EventMissileHitLaunch obj = new EventMissileHitLaunch();
                            obj.Deserialize(br);
                            m_oEventMissileHitLaunchs.Add(obj);
                        }
                    }
                    if (br.ReadBoolean())
                    {
                        m_oSecondary = new Secondary();
                        m_oSecondary.Deserialize(br);
                    }
                }

                #endregion
                #region 嵌套定义
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddPosPitch(PosPitch obj)
                {
                    // XML is edited only when this block has a document and an element. In that
                    // case obj is taken only if no PosPitch child exists yet; with one already
                    // present, neither m_oPosPitch nor the XML changes and obj is left as it was.
                    // Without XML, obj simply replaces the field.
                    if (xmlDoc != null && elementNode != null)
                    {
                        // Whether a part exists is judged from the XML, not from m_oPosPitch, so a
                        // field set earlier without a matching child does not block the add.
                        XmlElement xmlEle = elementNode.SelectSingleNode("PosPitch") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oPosPitch = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    // Detaching obj's old element keeps it from staying under its
                                    // previous parent.
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                // The new PosPitch element is empty and appended as the last
                                // child; obj's list values are not written into attributes here,
                                // and obj is pointed at the new element.
                                xmlEle = xmlDoc.CreateElement("PosPitch");
                                elementNode.AppendChild(xmlEle);
                                m_oPosPitch.xmlDoc = xmlDoc;
                                m_oPosPitch.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        // With no XML behind this block, any existing value is overwritten without
                        // checks.
                        m_oPosPitch = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddDamageParam(DamageParam obj)
                {
                    // Same rule as AddPosPitch: with XML present, an existing DamageParam child
                    // makes the call do nothing; otherwise obj becomes the field and gets a new
                    // empty element at the end of this block's children.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("DamageParam") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oDamageParam = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("DamageParam");
                                elementNode.AppendChild(xmlEle);
                                m_oDamageParam.xmlDoc = xmlDoc;
                                m_oDamageParam.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oDamageParam = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddParasitic(Parasitic obj)
                {
                    // When obj is taken, only obj's own element is replaced. Its ParasiticEffect
                    // entries keep referring to elements in the old subtree that was just
                    // detached, not to children of the new empty Parasitic element.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Parasitic") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oParasitic = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("Parasitic");
                                elementNode.AppendChild(xmlEle);
                                m_oParasitic.xmlDoc = xmlDoc;
                                m_oParasitic.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oParasitic = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddStretch(Stretch obj)
                {
                    // The stage parts already on obj are not rebuilt under the new element;
                    // AddStage calls made on obj afterwards create their elements under it.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Stretch") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oStretch = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("Stretch");
                                elementNode.AppendChild(xmlEle);
                                m_oStretch.xmlDoc = xmlDoc;
                                m_oStretch.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oStretch = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddOwnerFlash(OwnerFlash obj)
                {
                    // An existing OwnerFlash child, found by exact name, leaves everything
                    // unchanged; otherwise obj is taken and given a new empty element.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("OwnerFlash") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oOwnerFlash = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("OwnerFlash");
                                elementNode.AppendChild(xmlEle);
                                m_oOwnerFlash.xmlDoc = xmlDoc;
                                m_oOwnerFlash.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oOwnerFlash = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddBounce(Bounce obj)
                {
                    // The new Bounce element is empty, so obj's ele entries and the XML children
                    // under the new element differ until entries are added through Addele.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Bounce") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oBounce = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("Bounce");
                                elementNode.AppendChild(xmlEle);
                                m_oBounce.xmlDoc = xmlDoc;
                                m_oBounce.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oBounce = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddDurParam(DurParam obj)
                {
                    // Adds a DurParam part under the same exact-name, add-only-if-absent rule as
                    // the other single parts.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("DurParam") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oDurParam = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("DurParam");
                                elementNode.AppendChild(xmlEle);
                                m_oDurParam.xmlDoc = xmlDoc;
                                m_oDurParam.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oDurParam = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddAdsorbForce(XplCommon.AdsorbForce obj)
                {
                    // obj's xmlDoc and elementNode are set through the properties of the
                    // XplCommon.AdsorbForce type, the same way the local part types are handled.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("AdsorbForce") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oAdsorbForce = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("AdsorbForce");
                                elementNode.AppendChild(xmlEle);
                                m_oAdsorbForce.xmlDoc = xmlDoc;
                                m_oAdsorbForce.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oAdsorbForce = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddCatchParam(CatchParam obj)
                {
                    // CatchParam follows the same rule: the XML decides whether a part exists, and
                    // only its absence lets obj in.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("CatchParam") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oCatchParam = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("CatchParam");
                                elementNode.AppendChild(xmlEle);
                                m_oCatchParam.xmlDoc = xmlDoc;
                                m_oCatchParam.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oCatchParam = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddBoundingData(BoundingData obj)
                {
                    // The new BoundingData element is empty; PosOffset and RotationOffset elements
                    // appear under it only through its own Add methods.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("BoundingData") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oBoundingData = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("BoundingData");
                                elementNode.AppendChild(xmlEle);
                                m_oBoundingData.xmlDoc = xmlDoc;
                                m_oBoundingData.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oBoundingData = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddVel(Vel obj)
                {
                    // The lookup name Vel matches only a direct child named exactly Vel, so an
                    // AutoAimVel child does not count as an existing Vel.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Vel") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oVel = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("Vel");
                                elementNode.AppendChild(xmlEle);
                                m_oVel.xmlDoc = xmlDoc;
                                m_oVel.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oVel = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddAcc(Acc obj)
                {
                    // Adds an Acc part only when no Acc child is present in the XML.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Acc") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oAcc = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("Acc");
                                elementNode.AppendChild(xmlEle);
                                m_oAcc.xmlDoc = xmlDoc;
                                m_oAcc.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oAcc = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddAutoAimVel(AutoAimVel obj)
                {
                    // Adds an AutoAimVel part; a child named Vel does not count, because the
                    // lookup needs the exact name.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("AutoAimVel") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oAutoAimVel = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("AutoAimVel");
                                elementNode.AppendChild(xmlEle);
                                m_oAutoAimVel.xmlDoc = xmlDoc;
                                m_oAutoAimVel.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oAutoAimVel = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddRotation(Rotation obj)
                {
                    // Adds a Rotation part under the same add-only-if-absent rule.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Rotation") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oRotation = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("Rotation");
                                elementNode.AppendChild(xmlEle);
                                m_oRotation.xmlDoc = xmlDoc;
                                m_oRotation.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oRotation = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddScale(Scale obj)
                {
                    // Adds a Scale part under the same add-only-if-absent rule.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Scale") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oScale = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("Scale");
                                elementNode.AppendChild(xmlEle);
                                m_oScale.xmlDoc = xmlDoc;
                                m_oScale.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oScale = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddBackDeviationPos(BackDeviationPos obj)
                {
                    // Adds a BackDeviationPos part; the element name matches what
                    // ParseMissileParamData looks for.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("BackDeviationPos") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oBackDeviationPos = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("BackDeviationPos");
                                elementNode.AppendChild(xmlEle);
                                m_oBackDeviationPos.xmlDoc = xmlDoc;
                                m_oBackDeviationPos.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oBackDeviationPos = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddMissileCurve(XplCommon.MoveCurve obj)
                {
                    // The element name MissileCurve matches what ParseMissileParamData looks for,
                    // so parsing this block again finds the new part.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("MissileCurve") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oMissileCurve = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("MissileCurve");
                                elementNode.AppendChild(xmlEle);
                                m_oMissileCurve.xmlDoc = xmlDoc;
                                m_oMissileCurve.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oMissileCurve = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddWarningEffect(WarningEffect obj)
                {
                    // Adds a WarningEffect part; the new element is empty, so parsing it again
                    // would read default values.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("WarningEffect") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oWarningEffect = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("WarningEffect");
                                elementNode.AppendChild(xmlEle);
                                m_oWarningEffect.xmlDoc = xmlDoc;
                                m_oWarningEffect.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oWarningEffect = obj;
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddPhysicalEffect(XplCommon.AttackPhysEffect obj, XplCommon.AttackPhysEffect AfterObj = null)
                {
                    // Same insertion rules as AddMissileParamData: the list is made when needed,
                    // and obj is placed before AfterObj when AfterObj has an element and is found,
                    // otherwise appended.
                    if (m_oPhysicalEffects == null)
                    {
                        m_oPhysicalEffects = new List<XplCommon.AttackPhysEffect>();
                    }

                    int index = -1;
                    if (xmlDoc != null && elementNode != null)
                    {
                        if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                        }
                        // The tag PhysicalEffect passes the Contains filter used by
                        // ParseMissileParamData and RemovePhysicalEffect, so both count the new
                        // element.
                        XmlElement xmlEle = xmlDoc.CreateElement("PhysicalEffect");

                        if (AfterObj != null && AfterObj.elementNode != null && m_oPhysicalEffects.Count > 0)
                        {
                            // Backward search for the entry equal to AfterObj; the list and the
                            // XML keep the same relative order of PhysicalEffect entries.
                            for (int i = m_oPhysicalEffects.Count - 1; i > -1; i--)
                            {
                                if (m_oPhysicalEffects[i] == AfterObj)
                                {
                                    index = i;
                                    break;
                                }
                            }
                            // Placed before AfterObj's element. Other kinds of children between
                            // entries do not affect list indexes, because removal counts only
                            // children whose name contains PhysicalEffect.
                            elementNode.InsertBefore(xmlEle, AfterObj.elementNode);
                        }
                        else
                        {
                            elementNode.AppendChild(xmlEle);
                        }

                        obj.xmlDoc = xmlDoc;
                        obj.elementNode = xmlEle;
                    }

                    if (index == -1)
                    {
                        m_oPhysicalEffects.Add(obj);
                    }
                    else
                    {
                        // Inserting at AfterObj's index pushes AfterObj one place later, matching
                        // the XML order.
                        m_oPhysicalEffects.Insert(index, obj);
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddRandomMissile(RandomMissile obj, RandomMissile AfterObj = null)
                {
                    // Same rules as AddPhysicalEffect, for the RandomMissile list.
                    if (m_oRandomMissiles == null)
                    {
                        m_oRandomMissiles = new List<RandomMissile>();
                    }

                    int index = -1;
                    if (xmlDoc != null && elementNode != null)
                    {
                        if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                        }
                        // The tag RandomMissile passes the Contains filter used when parsing and
                        // in RemoveRandomMissile.
                        XmlElement xmlEle = xmlDoc.CreateElement("RandomMissile");

                        if (AfterObj != null && AfterObj.elementNode != null && m_oRandomMissiles.Count > 0)
                        {
                            for (int i = m_oRandomMissiles.Count - 1; i > -1; i--)
                            {
                                if (m_oRandomMissiles[i] == AfterObj)
                                {
                                    index = i;
                                    break;
                                }
                            }
                            // The new element goes before AfterObj's element, as the list
                            // insertion below does.
                            elementNode.InsertBefore(xmlEle, AfterObj.elementNode);
                        }
                        else
                        {
                            elementNode.AppendChild(xmlEle);
                        }

                        obj.xmlDoc = xmlDoc;
                        obj.elementNode = xmlEle;
                    }

                    if (index == -1)
                    {
                        m_oRandomMissiles.Add(obj);
                    }
                    else
                    {
                        m_oRandomMissiles.Insert(index, obj);
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddEventMissileHitLaunch(EventMissileHitLaunch obj, EventMissileHitLaunch AfterObj = null)
                {
                    // Same rules as AddPhysicalEffect, for the EventMissileHitLaunch list.
                    if (m_oEventMissileHitLaunchs == null)
                    {
                        m_oEventMissileHitLaunchs = new List<EventMissileHitLaunch>();
                    }

                    int index = -1;
                    if (xmlDoc != null && elementNode != null)
                    {
                        if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                        }
                        // The tag EventMissileHitLaunch passes the Contains filter used when
                        // parsing and in RemoveEventMissileHitLaunch.
                        XmlElement xmlEle = xmlDoc.CreateElement("EventMissileHitLaunch");

                        if (AfterObj != null && AfterObj.elementNode != null && m_oEventMissileHitLaunchs.Count > 0)
                        {
                            for (int i = m_oEventMissileHitLaunchs.Count - 1; i > -1; i--)
                            {
                                if (m_oEventMissileHitLaunchs[i] == AfterObj)
                                {
                                    index = i;
                                    break;
                                }
                            }
                            elementNode.InsertBefore(xmlEle, AfterObj.elementNode);
                        }
                        else
                        {
                            elementNode.AppendChild(xmlEle);
                        }

                        obj.xmlDoc = xmlDoc;
                        obj.elementNode = xmlEle;
                    }

                    if (index == -1)
                    {
                        m_oEventMissileHitLaunchs.Add(obj);
                    }
                    else
                    {
                        m_oEventMissileHitLaunchs.Insert(index, obj);
                    }
                }
                /// <summary>
                /// 添加新的参数
                /// </summary>
                public void AddSecondary(Secondary obj)
                {
                    // Adds a Secondary part only when no Secondary child is present; otherwise
                    // nothing changes.
                    if (xmlDoc != null && elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Secondary") as XmlElement;
                        if (xmlEle == null)
                        {
                            m_oSecondary = obj;
                            if (xmlDoc != null && elementNode != null)
                            {
                                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                {
                                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                }
                                xmlEle = xmlDoc.CreateElement("Secondary");
                                elementNode.AppendChild(xmlEle);
                                m_oSecondary.xmlDoc = xmlDoc;
                                m_oSecondary.elementNode = xmlEle;
                            }
                        }

                    }
                    else
                    {
                        m_oSecondary = obj;
                    }
                }

                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemovePosPitch()
                {
                    // With XML present, the first PosPitch child is removed and the field cleared,
                    // but only if such a child exists; if the field is set and no child is found,
                    // the field keeps its value. Without XML, the field is simply cleared.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("PosPitch") as XmlElement;
                        if (xmlEle != null)
                        {
                            // RemoveChild succeeds because SelectSingleNode with a bare name
                            // returns a direct child of elementNode.
                            elementNode.RemoveChild(xmlEle);
                            m_oPosPitch = null;
                        }
                    }
                    else
                    {
                        m_oPosPitch = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveDamageParam()
                {
                    // Same rule as RemovePosPitch: the XML child must exist for the field to be
                    // cleared when XML is present.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("DamageParam") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oDamageParam = null;
                        }
                    }
                    else
                    {
                        m_oDamageParam = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveParasitic()
                {
                    // Removing the Parasitic element also removes the elements of all its effects,
                    // since they are its descendants.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Parasitic") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oParasitic = null;
                        }
                    }
                    else
                    {
                        m_oParasitic = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveStretch()
                {
                    // Removing the Stretch element takes its stage elements with it.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Stretch") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oStretch = null;
                        }
                    }
                    else
                    {
                        m_oStretch = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveOwnerFlash()
                {
                    // Removes the first OwnerFlash child and clears the field; without a child the
                    // field is kept.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("OwnerFlash") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oOwnerFlash = null;
                        }
                    }
                    else
                    {
                        m_oOwnerFlash = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveBounce()
                {
                    // Removing the Bounce element takes all its ele elements with it.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Bounce") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oBounce = null;
                        }
                    }
                    else
                    {
                        m_oBounce = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveDurParam()
                {
                    // Removes the DurParam child and clears the field when the child exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("DurParam") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oDurParam = null;
                        }
                    }
                    else
                    {
                        m_oDurParam = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveAdsorbForce()
                {
                    // Removes the AdsorbForce child and clears the field when the child exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("AdsorbForce") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oAdsorbForce = null;
                        }
                    }
                    else
                    {
                        m_oAdsorbForce = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveCatchParam()
                {
                    // Removes the CatchParam child and clears the field when the child exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("CatchParam") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oCatchParam = null;
                        }
                    }
                    else
                    {
                        m_oCatchParam = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveBoundingData()
                {
                    // Removing the BoundingData element also removes its offset elements.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("BoundingData") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oBoundingData = null;
                        }
                    }
                    else
                    {
                        m_oBoundingData = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveVel()
                {
                    // Only a child named exactly Vel is removed; an AutoAimVel child is not
                    // affected.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Vel") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oVel = null;
                        }
                    }
                    else
                    {
                        m_oVel = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveAcc()
                {
                    // Removes the Acc child and clears the field when the child exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Acc") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oAcc = null;
                        }
                    }
                    else
                    {
                        m_oAcc = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveAutoAimVel()
                {
                    // Only a child named exactly AutoAimVel is removed.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("AutoAimVel") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oAutoAimVel = null;
                        }
                    }
                    else
                    {
                        m_oAutoAimVel = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveRotation()
                {
                    // Removes the Rotation child and clears the field when the child exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Rotation") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oRotation = null;
                        }
                    }
                    else
                    {
                        m_oRotation = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveScale()
                {
                    // Removes the Scale child and clears the field when the child exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Scale") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oScale = null;
                        }
                    }
                    else
                    {
                        m_oScale = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveBackDeviationPos()
                {
                    // Removes the BackDeviationPos child and clears the field when the child
                    // exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("BackDeviationPos") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oBackDeviationPos = null;
                        }
                    }
                    else
                    {
                        m_oBackDeviationPos = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveMissileCurve()
                {
                    // Removes the MissileCurve child and clears the field when the child exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("MissileCurve") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oMissileCurve = null;
                        }
                    }
                    else
                    {
                        m_oMissileCurve = null;
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveWarningEffect()
                {
                    // Removes the WarningEffect child and clears the field when the child exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("WarningEffect") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oWarningEffect = null;
                        }
                    }
                    else
                    {
                        m_oWarningEffect = null;
                    }
                }

                ///<summary>
                /// 删除某个子结点
                ///</summary>
                public void RemovePhysicalEffect(int index)
                {
                    // Same bounds rule as RemoveMissileParamData: only the upper bound is checked,
                    // and a negative index makes RemoveAt throw.
                    if (m_oPhysicalEffects != null && index < m_oPhysicalEffects.Count)
                    {
                        m_oPhysicalEffects.RemoveAt(index);
                    }
                    else
                    {
                        LSLog.LogFormat((LSLogTag)5, "deleted failed index:{0} not availed", index);
                        return;
                    }

                    int curIndex = 0;
                    for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
                    {
                        XmlElement childElement = elementNode.ChildNodes[i] as XmlElement;

                        // Counts only children whose tag contains PhysicalEffect, matching how the
                        // list was built. Example: with children [PosPitch, PhysicalEffect,
                        // RandomMissile, PhysicalEffect] and index 1, PosPitch and RandomMissile
                        // are skipped and the fourth child is removed.
                        if (childElement != null && childElement.Name.Contains("PhysicalEffect"))
                        {
                            if (curIndex == index)
                            {
                                elementNode.RemoveChild(childElement);
                                break;
                            }

                            curIndex++;
                        }
                    }
                }
                ///<summary>
                /// 删除某个子结点
                ///</summary>
                public void RemoveRandomMissile(int index)
                {
                    // Same bounds rule, for the RandomMissile list.
                    if (m_oRandomMissiles != null && index < m_oRandomMissiles.Count)
                    {
                        m_oRandomMissiles.RemoveAt(index);
                    }
                    else
                    {
                        LSLog.LogFormat((LSLogTag)5, "deleted failed index:{0} not availed", index);
                        return;
                    }

                    int curIndex = 0;
                    for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
                    {
                        XmlElement childElement = elementNode.ChildNodes[i] as XmlElement;

                        // Only RandomMissile-named children are counted, so the list index picks
                        // the matching element even when other children sit between them.
                        if (childElement != null && childElement.Name.Contains("RandomMissile"))
                        {
                            if (curIndex == index)
                            {
                                elementNode.RemoveChild(childElement);
                                break;
                            }

                            curIndex++;
                        }
                    }
                }
                ///<summary>
                /// 删除某个子结点
                ///</summary>
                public void RemoveEventMissileHitLaunch(int index)
                {
                    // Same bounds rule, for the EventMissileHitLaunch list.
                    if (m_oEventMissileHitLaunchs != null && index < m_oEventMissileHitLaunchs.Count)
                    {
                        m_oEventMissileHitLaunchs.RemoveAt(index);
                    }
                    else
                    {
                        LSLog.LogFormat((LSLogTag)5, "deleted failed index:{0} not availed", index);
                        return;
                    }

                    int curIndex = 0;
                    for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
                    {
                        XmlElement childElement = elementNode.ChildNodes[i] as XmlElement;

                        // Only children whose tag contains EventMissileHitLaunch are counted.
                        if (childElement != null && childElement.Name.Contains("EventMissileHitLaunch"))
                        {
                            if (curIndex == index)
                            {
                                elementNode.RemoveChild(childElement);
                                break;
                            }

                            curIndex++;
                        }
                    }
                }
                /// <summary>
                /// 移除新的参数
                /// </summary>
                public void RemoveSecondary()
                {
                    // Removes the Secondary child and clears the field when the child exists.
                    if (elementNode != null)
                    {
                        XmlElement xmlEle = elementNode.SelectSingleNode("Secondary") as XmlElement;
                        if (xmlEle != null)
                        {
                            elementNode.RemoveChild(xmlEle);
                            m_oSecondary = null;
                        }
                    }
                    else
                    {
                        m_oSecondary = null;
                    }
                }

                #endregion
                #region 嵌套定义
                /// <summary>
                /// X坐标偏移
                /// </summary>
                [Serializable]
                public class PosPitch
                {
                    #region 数据域
                    /// <summary>
                    /// X像素偏移
                    /// </summary>
                    public List<int> m_arrX;
                    /// <summary>
                    /// 高度
                    /// </summary>
                    public List<int> m_arrY;
                    /// <summary>
                    /// The Z list is parsed the same way as X and Y. The three lists are
                    /// independent, so their lengths need not match.
                    /// </summary>
                    public List<int> m_arrZ;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Each present, non-empty attribute becomes a list of ints split on ';'.
                    /// int.Parse is used instead of TryParse, so one bad piece throws
                    /// FormatException out of this method and ends the loop in LoadFromFile.
                    /// </summary>
                    public void ParsePosPitch()
                    {
                        if (elementNode.HasAttribute("X"))
                        {
                            string tmpVal = elementNode.GetAttribute("X");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                // Example: X "10;-5;0" gives [10, -5, 0]. X "10;20;" has a
                                // trailing empty piece and throws, while " 10; 20" parses because
                                // int.Parse allows surrounding spaces.
                                string[] arr = tmpVal.Split(new char[] { ';' });
                                m_arrX = new List<int>(arr.Length);
                                foreach (var val in arr)
                                {
                                    m_arrX.Add(int.Parse(val));
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Y"))
                        {
                            string tmpVal = elementNode.GetAttribute("Y");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                string[] arr = tmpVal.Split(new char[] { ';' });
                                m_arrY = new List<int>(arr.Length);
                                foreach (var val in arr)
                                {
                                    m_arrY.Add(int.Parse(val));
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Z"))
                        {
                            string tmpVal = elementNode.GetAttribute("Z");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                string[] arr = tmpVal.Split(new char[] { ';' });
                                m_arrZ = new List<int>(arr.Length);
                                foreach (var val in arr)
                                {
                                    m_arrZ.Add(int.Parse(val));
                                }
                            }
                        }
                    }


                    /// <summary>
                    /// Three lists in X, Y, Z order, each as a count then 4-byte ints, or -1 for
                    /// null. Example: X [10, -5] is written as the three ints 2, 10, -5.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        if (m_arrX != null)
                        {
                            int cnt = m_arrX.Count;
                            bw.Write(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                bw.Write(m_arrX[i]);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                        if (m_arrY != null)
                        {
                            int cnt = m_arrY.Count;
                            bw.Write(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                bw.Write(m_arrY[i]);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                        if (m_arrZ != null)
                        {
                            int cnt = m_arrZ.Count;
                            bw.Write(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                bw.Write(m_arrZ[i]);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                    }
                    /// <summary>
                    /// Reads the three lists back in X, Y, Z order.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        int cnt = br.ReadInt32();
                        if (cnt != -1)
                        {
                            // -1 leaves the list null, so a missing X attribute comes back as
                            // null, not as an empty list.
                            m_arrX = new List<int>(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                m_arrX.Add(br.ReadInt32());
                            }
                        }
                        cnt = br.ReadInt32();
                        if (cnt != -1)
                        {
                            m_arrY = new List<int>(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                m_arrY.Add(br.ReadInt32());
                            }
                        }
                        cnt = br.ReadInt32();
                        if (cnt != -1)
                        {
                            m_arrZ = new List<int>(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                m_arrZ.Add(br.ReadInt32());
                            }
                        }
                    }

                    #endregion
                }
                /// <summary>
                /// 伤害参数
                /// </summary>
                [Serializable]
                public class DamageParam
                {
                    #region 数据域
                    /// <summary>
                    /// Raw Damage text, copied without parsing.
                    /// </summary>
                    public string m_strDamage;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    public void ParseDamageParam()
                    {
                        if (elementNode.HasAttribute("Damage"))
                        {
                            m_strDamage = elementNode.GetAttribute("Damage");
                        }
                    }


                    /// <summary>
                    /// A single string through DataUtil.Write, read back with DataUtil.ReadString.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        DataUtil.Write(bw, m_strDamage);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_strDamage = DataUtil.ReadString(br);
                    }

                    #endregion
                }
                /// <summary>
                /// 寄生效果列表
                /// </summary>
                [Serializable]
                public class Parasitic
                {
                    #region 数据域
                    /// <summary>
                    /// 效果持续时间
                    /// </summary>
                    public int m_nParasiticDuring;
                    /// <summary>
                    /// 效果音效ID
                    /// </summary>
                    public string m_strParasiticSound;
                    /// <summary>
                    /// 效果循环播放列表
                    /// </summary>
                    public List<ParasiticEffect> m_oParasiticEffects;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Reads the duration and the sound, then turns every element child into a
                    /// ParasiticEffect, whatever its tag, in document order.
                    /// </summary>
                    public void ParseParasitic()
                    {
                        if (elementNode.HasAttribute("ParasiticDuring"))
                        {
                            string tmpVal = elementNode.GetAttribute("ParasiticDuring");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    // Example: ParasiticDuring "1500" stores 1500; non-numeric
                                    // text is logged and leaves the field as it was.
                                    m_nParasiticDuring = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>ParasiticDuring parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("ParasiticSound"))
                        {
                            m_strParasiticSound = elementNode.GetAttribute("ParasiticSound");
                        }
                        // Always a new list; an element with no children gives an empty list,
                        // written as count 0.
                        m_oParasiticEffects = new List<ParasiticEffect>();
                        for (int index = 0; index < elementNode.ChildNodes.Count; index++)
                        {
                            XmlElement childElement = elementNode.ChildNodes[index] as XmlElement;
                            if (childElement == null)
                            {
                                continue;
                            }
                            ParasiticEffect newVar = new ParasiticEffect();
                            newVar.xmlDoc = xmlDoc;
                            newVar.elementNode = childElement;
                            newVar.ParseParasiticEffect();
                            m_oParasiticEffects.Add(newVar);
                        }
                    }


                    /// <summary>
                    /// Duration as 4 bytes, the sound string, then the effects as a count or -1
                    /// followed by each effect's own data.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nParasiticDuring);
                        DataUtil.Write(bw, m_strParasiticSound);
                        if (m_oParasiticEffects != null)
                        {
                            int cnt = m_oParasiticEffects.Count;
                            bw.Write(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                m_oParasiticEffects[i].Serialize(bw);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                    }
                    /// <summary>
                    /// Reads back in the same order; a count of -1 leaves the effect list null.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        m_nParasiticDuring = br.ReadInt32();
                        m_strParasiticSound = DataUtil.ReadString(br);
                        int cnt = br.ReadInt32();
                        if (cnt != -1)
                        {
                            m_oParasiticEffects = new List<ParasiticEffect>();
                            for (int i = 0; i < cnt; i++)
                            {
                                ParasiticEffect obj = new ParasiticEffect();
                                obj.Deserialize(br);
                                m_oParasiticEffects.Add(obj);
                            }
                        }
                    }

                    #endregion
                    #region 嵌套定义
                    /// <summary>
                    /// 添加新的参数
                    /// </summary>
                    public void AddParasiticEffect(ParasiticEffect obj, ParasiticEffect AfterObj = null)
                    {
                        // Same positioning rules as AddMissileParamData. The new element is named
                        // ParasiticEffect, although parsing accepts any tag.
                        if (m_oParasiticEffects == null)
                        {
                            m_oParasiticEffects = new List<ParasiticEffect>();
                        }

                        int index = -1;
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                            {
                                obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                            }
                            XmlElement xmlEle = xmlDoc.CreateElement("ParasiticEffect");

                            if (AfterObj != null && AfterObj.elementNode != null && m_oParasiticEffects.Count > 0)
                            {
                                for (int i = m_oParasiticEffects.Count - 1; i > -1; i--)
                                {
                                    // Reference comparison, since ParasiticEffect defines no ==
                                    // operator; the search runs from the end.
                                    if (m_oParasiticEffects[i] == AfterObj)
                                    {
                                        index = i;
                                        break;
                                    }
                                }
                                elementNode.InsertBefore(xmlEle, AfterObj.elementNode);
                            }
                            else
                            {
                                elementNode.AppendChild(xmlEle);
                            }

                            obj.xmlDoc = xmlDoc;
                            obj.elementNode = xmlEle;
                        }

                        if (index == -1)
                        {
                            m_oParasiticEffects.Add(obj);
                        }
                        else
                        {
                            m_oParasiticEffects.Insert(index, obj);
                        }
                    }

                    ///<summary>
                    /// 删除某个子结点
                    ///</summary>
                    public void RemoveParasiticEffect(int index)
                    {
                        // Counts every element child, matching ParseParasitic, which also took
                        // every element child.
                        if (m_oParasiticEffects != null && index < m_oParasiticEffects.Count)
                        {
                            m_oParasiticEffects.RemoveAt(index);
                        }
                        else
                        {
                            LSLog.LogFormat((LSLogTag)5, "deleted failed index:{0} not availed", index);
                            return;
                        }

                        int curIndex = 0;
                        for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
                        {
                            XmlElement childElement = elementNode.ChildNodes[i] as XmlElement;
                            if (childElement == null)
                            {
                                continue;
                            }

                            // The element child at the same position as the removed list entry is
                            // deleted.
                            if (curIndex == index)
                            {
                                elementNode.RemoveChild(childElement);
                                break;
                            }

                            curIndex++;

                        }
                    }
                    /// <summary>
                    /// One effect entry. Several attribute names here start in lower case (index,
                    /// effectID, delayTime and others), and XML names are case-sensitive, so an
                    /// attribute named Index would be ignored.
                    /// </summary>
                    [Serializable]
                    public class ParasiticEffect
                    {
                        #region 数据域
                        /// <summary>
                        /// Byte field: index text outside 0 to 255 is rejected by byte.TryParse and
                        /// logged.
                        /// </summary>
                        public byte m_tindex;
                        public string m_streffectID;
                        /// <summary>
                        /// float from float.TryParse; see the parsing note below about culture.
                        /// </summary>
                        public float m_fdelayTime;
                        public bool m_bautoActive;
                        /// <summary>
                        /// FlowType is cast straight from an int, without the byte step used
                        /// elsewhere, and is written as a full int.
                        /// </summary>
                        public FlowType m_emfollowType;
                        /// <summary>
                        /// Comma-separated here, not semicolon-separated like the int lists in this
                        /// file.
                        /// </summary>
                        public List<float> m_arrrelatePos;
                        public bool m_bAutoSwap;
                        public bool m_bisFollow;
                        /// <summary>
                        /// 跟随物体名称
                        /// </summary>
                        public string m_strFollowObjName;
                        public bool m_bCanBeSlowByAni;
                        public bool m_bNeedClearWhileAniEnd;
                        public bool m_bNeedClearWhileStateEnd;
                        public bool m_bNeedFaceRight;

                        #endregion
                        #region 存取器

                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        #endregion
                        #region 功能函数

                        public void ParseParasiticEffect()
                        {
                            if (elementNode.HasAttribute("index"))
                            {
                                string tmpVal = elementNode.GetAttribute("index");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    byte etmpVal;
                                    if (byte.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_tindex = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>index parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("effectID"))
                            {
                                m_streffectID = elementNode.GetAttribute("effectID");
                            }
                            if (elementNode.HasAttribute("delayTime"))
                            {
                                string tmpVal = elementNode.GetAttribute("delayTime");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    float etmpVal;
                                    // float.TryParse without a culture argument uses the current
                                    // culture, so "0.5" parses as one half only where '.' is the
                                    // decimal separator.
                                    if (float.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_fdelayTime = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>delayTime parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("autoActive"))
                            {
                                m_bautoActive = (elementNode.GetAttribute("autoActive") == "1" ? true : false);
                            }
                            if (elementNode.HasAttribute("followType"))
                            {
                                string tmpVal = elementNode.GetAttribute("followType");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        // Direct int cast; a name instead goes through Enum.Parse,
                                        // ignoring case.
                                        m_emfollowType = (FlowType)etmpVal;
                                    }
                                    else
                                    {
                                        m_emfollowType = (FlowType)Enum.Parse(typeof(FlowType), tmpVal, true);
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("relatePos"))
                            {
                                string tmpVal = elementNode.GetAttribute("relatePos");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    // float.Parse on each piece throws on an empty or non-numeric
                                    // piece. It also uses the current culture, whose decimal
                                    // separator can clash with the ',' used for splitting.
                                    string[] arr = tmpVal.Split(new char[] { ',' });
                                    m_arrrelatePos = new List<float>(arr.Length);
                                    foreach (var val in arr)
                                    {
                                        m_arrrelatePos.Add(float.Parse(val));
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("AutoSwap"))
                            {
                                m_bAutoSwap = (elementNode.GetAttribute("AutoSwap") == "1" ? true : false);
                            }
                            if (elementNode.HasAttribute("isFollow"))
                            {
                                m_bisFollow = (elementNode.GetAttribute("isFollow") == "1" ? true : false);
                            }
                            if (elementNode.HasAttribute("FollowObjName"))
                            {
                                m_strFollowObjName = elementNode.GetAttribute("FollowObjName");
                            }
                            if (elementNode.HasAttribute("CanBeSlowByAni"))
                            {
                                m_bCanBeSlowByAni = (elementNode.GetAttribute("CanBeSlowByAni") == "1" ? true : false);
                            }
                            if (elementNode.HasAttribute("NeedClearWhileAniEnd"))
                            {
                                m_bNeedClearWhileAniEnd = (elementNode.GetAttribute("NeedClearWhileAniEnd") == "1" ? true : false);
                            }
                            if (elementNode.HasAttribute("NeedClearWhileStateEnd"))
                            {
                                m_bNeedClearWhileStateEnd = (elementNode.GetAttribute("NeedClearWhileStateEnd") == "1" ? true : false);
                            }
                            if (elementNode.HasAttribute("NeedFaceRight"))
                            {
                                m_bNeedFaceRight = (elementNode.GetAttribute("NeedFaceRight") == "1" ? true : false);
                            }
                        }


                        /// <summary>
                        /// Order: index as one byte, effect ID, delay as a 4-byte float,
                        /// autoActive, followType as an int, relatePos as a count or -1 followed by
                        /// floats, then the remaining flags and the follow name.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_tindex);
                            DataUtil.Write(bw, m_streffectID);
                            bw.Write(m_fdelayTime);
                            bw.Write(m_bautoActive);
                            bw.Write((int)m_emfollowType);
                            if (m_arrrelatePos != null)
                            {
                                int cnt = m_arrrelatePos.Count;
                                bw.Write(cnt);
                                for (int i = 0; i < cnt; i++)
                                {
                                    bw.Write(m_arrrelatePos[i]);
                                }
                            }
                            else
                            {
                                bw.Write(-1);
                            }
                            bw.Write(m_bAutoSwap);
                            bw.Write(m_bisFollow);
                            DataUtil.Write(bw, m_strFollowObjName);
                            bw.Write(m_bCanBeSlowByAni);
                            bw.Write(m_bNeedClearWhileAniEnd);
                            bw.Write(m_bNeedClearWhileStateEnd);
                            bw.Write(m_bNeedFaceRight);
                        }
                        /// <summary>
                        /// Reads back in the same order; a count of -1 leaves relatePos null.
                        /// </summary>
                        public void Deserialize(BinaryReader br)
                        {
                            m_tindex = br.ReadByte();
                            m_streffectID = DataUtil.ReadString(br);
                            m_fdelayTime = br.ReadSingle();
                            m_bautoActive = br.ReadBoolean();
                            m_emfollowType = (FlowType)br.ReadInt32();
                            int cnt = br.ReadInt32();
                            if (cnt != -1)
                            {
                                m_arrrelatePos = new List<float>(cnt);
                                for (int i = 0; i < cnt; i++)
                                {
                                    m_arrrelatePos.Add(br.ReadSingle());
                                }
                            }
                            m_bAutoSwap = br.ReadBoolean();
                            m_bisFollow = br.ReadBoolean();
                            m_strFollowObjName = DataUtil.ReadString(br);
                            m_bCanBeSlowByAni = br.ReadBoolean();
                            m_bNeedClearWhileAniEnd = br.ReadBoolean();
                            m_bNeedClearWhileStateEnd = br.ReadBoolean();
                            m_bNeedFaceRight = br.ReadBoolean();
                        }

                        #endregion
                    }
                    #endregion
                }
                /// <summary>
                /// 粒子拉伸效果
                /// </summary>
                [Serializable]
                public class Stretch
                {
                    #region 数据域
                    /// <summary>
                    /// 颗粒物体路径
                    /// </summary>
                    public string m_strparticlePath;
                    /// <summary>
                    /// 颗粒企图需要销毁的特效ID
                    /// </summary>
                    public string m_strBundingEffectID;
                    /// <summary>
                    /// 初始阶段
                    /// </summary>
                    public Stage1 m_oStage1;
                    /// <summary>
                    /// 拉伸段
                    /// </summary>
                    public Stage2 m_oStage2;
                    /// <summary>
                    /// 拉伸返回段
                    /// </summary>
                    public Stage3 m_oStage3;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Reads two text attributes and up to three stage children by exact name; each
                    /// stage is optional and independent of the others.
                    /// </summary>
                    public void ParseStretch()
                    {
                        if (elementNode.HasAttribute("particlePath"))
                        {
                            m_strparticlePath = elementNode.GetAttribute("particlePath");
                        }
                        if (elementNode.HasAttribute("BundingEffectID"))
                        {
                            m_strBundingEffectID = elementNode.GetAttribute("BundingEffectID");
                        }
                        XmlElement stage1Element = elementNode.SelectSingleNode("Stage1") as XmlElement;
                        if (stage1Element != null)
                        {
                            m_oStage1 = new Stage1();
                            m_oStage1.xmlDoc = xmlDoc;
                            m_oStage1.elementNode = stage1Element;
                            m_oStage1.ParseStage1();
                        }
                        XmlElement stage2Element = elementNode.SelectSingleNode("Stage2") as XmlElement;
                        if (stage2Element != null)
                        {
                            m_oStage2 = new Stage2();
                            m_oStage2.xmlDoc = xmlDoc;
                            m_oStage2.elementNode = stage2Element;
                            m_oStage2.ParseStage2();
                        }
                        XmlElement stage3Element = elementNode.SelectSingleNode("Stage3") as XmlElement;
                        if (stage3Element != null)
                        {
                            m_oStage3 = new Stage3();
                            m_oStage3.xmlDoc = xmlDoc;
                            m_oStage3.elementNode = stage3Element;
                            m_oStage3.ParseStage3();
                        }
                    }


                    /// <summary>
                    /// Two strings, then a presence flag and data for each stage in the order 1, 2,
                    /// 3.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        DataUtil.Write(bw, m_strparticlePath);
                        DataUtil.Write(bw, m_strBundingEffectID);
                        if (m_oStage1 != null)
                        {
                            bw.Write(true);
                            m_oStage1.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }
                        if (m_oStage2 != null)
                        {
                            bw.Write(true);
                            m_oStage2.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }
                        if (m_oStage3 != null)
                        {
                            bw.Write(true);
                            m_oStage3.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }
                    }
                    /// <summary>
                    /// A stage is created only when its flag is true, so absent stages stay null.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        m_strparticlePath = DataUtil.ReadString(br);
                        m_strBundingEffectID = DataUtil.ReadString(br);
                        if (br.ReadBoolean())
                        {
                            m_oStage1 = new Stage1();
                            m_oStage1.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oStage2 = new Stage2();
                            m_oStage2.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oStage3 = new Stage3();
                            m_oStage3.Deserialize(br);
                        }
                    }

                    #endregion
                    #region 嵌套定义
                    /// <summary>
                    /// 添加新的参数
                    /// </summary>
                    public void AddStage1(Stage1 obj)
                    {
                        // Takes obj only when no Stage1 child exists; otherwise nothing changes.
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("Stage1") as XmlElement;
                            if (xmlEle == null)
                            {
                                m_oStage1 = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                    {
                                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                    }
                                    xmlEle = xmlDoc.CreateElement("Stage1");
                                    elementNode.AppendChild(xmlEle);
                                    m_oStage1.xmlDoc = xmlDoc;
                                    m_oStage1.elementNode = xmlEle;
                                }
                            }

                        }
                        else
                        {
                            m_oStage1 = obj;
                        }
                    }
                    /// <summary>
                    /// 添加新的参数
                    /// </summary>
                    public void AddStage2(Stage2 obj)
                    {
                        // Takes obj only when no Stage2 child exists; otherwise nothing changes.
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("Stage2") as XmlElement;
                            if (xmlEle == null)
                            {
                                m_oStage2 = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                    {
                                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                    }
                                    xmlEle = xmlDoc.CreateElement("Stage2");
                                    elementNode.AppendChild(xmlEle);
                                    m_oStage2.xmlDoc = xmlDoc;
                                    m_oStage2.elementNode = xmlEle;
                                }
                            }

                        }
                        else
                        {
                            m_oStage2 = obj;
                        }
                    }
                    /// <summary>
                    /// 添加新的参数
                    /// </summary>
                    public void AddStage3(Stage3 obj)
                    {
                        // Takes obj only when no Stage3 child exists; otherwise nothing changes.
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("Stage3") as XmlElement;
                            if (xmlEle == null)
                            {
                                m_oStage3 = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                    {
                                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                    }
                                    xmlEle = xmlDoc.CreateElement("Stage3");
                                    elementNode.AppendChild(xmlEle);
                                    m_oStage3.xmlDoc = xmlDoc;
                                    m_oStage3.elementNode = xmlEle;
                                }
                            }

                        }
                        else
                        {
                            m_oStage3 = obj;
                        }
                    }

                    /// <summary>
                    /// 移除新的参数
                    /// </summary>
                    public void RemoveStage1()
                    {
                        // Removes the first Stage1 child and clears the field; without such a
                        // child the field is kept.
                        if (elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("Stage1") as XmlElement;
                            if (xmlEle != null)
                            {
                                elementNode.RemoveChild(xmlEle);
                                m_oStage1 = null;
                            }
                        }
                        else
                        {
                            m_oStage1 = null;
                        }
                    }
                    /// <summary>
                    /// 移除新的参数
                    /// </summary>
                    public void RemoveStage2()
                    {
                        // Removes the first Stage2 child and clears the field; without such a
                        // child the field is kept.
                        if (elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("Stage2") as XmlElement;
                            if (xmlEle != null)
                            {
                                elementNode.RemoveChild(xmlEle);
                                m_oStage2 = null;
                            }
                        }
                        else
                        {
                            m_oStage2 = null;
                        }
                    }
                    /// <summary>
                    /// 移除新的参数
                    /// </summary>
                    public void RemoveStage3()
                    {
                        // Removes the first Stage3 child and clears the field; without such a
                        // child the field is kept.
                        if (elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("Stage3") as XmlElement;
                            if (xmlEle != null)
                            {
                                elementNode.RemoveChild(xmlEle);
                                m_oStage3 = null;
                            }
                        }
                        else
                        {
                            m_oStage3 = null;
                        }
                    }

                    #endregion
                    #region 嵌套定义
                    /// <summary>
                    /// Initial stage: a flight time and a vector given as three comma-separated
                    /// integers.
                    /// </summary>
                    [Serializable]
                    public class Stage1
                    {
                        #region 数据域
                        /// <summary>
                        /// 飞行时间
                        /// </summary>
                        public int m_nflyTime;
                        /// <summary>
                        /// 力
                        /// </summary>
                        public LSVector m_vecVel;

                        #endregion
                        #region 存取器

                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        #endregion
                        #region 功能函数

                        public void ParseStage1()
                        {
                            if (elementNode.HasAttribute("flyTime"))
                            {
                                string tmpVal = elementNode.GetAttribute("flyTime");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nflyTime = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>flyTime parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("Vel"))
                            {
                                // There is no empty-text check: an empty Vel splits into one empty
                                // piece and is logged as a format error. Exactly three pieces are
                                // needed; "1,2" is logged, while "1,x,3" passes the count test and
                                // long.Parse throws FormatException.
                                string[] arr = elementNode.GetAttribute("Vel").Split(new char[] { ',' });
                                if (arr.Length == 3)
                                {
                                    // Example: Vel "100,0,-50" builds LSVector(100, 0, -50).
                                    m_vecVel = new LSVector(long.Parse(arr[0]), long.Parse(arr[1]), long.Parse(arr[2]));
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"Vel parse format error");
                                }
                            }
                        }


                        /// <summary>
                        /// flyTime as 4 bytes, then the vector through DataUtil.Write; the vector
                        /// is written even when the Vel attribute was absent.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nflyTime);
                            DataUtil.Write(bw, m_vecVel);
                        }
                        /// <summary>
                        /// Reads the int and then the vector, in the same order as the write.
                        /// </summary>
                        public void Deserialize(BinaryReader br)
                        {
                            m_nflyTime = br.ReadInt32();
                            m_vecVel = DataUtil.ReadLSVector(br);
                        }

                        #endregion
                    }
                    /// <summary>
                    /// Middle stage that holds only a flight time.
                    /// </summary>
                    [Serializable]
                    public class Stage2
                    {
                        #region 数据域
                        /// <summary>
                        /// 飞行时间
                        /// </summary>
                        public int m_nflyTime;

                        #endregion
                        #region 存取器

                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        #endregion
                        #region 功能函数

                        public void ParseStage2()
                        {
                            if (elementNode.HasAttribute("flyTime"))
                            {
                                string tmpVal = elementNode.GetAttribute("flyTime");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nflyTime = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>flyTime parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                        }


                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nflyTime);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nflyTime = br.ReadInt32();
                        }

                        #endregion
                    }
                    /// <summary>
                    /// Parsed with the same two attributes and the same rules as Stage1.
                    /// </summary>
                    [Serializable]
                    public class Stage3
                    {
                        #region 数据域
                        /// <summary>
                        /// 飞行时间
                        /// </summary>
                        public int m_nflyTime;
                        /// <summary>
                        /// 力
                        /// </summary>
                        public LSVector m_vecVel;

                        #endregion
                        #region 存取器

                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        #endregion
                        #region 功能函数

                        public void ParseStage3()
                        {
                            if (elementNode.HasAttribute("flyTime"))
                            {
                                string tmpVal = elementNode.GetAttribute("flyTime");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nflyTime = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>flyTime parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("Vel"))
                            {
                                // Same three-part rule as Stage1's Vel: a wrong piece count is
                                // logged, a bad number throws.
                                string[] arr = elementNode.GetAttribute("Vel").Split(new char[] { ',' });
                                if (arr.Length == 3)
                                {
                                    m_vecVel = new LSVector(long.Parse(arr[0]), long.Parse(arr[1]), long.Parse(arr[2]));
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"Vel parse format error");
                                }
                            }
                        }


                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nflyTime);
                            DataUtil.Write(bw, m_vecVel);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nflyTime = br.ReadInt32();
                            m_vecVel = DataUtil.ReadLSVector(br);
                        }

                        #endregion
                    }
                    #endregion
                }
                /// <summary>
                /// 自我闪影表现
                /// </summary>
                [Serializable]
                public class OwnerFlash
                {
                    #region 数据域
                    /// <summary>
                    /// Narrowed to a byte on parse and on write, like the trace enums in
                    /// MissileParamData.
                    /// </summary>
                    public eTraceType m_emTraceType;
                    /// <summary>
                    /// Byte field, so only 0 to 255 parses.
                    /// </summary>
                    public byte m_tTraceEndFace;
                    public int m_nLockArea;
                    /// <summary>
                    /// 矩形区域X轴
                    /// </summary>
                    public int m_nLockAreaX;
                    /// <summary>
                    /// 矩形区域Z轴
                    /// </summary>
                    public int m_nLockAreaZ;
                    /// <summary>
                    /// Three comma-separated integers, parsed with long.Parse.
                    /// </summary>
                    public LSVector m_vecRelatPos;
                    /// <summary>
                    /// 前后闪还要改变朝向勾选
                    /// </summary>
                    public bool m_bChangFace;
                    /// <summary>
                    /// 结束音效
                    /// </summary>
                    public string m_strEndSound;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Reads the trace enum, the end-face byte, three lock ints, a position vector,
                    /// a flag and a sound name. Numeric failures are logged, while a bad vector
                    /// number throws.
                    /// </summary>
                    public void ParseOwnerFlash()
                    {
                        if (elementNode.HasAttribute("TraceType"))
                        {
                            string tmpVal = elementNode.GetAttribute("TraceType");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_emTraceType = (eTraceType)(byte)etmpVal;
                                }
                                else
                                {
                                    m_emTraceType = (eTraceType)Enum.Parse(typeof(eTraceType), tmpVal, true);
                                }
                            }
                        }
                        if (elementNode.HasAttribute("TraceEndFace"))
                        {
                            string tmpVal = elementNode.GetAttribute("TraceEndFace");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                byte etmpVal;
                                if (byte.TryParse(tmpVal, out etmpVal))
                                {
                                    m_tTraceEndFace = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>TraceEndFace parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("LockArea"))
                        {
                            string tmpVal = elementNode.GetAttribute("LockArea");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nLockArea = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>LockArea parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("LockAreaX"))
                        {
                            string tmpVal = elementNode.GetAttribute("LockAreaX");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nLockAreaX = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>LockAreaX parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("LockAreaZ"))
                        {
                            string tmpVal = elementNode.GetAttribute("LockAreaZ");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nLockAreaZ = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>LockAreaZ parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("RelatPos"))
                        {
                            // Same three-part rule as Stage1's Vel: a wrong count is logged, bad
                            // numbers throw.
                            string[] arr = elementNode.GetAttribute("RelatPos").Split(new char[] { ',' });
                            if (arr.Length == 3)
                            {
                                m_vecRelatPos = new LSVector(long.Parse(arr[0]), long.Parse(arr[1]), long.Parse(arr[2]));
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"RelatPos parse format error");
                            }
                        }
                        if (elementNode.HasAttribute("ChangFace"))
                        {
                            // Exact "1" gives true.
                            m_bChangFace = (elementNode.GetAttribute("ChangFace") == "1" ? true : false);
                        }
                        if (elementNode.HasAttribute("EndSound"))
                        {
                            m_strEndSound = elementNode.GetAttribute("EndSound");
                        }
                    }


                    /// <summary>
                    /// TraceType as a 4-byte int holding one byte of value, TraceEndFace as one
                    /// byte, three ints, the vector, the flag and the sound string.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write((int)(byte)m_emTraceType);
                        bw.Write(m_tTraceEndFace);
                        bw.Write(m_nLockArea);
                        bw.Write(m_nLockAreaX);
                        bw.Write(m_nLockAreaZ);
                        DataUtil.Write(bw, m_vecRelatPos);
                        bw.Write(m_bChangFace);
                        DataUtil.Write(bw, m_strEndSound);
                    }
                    /// <summary>
                    /// Reads back in the same order and with the same sizes.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        m_emTraceType = (eTraceType)(byte)br.ReadInt32();
                        m_tTraceEndFace = br.ReadByte();
                        m_nLockArea = br.ReadInt32();
                        m_nLockAreaX = br.ReadInt32();
                        m_nLockAreaZ = br.ReadInt32();
                        m_vecRelatPos = DataUtil.ReadLSVector(br);
                        m_bChangFace = br.ReadBoolean();
                        m_strEndSound = DataUtil.ReadString(br);
                    }

                    #endregion
                }
                /// <summary>
                /// 反弹效果
                /// </summary>
                [Serializable]
                public class Bounce
                {
                    #region 数据域
                    /// <summary>
                    /// 反弹高度数组
                    /// </summary>
                    public List<ele> m_oeles;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Every element child becomes an ele entry, whatever its tag.
                    /// </summary>
                    public void ParseBounce()
                    {
                        m_oeles = new List<ele>();
                        for (int index = 0; index < elementNode.ChildNodes.Count; index++)
                        {
                            XmlElement childElement = elementNode.ChildNodes[index] as XmlElement;
                            if (childElement == null)
                            {
                                continue;
                            }
                            ele newVar = new ele();
                            newVar.xmlDoc = xmlDoc;
                            newVar.elementNode = childElement;
                            newVar.Parseele();
                            m_oeles.Add(newVar);
                        }
                    }


                    /// <summary>
                    /// A count or -1, followed by each ele's own data.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        if (m_oeles != null)
                        {
                            int cnt = m_oeles.Count;
                            bw.Write(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                m_oeles[i].Serialize(bw);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                    }
                    /// <summary>
                    /// A count of -1 leaves the list null.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        int cnt = br.ReadInt32();
                        if (cnt != -1)
                        {
                            m_oeles = new List<ele>();
                            for (int i = 0; i < cnt; i++)
                            {
                                ele obj = new ele();
                                obj.Deserialize(br);
                                m_oeles.Add(obj);
                            }
                        }
                    }

                    #endregion
                    #region 嵌套定义
                    /// <summary>
                    /// 添加新的参数
                    /// </summary>
                    public void Addele(ele obj, ele AfterObj = null)
                    {
                        // Same positioning rules as AddMissileParamData, for ele entries.
                        if (m_oeles == null)
                        {
                            m_oeles = new List<ele>();
                        }

                        int index = -1;
                        if (xmlDoc != null && elementNode != null)
                        {
                            if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                            {
                                obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                            }
                            // New elements are named ele, although parsing accepts any tag.
                            XmlElement xmlEle = xmlDoc.CreateElement("ele");

                            if (AfterObj != null && AfterObj.elementNode != null && m_oeles.Count > 0)
                            {
                                for (int i = m_oeles.Count - 1; i > -1; i--)
                                {
                                    if (m_oeles[i] == AfterObj)
                                    {
                                        index = i;
                                        break;
                                    }
                                }
                                elementNode.InsertBefore(xmlEle, AfterObj.elementNode);
                            }
                            else
                            {
                                elementNode.AppendChild(xmlEle);
                            }

                            obj.xmlDoc = xmlDoc;
                            obj.elementNode = xmlEle;
                        }

                        if (index == -1)
                        {
                            m_oeles.Add(obj);
                        }
                        else
                        {
                            m_oeles.Insert(index, obj);
                        }
                    }

                    ///<summary>
                    /// 删除某个子结点
                    ///</summary>
                    public void Removeele(int index)
                    {
                        // Upper-bound check only, like the other index removals.
                        if (m_oeles != null && index < m_oeles.Count)
                        {
                            m_oeles.RemoveAt(index);
                        }
                        else
                        {
                            LSLog.LogFormat((LSLogTag)5, "deleted failed index:{0} not availed", index);
                            return;
                        }

                        int curIndex = 0;
                        for (int i = 0; elementNode != null && i < elementNode.ChildNodes.Count; i++)
                        {
                            XmlElement childElement = elementNode.ChildNodes[i] as XmlElement;
                            if (childElement == null)
                            {
                                continue;
                            }

                            // Counts every element child, matching ParseBounce.
                            if (curIndex == index)
                            {
                                elementNode.RemoveChild(childElement);
                                break;
                            }

                            curIndex++;

                        }
                    }
                    /// <summary>
                    /// One bounce step. Inside ele the name Vel refers to the nested class ele.Vel
                    /// (three ints), not to MissileParamData.Vel (three int lists), because C#
                    /// looks in the innermost enclosing type first.
                    /// </summary>
                    [Serializable]
                    public class ele
                    {
                        #region 数据域
                        /// <summary>
                        /// 周期
                        /// </summary>
                        public int m_nLayTime;
                        /// <summary>
                        /// Set true only by the exact text "1".
                        /// </summary>
                        public bool m_bLaunchMissile;
                        /// <summary>
                        /// 速度
                        /// </summary>
                        public Vel m_oVel;

                        #endregion
                        #region 存取器

                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        #endregion
                        #region 功能函数

                        public void Parseele()
                        {
                            if (elementNode.HasAttribute("LayTime"))
                            {
                                string tmpVal = elementNode.GetAttribute("LayTime");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nLayTime = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>LayTime parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("LaunchMissile"))
                            {
                                m_bLaunchMissile = (elementNode.GetAttribute("LaunchMissile") == "1" ? true : false);
                            }
                            // Same exact-name child lookup as in MissileParamData; only the first
                            // Vel child is read.
                            XmlElement velElement = elementNode.SelectSingleNode("Vel") as XmlElement;
                            if (velElement != null)
                            {
                                m_oVel = new Vel();
                                m_oVel.xmlDoc = xmlDoc;
                                m_oVel.elementNode = velElement;
                                m_oVel.ParseVel();
                            }
                        }


                        /// <summary>
                        /// Lay time, flag, then a presence flag and the velocity when present.
                        /// </summary>
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nLayTime);
                            bw.Write(m_bLaunchMissile);
                            if (m_oVel != null)
                            {
                                bw.Write(true);
                                m_oVel.Serialize(bw);
                            }
                            else
                            {
                                bw.Write(false);
                            }
                        }
                        /// <summary>
                        /// The velocity is created only when its flag is true.
                        /// </summary>
                        public void Deserialize(BinaryReader br)
                        {
                            m_nLayTime = br.ReadInt32();
                            m_bLaunchMissile = br.ReadBoolean();
                            if (br.ReadBoolean())
                            {
                                m_oVel = new Vel();
                                m_oVel.Deserialize(br);
                            }
                        }

                        #endregion
                        #region 嵌套定义
                        /// <summary>
                        /// 添加新的参数
                        /// </summary>
                        public void AddVel(Vel obj)
                        {
                            // Takes obj only when no Vel child exists under this ele.
                            if (xmlDoc != null && elementNode != null)
                            {
                                XmlElement xmlEle = elementNode.SelectSingleNode("Vel") as XmlElement;
                                if (xmlEle == null)
                                {
                                    m_oVel = obj;
                                    if (xmlDoc != null && elementNode != null)
                                    {
                                        if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                        {
                                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                        }
                                        xmlEle = xmlDoc.CreateElement("Vel");
                                        elementNode.AppendChild(xmlEle);
                                        m_oVel.xmlDoc = xmlDoc;
                                        m_oVel.elementNode = xmlEle;
                                    }
                                }

                            }
                            else
                            {
                                m_oVel = obj;
                            }
                        }

                        /// <summary>
                        /// 移除新的参数
                        /// </summary>
                        public void RemoveVel()
                        {
                            // Removes the Vel child and clears the field when the child exists.
                            if (elementNode != null)
                            {
                                XmlElement xmlEle = elementNode.SelectSingleNode("Vel") as XmlElement;
                                if (xmlEle != null)
                                {
                                    elementNode.RemoveChild(xmlEle);
                                    m_oVel = null;
                                }
                            }
                            else
                            {
                                m_oVel = null;
                            }
                        }

                        #endregion
                        #region 嵌套定义
                        /// <summary>
                        /// Three ints parsed with TryParse. Unlike the list-based Vel of
                        /// MissileParamData, a bad value here is logged instead of throwing.
                        /// </summary>
                        [Serializable]
                        public class Vel
                        {
                            #region 数据域
                            /// <summary>
                            /// X方向速度
                            /// </summary>
                            public int m_nX;
                            /// <summary>
                            /// Y方向速度
                            /// </summary>
                            public int m_nY;
                            /// <summary>
                            /// Z方向速度
                            /// </summary>
                            public int m_nZ;

                            #endregion
                            #region 存取器

                            public XmlDocument xmlDoc { get; set; }
                            public XmlElement elementNode { get; set; }

                            #endregion
                            #region 功能函数

                            /// <summary>
                            /// Each axis is optional; a bad or missing value leaves that axis as it
                            /// was.
                            /// </summary>
                            public void ParseVel()
                            {
                                if (elementNode.HasAttribute("X"))
                                {
                                    string tmpVal = elementNode.GetAttribute("X");
                                    if (!string.IsNullOrEmpty(tmpVal))
                                    {
                                        int etmpVal;
                                        if (int.TryParse(tmpVal, out etmpVal))
                                        {
                                            m_nX = etmpVal;
                                        }
                                        else
                                        {
                                            LSLog.Log((LSLogTag)5,"<color=orange>X parse error,value is " + tmpVal + "</color>");
                                        }
                                    }
                                }
                                if (elementNode.HasAttribute("Y"))
                                {
                                    string tmpVal = elementNode.GetAttribute("Y");
                                    if (!string.IsNullOrEmpty(tmpVal))
                                    {
                                        int etmpVal;
                                        if (int.TryParse(tmpVal, out etmpVal))
                                        {
                                            m_nY = etmpVal;
                                        }
                                        else
                                        {
                                            LSLog.Log((LSLogTag)5,"<color=orange>Y parse error,value is " + tmpVal + "</color>");
                                        }
                                    }
                                }
                                if (elementNode.HasAttribute("Z"))
                                {
                                    string tmpVal = elementNode.GetAttribute("Z");
                                    if (!string.IsNullOrEmpty(tmpVal))
                                    {
                                        int etmpVal;
                                        if (int.TryParse(tmpVal, out etmpVal))
                                        {
                                            m_nZ = etmpVal;
                                        }
                                        else
                                        {
                                            LSLog.Log((LSLogTag)5,"<color=orange>Z parse error,value is " + tmpVal + "</color>");
                                        }
                                    }
                                }
                            }


                            /// <summary>
                            /// Three 4-byte ints in X, Y, Z order.
                            /// </summary>
                            public void Serialize(BinaryWriter bw)
                            {
                                bw.Write(m_nX);
                                bw.Write(m_nY);
                                bw.Write(m_nZ);
                            }
                            public void Deserialize(BinaryReader br)
                            {
                                m_nX = br.ReadInt32();
                                m_nY = br.ReadInt32();
                                m_nZ = br.ReadInt32();
                            }

                            #endregion
                        }
                        #endregion
                    }
                    #endregion
                }
                /// <summary>
                /// 持续时间参数
                /// </summary>
                [Serializable]
                public class DurParam
                {
                    #region 数据域
                    /// <summary>
                    /// 连续选中该目标次数
                    /// </summary>
                    public short m_nNextNeedNum;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// short range is -32768 to 32767; "40000" fails short.TryParse and is logged.
                    /// </summary>
                    public void ParseDurParam()
                    {
                        if (elementNode.HasAttribute("NextNeedNum"))
                        {
                            string tmpVal = elementNode.GetAttribute("NextNeedNum");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                short etmpVal;
                                if (short.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nNextNeedNum = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>NextNeedNum parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    public void Serialize(BinaryWriter bw)
                    {
                        // Written with the short overload, so 2 bytes; Deserialize reads them with
                        // ReadInt16.
                        bw.Write(m_nNextNeedNum);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_nNextNeedNum = br.ReadInt16();
                    }

                    #endregion
                }
                /// <summary>
                /// 捕获参数
                /// </summary>
                [Serializable]
                public class CatchParam
                {
                    #region 数据域
                    /// <summary>
                    /// 距离客户端死亡位置的偏移量
                    /// </summary>
                    public LSVector m_vecPosOffset;
                    /// <summary>
                    /// 最多可捕获数量
                    /// </summary>
                    public int m_nCatchMaxCount;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// PosOffset needs exactly three comma-separated longs; CatchMaxCount is a
                    /// plain int.
                    /// </summary>
                    public void ParseCatchParam()
                    {
                        if (elementNode.HasAttribute("PosOffset"))
                        {
                            // Example: "0,50,0" builds LSVector(0, 50, 0); "0,50" is logged, and
                            // "0,a,0" throws from long.Parse.
                            string[] arr = elementNode.GetAttribute("PosOffset").Split(new char[] { ',' });
                            if (arr.Length == 3)
                            {
                                m_vecPosOffset = new LSVector(long.Parse(arr[0]), long.Parse(arr[1]), long.Parse(arr[2]));
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"PosOffset parse format error");
                            }
                        }
                        if (elementNode.HasAttribute("CatchMaxCount"))
                        {
                            string tmpVal = elementNode.GetAttribute("CatchMaxCount");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nCatchMaxCount = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>CatchMaxCount parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    /// <summary>
                    /// The vector first, then the count, the same order Deserialize reads them in.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        DataUtil.Write(bw, m_vecPosOffset);
                        bw.Write(m_nCatchMaxCount);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_vecPosOffset = DataUtil.ReadLSVector(br);
                        m_nCatchMaxCount = br.ReadInt32();
                    }

                    #endregion
                }
                /// <summary>
                /// 包围盒参数
                /// </summary>
                [Serializable]
                public class BoundingData
                {
                    #region 数据域
                    /// <summary>
                    /// 包围盒挂接节点
                    /// </summary>
                    public string m_strBoundingNode;
                    /// <summary>
                    /// 包围盒位置偏移量
                    /// </summary>
                    public PosOffset m_oPosOffset;
                    /// <summary>
                    /// 包围盒旋转角度偏移量
                    /// </summary>
                    public RotationOffset m_oRotationOffset;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Reads the node name, then up to two offset children by exact name.
                    /// </summary>
                    public void ParseBoundingData()
                    {
                        if (elementNode.HasAttribute("BoundingNode"))
                        {
                            m_strBoundingNode = elementNode.GetAttribute("BoundingNode");
                        }
                        XmlElement posOffsetElement = elementNode.SelectSingleNode("PosOffset") as XmlElement;
                        if (posOffsetElement != null)
                        {
                            m_oPosOffset = new PosOffset();
                            m_oPosOffset.xmlDoc = xmlDoc;
                            m_oPosOffset.elementNode = posOffsetElement;
                            m_oPosOffset.ParsePosOffset();
                        }
                        XmlElement rotationOffsetElement = elementNode.SelectSingleNode("RotationOffset") as XmlElement;
                        if (rotationOffsetElement != null)
                        {
                            m_oRotationOffset = new RotationOffset();
                            m_oRotationOffset.xmlDoc = xmlDoc;
                            m_oRotationOffset.elementNode = rotationOffsetElement;
                            m_oRotationOffset.ParseRotationOffset();
                        }
                    }


                    /// <summary>
                    /// Node name, then a presence flag and data for the position offset, then the
                    /// same for the rotation offset.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        DataUtil.Write(bw, m_strBoundingNode);
                        if (m_oPosOffset != null)
                        {
                            bw.Write(true);
                            m_oPosOffset.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }
                        if (m_oRotationOffset != null)
                        {
                            bw.Write(true);
                            m_oRotationOffset.Serialize(bw);
                        }
                        else
                        {
                            bw.Write(false);
                        }
                    }
                    /// <summary>
                    /// Each offset is created only when its flag is true.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        m_strBoundingNode = DataUtil.ReadString(br);
                        if (br.ReadBoolean())
                        {
                            m_oPosOffset = new PosOffset();
                            m_oPosOffset.Deserialize(br);
                        }
                        if (br.ReadBoolean())
                        {
                            m_oRotationOffset = new RotationOffset();
                            m_oRotationOffset.Deserialize(br);
                        }
                    }

                    #endregion
                    #region 嵌套定义
                    /// <summary>
                    /// 添加新的参数
                    /// </summary>
                    public void AddPosOffset(PosOffset obj)
                    {
                        // Takes obj only when no PosOffset child exists.
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("PosOffset") as XmlElement;
                            if (xmlEle == null)
                            {
                                m_oPosOffset = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                    {
                                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                    }
                                    xmlEle = xmlDoc.CreateElement("PosOffset");
                                    elementNode.AppendChild(xmlEle);
                                    m_oPosOffset.xmlDoc = xmlDoc;
                                    m_oPosOffset.elementNode = xmlEle;
                                }
                            }

                        }
                        else
                        {
                            m_oPosOffset = obj;
                        }
                    }
                    /// <summary>
                    /// 添加新的参数
                    /// </summary>
                    public void AddRotationOffset(RotationOffset obj)
                    {
                        // Takes obj only when no RotationOffset child exists.
                        if (xmlDoc != null && elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("RotationOffset") as XmlElement;
                            if (xmlEle == null)
                            {
                                m_oRotationOffset = obj;
                                if (xmlDoc != null && elementNode != null)
                                {
                                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                                    {
                                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                                    }
                                    xmlEle = xmlDoc.CreateElement("RotationOffset");
                                    elementNode.AppendChild(xmlEle);
                                    m_oRotationOffset.xmlDoc = xmlDoc;
                                    m_oRotationOffset.elementNode = xmlEle;
                                }
                            }

                        }
                        else
                        {
                            m_oRotationOffset = obj;
                        }
                    }

                    /// <summary>
                    /// 移除新的参数
                    /// </summary>
                    public void RemovePosOffset()
                    {
                        // Removes the PosOffset child and clears the field when the child exists.
                        if (elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("PosOffset") as XmlElement;
                            if (xmlEle != null)
                            {
                                elementNode.RemoveChild(xmlEle);
                                m_oPosOffset = null;
                            }
                        }
                        else
                        {
                            m_oPosOffset = null;
                        }
                    }
                    /// <summary>
                    /// 移除新的参数
                    /// </summary>
                    public void RemoveRotationOffset()
                    {
                        // Removes the RotationOffset child and clears the field when the child
                        // exists.
                        if (elementNode != null)
                        {
                            XmlElement xmlEle = elementNode.SelectSingleNode("RotationOffset") as XmlElement;
                            if (xmlEle != null)
                            {
                                elementNode.RemoveChild(xmlEle);
                                m_oRotationOffset = null;
                            }
                        }
                        else
                        {
                            m_oRotationOffset = null;
                        }
                    }

                    #endregion
                    #region 嵌套定义
                    /// <summary>
                    /// Three ints from the X, Y and Z attributes; bad text is logged and skipped,
                    /// and the values are written as three 4-byte ints.
                    /// </summary>
                    [Serializable]
                    public class PosOffset
                    {
                        #region 数据域
                        /// <summary>
                        /// x像素偏移
                        /// </summary>
                        public int m_nX;
                        /// <summary>
                        /// y像素偏移
                        /// </summary>
                        public int m_nY;
                        /// <summary>
                        /// z像素偏移
                        /// </summary>
                        public int m_nZ;

                        #endregion
                        #region 存取器

                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        #endregion
                        #region 功能函数

                        public void ParsePosOffset()
                        {
                            if (elementNode.HasAttribute("X"))
                            {
                                string tmpVal = elementNode.GetAttribute("X");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nX = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>X parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("Y"))
                            {
                                string tmpVal = elementNode.GetAttribute("Y");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nY = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>Y parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("Z"))
                            {
                                string tmpVal = elementNode.GetAttribute("Z");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nZ = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>Z parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                        }

                        
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nX);
                            bw.Write(m_nY);
                            bw.Write(m_nZ);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nX = br.ReadInt32();
                            m_nY = br.ReadInt32();
                            m_nZ = br.ReadInt32();
                        }

                        #endregion
                    }
                    /// <summary>
                    /// Same layout and parsing as PosOffset, with separate X, Y and Z ints.
                    /// </summary>
                    [Serializable]
                    public class RotationOffset
                    {
                        #region 数据域
                        /// <summary>
                        /// x旋转角度偏移
                        /// </summary>
                        public int m_nX;
                        /// <summary>
                        /// y旋转角度偏移
                        /// </summary>
                        public int m_nY;
                        /// <summary>
                        /// z旋转角度偏移
                        /// </summary>
                        public int m_nZ;

                        #endregion
                        #region 存取器

                        public XmlDocument xmlDoc { get; set; }
                        public XmlElement elementNode { get; set; }

                        #endregion
                        #region 功能函数

                        public void ParseRotationOffset()
                        {
                            if (elementNode.HasAttribute("X"))
                            {
                                string tmpVal = elementNode.GetAttribute("X");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nX = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>X parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("Y"))
                            {
                                string tmpVal = elementNode.GetAttribute("Y");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nY = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>Y parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                            if (elementNode.HasAttribute("Z"))
                            {
                                string tmpVal = elementNode.GetAttribute("Z");
                                if (!string.IsNullOrEmpty(tmpVal))
                                {
                                    int etmpVal;
                                    if (int.TryParse(tmpVal, out etmpVal))
                                    {
                                        m_nZ = etmpVal;
                                    }
                                    else
                                    {
                                        LSLog.Log((LSLogTag)5,"<color=orange>Z parse error,value is " + tmpVal + "</color>");
                                    }
                                }
                            }
                        }

                        
                        public void Serialize(BinaryWriter bw)
                        {
                            bw.Write(m_nX);
                            bw.Write(m_nY);
                            bw.Write(m_nZ);
                        }
                        public void Deserialize(BinaryReader br)
                        {
                            m_nX = br.ReadInt32();
                            m_nY = br.ReadInt32();
                            m_nZ = br.ReadInt32();
                        }

                        #endregion
                    }
                    #endregion
                }
                /// <summary>
                /// 速度
                /// </summary>
                [Serializable]
                public class Vel
                {
                    #region 数据域
                    /// <summary>
                    /// X方向速度
                    /// </summary>
                    public List<int> m_arrX;
                    /// <summary>
                    /// Y方向速度
                    /// </summary>
                    public List<int> m_arrY;
                    /// <summary>
                    /// Z方向速度
                    /// </summary>
                    public List<int> m_arrZ;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Each axis is a ';'-separated list of ints, so an axis can hold several
                    /// values. int.Parse throws on a bad piece. Example: X "100;200" gives [100,
                    /// 200].
                    /// </summary>
                    public void ParseVel()
                    {
                        if (elementNode.HasAttribute("X"))
                        {
                            string tmpVal = elementNode.GetAttribute("X");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                string[] arr = tmpVal.Split(new char[] { ';' });
                                m_arrX = new List<int>(arr.Length);
                                foreach (var val in arr)
                                {
                                    m_arrX.Add(int.Parse(val));
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Y"))
                        {
                            string tmpVal = elementNode.GetAttribute("Y");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                string[] arr = tmpVal.Split(new char[] { ';' });
                                m_arrY = new List<int>(arr.Length);
                                foreach (var val in arr)
                                {
                                    m_arrY.Add(int.Parse(val));
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Z"))
                        {
                            string tmpVal = elementNode.GetAttribute("Z");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                string[] arr = tmpVal.Split(new char[] { ';' });
                                m_arrZ = new List<int>(arr.Length);
                                foreach (var val in arr)
                                {
                                    m_arrZ.Add(int.Parse(val));
                                }
                            }
                        }
                    }


                    /// <summary>
                    /// Each axis as a count followed by ints, or -1 for null, in X, Y, Z order.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        if (m_arrX != null)
                        {
                            int cnt = m_arrX.Count;
                            bw.Write(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                bw.Write(m_arrX[i]);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                        if (m_arrY != null)
                        {
                            int cnt = m_arrY.Count;
                            bw.Write(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                bw.Write(m_arrY[i]);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                        if (m_arrZ != null)
                        {
                            int cnt = m_arrZ.Count;
                            bw.Write(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                bw.Write(m_arrZ[i]);
                            }
                        }
                        else
                        {
                            bw.Write(-1);
                        }
                    }
                    /// <summary>
                    /// A count of -1 leaves that axis list null.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        int cnt = br.ReadInt32();
                        if (cnt != -1)
                        {
                            m_arrX = new List<int>(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                m_arrX.Add(br.ReadInt32());
                            }
                        }
                        cnt = br.ReadInt32();
                        if (cnt != -1)
                        {
                            m_arrY = new List<int>(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                m_arrY.Add(br.ReadInt32());
                            }
                        }
                        cnt = br.ReadInt32();
                        if (cnt != -1)
                        {
                            m_arrZ = new List<int>(cnt);
                            for (int i = 0; i < cnt; i++)
                            {
                                m_arrZ.Add(br.ReadInt32());
                            }
                        }
                    }

                    #endregion
                }
                /// <summary>
                /// 加速度
                /// </summary>
                [Serializable]
                public class Acc
                {
                    #region 数据域
                    /// <summary>
                    /// X方向加速度
                    /// </summary>
                    public int m_nX;
                    /// <summary>
                    /// Y方向加速度
                    /// </summary>
                    public int m_nY;
                    /// <summary>
                    /// Z方向加速度
                    /// </summary>
                    public int m_nZ;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Single ints per axis, logged and skipped on bad text.
                    /// </summary>
                    public void ParseAcc()
                    {
                        if (elementNode.HasAttribute("X"))
                        {
                            string tmpVal = elementNode.GetAttribute("X");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nX = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>X parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Y"))
                        {
                            string tmpVal = elementNode.GetAttribute("Y");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nY = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Y parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Z"))
                        {
                            string tmpVal = elementNode.GetAttribute("Z");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nZ = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Z parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    /// <summary>
                    /// Three 4-byte ints in X, Y, Z order.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nX);
                        bw.Write(m_nY);
                        bw.Write(m_nZ);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_nX = br.ReadInt32();
                        m_nY = br.ReadInt32();
                        m_nZ = br.ReadInt32();
                    }

                    #endregion
                }
                /// <summary>
                /// 自动追踪速度
                /// </summary>
                [Serializable]
                public class AutoAimVel
                {
                    #region 数据域
                    /// <summary>
                    /// X方向速度
                    /// </summary>
                    public int m_nX;
                    /// <summary>
                    /// Y方向速度
                    /// </summary>
                    public int m_nY;
                    /// <summary>
                    /// Z方向速度
                    /// </summary>
                    public int m_nZ;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Single ints per axis, unlike the list-based Vel.
                    /// </summary>
                    public void ParseAutoAimVel()
                    {
                        if (elementNode.HasAttribute("X"))
                        {
                            string tmpVal = elementNode.GetAttribute("X");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nX = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>X parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Y"))
                        {
                            string tmpVal = elementNode.GetAttribute("Y");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nY = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Y parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Z"))
                        {
                            string tmpVal = elementNode.GetAttribute("Z");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nZ = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Z parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nX);
                        bw.Write(m_nY);
                        bw.Write(m_nZ);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_nX = br.ReadInt32();
                        m_nY = br.ReadInt32();
                        m_nZ = br.ReadInt32();
                    }

                    #endregion
                }
                /// <summary>
                /// 旋转
                /// </summary>
                [Serializable]
                public class Rotation
                {
                    #region 数据域
                    /// <summary>
                    /// Rotation values are three plain ints read from X, Y and Z; a failed parse
                    /// keeps 0 on a new object.
                    /// </summary>
                    public int m_nX;
                    public int m_nY;
                    public int m_nZ;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    public void ParseRotation()
                    {
                        if (elementNode.HasAttribute("X"))
                        {
                            string tmpVal = elementNode.GetAttribute("X");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nX = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>X parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Y"))
                        {
                            string tmpVal = elementNode.GetAttribute("Y");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nY = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Y parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Z"))
                        {
                            string tmpVal = elementNode.GetAttribute("Z");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nZ = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Z parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nX);
                        bw.Write(m_nY);
                        bw.Write(m_nZ);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_nX = br.ReadInt32();
                        m_nY = br.ReadInt32();
                        m_nZ = br.ReadInt32();
                    }

                    #endregion
                }
                /// <summary>
                /// 缩放
                /// </summary>
                [Serializable]
                public class Scale
                {
                    #region 数据域
                    /// <summary>
                    /// Scale values are ints read as given; no default of 1 is applied when an
                    /// attribute is missing, so a missing axis stays 0.
                    /// </summary>
                    public int m_nX;
                    public int m_nY;
                    public int m_nZ;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    public void ParseScale()
                    {
                        if (elementNode.HasAttribute("X"))
                        {
                            string tmpVal = elementNode.GetAttribute("X");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nX = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>X parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Y"))
                        {
                            string tmpVal = elementNode.GetAttribute("Y");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nY = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Y parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Z"))
                        {
                            string tmpVal = elementNode.GetAttribute("Z");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nZ = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Z parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nX);
                        bw.Write(m_nY);
                        bw.Write(m_nZ);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_nX = br.ReadInt32();
                        m_nY = br.ReadInt32();
                        m_nZ = br.ReadInt32();
                    }

                    #endregion
                }
                /// <summary>
                /// 背向偏移坐标
                /// </summary>
                [Serializable]
                public class BackDeviationPos
                {
                    #region 数据域
                    /// <summary>
                    /// Three plain ints from X, Y and Z.
                    /// </summary>
                    public int m_nX;
                    public int m_nY;
                    public int m_nZ;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    public void ParseBackDeviationPos()
                    {
                        if (elementNode.HasAttribute("X"))
                        {
                            string tmpVal = elementNode.GetAttribute("X");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nX = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>X parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Y"))
                        {
                            string tmpVal = elementNode.GetAttribute("Y");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nY = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Y parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Z"))
                        {
                            string tmpVal = elementNode.GetAttribute("Z");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nZ = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Z parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nX);
                        bw.Write(m_nY);
                        bw.Write(m_nZ);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_nX = br.ReadInt32();
                        m_nY = br.ReadInt32();
                        m_nZ = br.ReadInt32();
                    }

                    #endregion
                }
                /// <summary>
                /// Warning-area settings: shape and size numbers, display type and time, a colour,
                /// a position vector and two flags. Both flags use bool.TryParse, unlike most flags
                /// in this file.
                /// </summary>
                [Serializable]
                public class WarningEffect
                {
                    #region 数据域
                    /// <summary>
                    /// 攻击范围，0-无，1-面积
                    /// </summary>
                    public int m_nShape;
                    /// <summary>
                    /// 半径
                    /// </summary>
                    public float m_fRadius;
                    /// <summary>
                    /// 宽度
                    /// </summary>
                    public float m_fWidth;
                    /// <summary>
                    /// 长度
                    /// </summary>
                    public float m_fLength;
                    /// <summary>
                    /// 表现类型
                    /// </summary>
                    public int m_nShowType;
                    /// <summary>
                    /// 表现时间
                    /// </summary>
                    public int m_nShowTime;
                    /// <summary>
                    /// 颜色
                    /// </summary>
                    public LColor m_cColor;
                    /// <summary>
                    /// 是否采用默认颜色
                    /// </summary>
                    public bool m_buseDefaultColor;
                    /// <summary>
                    /// 相对角色坐标位置
                    /// </summary>
                    public LSVector m_vecRelatePos;
                    /// <summary>
                    /// 预警范围内各种特效是否隐藏
                    /// </summary>
                    public bool m_bWarningHideEffect;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Numbers use TryParse and are logged on failure; Color and RelatePos are
                    /// split on ',' and use Parse, which throws on a bad piece.
                    /// </summary>
                    public void ParseWarningEffect()
                    {
                        if (elementNode.HasAttribute("Shape"))
                        {
                            string tmpVal = elementNode.GetAttribute("Shape");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nShape = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Shape parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Radius"))
                        {
                            string tmpVal = elementNode.GetAttribute("Radius");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                float etmpVal;
                                // Float sizes are parsed in the current culture.
                                if (float.TryParse(tmpVal, out etmpVal))
                                {
                                    m_fRadius = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Radius parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Width"))
                        {
                            string tmpVal = elementNode.GetAttribute("Width");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                float etmpVal;
                                if (float.TryParse(tmpVal, out etmpVal))
                                {
                                    m_fWidth = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Width parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Length"))
                        {
                            string tmpVal = elementNode.GetAttribute("Length");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                float etmpVal;
                                if (float.TryParse(tmpVal, out etmpVal))
                                {
                                    m_fLength = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Length parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("ShowType"))
                        {
                            string tmpVal = elementNode.GetAttribute("ShowType");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nShowType = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>ShowType parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("ShowTime"))
                        {
                            string tmpVal = elementNode.GetAttribute("ShowTime");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nShowTime = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>ShowTime parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Color"))
                        {
                            // Three parts build an LColor from three floats and four parts pass a
                            // fourth value too; any other count is logged. float.Parse throws on a
                            // bad part. Example: "1,0.5,0" gives three components, "1,0.5,0,0.8"
                            // four.
                            string[] arr = elementNode.GetAttribute("Color").Split(new char[] { ',' });
                            if (arr.Length == 3)
                            {
                                m_cColor = new LColor(float.Parse(arr[0]), float.Parse(arr[1]), float.Parse(arr[2]));
                            }
                            else if (arr.Length == 4)
                            {
                                m_cColor = new LColor(float.Parse(arr[0]), float.Parse(arr[1]), float.Parse(arr[2]), float.Parse(arr[3]));
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"Color parse format error");
                            }
                        }
                        if (elementNode.HasAttribute("useDefaultColor"))
                        {
                            string tmpVal = elementNode.GetAttribute("useDefaultColor");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                bool etmpVal;
                                // bool.TryParse accepts "True" or "false" in any letter case, with
                                // surrounding spaces, but not "1": a value of "1" is logged as a
                                // parse error and the field stays false.
                                if (bool.TryParse(tmpVal, out etmpVal))
                                {
                                    m_buseDefaultColor = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>useDefaultColor parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("RelatePos"))
                        {
                            string[] arr = elementNode.GetAttribute("RelatePos").Split(new char[] { ',' });
                            if (arr.Length == 3)
                            {
                                // Same three-part long rule as the other vectors.
                                m_vecRelatePos = new LSVector(long.Parse(arr[0]), long.Parse(arr[1]), long.Parse(arr[2]));
                            }
                            else
                            {
                                LSLog.Log((LSLogTag)5,"RelatePos parse format error");
                            }
                        }
                        if (elementNode.HasAttribute("WarningHideEffect"))
                        {
                            string tmpVal = elementNode.GetAttribute("WarningHideEffect");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                bool etmpVal;
                                // Same bool.TryParse rule: "1" is rejected and logged.
                                if (bool.TryParse(tmpVal, out etmpVal))
                                {
                                    m_bWarningHideEffect = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>WarningHideEffect parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    /// <summary>
                    /// Shape int, three 4-byte floats, two ints, the colour and the vector through
                    /// DataUtil, with the two flags as single bytes.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nShape);
                        bw.Write(m_fRadius);
                        bw.Write(m_fWidth);
                        bw.Write(m_fLength);
                        bw.Write(m_nShowType);
                        bw.Write(m_nShowTime);
                        DataUtil.Write(bw, m_cColor);
                        bw.Write(m_buseDefaultColor);
                        DataUtil.Write(bw, m_vecRelatePos);
                        bw.Write(m_bWarningHideEffect);
                    }
                    /// <summary>
                    /// Reads back in the same order; floats come back through ReadSingle.
                    /// </summary>
                    public void Deserialize(BinaryReader br)
                    {
                        m_nShape = br.ReadInt32();
                        m_fRadius = br.ReadSingle();
                        m_fWidth = br.ReadSingle();
                        m_fLength = br.ReadSingle();
                        m_nShowType = br.ReadInt32();
                        m_nShowTime = br.ReadInt32();
                        m_cColor = DataUtil.ReadColor(br);
                        m_buseDefaultColor = br.ReadBoolean();
                        m_vecRelatePos = DataUtil.ReadLSVector(br);
                        m_bWarningHideEffect = br.ReadBoolean();
                    }

                    #endregion
                }
                /// <summary>
                /// 随机Missile表现列表
                /// </summary>
                [Serializable]
                public class RandomMissile
                {
                    #region 数据域
                    /// <summary>
                    /// 随机Missile索引Id
                    /// </summary>
                    public int m_nid;
                    /// <summary>
                    /// 随机Missile权重
                    /// </summary>
                    public int m_nweight;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// id and weight are plain ints; nothing here checks that weights are positive.
                    /// </summary>
                    public void ParseRandomMissile()
                    {
                        if (elementNode.HasAttribute("id"))
                        {
                            string tmpVal = elementNode.GetAttribute("id");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nid = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>id parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("weight"))
                        {
                            string tmpVal = elementNode.GetAttribute("weight");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nweight = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>weight parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    /// <summary>
                    /// Two 4-byte ints, id then weight.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nid);
                        bw.Write(m_nweight);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_nid = br.ReadInt32();
                        m_nweight = br.ReadInt32();
                    }

                    #endregion
                }
                /// <summary>
                /// 事件触发后发射Missile列表
                /// </summary>
                [Serializable]
                public class EventMissileHitLaunch
                {
                    #region 数据域
                    /// <summary>
                    /// Three ints read from the attributes ID, missileTplId and Param, whose mixed
                    /// letter case must match exactly.
                    /// </summary>
                    public int m_nID;
                    public int m_nmissileTplId;
                    public int m_nParam;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Each value is logged and skipped on bad text.
                    /// </summary>
                    public void ParseEventMissileHitLaunch()
                    {
                        if (elementNode.HasAttribute("ID"))
                        {
                            string tmpVal = elementNode.GetAttribute("ID");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nID = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>ID parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("missileTplId"))
                        {
                            string tmpVal = elementNode.GetAttribute("missileTplId");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nmissileTplId = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>missileTplId parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("Param"))
                        {
                            string tmpVal = elementNode.GetAttribute("Param");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nParam = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>Param parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    /// <summary>
                    /// Three 4-byte ints in declaration order.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nID);
                        bw.Write(m_nmissileTplId);
                        bw.Write(m_nParam);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_nID = br.ReadInt32();
                        m_nmissileTplId = br.ReadInt32();
                        m_nParam = br.ReadInt32();
                    }

                    #endregion
                }
                /// <summary>
                /// Extra settings read from one optional Secondary child.
                /// </summary>
                [Serializable]
                public class Secondary
                {
                    #region 数据域
                    /// <summary>
                    /// 导弹有可能被触发死亡的导弹ID
                    /// </summary>
                    public int m_nTriggerMissileID;
                    /// <summary>
                    /// 被命中次数上线，超过采取销毁死亡
                    /// </summary>
                    public int m_nBeHitTimes;
                    /// <summary>
                    /// 不可破坏导弹被销毁死亡后，会附从一个死亡导弹的表现
                    /// </summary>
                    public string m_strDeadEffect;
                    /// <summary>
                    /// 被发射数次攻击后，本身是否标记为禁止躲
                    /// </summary>
                    public bool m_bMissileCanPower;

                    #endregion
                    #region 存取器

                    public XmlDocument xmlDoc { get; set; }
                    public XmlElement elementNode { get; set; }

                    #endregion
                    #region 功能函数

                    /// <summary>
                    /// Two ints, a text value and one flag parsed with bool.TryParse.
                    /// </summary>
                    public void ParseSecondary()
                    {
                        if (elementNode.HasAttribute("TriggerMissileID"))
                        {
                            string tmpVal = elementNode.GetAttribute("TriggerMissileID");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nTriggerMissileID = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>TriggerMissileID parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("BeHitTimes"))
                        {
                            string tmpVal = elementNode.GetAttribute("BeHitTimes");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                int etmpVal;
                                if (int.TryParse(tmpVal, out etmpVal))
                                {
                                    m_nBeHitTimes = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>BeHitTimes parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                        if (elementNode.HasAttribute("DeadEffect"))
                        {
                            m_strDeadEffect = elementNode.GetAttribute("DeadEffect");
                        }
                        if (elementNode.HasAttribute("MissileCanPower"))
                        {
                            string tmpVal = elementNode.GetAttribute("MissileCanPower");
                            if (!string.IsNullOrEmpty(tmpVal))
                            {
                                bool etmpVal;
                                // MissileCanPower uses bool.TryParse: "true" works, while "1" is
                                // logged and ignored.
                                if (bool.TryParse(tmpVal, out etmpVal))
                                {
                                    m_bMissileCanPower = etmpVal;
                                }
                                else
                                {
                                    LSLog.Log((LSLogTag)5,"<color=orange>MissileCanPower parse error,value is " + tmpVal + "</color>");
                                }
                            }
                        }
                    }


                    /// <summary>
                    /// Two ints, the effect string and the flag as one byte.
                    /// </summary>
                    public void Serialize(BinaryWriter bw)
                    {
                        bw.Write(m_nTriggerMissileID);
                        bw.Write(m_nBeHitTimes);
                        DataUtil.Write(bw, m_strDeadEffect);
                        bw.Write(m_bMissileCanPower);
                    }
                    public void Deserialize(BinaryReader br)
                    {
                        m_nTriggerMissileID = br.ReadInt32();
                        m_nBeHitTimes = br.ReadInt32();
                        m_strDeadEffect = DataUtil.ReadString(br);
                        m_bMissileCanPower = br.ReadBoolean();
                    }

                    #endregion
                }
                #endregion
            }
            #endregion
        }
        #endregion

    }
}
