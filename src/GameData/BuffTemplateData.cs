/*
 * Holds the buff and aura templates, which are built either from the loaded configuration tables
 * or from a binary stream. LoadGameData turns each buff row into a BuffTemplate (effects, sounds,
 * attributes, frame-based duration) and each aura row into an AuraTblTemplate, then drops the
 * source table. Serialize and Deserialize write and read both dictionaries in one fixed order,
 * buffs first, so the two sides must stay in step. The lookup methods read the two dictionaries by
 * ID and return null or an empty string when an ID is absent.
 */
using System;
using Tableload;
using System.Collections.Generic;
using System.IO;
namespace GameData
{
    public class BuffTemplateData: StaticData
    {
        /// <summary>
        /// Buff templates keyed by the buff table's key. Null until LoadGameData or Deserialize
        /// fills it, and written first in the stream.
        /// </summary>
        [PartialSection("Serialize")]
        Dictionary<int, BuffTemplate> m_dictAllBuff;
        /// <summary>
        /// Aura templates keyed by the aura table's key, written after the buffs in the stream.
        /// </summary>
        [PartialSection("Serialize")]
        Dictionary<int, AuraTblTemplate> m_dictAllAura;

        /// <summary>
        /// Writes each dictionary as a count followed by entries of key, a presence flag, and the
        /// template's own data when present. A null dictionary is written as the count -1, so
        /// Deserialize can tell it apart from an empty one.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter br = DataLayer.Instance.GetStreamWriter();
            // Without a writer nothing is written at all, not even the -1 markers.
            if (br == null)
                return;

            if (m_dictAllBuff != null)
            {
                br.Write(m_dictAllBuff.Count);
                foreach (KeyValuePair<int, BuffTemplate> pair in m_dictAllBuff)
                {
                    br.Write(pair.Key);
                    // The flag lets a null value survive the round trip, because Deserialize reads
                    // it to decide whether template data follows.
                    if (pair.Value != null)
                    {
                        br.Write(true);
                        pair.Value.Serialize(br);
                    }
                    else
                        br.Write(false);
                }
            }
            else
                br.Write(-1);

            if (m_dictAllAura != null)
            {
                br.Write(m_dictAllAura.Count);
                foreach (KeyValuePair<int, AuraTblTemplate> pair in m_dictAllAura)
                {
                    br.Write(pair.Key);
                    if (pair.Value != null)
                    {
                        br.Write(true);
                        pair.Value.Serialize(br);
                    }
                    else
                        br.Write(false);
                }
            }
            else
                br.Write(-1);
        }

        /// <summary>
        /// Mirrors Serialize field for field, so any change to the write order must be repeated
        /// here.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader br = DataLayer.Instance.GetStreamReader();
            int nBuffCount = br.ReadInt32();
            // A count of -1 leaves the dictionary as it was rather than setting it to null or to
            // empty.
            if (nBuffCount != -1)
            {
                // The count sizes the dictionary up front, and Add throws if the stream repeats a
                // key.
                m_dictAllBuff = new Dictionary<int, BuffTemplate>(nBuffCount);
                for (int i = 0; i < nBuffCount; i++)
                {
                    int key = br.ReadInt32();
                    BuffTemplate temp = null;
                    if (br.ReadBoolean())
                    {
                        temp = new BuffTemplate();
                        temp.Deserialize(br);
                    }
                    m_dictAllBuff.Add(key, temp);
                }
            }

            int nAuraCount = br.ReadInt32();
            if (nAuraCount != -1)
            {
                m_dictAllAura = new Dictionary<int, AuraTblTemplate>(nAuraCount);
                for (int i = 0; i < nAuraCount; i++)
                {
                    int key = br.ReadInt32();
                    AuraTblTemplate temp = null;
                    if (br.ReadBoolean())
                    {
                        temp = new AuraTblTemplate();
                        temp.Deserialize(br);
                    }
                    m_dictAllAura.Add(key, temp);
                }
            }
            // Runs only after both dictionaries have been read.
            Deserialize_End();
        }

        /// <summary>
        /// Nothing is set up here, and it always reports success.
        /// </summary>
        public override bool Initialize()
        {
            return true;
        }

        public override void Finalized()
        {
        }

        /// <summary>
        /// Buffs are built before auras. Each parse sets its source table on tablemgr to null after
        /// reading it, so one table load feeds one parse.
        /// </summary>
        public override void LoadGameData()
        {
            ParseBuffData();
            ParseAuraData();
        }

        /// <summary>
        /// Builds a fresh aura dictionary from the aura table. The kind, range and attach-mode
        /// columns are cast straight to their enums, so out-of-range numbers pass through as they
        /// are.
        /// </summary>
        void ParseAuraData()
        {
            m_dictAllAura = new Dictionary<int, AuraTblTemplate>();
            Dictionary<int, StrucCTblAuraTemplate> cfgHash = tablemgr.Instance.g_oTblAuraTemplate.m_hTblAuraTemplate;
            foreach (KeyValuePair<int, StrucCTblAuraTemplate> pairCfg in cfgHash)
            {
                if (m_dictAllAura.ContainsKey(pairCfg.Key))
                {
                    LSLog.LogWarning("配置了重复的ID：" + pairCfg.Key.ToString());
                    continue;
                }

                StrucCTblAuraTemplate   cfg     = pairCfg.Value;
                AuraTblTemplate         temp    = new AuraTblTemplate();
                temp.nAuraID                    = cfg.m_nAuraID;
                temp.strDes                     = cfg.m_strDescription;
                temp.strLanguageName            = cfg.m_strLanguageName;
                temp.strLanguageDescription     = cfg.m_strLanguageDescription;
                temp.ebuffKind                  = (eBuffKind)cfg.m_nBuffKind;
                temp.auraRange                  = (eAuraRange)cfg.m_nAuraRange;
                temp.buffAttachMode             = (eBuffAttachMode)cfg.m_nBuffAttachMode;
                // Duration and interval are multiplied by LS_FRAME_RATE before the division by
                // 1000, so truncation happens only once. With a rate of 30, a value of 1550
                // becomes 46500 / 1000 = 46.
                temp.DuraTime                   = cfg.m_nDuration * LSDefine.LS_FRAME_RATE / 1000;
                temp.IntervalTime               = cfg.m_nInterval * LSDefine.LS_FRAME_RATE / 1000;
                string strfollow                = cfg.m_strAuraFollow;
                // Quotes are stripped before splitting, so a quoted 1|10,0,5 gives a follow flag
                // of 1 and offsets of 10, 0 and 5.
                strfollow                       = strfollow.Replace("\"", "");
                string[] arr                    = strfollow.Split('|');
                // Split never returns null, and it returns at least one element even for an empty
                // string. An empty column leaves following off, but int.Parse on any other empty
                // or non-numeric flag throws and aborts the whole load. With a flag but fewer
                // than three offsets, the offsets keep their default values.
                if (arr != null && arr.Length >= 2)
                {
                    temp.bAuraFollow            = int.Parse(arr[0]) > 0;
                    string[] pos                = arr[1].Split(',');
                    if(pos != null && pos.Length >=3)
                    {
                        temp.nFollowOffsetX = int.Parse(pos[0]);
                        temp.nFollowOffsetY = int.Parse(pos[1]);
                        temp.nFollowOffsetZ = int.Parse(pos[2]);
                    }
                }
                else if(arr != null && arr.Length >= 1 && !string.IsNullOrEmpty(arr[0]))
                {
                    temp.bAuraFollow            = int.Parse(arr[0]) > 0;
                    temp.nFollowOffsetX         = 0;
                    temp.nFollowOffsetY         = 0;
                    temp.nFollowOffsetZ         = 0;
                }
                
                temp.nAuraRadius                = cfg.m_nAuraRadius;
                temp.nAuraBuffID                = cfg.m_nAuraBuffID;
                // Any positive value turns auto-end on, and zero or a negative value leaves it
                // off.
                temp.bAuraAutoEnd               = cfg.m_nAuraAutoEnd > 0;
                m_dictAllAura.Add(pairCfg.Key, temp);
            }
            // The raw aura table is released once all its rows are converted.
            tablemgr.Instance.g_oTblAuraTemplate    = null;
        }
        /// <summary>
        /// Builds a fresh buff dictionary from the buff table. Enum columns are cast directly, and
        /// only the effect strings, attributes and conditions need parsing.
        /// </summary>
        void ParseBuffData()
        {
            m_dictAllBuff                           = new Dictionary<int, BuffTemplate>();
            Dictionary<int, StrucCTblBuff> cfgHash  = tablemgr.Instance.g_oTblBuff.m_hTblBuff;
            foreach (KeyValuePair<int, StrucCTblBuff> pairCfg in cfgHash)
            {
                if (m_dictAllBuff.ContainsKey(pairCfg.Key))
                {
                    LSLog.LogWarning("配置了重复的ID：" + pairCfg.Key.ToString());
                    continue;
                }

                StrucCTblBuff cfg           = pairCfg.Value;
                BuffTemplate temp           = new BuffTemplate();
                temp.nBuffID                = cfg.m_nBuffID;
                temp.strDes                 = cfg.m_strDescription;
                temp.strLanguageName        = cfg.m_strLanguageName;
                temp.strLanguageDescription = cfg.m_strLanguageDescription;
                temp.strIcon                = cfg.m_strIcon;
                temp.nMaxAdd                = cfg.m_nMaxAdd;
                temp.nBuffType              = cfg.m_nBuffType;
                // The uniqueness flag needs exactly 1, unlike the icon-replace flag further down,
                // which accepts any positive value.
                temp.isBuffTypeUnique       = cfg.m_nIsTypeUnique == 1;
                temp.ebuffKind              = (eBuffKind)cfg.m_nBuffKind;
                temp.ebuffLocation          = (eBuffLocation)cfg.m_nBuffLocation;
                temp.buffAttachMode         = (eBuffAttachMode)cfg.m_nBuffAttachMode;
                temp.nPriority              = cfg.m_nPriority;
                temp.nAuraID                = cfg.m_nAuraID;
                temp.nDefaultAdd            = cfg.m_nDefaultAdd;
                temp.nAddLayerType          = cfg.m_nAddType;
                temp.strShowDescription     = cfg.m_strShowDescpiption;
                temp.nIsFloat               = cfg.m_nIsFloat;
                temp.nShowType              = cfg.m_nShowType;
                temp.nShowPriority          = cfg.m_nShowPriority;
                // Uses the same scaling by LS_FRAME_RATE / 1000 as the aura durations, truncated
                // after the multiply.
                temp.DurationTime           = cfg.m_nDuration * LSDefine.LS_FRAME_RATE / 1000;
                // An effect column of "0" or empty means no start effects and leaves the list
                // null. Otherwise each '|'-separated piece is handed to BuffEffect.ParseField.
                if (!cfg.m_strStartEffect.Equals("0") && !string.IsNullOrEmpty(cfg.m_strStartEffect))
                {
                    temp.listStartEff       = new List<BuffEffect>();
                    string[] arrstr         = cfg.m_strStartEffect.Split('|');
                    if (arrstr != null)
                    {
                        for (int i = 0; i < arrstr.Length; i++)
                        {
                            BuffEffect eff = new BuffEffect();
                            // A piece that fails to parse is logged with the buff ID and skipped,
                            // so the list can end up empty but not null.
                            if(!eff.ParseField(arrstr[i]))
                            {
                                LSLog.LogError("buff的开始特效配置错误，BuffID:" + cfg.m_nBuffID.ToString());
                                continue;
                            }

                            temp.listStartEff.Add(eff);
                        }
                    }
                }

                // Attach effects follow the same rules as start effects: "0" means none, and each
                // piece is parsed on its own.
                if (!cfg.m_strAttachEffect.Equals("0") && !String.IsNullOrEmpty(cfg.m_strAttachEffect))
                {
                    temp.listAttachEff      = new List<BuffEffect>();
                    string[] arrstr         = cfg.m_strAttachEffect.Split('|');
                    if (arrstr != null)
                    {
                        for (int i = 0; i < arrstr.Length; i++)
                        {
                            BuffEffect eff = new BuffEffect();
                            if(!eff.ParseField(arrstr[i]))
                            {
                                LSLog.LogError("buff的持续特效配置错误，BuffID:" + cfg.m_nBuffID.ToString());
                                continue;
                            }

                            temp.listAttachEff.Add(eff);
                        }
                    }
                }

                // End effects follow the same rules, with their own error message.
                if (!cfg.m_strEndEffect.Equals("0") && !String.IsNullOrEmpty(cfg.m_strEndEffect))
                {
                    temp.listEndEff = new List<BuffEffect>();
                    string[] arrstr = cfg.m_strEndEffect.Split('|');
                    if(arrstr != null)
                    {
                        for(int i = 0; i < arrstr.Length; i++)
                        {
                            BuffEffect eff = new BuffEffect();
                            if (!eff.ParseField(arrstr[i]))
                            {
                                LSLog.LogError("buff的结束特效配置错误，BuffID:" + cfg.m_nBuffID.ToString());
                                continue;
                            }

                            temp.listEndEff.Add(eff);
                        }
                    }
                }

                temp.startSound             = cfg.m_strStartSound;
                temp.attachSound            = cfg.m_strAttachSound;
                temp.endSound               = cfg.m_strEndSound;
                // The attribute, condition and interval-attribute strings are parsed by the
                // template itself into its own fields.
                temp.ParseAttr(temp.listAttr, cfg.m_strAttribute);
                temp.ParseConditionParam(cfg.m_strAttributeEff);
                temp.ParseIntervalAddAttributeParam(cfg.m_strIntervalAddAttribute);
                temp.bIconBeReplace = cfg.m_nIconBeReplaced > 0;
                // Both keep flags need exactly 1.
                temp.keepOnDead = cfg.m_nKeepOnDead == 1;
                temp.keepOnSwitchHero = cfg.m_nKeepOnSwitchHero == 1;
                m_dictAllBuff.Add(pairCfg.Key, temp);
            }
            // As with the aura table, the buff table is set to null once its rows are converted.
            tablemgr.Instance.g_oTblBuff = null;
        }

        /// <summary>
        /// TryGetValue leaves temp null for an unknown ID, and the description and name getters
        /// turn that null into an empty string.
        /// </summary>
        public BuffTemplate GetBuffTemp(int nBuffID)
        {
            BuffTemplate temp = null;
            m_dictAllBuff.TryGetValue(nBuffID, out temp);
            return temp;
        }

        /// <summary>
        /// 获取buff的描述（读配置里语言描述字段）
        /// </summary>
        /// <param name="nBuffID"></param>
        /// <returns></returns>
        public string GetBuffDes(int nBuffID)
        {
            var buffTemp = GetBuffTemp(nBuffID);
            // An unknown ID makes buffTemp null, and "" is returned, as the overload that takes
            // a level does.
            return buffTemp == null ? "" : buffTemp.strLanguageDescription;
        }

        /// <summary>
        /// 获取buff的名字（读配置里语言名字字段）
        /// </summary>
        /// <param name="nBuffID"></param>
        /// <returns></returns>
        public string GetBuffName(int nBuffID)
        {
            var buffTemp = GetBuffTemp(nBuffID);
            return buffTemp == null ? "" : buffTemp.strLanguageName;
        }

        /// <summary>
        /// 获取buffTip描述（读配置里Buff3)
        /// </summary>
        /// <param name="nBuffID"></param>
        /// <returns></returns>
        public string GetBuffShowDes(int nBuffID)
        {
            var buffTemp = GetBuffTemp(nBuffID);
            return buffTemp == null ? "" : buffTemp.strShowDescription;
        }

        /// <summary>
        /// Returns the language description with every placeholder removed. Each run from a '#'
        /// through the next '}' is dropped, and the text around it is kept.
        /// </summary>
        public string GetBuffDes(int nBuffID, int lv)
        {
            BuffTemplate buffTemp = GetBuffTemp(nBuffID);
            if (buffTemp == null)
                return "";

            string des    = buffTemp.strLanguageDescription;
            string strRet = "";
            if (!String.IsNullOrEmpty(des))
            {   
                int indexBegin  = 0;
                int endBegin    = 0;
                indexBegin      = des.IndexOf('#');
                // For "Deal #{5} dmg", the first pass appends "Deal ", cuts des to "#{5} dmg",
                // finds '}' at index 3 and keeps " dmg", which gives "Deal  dmg". A '#' with no
                // later '}' makes endBegin -1, and Substring then throws.
                while (indexBegin != -1)
                {
                    strRet      += des.Substring(0, indexBegin);
                    des         = des.Substring(indexBegin, des.Length - indexBegin);
                    endBegin    = des.IndexOf('}');
                    string s    = des.Substring(2, endBegin - 2);
                    des = des.Substring(endBegin + 1, des.Length - endBegin - 1);
                    indexBegin = des.IndexOf('#');

                }
                strRet += des;
            }

            return strRet;
        }

        /// <summary>
        /// Formats one attribute value for display. strKey must parse as an integer attribute ID
        /// that is present in m_dictAttr; otherwise "" is returned.
        /// </summary>
        public string GetDesAttr(string strKey, BuffTemplate buffTemp, Dictionary<int, int> m_dictAttr, int lv)
        {
            int eKey = 0;
            string strret = "";
            if (int.TryParse(strKey,out eKey))
            {
                int ivalue = 0;
                if(m_dictAttr.TryGetValue(eKey,out ivalue))
                {
                    // Without exchange data the ratio stays 1, and the value is scaled only by
                    // nDefaultAdd.
                    double exchangeRatio = 1;
                    if (DataLayer.Instance.attrExchangeData != null)
                        exchangeRatio = DataLayer.Instance.attrExchangeData.GetItemExchangeRatio(eKey);
                    // A ratio below 1 first scales the value by 100, so a stored 5 with a ratio of
                    // 0.01 and nDefaultAdd of 2 gives 500 * 2 * 0.01 = 10.
                    if (exchangeRatio < 1)
                        ivalue = ivalue * 100;
                    // The int cast truncates the product toward zero before Abs, so negative
                    // values are shown without their sign.
                    strret = LMathf.Abs((int)(ivalue * buffTemp.nDefaultAdd * (exchangeRatio))).ToString();
                }

            }
  
            return strret;
        }

        /// <summary>
        /// 功能：根据auraId获取光环模版
        /// </summary>
        /// <param name="auraId">需要查找的光环Id</param>
        /// <returns>返回找到的光环模板，null为没找到</returns>
        public AuraTblTemplate GetAura(int auraId)
        {
            // Stays null when the ID has no aura template.
            AuraTblTemplate temp = null;
            m_dictAllAura.TryGetValue(auraId, out temp);

            return temp;
        }
    }
}
