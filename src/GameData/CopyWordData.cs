/*
 * Loads the affix word table into CopyWordInfo objects keyed by word ID and answers lookups by ID.
 * Initialize creates the dictionary and then parses. The parse drops the table reference
 * afterward, so it can run only once per loaded table. Each getter falls back to a fixed default
 * when the ID is unknown: an empty string for text, null for the info object, 0 for the buff ID,
 * and EAT_BossAndLittleMonster for the affix type.
 */
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    /// <summary>
    /// 词缀数据
    /// </summary>
    public class CopyWordData : StaticData
    {
        /// <summary>
        /// Null until Initialize runs, so getters called before Initialize throw
        /// NullReferenceException.
        /// </summary>
        public Dictionary<int, CopyWordInfo> m_dicCopyWords = null;

        public override bool Initialize()
        {
            m_dicCopyWords = new Dictionary<int, CopyWordInfo>();

            ParseCopyWordData();
            return base.Initialize();
        }

        /// <summary>
        /// 解析词条表
        /// </summary>
        private void ParseCopyWordData()
        {
            m_dicCopyWords.Clear();
            // Holds the first non-empty atlas name met during enumeration. Once set, it is reused
            // for every later row whatever that row lists. For example, rows with atlases "", "A",
            // "B" get "", "A", "A". Which row counts as first follows the table's enumeration
            // order.
            string tempAtlas = "";

            var iter = tablemgr.Instance.g_oTblCopyWord.m_hTblCopyWord.GetEnumerator();
            while (iter.MoveNext()) {
                CopyWordInfo info = new CopyWordInfo();

                // The row's m_nWord is the dictionary key, and a repeated value makes Add throw
                // ArgumentException.
                int key = iter.Current.Value.m_nWord;
                info.wordId = key;
                info.name = iter.Current.Value.m_strName;
                info.desc = iter.Current.Value.m_strDesc;
                info.levelDesc = iter.Current.Value.m_strLevelDesc;

                if (string.IsNullOrEmpty(tempAtlas))
                    tempAtlas = iter.Current.Value.m_strAtlas;
                info.strAtlas = tempAtlas;
                info.iconName = iter.Current.Value.m_strIcon;
                info.buffId = iter.Current.Value.m_nBuffID;
                info.useSkillInterval = iter.Current.Value.m_nUseSkillInterval;
                info.skillId = iter.Current.Value.m_nSkillId;
                info.camp = iter.Current.Value.m_nCastSkillCamp;
                // A plain cast with no range check, so an integer outside the enum's defined
                // values is stored as is.
                info.affixType = (EnAffixType)iter.Current.Value.m_nAffixType;

                m_dicCopyWords.Add(key, info);
            }
            // Drops the table object; a second parse would dereference null.
            tablemgr.Instance.g_oTblCopyWord = null;
        }

        /// <summary>
        /// An empty string stands for an unknown ID. A row whose name is empty returns the same
        /// value.
        /// </summary>
        public string GetWordName(int id)
        {
            CopyWordInfo value = null;
            if (m_dicCopyWords.TryGetValue(id, out value))
                return value.name;
            else
                return "";
        }

        /// <summary>
        /// The TryGetValue call already leaves value null on a miss, so both branches give the same
        /// result as returning value.
        /// </summary>
        public CopyWordInfo GetWordInfo(int id)
        {
            CopyWordInfo value = null;
            if (m_dicCopyWords.TryGetValue(id, out value))
            {
                return value;
            }
            else
                return null;
        }

        public string GetWordDesc(int id)
        {
            CopyWordInfo value = null;
            if (m_dicCopyWords.TryGetValue(id, out value))
            {
                return value.desc;
            }
            else
                return "";
        }

        public string GetWordIcon(int id)
        {
            CopyWordInfo value = null;
            if (m_dicCopyWords.TryGetValue(id, out value))
            {
                return value.iconName;
            }
            else
                return "";
        }

        public string GetWordAtlas(int id)
        {
            CopyWordInfo value = null;
            if (m_dicCopyWords.TryGetValue(id, out value))
            {
                return value.strAtlas;
            }
            else
                return "";
        }

        /// <summary>
        /// Unknown IDs report EAT_BossAndLittleMonster, so callers cannot tell a missing word from
        /// one of that type.
        /// </summary>
        public EnAffixType GetWordAffixType(int wordId)
        {
            CopyWordInfo value = null;
            if (m_dicCopyWords.TryGetValue(wordId, out value))
            {
                return value.affixType;
            }
            else
                return EnAffixType.EAT_BossAndLittleMonster;
        }

		/// <summary>
		/// A return of 0 means either an unknown ID or a row whose buff ID is 0.
		/// </summary>
		public int GetWordToBuffId(int id)
		{
			CopyWordInfo value = null;
			if (m_dicCopyWords.TryGetValue(id, out value))
			{
				return value.buffId;
			}
			else
				return 0;
		}
	}

    /// <summary>
    /// 副本词缀效果
    /// </summary>
    public class CopyWordInfo
    {
        public int wordId;
        public string name;
        public string levelDesc;
        public string desc;
        public int buffId;
        public string strAtlas;
        public string iconName;
        public EnAffixType affixType;
        public int skillId;		//需要遗弃的技能
        public int useSkillInterval;//使用技能间隔
        /// <summary>
        /// Copied from the row's m_nCastSkillCamp.
        /// </summary>
        public int camp;
    }
}
