/*
 * Holds assorted client settings: a cooldown limit, version and notice/update flags, a hero list,
 * role-creation hero entries, camera parameters by ID, and named version-config groups.
 * LoadXmlFile fills the camera, born-hero and wait-time values from a LooseData XML document, and
 * ParseVersionConfig fills the version fields and groups from a separate document. Serialize and
 * Deserialize move every field except UIWaitTime and the version-config groups through the
 * DataLayer stream, in one fixed order that both must keep. The camera getters read the dictionary
 * that Initialize or Deserialize creates.
 */
using System;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

namespace GameData
{
	public class LooseData : StaticData
	{
        /// <summary>
        /// Static, so one value is shared by every instance; only LoadXmlFile sets it, from the
        /// other section, and Serialize does not write it.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        static public int UIWaitTime = 200;

        [PartialSectionAttribute("Serialize")]
        public float CD_MaxCoolDownTime = 4.0f;
        /// <summary>
        /// 版本信息
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        public string version = "";

        [PartialSectionAttribute("Serialize")]
        public string localVersion = "";

        [PartialSectionAttribute("Serialize")]
        public bool bNotice = true;

        [PartialSectionAttribute("Serialize")]
        public bool bUpdate = true;

        /// <summary>
        /// Written with each item's runtime type name so that Deserialize can recreate the same
        /// ObjInfo subclass.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected List<ObjInfo> m_HeroList;

        [PartialSectionAttribute("Serialize")]
        protected List<CreatRoleUIUint> m_CreatRoleUIUint;


        /// <summary>
        /// Keyed by the Id attribute of each Camera element; the role-creation and far cameras are
        /// looked up under keys taken from CameraParamType members.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<int, CameraParam> m_dictCameraParam;

        /// <summary>
        /// Not serialized; it stays null until the first ParseVersionConfig call, and once it is
        /// non-null later calls are refused.
        /// </summary>
        Dictionary<string, List<VersionParam>> versionConfigDirc;




        /// <summary>
        /// Every collection is written as a count, or -1 when null, followed for each item by a
        /// presence flag and its payload; hero items also carry their type's full name between flag
        /// and payload. The order is cooldown, version, localVersion, bNotice, bUpdate, heroes,
        /// role-creation units, cameras.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
            if (bw == null)
                return;

            bw.Write(CD_MaxCoolDownTime);
            DataUtil.Write(bw, version);
            DataUtil.Write(bw, localVersion);
            bw.Write(bNotice);
            bw.Write(bUpdate);
            if (m_HeroList != null)
            {
                bw.Write(m_HeroList.Count);
                for (int i = 0; i < m_HeroList.Count; ++i)
                {
                    if (m_HeroList[i] != null)
                    {
                        bw.Write(true);

                        DataUtil.Write(bw, m_HeroList[i].GetType().FullName);
                        m_HeroList[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (m_CreatRoleUIUint != null)
            {
                bw.Write(m_CreatRoleUIUint.Count);
                for (int i = 0; i < m_CreatRoleUIUint.Count; ++i)
                {
                    if (m_CreatRoleUIUint[i] != null)
                    {
                        bw.Write(true);
                        m_CreatRoleUIUint[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }

                }
            }
            else
            {
                bw.Write(-1);
            }
             
            if (m_dictCameraParam != null)
            {
                bw.Write(m_dictCameraParam.Count);
                foreach (KeyValuePair<int, CameraParam> keyValue in m_dictCameraParam)
                {
                    bw.Write(keyValue.Key);
                    if (keyValue.Value != null)
                    {
                        bw.Write(true);
                        keyValue.Value.Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
            

        }

        /// <summary>
        /// Reads back exactly the layout Serialize writes; a -1 count leaves that collection as it
        /// was instead of nulling it, and a null item is kept as a null slot so list positions
        /// match.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader br = DataLayer.Instance.GetStreamReader();
            // Fields carry no tags or lengths, so each read depends on every earlier read
            // consuming exactly what Serialize wrote.
            CD_MaxCoolDownTime = br.ReadSingle();
            version = DataUtil.ReadString(br);
            localVersion = DataUtil.ReadString(br);
            bNotice = br.ReadBoolean();
            bUpdate = br.ReadBoolean();

            int heroListCount = br.ReadInt32();
            if (heroListCount != -1)
            {
                m_HeroList = new List<ObjInfo>();
                for (int i = 0; i < heroListCount; ++i)
                {
                    ObjInfo item = null;
                    if (br.ReadBoolean())
                    {
                        string name = DataUtil.ReadString(br);
                        // Type.GetType with a plain full name resolves only types in the calling
                        // assembly or mscorlib. The bytes of an entry carry no length, so a type
                        // that cannot be resolved cannot be skipped.
                        Type type = Type.GetType(name);
                        if (type != null)
                        {
                            // CreateInstance needs a public parameterless constructor on the named
                            // type.
                            item = Activator.CreateInstance(type) as ObjInfo;
                            item.Deserialize(br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown object type: " + name);
                        }

                    }
                    m_HeroList.Add(item);
                }
            }

            int creatRoleUICount = br.ReadInt32();
            if (creatRoleUICount != -1)
            {
                m_CreatRoleUIUint = new List<CreatRoleUIUint>();
                for (int i = 0; i < creatRoleUICount; ++i)
                {
                    CreatRoleUIUint item = null;
                    if (br.ReadBoolean())
                    {
                        item = new CreatRoleUIUint();
                        item.Deserialize(br);
                    }
                    m_CreatRoleUIUint.Add(item);
                }
            }
            
            int dictCameraParamCount = br.ReadInt32();
            // A key repeated in the stream would make Dictionary.Add throw.
            if (dictCameraParamCount != -1)
            {
                m_dictCameraParam = new Dictionary<int, CameraParam>(dictCameraParamCount);
                for (int i = 0; i < dictCameraParamCount; ++i)
                {
                    int key = br.ReadInt32();
                    CameraParam value = null;
                    if (br.ReadBoolean())
                    {
                        value = new CameraParam();
                        value.Deserialize(br);
                    }
                    m_dictCameraParam.Add(key, value);
                }
            }
           
            Deserialize_End();
        }


        /// <summary>
        /// Creates the empty collections that LoadXmlFile appends to and the camera getters read;
        /// Deserialize replaces them whenever the stream holds a count.
        /// </summary>
        public override bool Initialize()
        {          
            m_dictCameraParam = new Dictionary<int, CameraParam>();
            m_HeroList = new List<ObjInfo>();
            m_CreatRoleUIUint = new List<CreatRoleUIUint>();

            return true;
        }

        public override void LoadGameData()
        {

        }

        public override void Finalized()
        {

        }

        /// <summary>
        /// Each Camera child becomes one CameraParam under its integer Id, and the BornHero
        /// children are appended to m_CreatRoleUIUint in document order. Floats use the invariant
        /// culture, so '.' is the decimal separator whatever the device locale.
        /// </summary>
        void LoadXmlFile(string strFileName)
        {
            string strXml = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(strXml);
            XmlNode rootNode = xmlDoc.SelectSingleNode("LooseData");
            if (rootNode != null)
            {

                XmlNodeList cameraNode = rootNode.SelectSingleNode("Camera").ChildNodes;
                if (cameraNode != null)
                {
                    int count = cameraNode.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        // Comments and text nodes among the cameras are skipped.
                        XmlElement ele = cameraNode[i] as XmlElement;
                        if (ele == null)
                            continue;
                        CameraParam parame = new CameraParam();
                        int id = int.Parse(ele.GetAttribute("Id"));
                        parame.fDistance = float.Parse(ele.GetAttribute("CameraDistance"), CultureInfo.InvariantCulture);
                        parame.fHeight = float.Parse(ele.GetAttribute("Height"), CultureInfo.InvariantCulture);
                        parame.fFeildOfView = float.Parse(ele.GetAttribute("FieldView"), CultureInfo.InvariantCulture);
                        parame.vecCube = ParseVec(ele.GetAttribute("Cube"), ',');
                        parame.fDamping = ParseVec(ele.GetAttribute("Damping"), ',');
                        parame.fMaxSpeed = ParseVec(ele.GetAttribute("CameraSpeed"), ',');
                        // DeltaX is optional; when it is absent the field keeps the value
                        // CameraParam starts with.
                        if (ele.HasAttribute("DeltaX"))
                        {
                            parame.DeltaX = float.Parse(ele.GetAttribute("DeltaX"), CultureInfo.InvariantCulture);
                        }
                        // The indexer replaces an existing entry, so when two cameras share an Id
                        // the later one is kept.
                        m_dictCameraParam[id] = parame;
                    }
                }
                
                // Walks the sibling nodes directly, skipping any that are not elements, such as
                // comments.
                for (XmlNode heroNode = rootNode.SelectSingleNode("BornHero").FirstChild; heroNode != null; heroNode = heroNode.NextSibling)
                {
                    XmlElement heroEle = heroNode as XmlElement;
                    if (heroEle == null)
                        continue;
                    CreatRoleUIUint element = new CreatRoleUIUint();
                    // TemplateID must be an integer; the other attributes are kept as raw strings.
                    element.nHeroTplID = int.Parse(heroEle.GetAttribute("TemplateID"));
                    element.strPoster = heroEle.GetAttribute("Poster");
                    element.strName = heroEle.GetAttribute("Name");
                    element.prop = heroEle.GetAttribute("Prop");
                    element.desc = heroEle.GetAttribute("Desc");

                    // Appends without clearing, so calling this twice lists every hero twice; the
                    // list must already exist from Initialize.
                    m_CreatRoleUIUint.Add(element);


                }
                XmlElement temp = rootNode.SelectSingleNode("other") as XmlElement;
                XmlElement temp1 = null;
                if (temp != null)
                {
                    temp1 = temp.SelectSingleNode("*") as XmlElement;
                    if (temp1 != null)
                    { 
                        // Only the first element in "other" is read, for its uiWaitTime attribute.
                        UIWaitTime = int.Parse(temp1.GetAttribute("uiWaitTime"));
                    }
                }
            }

        }

        /// <summary>
        /// Only the first call parses; later calls return false at once because the dictionary
        /// already exists. Version, bNotice and bUpdate elements overwrite the fields that
        /// Serialize writes; every other element is passed to ParseVersionConfigItem as a named
        /// group.
        /// </summary>
        public bool ParseVersionConfig(string strXml)
        {
            if (versionConfigDirc != null) return false;
            versionConfigDirc = new Dictionary<string, List<VersionParam>>();
            bool result = false;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(strXml);
            XmlNode rootNode = xmlDoc.SelectSingleNode("root");
            XmlNodeList nodeList = rootNode.ChildNodes;
            int count = nodeList.Count;
            for (int i = 0; i < count; i++)
            {
                XmlElement node = nodeList[i] as XmlElement;
                if (node == null)
                    continue;
                if (node.Name.Equals("Version"))
                {
                    result = true;
                    version = node.GetAttribute("value");
                }
                else if (node.Name.Equals("bNotice"))
                {
                    result = true;
                    bNotice = IntToBool(node.GetAttribute("value"));
                }
                else if (node.Name.Equals("bUpdate"))
                {
                    result = true;
                    bUpdate = IntToBool(node.GetAttribute("value"));
                }
                else
                {
                    // The return value is overwritten by each node in turn, so it reflects only
                    // the last child. It is false only when there are no element children; any
                    // child element, including an unknown named item, makes it true.
                    result = ParseVersionConfigItem(node);
                }
            }
            return result;
        }
        /// <summary>
        /// Uses the element name as the key, and elements sharing a name append to one list: two
        /// elements named A with two and three children give a single list of five VersionParam
        /// items. id and type must parse as integers.
        /// </summary>
        private bool ParseVersionConfigItem(XmlNode rootNode)
        {
            XmlNodeList node = rootNode.ChildNodes;
            String name = rootNode.Name;           
            List<VersionParam> outdata;
            versionConfigDirc.TryGetValue(name, out outdata);
            if (outdata == null)
            { 
                outdata = new List<VersionParam>();
                versionConfigDirc[name] = outdata;
            }
            
            
            int count = node.Count;
            for (int i = 0; i < count; i++)
            {
                XmlElement xmlNode = node[i] as XmlElement;
                if (xmlNode == null)
                    continue;
                VersionParam data = new VersionParam();
                data.id = int.Parse(xmlNode.GetAttribute("id"));
                data.value = xmlNode.GetAttribute("value");
                data.type = int.Parse(xmlNode.GetAttribute("type"));
                outdata.Add(data);
            }
            return true;
        }
        /// <summary>
        /// outdata is null when no config has been parsed yet or when no group has that name;
        /// otherwise it is the stored list itself, so a caller's changes affect later lookups.
        /// </summary>
        public void GetVersionConfigByName(string name, out List<VersionParam> outdata)
        {
            List<VersionParam> data = null;            
            if (versionConfigDirc != null)
            {
                versionConfigDirc.TryGetValue(name, out data);
            }
            outdata = data;
        }


        /// <summary>
        /// On a miss, param is left unchanged and false is returned; the default cameraId 0 looks
        /// up the entry whose Id is 0.
        /// </summary>
        public bool TryGetCameraParam(ref CameraParam param, int cameraId = 0)
        {
            if (m_dictCameraParam.ContainsKey(cameraId))
            {
                param = m_dictCameraParam[cameraId];
                return true;
            }
            return false;
        }
        /// <summary>
        /// The key is the GetHashCode() value of Login_Role, so an entry is found only if that
        /// number equals an Id read from the Camera section; otherwise the result is null.
        /// </summary>
        public CameraParam GetCreatRoleCameraParam()
        {
            CameraParam param = null;
            m_dictCameraParam.TryGetValue(CameraParamType.Login_Role.GetHashCode(), out param);
            return param;
        }

        /// <summary>
        /// Same lookup as GetCreatRoleCameraParam, keyed by the Far member instead.
        /// </summary>
        public CameraParam GetFarCameraParam()
        {
            CameraParam param = null;
            m_dictCameraParam.TryGetValue(CameraParamType.Far.GetHashCode(), out param);
            return param;
        }

    }
}
