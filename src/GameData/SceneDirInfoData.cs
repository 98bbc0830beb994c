/*
 * Holds scene directory tables: copies grouped by group ID for each play mode (PvM, city, city
 * map, login, PVR, PVP, lobby), share pictures keyed by group, and an index from city stage to
 * copy. Initialize must run first, because it creates the empty dictionaries and caches the
 * language block that the tip getters read. LoadGameData then parses the World XML, sends each
 * top-level section to a loader that builds sCopyInfo objects, and files each copy into its group
 * through an AddTo helper. Serialize and Deserialize write and read the same nine dictionaries in
 * one fixed order through the DataLayer stream, so the two methods must change together. The
 * remaining public methods look up these dictionaries or fill lazy caches of title text from the
 * copy and group tables.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Tableload;

namespace GameData
{
    /// <summary>
    /// 场景组目录信息
    /// </summary>
    public class SceneDirInfoData : StaticData
    {
        #region for serialize

        /// <summary>
        /// PvM groups keyed by group ID; each sGroupInfo owns dictAllCopy, which holds that group's
        /// copies keyed by copy ID. Filled from the PvM section of the World XML, and it is the
        /// first block Serialize writes.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, sGroupInfo> m_dictPvmGroup;

        /// <summary>
        /// City groups built from the Copy elements of the City section. These copies carry stage
        /// spawn points, and they are filed without the copy table update that PvM, PVP and PVR
        /// copies get.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, sGroupInfo> m_dictCityGroup;

        /// <summary>
        /// City map groups built from the Map elements of the City section; their copies fill
        /// dictMapStage, not dictStage.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, sGroupInfo> m_dictCityMap;

        /// <summary>
        /// Groups from the Login section, filed without any copy table update.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, sGroupInfo> m_dictLoginGroup;

        /// <summary>
        /// PVR groups; each copy is refreshed from the copy table before it is filed.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, sGroupInfo> m_dictPVRGroup;

        /// <summary>
        /// PVP groups; each copy is refreshed from the copy table, and several lookups search this
        /// dictionary after the PvM one.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, sGroupInfo> m_dictPVPGroup;

        /// <summary>
        /// Lobby groups, filed exactly as parsed with no table update.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, sGroupInfo> m_dictLobbyGroup;

        /// <summary>
        /// Share pictures keyed by group ID. The first SharePic for a group is kept and later ones
        /// with the same group ID are dropped. Serialize writes this block with the same
        /// presence-flag layout as the group dictionaries.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, ShareGroupInfo> m_dictShareGroup;

        /// <summary>
        /// Maps a city stage ID to the copy that first listed it. Serialize writes it as plain int
        /// pairs with no presence flag.
        /// </summary>
        [PartialSection("Serialize")]
        public Dictionary<int, int> m_dictCityStageID2CopyID;

        /// <summary>
        /// 数据整体序列化
        /// </summary>
        public override void Serialize()
        {
            // When the data layer supplies no writer, the method returns before writing anything.
            var writer = DataLayer.Instance.GetStreamWriter();

            if (writer == null)
                return;

            // Every dictionary block uses the same layout: an int count, or -1 for a null
            // dictionary, then for each entry the int key, a bool presence flag, and the value's
            // own serialized bytes only when the flag is true. For example, {3: group, 4: null}
            // writes 2, 3, true, the group bytes, 4, false.
            if (m_dictPvmGroup != null)
            {
                //write list count
                writer.Write(m_dictPvmGroup.Count);
                //write data
                foreach (var pair in m_dictPvmGroup)
                {
                    writer.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        writer.Write(true);
                        pair.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                // -1 marks a null dictionary and an empty one writes 0, so Deserialize can tell
                // the two apart.
                writer.Write(-1);
            }

            // Block order is the contract with Deserialize: PvM, city, city map, login, PVR, PVP,
            // lobby, share, then the stage index. Reordering the blocks here without the same
            // change there misreads every later block.
            if (m_dictCityGroup != null)
            {
                //write list count
                writer.Write(m_dictCityGroup.Count);
                //write data
                foreach (var pair in m_dictCityGroup)
                {
                    // The key is written before the flag, so a null value still keeps its key in
                    // the stream.
                    writer.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        writer.Write(true);
                        pair.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }

            // City map block, third in the stream; Deserialize reads it into mapCount.
            if (m_dictCityMap != null)
            {
                //write list count
                writer.Write(m_dictCityMap.Count);
                //write data
                foreach (var pair in m_dictCityMap)
                {
                    writer.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        writer.Write(true);
                        pair.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }

            // Login block, fourth in the stream.
            if (m_dictLoginGroup != null)
            {
                //write list count
                writer.Write(m_dictLoginGroup.Count);
                //write data
                foreach (var pair in m_dictLoginGroup)
                {
                    writer.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        writer.Write(true);
                        pair.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }
            // PVR block, fifth in the stream.
            if (m_dictPVRGroup != null)
            {
                //write list count
                writer.Write(m_dictPVRGroup.Count);
                //write data
                foreach (var pair in m_dictPVRGroup)
                {
                    writer.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        writer.Write(true);
                        pair.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }
            // PVP block, sixth in the stream.
            if (m_dictPVPGroup != null)
            {
                //write list count
                writer.Write(m_dictPVPGroup.Count);
                //write data
                foreach (var pair in m_dictPVPGroup)
                {
                    writer.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        writer.Write(true);
                        pair.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }
            // Lobby block, seventh in the stream.
            if (m_dictLobbyGroup != null)
            {
                //write list count
                writer.Write(m_dictLobbyGroup.Count);
                //write data
                foreach (var pair in m_dictLobbyGroup)
                {
                    writer.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        writer.Write(true);
                        pair.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }
            // Share entries go through ShareGroupInfo's own Serialize, so its byte layout has to
            // match ShareGroupInfo.Deserialize used on the reading side.
            if (m_dictShareGroup != null)
            {
                //write list count
                writer.Write(m_dictShareGroup.Count);
                //write data
                foreach (var pair in m_dictShareGroup)
                {
                    writer.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        writer.Write(true);
                        pair.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }

            // Values are ints, so each entry is just the key and then the value, with no presence
            // flag; {10: 200} writes 1, 10, 200.
            if (m_dictCityStageID2CopyID != null)
            {
                writer.Write(m_dictCityStageID2CopyID.Count);
                foreach (var pair in m_dictCityStageID2CopyID)
                {
                    writer.Write(pair.Key);
                    writer.Write(pair.Value);
                }
            }
            else
            {
                writer.Write(-1);
            }
        }

        /// <summary>
        /// 数据整体反序列化
        /// </summary>
        public override void Deserialize()
        {
            // Reads the blocks in exactly the order Serialize wrote them. A count of -1 creates
            // nothing and leaves the field with whatever it held before this call. Any other count
            // builds a new dictionary with that count as its capacity and replaces the old one, so
            // entries added earlier by the loaders are discarded.
            var reader = DataLayer.Instance.GetStreamReader();
            //read list count
            var count = reader.ReadInt32();

            if (count != -1)
            {
                // Add throws ArgumentException on a repeated key, which a stream written from a
                // dictionary cannot contain.
                m_dictPvmGroup = new Dictionary<int, sGroupInfo>(count);
                for (int i = 0; i < count; i++)
                {
                    var key = reader.ReadInt32();
                    sGroupInfo data = null;

                    // A false flag keeps the value null, which matches the false written for a
                    // null entry.
                    if (reader.ReadBoolean())
                    {
                        data = new sGroupInfo();
                        //read data
                        data.Deserialize(reader);
                    }
                    // The key is stored even when the value is null, so ContainsKey can succeed
                    // while the value is null.
                    m_dictPvmGroup.Add(key, data);
                }
            }
            // Second block: city groups.
            var cityCount = reader.ReadInt32();

            if (cityCount != -1)
            {
                m_dictCityGroup = new Dictionary<int, sGroupInfo>(cityCount);
                for (int i = 0; i < cityCount; i++)
                {
                    var key = reader.ReadInt32();
                    sGroupInfo data = null;

                    if (reader.ReadBoolean())
                    {
                        data = new sGroupInfo();
                        //read data
                        data.Deserialize(reader);
                    }
                    m_dictCityGroup.Add(key, data);
                }
            }

            // Third block: city map groups.
            var mapCount = reader.ReadInt32();

            if (mapCount != -1)
            {
                m_dictCityMap = new Dictionary<int, sGroupInfo>(mapCount);
                for (int i = 0; i < mapCount; i++)
                {
                    var key = reader.ReadInt32();
                    sGroupInfo data = null;
                    if (reader.ReadBoolean())
                    {
                        data = new sGroupInfo();
                        //read data
                        data.Deserialize(reader);
                    }
                    m_dictCityMap.Add(key, data);
                }
            }

            // Fourth block: login groups.
            var loginCount = reader.ReadInt32();

            if (loginCount != -1)
            {
                m_dictLoginGroup = new Dictionary<int, sGroupInfo>(loginCount);
                for (int i = 0; i < loginCount; i++)
                {
                    var key = reader.ReadInt32();
                    sGroupInfo data = null;
                    if (reader.ReadBoolean())
                    {
                        data = new sGroupInfo();
                        //read data
                        data.Deserialize(reader);
                    }
                    m_dictLoginGroup.Add(key, data);
                }
            }

            // Fifth block: PVR groups.
            var pvrCount = reader.ReadInt32();

            if (pvrCount != -1)
            {
                m_dictPVRGroup = new Dictionary<int, sGroupInfo>(pvrCount);
                for (int i = 0; i < pvrCount; i++)
                {
                    var key = reader.ReadInt32();
                    sGroupInfo data = null;
                    if (reader.ReadBoolean())
                    {
                        data = new sGroupInfo();
                        //read data
                        data.Deserialize(reader);
                    }
                    m_dictPVRGroup.Add(key, data);
                }
            }

            // Sixth block: PVP groups.
            var pvpCount = reader.ReadInt32();

            if (pvpCount != -1)
            {
                m_dictPVPGroup = new Dictionary<int, sGroupInfo>(pvpCount);
                for (int i = 0; i < pvpCount; i++)
                {
                    var key = reader.ReadInt32();
                    sGroupInfo data = null;
                    if (reader.ReadBoolean())
                    {
                        data = new sGroupInfo();
                        //read data
                        data.Deserialize(reader);
                    }
                    m_dictPVPGroup.Add(key, data);
                }
            }

            // Seventh block: lobby groups.
            var lobbyCount = reader.ReadInt32();

            if (lobbyCount != -1)
            {
                m_dictLobbyGroup = new Dictionary<int, sGroupInfo>(lobbyCount);
                for (int i = 0; i < lobbyCount; i++)
                {
                    var key = reader.ReadInt32();
                    sGroupInfo data = null;
                    if (reader.ReadBoolean())
                    {
                        data = new sGroupInfo();
                        //read data
                        data.Deserialize(reader);
                    }
                    m_dictLobbyGroup.Add(key, data);
                }
            }
            // Eighth block: share pictures, rebuilt through ShareGroupInfo.Deserialize.
            var shareCount = reader.ReadInt32();

            if (shareCount != -1)
            {
                m_dictShareGroup = new Dictionary<int, ShareGroupInfo>(shareCount);
                for (int i = 0; i < shareCount; i++)
                {
                    var key = reader.ReadInt32();
                    ShareGroupInfo data = null;
                    if (reader.ReadBoolean())
                    {
                        data = new ShareGroupInfo();
                        data.Deserialize(reader);
                    }
                    m_dictShareGroup.Add(key, data);
                }
            }

            // The stage index entries have no presence flag, matching the int pairs Serialize
            // writes.
            var cityStageCount = reader.ReadInt32();

            if (cityStageCount != -1)
            {
                m_dictCityStageID2CopyID = new Dictionary<int, int>(cityStageCount);
                for (int i = 0; i < cityStageCount; i++)
                {
                    var key = reader.ReadInt32();
                    var copyID = reader.ReadInt32();
                    m_dictCityStageID2CopyID.Add(key, copyID);
                }
            }

            // Runs only after all nine blocks have been read.
            Deserialize_End();
        }

        /// <summary>
        /// These getters return the live dictionaries, not copies, so a change a caller makes
        /// alters this object and what Serialize later writes. The share dictionary and the stage
        /// index have no getter here.
        /// </summary>
        public Dictionary<int, sGroupInfo> dictPvmGroup { get { return m_dictPvmGroup; } }

        public Dictionary<int, sGroupInfo> dictCityGroup { get { return m_dictCityGroup; } }

        public Dictionary<int, sGroupInfo> dictCityMap { get { return m_dictCityMap; } }

        public Dictionary<int, sGroupInfo> dictLoginGroup { get { return m_dictLoginGroup; } }

        public Dictionary<int, sGroupInfo> dictPVRGroup { get { return m_dictPVRGroup; } }

        public Dictionary<int, sGroupInfo> dictPVPGroup { get { return m_dictPVPGroup; } }
        public Dictionary<int, sGroupInfo> dictLobbyGroup { get { return m_dictLobbyGroup; } }

        #endregion

        /// <summary>
        /// Lazy caches of title text, keyed by group ID and by copy ID. The title getters create
        /// them on first use, and they are never cleared, not even by Initialize.
        /// </summary>
        private Dictionary<int, stUIGroupDesInfo> groupLanDic;
        private Dictionary<int, stUICopyDesInfo> copyLanDic;

        /// <summary>
        /// Language block taken from the language XML data during Initialize. Every quick-news,
        /// kill, tower, event and rule getter reads through it, so those getters depend on
        /// Initialize having run.
        /// </summary>
        private Mobalanguage mobalanguage;

        private void SetTitleInfo()
        {
            LanguageXmlData languageData = DataLayer.Instance.languageXmlData;
        }

        /// <summary>
        /// languageXmlData must already be loaded in DataLayer when Initialize runs, because its
        /// MobaBroadcastLanguage block is read here.
        /// </summary>
        private void SetMobaLanguage()
        {
            LanguageXmlData languageData = DataLayer.Instance.languageXmlData;
            mobalanguage = languageData.MobaBroadcastLanguage.mobalanguage;
        }

        /// <summary>
        /// Creates every dictionary empty so the loaders and AddTo helpers can insert without null
        /// checks, which makes it a prerequisite of LoadGameData. Calling it again discards every
        /// loaded group and the stage index. It always returns true.
        /// </summary>
        public override bool Initialize()
        {
            m_dictPvmGroup = new Dictionary<int, sGroupInfo>(0);
            m_dictCityGroup = new Dictionary<int, sGroupInfo>(0);
            m_dictCityMap = new Dictionary<int, sGroupInfo>(0);
            m_dictLoginGroup = new Dictionary<int, sGroupInfo>(0);
            m_dictPVRGroup = new Dictionary<int, sGroupInfo>(0);
            m_dictPVPGroup = new Dictionary<int, sGroupInfo>(0);
            m_dictLobbyGroup = new Dictionary<int, sGroupInfo>(0);
            m_dictCityStageID2CopyID = new Dictionary<int, int>(0);
            m_dictShareGroup = new Dictionary<int, ShareGroupInfo>(0);
            SetTitleInfo();
            SetMobaLanguage();

            return true;
        }

        public override void Finalized()
        {
        }

        /// <summary>
        /// 加载所有的副本信息
        /// </summary>
        public override void LoadGameData()
        {
            // Loads only the World XML, and the boolean result of LoadXmlFile is discarded.
            LoadXmlFile(XmlFile.World);
        }

        /// <summary>
        /// 加载XML数据文件
        /// </summary>
        private bool LoadXmlFile(string strXml)
        {
            // The result reflects only the last recognised section processed, because each loader
            // overwrites it; with no recognised section it stays false.
            bool bRet=false;
            string xmlString = dataLoader.LoadXmlFile(strXml);
            XmlDocument xmlDoc = new XmlDocument();
            // XmlDocument.LoadXml throws XmlException when the text is not well-formed XML.
            xmlDoc.LoadXml(xmlString);
            // The root element must be named World; otherwise SelectSingleNode returns null and
            // reading ChildNodes throws NullReferenceException.
            XmlNode rootNode = xmlDoc.SelectSingleNode("World");
            XmlNodeList levelList = rootNode.ChildNodes;
            int nCount = levelList.Count;
            for (int i = 0; i < nCount; i++)
            {
                // Comments, text and other non-element children cast to null and are skipped, and
                // unknown element names are ignored. Sections may appear in any order and more
                // than once, and each occurrence adds to the same dictionaries.
                XmlElement levelEle = levelList[i] as XmlElement;
                if (levelEle != null && levelEle.Name.Equals("PvM"))
                {
                    bRet = LoadPvmSceneInfo(levelEle);
                }
                else if (levelEle != null && levelEle.Name.Equals("City"))
                {
                    bRet = LoadCitySceneInfo(levelEle);
                }
                else if (levelEle != null && levelEle.Name.Equals("Login"))
                {
                    bRet = LoadLoginSceneInfo(levelEle);
                }
                else if (levelEle != null && levelEle.Name.Equals("PVR"))
                {
                    bRet = LoadPVRSceneInfo(levelEle);
                }
                else if (levelEle != null && levelEle.Name.Equals("PVP"))
                {
                    bRet = LoadPVPSceneInfo(levelEle);
                }
                else if (levelEle != null && levelEle.Name.Equals("Lobby"))
                {
                    bRet = LoadLobbySceneInfo(levelEle);
                }
                else if (levelEle != null && levelEle.Name.Equals("Share"))
                {
                    bRet = LoadShareInfo(levelEle);
                }
            }

            return bRet;
        }

        /// <summary>
        /// A missing AllSceneLoad attribute means false; a present one is converted by IntToBool.
        /// </summary>
        bool GetAllSceneLoad(XmlElement xmlEle)
        {
            if (xmlEle.HasAttribute("AllSceneLoad"))
                return IntToBool(xmlEle.GetAttribute("AllSceneLoad"));
            return false;
        }
        /// <summary>
        /// 加载city场景所有数据
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns>加载成功返回true，否则返回false</returns>
        private bool LoadCitySceneInfo(XmlElement xmlNode)
        {
            // Always returns true. Malformed numbers or repeated IDs show up as exceptions from
            // Int32.Parse or Dictionary.Add, not through this flag.
            bool bRet = true;
            
            XmlNode copyNode = xmlNode.FirstChild;
            sCopyInfo copy = null;
            sCopyInfo mapCopy = null;
            // Walks the sibling nodes in document order. Copy elements become city group copies,
            // Map elements become city map copies, and any other element is ignored.
            for (; copyNode != null; copyNode = copyNode.NextSibling)
            {
                XmlElement copyEle = copyNode as XmlElement;
                if (copyEle == null)
                    continue;
                if (copyEle.Name.Equals("Copy"))
                {
                    //先获取副本组名
                    //创建副本信息
                    copy = new sCopyInfo();

                    //获取组id
                    copy.nGroupID = Int32.Parse(copyEle.GetAttribute("GroupID"));
                    // GroupID and CopyID are required. GetAttribute returns an empty string for a
                    // missing attribute, and Int32.Parse then throws FormatException.
                    copy.nCopyID = Int32.Parse(copyEle.GetAttribute("CopyID"));
                    copy.bAllSceneLoad = GetAllSceneLoad(copyEle);
                    copy.strCopyName = copyEle.GetAttribute("Name");

                    //获取副本下面的stage
                    copy.dictStage = new Dictionary<int, sStageInfo>();


                    // Every element child of a Copy is read as a stage, whatever its tag name.
                    sStageInfo stage = null;
                    XmlNode stageNode = copyEle.FirstChild;
                    for (; stageNode != null; stageNode = stageNode.NextSibling)
                    {
                        XmlElement stageEle = stageNode as XmlElement;
                        if (stageEle == null)
                            continue;
                        stage = new sStageInfo();

                        //获取stageid
                        stage.nStageID = Int32.Parse(stageEle.GetAttribute("ID"));
                        // The first copy to list a stage owns it in the stage index. A later copy
                        // that reuses the stage ID keeps its own stage entry but does not change
                        // the index; for example, stage 5 under copy 100 and then under copy 200
                        // maps 5 to 100.
                        if (!m_dictCityStageID2CopyID.ContainsKey(stage.nStageID))
                        {
                            m_dictCityStageID2CopyID.Add(stage.nStageID, copy.nCopyID);
                        }
						// The spawn point comes from the pt attribute, split on commas by
						// ParseVec.
						stage.borthPoint=ParseVec(stageEle.GetAttribute("pt"), ',');

                        stage.listPartInfo = new List<sPartDirInfo>();
                        // Every element child of a stage becomes a part with an ID and a name,
                        // added in document order.
                        XmlNode partNode = stageEle.FirstChild;
                        for (; partNode != null; partNode = partNode.NextSibling)
                        {
                            XmlElement partEle = partNode as XmlElement;
                            if (partEle == null)
                                continue;
                            sPartDirInfo partInfo = new sPartDirInfo();
                            partInfo.nPartID = Int32.Parse(partEle.GetAttribute("ID"));
                            partInfo.strPartName = partEle.GetAttribute("Name");
                            stage.listPartInfo.Add(partInfo);
                        }
                        // A stage ID repeated inside one copy makes Add throw ArgumentException.
                        copy.dictStage.Add(stage.nStageID, stage);
                    }

                    //添加信息到场景组信息字典中
                    AddToCityGroupDict(copy.nGroupID, ref copy);
                }
                else if (copyEle.Name.Equals("Map"))
                {
                    //先获取副本组名
                    //创建副本信息
                    mapCopy = new sCopyInfo();

                    //获取组id
                    mapCopy.nGroupID = Int32.Parse(copyEle.GetAttribute("GroupID"));
                    // Map copies need GroupID and CopyID just like Copy elements, but they read no
                    // AllSceneLoad or Name.
                    mapCopy.nCopyID = Int32.Parse(copyEle.GetAttribute("CopyID"));
                    // Map copies fill dictMapStage, and dictStage is not assigned for them here.
                    mapCopy.dictMapStage = new Dictionary<int, sMapStageInfo>();
                    XmlNode mapStageNode = copyEle.FirstChild;
                    for (; mapStageNode != null; mapStageNode = mapStageNode.NextSibling)
                    {
                        XmlElement mapStageEle = mapStageNode as XmlElement;
                        if (mapStageEle == null)
                            continue;
                        sMapStageInfo stage = new sMapStageInfo();
                        // Map stage attributes use the lowercase names id, uikey, name and tipdes,
                        // unlike the capitalised attributes on Copy stages.
                        stage.nStageID = Int32.Parse(mapStageEle.GetAttribute("id"));
                        stage.uiKey = mapStageEle.GetAttribute("uikey");
                        stage.name = mapStageEle.GetAttribute("name");
                        stage.tipdes = mapStageEle.GetAttribute("tipdes");
                        mapCopy.dictMapStage.Add(stage.nStageID, stage);
                    }

                    // Map copies go only to m_dictCityMap; they never enter the city groups or the
                    // stage index.
                    AddToCityMapDict(mapCopy.nGroupID, ref mapCopy);
                }
            }

            return bRet;
        }

        /// <summary>
        /// 加载Pvm信息
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns>加载成功返回true，否则返回false</returns>
        private bool LoadPvmSceneInfo(XmlElement xmlNode)
        {
            // Always returns true; parse errors and repeated IDs surface as exceptions.
            bool bRet = true;

            XmlNode copyNode = xmlNode.FirstChild;
            sCopyInfo copy = null;

            for (; copyNode != null; copyNode = copyNode.NextSibling)
            {
                XmlElement copyEle = copyNode as XmlElement;
                if (copyEle == null)
                    continue;
                if (copyEle.Name.Equals("Copy"))
                {
                    //先获取副本组名
                    //创建副本信息
                    copy = new sCopyInfo();

                    //获取组id
                    copy.nGroupID = Int32.Parse(copyEle.GetAttribute("GroupID"));
                    copy.nCopyID = Int32.Parse(copyEle.GetAttribute("CopyID"));
                    copy.bAllSceneLoad = GetAllSceneLoad(copyEle);
                    copy.strCopyName = copyEle.GetAttribute("Name");
					
					// Copy_bj must contain at least one ';'. The text before it becomes the atlas
					// and the text after it the background sprite; for example, 'atlasA;bg01'
					// gives 'atlasA' and 'bg01'. A missing attribute, or one with no ';', splits
					// into a single element, and reading index 1 then throws
					// IndexOutOfRangeException.
					string strcopyBg = copyEle.GetAttribute ("Copy_bj");
					string[] strArray = strcopyBg.Split(new char[]{ ';' });
					copy.copyBgAtlas = strArray[0];
					copy.copyBg = strArray[1];

                    // The UGUI background names are set only when their attributes exist, so an
                    // absent attribute keeps the value sCopyInfo already holds.
                    if (copyEle.HasAttribute("UGUICopy_bj"))
                        copy.CopyBgUGUI = copyEle.GetAttribute("UGUICopy_bj");
                    if (copyEle.HasAttribute("UGUIBigCopy_bj"))
                        copy.CopyBigBgUGUI = copyEle.GetAttribute("UGUIBigCopy_bj");
                    // BloodID defaults to 0, and TryParse also writes 0 when the attribute is
                    // missing or is not a number.
                    copy.nBloodID = 0;
                    int.TryParse(copyEle.GetAttribute("BloodID"), out copy.nBloodID);

					// BOSS_bsx is split on ';'. Two parts give the atlas and the sprite with an
					// empty UGUI name, three parts add the UGUI name, and any other count clears
					// all three; for example, 'a;b;c' sets a, b and c. A missing attribute splits
					// into one empty part and so clears them.
					string boss_bsx = copyEle.GetAttribute ("BOSS_bsx");
					strArray = boss_bsx.Split(new char[]{ ';' });
					if (strArray.Length == 2)
					{
						copy.bossBsxAtlas = strArray[0];
						copy.bossBsx = strArray[1];
                        copy.bossBsxUGUI = "";
					}
                    else if (strArray.Length == 3)
                    {
                        copy.bossBsxAtlas = strArray[0];
                        copy.bossBsx = strArray[1];
                        copy.bossBsxUGUI = strArray[2];
                    }
                    else
					{
						copy.bossBsxAtlas = "";
                        copy.bossBsx = "";
                        copy.bossBsxUGUI = "";
					}

					copy.bossIcon = copyEle.GetAttribute("BOSSicon");

                    // UIAtlas is optional; without it the field keeps its existing value.
                    if (copyEle.HasAttribute("UIAtlas"))
                        copy.UIatlas = copyEle.GetAttribute("UIAtlas");

                    //获取副本下面的stage
                    copy.dictStage = new Dictionary<int, sStageInfo>();
                    
                    // Copy_bbg is 'name' or 'name;index', with empty pieces dropped. 'bg' gives
                    // name 'bg' and index 0; 'bg;5' gives 'bg' and 5; 'bg;x' gives 'bg' and 0,
                    // because TryParse writes 0 on failure; ';;' leaves no pieces and clears both.
                    // With exactly one piece left, the whole original string is stored, so ';bg'
                    // is kept as ';bg', not 'bg'.
                    string copyBigBgStr = copyEle.GetAttribute("Copy_bbg");
                    if (String.IsNullOrEmpty(copyBigBgStr))
                    {
                        copy.copyBigBg = "";
                        copy.nCopyBigBgIndex = 0;
                    }
                    else
                    {
                        var strs = copyBigBgStr.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (strs.Length == 1)
                        {
                            copy.copyBigBg = copyBigBgStr;
                            copy.nCopyBigBgIndex = 0;
                        }
                        else if (strs.Length >= 1)
                        {
                            // This branch only ever sees two or more pieces, because a single
                            // piece is handled above; any pieces after the index are ignored.
                            copy.copyBigBg = strs[0];
                            copy.nCopyBigBgIndex = 0;
                            Int32.TryParse(strs[1], out copy.nCopyBigBgIndex);
                        }
                        else
                        {
                            copy.copyBigBg = "";
                            copy.nCopyBigBgIndex = 0;
                        }
                    }
                    // Copy_bbg2 follows the same rules, writing into copyBigBg2 and
                    // nCopyBigBgIndex2.
                    string copyBigBgStr2 = copyEle.GetAttribute("Copy_bbg2");
                    if (String.IsNullOrEmpty(copyBigBgStr2))
                    {
                        copy.copyBigBg2 = "";
                        copy.nCopyBigBgIndex2 = 0;
                    }
                    else
                    {
                        var strs = copyBigBgStr2.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        if (strs.Length == 1)
                        {
                            copy.copyBigBg2 = copyBigBgStr2;
                            copy.nCopyBigBgIndex2 = 0;
                        }
                        else if (strs.Length >= 1)
                        {
                            copy.copyBigBg2 = strs[0];
                            copy.nCopyBigBgIndex2 = 0;
                            Int32.TryParse(strs[1], out copy.nCopyBigBgIndex2);
                        }
                        else
                        {
                            copy.copyBigBg2 = "";
                            copy.nCopyBigBgIndex2 = 0;
                        }
                    }

                    sStageInfo stage = null;
                    XmlNode stageNode = copyEle.FirstChild;
                    // Every element child of the Copy is taken as a stage, as in the other
                    // sections.
                    for (; stageNode != null; stageNode = stageNode.NextSibling)
                    {
                        XmlElement stageEle = stageNode as XmlElement;
                        if (stageEle == null)
                            continue;
                        stage = new sStageInfo();

                        //获取stageid
                        stage.nStageID = Int32.Parse(stageEle.GetAttribute("ID"));
                        // Unlike the other sections, PvM stages also require the Type and Index
                        // attributes; all three go through Int32.Parse and throw when missing or
                        // not numeric.
                        stage.nType = Int32.Parse(stageEle.GetAttribute("Type"));
                        stage.nIndex = Int32.Parse(stageEle.GetAttribute("Index"));

                        stage.listPartInfo = new List<sPartDirInfo>();
                        XmlNode partNode = stageEle.FirstChild;
                        for (; partNode != null; partNode = partNode.NextSibling)
                        {
                            XmlElement partEle = partNode as XmlElement;
                            if (partEle == null)
                                continue;
                            sPartDirInfo partInfo = new sPartDirInfo();
                            // Parts need a numeric ID; a part without a Name gets an empty string.
                            partInfo.nPartID = Int32.Parse(partEle.GetAttribute("ID"));
                            partInfo.strPartName = partEle.GetAttribute("Name");
                            stage.listPartInfo.Add(partInfo);
                        }
                        // A stage ID repeated inside one copy throws ArgumentException.
                        copy.dictStage.Add(stage.nStageID, stage);
                    }

                    //添加信息到场景组信息字典中
                    AddToPvmGroupDict(copy.nGroupID, ref copy);
                }
            }

            return bRet;
        }


        /// <summary>
        /// 加载Login场景所有数据
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns>加载成功返回true，否则返回false</returns>
        private bool LoadLoginSceneInfo(XmlElement xmlNode)
        {
            // Always returns true. The login, PVR, lobby and PVP loaders read the same fields:
            // GroupID, CopyID, AllSceneLoad, Name, and stages with an ID and parts. They differ
            // only in which AddTo helper files the copy.
            bool bRet = true;

            XmlNode copyNode = xmlNode.FirstChild;
            sCopyInfo copy = null;

            for (; copyNode != null; copyNode = copyNode.NextSibling)
            {
                XmlElement copyEle = copyNode as XmlElement;
                if (copyEle == null)
                    continue;
                // Only Copy elements are read; any other child element of the Login section is
                // skipped.
                if (copyEle.Name.Equals("Copy"))
                {
                    //先获取副本组名
                    //创建副本信息
                    copy = new sCopyInfo();

                    //获取组id
                    copy.nGroupID = Int32.Parse(copyEle.GetAttribute("GroupID"));
                    copy.nCopyID = Int32.Parse(copyEle.GetAttribute("CopyID"));
                    copy.bAllSceneLoad = GetAllSceneLoad(copyEle);
                    copy.strCopyName = copyEle.GetAttribute("Name");

                    //获取副本下面的stage
                    copy.dictStage = new Dictionary<int, sStageInfo>();


                    sStageInfo stage = null;
                    XmlNode stageNode = copyEle.FirstChild;
                    for (; stageNode != null; stageNode = stageNode.NextSibling)
                    {
                        XmlElement stageEle = stageNode as XmlElement;
                        if (stageEle == null)
                            continue;
                        stage = new sStageInfo();

                        //获取stageid
                        stage.nStageID = Int32.Parse(stageEle.GetAttribute("ID"));

                        stage.listPartInfo = new List<sPartDirInfo>();
                        XmlNode partNode = stageEle.FirstChild;
                        for (; partNode != null; partNode = partNode.NextSibling)
                        {
                            XmlElement partEle = partNode as XmlElement;
                            if (partEle == null)
                                continue;
                            sPartDirInfo partInfo = new sPartDirInfo();
                            partInfo.nPartID = Int32.Parse(partEle.GetAttribute("ID"));
                            partInfo.strPartName = partEle.GetAttribute("Name");
                            stage.listPartInfo.Add(partInfo);
                        }
                        copy.dictStage.Add(stage.nStageID, stage);
                    }
                    
                    //添加信息到场景组信息字典中
                    AddToLoginGroupDict(copy.nGroupID, ref copy);
                }
            }

            return bRet;
        }


        /// <summary>
        /// 加载PVR信息
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns>加载成功返回true，否则返回false</returns>
        private bool LoadPVRSceneInfo(XmlElement xmlNode)
        {
            // Parses the same fields as the login loader. The difference is the filing step:
            // AddToPVRGroupDict applies the copy table row before storing the copy.
            bool bRet = true;

            XmlNode copyNode = xmlNode.FirstChild;
            sCopyInfo copy = null;

            for (; copyNode != null; copyNode = copyNode.NextSibling)
            {
                XmlElement copyEle = copyNode as XmlElement;
                if (copyEle == null)
                    continue;
                if (copyEle.Name.Equals("Copy"))
                {
                    //先获取副本组名
                    //创建副本信息
                    copy = new sCopyInfo();

                    //获取组id
                    copy.nGroupID = Int32.Parse(copyEle.GetAttribute("GroupID"));
                    copy.nCopyID = Int32.Parse(copyEle.GetAttribute("CopyID"));
                    copy.bAllSceneLoad = GetAllSceneLoad(copyEle);
                    copy.strCopyName = copyEle.GetAttribute("Name");

                    //获取副本下面的stage
                    copy.dictStage = new Dictionary<int, sStageInfo>();


                    sStageInfo stage = null;
                    XmlNode stageNode = copyEle.FirstChild;
                    for (; stageNode != null; stageNode = stageNode.NextSibling)
                    {
                        XmlElement stageEle = stageNode as XmlElement;
                        if (stageEle == null)
                            continue;
                        stage = new sStageInfo();

                        //获取stageid
                        stage.nStageID = Int32.Parse(stageEle.GetAttribute("ID"));

                        stage.listPartInfo = new List<sPartDirInfo>();
                        XmlNode partNode = stageEle.FirstChild;
                        for (; partNode != null; partNode = partNode.NextSibling)
                        {
                            XmlElement partEle = partNode as XmlElement;
                            if (partEle == null)
                                continue;
                            sPartDirInfo partInfo = new sPartDirInfo();
                            partInfo.nPartID = Int32.Parse(partEle.GetAttribute("ID"));
                            partInfo.strPartName = partEle.GetAttribute("Name");
                            stage.listPartInfo.Add(partInfo);
                        }
                        copy.dictStage.Add(stage.nStageID, stage);
                    }

                    //添加信息到场景组信息字典中
                    AddToPVRGroupDict(copy.nGroupID, ref copy);
                }
            }

            return bRet;
        }

        /// <summary>
        /// 加载Lobby信息
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns>加载成功返回true，否则返回false</returns>
        private bool LoadLobbySceneInfo(XmlElement xmlNode)
        {
            // Parses the same fields as the login loader, and lobby copies are filed without any
            // copy table update.
            bool bRet = true;

            XmlNode copyNode = xmlNode.FirstChild;
            sCopyInfo copy = null;

            for (; copyNode != null; copyNode = copyNode.NextSibling)
            {
                XmlElement copyEle = copyNode as XmlElement;
                if (copyEle == null)
                    continue;
                if (copyEle.Name.Equals("Copy"))
                {
                    //先获取副本组名
                    //创建副本信息
                    copy = new sCopyInfo();

                    //获取组id
                    copy.nGroupID = Int32.Parse(copyEle.GetAttribute("GroupID"));
                    copy.nCopyID = Int32.Parse(copyEle.GetAttribute("CopyID"));
                    copy.bAllSceneLoad = GetAllSceneLoad(copyEle);
                    copy.strCopyName = copyEle.GetAttribute("Name");

                    //获取副本下面的stage
                    copy.dictStage = new Dictionary<int, sStageInfo>();


                    sStageInfo stage = null;
                    XmlNode stageNode = copyEle.FirstChild;
                    for (; stageNode != null; stageNode = stageNode.NextSibling)
                    {
                        XmlElement stageEle = stageNode as XmlElement;
                        if (stageEle == null)
                            continue;
                        stage = new sStageInfo();

                        //获取stageid
                        stage.nStageID = Int32.Parse(stageEle.GetAttribute("ID"));

                        stage.listPartInfo = new List<sPartDirInfo>();
                        XmlNode partNode = stageEle.FirstChild;
                        for (; partNode != null; partNode = partNode.NextSibling)
                        {
                            XmlElement partEle = partNode as XmlElement;
                            if (partEle == null)
                                continue;
                            sPartDirInfo partInfo = new sPartDirInfo();
                            partInfo.nPartID = Int32.Parse(partEle.GetAttribute("ID"));
                            partInfo.strPartName = partEle.GetAttribute("Name");
                            stage.listPartInfo.Add(partInfo);
                        }
                        copy.dictStage.Add(stage.nStageID, stage);
                    }

                    //添加信息到场景组信息字典中
                    AddToLobbyGroupDict(copy.nGroupID, ref copy);
                }
            }

            return bRet;
        }

        /// <summary>
        /// 加载PVP信息
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns>加载成功返回true，否则返回false</returns>
        private bool LoadPVPSceneInfo(XmlElement xmlNode)
        {
            // Parses the same fields as the login loader, and filing goes through
            // AddToPVPGroupDict, which applies the copy table row first.
            bool bRet = true;

            XmlNode copyNode = xmlNode.FirstChild;
            sCopyInfo copy = null;

            for (; copyNode != null; copyNode = copyNode.NextSibling)
            {
                XmlElement copyEle = copyNode as XmlElement;
                if (copyEle == null)
                    continue;
                if (copyEle.Name.Equals("Copy"))
                {
                    //先获取副本组名
                    //创建副本信息
                    copy = new sCopyInfo();

                    //获取组id
                    copy.nGroupID = Int32.Parse(copyEle.GetAttribute("GroupID"));
                    copy.nCopyID = Int32.Parse(copyEle.GetAttribute("CopyID"));
                    copy.bAllSceneLoad = GetAllSceneLoad(copyEle);
                    copy.strCopyName = copyEle.GetAttribute("Name");

                    //获取副本下面的stage
                    copy.dictStage = new Dictionary<int, sStageInfo>();


                    sStageInfo stage = null;
                    XmlNode stageNode = copyEle.FirstChild;
                    for (; stageNode != null; stageNode = stageNode.NextSibling)
                    {
                        XmlElement stageEle = stageNode as XmlElement;
                        if (stageEle == null)
                            continue;
                        stage = new sStageInfo();

                        //获取stageid
                        stage.nStageID = Int32.Parse(stageEle.GetAttribute("ID"));

                        stage.listPartInfo = new List<sPartDirInfo>();
                        XmlNode partNode = stageEle.FirstChild;
                        for (; partNode != null; partNode = partNode.NextSibling)
                        {
                            XmlElement partEle = partNode as XmlElement;
                            if (partEle == null)
                                continue;
                            sPartDirInfo partInfo = new sPartDirInfo();
                            partInfo.nPartID = Int32.Parse(partEle.GetAttribute("ID"));
                            partInfo.strPartName = partEle.GetAttribute("Name");
                            stage.listPartInfo.Add(partInfo);
                        }
                        copy.dictStage.Add(stage.nStageID, stage);
                    }

                    //添加信息到场景组信息字典中
                    AddToPVPGroupDict(copy.nGroupID, ref copy);
                }
            }

            return bRet;
        }
        /// <summary>
        /// 加载分享信息
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns>加载成功返回true，否则返回false</returns>
        private bool LoadShareInfo(XmlElement xmlNode)
        {
            // Reads only SharePic elements and returns true unconditionally; a missing or
            // non-numeric GroupID throws from Int32.Parse.
            XmlNode copyNode = xmlNode.FirstChild;

            for (; copyNode != null; copyNode = copyNode.NextSibling)
            {
                XmlElement copyEle = copyNode as XmlElement;
                if (copyEle == null)
                    continue;
                if (copyEle.Name.Equals("SharePic"))
                {
                    ShareGroupInfo info = new ShareGroupInfo();
                    info.groupID = Int32.Parse(copyEle.GetAttribute("GroupID"));
                    // BackgroundPic is 'path' or 'path;index'. When it holds a ';', the trimmed
                    // text is split, so ' bg;2 ' gives path 'bg' and index 2. Without a ';',
                    // picturePath keeps the untrimmed attribute and pictureIndex stays as
                    // constructed. int.Parse throws when the second piece is not a number, and any
                    // pieces after the second are ignored.
                    info.picturePath = copyEle.GetAttribute("BackgroundPic");
                    string[] strArray = info.picturePath.Trim().Split(new char[] { ';' });
                    if (strArray.Length >= 2)
                    {
                        info.picturePath = strArray[0];
                        // Always true here, because the outer test already requires two pieces.
                        if (strArray.Length > 1)
                        {
                            info.pictureIndex = int.Parse(strArray[1]);
                        }
                    }
                    // A group ID that is already present keeps its first SharePic, and this one is
                    // dropped.
                    AddToShareGroupDict(info);
                }
            }
            return true;
        }

        /// <summary>
        /// PVR添加到组字典
        /// </summary>
        /// <param name="nGrouopID"></param>
        /// <param name="copy"></param>
        private void AddToPVRGroupDict(int nGrouopID, ref sCopyInfo copy)
        {
            // Looks the copy up in the copy table by its copy ID. When a row exists, UpdateCopyTbl
            // applies it with the group ID before the copy is stored; a copy with no row is stored
            // as parsed.
            StrucCTblCopy tbl = tablemgr.Instance.g_oTblCopy.Get(copy.nCopyID);
            if (tbl != null)
            {
                copy.UpdateCopyTbl(tbl, nGrouopID);
            }
            // The first copy of a group creates its sGroupInfo, and later copies join that group's
            // dictAllCopy. A copy ID repeated within one group throws ArgumentException, while the
            // same copy ID may appear in two different groups.
            if (m_dictPVRGroup.ContainsKey(nGrouopID))
            {
                m_dictPVRGroup[nGrouopID].dictAllCopy.Add(copy.nCopyID, copy);
            }
            else
            {
                // A new group starts with an empty copy dictionary and its own ID, then takes this
                // copy as its first entry.
                sGroupInfo group = new sGroupInfo();
                group.dictAllCopy = new Dictionary<int, sCopyInfo>();
                group.nGroupID = nGrouopID;
                group.dictAllCopy.Add(copy.nCopyID, copy);
                m_dictPVRGroup.Add(nGrouopID, group);
            }
        }

        /// <summary>
        /// LOBBY添加到组字典
        /// </summary>
        /// <param name="nGrouopID"></param>
        /// <param name="copy"></param>
        private void AddToLobbyGroupDict(int nGrouopID, ref sCopyInfo copy)
        {
            // Unlike the PvM, PVP and PVR helpers, this one applies no copy table step.
            if (m_dictLobbyGroup.ContainsKey(nGrouopID))
            {
                m_dictLobbyGroup[nGrouopID].dictAllCopy.Add(copy.nCopyID, copy);
            }
            else
            {
                sGroupInfo group = new sGroupInfo();
                group.dictAllCopy = new Dictionary<int, sCopyInfo>();
                group.nGroupID = nGrouopID;
                group.dictAllCopy.Add(copy.nCopyID, copy);
                m_dictLobbyGroup.Add(nGrouopID, group);
            }
        }


        /// <summary>
        /// PVP添加到组字典
        /// </summary>
        /// <param name="nGrouopID"></param>
        /// <param name="copy"></param>
        private void AddToPVPGroupDict(int nGrouopID, ref sCopyInfo copy)
        {
            // Applies the copy table row, when one exists, before filing, exactly as the PVR
            // helper does.
            StrucCTblCopy tbl = tablemgr.Instance.g_oTblCopy.Get(copy.nCopyID);
            if (tbl != null)
            {
                copy.UpdateCopyTbl(tbl, nGrouopID);
            }
            if (m_dictPVPGroup.ContainsKey(nGrouopID))
            {
                m_dictPVPGroup[nGrouopID].dictAllCopy.Add(copy.nCopyID, copy);
            }
            else
            {
                sGroupInfo group = new sGroupInfo();
                group.dictAllCopy = new Dictionary<int, sCopyInfo>();
                group.nGroupID = nGrouopID;
                group.dictAllCopy.Add(copy.nCopyID, copy);
                m_dictPVPGroup.Add(nGrouopID, group);
            }
        }

        /// <summary>
        /// PVM添加到组字典
        /// </summary>
        /// <param name="nGrouopID"></param>
        /// <param name="copy"></param>
        private void AddToPvmGroupDict(int nGrouopID, ref sCopyInfo copy)
        {
            // Applies the copy table row, when one exists, before filing; the lookups over PvM
            // groups therefore see the updated copies.
            StrucCTblCopy tbl = tablemgr.Instance.g_oTblCopy.Get(copy.nCopyID);
            if (tbl != null)
            {
                copy.UpdateCopyTbl(tbl, nGrouopID);
            }
            if (m_dictPvmGroup.ContainsKey(nGrouopID))
            {
                m_dictPvmGroup[nGrouopID].dictAllCopy.Add(copy.nCopyID, copy);
            }
            else
            {
                sGroupInfo group = new sGroupInfo();
                group.dictAllCopy = new Dictionary<int, sCopyInfo>();
                group.nGroupID = nGrouopID;
                group.dictAllCopy.Add(copy.nCopyID, copy);
                m_dictPvmGroup.Add(nGrouopID, group);
            }
        }

        /// <summary>
        /// City添加到场景组字典
        /// </summary>
        /// <param name="nGroupID"></param>
        /// <param name="copy"></param>
        private void AddToCityGroupDict(int nGroupID, ref sCopyInfo copy)
        {
            // Files city copies with no table step; the copy ID must be unique within its group.
            if (m_dictCityGroup.ContainsKey(nGroupID))
            {
                m_dictCityGroup[nGroupID].dictAllCopy.Add(copy.nCopyID, copy);
            }
            else
            {
                sGroupInfo group = new sGroupInfo();
                group.dictAllCopy = new Dictionary<int, sCopyInfo>();
                group.nGroupID = nGroupID;
                group.dictAllCopy.Add(copy.nCopyID, copy);
                m_dictCityGroup.Add(nGroupID, group);
            }
        }

        /// <summary>
        /// Map添加到场景组字典
        /// </summary>
        /// <param name="nGroupID"></param>
        /// <param name="copy"></param>
        private void AddToCityMapDict(int nGroupID, ref sCopyInfo copy)
        {
            // Map copies are grouped in the same way as city copies, but in a separate dictionary.
            if (m_dictCityMap.ContainsKey(nGroupID))
            {
                m_dictCityMap[nGroupID].dictAllCopy.Add(copy.nCopyID, copy);
            }
            else
            {
                sGroupInfo group = new sGroupInfo();
                group.dictAllCopy = new Dictionary<int, sCopyInfo>();
                group.nGroupID = nGroupID;
                group.dictAllCopy.Add(copy.nCopyID, copy);
                m_dictCityMap.Add(nGroupID, group);
            }
        }

        /// <summary>
        /// Login信息添加到场景组字典
        /// </summary>
        /// <param name="nGroupID"></param>
        /// <param name="copy"></param>
        private void AddToLoginGroupDict(int nGroupID, ref sCopyInfo copy)
        {
            // Files login copies with no table step; the copy ID must be unique within its group.
            if (m_dictLoginGroup.ContainsKey(nGroupID))
            {
                m_dictLoginGroup[nGroupID].dictAllCopy.Add(copy.nCopyID, copy);
            }
            else
            {
                sGroupInfo group = new sGroupInfo();
                group.dictAllCopy = new Dictionary<int, sCopyInfo>();
                group.nGroupID = nGroupID;
                group.dictAllCopy.Add(copy.nCopyID, copy);
                m_dictLoginGroup.Add(nGroupID, group);
            }
        }

        /// <summary>
        /// 添加分享信息到字典中
        /// </summary>
        /// <param name="info"></param>
        private void AddToShareGroupDict(ShareGroupInfo info)
        {
            // A null info is ignored.
            if (info == null)
                return;
            if (!m_dictShareGroup.ContainsKey(info.groupID))
            {
                m_dictShareGroup.Add(info.groupID, info);
            }
        }

        //===============================
        // PVR用组ID和副本ID获取副本信息
        //===============================
        public void GetPVRCopyInfo(int nGroupID, int nCopyID, out sCopyInfo copy)
        {
            // Returns null when either the group or the copy within that group is missing, so an
            // unknown ID never throws here but callers must check for null.
            if (!m_dictPVRGroup.ContainsKey(nGroupID) || !m_dictPVRGroup[nGroupID].dictAllCopy.ContainsKey(nCopyID))
            {
                copy = null;
                return;
            }

            copy = m_dictPVRGroup[nGroupID].dictAllCopy[nCopyID];
        }
        /// <summary>
        /// Same contract as the PVR lookup, against the lobby groups.
        /// </summary>
        public void GetLobbyCopyInfo(int nGroupID, int nCopyID, out sCopyInfo copy)
        {
            if (!m_dictLobbyGroup.ContainsKey(nGroupID) || !m_dictLobbyGroup[nGroupID].dictAllCopy.ContainsKey(nCopyID))
            {
                copy = null;
                return;
            }

            copy = m_dictLobbyGroup[nGroupID].dictAllCopy[nCopyID];
        }


        /// <summary>
        /// Same contract as the PVR lookup, against the PVP groups.
        /// </summary>
        public void GetPVPCopyInfo(int nGroupID, int nCopyID, out  sCopyInfo copy)
        {
            if (!m_dictPVPGroup.ContainsKey(nGroupID) || !m_dictPVPGroup[nGroupID].dictAllCopy.ContainsKey(nCopyID))
            {
                copy = null;
                return;
            }

            copy = m_dictPVPGroup[nGroupID].dictAllCopy[nCopyID];
        }

        /// <summary>
        ///  获取PVP副本组ID by ID
        /// </summary>
        /// <param name="nCopyID"></param>
        /// <returns></returns>
        public int GetPVPCopyGroupId(int nCopyID)
        {
            // Scans the groups one by one and returns the stored nGroupID of the first group that
            // holds the copy ID, or -1 when none does. If several groups hold the same copy ID,
            // the winner depends on the dictionary's enumeration order.
            foreach (var group in m_dictPVPGroup.Values)
            {
                if (group.dictAllCopy.ContainsKey(nCopyID))
                {
                    return group.dictAllCopy[nCopyID].nGroupID;
                }
            }
            return -1;
        }

        /// <summary>
        /// 获取PVR副本组ID by ID
        /// </summary>
        /// <param name="nCopyID"></param>
        /// <returns></returns>
        public int GetPVRCopyGroupId(int nCopyID)
        {
            // Same scan over the PVR groups, returning -1 when the copy ID is absent.
            foreach (var group in m_dictPVRGroup.Values)
            {
                if (group.dictAllCopy.ContainsKey(nCopyID))
                {
                    return group.dictAllCopy[nCopyID].nGroupID;
                }
            }
            return -1;
        }

        /// <summary>
        /// 获取PVM副本组ID by ID
        /// </summary>
        /// <param name="nCopyID"></param>
        /// <returns></returns>
        public int GetPVMCopyGroupId(int nCopyID)
        {
            // Same scan over the PvM groups, returning -1 when the copy ID is absent.
            foreach (var group in m_dictPvmGroup.Values)
            {
                if (group.dictAllCopy.ContainsKey(nCopyID))
                {
                    return group.dictAllCopy[nCopyID].nGroupID;
                }
            }
            return -1;
        }

        /// <summary>
        /// Tries PvM, then PVP, then PVR, and stops at the first hit. For example, a copy ID found
        /// only in PVR group 7 makes the first two calls return -1 and the result 7. City, map,
        /// login and lobby copies are not searched.
        /// </summary>
        public int GetCopyGroupId(int nCopyID)
        {
            var id = GetPVMCopyGroupId(nCopyID);
            if (id == -1)
            {
                id = GetPVPCopyGroupId(nCopyID);
            }
            if (id == -1)
            {
                id = GetPVRCopyGroupId(nCopyID);
            }
            return id;
        }

		/// <summary>
		/// Tries PvM and then PVP for the given group and copy. PVR, city and lobby are not
		/// consulted, and copy stays null when neither matches.
		/// </summary>
		public void GetAllCopyInfo(int nGroupID, int nCopyID,out sCopyInfo copy)
		{
			copy=null;
			GetPvmCopyInfo (nGroupID, nCopyID, out copy);
			if (copy == null)
				GetPVPCopyInfo (nGroupID, nCopyID, out copy);
		}
        /// <summary>
        /// 获取pvmcopy
        /// </summary>
        /// <param name="nGroupID"></param>
        /// <param name="nCopyID"></param>
        /// <param name="copy"></param>
		public void GetPvmCopyInfo(int nGroupID, int nCopyID, out sCopyInfo copy)
        {
            // copy stays null unless both the group and the copy within it exist.
            copy = null;
            if (m_dictPvmGroup.ContainsKey(nGroupID))
            {
                if (m_dictPvmGroup[nGroupID].dictAllCopy.ContainsKey(nCopyID))
                {
                    copy = m_dictPvmGroup[nGroupID].dictAllCopy[nCopyID];
                }
            }
        }
        /// <summary>
        /// 是否包含改组ID
        /// </summary>
        /// <param name="nGroupID"></param>
        /// <returns></returns>
        public bool GetHasPvmGroup(int nGroupID)
        {
            // Checks only the PvM dictionary.
            return m_dictPvmGroup.ContainsKey(nGroupID);
        }

        /// <summary>
        /// When the group exists, the copy ID must exist in it, or the indexer throws
        /// KeyNotFoundException; an unknown group gives null.
        /// </summary>
        public void GetCityCopyInfo(int nGroupID, int nCopy, out sCopyInfo copy)
        {
            if (m_dictCityGroup.ContainsKey(nGroupID))
            {
                copy = m_dictCityGroup[nGroupID].dictAllCopy[nCopy];
            }
            else
                copy = null;
        }
        
        /// <summary>
        /// Searches every city group by each copy's nCopyID and returns the first match, or null.
        /// Map copies are not searched.
        /// </summary>
        public void GetCityCopyInfo(int nCopy, out sCopyInfo copy)
        {
            foreach (var item in m_dictCityGroup.Values)
            {
                foreach (var tempCopy in item.dictAllCopy.Values)
                {
                    if (tempCopy.nCopyID == nCopy)
                    {
                        copy = tempCopy;
                        return;
                    }
                }
            }
            copy = null;
        }

        /// <summary>
        /// Searches the PvM groups first and then the PVP groups; null when neither holds the copy
        /// ID.
        /// </summary>
        public void GetPvmCopyInfo(int nCopy, out sCopyInfo copy)
        {
            foreach (var item in m_dictPvmGroup.Values)
            {
                foreach (var tempCopy in item.dictAllCopy.Values)
                {
                    if (tempCopy.nCopyID == nCopy)
                    {
                        copy = tempCopy;
                        return;
                    }
                }
            }

            foreach (var item in m_dictPVPGroup.Values)
            {
                foreach (var tempCopy in item.dictAllCopy.Values)
                {
                    if (tempCopy.nCopyID == nCopy)
                    {
                        copy = tempCopy;
                        return;
                    }
                }
            }
            copy = null;
        }

		/// <summary>
		/// Searches only the PVR groups; null when no copy matches.
		/// </summary>
		public void GetPvrCopyInfo(int nCopy, out sCopyInfo copy)
		{
			foreach (var item in m_dictPVRGroup.Values)
			{
				foreach (var tempCopy in item.dictAllCopy.Values)
				{
					if (tempCopy.nCopyID == nCopy)
					{
						copy = tempCopy;
						return;
					}
				}
			}
			copy = null;
		}
        /// <summary>
        /// Indexes directly, so an unknown group or copy ID throws KeyNotFoundException instead of
        /// returning null.
        /// </summary>
        public void GetMapCityCopyInfo(int nGroupID, int nCopy, out sCopyInfo copy)
        {
            copy = m_dictCityMap[nGroupID].dictAllCopy[nCopy];
        }
        
        /// <summary>
        /// Indexes directly; an unknown group or copy ID throws KeyNotFoundException.
        /// </summary>
        public void GetLoginSceneInfo(int nGroupID, int nCopy, out sCopyInfo copy)
        {
            copy = m_dictLoginGroup[nGroupID].dictAllCopy[nCopy];
        }

        /// <summary>
        /// An unknown group ID gets a new sGroupInfo, not null. That object is not added to the
        /// dictionary, so repeated calls return different objects, and its dictAllCopy is whatever
        /// the sGroupInfo constructor leaves.
        /// </summary>
        public void GetPvmGroupInfo(int nGroupID,out sGroupInfo group)
        {
            if (m_dictPvmGroup.ContainsKey(nGroupID))
            {
                group = m_dictPvmGroup[nGroupID];
            }
            else
            {
                group = new sGroupInfo();
                
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown group ID.
        /// </summary>
        public void GetPvrGroupInfo(int nGroupID, out sGroupInfo group)
        {
            group = m_dictPVRGroup[nGroupID];
        }

        /// <summary>
        /// Returns the same live dictionary as dictCityMap.
        /// </summary>
        public Dictionary<int, sGroupInfo> GetCityMaps()
        {
            return m_dictCityMap;
        }

        /// <summary>
        /// Caches one stUIGroupDesInfo per group ID on the first request. A group with no table row
        /// is still cached, with only nGroupID set, so later calls for that ID keep returning the
        /// empty names.
        /// </summary>
        public stUIGroupDesInfo GetGroupTitleInfo(int nGroupID)
        {
            if (groupLanDic == null)
            {
                groupLanDic = new Dictionary<int, stUIGroupDesInfo>();
            }

            if (groupLanDic.ContainsKey(nGroupID))
            {
                return groupLanDic[nGroupID];
            }
            else
            {
                stUIGroupDesInfo info = new stUIGroupDesInfo();
                StrucCTblGroup tbl = tablemgr.Instance.g_oTblGroup.Get(nGroupID);
                info.nGroupID = nGroupID;
                if (tbl != null)
                {
                    info.strGroupName = tbl.m_strLanguageTitle;
                    info.strDescript = tbl.m_strLanguageDescript;
                }

                groupLanDic.Add(nGroupID, info);

                return info;
            }
        }

        /// <summary>
        /// copyLanDic is keyed by copy ID alone and shared with the one-argument overload. The
        /// nGroupID stored is therefore the one passed by whichever call first created the entry,
        /// and a later call with a different group ID gets that cached entry unchanged.
        /// </summary>
        public stUICopyDesInfo GetBattleTitleInfo(int nGroupID, int nCopy)
        {
            if (copyLanDic == null)
            {
                copyLanDic = new Dictionary<int, stUICopyDesInfo>();
            }

            if (copyLanDic.ContainsKey(nCopy))
            {
                return copyLanDic[nCopy];
            }
            else
            {
                stUICopyDesInfo info = new stUICopyDesInfo();
                // The title comes from m_strLanguageTitle and the description from
                // m_strLanguageTitle_Note; with no table row both are left unset.
                StrucCTblCopy tbl = tablemgr.Instance.g_oTblCopy.Get(nCopy);
                info.nGroupID = nGroupID;
                info.nCopyID = nCopy;

                if (tbl != null)
                {
                    info.strCopyName = tbl.m_strLanguageTitle;
                    info.strDescript = tbl.m_strLanguageTitle_Note;
                }

                copyLanDic.Add(nCopy, info);

                return info;
            }
        }

        /// <summary>
        /// Entries created here never get nGroupID set, and the two-argument overload returns them
        /// as they are.
        /// </summary>
        public stUICopyDesInfo GetBattleTitleInfo(int nCopyID)
        {
            if (copyLanDic == null)
            {
                copyLanDic = new Dictionary<int, stUICopyDesInfo>();
            }

            if (copyLanDic.ContainsKey(nCopyID))
            {
                return copyLanDic[nCopyID];
            }
            else
            {
                stUICopyDesInfo info = new stUICopyDesInfo();
                StrucCTblCopy tbl = tablemgr.Instance.g_oTblCopy.Get(nCopyID);
                info.nCopyID = nCopyID;

                if (tbl != null)
                {
                    info.strCopyName = tbl.m_strLanguageTitle;
                    info.strDescript = tbl.m_strLanguageTitle_Note;
                }

                copyLanDic.Add(nCopyID, info);

                return info;
            }
        }

        /// <summary>
        /// 通过1级关卡(新的玩家需求关卡),获取副本关卡id
        /// </summary>
        /// <param name="nStageID"></param>
        public int GetCityCopyIDbyStageID(int nStageID)
        {
            // -1 when no city Copy element listed the stage while the index was being built.
            if (m_dictCityStageID2CopyID.ContainsKey(nStageID))
            {
                return m_dictCityStageID2CopyID[nStageID];
            }
			return -1;
        }

        #region 奖励
         /// <summary>
        /// 获得副本评价奖励
        /// </summary>
        /// <param name="gid"></param>
        /// <returns></returns>
        public List<ItemData> GetGroupRewards(int gid)
        {
            // gid must have a row in the group table, because the reward string is read straight
            // from the returned row; RewardData turns that string into the item list.
            var data = tablemgr.Instance.g_oTblGroup.Get(gid);
            List<ItemData> temp = RewardData.GetShowListItems(data.m_strTargetReward);

            return temp;
        }

        public int GetGrounpType(int gid)
        {
            // Returns 0 when the group table has no row for gid.
            var data = tablemgr.Instance.g_oTblGroup.Get(gid);
            if (data != null)
                return data.m_nTypeID;
            return 0;
        }
        #endregion

        /// <summary>
        /// null when no SharePic was loaded or deserialized for the group.
        /// </summary>
        public ShareGroupInfo GetShareGroupInfo(int groupID)
        {
            if (m_dictShareGroup.ContainsKey(groupID))
            {
                return m_dictShareGroup[groupID];
            }
            return null;
        }

        /// <summary>
        /// Like every language getter below, this reads mobalanguage, which Initialize sets.
        /// </summary>
        public Mobalanguage_Quicknews GetQuicknews()
        {
            return mobalanguage.quickNews;
        }

        public Mobalanguage_KillTips GetKillTips(int killType)
        {
            // null when no tips are registered for this kill type.
            Mobalanguage_KillTips killTips = null;
            mobalanguage.dictKillTips.TryGetValue(killType, out killTips);
            return killTips;
        }

        public Mobalanguage_TowerDefenseTips GetTowerDefenseTips(int pid)
        {
            // TryGetValue leaves the type's default value when pid is missing.
            Mobalanguage_TowerDefenseTips towerTips;
            mobalanguage.dictTowerTips.TryGetValue(pid, out towerTips);
            return towerTips;
        }

        public Mobalanguage_GameEvent GetGameEventTips(string type)
        {
            // Linear search by exact, case-sensitive string comparison; the first match wins, and
            // the result is null when nothing matches.
            for (int i = 0; i < mobalanguage.lstGameEvents.Count; i++)
            {
                if (mobalanguage.lstGameEvents[i].type == type)
                    return mobalanguage.lstGameEvents[i];
            }
            return null;
        }

        public List<Mobalanguage_RuleTips> GetRuleTips()
        {
            // Returns the list object held by the language data itself.
            return mobalanguage.lstRules;
        }

        #region Unity
        /// <summary>
        /// null when ManagerLayer has no instance, in which case LoadXmlFile throws
        /// NullReferenceException when it calls through this property.
        /// </summary>
        public GameDataLoader dataLoader
        {
            get
            {
                if (ManagerLayer.Instance != null)
                {
                    return ManagerLayer.Instance.dataLoader;
                }
                else
                    return null;
            }
        }
        #endregion
    }
}
