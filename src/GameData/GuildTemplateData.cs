/*
 * Turns the guild rows that tablemgr has loaded into dictionaries keyed by level, icon index,
 * position, notice type, donate type, tech type, skill id and challenge id, and answers guild rule
 * and display queries from them. Initialize must run first. It creates every dictionary and then
 * calls each Parse method once, and each Parse method sets its source table on tablemgr to null
 * after copying it. The query methods then read only these dictionaries, except the donate count
 * reward, donate level and treasure box helpers, which read tablemgr tables directly. Most lookups
 * that miss return null, an empty string or a fixed fallback number.
 */
using System;
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    public class GuildTemplateData : StaticData
    {
        /// <summary>
        /// Guild level rows keyed by the row's m_nLevel. GetGuildMaxLevelByTbl and every per-level
        /// getter read from here.
        /// </summary>
        private Dictionary<int, GuildLevel> m_dicGuildLevelTpl;
        private Dictionary<int, GuildIcon> m_dicGuildIconTpl;
        private Dictionary<EnPositionType, GuildAuthority> m_dicGuildAuthorityTpl;
        private Dictionary<int, GuildNotice> m_dicGuildNoticeTpl;
        /// <summary>
        /// Donate rows keyed by EnDiscussType. Despite the field name, it holds GuildDonate
        /// entries, and the discuss open-time helpers read the EDT_Advance entry from it.
        /// </summary>
        private Dictionary<EnDiscussType, GuildDonate> m_dicGuildDiscussTpl;
        private Dictionary<EnGuildTechType, GuildTech> m_dicGuildTechTpl;
        /// <summary>
        /// One list per guild skill id, holding one entry per level in table order. GetGuildSkill
        /// walks each list assuming nLevel rises along it.
        /// </summary>
        private Dictionary<int, List<GuildSkillLevel>> m_dicGuildSkillLevelTpl;
        public Dictionary<int, List<GuildSkillLevel>> _dicGuildSkillLevelTpl;

        /// <summary>
        /// One list per player skill id, in the same per-level layout as the guild skill lists.
        /// Each entry also carries its parsed consume list and attribute map.
        /// </summary>
        private Dictionary<int, List<GuildPlayerSkillLevel>> m_dicGuildPlayerSkillLevelTpl;
        private Dictionary<int, GuildChallengeTableInfo> m_dictChallengeTableInfo;
        private Dictionary<int, GuildChallengeCopyTableInfo> m_dictChallengeCopyTableInfo;
        
        /// <summary>
        /// Returns the live dictionary itself, so anything a caller adds or removes changes what
        /// GetGuildIconByIndex sees.
        /// </summary>
        public Dictionary<int, GuildIcon> _dicGuildIconTpl { get { return m_dicGuildIconTpl; } }
        /// <summary>
        /// Every dictionary is created before any parsing starts. Each Parse method reads its own
        /// tablemgr table, which only this pass reads, and then sets it to null. A second call
        /// would therefore find those tables gone.
        /// </summary>
        public override bool Initialize()
        {
            m_dicGuildLevelTpl = new Dictionary<int, GuildLevel>();
            m_dicGuildIconTpl = new Dictionary<int, GuildIcon>();
            m_dicGuildAuthorityTpl = new Dictionary<EnPositionType, GuildAuthority>();
            m_dicGuildNoticeTpl = new Dictionary<int, GuildNotice>();
            m_dicGuildDiscussTpl = new Dictionary<EnDiscussType, GuildDonate>();
            m_dicGuildTechTpl = new Dictionary<EnGuildTechType, GuildTech>();
            m_dicGuildSkillLevelTpl = new Dictionary<int, List<GuildSkillLevel>>();
            m_dicGuildPlayerSkillLevelTpl = new Dictionary<int, List<GuildPlayerSkillLevel>>();
            m_dictChallengeTableInfo = new Dictionary<int, GuildChallengeTableInfo>();
            m_dictChallengeCopyTableInfo = new Dictionary<int, GuildChallengeCopyTableInfo>();
            ParseGuildLevelData();
            ParseGuildIconData();
            ParseGuildAuthorityData();
            ParseGuildNoticeData();
            ParseGuildDonateData();
            ParseGuildTechData();
            ParseGuildSkillLevelData();
            ParseGuildPlayerSkillLevelData();
            ParseGuildChallengeInfo();
            ParseGuildChallengeCopyInfo();
            return true;
        }

        /// <summary>
        /// Copies each challenge row into a GuildChallengeTableInfo keyed by challenge id. A
        /// repeated id makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public void ParseGuildChallengeInfo()
        {
            var itr = tablemgr.Instance.g_oTblGuildChallenge.m_hTblGuildChallenge.GetEnumerator();
            while (itr.MoveNext())
            {
                StrucCTblGuildChallenge info = itr.Current.Value;
                GuildChallengeTableInfo td = new GuildChallengeTableInfo();
                td.id = info.m_nChallengeId;
                td.name = info.m_strName;
                td.desc = info.m_strShowDesc;
                // Any nonzero m_nNeedUnlock counts as needing unlock. The next few fields are
                // copied through unchanged.
                td.isNeedUnlock = (info.m_nNeedUnlock == 0) ? false : true;
                td.unlockConsume = info.m_nConsumeActivation;
                // The table gives the duration in minutes and this stores seconds, so 30 becomes
                // 1800.
                td.duration = info.m_nDuration * 60;
                td.needGuildLevel = info.m_nGuildLevel;
                td.challengeTimes = info.m_nChallengeTimes;
                td.canBuyTimes = (info.m_nCanBuyTimes != 0);
                // The drop preview list is built from the raw m_strDropItem string by
                // RewardData.GetShowListItems_New.
                td.maybeDrop = RewardData.GetShowListItems_New(info.m_strDropItem);
                m_dictChallengeTableInfo.Add(td.id, td);
            }

            // Releases the source table. Challenge lookups from here on go through
            // m_dictChallengeTableInfo only.
            tablemgr.Instance.g_oTblGuildChallenge = null;
        }

        /// <summary>
        /// Copies each challenge copy row, keyed by copy id, and splits its background field into
        /// an atlas and a sprite name.
        /// </summary>
        public void ParseGuildChallengeCopyInfo()
        {
            var itr = tablemgr.Instance.g_oTblGuildChallengeCopy.m_hTblGuildChallengeCopy.GetEnumerator();
            while (itr.MoveNext())
            {
                StrucCTblGuildChallengeCopy info = itr.Current.Value;
                GuildChallengeCopyTableInfo gicti = new GuildChallengeCopyTableInfo();
                gicti.copyId = info.m_nCopyId;
                gicti.challengeName = info.m_strChallengeName;
                // The background field must hold exactly "atlas;sprite", for example
                // "UIAtlas;bg01". Any other number of parts logs an error and leaves both names
                // unset.
                string[] tempList= info.m_strChallengeBg.Split(';');
                if (tempList.Length == 2)
                {
                    gicti.challengeAtlas = tempList[0];
                    gicti.challengeSprite = tempList[1];
                }
                else
                {
                    LSLog.LogError("Error :  m_strChallengeBg  length ");
                }
                

                // The entry is added even when the background could not be split, so lookups by
                // copy id still succeed, just without the atlas and sprite.
                m_dictChallengeCopyTableInfo.Add(gicti.copyId, gicti);
            }

            tablemgr.Instance.g_oTblGuildChallengeCopy = null;
        }
        
        #region Init Data
        /// <summary>
        /// Builds the guild level templates. The skip test checks the table key, but the entry is
        /// stored under the row's m_nLevel. The indexer assignment means a repeated level
        /// overwrites the earlier row instead of throwing.
        /// </summary>
        private void ParseGuildLevelData()
        {
            var itr = tablemgr.Instance.g_oTblGuildLevel.m_hTblGuildLevel.GetEnumerator();
            while (itr.MoveNext())
            {
                if (m_dicGuildLevelTpl.ContainsKey(itr.Current.Key))
                    continue;
                GuildLevel tpl = new GuildLevel();
                tpl.nLevel = itr.Current.Value.m_nLevel;
                tpl.nNeedExp = itr.Current.Value.m_nShengJiJingYan;
                tpl.nMemberLimit = itr.Current.Value.m_nMemberLimit;
                tpl.nCoins = itr.Current.Value.m_nMaxMissionGuildCoin;
                tpl.nViceLimit = itr.Current.Value.m_nViceLimit;
                tpl.nMaxSkillLevel = itr.Current.Value.m_nMaxSkillLevel;
                tpl.nDonateProfit = itr.Current.Value.m_nDonateProfit;
                m_dicGuildLevelTpl[tpl.nLevel] = tpl;
            }
            tablemgr.Instance.g_oTblGuildLevel = null;
        }

        /// <summary>
        /// Same pattern as the level parse: the skip test uses the table key and the entry is
        /// stored under m_nIconIndex, with later rows overwriting earlier ones on the same index.
        /// </summary>
        private void ParseGuildIconData()
        {
            var itr = tablemgr.Instance.g_oTblGuildIcon.m_hTblGuildIcon.GetEnumerator();
            while (itr.MoveNext())
            {
                if (m_dicGuildIconTpl.ContainsKey(itr.Current.Key))
                    continue;
                GuildIcon tpl = new GuildIcon();
                tpl.nIconIndex = itr.Current.Value.m_nIconIndex;
                tpl.sDesc = itr.Current.Value.m_strDesc;
                tpl.sAtlas = itr.Current.Value.m_strAtlas;
                tpl.sIconName = itr.Current.Value.m_strIcon;
                m_dicGuildIconTpl[tpl.nIconIndex] = tpl;
            }
            tablemgr.Instance.g_oTblGuildIcon = null;
        }

        /// <summary>
        /// Notice templates are stored under each row's m_nType. GetGuildNoticeByType later returns
        /// only the sStrInfo text.
        /// </summary>
        private void ParseGuildNoticeData()
        {
            var itr = tablemgr.Instance.g_oTblGuildNotice.m_hTblGuildNotice.GetEnumerator();
            while (itr.MoveNext())
            {
                if (m_dicGuildNoticeTpl.ContainsKey(itr.Current.Key))
                    continue;
                GuildNotice tpl = new GuildNotice();
                tpl.nType = itr.Current.Value.m_nType;
                tpl.sDesc = itr.Current.Value.m_strDesc;
                tpl.sStrInfo = itr.Current.Value.m_strInfo;
                m_dicGuildNoticeTpl[tpl.nType] = tpl;
            }
            tablemgr.Instance.g_oTblGuildNotice = null;
        }

        /// <summary>
        /// The table key and m_nType are both cast to EnPositionType, so values with no named
        /// member are still stored. Each permission column is kept as an int flag that
        /// HaveAuthority later reads as true when it is nonzero.
        /// </summary>
        private void ParseGuildAuthorityData()
        {
            var itr = tablemgr.Instance.g_oTblGuildAuthority.m_hTblGuildAuthority.GetEnumerator();
            while (itr.MoveNext())
            {
                if (m_dicGuildAuthorityTpl.ContainsKey((EnPositionType) itr.Current.Key))
                    continue;
                GuildAuthority tpl = new GuildAuthority();
                tpl.enPositionType = (EnPositionType) itr.Current.Value.m_nType;
                tpl.nTransfer = itr.Current.Value.m_nTransfer;
                tpl.sName = itr.Current.Value.m_strName;
                tpl.nAppoint = itr.Current.Value.m_nAppoint;
                tpl.nDismiss = itr.Current.Value.m_nDismiss;
                tpl.nApprove = itr.Current.Value.m_nApprove;
                tpl.nSetUp = itr.Current.Value.m_nSetUp;
                tpl.nDelateTime = itr.Current.Value.m_nDelateTime;
                tpl.nTechManagement = itr.Current.Value.m_nTechManagement;
                tpl.nApplyType = itr.Current.Value.m_nApplyType;
                tpl.nOpenGuildChallenge = itr.Current.Value.m_nGuildChallenge;
                m_dicGuildAuthorityTpl[tpl.enPositionType] = tpl;
            }
            tablemgr.Instance.g_oTblGuildAuthority = null;
        }

        /// <summary>
        /// Builds the donate templates keyed by EnDiscussType. The consume column is also split
        /// into a single item id and count.
        /// </summary>
        private void ParseGuildDonateData()
        {
            var itr = tablemgr.Instance.g_oTblGuildDonate.m_hTblGuildDonate.GetEnumerator();
            while (itr.MoveNext())
            {
                if (m_dicGuildDiscussTpl.ContainsKey((EnDiscussType) itr.Current.Key))
                    continue;
                GuildDonate tpl = new GuildDonate();
                tpl.nType = (EnDiscussType) itr.Current.Value.m_nType;
                tpl.strName = itr.Current.Value.m_strName;
                tpl.strOpenTime = itr.Current.Value.m_strOpenTime;
                tpl.strConsume = itr.Current.Value.m_strConsume;
                // For a consume of "1001;5", nConsumeItemId becomes 1001 and nConsumeItemCount
                // becomes 5. With fewer than two parts both stay at their defaults. A non-numeric
                // part makes int.Parse throw FormatException.
                string[] item = tpl.strConsume.Split(';');
                if (item.Length >= 2)
                {
                    tpl.nConsumeItemId = int.Parse(item[0]);
                    tpl.nConsumeItemCount = int.Parse(item[1]);
                }
                tpl.nContribute = itr.Current.Value.m_nContribute;
                // _tag groups donate types, and GetGuildDonates filters on it.
                tpl._tag = itr.Current.Value.m_nTag;
                tpl.nGuildExp = itr.Current.Value.m_nGuildExp;
                tpl.nGuildCountTimes = itr.Current.Value.m_nCountTimes;
                tpl.nGuildPoint = itr.Current.Value.m_nGuildPoint;
                tpl.nGuildCoin = itr.Current.Value.m_nGuildCoin;
                // m_strRandomPrizeShow is kept as raw text; nothing in this class parses it.
                tpl.randomRewards = itr.Current.Value.m_strRandomPrizeShow;
                m_dicGuildDiscussTpl[tpl.nType] = tpl;
            }
            tablemgr.Instance.g_oTblGuildDonate = null;
        }
      
        /// <summary>
        /// Only the tech type and name are kept. GetGuildTechName is the only reader.
        /// </summary>
        private void ParseGuildTechData()
        {
            var itr = tablemgr.Instance.g_oTblGuildTech.m_hTblGuildTech.GetEnumerator();
            while (itr.MoveNext())
            {
                if (m_dicGuildTechTpl.ContainsKey((EnGuildTechType) itr.Current.Key))
                    continue;
                GuildTech tpl = new GuildTech();
                tpl.nType = (EnGuildTechType) itr.Current.Value.m_nType;
                tpl.strName = itr.Current.Value.m_strName;
                m_dicGuildTechTpl[tpl.nType] = tpl;
            }
            tablemgr.Instance.g_oTblGuildTech = null;
        }

        /// <summary>
        /// Each table key already maps to a list of level rows, and this turns it into a
        /// GuildSkillLevel list in the same order. Keys from the enumerator are distinct, so Add
        /// does not meet a duplicate.
        /// </summary>
        private void ParseGuildSkillLevelData()
        {
            var itr = tablemgr.Instance.g_oTblGuildSkillLevel.m_hTblGuildSkillLevel.GetEnumerator();
            while (itr.MoveNext())
            {
                string strSkillName = "";
                string strSkillAtlas = "";
                string strSkillIcon = "";
                List<GuildSkillLevel> GuildSkillLevelList = new List<GuildSkillLevel>();
                int tempCount = itr.Current.Value.Count;
                for (int i = 0; i < tempCount; ++i)
                {
                    GuildSkillLevel skillLevel = new GuildSkillLevel();
                    skillLevel.nID = itr.Current.Value[i].m_nID;
                    skillLevel.nLevel = itr.Current.Value[i].m_nLevel;
                    // Name, atlas and icon come from the first row only and are copied into every
                    // later level. The first row's name, atlas and icon therefore win even when
                    // later rows have different text.
                    if (i == 0)
                        strSkillName = itr.Current.Value[i].m_strName;
                    skillLevel.strName = strSkillName;
                    skillLevel.strDesc = itr.Current.Value[i].m_strDesc;
                    skillLevel.nNeedGold = itr.Current.Value[i].m_nNeedGold;
                    skillLevel.nGuildLevel = itr.Current.Value[i].m_nGuildLevel;
                    if (i == 0)
                        strSkillAtlas = itr.Current.Value[i].m_strAtlas;
                    skillLevel.strAtlas = strSkillAtlas;
                    if (i == 0)
                        strSkillIcon = itr.Current.Value[i].m_strIcon;
                    skillLevel.strIcon = strSkillIcon;
                    GuildSkillLevelList.Add(skillLevel);
                }
                m_dicGuildSkillLevelTpl.Add(itr.Current.Key, GuildSkillLevelList);
            }
            tablemgr.Instance.g_oTblGuildSkillLevel = null;
        }

        /// <summary>
        /// Builds the per-level player skill lists as the guild skill parse does, and also parses
        /// each level's consume and attribute strings.
        /// </summary>
        private void ParseGuildPlayerSkillLevelData()
        {
            var itr = tablemgr.Instance.g_oTblGuildPlayerSkillLevel.m_hTblGuildPlayerSkillLevel.GetEnumerator();
            while (itr.MoveNext())
            {
                string strSkillName = "";
                string strSkillAtlas = "";
                string strSkillIcon = "";
                List<GuildPlayerSkillLevel> GuildPlayerSkillLevelList = new List<GuildPlayerSkillLevel>();
                int tempCount = itr.Current.Value.Count;
                for (int i = 0; i < tempCount; ++i)
                {
                    GuildPlayerSkillLevel playerSkillLevel = new GuildPlayerSkillLevel();
                    playerSkillLevel.nID = itr.Current.Value[i].m_nID;
                    playerSkillLevel.nLevel = itr.Current.Value[i].m_nLevel;
                    playerSkillLevel.nNeedTrainingLevel = itr.Current.Value[i].m_nTrainingLevel;
                    playerSkillLevel.nNeedPlayerLevel = itr.Current.Value[i].m_nPlayerLevel;
                    // As with guild skills, only the first row supplies name, icon and atlas, and
                    // every level of the skill shares them.
                    if (i == 0)
                        strSkillName = itr.Current.Value[i].m_strName;
                    playerSkillLevel.strName = strSkillName;

                    if (i == 0)
                        strSkillIcon = itr.Current.Value[i].m_strIcon;
                    playerSkillLevel.strIcon = strSkillIcon;

                    if (i == 0)
                        strSkillAtlas = itr.Current.Value[i].m_strAtlas;
                    playerSkillLevel.strAtlas = strSkillAtlas;

                    playerSkillLevel.strDesc = itr.Current.Value[i].m_strDesc;

                    playerSkillLevel.consumeList = new List<ConsumeItem>();
                    // Consume entries are "id;count" joined by '|'. For example, "1001;2|1002;5"
                    // gives two ConsumeItems. Empty or "0" entries and entries without a ';' are
                    // skipped. A non-numeric id or count makes int.Parse throw.
                    string[] item = itr.Current.Value[i].m_strConsume.Split('|');
                    for (int j = 0; j < item.Length; ++j)
                    {
                        if (item[j] == "" || item[j] == "0")
                            continue;

                        string[] itemDetail = item[j].Split(';');
                        if (itemDetail.Length < 2)
                            continue;

                        ConsumeItem consumeItem = new ConsumeItem();
                        consumeItem.id = int.Parse(itemDetail[0]);
                        consumeItem.count = int.Parse(itemDetail[1]);
                        // The display name comes from the item table, which stays loaded. When the
                        // item id is not found, the name is left unset while the consume entry is
                        // still added.
                        var tableItem = tablemgr.Instance.g_oTblItem.Get(consumeItem.id);
                        if (tableItem != null)
                            consumeItem.name = tableItem.m_strName;
                        playerSkillLevel.consumeList.Add(consumeItem);
                    }

                    playerSkillLevel.attrDic = new Dictionary<int, int>();
                    // Attributes use the same "id;value|id;value" format and skip rules as
                    // consumes. A repeated attribute id within one level makes Dictionary.Add
                    // throw ArgumentException.
                    string[] attrs = itr.Current.Value[i].m_strAttr.Split('|');
                    for (int j = 0; j < attrs.Length; ++j)
                    {
                        if (attrs[j] == "" || attrs[j] == "0")
                            continue;
                        string[] attrDetail = attrs[j].Split(';');
                        if (attrDetail.Length < 2)
                            continue;

                        var attrId = int.Parse(attrDetail[0]);
                        var attrValue = int.Parse(attrDetail[1]);
                        playerSkillLevel.attrDic.Add(attrId, attrValue);
                    }

                    GuildPlayerSkillLevelList.Add(playerSkillLevel);
                }
                m_dicGuildPlayerSkillLevelTpl.Add(itr.Current.Key, GuildPlayerSkillLevelList);
            }
            tablemgr.Instance.g_oTblGuildPlayerSkillLevel = null;
        }
        #endregion
        
        /// <summary>
        /// Takes the four digits just above the lowest eight: it removes everything from the 10^12
        /// place up, then divides by 10^8. For example, 1234567890123456 % 10^12 = 567890123456,
        /// and dividing by 10^8 gives 5678. The 100L and 10000L literals keep the arithmetic in
        /// long.
        /// </summary>
        public static int GetGuildServerNum(long guild_Id)
        {
            return (int)((guild_Id % (100L * 10000 * 10000 * 100)) / (10000L * 10000));
        }

        /// <summary>
        /// Returns the nLevel of the last entry enumerated, or 0 when there are none. That is the
        /// highest level only if levels were inserted in ascending order, since the dictionary has
        /// no removals and enumerates in insertion order.
        /// </summary>
        public int GetGuildMaxLevelByTbl()
        {
            int guildMaxLevel = 0;
            var itr = m_dicGuildLevelTpl.GetEnumerator();
            while (itr.MoveNext())
            {
                guildMaxLevel = itr.Current.Value.nLevel;
            }

            return guildMaxLevel;
        }

        public GuildLevel GetGuildLevelByLevel(int level)
        {
            GuildLevel tpl = null;
            m_dicGuildLevelTpl.TryGetValue(level, out tpl);
            return tpl;
        }
        public int GetGuildExpByLevel(int level)
        {
            GuildLevel tpl = GetGuildLevelByLevel(level);
            if (tpl != null)
            {
                return tpl.nNeedExp;
            }
            return 0;
        }
        
        /// <summary>
        /// Returns the same nMaxSkillLevel as GetGuildSkillMaxLevel. The only difference is the
        /// fallback for an unknown level: 0 here and 1 there.
        /// </summary>
        public int GetGuildZjByLevel(int level)
        {
            GuildLevel tpl = GetGuildLevelByLevel(level);
            if (tpl != null)
            {
                return tpl.nMaxSkillLevel;
            }
            return 0;
        }

        public int GetGuildMemberLimit(int level)
        {
            GuildLevel tpl = GetGuildLevelByLevel(level);
            if (tpl != null)
            {
                return tpl.nMemberLimit;
            }
            // An unknown level falls back to a 30-member limit rather than 0.
            return 30;
        }

        public int GetGuildSkillMaxLevel(int guildLevel)
        {
            GuildLevel tpl = GetGuildLevelByLevel(guildLevel);
            if (tpl != null)
            {
                return tpl.nMaxSkillLevel;
            }
            return 1;
        }
        
        public GuildIcon GetGuildIconByIndex(int index)
        {
            GuildIcon tpl = null;
            m_dicGuildIconTpl.TryGetValue(index, out tpl);
            return tpl;
        }

        /// <summary>
        /// Returns an empty string for an unknown index. GetGuildIconAtlas below follows the same
        /// rule.
        /// </summary>
        public string GetGuildIconName(int index)
        {
            GuildIcon tpl = GetGuildIconByIndex(index);
            if (tpl != null)
            {
                return tpl.sIconName;
            }
            return "";
        }

        public string GetGuildIconAtlas(int index)
        {
            GuildIcon tpl = GetGuildIconByIndex(index);
            if (tpl != null)
            {
                return tpl.sAtlas;
            }
            return "";
        }

        public GuildAuthority GetGuildAuthorityByType(EnPositionType type)
        {
            GuildAuthority tpl = null;
            m_dicGuildAuthorityTpl.TryGetValue(type, out tpl);
            return tpl;
        }

        public string GetPositionDescByType(EnPositionType type)
        {
            GuildAuthority tpl = null;
            m_dicGuildAuthorityTpl.TryGetValue(type, out tpl);
            if (tpl != null)
            {
                return tpl.sName;
            }
            return "";
        }

        /// <summary>
        /// Looks up the permission row for the actor's position and reads the flag that matches
        /// auth, where any nonzero value means allowed. An unknown position or an auth value with
        /// no branch returns false.
        /// </summary>
        public bool HaveAuthority(EnPositionType title, EnGuildAuthority auth, EnPositionType targetPos = EnPositionType.ERT_NONE)
        {
            GuildAuthority tpl = this.GetGuildAuthorityByType(title);
            if (tpl != null)
            {
                if (auth == EnGuildAuthority.EGA_Transfer)
                    return Convert.ToBoolean(tpl.nTransfer);
                if (auth == EnGuildAuthority.EGA_SetUp)
                    return Convert.ToBoolean(tpl.nSetUp);
                if (auth == EnGuildAuthority.EGA_Dismiss)
                {
                    // Dismissing someone in the EPT_Leader position is refused for every position.
                    // Execution then drops past the remaining checks, none of which match
                    // EGA_Dismiss, and reaches the final false.
                    if (targetPos != EnPositionType.EPT_Leader)
                        return Convert.ToBoolean(tpl.nDismiss);
                }
                // The delate permission is read from nDelateTime, so any nonzero value in that
                // column grants it.
                if (auth == EnGuildAuthority.EGA_Delate)
                    return Convert.ToBoolean(tpl.nDelateTime);
                if (auth == EnGuildAuthority.EGA_Approve)
                    return Convert.ToBoolean(tpl.nApprove);
                if (auth == EnGuildAuthority.EGA_Appoint)
                    return Convert.ToBoolean(tpl.nAppoint);
                if (auth == EnGuildAuthority.EGA_TechManage)
                    return Convert.ToBoolean(tpl.nTechManagement);
                if (auth == EnGuildAuthority.EGA_ApplyType)
                    return Convert.ToBoolean(tpl.nApplyType);
                if (auth == EnGuildAuthority.EGA_GuildChallenge)
                    return Convert.ToBoolean(tpl.nOpenGuildChallenge);
            }
            return false;
        }

        public string GetGuildNoticeByType(int nType)
        {
            GuildNotice tpl = null;
            m_dicGuildNoticeTpl.TryGetValue(nType, out tpl);
            if (tpl != null)
            {
                return tpl.sStrInfo;
            }
            return "";
        }

        public string GetGuildTechName(EnGuildTechType nType)
        {
            GuildTech tpl = null;
            m_dicGuildTechTpl.TryGetValue(nType, out tpl);
            if (tpl != null)
            {
                return tpl.strName;
            }
            return "";
        }

        public GuildChallengeTableInfo GetGuildChallengeTable(int id)
        {
            GuildChallengeTableInfo ific = null;
            m_dictChallengeTableInfo.TryGetValue(id, out ific);
            return ific;
        }

        public GuildChallengeCopyTableInfo GetGuildChallengeCopyTable(int copyId)
        {
            GuildChallengeCopyTableInfo gciti = null;
            m_dictChallengeCopyTableInfo.TryGetValue(copyId, out gciti);
            return gciti;
        }

        public GuildDonate GetGuildDonateByType(EnDiscussType nType)
        {
            GuildDonate tpl = null;
            m_dicGuildDiscussTpl.TryGetValue(nType, out tpl);
            return tpl;
        }
        
        /// <summary>
        /// The discuss window comes from the EDT_Advance donate row's open time. For "0930;2100",
        /// the prompt shows "09:30" and "21", because a "00" minute part is dropped from the
        /// display only. At 14:05 the integer 1405 lies within 930..2100 inclusive, so the result
        /// is true.
        /// </summary>
        public bool IsInGuildDiscussActiveTime(out string strLimitTime)
        {
            string Hfrom, Mfrom, Hto;
            string oneMore = "";
            // The fourth out value is the end minutes. When the open time does not split into two
            // parts of four or more characters, the parts stay empty and the int.Parse calls below
            // throw FormatException.
            GetDiscussOpenTime(out Hfrom,out Mfrom,out Hto, out oneMore);
            strLimitTime = string.Empty;
            
            string strHB = string.Empty;
            if(Mfrom.Equals("00"))
                strHB = Hfrom;
            else
                strHB = Hfrom + ":" + Mfrom;
            
            string strHE = string.Empty; 
            if(oneMore.Equals("00"))
                strHE = Hto;
            else 
                strHE = Hto + ":" + oneMore;
            
            string fromTime = string.Format("{0}{1}", Hfrom, Mfrom);
            string toTime = string.Format("{0}{1}", Hto, oneMore);
            // strLimitTime is filled from the "GuildDiscussActiveTime" prompt before the time
            // check, so callers get the text whether or not the window is open.
            strLimitTime = string.Format(PromptData.GetPrompt("GuildDiscussActiveTime"), strHB, strHE);
            DateTime tempNow = TimeUtil.ServerNow;
            DateTime now = tempNow;
         
            // The server hour and minute become one HHMM integer, so 14:05 becomes 1405, which
            // compares directly against the parsed table times.
            int nowtime = now.Hour * 100 + now.Minute;
            if (nowtime >= int.Parse(fromTime) && nowtime <= int.Parse(toTime))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Splits the EDT_Advance open time "HHMM;HHMM" into hour and minute strings, so
        /// "0930;2100" gives "09", "30", "21", "00". The EDT_Advance row must exist, because tpl is
        /// dereferenced without a null check.
        /// </summary>
        public void GetDiscussOpenTime(out string Hfrom, out string Mfrom, out string Hto, out string Mto)
        {
            GuildDonate tpl = GetGuildDonateByType(EnDiscussType.EDT_Advance);
            Mto = Hto = Mfrom = Hfrom = "";
            string[] strTimes = tpl.strOpenTime.Split(';');
            if (strTimes.Length >= 2)
            {
                string from = strTimes[0];
                string to = strTimes[1];

                if (from.Length >= 4)
                {
                    Hfrom = from.Substring(0, 2);
                    Mfrom = from.Substring(2, 2);
                }

                if (to.Length >= 4)
                {
                    Hto = to.Substring(0, 2); 
                    Mto = to.Substring(2, 2);
                }
            }
        }

        /// <summary>
        /// Takes the first ';' segment of the EDT_Advance open time and returns its single
        /// character at index 1. For "0930;2100" that is "9". The row must exist and its first
        /// segment must have at least two characters, or Substring throws.
        /// </summary>
        public void GetDonateOpenTime(out string Hbegin)
        {
            GuildDonate tpl = GetGuildDonateByType(EnDiscussType.EDT_Advance);
            Hbegin = "";
            string[] strTimes = tpl.strOpenTime.Split(';');
            string from = strTimes[0];
            Hbegin = from.Substring(1, 1);
        }
        
        public List<GuildSkillLevel> GetGuildSkillList(int skillId)
        {
            if (m_dicGuildSkillLevelTpl.ContainsKey(skillId))
            {
                return m_dicGuildSkillLevelTpl[skillId];
            }
            return null;
        }

        /// <summary>
        /// Icon data comes from the entry GetGuildSkill picks for level 1. Because the parse copies
        /// icon and atlas into every level, this is the skill's shared icon.
        /// </summary>
        public void GetGuildSkillIconInfo(int skillId, out string skillAtlas, out string skillIcon)
        {
            skillIcon = skillAtlas = "";
            GuildSkillLevel skillLevel = GetGuildSkill(skillId, 1);
            if (skillLevel != null)
            {
                skillAtlas = skillLevel.strAtlas;
                skillIcon = skillLevel.strIcon;
            }
        }
 
        /// <summary>
        /// Reports the icon of the first player skill in enumeration order and then stops, even if
        /// that skill has no levels. With no player skills at all, both outputs stay empty.
        /// </summary>
        public void GetGuildPalyerSkillIconInfo(out string strAtlas, out string strIcon)
        {
            strAtlas = strIcon = "";
            var itr = m_dicGuildPlayerSkillLevelTpl.GetEnumerator();
            while (itr.MoveNext())
            {
                List<GuildPlayerSkillLevel> skillLevel = itr.Current.Value;
                if (skillLevel != null && skillLevel.Count > 0)
                {
                    strAtlas = skillLevel[0].strAtlas;
                    strIcon = skillLevel[0].strIcon;
                }

                return;
            }
        }

        public string GetGuildSkillNameById(int skillId)
        {
            GuildSkillLevel skillLevel = GetGuildSkill(skillId, 1);
            if (skillLevel != null)
            {
                return skillLevel.strName;
            }
            return "";
        }

        /// <summary>
        /// Walks the level list from the start, keeping the last entry whose nLevel is at or below
        /// the request and stopping at the first one above it. For levels 1, 2 and 3: a request for
        /// 2 gives level 2, a request for 5 gives level 3, and a request for 0 gives null. The walk
        /// depends on the list being in ascending level order.
        /// </summary>
        public GuildSkillLevel GetGuildSkill(int skillId, int skillLevel)
        {
            GuildSkillLevel levelData = null;
            if (skillLevel > 0)
            {
                if (m_dicGuildSkillLevelTpl.ContainsKey(skillId))
                {
                    List<GuildSkillLevel> levelList = m_dicGuildSkillLevelTpl[skillId];
                    int levelCount = levelList.Count;

                    for (int i = 0; i < levelCount; ++i)
                    {
                        if (skillLevel >= levelList[i].nLevel)
                        {
                            levelData = levelList[i];
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            return levelData;
        }

        /// <summary>
        /// Reuses the caller's list when given one, clearing it first; otherwise it creates one.
        /// Ids come out in dictionary enumeration order.
        /// </summary>
        public void GetGuildSkillIdList(ref List<int> skillIDs)
        {
            if (skillIDs == null)
            {
                skillIDs = new List<int>();
            }
            else
            {
                skillIDs.Clear();
            }

            var itr = m_dicGuildSkillLevelTpl.GetEnumerator();
            while (itr.MoveNext())
            {
                int id = itr.Current.Key;
                if (!skillIDs.Contains(id))
                {
                    skillIDs.Add(id);
                }
            }
        }

        /// <summary>
        /// Collects the level-1 entry of every guild skill. A skill whose first listed level is
        /// above 1 gets null from GetGuildSkill and is left out.
        /// </summary>
        public void GetGuildSkillListDefault(ref List<GuildSkillLevel> outSkills)
        {
            if (outSkills == null)
            {
                outSkills = new List<GuildSkillLevel>();
            }
            else
            {
                outSkills.Clear();
            }

            List<int> skillIdList = null;
            GetGuildSkillIdList(ref skillIdList);
            for (int i = 0; i < skillIdList.Count; ++i)
            {
                GuildSkillLevel skillData = GetGuildSkill(skillIdList[i], 1);
                if (skillData != null)
                {
                    outSkills.Add(skillData);
                }
            }
        }

        /// <summary>
        /// Takes the last entry's level as the maximum, which relies on the list being in ascending
        /// order. An unknown skill or an empty list gives 0.
        /// </summary>
        public int GetGuildSkillMaxLevelByTable(int skillId)
        {
            List<GuildSkillLevel> levelList = GetGuildSkillList(skillId);
            if (levelList != null && levelList.Count > 0)
            {
                GuildSkillLevel skillData = levelList[levelList.Count - 1];
                if (skillData != null)
                    return skillData.nLevel;
            }
            return 0;
        }

        /// <summary>
        /// A level of 0 or below needs no guild level. When no entry matches, it returns the top
        /// guild level from GetGuildMaxLevelByTbl, as a requirement no lower level meets.
        /// </summary>
        public int GetGuildSkillNeedGuildLevel(int skillId, int skillLevel)
        {
            if (skillLevel <= 0) return 0;
            GuildSkillLevel skillData = GetGuildSkill(skillId, skillLevel);
            if (skillData != null)
            {
                return skillData.nGuildLevel;
            }
            else
            {
                return GetGuildMaxLevelByTbl();
            }
        }

        public List<GuildPlayerSkillLevel> GetGuildPlayerSkillList(int skillId)
        {
            if (m_dicGuildPlayerSkillLevelTpl.ContainsKey(skillId))
            {
                return m_dicGuildPlayerSkillLevelTpl[skillId];
            }
            return null;
        }

        /// <summary>
        /// Reads the level-1 entry. skillAttrId is the first key of its attribute map in
        /// enumeration order, or 0 when the map is empty or the skill is unknown.
        /// </summary>
        public void GetGuildPlayerSkillBaseInfo(int skillId, out string skillName, out string skillAtlas, out string skillIcon, out int skillAttrId)
        {
            skillName = skillAtlas = skillIcon = "";
            skillAttrId = 0;

            GuildPlayerSkillLevel skillLevel = GetGuildPlayerSkill(skillId, 1);
            if (skillLevel != null)
            {
                skillName = skillLevel.strName;
                skillAtlas = skillLevel.strAtlas;
                skillIcon = skillLevel.strIcon;
                var itr = skillLevel.attrDic.GetEnumerator();
                while (itr.MoveNext())
                {
                    skillAttrId = itr.Current.Key;
                    break;
                }
            }
        }

        public void GetGuildPlayerSkillIconInfo(int skillId, out string skillAtlas, out string skillIcon)
        {
            skillIcon = skillAtlas = "";
            GuildPlayerSkillLevel skillLevel = GetGuildPlayerSkill(skillId, 1);
            if (skillLevel != null)
            {
                skillAtlas = skillLevel.strAtlas;
                skillIcon = skillLevel.strIcon;
            }
        }

        public string GetGuildPlayerSkillDesc(int skillId, int skillLevel = 1)
        {
            GuildPlayerSkillLevel sl = GetGuildPlayerSkill(skillId, skillLevel);
            if (sl != null)
            {
                return sl.strDesc;
            }
            return "";
        }

        /// <summary>
        /// Uses the same ascending walk as GetGuildSkill: the highest listed level at or below the
        /// request, null for a level of 0 or below, and the top level when the request is above it.
        /// </summary>
        public GuildPlayerSkillLevel GetGuildPlayerSkill(int skillId, int skillLevel)
        {
            GuildPlayerSkillLevel levelData = null;
            if (skillLevel > 0)
            {
                if (m_dicGuildPlayerSkillLevelTpl.ContainsKey(skillId))
                {
                    List<GuildPlayerSkillLevel> levelList = m_dicGuildPlayerSkillLevelTpl[skillId];
                    int levelCount = levelList.Count;

                    for (int i = 0; i < levelCount; ++i)
                    {
                        if (skillLevel >= levelList[i].nLevel)
                        {
                            levelData = levelList[i];
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            return levelData;
        }

        public void GetGuildPlayerSkillIdList(ref List<int> skillIDs)
        {
            if (skillIDs == null)
            {
                skillIDs = new List<int>();
            }
            else
            {
                skillIDs.Clear();
            }

            var itr = m_dicGuildPlayerSkillLevelTpl.GetEnumerator();
            while (itr.MoveNext())
            {
                int id = itr.Current.Key;
                if (!skillIDs.Contains(id))
                {
                    skillIDs.Add(id);
                }
            }
        }

        /// <summary>
        /// Collects the level-1 entry of every player skill. Skills with no level-1-or-lower entry
        /// are left out.
        /// </summary>
        public void GetGuildPlayerSkillListDefault(ref List<GuildPlayerSkillLevel> outSkills)
        {
            if (outSkills == null)
            {
                outSkills = new List<GuildPlayerSkillLevel>();
            }
            else
            {
                outSkills.Clear();
            }

            List<int> skillIdList = null;
            GetGuildPlayerSkillIdList(ref skillIdList);
            for (int i = 0; i < skillIdList.Count; ++i)
            {
                GuildPlayerSkillLevel skillData = GetGuildPlayerSkill(skillIdList[i], 1);
                if (skillData != null)
                {
                    outSkills.Add(skillData);
                }
            }
        }

        public int GetPlayerSkillMaxLevelByTable(int skillId)
        {
            List<GuildPlayerSkillLevel> levelList = GetGuildPlayerSkillList(skillId);
            if (levelList != null && levelList.Count > 0)
            {
                GuildPlayerSkillLevel skillData = levelList[levelList.Count - 1];
                if (skillData != null)
                    return skillData.nLevel;
            }
            return 0;
        }
        
        /// <summary>
        /// Unlike GetGuildPlayerSkill, this scans every entry without stopping and keeps the last
        /// one whose training requirement is met. For rows needing 0, 3 and 5 at levels 1, 2 and 3,
        /// traningLevel 4 gives 2. When nothing qualifies, the result is 0.
        /// </summary>
        public int GetPlayerSkillMaxLevelByTraningLevel(int skillId, int traningLevel)
        {
            int maxLevel = 0;
            List<GuildPlayerSkillLevel> levelList = GetGuildPlayerSkillList(skillId);
            if (levelList != null)
            {
                for (int i =0; i<levelList.Count; ++i)
                {
                    if (levelList[i].nNeedTrainingLevel <= traningLevel)
                    {
                        maxLevel = levelList[i].nLevel;
                    }
                }
            }
            return maxLevel;
        }
        
        /// <summary>
        /// Uses the same full scan as the training version, on nNeedPlayerLevel, but starts from 1.
        /// An unknown skill or a player level below every requirement therefore gives 1, not 0.
        /// </summary>
        public int GetPlayerSkillMaxLevelByPlayerLevel(int skillId, int playerLevel)
        {
            int maxLevel = 1;
            List<GuildPlayerSkillLevel> levelList = GetGuildPlayerSkillList(skillId);
            if (levelList != null)
            {
                for (int i =0; i<levelList.Count; ++i)
                {
                    if (levelList[i].nNeedPlayerLevel <= playerLevel)
                    {
                        maxLevel = levelList[i].nLevel;
                    }
                }
            }

            return maxLevel;
        }

        /// <summary>
        /// Lists the keys of the donate count reward table, which this class reads live rather than
        /// copying.
        /// </summary>
        public List<int> GetGuildDonateCountRewards()
        {
            List<int> list=new List<int>();
            foreach (int key in tablemgr.Instance.g_oTblGuildDonateCountReward.m_hTblGuildDonateCountReward.Keys)
            {
                list.Add(key);
            }

            return list;
        }

        

        /// <summary>
        /// Returns the raw reward string for the key, or null when the key is absent.
        /// </summary>
        public string GetGuildDonateCountRewards(int key)
        {
            
            if (tablemgr.Instance.g_oTblGuildDonateCountReward.m_hTblGuildDonateCountReward.ContainsKey(key))
                return tablemgr.Instance.g_oTblGuildDonateCountReward.m_hTblGuildDonateCountReward[key].m_strReward;

            return null;
        }

        /// <summary>
        /// Builds four reward previews in a fixed order, with fixed item ids. Their counts are the
        /// donate row's nContribute, nGuildExp, nGuildCoin and nGuildPoint. The row is fetched
        /// through DataLayer.Instance.guildTplData and must exist for _type, since tbl is used
        /// without a null check.
        /// </summary>
        public List<ItemData> GetDonateRewards(EnDiscussType _type)
        {
            List<ItemData> items=new List<ItemData>();
            GuildDonate tbl = DataLayer.Instance.guildTplData.GetGuildDonateByType(_type);

            ItemData guildGx=new ItemData();
            guildGx.m_nItemID = 24;
            guildGx.count = tbl.nContribute;
            // Each item's other data is filled by UpdateItemData after the id and count are set,
            // so the id must be assigned first.
            guildGx.UpdateItemData(false);

            ItemData guildExp=new ItemData();
            guildExp.m_nItemID = 151;
            guildExp.count = tbl.nGuildExp;
            guildExp.UpdateItemData(false);

            ItemData guildGold=new ItemData();
            guildGold.m_nItemID = 51;
            guildGold.count = tbl.nGuildCoin;
            guildGold.UpdateItemData(false);

            ItemData guildXz=new ItemData();
            guildXz.m_nItemID = 150;
            guildXz.count = tbl.nGuildPoint;
            guildXz.UpdateItemData(false);
            items.Add(guildGx);
            items.Add(guildExp);
            items.Add(guildGold);
            items.Add(guildXz);

            return items;
        }
        
        /// <summary>
        /// Returns every donate template whose _tag equals tag, in dictionary enumeration order. An
        /// unmatched tag gives an empty list.
        /// </summary>
        public List<GuildDonate> GetGuildDonates(int tag)
        {
            List<GuildDonate> guildDonates=new List<GuildDonate>();
            var itr = m_dicGuildDiscussTpl.GetEnumerator();
            while (itr.MoveNext())
            {
                if (itr.Current.Value._tag == tag)
                {
                  
                    guildDonates.Add(itr.Current.Value);
                }
            }
            return guildDonates;
        }

        #region  Tbl  Read

        /// <summary>
        /// Returns the row count of the donate level table. This equals the top level only when
        /// levels run from 1 without gaps.
        /// </summary>
        public int GetTblGuildMaxLevel()
        {
          return  tablemgr.Instance.g_oTblGuildDonateLevel.m_hTblGuildDonateLevel.Count;
        }

        public StrucCTblGuildDonateLevel GetTblGuildDonateLevel(int level)
        {
            return  tablemgr.Instance.g_oTblGuildDonateLevel.Get(level);
        }

        /// <summary>
        /// Returns the highest skill level whose guild level requirement is met by guildlevel,
        /// scanning every entry. An unknown skill, or a guild level below every requirement, gives
        /// 1.
        /// </summary>
        public int GetSkillLevelMaxLimit(int id, int guildlevel)
        {
            var returnLevel = 1;
            if (GetGuildSkillList(id) != null)
            {
                List<GuildSkillLevel> skillList = GetGuildSkillList(id);
                if (skillList == null) return 0;
                for (var j = 0; j < skillList.Count; j++)
                {
                    if (guildlevel >= skillList[j].nGuildLevel)
                        returnLevel = skillList[j].nLevel;
                }
            }
            return returnLevel;
        }

        #endregion
        /// <summary>
        /// Reads the first row stored under treasure box key 1 and splits its m_strActive by ';'.
        /// For "10;30;60", index 1 returns 30, and an index past the end returns 0.
        /// </summary>
        public int GetActivityValue(int index)
        {
            var tableValues = tablemgr.Instance.g_oTblGuildTreasureBox.Get(1);
            if (tableValues.Count > 0)
            {
                var values = tableValues[0].m_strActive;
                char[] delimiterChars = { ';' };
                string[] items = values.Split(delimiterChars);
                if (items.Length > index)
                    return int.Parse(items[index]);
            }
            return 0;
        }

        /// <summary>
        /// Falls back to 100 when treasure box key 1 has no rows.
        /// </summary>
        public int GetExtraBoxesLimit()
        {
            var maxLimit = 100;
            var tableValues = tablemgr.Instance.g_oTblGuildTreasureBox.Get(1);
            if (tableValues.Count > 0)
                maxLimit = tableValues[0].m_nPlayerMaxExtraCount;

            return maxLimit;
        }

        /// <summary>
        /// Here index picks a row under treasure box key 1 rather than a position in a string. An
        /// index past the last row returns 0.
        /// </summary>
        public int GetRewardsTypeDropID(int index)
        {
            var tableValues = tablemgr.Instance.g_oTblGuildTreasureBox.Get(1);
            if (tableValues.Count > index)
            {
                return tableValues[index].m_nDropID;
            }
            return 0;
        }

    }

}
