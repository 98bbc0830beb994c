/*
 * Turns two loaded tables into lookup data for abyss difficulty tiers and for per-copy, per-level
 * monster attributes, boss attributes, fight scores and reward lists. Initialize creates the five
 * dictionaries first, then runs the abyss table parse and then the copy-level parse. Each parse
 * drops its source table reference when it finishes, so each parse can run only once per loaded
 * table set; a second call dereferences null. The two lookup methods read the nested dictionaries,
 * keyed first by copy ID and then by level.
 */
using System;
using System.Collections.Generic;
using Tableload;

namespace GameData {
	public class AbyssData : StaticData
    {
      	//key是难度，value是对应关卡数据

        public Dictionary<int, AbyssDiffLvInfo> m_dicAbyssDiffLv;
        /// <summary>
        /// Outer key is the copy-level table key (the copy ID in the lookups), inner key is the
        /// row's m_nLevel, and the value maps each AttrID to the monster value filled in
        /// ParseTowerLevelAttrData.
        /// </summary>
        public Dictionary<int, Dictionary<int, Dictionary<AttrID, int>>> copyMonsterLvAttr;
        /// <summary>
        /// Same keys as copyMonsterLvAttr, but filled from the m_nboss_ columns of the same rows.
        /// </summary>
        public Dictionary<int, Dictionary<int, Dictionary<AttrID, int>>> copyBossLvAttr;
        /// <summary>
        /// Copy ID, then level, then that row's m_nFightScore.
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> copyDiffLvRcmPowerDic;
        /// <summary>
        /// Copy ID, then level, then the item list that RewardData.GetShowListItems_New builds from
        /// the row's m_strRewardShow. This is the only dictionary that ParseTowerLevelAttrData does
        /// not Clear, so it relies on the fresh instance created in Initialize.
        /// </summary>
        public Dictionary<int, Dictionary<int, List<ItemData>>> copyLvRewardDic;

        /// <summary>
        /// The dictionaries must exist before the parse calls, because both parse methods call
        /// Clear or Add on them. The result is whatever the base class Initialize returns.
        /// </summary>
        public override bool Initialize()
        {
            m_dicAbyssDiffLv = new Dictionary<int, AbyssDiffLvInfo>();
            copyMonsterLvAttr = new Dictionary<int, Dictionary<int, Dictionary<AttrID, int>>>();
            copyBossLvAttr = new Dictionary<int, Dictionary<int, Dictionary<AttrID, int>>>();
            copyDiffLvRcmPowerDic = new Dictionary<int, Dictionary<int, int>>();
            copyLvRewardDic = new Dictionary<int, Dictionary<int, List<ItemData>>>();
            ParseAbyssLvInfoData();
            ParseTowerLevelAttrData();
            return base.Initialize();
        }

        /// <summary>
        /// Only forwards to the base class; the parsed dictionaries are left as they are.
        /// </summary>
        public override void Finalized()
        {
            base.Finalized();
        }

        /// <summary>
        /// Each entry of the copy-level table is a key and a collection of level rows. For each
        /// entry, four level-keyed dictionaries are built and then added under the entry key.
        /// Dictionary.Add throws ArgumentException on a repeated level within one entry or a
        /// repeated entry key.
        /// </summary>
        private void ParseTowerLevelAttrData()
        {
            copyMonsterLvAttr.Clear();
            copyBossLvAttr.Clear();
            copyDiffLvRcmPowerDic.Clear();
            var listDict = tablemgr.Instance.g_oTblAbyssCopyLevel.m_hTblAbyssCopyLevel;
            foreach (var item in listDict)
            {
                var dictLevelAttr = new Dictionary<int, Dictionary<AttrID, int>>();
                var dictBossLvAttr = new Dictionary<int, Dictionary<AttrID, int>>();
                var dictLvReward = new Dictionary<int, List<ItemData>>();
                var dictFightScore = new Dictionary<int, int>();
                foreach (var childItem in item.Value)
                {
                    var attrDic = new Dictionary<AttrID, int>();
                    attrDic.Add(AttrID.Attr_Gongji, childItem.m_nmonster_Attack);
                    attrDic.Add(AttrID.Attr_Fangyu, childItem.m_nmonster_Defense);
                    attrDic.Add(AttrID.Attr_Life, childItem.m_nmonster_life);

                    // One table column is copied to several attribute IDs. For example,
                    // m_nmonster_TwoLevel = 50 stores 50 under all eight IDs from Attr_Baoji to
                    // Attr_DefinitelyHurtIgnor.
                    int tempValue = childItem.m_nmonster_TwoLevel;
                    attrDic.Add(AttrID.Attr_Baoji, tempValue);
                    attrDic.Add(AttrID.Attr_Renxing, tempValue);
                    attrDic.Add(AttrID.Attr_Mingzhong, tempValue);
                    attrDic.Add(AttrID.Attr_Huibi, tempValue);
                    attrDic.Add(AttrID.Attr_Baoji_Hurt, tempValue);
                    attrDic.Add(AttrID.Attr_BaojiHurtIgnor, tempValue);
                    attrDic.Add(AttrID.Attr_DefinitelyHurt, tempValue);
                    attrDic.Add(AttrID.Attr_DefinitelyHurtIgnor, tempValue);

                    // This column feeds only six _Lv IDs. The two DefinitelyHurt attributes get no
                    // _Lv entry in this map.
                    tempValue = childItem.m_nmonster_TwoLevelLv;
                    attrDic.Add(AttrID.Attr_Baoji_Lv, tempValue);
                    attrDic.Add(AttrID.Attr_Renxing_Lv, tempValue);
                    attrDic.Add(AttrID.Attr_Mingzhong_Lv, tempValue);
                    attrDic.Add(AttrID.Attr_Huibi_Lv, tempValue);
                    attrDic.Add(AttrID.Attr_Baoji_Hurt_Lv, tempValue);
                    attrDic.Add(AttrID.Attr_BaojiHurtIgnor_Lv, tempValue);

                    // The five element IDs (Metal, Wood, Water, Fire, Earth) share one value. The
                    // same pattern repeats for defense, damage level and ignore level below.
                    tempValue = childItem.m_nmonster_FiveAttack;
                    attrDic.Add(AttrID.Attr_Metal_Attack, tempValue);
                    attrDic.Add(AttrID.Attr_Wood_Attack, tempValue);
                    attrDic.Add(AttrID.Attr_Water_Attack, tempValue);
                    attrDic.Add(AttrID.Attr_Fire_Attack, tempValue);
                    attrDic.Add(AttrID.Attr_Earth_Attack, tempValue);

                    tempValue = childItem.m_nmonster_FiveDefense;
                    attrDic.Add(AttrID.Attr_Metal_Defense, tempValue);
                    attrDic.Add(AttrID.Attr_Wood_Defense, tempValue);
                    attrDic.Add(AttrID.Attr_Water_Defense, tempValue);
                    attrDic.Add(AttrID.Attr_Fire_Defense, tempValue);
                    attrDic.Add(AttrID.Attr_Earth_Defense, tempValue);

                    tempValue = childItem.m_nmonster_FiveDamageLv;
                    attrDic.Add(AttrID.Attr_Metal_DamageLv, tempValue);
                    attrDic.Add(AttrID.Attr_Wood_DamageLv, tempValue);
                    attrDic.Add(AttrID.Attr_Water_DamageLv, tempValue);
                    attrDic.Add(AttrID.Attr_Fire_DamageLv, tempValue);
                    attrDic.Add(AttrID.Attr_Earth_DamageLv, tempValue);

                    tempValue = childItem.m_nmonster_FiveIgnoreLv;
                    attrDic.Add(AttrID.Attr_Metal_DamageIgnoreLv, tempValue);
                    attrDic.Add(AttrID.Attr_Wood_DamageIgnoreLv, tempValue);
                    attrDic.Add(AttrID.Attr_Water_DamageIgnoreLv, tempValue);
                    attrDic.Add(AttrID.Attr_Fire_DamageIgnoreLv, tempValue);
                    attrDic.Add(AttrID.Attr_Earth_DamageIgnoreLv, tempValue);

                    // Built in the same layout as attrDic, so the monster and boss maps for a
                    // level hold the same 32 attribute keys (3 + 8 + 6 + 5 + 5 + 5).
                    var attrBossDic = new Dictionary<AttrID, int>();
                    attrBossDic.Add(AttrID.Attr_Gongji, childItem.m_nboss_Attack);
                    attrBossDic.Add(AttrID.Attr_Fangyu, childItem.m_nboss_Defense);
                    attrBossDic.Add(AttrID.Attr_Life, childItem.m_nboss_life);

                    tempValue = childItem.m_nboss_TwoLevel;
                    attrBossDic.Add(AttrID.Attr_Baoji, tempValue);
                    attrBossDic.Add(AttrID.Attr_Renxing, tempValue);
                    attrBossDic.Add(AttrID.Attr_Mingzhong, tempValue);
                    attrBossDic.Add(AttrID.Attr_Huibi, tempValue);
                    attrBossDic.Add(AttrID.Attr_Baoji_Hurt, tempValue);
                    attrBossDic.Add(AttrID.Attr_BaojiHurtIgnor, tempValue);
                    attrBossDic.Add(AttrID.Attr_DefinitelyHurt, tempValue);
                    attrBossDic.Add(AttrID.Attr_DefinitelyHurtIgnor, tempValue);

                    tempValue = childItem.m_nboss_TwoLevelLv;
                    attrBossDic.Add(AttrID.Attr_Baoji_Lv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Renxing_Lv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Mingzhong_Lv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Huibi_Lv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Baoji_Hurt_Lv, tempValue);
                    attrBossDic.Add(AttrID.Attr_BaojiHurtIgnor_Lv, tempValue);

                    tempValue = childItem.m_nboss_FiveAttack;
                    attrBossDic.Add(AttrID.Attr_Metal_Attack, tempValue);
                    attrBossDic.Add(AttrID.Attr_Wood_Attack, tempValue);
                    attrBossDic.Add(AttrID.Attr_Water_Attack, tempValue);
                    attrBossDic.Add(AttrID.Attr_Fire_Attack, tempValue);
                    attrBossDic.Add(AttrID.Attr_Earth_Attack, tempValue);

                    tempValue = childItem.m_nboss_FiveDefense;
                    attrBossDic.Add(AttrID.Attr_Metal_Defense, tempValue);
                    attrBossDic.Add(AttrID.Attr_Wood_Defense, tempValue);
                    attrBossDic.Add(AttrID.Attr_Water_Defense, tempValue);
                    attrBossDic.Add(AttrID.Attr_Fire_Defense, tempValue);
                    attrBossDic.Add(AttrID.Attr_Earth_Defense, tempValue);

                    tempValue = childItem.m_nboss_FiveDamageLv;
                    attrBossDic.Add(AttrID.Attr_Metal_DamageLv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Wood_DamageLv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Water_DamageLv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Fire_DamageLv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Earth_DamageLv, tempValue);

                    tempValue = childItem.m_nboss_FiveIgnoreLv;
                    attrBossDic.Add(AttrID.Attr_Metal_DamageIgnoreLv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Wood_DamageIgnoreLv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Water_DamageIgnoreLv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Fire_DamageIgnoreLv, tempValue);
                    attrBossDic.Add(AttrID.Attr_Earth_DamageIgnoreLv, tempValue);

                    // The row's m_nLevel is the inner key of all four per-copy dictionaries.
                    dictLevelAttr.Add(childItem.m_nLevel, attrDic);
                    dictBossLvAttr.Add(childItem.m_nLevel, attrBossDic);

                    dictLvReward.Add(childItem.m_nLevel, RewardData.GetShowListItems_New(childItem.m_strRewardShow));
                    dictFightScore.Add(childItem.m_nLevel, childItem.m_nFightScore);
                }
                copyMonsterLvAttr.Add(item.Key, dictLevelAttr);
                copyBossLvAttr.Add(item.Key, dictBossLvAttr);
                copyDiffLvRcmPowerDic.Add(item.Key, dictFightScore);
                copyLvRewardDic.Add(item.Key, dictLvReward);
            }
            // Clears the table's hash so the raw rows can be released; from here on only the
            // dictionaries above hold this data.
            tablemgr.Instance.g_oTblAbyssCopyLevel.m_hTblAbyssCopyLevel = null;
        }

        /// <summary>
        /// Each row is stored under its own m_nID, not under the enumerator key. m_strMainBg must
        /// hold a texture name, a ';', then an integer. For example, "bg_main;2" gives bigBgTex
        /// "bg_main" and bigBgIndex 2. A value with no ';' throws IndexOutOfRangeException, and a
        /// non-numeric index throws FormatException.
        /// </summary>
        private void ParseAbyssLvInfoData()
        {
            m_dicAbyssDiffLv.Clear();
            var iter = tablemgr.Instance.g_oTblAbyss.m_hTblAbyss.GetEnumerator();
            while (iter.MoveNext()) {
				AbyssDiffLvInfo lvInfo = new AbyssDiffLvInfo();
				int diff = iter.Current.Value.m_nID;
				lvInfo.id = diff;
				lvInfo.level = iter.Current.Value.m_nLevel;
                lvInfo.showTitel = iter.Current.Value.m_strShowTitle;
                lvInfo.showDes = iter.Current.Value.m_strShowDes;
                string[] strs = iter.Current.Value.m_strMainBg.Split(new[] { ';' });
                lvInfo.bigBgTex = strs[0];
                lvInfo.bigBgIndex = int.Parse(strs[1]);

				// A repeated m_nID throws ArgumentException.
				m_dicAbyssDiffLv.Add(diff, lvInfo);
			}
			// Drops the whole table object, not just its hash, after parsing.
			tablemgr.Instance.g_oTblAbyss = null;
        }

        /// <summary>
        /// Returns null only when the copy ID is unknown for the chosen map. A known copy with an
        /// unknown level throws KeyNotFoundException. The returned dictionary is the stored
        /// instance, so changes by the caller alter the cached data.
        /// </summary>
        public Dictionary<AttrID, int> GetCopyLevelAttrDict(int copyID, int level, bool isBoss)
        {
            if ((isBoss && !copyBossLvAttr.ContainsKey(copyID))
                || (!isBoss && !copyMonsterLvAttr.ContainsKey(copyID)))
                return null;
            return isBoss ? copyBossLvAttr[copyID][level] : copyMonsterLvAttr[copyID][level];
        }

        /// <summary>
        /// Unlike GetCopyLevelAttrDict, this checks both keys and returns null when either is
        /// missing. The list returned is the stored one.
        /// </summary>
        public List<ItemData> GetCopyLvRewardList(int copyID, int lv)
        {
            if (copyLvRewardDic.ContainsKey(copyID) && copyLvRewardDic[copyID].ContainsKey(lv))
            {
                return copyLvRewardDic[copyID][lv];
            }
            return null;
        }
    }

    /// <summary>
    /// One entry per abyss table row, filled by ParseAbyssLvInfoData and stored in m_dicAbyssDiffLv
    /// under id.
    /// </summary>
    public class AbyssDiffLvInfo
    {
        public int id;
        public int level;
        public string showTitel;
        public string showDes;
        /// <summary>
        /// Text before the first ';' in the row's m_strMainBg.
        /// </summary>
        public string bigBgTex;
        /// <summary>
        /// Integer parsed from the text after the first ';' in m_strMainBg.
        /// </summary>
        public int bigBgIndex;
    }
}
