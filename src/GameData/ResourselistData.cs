/*
 * Builds the asset catalog from several XML manifests. Each entry becomes an sAssetInfo keyed by
 * id in m_dictResourseList, with side tables for prefab dependencies, effect dependencies, UGUI
 * atlases and sprite-to-atlas ids. Initialize must run first because it creates the instance
 * dictionaries. InitResourseList_1File and InitResourseList_2File fill m_dictResourseList_1 with
 * per-prefab dependency ids. InitResourseListFile then copies those ids into each UI entry's
 * childListAssetID and afterwards sets both m_dictResourseList_1 and list_PrefabDepsAtlas to null,
 * so the _1 and _2 files must be parsed first. GetAssetBundleInfo, GetAssetName and
 * GetAtlasIdBySprite read the finished tables.
 */
using System;
using ProtoBuf;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// 存储资源ID、Bundle名称
    /// </summary>
    /// @ingroup GameData
    /// @see CResourceManager
    public class ResourselistData : StaticData
    {
        /// <summary>
        /// Keyed by the id attribute. AddElement keeps the first entry for an id and logs any later
        /// duplicate.
        /// </summary>
        Dictionary<string, sAssetInfo> m_dictResourseList = null;   // AssetInfo&BundleName列表
        /// <summary>
        /// Ids from the "deps" section in file order. Add is unconditional, so a duplicate id
        /// appears more than once.
        /// </summary>
        List<string> m_lisDepsRes = null;                               // 所需的deps ID
        /// <summary>
        /// The key is the lowercased prefab id without its last extension, and the value is the ids
        /// of its child elements. It is set to null once InitResourseListFile finishes.
        /// </summary>
        Dictionary<string, List<string>> m_dictResourseList_1 = null; // prefab所需的deps
        /// <summary>
        /// Keyed by the effect's name attribute; the first effect with a given name wins.
        /// </summary>
        Dictionary<string, EffectDepsInfo> m_dictEffectDeps = null; // effect prefab所需的eft_deps 
        // 图集散图
        public Dictionary<string, sAssetInfo> dictUGUIAtlas = new Dictionary<string, sAssetInfo>();
        // <图集ID,图集散图>
        public Dictionary<string, List<string>> dictAtlasSprites = new Dictionary<string, List<string>>();
        /// <summary>
        /// Static, so every instance shares it. The key is a prefab id without its last extension,
        /// and the value is the atlas or sprite ids collected from its dependency tree.
        /// InitResourseListFile sets it to null, after which InsertListPrefabDepsAtlas stores
        /// nothing.
        /// </summary>
        private static Dictionary<string, List<string>> list_PrefabDepsAtlas = new Dictionary<string, List<string>>();
        //UGUI 中Sprite对应的AtlasID
        private static Dictionary<string, string> m_dictSpriteAtlas = new Dictionary<string, string>();
        private string m_strEffectTextureDeps = "REDP_texturedeps";
        public string EffTextureDeps
        {
            get { return m_strEffectTextureDeps; }
        }
        /// <summary>
        /// Creates new instance collections, discarding any earlier content. It does not reset
        /// dictUGUIAtlas, dictAtlasSprites or the static tables.
        /// </summary>
        public override bool Initialize()
        {
            m_dictResourseList = new Dictionary<string, sAssetInfo>();
            m_dictResourseList_1 = new Dictionary<string, List<string>>();
            m_dictEffectDeps = new Dictionary<string, EffectDepsInfo>();
            m_lisDepsRes = new List<string>();
            return true;
        }
        public override void Finalized()
        {
        }
        /// <summary>
        /// 解析总特效依赖总文件
        /// </summary>
        /// <param name="strXmlData"></param>
        /// <returns></returns>
        public bool InitEffectDepsConfigFile(string strXmlData)
        {
            // A null input is logged and returns false. The XML is otherwise expected to be well
            // formed, with an Effectlist root.
            if (strXmlData == null)
            {
                LSLog.LogError("read effectdepsfile.xml error");
                return false;
            }
            string effectList = strXmlData;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(effectList);
            XmlNode xmlRoot = doc.SelectSingleNode("Effectlist");
            // The tree has two levels. Each child of the root is a group whose element name and
            // path attribute are copied into every effect under it. For example, <shared
            // path="p"><e name="fx1" file="f"/></shared> stores fx1 with strDepsName "shared",
            // strDepsPath "p" and strFilePath "f".
            foreach (System.Xml.XmlElement deps in xmlRoot.SelectNodes("*"))//获取子节点的集合
            {
                foreach (System.Xml.XmlElement effect in deps.SelectNodes("*"))//获取子节点的集合
                {
                    EffectDepsInfo info;
                    info.strDepsName = deps.Name;
                    info.strDepsPath = deps.GetAttribute("path");
                    info.strName = effect.GetAttribute("name");
                    info.strFilePath = effect.GetAttribute("file");

                    // A repeated effect name is skipped without a log, unlike duplicates that go
                    // through AddElement.
                    if (m_dictEffectDeps.ContainsKey(info.strName))
                    {
                        continue;
                    }
                    m_dictEffectDeps.Add(info.strName, info);
                }
            }
            return true;
        }
        /// <summary>
        /// Expects a Resourselist root containing both an effecttexture and an effect section.
        /// Effect textures go straight into the main catalog as eTexture / eEffectTexture entries,
        /// and each effect's child ids go to m_dictResourseList_1 through InsertResourseList_1.
        /// </summary>
        public bool InitResourseList_1File(string strXmlData)
        {
            if (strXmlData == null)
            {
                LSLog.LogError("read Resourselist_1.xml error");
                return false;
            }
            string resDepsList = strXmlData;
            XmlDocument docDepsDoc = new XmlDocument();
            docDepsDoc.LoadXml(resDepsList);
            XmlNode xmlResDepsRoot = docDepsDoc.SelectSingleNode("Resourselist");
            if (xmlResDepsRoot != null)
            {
                // These ids already occupy m_dictResourseList, so an effecttexture section in the
                // main list that repeats them is logged there as a duplicate and keeps this entry.
                XmlNodeList xmlPickDataNodeList = xmlResDepsRoot.SelectSingleNode("effecttexture").ChildNodes;
                int nPickDataCount = xmlPickDataNodeList.Count;
                for (int i = 0; i < nPickDataCount; i++)
                {
                    XmlElement xmlPickData = xmlPickDataNodeList[i] as XmlElement;
                    if (xmlPickData != null)
                        InsertResourseList(ref xmlPickData, EAssetType.eTexture, EAssetFileType.eEffectTexture);
                }
                xmlPickDataNodeList = xmlResDepsRoot.SelectSingleNode("effect").ChildNodes;
                nPickDataCount = xmlPickDataNodeList.Count;
                for (int i = 0; i < nPickDataCount; i++)
                {
                    XmlElement xmlPickData = xmlPickDataNodeList[i] as XmlElement;
                    if (xmlPickData != null)
                        InsertResourseList_1(ref xmlPickData);
                }
            }
            return true;
        }
        /// <summary>
        /// All three sections are optional. uideps fills m_dictResourseList_1, uguideps fills the
        /// static prefab-to-atlas table, and uguiatlas rebuilds the sprite tables. When
        /// sbNewVersion is false, each atlas is also registered in the main catalog.
        /// </summary>
        public bool InitResourseList_2File(string strXmlData, bool sbNewVersion)
        {
            if (strXmlData == null)
            {
                LSLog.LogError("read Resourselist_2.xml error");
                return false;
            }
            string resDepsList = strXmlData;
            XmlDocument docDepsDoc = new XmlDocument();
            docDepsDoc.LoadXml(resDepsList);
            XmlNode xmlResDepsRoot = docDepsDoc.SelectSingleNode("Resourselist");
            if (xmlResDepsRoot != null)
            {
                XmlNode xmlUIDeps = xmlResDepsRoot.SelectSingleNode("uideps");
                if (xmlUIDeps != null)
                {
                    XmlNodeList xmlUIDepsNodeList = xmlUIDeps.ChildNodes;
                    int nUIDepsCount = xmlUIDepsNodeList.Count;
                    for (int i = 0; i < nUIDepsCount; i++)
                    {
                        XmlElement xmlUIDepsData = xmlUIDepsNodeList[i] as XmlElement;
                        if (xmlUIDepsData != null)
                            InsertResourseList_1(ref xmlUIDepsData);
                    }
                }
                XmlNode xmlUGUIDeps = xmlResDepsRoot.SelectSingleNode("uguideps");
                if (xmlUGUIDeps != null)
                {
                    XmlNodeList xmlNodeList = xmlUGUIDeps.ChildNodes;
                    int nCount = xmlNodeList.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        XmlElement xmlData = xmlNodeList[i] as XmlElement;
                        // Receives the whole uguideps node, so a child marked as a prefab can be
                        // resolved against its sibling entries.
                        if (xmlData != null)
                            InsertListPrefabDepsAtlas(xmlUGUIDeps, ref xmlData);
                    }
                }
                XmlNode xmlUGUIAltas = xmlResDepsRoot.SelectSingleNode("uguiatlas");
                if (xmlUGUIAltas != null)
                {
                    // The static sprite-to-atlas map is cleared, so it reflects only this file.
                    // dictAtlasSprites is not cleared, and repeated calls merge into it.
                    m_dictSpriteAtlas.Clear();
                    XmlNodeList xmlNodeList = xmlUGUIAltas.ChildNodes;
                    int nCount = xmlNodeList.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        XmlElement xmlData = xmlNodeList[i] as XmlElement;
                        if (xmlData == null) continue;
                        if(!sbNewVersion)
                            InsertResourseList(ref xmlData, EAssetType.eAtlas, EAssetFileType.eAtlas);
                        GetAtlasSprites(xmlData);
                        // 将散图ID与图集ID关联(用于InsertImageSequene接口)
                        XmlNodeList sprites = xmlData.ChildNodes;
                        if(sprites != null)
                        {
                            for(int j =0;j< sprites.Count;j++)
                            {
                                XmlElement item = sprites[j] as XmlElement;
                                if (item == null) continue;
                                if(item.HasAttribute("id"))
                                {
                                    string id = item.GetAttribute("id");
                                    // The first atlas that lists a sprite id wins. If "icon"
                                    // appears under atlas A and then atlas B, it maps to A.
                                    if(!m_dictSpriteAtlas.ContainsKey(id))
                                    {
                                        m_dictSpriteAtlas.Add(id, xmlData.GetAttribute("id"));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Ensures a list exists for the atlas id, then appends each child id not already in it.
        /// The same atlas id seen again merges into the one list.
        /// </summary>
        void GetAtlasSprites(XmlElement Element)
        {
            string id = Element.GetAttribute("id");
            string file = Element.GetAttribute("file");
            if (!dictAtlasSprites.ContainsKey(id))
            {
                dictAtlasSprites.Add(id, new List<string>());
            }
            XmlNodeList xmlNodes = Element.ChildNodes;
            if (xmlNodes != null)
            {
                for (int i = 0; i < xmlNodes.Count; i++)
                {
                    XmlElement xmlULSubData = xmlNodes[i] as XmlElement;
                    if (xmlULSubData == null) continue;
                    if (xmlULSubData.HasAttribute("id"))
                    {
                        string subID = xmlULSubData.GetAttribute("id");
                        if (!dictAtlasSprites[id].Contains(subID))
                        {
                            dictAtlasSprites[id].Add(subID);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 解析资源列表
        /// 将xml转为资源文件信息并加入列表
        /// </summary>
        /// <param name="strXmlData">xml</param>
        /// <returns>解析后是否成功</returns>
        public bool InitResourseListFile(string strXmlData)
        {
            // Expects a Resourselist root with these sections present: scene, pickdata, camera,
            // config, deps, ui, character, anicontroller, otherentity, audio, uiaudio, effect,
            // avatar, texture, uitexture, other and wing. Monster, video, timeline, effecttexture
            // and material are checked for presence first.
            string resourselist = strXmlData;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resourselist);
            XmlNode xmlRoot = doc.SelectSingleNode("Resourselist");
            if (xmlRoot != null)
            {
                // Each section follows one pattern. Its element children are parsed into
                // sAssetInfo with the section's asset type and file-type tag, and non-element
                // children such as comments are skipped by the cast check.
                XmlNodeList xmlSceneNodeList = xmlRoot.SelectSingleNode("scene").ChildNodes;
                int nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eScene);
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("pickdata").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.ePickData, EAssetFileType.ePickData);
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("camera").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eCamera);
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("config").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eConfig);
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("deps").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    // The parsed value is modified and then written back, so the stored entry
                    // carries bAlwaysCache. With a duplicate id, this write replaces the entry
                    // that AddElement had kept.
                    sAssetInfo info = InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eDeps);
                    info.bAlwaysCache = true;
                    m_dictResourseList[info.strID] = info;
                    // The id is added even when the entry was a duplicate.
                    m_lisDepsRes.Add(xmlScene.GetAttribute("id"));
                }


                xmlSceneNodeList = xmlRoot.SelectSingleNode("ui").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = null;
                    // An "Atlas" child nests atlas entries one level deeper. Any other child is
                    // treated as a UI prefab, and a comment node falls to that branch and is
                    // skipped by the null cast.
                    if (xmlSceneNodeList[i].Name.Equals("Atlas"))
                    {
                        XmlNodeList xmlUGUINodeList = xmlSceneNodeList[i].ChildNodes;
                        int nUGUICount = xmlUGUINodeList.Count;
                        for (int j = 0; j < nUGUICount; ++j)
                        {
                            xmlScene = xmlUGUINodeList[j] as XmlElement;
                            if (xmlScene == null) continue;
                            sAssetInfo uiInfo = InsertResourseList(ref xmlScene, EAssetType.eAtlas, EAssetFileType.eAtlas);                            
                            // Only atlases whose lowercased file path contains "ugui/" enter
                            // dictUGUIAtlas. Dictionary.Add throws if that id is already present.
                            if (uiInfo.strFile.Contains("ugui/"))
                            {
                                dictUGUIAtlas.Add(uiInfo.strID, uiInfo);
                            }
                        }
                    }
                    else
                    {
                        xmlScene = xmlSceneNodeList[i] as XmlElement;
                        if (xmlScene == null) continue;
                        sAssetInfo uiInfo = InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eUI);
                        string strBundleFile = uiInfo.strFile;
                        // Cuts the bundle base name out of the file path. For
                        // "ui/panel/main.unity3d", the begin index is 8+1=9, the end index is 13,
                        // and the length is 4, giving "main". A path without a dot yields a
                        // negative length and is skipped.
                        int nBgIndex = strBundleFile.LastIndexOf("/") + 1;
                        int nEdIndex = strBundleFile.LastIndexOf(".");
                        int nLength = nEdIndex - nBgIndex;
                        if (nLength > 0)
                        {
                            string strBundle = strBundleFile.Substring(nBgIndex, nEdIndex - nBgIndex);
                            // Matches the base name against the dependency keys from the _1 and _2
                            // files, which are lowercased like strFile. Each dependency id is
                            // appended to the stored entry's childListAssetID.
                            if (m_dictResourseList_1 != null && m_dictResourseList_1.ContainsKey(strBundle))
                            {
                                List<string> list = m_dictResourseList_1[strBundle];
                                for (int j = 0, max = list.Count; j < max; j++)
                                {
                                    if (m_dictResourseList.ContainsKey(uiInfo.strID))
                                        m_dictResourseList[uiInfo.strID].childListAssetID.Add(list[j]);
                                }
                            }
                            string resID = Path.GetFileNameWithoutExtension(uiInfo.strName);
                        }
                    }
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("character").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eCharacter);
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("anicontroller").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eAniController);
                }

                if (xmlRoot.SelectSingleNode("monster") != null)
                {
                    xmlSceneNodeList = xmlRoot.SelectSingleNode("monster").ChildNodes;
                    nSceneCount = xmlSceneNodeList.Count;
                    for (int i = 0; i < nSceneCount; i++)
                    {
                        XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                        if (xmlScene == null) continue;
                        InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eMonster);
                    }
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("otherentity").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eOtherEntity);
                }
                xmlSceneNodeList = xmlRoot.SelectSingleNode("audio").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    // Audio entries use the audio insert, which follows the same parse, tag and
                    // add steps as InsertResourseList.
                    InserAudioResourseList(ref xmlScene, EAssetType.eAudio, EAssetFileType.eAudio);
                }
                xmlSceneNodeList = xmlRoot.SelectSingleNode("uiaudio").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InserAudioResourseList(ref xmlScene, EAssetType.eAudio, EAssetFileType.eUIAudio);
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("effect").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eEffect);
                }
                
                xmlSceneNodeList = xmlRoot.SelectSingleNode("avatar").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eAvatar);
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("texture").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eTexture, EAssetFileType.eTexture);
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("uitexture").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eTexture, EAssetFileType.eUITexture);
                }
                
                xmlSceneNodeList = xmlRoot.SelectSingleNode("other").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eOther);
                }

                xmlSceneNodeList = xmlRoot.SelectSingleNode("wing").ChildNodes;
                nSceneCount = xmlSceneNodeList.Count;
                for (int i = 0; i < nSceneCount; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eWing);
                }

                XmlNode xmlVideoList = xmlRoot.SelectSingleNode("video");
                if (xmlVideoList != null)
                {
                    xmlSceneNodeList = xmlRoot.SelectSingleNode("video").ChildNodes;
                    nSceneCount = xmlSceneNodeList.Count;
                    for (int i = 0; i < nSceneCount; i++)
                    {
                        XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                        if (xmlScene == null) continue;
                        InsertResourseList(ref xmlScene, EAssetType.eVideo, EAssetFileType.eVideo);
                    }
                }

                XmlNode xmlTimelineList = xmlRoot.SelectSingleNode("timeline");
                if (xmlTimelineList != null)
                {
                    xmlSceneNodeList = xmlRoot.SelectSingleNode("timeline").ChildNodes;
                    nSceneCount = xmlSceneNodeList.Count;
                    for (int i = 0; i < nSceneCount; i++)
                    {
                        XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                        if (xmlScene == null) continue;
                        InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eTimeline);
                    }
                }

                XmlNode xmlEffectTextureList = xmlRoot.SelectSingleNode("effecttexture");
                if (xmlEffectTextureList != null)
                {
                    xmlSceneNodeList = xmlEffectTextureList.ChildNodes;
                    nSceneCount = xmlSceneNodeList.Count;
                    for (int i = 0; i < nSceneCount; i++)
                    {
                        XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                        if (xmlScene == null) continue;
                        InsertResourseList(ref xmlScene, EAssetType.eGameObject, EAssetFileType.eEffectTexture);
                    }
                }

                XmlNode xmlMaterialList = xmlRoot.SelectSingleNode("material");
                if (xmlMaterialList != null)
                {
                    xmlSceneNodeList = xmlRoot.SelectSingleNode("material").ChildNodes;
                    nSceneCount = xmlSceneNodeList.Count;
                    for (int i = 0; i < nSceneCount; i++)
                    {
                        XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                        if (xmlScene == null) continue;
                        InsertResourseList(ref xmlScene, EAssetType.eObject, EAssetFileType.eMaterial);
                    }
                }               
            }            

            // The dependency tables are needed only while parsing and are released here.
            // Afterwards, InsertResourseList_1 logs every entry instead of storing it, and
            // InsertListPrefabDepsAtlas stores nothing for any instance.
            if (m_dictResourseList_1 != null)
            {
                m_dictResourseList_1.Clear();
                m_dictResourseList_1 = null;
            }
            if (list_PrefabDepsAtlas != null)
            {
                list_PrefabDepsAtlas.Clear();
                list_PrefabDepsAtlas = null;
            }
            return true;
        }

        /// <summary>
        /// 测试专用  model中动作控制器的特殊资源列表表初始化
        /// </summary>
        /// <param name="strXmlData"></param>
        /// <returns></returns>
        public bool InitModelActCtrlFile(string strXmlData)
        {

            // Expects a MutipleList root. Every element child is registered as eObject with
            // bMutiple set and the file type left as ParseResourseList produced it.
            string resourselist = strXmlData;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(resourselist);
            XmlNode xmlRoot = doc.SelectSingleNode("MutipleList");
            if (xmlRoot != null)
            {
                XmlNodeList xmlSceneNodeList = xmlRoot.ChildNodes;
                for (int i = 0; i < xmlSceneNodeList.Count; i++)
                {
                    XmlElement xmlScene = xmlSceneNodeList[i] as XmlElement;
                    if (xmlScene == null) continue;
                    InsertMutipleResourceList(ref xmlScene, EAssetType.eObject);
                }
            }
            return true;
        }

        /// <summary>
        /// 解析资源列表
        /// 根据prefab保存依赖图片，特效等的信息
        /// </summary>
        /// <param name="Element">xml的Resourselist节点</param>
        public void InsertResourseList_1(ref XmlElement Element)
        {
            // The id is lowercased and stripped of its last extension to form the key, so
            // "FX/Boom.prefab" becomes "fx/boom". Children without an id attribute are skipped,
            // and duplicate child ids are kept. An empty id or one without a dot stores nothing.
            string id = Element.GetAttribute("id");
            id = id.ToLower();
            XmlNodeList xmlSubNodes = Element.ChildNodes;
            if (xmlSubNodes != null)
            {
                int nCloudCount = xmlSubNodes.Count;
                List<string> list = new List<string>();
                for (int i = 0; i < nCloudCount; i++)
                {
                    XmlElement xmlCloudData = xmlSubNodes[i] as XmlElement;
                    if (xmlCloudData == null) continue;
                    if (xmlCloudData.HasAttribute("id"))
                        list.Add(xmlCloudData.GetAttribute("id"));
                }
                if (!string.IsNullOrEmpty(id))
                {
                    int nIndex = id.LastIndexOf(".");
                    if (nIndex != -1)
                    {
                        string strKey = id.Substring(0, nIndex);
                        // Must run before InitResourseListFile. If the key already exists, or the
                        // table is null, the entry is only logged, and the first list for a key
                        // stays.
                        if (m_dictResourseList_1 != null && !m_dictResourseList_1.ContainsKey(strKey))
                            m_dictResourseList_1.Add(strKey, list);
                        else
                        {
                            LSLog.LogError("ResourseList_1 has same key id:" + id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Children of type "prefab" are expanded through GetPrefabDeps, other typed children are
        /// added once, and children without a type attribute are ignored. The key keeps its
        /// original case, unlike InsertResourseList_1. An empty result, or a key already present,
        /// is not stored.
        /// </summary>
        public void InsertListPrefabDepsAtlas(XmlNode uguiDeps, ref XmlElement prefabElement)
        {
            string id = prefabElement.GetAttribute("id");
            if (string.IsNullOrEmpty(id))
                return;

            int nIndex = id.LastIndexOf(".");
            if (nIndex == -1)
                return;

            string strKey = id.Substring(0, nIndex);

            List<string> list = new List<string>();
            XmlNodeList xmlSubNodes = prefabElement.ChildNodes;
            if (xmlSubNodes != null)
            {
                for (int i = 0; i < xmlSubNodes.Count; i++)
                {
                    XmlElement xmlULSubData = xmlSubNodes[i] as XmlElement;
                    if (xmlULSubData == null) continue;
                    if (xmlULSubData.HasAttribute("id"))
                    {
                        string subID = xmlULSubData.GetAttribute("id");
                        if (xmlULSubData.HasAttribute("type"))
                        {
                            if (xmlULSubData.GetAttribute("type") == "prefab")
                            {
                                GetPrefabDeps(uguiDeps, subID, ref list);
                            }
                            else
                            {
                                if (!list.Contains(subID))
                                    list.Add(subID);
                            }
                        }
                    }
                }
            }

            if (list.Count > 0 && list_PrefabDepsAtlas != null)
            {
                if (!list_PrefabDepsAtlas.ContainsKey(strKey))
                    list_PrefabDepsAtlas.Add(strKey, list);
                else
                {
                    LSLog.LogError("ResourseList_2 has same key id:" + id);
                }
            }
        }

        /// <summary>
        /// Looks for siblings whose id equals prefabName plus ".prefab" and merges their typed
        /// children, recursing into nested prefabs. If A holds sprite x and prefab B, and B holds y
        /// and x, the list for A becomes [x, y]. Prefab references must not form a cycle, since no
        /// visited set is kept.
        /// </summary>
        public void GetPrefabDeps(XmlNode uguiDeps, string prefabName, ref List<string> list)
        {
            XmlNodeList xmlNodeList = uguiDeps.ChildNodes;
            int nCount = xmlNodeList.Count;
            for (int i = 0; i < nCount; i++)
            {
                XmlElement xmlData = xmlNodeList[i] as XmlElement;
                if (xmlData == null) continue;
                if (xmlData.GetAttribute("id") == prefabName + ".prefab")
                {
                    XmlNodeList xmlDataList2 = xmlData.ChildNodes;
                    if (xmlDataList2 != null)
                    {
                        for (int j = 0; j < xmlDataList2.Count; j++)
                        {
                            XmlElement xmlULSubData = xmlDataList2[j] as XmlElement;
                            if (xmlULSubData == null) continue;
                            if (xmlULSubData.HasAttribute("id"))
                            {
                                string subID = xmlULSubData.GetAttribute("id");
                                if (xmlULSubData.HasAttribute("type"))
                                {
                                    if (xmlULSubData.GetAttribute("type") == "prefab")
                                    {
                                        GetPrefabDeps(uguiDeps, subID, ref list);
                                    }
                                    else
                                    {
                                        if (!list.Contains(subID))
                                            list.Add(subID);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 将xml中的资源信息插入到列表
        /// </summary>
        /// <param name="Element">xml</param>
        /// <param name="type">资源类型</param>
        public sAssetInfo InsertResourseList(ref XmlElement Element, EAssetType type = EAssetType.eGameObject, EAssetFileType fileType = EAssetFileType.eUnknown)
        {
            // Returns the newly parsed value even when AddElement rejected it as a duplicate, so
            // callers see this element rather than the stored one.
            sAssetInfo info = ParseResourseList(ref Element, type);
            info.eFileType = fileType;
            AddElement(ref m_dictResourseList, info.strID, info);
            return info;
        }

        public sAssetInfo InserAudioResourseList(ref XmlElement Element, EAssetType type = EAssetType.eAudio, EAssetFileType fileType = EAssetFileType.eUnknown)
        {
            sAssetInfo info = ParseResourseList(ref Element, type);
            info.eFileType = fileType;
            AddElement(ref m_dictResourseList, info.strID, info);
            return info;
        }
        /// <summary>
        /// Unlike the other inserts, it leaves the file type unchanged from the parsed value.
        /// </summary>
        public sAssetInfo InsertMutipleResourceList(ref XmlElement Element, EAssetType type = EAssetType.eGameObject)
        {
            sAssetInfo info = ParseResourseList(ref Element, type);
            info.bMutiple = true;
            AddElement(ref m_dictResourseList, info.strID, info);
            return info;
        }
        /// <summary>
        /// Adds an already built entry under its strID, with the same rule that the first entry
        /// wins.
        /// </summary>
        public void InsertResourseList(sAssetInfo info)
        {
            AddElement(ref m_dictResourseList, info.strID, info);
        }
        public sAssetInfo ParseResourseList(ref XmlElement Element ,EAssetType type = EAssetType.eGameObject )
        {
            sAssetInfo info = sAssetInfo.zero;
            
            info.strID = Element.GetAttribute("id");
            info.assetName = Element.GetAttribute("name");
            if (!string.IsNullOrEmpty(info.assetName))
            {
                info.strName = ParseName(info.assetName);
            }
            // Both fields hold the lowercased file attribute. strRealFile keeps any {0}
            // placeholder, while strFile fills it with Config.LanguageLower for atlases, textures
            // and ids containing "RUP_". For example, "ui/{0}/logo.ab" with "en" becomes
            // "ui/en/logo.ab".
            info.strFile = Element.GetAttribute("file").ToLower();
            info.strRealFile = Element.GetAttribute("file").ToLower();

            if ((type == EAssetType.eAtlas || type == EAssetType.eTexture || info.strID.Contains("RUP_")))
            {
                info.strFile = string.Format(info.strFile, Config.LanguageLower);
            }
            // strName comes from ParseName of the name attribute when one is given, and otherwise
            // from ParseName of strFile. assetName then falls back to strName, and bundleName
            // always comes from strFile.
            if (string.IsNullOrEmpty(info.strName))
            {
                info.strName = ParseName(info.strFile);
            }
            if (string.IsNullOrEmpty(info.assetName))
            {
                info.assetName = info.strName;
            }
            info.bundleName = ParseName(info.strFile);
            info.bPreLoad = IntToBool(Element.GetAttribute("preload"));

            if (Element.HasAttribute("orgStreamingAsset"))
                info.orgStreamingAsset = IntToBool(Element.GetAttribute("orgStreamingAsset"));

            info.eType = type;
            //for envir
            if (Element.HasAttribute("EnvirUse"))
                info.ParseEnvir(Element.GetAttribute("EnvirUse"));
            else
                info.ParseEnvir("");

            return info;
        }

        /// <summary>
        /// Drops the last extension and then the directory part, so "ui/panel/main.unity3d" gives
        /// "main". Without a dot, or without a slash before the dot, the input is returned whole;
        /// "main.ab" stays "main.ab".
        /// </summary>
        public string ParseName(string strFile)
        {
            int nIndex = strFile.LastIndexOf(".");
            if (nIndex == -1) return strFile;
            string strName = strFile.Substring(0, nIndex);

            nIndex = strName.LastIndexOf("/");
            if (nIndex == -1) return strFile;

            strName = strName.Substring(nIndex + 1);
            return strName;
        }

        /// <summary>
        /// On a duplicate key, the existing value is kept and the key is logged; it never throws
        /// for duplicates.
        /// </summary>
        public void AddElement<T1, T2>(ref Dictionary<T1, T2> dict, T1 nID, T2 strName)
        {
            if (dict.ContainsKey(nID))
            {
                string str = string.Format("ResourseList表配置重复: BundleId = {0}", nID);
                LSLog.LogError(str);
            }
            else
                dict.Add(nID, strName);
        }

        /// <summary>
        /// 通过ID获取Bundle名称
        /// </summary>
        /// <param name="strID">ID</param>
        /// <param name="info">对应的资源信息</param>
        public void GetAssetBundleInfo(string strID, ref sAssetInfo info)
        {
            // On a miss, TryGetValue sets the ref argument to default(sAssetInfo), replacing
            // whatever the caller passed in.
            m_dictResourseList.TryGetValue(strID, out info);
        }

        /// <summary>
        /// Returns null for an empty id or an unknown id, and otherwise returns strName rather than
        /// assetName.
        /// </summary>
        public string GetAssetName(string strID)
        {
            if (string.IsNullOrEmpty(strID))
                return null;
            sAssetInfo assetInfo;
            if (m_dictResourseList.TryGetValue(strID, out assetInfo))
            {
                return assetInfo.strName;
            }
            return null;
        }

        public Dictionary<string, sAssetInfo> GetResourceList()
        {
            // Returns the live dictionary itself, so changes made by callers change the catalog.
            return m_dictResourseList;
        }
        public List<string> GetDepsResList()
        {
            return m_lisDepsRes;
        }

        /// <summary>
        /// True when the entry is audio and strFile still holds the {0} placeholder. Audio paths
        /// are only filled in when the id contains "RUP_". An unknown id leaves strFile null, so
        /// the result is false.
        /// </summary>
        public bool IsNationLangAudio(string assetID)
        {
            sAssetInfo info = sAssetInfo.zero;
            GetAssetBundleInfo(assetID, ref info);
            if (info.eType == EAssetType.eAudio && !string.IsNullOrEmpty(info.strFile) && info.strFile.IndexOf("{0}") != -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The map is filled only from the uguiatlas section of InitResourseList_2File; an unknown
        /// sprite gives an empty string.
        /// </summary>
        public string GetAtlasIdBySprite(string spriteName)
        {
            if(m_dictSpriteAtlas.ContainsKey(spriteName))
            {
                return m_dictSpriteAtlas[spriteName];
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
