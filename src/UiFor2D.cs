/*
 * Loads a resource list from an XML file into nested objects that keep references to their XML
 * nodes, so edits made through the objects also change the document. XmlMgr is a lazily created
 * singleton; its LoadAllXmls runs init and then LoadFromFile on each of its two loaders.
 * XplResourselistOriginal maps each child element of the Resourselist root, by element name, to a
 * StructResourselistOriginal. That holds Bundle entries and an optional Atlas with bundles of its
 * own. Each level can also write itself to and read itself from a binary stream, and WriteXml
 * saves a document with tab indentation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using GameData;

public class XmlMgr
{
    static private XmlMgr m_instance = null;

    static public XmlMgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new XmlMgr();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Drops the singleton, so the next Instance access builds a new XmlMgr with new, unloaded
    /// loaders.
    /// </summary>
    public static void empty()
    {
        m_instance = null;
    }

    /// <summary>
    /// The nested resource types hold XmlDocument and XmlElement references in xmlDoc and
    /// elementNode. Each construction registers those two types with DeepClone.
    /// </summary>
    public XmlMgr()
    {
        DeepClone.AddIgnoreSerializeType(typeof(XmlDocument));
        DeepClone.AddIgnoreSerializeType(typeof(XmlElement));
    }

    /// <summary>
    /// Each loader's init must come before its LoadFromFile, because LoadFromFile walks the
    /// document that init parsed. Always returns true: LoadFromFile catches its own errors, but a
    /// file that init cannot read throws out of here.
    /// </summary>
    public bool LoadAllXmls(string path = "")
    {
        g_oXplMissileLaunch.init(path);
        g_oXplMissileLaunch.LoadFromFile();
        g_oXplResourselistOriginal.init(path);
        g_oXplResourselistOriginal.LoadFromFile();
        return true;
    }

    // 格式化输入XML
    public static void WriteXml(string path, XmlDocument xmlDoc)
    {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;  //用来指定是否缩进的。当为真时,节点就可以按照相应的层次缩进
        settings.IndentChars = ("\t");  //"\t"-----代表缩进的格式
        settings.NewLineChars = "\r\n";
        // The folder is the part before the last '/'; a path with none is written where it is.
        if (path.LastIndexOf('/') > 0 && !Directory.Exists(path.Substring(0, path.LastIndexOf('/'))))
        {
            Directory.CreateDirectory(path.Substring(0, path.LastIndexOf('/')));
        }
        // The document is saved once through XmlWriter and read back. Then " />" is shortened to
        // "/>" and the text is written again as UTF-8 without a byte-order mark, replacing the
        // first file. The replacement also hits any " />" inside text or attribute values.
        XmlWriter writer = XmlWriter.Create(path, settings);
        xmlDoc.Save(writer);
        writer.Close();
        StreamReader reader = new StreamReader(path);
        string str = reader.ReadToEnd();
        reader.Close();
        str = str.Replace(" />", "/>");
        StreamWriter fileWriter = new StreamWriter(path, false, new UTF8Encoding(false));
        fileWriter.Write(str);
        fileWriter.Close();
    }
    public XplResourselistOriginal g_oXplResourselistOriginal = new XplResourselistOriginal();
    public XplMissileLaunch g_oXplMissileLaunch = new XplMissileLaunch();
}
/// <summary>
/// Loader for Common/ResourselistOriginal.xml under a base folder. init must run before
/// LoadFromFile.
/// </summary>
public class XplResourselistOriginal
{
    public XplResourselistOriginal()
    {
    }
    public static string m_srcPath = "Common/ResourselistOriginal.xml";
    private string filePath;
    private XmlDocument m_XmlDoc;
    public Dictionary<string, StructResourselistOriginal> m_hXplResourselistOriginal = new Dictionary<string, StructResourselistOriginal>();
    public void init(string basePath)
    {
        Clear();
        // basePath "Data" gives "Data/Common/ResourselistOriginal.xml", and an empty basePath
        // gives a path starting with '/'.
        filePath = basePath + "/" + m_srcPath;
        m_XmlDoc = new XmlDocument();
        // The whole file is read as text and parsed with LoadXml. A missing file or malformed XML
        // throws from here and is not logged.
        m_XmlDoc.LoadXml(ReadXml(filePath));
    }
    private string ReadXml(string path)
    {
        StreamReader r = new StreamReader(path);
        string s = r.ReadToEnd();
        r.Close();
        return s;
    }
    /// <summary>
    /// Only replaces filePath. It does not reload, and the next init overwrites it.
    /// </summary>
    public void SetPath(string path)
    {
        filePath = path;
    }
    /// <summary>
    /// One child of the root. When xmlDoc and elementNode are both set, the Add and Remove methods
    /// change that node as well as the lists; without them only the lists change.
    /// </summary>
    [Serializable]
    public class StructResourselistOriginal
    {
        public XmlDocument xmlDoc { get; set; }
        public XmlElement elementNode { get; set; }
        public List<Bundle> m_oBundles;
        public Atlas m_oAtlas;
        /// <summary>
        /// 解析资源路径信息
        /// </summary>
        public void ParseResourse()
        {
            // Builds one Bundle from every element child whatever its name, Atlas included. This
            // keeps m_oBundles positions equal to element-child positions, which RemoveBundle
            // depends on. Comments and text nodes are skipped. The first Atlas child is then also
            // parsed as m_oAtlas.
            m_oBundles = new List<Bundle>();
            for (int i = 0; i < elementNode.ChildNodes.Count; i++)
            {
                if (!(elementNode.ChildNodes[i] is XmlElement element))
                {
                    continue;
                }
                Bundle oBundle = new Bundle();
                oBundle.xmlDoc = this.xmlDoc;
                oBundle.elementNode = element;
                oBundle.ParseBundle();
                m_oBundles.Add(oBundle);
            }

            // SelectSingleNode("Atlas") takes the first direct child named Atlas. If there is
            // none, m_oAtlas keeps its current value.
            XmlElement atlasElement = elementNode.SelectSingleNode("Atlas") as XmlElement;
            if (atlasElement != null)
            {
                m_oAtlas = new Atlas();
                m_oAtlas.xmlDoc = this.xmlDoc;
                m_oAtlas.elementNode = atlasElement;
                m_oAtlas.ParseAtlas();
            }
        }


        /// <summary>
        /// Layout: the bundle count as Int32, or -1 for a null list, then each bundle. After that
        /// comes a bool flag, followed by the Atlas data when the flag is true.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            if (m_oBundles != null)
            {
                int length = this.m_oBundles.Count;
                bw.Write(length);
                for (int i = 0; i < length; i++)
                {
                    m_oBundles[i].Serialize(bw);
                }
            }
            else
            {
                bw.Write(-1);
            }
            if (m_oAtlas != null)
            {
                bw.Write(true);
                m_oAtlas.Serialize(bw);
            }
            else
            {
                bw.Write(false);
            }
        }

        /// <summary>
        /// A -1 count leaves m_oBundles null, while 0 yields an empty list. Objects built here have
        /// no xmlDoc or elementNode, so later Add and Remove calls change only the lists.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            int length = br.ReadInt32();
            if (length != -1)
            {
                m_oBundles = new List<Bundle>();
                for (int i = 0; i < length; i++)
                {
                    Bundle pcBundle = new Bundle();
                    pcBundle.Deserialize(br);
                    m_oBundles.Add(pcBundle);
                }
            }
            // A false flag leaves m_oAtlas as it was, so a reused object keeps its old atlas.
            if (br.ReadBoolean())
            {
                m_oAtlas = new Atlas();
                m_oAtlas.Deserialize(br);
            }
        }

        /// <summary>
        /// Adds obj. When this object is tied to XML, obj's old element is detached and obj is
        /// bound to a newly created, empty Bundle element; obj's fields are not written into it.
        /// With AfterObj, both the element and the list entry go before AfterObj; otherwise both
        /// are appended.
        /// </summary>
        public void AddBundle(Bundle obj, Bundle AfterObj = null)
        {
            if (m_oBundles == null)
            {
                m_oBundles = new List<Bundle>();
            }

            int insertIndex = -1;

            if (xmlDoc != null && elementNode != null)
            {
                if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                {
                    obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                }

                XmlElement bundleElement = xmlDoc.CreateElement("Bundle");
                if (AfterObj != null && AfterObj.elementNode != null && m_oBundles.Count > 0)
                {
                    // The search runs from the end and takes the last position holding AfterObj.
                    // If AfterObj is not in the list, the entry is appended. The element still
                    // goes before AfterObj's node, and InsertBefore throws if that node is not a
                    // child of elementNode.
                    for (int i = m_oBundles.Count - 1; i > -1; i--)
                    {
                        if (m_oBundles[i] == AfterObj)
                        {
                            insertIndex = i;
                            break;
                        }
                    }
                    elementNode.InsertBefore(bundleElement, AfterObj.elementNode);
                }
                else
                {
                    elementNode.AppendChild(bundleElement);
                }

                obj.xmlDoc = this.xmlDoc;
                obj.elementNode = bundleElement;
            }

            if (insertIndex == -1)
            {
                m_oBundles.Add(obj);
            }
            else
            {
                m_oBundles.Insert(insertIndex, obj);
            }

        }

        /// <summary>
        /// With XML attached, an existing Atlas child makes this call do nothing, not even replace
        /// m_oAtlas. Otherwise obj becomes m_oAtlas, bound to a new empty Atlas element appended
        /// last. Without XML, obj simply replaces m_oAtlas.
        /// </summary>
        public void AddAtlas(Atlas obj)
        {
            if (xmlDoc != null && elementNode != null)
            {
                XmlElement atlasElement = elementNode.SelectSingleNode("Atlas") as XmlElement;
                if (atlasElement == null)
                {
                    m_oAtlas = obj;

                    if (xmlDoc != null && elementNode != null)
                    {
                        if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                        {
                            obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                        }

                        atlasElement = xmlDoc.CreateElement("Atlas");
                        elementNode.AppendChild(atlasElement);

                        m_oAtlas.xmlDoc = this.xmlDoc;
                        m_oAtlas.elementNode = atlasElement;
                    }
                }
            }
            else
            {
                m_oAtlas = obj;
            }

        }

        /// <summary>
        /// Removes the list entry at index, then the element child at the same position among
        /// element children. An index at or past Count is only logged, while a negative index
        /// reaches RemoveAt, which throws.
        /// </summary>
        public void RemoveBundle(int index)
        {
            if (m_oBundles != null && index < m_oBundles.Count)
            {
                m_oBundles.RemoveAt(index);
            }
            else
            {
                LSLog.LogFormat(LSLogTag.System, "deleted failed index:{0} not availed", index);
                return;
            }
            int i = 0;
            // The counter i counts element children only, as m_oBundles does; comments are skipped.
            for (int nodeIndex = 0; elementNode != null && nodeIndex < elementNode.ChildNodes.Count; nodeIndex++)
            {
                if (!(elementNode.ChildNodes[nodeIndex] is XmlElement element))
                    continue;
                if (i == index)
                {
                    elementNode.RemoveChild(element);
                    return;
                }
                i++;
            }
        }

        /// <summary>
        /// With XML attached, m_oAtlas is cleared only when an Atlas child exists and is removed.
        /// Without such a child it keeps its value.
        /// </summary>
        public void RemoveAtlas()
        {
            if (elementNode != null)
            {
                XmlElement atlasElement = elementNode.SelectSingleNode("Atlas") as XmlElement;
                if (atlasElement != null)
                {
                    elementNode.RemoveChild(atlasElement);
                    this.m_oAtlas = null;
                }
            }
            else
            {
                this.m_oAtlas = null;
            }
        }

        /// <summary>
        /// One resource entry filled from its element's attributes.
        /// </summary>
        [Serializable]
        public class Bundle
        {
            public XmlDocument xmlDoc { get; set; }
            public XmlElement elementNode { get; set; }
            public string m_strid;
            public bool m_bpreload;
            public string m_strfile;
            public string m_strname;
            public string m_strEnvirUse;
            public string m_strmanifest;
            public void ParseBundle()
            {
                // Only attributes present on the element are copied. Absent ones leave the field
                // unchanged, which is null or false for a new Bundle. preload is true only for the
                // exact text "1", so "true" or "01" gives false.
                if (elementNode.HasAttribute("id"))
                {
                    m_strid = elementNode.GetAttribute("id");
                }
                if (elementNode.HasAttribute("preload"))
                {
                    m_bpreload = elementNode.GetAttribute("preload") == "1" ? true : false;
                }
                if (elementNode.HasAttribute("file"))
                {
                    m_strfile = elementNode.GetAttribute("file");
                }
                if (elementNode.HasAttribute("name"))
                {
                    m_strname = elementNode.GetAttribute("name");
                }
                if (elementNode.HasAttribute("EnvirUse"))
                {
                    m_strEnvirUse = elementNode.GetAttribute("EnvirUse");
                }

                if (elementNode.HasAttribute("manifest"))
                {
                    m_strmanifest = elementNode.GetAttribute("manifest");
                }
            }

            /// <summary>
            /// Writes id, preload, file, name, EnvirUse and manifest in this order, strings through
            /// DataUtil. Deserialize reads the same six in the same order, and the XML references
            /// are not written.
            /// </summary>
            public void Serialize(BinaryWriter bw)
            {
                DataUtil.Write(bw, m_strid);
                bw.Write(m_bpreload);
                DataUtil.Write(bw, m_strfile);
                DataUtil.Write(bw, m_strname);
                DataUtil.Write(bw, m_strEnvirUse);
                DataUtil.Write(bw, m_strmanifest);
            }

            public void Deserialize(BinaryReader br)
            {
                m_strid = DataUtil.ReadString(br);
                m_bpreload = br.ReadBoolean() == true ? true : false;
                m_strfile = DataUtil.ReadString(br);
                m_strname = DataUtil.ReadString(br);
                m_strEnvirUse = DataUtil.ReadString(br);
                m_strmanifest = DataUtil.ReadString(br);
            }
        }

        /// <summary>
        /// An Atlas element's bundle list. It follows the same XML-tied add and remove rules as
        /// StructResourselistOriginal, but uses its own four-field Bundle type.
        /// </summary>
        [Serializable]
        public class Atlas
        {
            public XmlDocument xmlDoc { get; set; }
            public XmlElement elementNode { get; set; }
            public List<Bundle> m_oBundles;
            public void ParseAtlas()
            {
                m_oBundles = new List<Bundle>();
                for (int i = 0; i < elementNode.ChildNodes.Count; i++)
                {
                    if (!(elementNode.ChildNodes[i] is XmlElement element))
                    {
                        continue;
                    }
                    Bundle oBundle = new Bundle();
                    oBundle.xmlDoc = this.xmlDoc;
                    oBundle.elementNode = element;
                    oBundle.ParseBundle();
                    m_oBundles.Add(oBundle);
                }
            }
            /// <summary>
            /// Same count-or-minus-one layout as the outer bundle list, with each bundle written as
            /// four fields and nothing after them.
            /// </summary>
            public void Serialize(BinaryWriter bw)
            {
                if (m_oBundles != null)
                {
                    int length = this.m_oBundles.Count;
                    bw.Write(length);
                    for (int i = 0; i < length; i++)
                    {
                        m_oBundles[i].Serialize(bw);
                    }
                }
                else
                {
                    bw.Write(-1);
                }
            }

            public void Deserialize(BinaryReader br)
            {
                int length = br.ReadInt32();
                if (length != -1)
                {
                    m_oBundles = new List<Bundle>();
                    for (int i = 0; i < length; i++)
                    {
                        Bundle pcBundle = new Bundle();
                        pcBundle.Deserialize(br);
                        m_oBundles.Add(pcBundle);
                    }
                }
            }

            /// <summary>
            /// Same steps as StructResourselistOriginal.AddBundle. The new empty element and the
            /// list entry both go before AfterObj, or at the end.
            /// </summary>
            public void AddBundle(Bundle obj, Bundle AfterObj = null)
            {
                if (m_oBundles == null)
                {
                    m_oBundles = new List<Bundle>();
                }

                int insertIndex = -1;

                if (xmlDoc != null && elementNode != null)
                {
                    if (obj.elementNode != null && obj.elementNode.ParentNode != null)
                    {
                        obj.elementNode.ParentNode.RemoveChild(obj.elementNode);
                    }

                    XmlElement bundleElement = xmlDoc.CreateElement("Bundle");
                    if (AfterObj != null && AfterObj.elementNode != null && m_oBundles.Count > 0)
                    {
                        for (int i = m_oBundles.Count - 1; i > -1; i--)
                        {
                            if (m_oBundles[i] == AfterObj)
                            {
                                insertIndex = i;
                                break;
                            }
                        }
                        elementNode.InsertBefore(bundleElement, AfterObj.elementNode);
                    }
                    else
                    {
                        elementNode.AppendChild(bundleElement);
                    }

                    obj.xmlDoc = this.xmlDoc;
                    obj.elementNode = bundleElement;
                }

                if (insertIndex == -1)
                {
                    m_oBundles.Add(obj);
                }
                else
                {
                    m_oBundles.Insert(insertIndex, obj);
                }

            }

            /// <summary>
            /// Same removal rules as the outer RemoveBundle. After ParseAtlas, every element child
            /// has a list entry, so positions line up.
            /// </summary>
            public void RemoveBundle(int index)
            {
                if (m_oBundles != null && index < m_oBundles.Count)
                {
                    m_oBundles.RemoveAt(index);
                }
                else
                {
                    LSLog.LogFormat(LSLogTag.System, "deleted failed index:{0} not availed", index);
                    return;
                }
                int i = 0;
                for (int nodeIndex = 0; elementNode != null && nodeIndex < elementNode.ChildNodes.Count; nodeIndex++)
                {
                    if (!(elementNode.ChildNodes[nodeIndex] is XmlElement element))
                        continue;
                    if (i == index)
                    {
                        elementNode.RemoveChild(element);
                        return;
                    }
                    i++;
                }
            }

            /// <summary>
            /// Its binary layout is id, preload, file and name. That differs from the outer
            /// Bundle's six fields, so the two cannot be read from each other's streams.
            /// </summary>
            [Serializable]
            public class Bundle
            {
                public XmlDocument xmlDoc { get; set; }
                public XmlElement elementNode { get; set; }
                public string m_strid;
                public bool m_bpreload;
                public string m_strfile;
                public string m_strname;
                public void ParseBundle()
                {
                    if (elementNode.HasAttribute("id"))
                    {
                        m_strid = elementNode.GetAttribute("id");
                    }
                    if (elementNode.HasAttribute("preload"))
                    {
                        m_bpreload = elementNode.GetAttribute("preload") == "1" ? true : false;
                    }
                    if (elementNode.HasAttribute("file"))
                    {
                        m_strfile = elementNode.GetAttribute("file");
                    }
                    if (elementNode.HasAttribute("name"))
                    {
                        m_strname = elementNode.GetAttribute("name");
                    }
                }

                public void Serialize(BinaryWriter bw)
                {
                    DataUtil.Write(bw, m_strid);
                    bw.Write(m_bpreload);
                    DataUtil.Write(bw, m_strfile);
                    DataUtil.Write(bw, m_strname);
                }

                public void Deserialize(BinaryReader br)
                {
                    m_strid = DataUtil.ReadString(br);
                    m_bpreload = br.ReadBoolean();
                    m_strfile = DataUtil.ReadString(br);
                    m_strname = DataUtil.ReadString(br);
                }
            }
        }

    }
    /// <summary>
    /// Empties only the map; m_XmlDoc and filePath stay.
    /// </summary>
    public void Clear()
    {
        m_hXplResourselistOriginal.Clear();
    }

    /// <summary>
    /// A later element with the same name replaces the earlier entry. The map is not cleared here,
    /// so run init first for a fresh load. Any exception is logged and true is still returned,
    /// keeping entries added before the failure. A document without a Resourselist root adds
    /// nothing.
    /// </summary>
    public bool LoadFromFile()
    {
        try
        {
            XmlNode resourselistNode = m_XmlDoc.SelectSingleNode("Resourselist");
            if (resourselistNode != null)
            {
                XmlNodeList all_list = resourselistNode.ChildNodes;
                for (int i = 0; i < all_list.Count; i++)
                {
                    if (!(all_list[i] is XmlElement element))
                    {
                        continue;
                    }

                    string sSetTypeName = element.Name;
                    StructResourselistOriginal oSet = new StructResourselistOriginal();
                    oSet.xmlDoc = m_XmlDoc;
                    oSet.elementNode = element;
                    oSet.ParseResourse();
                    if (!m_hXplResourselistOriginal.ContainsKey(sSetTypeName))
                    {
                        m_hXplResourselistOriginal.Add(sSetTypeName, oSet);
                    }
                    else
                    {
                        m_hXplResourselistOriginal[sSetTypeName] = oSet;
                    }
                }
            }

        }
        catch (Exception e)
        {
            LSLog.LogError(string.Format("XML:{0}LoadFromFile Error,message:{1}!", m_srcPath, e.Message));
        }

        return true;
    }
    /// <summary>
    /// Writes the entry count, then each key followed by its value's data. A null value writes the
    /// key alone.
    /// </summary>
    public void Serialize(BinaryWriter bw)
    {
        int length = this.m_hXplResourselistOriginal.Count;
        bw.Write(length);
        foreach (KeyValuePair<string, StructResourselistOriginal> kv in this.m_hXplResourselistOriginal)
        {
            bw.Write(kv.Key);
            if (kv.Value != null)
            {
                kv.Value.Serialize(bw);
            }
        }
    }
    /// <summary>
    /// Adds to the existing map with Dictionary.Add, so a key already present throws
    /// ArgumentException; call Clear first when reusing. A count of -1 reads nothing further.
    /// </summary>
    public void Deserialize(BinaryReader br)
    {
        int length = br.ReadInt32();
        if (length != -1)
        {
            for (int i = 0; i < length; i++)
            {
                string sKey = DataUtil.ReadString(br);
                StructResourselistOriginal value = new StructResourselistOriginal();
                value.Deserialize(br);
                this.m_hXplResourselistOriginal.Add(sKey, value);
            }
        }
    }
}
