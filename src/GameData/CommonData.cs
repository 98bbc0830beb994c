/*
 * Gathers combat presentation settings: halo asset ids, hit sounds, hit and critical-hit effect
 * ids, and combined skills per element. LoadGameData reads two XML files through dataLoader and
 * one table. It must run after Initialize has created the dictionaries and the fixed 20 by 60
 * effect grids. Hit-type and material strings become small integers by being appended to
 * m_hitTypeList or m_matTypeList, and those list positions index the grids, so the lists and the
 * grids must travel together. Serialize and Deserialize mirror seven sections in a fixed order,
 * each led by a count or by -1 for null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Tableload;


namespace GameData
{
    /// <summary>
    /// 游戏配置数据
    /// </summary>
    public class CommonData : StaticData
    {
        [PartialSection("Serialize")]
        protected Dictionary<HaloType, HaloData> m_dictHalo = null;

        /// <summary>
        /// Position in this list is the hit-type number used as the grid column, so order decides
        /// meaning and the list must not be sorted or reordered.
        /// </summary>
        [PartialSection("Serialize")]
        protected List<string> m_hitTypeList;
        /// <summary>
        /// Same scheme for materials, which select the grid row.
        /// </summary>
        [PartialSection("Serialize")]
        protected List<string> m_matTypeList;

        [PartialSection("Serialize")]
        protected Dictionary<string, string> m_HitSoundDic = null;
        /// <summary>
        /// Indexed [material, hit type]; cells never named by an Effect element stay null.
        /// </summary>
        [PartialSection("Serialize")]
        protected string[,] m_mapHitEffect = null;
        [PartialSection("Serialize")]
        protected string[,] m_mapHitCritEffect = null;

        [PartialSection("Serialize")]
        protected Dictionary<FiveElements, List<UniteSkillData>> m_dictUniteSkillData = null;
        /// <summary>
        /// Not marked for serialization and not written by Serialize; GetInputDirectional builds it
        /// on first use.
        /// </summary>
        List<InputDirectional> _inputDirectionalList;

        /// <summary>
        /// Grid sizes: at most 20 distinct materials and 60 distinct hit types fit, and one more
        /// makes the grid write throw IndexOutOfRangeException.
        /// </summary>
        const int ROLEMATMAX = 20;
        const int HITTYPEMAX = 60;
        public override void Serialize()
        {
            BinaryWriter bw = DataLayer.Instance.GetStreamWriter();
            if (bw == null)
            {
                // With no writer nothing is written, not even the -1 markers.
                return;
            }
            if (m_dictHalo != null)
            {
                bw.Write(m_dictHalo.Count);
                foreach (KeyValuePair<HaloType, HaloData> pair in m_dictHalo)
                {
                    bw.Write((int)pair.Key);
                    if (pair.Value != null)
                    {
                        bw.Write(true);
                        pair.Value.Serialize(bw);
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

      
            // Lists are written as plain strings in order, which keeps every hit-type and material
            // number valid after a reload.
            if (m_hitTypeList != null)
            {
                bw.Write(m_hitTypeList.Count);
                for (int i = 0; i < m_hitTypeList.Count; i++)
                {
                    DataUtil.Write(bw, m_hitTypeList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (m_matTypeList != null)
            {
                bw.Write(m_matTypeList.Count);
                for (int i = 0; i < m_matTypeList.Count; i++)
                {
                    DataUtil.Write(bw, m_matTypeList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (m_HitSoundDic != null)
            {
                bw.Write(m_HitSoundDic.Count);
                foreach (KeyValuePair<string, string> pair in m_HitSoundDic)
                {
                    DataUtil.Write(bw, pair.Key);
                    DataUtil.Write(bw, pair.Value);
                }
            }
            else
            {
                bw.Write(-1);
            }

            // A grid is written as row count, column count, then its cells row by row; a null grid
            // writes only -1, with no column count.
            if (m_mapHitEffect != null)
            {
                int xCount = m_mapHitEffect.GetLength(0);
                int yCount = m_mapHitEffect.GetLength(1);
                bw.Write(xCount);
                bw.Write(yCount);

                for (int x = 0; x < xCount; x++)
                {
                    for (int y = 0; y < yCount; y++)
                    {
                        DataUtil.Write(bw, m_mapHitEffect[x, y]);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (m_mapHitCritEffect != null)
            {
                int xCount = m_mapHitCritEffect.GetLength(0);
                int yCount = m_mapHitCritEffect.GetLength(1);
                bw.Write(xCount);
                bw.Write(yCount);

                for (int x = 0; x < xCount; x++)
                {
                    for (int y = 0; y < yCount; y++)
                    {
                        DataUtil.Write(bw, m_mapHitCritEffect[x, y]);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (m_dictUniteSkillData != null)
            {
                bw.Write(m_dictUniteSkillData.Count);
                foreach (KeyValuePair<FiveElements, List<UniteSkillData>> pair in m_dictUniteSkillData)
                {
                    bw.Write((int)pair.Key);
                    // Each element's list gets its own count, or -1, and each skill gets a
                    // presence flag.
                    if (pair.Value != null)
                    {
                        bw.Write(pair.Value.Count);
                        for (int i = 0; i < pair.Value.Count; i++)
                        {
                            if (pair.Value[i] != null)
                            {
                                bw.Write(true);
                                pair.Value[i].Serialize(bw);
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
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize()
        {
            // Reads the sections in the same order Serialize writes them, so any change to one
            // side must be matched on the other.
            BinaryReader br = DataLayer.Instance.GetStreamReader();

            int size = br.ReadInt32();
            if (size != -1)
            {
                m_dictHalo = new Dictionary<HaloType, HaloData>(size);
                for (int i = 0; i < size; i++)
                {
                    // Enum keys are stored as ints and cast back without checking that the value
                    // is defined.
                    HaloType key = (HaloType)br.ReadInt32();
                    HaloData value = null;
                    if (br.ReadBoolean())
                    {
                        value = new HaloData();
                        value.Deserialize(br);
                    }

                    m_dictHalo.Add(key, value);
                }
            }

            int hitTypeCount = br.ReadInt32();
            if (hitTypeCount != -1)
            {
                // The list is created only when the count is not -1; otherwise it stays as it was,
                // and ParseHitType creates it later if needed.
                m_hitTypeList = new List<string>();
                for (int i = 0; i < hitTypeCount; i++)
                {
                    string item = DataUtil.ReadString(br);
                    m_hitTypeList.Add(item);
                }
            }

            int matTypeCount = br.ReadInt32();
            // The material list follows the same rule as the hit-type list.
            if (matTypeCount != -1)
            {
                m_matTypeList = new List<string>();
                for (int i = 0; i < matTypeCount; i++)
                {
                    string item = DataUtil.ReadString(br);
                    m_matTypeList.Add(item);
                }
            }

            int hitSoundCount = br.ReadInt32();
            if (hitSoundCount != -1)
            {
                m_HitSoundDic = new Dictionary<string, string>(hitSoundCount);
                for (int i = 0; i < hitSoundCount; i++)
                {
                    string key = DataUtil.ReadString(br);
                    string value = DataUtil.ReadString(br);
                    m_HitSoundDic.Add(key, value);
                }
            }

            int xCount = br.ReadInt32();
            if (xCount != -1)
            {
                // The column count is read only when the row count is not -1, which matches
                // Serialize.
                int yCount = br.ReadInt32();
                m_mapHitEffect = new string[xCount, yCount];

                for (int x = 0; x < xCount; x++)
                {
                    for (int y = 0; y < yCount; y++)
                    {
                        m_mapHitEffect[x, y] = DataUtil.ReadString(br);
                    }
                }
            }

            int critXCount = br.ReadInt32();
            if (critXCount != -1)
            {
                int yCount = br.ReadInt32();
                m_mapHitCritEffect = new string[critXCount, yCount];

                for (int x = 0; x < critXCount; x++)
                {
                    for (int y = 0; y < yCount; y++)
                    {
                        m_mapHitCritEffect[x, y] = DataUtil.ReadString(br);
                    }
                }
            }

            size = br.ReadInt32();
            if (size != -1)
            {
                m_dictUniteSkillData = new Dictionary<FiveElements, List<UniteSkillData>>(size);
                for (int i = 0; i < size; i++)
                {
                    FiveElements key = (FiveElements)br.ReadInt32();
                    List<UniteSkillData> value = null;
                    int skillCount = br.ReadInt32();
                    if (skillCount != -1)
                    {
                        value = new List<UniteSkillData>();
                        for (int j = 0; j < skillCount; j++)
                        {
                            UniteSkillData skillData = null;
                            if (br.ReadBoolean())
                            {
                                skillData = new UniteSkillData();
                                skillData.Deserialize(br);
                            }
                            // A false flag adds a null entry, so list positions stay the same as
                            // when they were written.
                            value.Add(skillData);


                        }
                    }
                    m_dictUniteSkillData.Add(key, value);
                }
            }

            Deserialize_End();
        }


        public override bool Initialize()
        {
            // The hit-type and material lists are not created here; ParseHitType and ParseRoleMat
            // create them on first use.
            m_HitSoundDic = new Dictionary<string, string>();
            // Both grids start at 20 rows by 60 columns, with every cell null.
            m_mapHitEffect = new string[ROLEMATMAX, HITTYPEMAX];
            m_mapHitCritEffect = new string[ROLEMATMAX, HITTYPEMAX];
            m_dictHalo = new Dictionary<HaloType, HaloData>();
            m_dictUniteSkillData = new Dictionary<FiveElements, List<UniteSkillData>>();
            return true;
        }

        /// <summary>
        /// 加载游戏数据
        /// </summary>
        public override void LoadGameData()
        {
            //해로 특수 효과 정보 로드
            LoadHaloFile(XmlFile.HaloFile);
            LoadHitSoundMap(XmlFile.HitSoundMap);
            LoadUniteSkillData();
        }


        public void PreLoad(IPreLoad load)
        {
            // Walks every cell of both grids and hands each id, null for unfilled cells, to the
            // preload sink. It assumes both grids are at least 20 by 60, as Initialize makes them;
            // a grid read back smaller, or null, throws.
            for (int x = 0; x < ROLEMATMAX; x++)
            {
                for (int y = 0; y < HITTYPEMAX; y++)
                {
                    load.AddPreLoadEffect(m_mapHitEffect[x, y]);
                    load.AddPreLoadEffect(m_mapHitCritEffect[x, y]);
                }
            }
        }

        void LoadUniteSkillData()
        {
            var unitskillmap = tablemgr.Instance.g_oTblUniteSkillMap.m_hTblUniteSkillMap;
            var iter = unitskillmap.GetEnumerator();
            // Each table key becomes a FiveElements value, and its rows are copied in table order.
            // Calling this again without Initialize throws on the repeated key.
            while (iter.MoveNext())
            {
                var skillList = new List<UniteSkillData>();
                for (int i = 0; i < iter.Current.Value.Count; i++)
                {
                    UniteSkillData data = new UniteSkillData();
                    data.Index = iter.Current.Value[i].m_nSkillIndex;
                    data.MainSkillId = iter.Current.Value[i].m_nMainSkillId;
                    data.SubSkillId = iter.Current.Value[i].m_nSubSkillId;
                    data.WaitSkillId = iter.Current.Value[i].m_nWaitSkillId;
                    data.IconAtlas = iter.Current.Value[i].m_strAtlas;
                    data.Icon = iter.Current.Value[i].m_strIcon;
                    skillList.Add(data);
                }
                m_dictUniteSkillData.Add((FiveElements)iter.Current.Key, skillList);
            }
        }

        /// <summary>
        /// 加载해로 효과 설정 파일
        /// </summary>
        /// <param name="strFileName">File name</param>
        private void LoadHaloFile(string strFileName)
        {
            string strXml = dataLoader.LoadXmlFile(strFileName);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(strXml);

            // Expects a top-level HaloType element; if it is missing, SelectSingleNode returns
            // null and ChildNodes throws. Non-element children such as comments are skipped.
            XmlNodeList haloNodes = doc.SelectSingleNode("HaloType").ChildNodes;
            int size = haloNodes.Count;
            for (int i = 0; i < size; i++)
            {
                XmlElement node = haloNodes[i] as XmlElement;
                if (node == null)
                    continue;
                HaloData target = new HaloData();
                // Only the assetID attribute is kept; a missing attribute gives an empty string.
                target.strAssetID = node.GetAttribute("assetID");
                // Add throws ArgumentException if two elements map to the same HaloType.
                m_dictHalo.Add(ParseType(node.GetAttribute("id")), target);
            }
        }

        private void LoadHitSoundMap(string strFileName)
        {
            string strXml = dataLoader.LoadXmlFile(strFileName);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(strXml);

            XmlNodeList soundNodes = doc.GetElementsByTagName("Sound");
            int soundCount = soundNodes.Count;
            for (int i = 0; i < soundCount; ++i)
            {
                XmlElement ele = soundNodes[i] as XmlElement;
                // The call is kept for its side effect: it registers the hit-type string and fixes
                // its column number in the order the Sound elements appear.
                int hitType = ParseHitType(ele.GetAttribute("WeapHitType"));
                // The indexer overwrites, so when a hit type repeats, the last Sound element's
                // SoundID wins.
                m_HitSoundDic[ele.GetAttribute("WeapHitType")] = ele.GetAttribute("SoundID");
            }

            XmlNodeList effectNodes = doc.GetElementsByTagName("Effect");
            int effectCount = effectNodes.Count;
            for (int i = 0; i < effectCount; ++i)
            {
                XmlElement ele = effectNodes[i] as XmlElement;
                // Example: if Sound elements registered Slash and then Pierce, and the first
                // Effect has RoleMat Heavy and WeapHitType Pierce, Heavy becomes row 0 and the ids
                // go into cell [0, 1].
                int roleMat = ParseRoleMat(ele.GetAttribute("RoleMat"));
                int hitType = ParseHitType(ele.GetAttribute("WeapHitType"));

                // Both grids are written for every Effect element, so a missing CritEffectID
                // stores an empty string, which GetHitCritEffect treats like an unfilled cell.
                m_mapHitEffect[roleMat, hitType] = ele.GetAttribute("EffectID");
                m_mapHitCritEffect[roleMat, hitType] = ele.GetAttribute("CritEffectID");

            }
        }
        public int ParseRoleMat(string strRoleMate)
        {
            if (m_matTypeList == null)
                m_matTypeList = new List<string>();
            if (!m_matTypeList.Contains(strRoleMate))
            {
                m_matTypeList.Add(strRoleMate);
            }
            // Appends an unseen string and then returns its position, so numbers are handed out as
            // 0, 1, 2 in first-seen order and a repeated string returns its existing number.
            return m_matTypeList.FindIndex(matItem => { return matItem == strRoleMate; });
        }

        public string GetHitTypeString(int nIndex)
        {
            // Throws when nIndex is outside the list, or when the list is null because no hit type
            // has been registered or read.
            return m_hitTypeList[nIndex];
        }

        public short ParseHitType(string strHitType)
        {
            if (m_hitTypeList == null)
                m_hitTypeList = new List<string>();
            // Same first-seen numbering as ParseRoleMat; the position is returned as a short.
            if (!m_hitTypeList.Contains(strHitType))
            {
                m_hitTypeList.Add(strHitType);
            }
            return (short)m_hitTypeList.FindIndex(hitItem => { return hitItem == strHitType; });
        }

        /// <summary>
        /// 获取被击目标音效
        /// </summary> 
        public string GetHitSound(string strHitType)
        {
            string strId = null;
            // Returns null for an unknown hit-type string.
            if (m_HitSoundDic.ContainsKey(strHitType))
            {
                strId = m_HitSoundDic[strHitType];
            }

            return strId;
        }

        /// <summary>
        /// 获取打击目标特效Id
        /// </summary>
        /// <param name="nRoleMatType">被击角色类型 0xxxxxxx1 重甲  0xxxxx1x 中甲  0xxxx1xx 轻甲 0xxx1xxx 护盾</param>
        public string GetHitEffect(int nHitType, int nRoleMat)
        {
            // Only the upper bounds are checked, so a negative index still throws. The arguments
            // come hit type first, but the grid is indexed material first.
            if ((nHitType >= HITTYPEMAX) || (nRoleMat >= ROLEMATMAX))
                return null;

            return m_mapHitEffect[nRoleMat, nHitType];
        }

        /// <summary>
        /// 获取打击目标暴击特效Id
        /// </summary>
        /// <param name="nRoleMatType">被击角色类型 0xxxxxxx1 重甲  0xxxxx1x 中甲  0xxxx1xx 轻甲 0xxx1xxx 护盾</param>
        public string GetHitCritEffect(int nHitType, int nRoleMat)
        {
            if ((nHitType >= HITTYPEMAX) || (nRoleMat >= ROLEMATMAX))
                return null;

            string strEffect = m_mapHitCritEffect[nRoleMat, nHitType];
            if (string.IsNullOrEmpty(strEffect))
            {
                // The log line reads both name lists, so it assumes nHitType and nRoleMat are
                // numbers those lists already hold; an empty cell with an unregistered number
                // throws here.
                LSLog.Log(LSLogTag.Action, "not find crit effect nHitType: " + m_hitTypeList[nHitType] + " roleMat: " + m_matTypeList[nRoleMat]);
            }
            return strEffect;
        }

        /// <summary>
        /// 해로 유형을 분석 하 여 해로 유형을 반환
        /// </summary>
        /// <param name="strType">해로 유형 문자열</param>
        /// <returns>해로 종류</returns>
        public HaloType ParseType(string strType)
        {
            if (strType.Equals("hero"))
                return HaloType.Hero;
            return HaloType.Hero;
        }

        /// <summary>
        /// 해로 효과 데이터 가져오기
        /// </summary>
        /// <param name="type">해로 종류</param>
        public HaloData getHaloData(HaloType type)
        {
            if (m_dictHalo != null)
            {
                // A type that was never added throws KeyNotFoundException; null comes back only
                // when the dictionary itself is null.
                return m_dictHalo[type];
            }

            return null;
        }

        public override void Finalized()
        {

        }

        public string GetPassportErrorString(int errorCode)
        {
            string prompt = "";

            // Codes not listed here return the empty string.
            switch (errorCode)
            {
                case 3:
                    prompt = PromptData.GetPrompt("AccountOrPassInvalid");
                    break;
                case 7:
                    prompt = PromptData.GetPrompt("AccountIsLocked");
                    break;
                case 21:
                    prompt = PromptData.GetPrompt("CellphoneRepeate");
                    break;
                case 22:
                    prompt = PromptData.GetPrompt("CellphoneHasBind");
                    break;
                case 23:
                    prompt = PromptData.GetPrompt("IdentityCodeInvalid");
                    break;
                case 24:
                    prompt = PromptData.GetPrompt("CellPhoneNotbind");
                    break;
                case 25:
                    prompt = PromptData.GetPrompt("CellNumFormError");
                    break;
                case 41:
                    prompt = PromptData.GetPrompt("PicCodeInvalid");
                    break;
                case 51:
                    prompt = PromptData.GetPrompt("IdentityInputWrong");
                    break;
            }
            return prompt;
        }

        public void InitInputDirectional()
        {
            // Each call replaces the list with a fresh one.
            _inputDirectionalList = new List<InputDirectional>();
            string angels = MiscData.GetString(eMiscParamID.InputAngelDirectional);
            // The setting is split on the | character, with one InputDirectional per part; an
            // empty setting still yields a single part and so one entry.
            string[] parts = angels.Split('|');
            for (int i = 0; i < parts.Length; i++)
            {
                _inputDirectionalList.Add(new InputDirectional(parts[i]));
            }
        }

        public UniteSkillData GetUniteSkillData(FiveElements element, int index)
        {
            List<UniteSkillData> skillList = null;
            // Searches the element's list by Index, one entry at a time. An unknown element logs
            // an error; a known element without that index returns null silently.
            if (m_dictUniteSkillData.TryGetValue(element, out skillList))
            {
                for (int i = 0; i < skillList.Count; i++)
                {
                    if (skillList[i].Index == index)
                    {
                        return skillList[i];
                    }
                }
            }
            else
            {
                LSLog.LogError("not find FiveElements UniteSkill " + element.ToString());
            }
            return null;
        }

        public int GetUniteSkillIndex(FiveElements element, int skillID)
        {
            List<UniteSkillData> skillList = null;
            if (m_dictUniteSkillData.TryGetValue(element, out skillList))
            {
                for (int i = 0; i < skillList.Count; i++)
                {
                    // Matches either the main or the sub skill id and returns the first match's
                    // Index, or -1 when nothing matches.
                    if (skillList[i].MainSkillId == skillID || skillList[i].SubSkillId == skillID)
                    {
                        return skillList[i].Index;
                    }
                }
            }
            return -1;
        }

        public List<InputDirectional> GetInputDirectional()
        {
            // Built lazily, so the misc setting is read only on the first call.
            if (_inputDirectionalList == null)
            {
                InitInputDirectional();
            }
            return _inputDirectionalList;
        }

        public GameDataLoader dataLoader
        {
            get
            {
                // Null when the manager layer is absent, and the XML loaders then throw on the
                // null loader.
                if (ManagerLayer.Instance != null)
                {
                    return ManagerLayer.Instance.dataLoader;
                }

                return null;
            }
        }
    }
}
