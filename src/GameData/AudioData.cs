/*
 * Builds a table of audio entries keyed by audio ID, either by parsing the AudioList XML or by
 * reading it back from a binary stream. Initialize creates the empty dictionary that the XML Add
 * methods check for duplicates and then fill, so it has to run before LoadGameData. Serialize and
 * Deserialize write and read that same dictionary through streams obtained from DataLayer. Each
 * XML element becomes an AudioNormal, AudioRandom or AudioMusic entry, and GetNationLangAudioData
 * merges per-region asset IDs and volumes into the entry's region dictionary. Lookups hand out the
 * stored objects themselves.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Tableload;
#region Aduio数据
namespace GameData
{
    public class AudioData : StaticData
    {
        /// <summary>
        /// Maps audio ID to its entry. Values can be null after Deserialize when a null was
        /// written. The concrete runtime types vary, which is why the binary form records each
        /// value's type name.
        /// </summary>
        [PartialSectionAttribute("Serialize")]
        protected Dictionary<string, AudioResBase> m_dictSound;
        /// <summary>
        /// Attribute-name prefixes. The rest of the attribute name after either prefix is taken as
        /// the region key, e.g. nation_assetID_fr gives region fr.
        /// </summary>
        private readonly string m_assetIDPrefix = "nation_assetID_";
        private readonly string m_volumePrefix = "nation_volume_";
        #region 读取文件(序列化)
        public override void Serialize()
        {
            // Nothing is written when no writer is available. The layout is an Int32 count (-1 for
            // a null dictionary), then per entry the key and a presence flag; a present value adds
            // its type's full name and its own payload.
            BinaryWriter _bw = DataLayer.Instance.GetStreamWriter();
            if (_bw == null)
                return;
            if (m_dictSound != null)
            {
                _bw.Write(m_dictSound.Count);
                foreach (KeyValuePair<string, AudioResBase> kv in m_dictSound)
                {
                    DataUtil.Write(_bw, kv.Key);
                    if (kv.Value != null)
                    {
                        _bw.Write(true);
                        DataUtil.Write(_bw, kv.Value.GetType().FullName);
                        kv.Value.Serialize(_bw);
                    }
                    else
                    {
                        _bw.Write(false);
                    }
                }
            }
            else
            {
                _bw.Write(-1);
            }
        }

        public override void Deserialize()
        {
            BinaryReader _br = DataLayer.Instance.GetStreamReader();
            // A count of -1 means a null dictionary was written, and in that case m_dictSound
            // keeps whatever it held before this call.
            int _count = _br.ReadInt32();
            if (_count != -1)
            {
                m_dictSound = new Dictionary<string, AudioResBase>(_count);
                for (int i = 0; i < _count; i++)
                {
                    string key = DataUtil.ReadString(_br);
                    AudioResBase value = null;
                    if (_br.ReadBoolean())
                    {
                        String strType = DataUtil.ReadString(_br);
                        // The payload carries no length, so a type name that no longer resolves
                        // cannot be skipped.
                        Type type = Type.GetType(strType);
                        // Type.GetType with a name that carries no assembly name only searches the
                        // calling assembly and the core library, so a stored value type must live
                        // in one of those to be read back.
                        if (type != null)
                        {
                            // CreateInstance requires a public parameterless constructor on the
                            // stored type.
                            value = Activator.CreateInstance(type) as AudioResBase;
                            value.Deserialize(_br);
                        }
                        else
                        {
                            throw new InvalidDataException("Unknown audio type: " + strType);
                        }
                    }
                    // Entries written as null are stored as null values under their key.
                    m_dictSound.Add(key, value);
                }
            }
            Deserialize_End();
        }

        #endregion
        #region 初始化静态数据
        public override bool Initialize()
        {
            // Replaces any existing table with an empty one. The Add methods below call
            // ContainsKey and Add on it, so this must run before LoadGameData.
            m_dictSound = new Dictionary<string, AudioResBase>();
            return true;
        }

        //加载tdr表格
        public override void LoadGameData()
        {
            LoadXmlFile(XmlFile.AudioList);
        }

        public override void Finalized()
        {
        }

        void LoadXmlFile(string strFileName)
        {
            string strXmlContent = ManagerLayer.Instance.dataLoader.LoadXmlFile(strFileName);
            XmlDocument _xmlDoc = new XmlDocument();
            _xmlDoc.LoadXml(strXmlContent);
            // Walks two levels: each child of the AudioList root is a grouping node, and its
            // element children are the audio entries. Grouping node names are not checked. Entry
            // names other than Audio, Random and Music are ignored, and non-element nodes such as
            // comments or text are skipped.
            for (XmlNode _childNode = _xmlDoc.SelectSingleNode("AudioList").FirstChild;
                _childNode != null;
                _childNode = _childNode.NextSibling)
            {
                for (XmlNode _audioNode = _childNode.FirstChild;
                    _audioNode != null;
                    _audioNode = _audioNode.NextSibling)
                {
                    XmlElement _aduioXmlNode = _audioNode as XmlElement;
                    if (_aduioXmlNode == null)
                        continue;
                    if (_aduioXmlNode.Name.Equals("Audio"))
                    {
                        AddAudioNormal(_aduioXmlNode);
                    }
                    else if (_aduioXmlNode.Name.Equals("Random"))
                    {
                        AddAudioRandom(_aduioXmlNode);

                    }
                    else if (_aduioXmlNode.Name.Equals("Music"))
                    {
                        AddAudioMusic(_aduioXmlNode);
                    }
                }
            }
        }

        /// <summary>
        /// assetID defaults to empty and volume to 1 when absent. These become the default-region
        /// entry and also the fallbacks for nation-specific attributes. loop is parsed as an
        /// integer and any value above zero turns looping on, so "0" is off and "2" is on. A
        /// non-integer loop or a malformed volume throws from Parse.
        /// </summary>
        public void AddAudioNormal(XmlElement xmlElm)
        {
            AudioNormal temp = new AudioNormal();
            if (xmlElm.HasAttribute("id"))
                temp._strAudioID = xmlElm.GetAttribute("id");

            if (xmlElm.HasAttribute("loop"))
                temp._bLoop = Int32.Parse(xmlElm.GetAttribute("loop")) > 0 ? true : false;

            //无语言的默认值
            string assetID = "";
            float volume = 1f;
            if (xmlElm.HasAttribute("assetID"))
                assetID = xmlElm.GetAttribute("assetID");
            if (xmlElm.HasAttribute("volume"))
                volume = float.Parse(xmlElm.GetAttribute("volume"), CultureInfo.InvariantCulture);

            //为默认语言国家增加资源信息组
            temp.AddResInfo(Config.DefaultRegionStr, assetID, volume);
            // Runs after the default region is added, so a nation attribute naming the default
            // region (matched lowercased) overwrites that entry.
            GetNationLangAudioData(xmlElm, temp, volume, assetID);

            if (xmlElm.HasAttribute("name"))
                temp._strName = xmlElm.GetAttribute("name");

            // On a duplicate ID the entry loaded first stays, and the new one is only logged and
            // dropped.
            if (m_dictSound.ContainsKey(temp._strAudioID))
            {
                LSLog.LogError("AudioList.xml the same key already exists : ID=" + temp._strAudioID);
            }
            else
            {
                m_dictSound.Add(temp._strAudioID, temp);
            }
        }

        /// <summary>
        /// Every element child becomes one weighted choice, whatever its tag name. GetAttribute
        /// returns an empty string for a missing attribute, so a child with no weight makes
        /// float.Parse throw. Children are added in document order, and AddItem accumulates weights
        /// in that order.
        /// </summary>
        public void AddAudioRandom(XmlElement xmlElm)
        {
            AudioRandom temp = new AudioRandom();
            temp._strAudioID = xmlElm.GetAttribute("id");
            for (XmlNode iterNode = xmlElm.FirstChild;
                iterNode != null;
                iterNode = iterNode.NextSibling)
            {
                XmlElement iter = iterNode as XmlElement;
                if (iter == null)
                    continue;
                string strId = iter.GetAttribute("id");
                float fProp = float.Parse(iter.GetAttribute("weight"), CultureInfo.InvariantCulture);
                temp.AddItem(strId, fProp);
            }
            if (m_dictSound.ContainsKey(temp._strAudioID))
            {
                LSLog.LogError("AudioList.xml the same key already exists : ID=" + temp._strAudioID);
            }
            else
            {
                m_dictSound.Add(temp._strAudioID, temp);
            }
        }

        /// <summary>
        /// Handles attributes the same way as AddAudioNormal but produces an AudioMusic. Reading
        /// name and loop in a different order has no effect on the result.
        /// </summary>
        public void AddAudioMusic(XmlElement xmlElm)
        {
            AudioMusic temp = new AudioMusic();
            if (xmlElm.HasAttribute("id"))
                temp._strAudioID = xmlElm.GetAttribute("id");

            //无语言的默认值
            string assetID = "";
            float volume = 1f;
            if (xmlElm.HasAttribute("assetID"))
                assetID = xmlElm.GetAttribute("assetID");
            if (xmlElm.HasAttribute("volume"))
                volume = float.Parse(xmlElm.GetAttribute("volume"), CultureInfo.InvariantCulture);

            //为默认语言国家增加资源信息组
            temp.AddResInfo(Config.DefaultRegionStr, assetID, volume);

            if (xmlElm.HasAttribute("name"))
                temp._strName = xmlElm.GetAttribute("name");

            if (xmlElm.HasAttribute("loop"))
                temp._bLoop = Int32.Parse(xmlElm.GetAttribute("loop")) > 0 ? true : false;

            GetNationLangAudioData(xmlElm, temp, volume, assetID);

            if (m_dictSound.ContainsKey(temp._strAudioID))
            {
                LSLog.LogError("AudioList.xml the same key already exists : ID=" + temp._strAudioID);
            }
            else
            {
                m_dictSound.Add(temp._strAudioID, temp);
            }
        }


        /// <summary>
        /// 获取国家对应语言音频id和audio，各语言对应的音量值，由于历史原因，此数据不在Audio，Music当前标签属性
        /// 需要单独循环
        /// </summary> 
        public void GetNationLangAudioData(XmlElement xmlElement, AudioResBase resDataBase,float defaultVolume,string defaultAssetID)
        {
            //遍历该元素的所有属性（如果存在多语言国家）
            foreach (XmlAttribute attributeData in xmlElement.Attributes)
            {
                //获取声音的assetID属性
                if (attributeData.Name.IndexOf(this.m_assetIDPrefix) == 0)
                {
                    //获取国家语言
                    string strAudioRegion = attributeData.Name.Substring(this.m_assetIDPrefix.Length);

                    //获取对应资源信息组原数据项
                    AudioResInfo resInfo = resDataBase.GetAudioResInfo(strAudioRegion);
          
                    //重新赋值
                    resInfo.SetAssetID(attributeData.Value);
                    // This uses the matching nation_volume_ attribute when it parses, else the
                    // element's default volume, so attribute order does not matter.
                    float nationVolume;
                    resInfo.SetVolume(float.TryParse(xmlElement.GetAttribute(this.m_volumePrefix + strAudioRegion), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out nationVolume) ? nationVolume : defaultVolume);
                }

                //获取声音的Volume属性
                if (attributeData.Name.IndexOf(m_volumePrefix) == 0)
                {
                    //获取国家语言
                    string strAudioRegion = attributeData.Name.Substring(this.m_volumePrefix.Length);
                    //获取原对象
                    AudioResInfo resInfo = resDataBase.GetAudioResInfo(strAudioRegion);

                    //获取volume

                    float volume;
                    // An unparseable volume falls back to the element's default volume.
                    float regionVolume = float.TryParse(attributeData.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out volume) ? volume : defaultVolume;

                    //赋值assetID和volume
                    //volume如果为空，则与ResData相同

                    if(string.IsNullOrEmpty(resInfo.strAssetID))
                    {
                        // Only an empty asset ID is filled, such as on an entry GetAudioResInfo
                        // has just created for this region. An asset ID already set from a
                        // nation_assetID_ attribute is kept. Example: assetID="a" with only
                        // nation_volume_fr="0.8" gives region fr the asset a at volume 0.8.
                        resInfo.SetAssetID(defaultAssetID);
                    }

                    //赋值
                    resInfo.SetVolume(regionVolume);
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown ID as well as for an ID stored with a null value.
        /// </summary>
        public AudioResBase GetAudioResData(string strAudioID)
        {
            AudioResBase resData = null;
            m_dictSound.TryGetValue(strAudioID, out resData);
            return resData;
        }

        /// <summary>
        /// Returns the live dictionary, so changes the caller makes alter this table.
        /// </summary>
        public Dictionary<string, AudioResBase> GetSounds()
        {
            return m_dictSound;
        }

        /// <summary>
        /// Looks up the hero template for buddyId, takes its common skill voice ID, and scans that
        /// voice's rows for the first whose sound ID equals soundId. Returns an empty string when
        /// the template, the row list or a matching row is missing.
        /// </summary>
        public string GetCommonSkillVoice(int buddyId, int soundId)
        {
            HeroTplData _tempHeroData = DataLayer.Instance.entityTempData.GetheroTempData(buddyId);
            if (_tempHeroData == null) return "";

            int voiceID = _tempHeroData.nCommonSkillVoiceId;

            string resultVoiceName = "";

            List<StrucCTblCommonSkillVoice> voiceList = tablemgr.Instance.g_oTblCommonSkillVoice.Get(voiceID);
            if (voiceList != null)
            {
                for (int i = 0; i < voiceList.Count; i++)
                {
                    if (voiceList[i].m_nSoundId == soundId)
                    {
                        resultVoiceName = voiceList[i].m_strAudio;
                        // The first match wins; later rows with the same sound ID are ignored.
                        break;
                    }
                }
            }

            return resultVoiceName;
        }
        #endregion
    }
}
#endregion
