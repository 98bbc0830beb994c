/*
 * Loads per-nation language and audio option lists and extra-package paths from three XML files,
 * and moves them through the DataLayer stream. NationData holds one nation's ID, name and
 * SettingData options, and serializes itself after its base class data. NationResData keeps two
 * NationData dictionaries keyed by nation ID plus two path lists. LoadGameData reads the language,
 * audio and extra-package files in turn, each appending to collections created by the field
 * initializers. ParseLanguages and ParseAudios then turn one nation's options into ID-to-name maps
 * of all options and of default options.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace GameData
{
    /// <summary>
    /// One nation's entry in either the language or the audio table; both tables use this type, and
    /// audio entries leave the font fields unset.
    /// </summary>
    public class NationData : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public string id;

        [PartialSectionAttribute("Serialize")]
        public string name;

        [PartialSectionAttribute("Serialize")]
        public List<SettingData> settings;


        /// <summary>
        /// Base class data goes first, then id, name, and the settings list as a count (-1 for
        /// null) followed by a presence flag and payload per item; Deserialize must read in this
        /// order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, id);
            DataUtil.Write(bw, name);
            if (settings != null)
            {
                bw.Write(settings.Count);
                for (int j = 0; j < settings.Count; ++j)
                {
                    if (settings[j] != null)
                    {
                        bw.Write(true);
                        settings[j].Serialize(bw);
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
        /// Mirrors Serialize; a -1 count leaves settings as it was, and a null item keeps its slot
        /// in the list.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            id = DataUtil.ReadString(br);
            name = DataUtil.ReadString(br);
            int count = br.ReadInt32();
            if (count != -1)
            {
                settings = new List<SettingData>();
                for (int j = 0; j < count; ++j)
                {
                    SettingData item = null;
                    if (br.ReadBoolean())
                    {
                        item = new SettingData();
                        item.Deserialize(br);
                    }
                    settings.Add(item);
                }

            }
            Deserialize_End();
        }
    }

    public class NationResData : StaticData
    {
        /// <summary>
        /// Filled by LoadLanguageSetting, keyed by each nation's id attribute; each value lists
        /// that nation's language options.
        /// </summary>
        [PartialSectionAttribute("Serialize")] // dict[nation_id] = NationData
        protected Dictionary<string, NationData> m_dictNaionLanguage = new Dictionary<string, NationData>();

        /// <summary>
        /// Filled by LoadAudioSetting; shaped like the language table, but its SettingData items
        /// carry no font size or spacing.
        /// </summary>
        [PartialSectionAttribute("Serialize")] // dict[nation_id] = NationData
        protected Dictionary<string, NationData> m_dictNaionAudio = new Dictionary<string, NationData>();

        /// <summary>
        /// Each item is the path attribute of one element under ExtraPackage/language, in document
        /// order.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected List<string> m_languagePaths = new List<string>();

        [PartialSectionAttribute("Serialize")]
        protected List<string> m_audioPaths = new List<string>();

        /// <summary>
        /// Writes the language table, the audio table, the language paths and the audio paths in
        /// that order, each preceded by its count or -1 when null; path strings have no presence
        /// flag, unlike table values.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
            if (bw == null)
                return;

            if (m_dictNaionLanguage!= null)
            {
                bw.Write(m_dictNaionLanguage.Count);

                foreach (KeyValuePair<string, NationData> keyValue in m_dictNaionLanguage)
                {
                    DataUtil.Write(bw, keyValue.Key);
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

            if (m_dictNaionAudio != null)
            {
                bw.Write(m_dictNaionAudio.Count);

                foreach (KeyValuePair<string, NationData> keyValue in m_dictNaionAudio)
                {
                    DataUtil.Write(bw, keyValue.Key);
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

            if (m_languagePaths != null)
            {
                bw.Write(m_languagePaths.Count);
                for (int i = 0; i < m_languagePaths.Count; i++)
                {
                    DataUtil.Write(bw, m_languagePaths[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (m_audioPaths != null)
            {
                bw.Write(m_audioPaths.Count);
                for (int i = 0; i < m_audioPaths.Count; i++)
                {
                    DataUtil.Write(bw, m_audioPaths[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }

        }

        /// <summary>
        /// Reads the four collections in the order Serialize writes them. A -1 count leaves the
        /// field as it was, so the empty collection from its initializer stays in place instead of
        /// null.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader br = DataLayer.Instance.GetStreamReader();
            int countLan = br.ReadInt32();
            if (countLan != -1)
            {
                m_dictNaionLanguage = new Dictionary<string, NationData>(countLan);
                for (int i = 0; i < countLan; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    NationData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new NationData();
                        value.Deserialize(br);
                    }
                    m_dictNaionLanguage.Add(key, value);
                }
            }

            int countAud = br.ReadInt32();
            if (countAud != -1)
            {
                m_dictNaionAudio = new Dictionary<string, NationData>(countAud);
                for (int i = 0; i < countAud; ++i)
                {
                    string key = DataUtil.ReadString(br);
                    NationData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new NationData();
                        value.Deserialize(br);
                    }
                    m_dictNaionAudio.Add(key, value);
                }
            }

            int languagePathCount = br.ReadInt32();
            if (languagePathCount != -1)
            {
                m_languagePaths = new List<string>();
                for (int i = 0; i < languagePathCount; ++i)
                {
                    string elem = DataUtil.ReadString(br);
                    m_languagePaths.Add(elem);
                }
            }

            int audioPathCount = br.ReadInt32();
            if (audioPathCount != -1)
            {
                m_audioPaths = new List<string>();
                for (int i = 0; i < audioPathCount; ++i)
                {
                    string elem = DataUtil.ReadString(br);
                    m_audioPaths.Add(elem);
                }
            }

            Deserialize_End();
        }

        /// <summary>
        /// Returns the live dictionary, so a caller that changes it changes the data this class
        /// serializes.
        /// </summary>
        public Dictionary<string, NationData> dictNaionLanguage
        {
            get { return m_dictNaionLanguage; }
        }

        /// <summary>
        /// Same live reference as dictNaionLanguage, for the audio table.
        /// </summary>
        public Dictionary<string, NationData> dictNaionAudio
        {
            get { return m_dictNaionAudio; }
        }

        /// <summary>
        /// Clears nothing: the collections come from the field initializers, so loading twice on
        /// one instance adds to what is already there.
        /// </summary>
        public override bool Initialize()
        {

            return true;
        }

        /// <summary>
        /// Each loader appends; a nation ID repeated in a file, or a second LoadGameData call on
        /// the same instance, makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public override void LoadGameData()
        {
            LoadLanguageSetting(XmlFile.LanguageSetting);
            LoadAudioSetting(XmlFile.AudioSetting);
            LoadExtraPackageFiles(XmlFile.ExtraPackage);

        }


        /// <summary>
        /// Only element children are read, so a comment or text node between elements is
        /// skipped.
        /// </summary>
        private void LoadLanguageSetting(string strXml)
        {
            // The root must be LanguageSetting; each child element of it is one nation, and each
            // child element of a nation is one language option.
            String strFileSring = ManagerLayer.Instance.dataLoader.LoadXmlFile(strXml);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(strFileSring);
            XmlNode root = doc.SelectSingleNode("LanguageSetting");

            foreach (var element in root.SelectNodes("*"))
            {
                XmlElement xmlNation = (XmlElement)element;
                String id = xmlNation.GetAttribute("id");
                String name = xmlNation.GetAttribute("name");

                NationData nation = new NationData();
                nation.id = id;
                nation.name = name;
                // The settings list is created even when the nation has no option elements, so
                // ParseLanguages can iterate it without a null check.
                nation.settings = new List<SettingData>();

                foreach (var letNode in xmlNation.SelectNodes("*"))
                {
                    XmlElement xmlElementLanguage = (XmlElement)letNode;
                    String letId = xmlElementLanguage.GetAttribute("id");
                    // Names are lower-cased here, so ParseLanguages returns lower-case names
                    // whatever the case in the XML.
                    String letName = xmlElementLanguage.GetAttribute("name").ToLower();
                    // default counts as on only when it parses to exactly 1; any other integer is
                    // off, and a missing or non-integer value throws.
                    bool letInDefault = int.Parse(xmlElementLanguage.GetAttribute("default")) == 1;
                    int letOpenState = int.Parse(xmlElementLanguage.GetAttribute("open_state"));
                    int letFontSize = int.Parse(xmlElementLanguage.GetAttribute("font_size"));
                    // spacingX is parsed as an integer, so a fractional value such as "1.5" throws.
                    int spacingX = int.Parse(xmlElementLanguage.GetAttribute("spacingX"));
                    SettingData letSetting = new SettingData();
                    letSetting.id = letId;
                    letSetting.name = letName;
                    letSetting.in_default = letInDefault;
                    letSetting.open_state = letOpenState;
                    letSetting.font_size = letFontSize;
                    letSetting.spacingX = spacingX;
                    nation.settings.Add(letSetting);
                }

                m_dictNaionLanguage.Add(id, nation);
            }
        }
        /// <summary>
        /// Same layout as LoadLanguageSetting under an AudioSetting root, but only id, name,
        /// default and open_state are read, so font_size and spacingX stay at their SettingData
        /// defaults.
        /// </summary>
        private void LoadAudioSetting(string strXml)
        {
            String strFileSring = ManagerLayer.Instance.dataLoader.LoadXmlFile(strXml);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(strFileSring);
            XmlNode root = doc.SelectSingleNode("AudioSetting");

            foreach (var element in root.SelectNodes("*"))
            {
                XmlElement xmlNation = (XmlElement)element;
                String id = xmlNation.GetAttribute("id");
                String name = xmlNation.GetAttribute("name");

                NationData nation = new NationData();
                nation.id = id;
                nation.name = name;
                nation.settings = new List<SettingData>();

                foreach (var letNode in xmlNation.SelectNodes("*"))
                {
                    XmlElement xmlElementLanguage = (XmlElement)letNode;
                    String letId = xmlElementLanguage.GetAttribute("id");
                    String letName = xmlElementLanguage.GetAttribute("name").ToLower();
                    bool letInDefault = int.Parse(xmlElementLanguage.GetAttribute("default")) == 1;
                    int letOpenState = int.Parse(xmlElementLanguage.GetAttribute("open_state"));
                    SettingData letSetting = new SettingData();
                    letSetting.id = letId;
                    letSetting.name = letName;
                    letSetting.in_default = letInDefault;
                    letSetting.open_state = letOpenState;
                    nation.settings.Add(letSetting);
                }

                m_dictNaionAudio.Add(id, nation);
            }
        }

        /// <summary>
        /// Collects path attributes from the language and audio sections of ExtraPackage in
        /// document order. The audio section may be absent; language is used without that check, so
        /// the file is expected to contain it.
        /// </summary>
        private void LoadExtraPackageFiles(string strXml)
        {
            String strFileSring = ManagerLayer.Instance.dataLoader.LoadXmlFile(strXml);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(strFileSring);
            XmlNode root = doc.SelectSingleNode("ExtraPackage");

            XmlNode language = root.SelectSingleNode("language");
            foreach (var element in language.SelectNodes("*"))
            {
                XmlElement xmlElement = (XmlElement)element;
                String path = xmlElement.GetAttribute("path");

                m_languagePaths.Add(path);
            }

            XmlNode audio = root.SelectSingleNode("audio");
            if (audio != null)
            {
                foreach (var element in audio.SelectNodes("*"))
                {
                    XmlElement xmlElement = (XmlElement)element;
                    String path = xmlElement.GetAttribute("path");

                    m_audioPaths.Add(path);
                }
            }
        }

        /// <summary>
        /// Both outputs are always new dictionaries, and both stay empty for an unknown nation.
        /// Each option maps its id to its lower-cased name, and defaults holds only options marked
        /// default. With options (en, english, default 1) and (fr, french, default 0), all gets
        /// both and defaults gets only en. Two options with the same id in one nation make Add
        /// throw.
        /// </summary>
        public void ParseLanguages(string nationId, out Dictionary<string, string> all, out Dictionary<string, string> defaults)
        {
            all = new Dictionary<string, string>();
            defaults = new Dictionary<string, string>();

            NationData data;
            if (m_dictNaionLanguage.TryGetValue(nationId, out data))
            {
                foreach (SettingData setting in data.settings)
                {
                    all.Add(setting.id, setting.name);
                    if (setting.in_default)
                        defaults.Add(setting.id, setting.name);
                }
            }
        }

        /// <summary>
        /// Same as ParseLanguages, but reads the audio table.
        /// </summary>
        public void ParseAudios(string nationId, out Dictionary<string, string> all, out Dictionary<string, string> defaults)
        {
            all = new Dictionary<string, string>();
            defaults = new Dictionary<string, string>();

            NationData data;
            if (m_dictNaionAudio.TryGetValue(nationId, out data))
            {
                foreach (SettingData setting in data.settings)
                {
                    all.Add(setting.id, setting.name);
                    if (setting.in_default)
                        defaults.Add(setting.id, setting.name);
                }
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so a caller's changes show up in later
        /// Serialize output.
        /// </summary>
        public List<string> GetLanguagePaths()
        {
            return m_languagePaths;
        }

        /// <summary>
        /// Like GetLanguagePaths, returns the live audio path list.
        /// </summary>
        public List<string> GetAudioPaths()
        {
            return m_audioPaths;
        }

        public override void Finalized()
        {

        }

    }

}
