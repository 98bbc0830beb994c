/*
 * Converts the copy item tables on tablemgr into lookup structures in its constructor, then
 * answers level, star and talent queries and builds their display strings. ParseInfos fills these
 * in order: development infos, star-up costs (a flat list plus per-quality maps keyed by star),
 * talent effects, level-up costs, level-up attributes attached to existing development infos, and
 * star-up rows. ParseMgaicSkill then links each item to its skill IDs. GetStarInfo relies on the
 * flat list keeping table order, with each quality's rows contiguous and ascending by star. The
 * text helpers fetch language, buff and attribute data lazily from DataLayer.Instance.
 */
using Tableload;
using System.Collections.Generic;

namespace GameData
{
    public class CopyItemDevData : StaticData
    {
        public Dictionary<int, CopyItemDevInfo> copyItemDevInfos;
        public Dictionary<int, CopyItemStarUpInfo> starUpDict;
        public List<CopyItemStarUpConsume> starUpConsumeInfos;
        public Dictionary<int, CopyItemStarUpConsume> starUpConsumeInfosDic;
        public Dictionary<int, Dictionary<int, CopyItemStarUpConsume>> starUpExtendsHelperDic;
        public Dictionary<int, CopyItemEffectInfo> copyItemEffectDict;
        public Dictionary<int, CopyItemLvUpConsume> lvUpConsumeDict;
        /// <summary>
        /// This is initialized at the field so it already exists when the constructor body runs
        /// ParseInfos, which adds to it.
        /// </summary>
        public Dictionary<int, List<int>> dictMagicSkill = new Dictionary<int, List<int>>();
        // 魔宠所属功能
        public CopyItemDevData()
        {
            starUpDict = new Dictionary<int, CopyItemStarUpInfo>();
            copyItemEffectDict = new Dictionary<int, CopyItemEffectInfo>();
            copyItemDevInfos = new Dictionary<int, CopyItemDevInfo>();
            starUpConsumeInfos = new List<CopyItemStarUpConsume>();
            starUpExtendsHelperDic = new Dictionary<int, Dictionary<int, CopyItemStarUpConsume>>();
            lvUpConsumeDict = new Dictionary<int, CopyItemLvUpConsume>();
            // Parsing runs inside the constructor, so every tablemgr table read below must already
            // be loaded when this object is created.
            ParseInfos();
        }

        private void ParseInfos()
        {
            //魔宠解析
            var devInfos = tablemgr.Instance.g_oTblGateItemDev.m_hTblGateItemDev;
            foreach (var dev in devInfos)
            {
                copyItemDevInfos.Add(dev.Key, new CopyItemDevInfo(dev.Value));
                // Every development item gets an empty skill list here, so ParseMgaicSkill can
                // visit all items.
                dictMagicSkill.Add(dev.Key, new List<int>());
            }

            //魔宠星升级消耗
            var consumeInfos = tablemgr.Instance.g_oTblGateItemStarUpConsume.m_hTblGateItemStarUpConsume;
            foreach (var consumeInfo in consumeInfos)
            {
                var key = consumeInfo.Key;
                var consumeList = consumeInfo.Value;
                // A new per-quality map keyed by star level is built for each quality, so a
                // repeated star within one quality throws. After the loop the field holds only the
                // last quality's map.
                starUpConsumeInfosDic = new Dictionary<int, CopyItemStarUpConsume>();
                for (int j = 0; j < consumeList.Count; j++)
                {
                    var info = new CopyItemStarUpConsume(consumeList[j]);
                    starUpConsumeInfos.Add(info);
                    starUpConsumeInfosDic.Add(info.level, info);
                }
                starUpExtendsHelperDic.Add(key, starUpConsumeInfosDic);
            }

            //魔宠天赋解析
            var effectInfos = tablemgr.Instance.g_oTblGateItemEffect.m_hTblGateItemEffect;
            foreach (var effectInfo in effectInfos)
            {
                copyItemEffectDict.Add(effectInfo.Key, new CopyItemEffectInfo(effectInfo.Value));
            }

            //魔宠升级消耗解析
            var lvUpConsumeInfos = tablemgr.Instance.g_oTblGateItemLevelUpConsume.m_hTblGateItemLevelUpConsume;
            foreach (var lvUpConsumeInfo in lvUpConsumeInfos)
            {
                lvUpConsumeDict.Add(lvUpConsumeInfo.Key, new CopyItemLvUpConsume(lvUpConsumeInfo.Value));
            }

            //魔宠升级属性解析          
            var lvUpInfos = tablemgr.Instance.g_oTblGateItemLevelUpAttr.m_hTblGateItemLevelUpAttr;
            foreach (var lvUpInfo in lvUpInfos)
            {
                int itemID = lvUpInfo.Key;
                // Level-up attribute rows for items missing from the development table are
                // dropped.
                if (copyItemDevInfos.ContainsKey(itemID))
                        { copyItemDevInfos[itemID].SetLevelUpInfo(new CopyItemLvUpInfo(itemID, lvUpInfo.Value)); }
            }

            // 解析碎片升星表
            var starUpInfos = tablemgr.Instance.g_oTblGateItemStarUp.m_hTblGateItemStarUp;
            foreach (var starLvInfo in starUpInfos) { starUpDict.Add(starLvInfo.Key, new CopyItemStarUpInfo(starLvInfo.Value)); }

            // This must run last, because it reads copyItemDevInfos and copyItemEffectDict, both
            // filled above.
            ParseMgaicSkill();
        }

        //魔宠和magicskill对应关系
        private void ParseMgaicSkill()
        {
            foreach (var kvp in dictMagicSkill)
            {
                var key = kvp.Key;
                var list = kvp.Value;
                // An item whose copy item row has the skill use type contributes that row's use
                // value as a skill ID.
                StrucCTblCopyItem strucCTblCopyItem = tablemgr.Instance.g_oTblCopyItem.Get(key);
                if (strucCTblCopyItem.m_nUseType == (int)CopyItemUseType.Skill)
                    list.Add(strucCTblCopyItem.m_nUseValue);

                var efflist = copyItemDevInfos[key].effectList;

                if (efflist != null && efflist.Count > 0)
                {
                    foreach (var effect in efflist)
                    {
                        // Indexing throws if a talent ID in effectList has no effect entry.
                        // Talents of the Skill_Replace type add their buffID as another skill ID,
                        // without duplicates.
                        var efftalent = copyItemEffectDict[effect];
                        if (efftalent != null && efftalent.buffLvType == (int)CopyItemTalentType.Skill_Replace)
                        {
                            if (!list.Contains(efftalent.buffID))
                                list.Add(efftalent.buffID);
                        }
                    }
                }
            }
        }
        //根据魔宠技能id获取魔宠的id
        public int GetMagicIdBySkillId(int skillId)
        {
            // This is a linear scan. The first item whose list contains the skill wins, and -1
            // means no item has it.
            foreach (var kvp in dictMagicSkill)
            {   
                if (kvp.Value.Contains(skillId))
                    return kvp.Key;
            }
            return -1;
        }
        // 获得魔宠数据
        public CopyItemDevInfo GetDevInfo(int itemID)
        {
            if (copyItemDevInfos.ContainsKey(itemID)) { return copyItemDevInfos[itemID]; }
            return null;
        }
        // 获得天赋数据
        public CopyItemEffectInfo GetTalentInfoByTalentID(int talentID)
        {
            // Matches on effectId rather than on the dictionary key, scanning every entry, and
            // returns null when nothing matches.
            var itor = copyItemEffectDict.GetEnumerator();
            while (itor.MoveNext())
            {
                var info = itor.Current.Value;
                if (info.effectId == talentID) { return info; }
            }
            return null;
        }
        // 获得天赋数值
        public CopyItemEffectRow GetTalentRowInfo(int talentID, int lv)
        {
            // There is no null check, so an unknown talent ID throws here.
            var info = GetTalentInfoByTalentID(talentID);
            return info.GetRow(lv);
        }
        // 获得魔宠升星数据
        public CopyItemStarUpRow GetStarUpRowInfo(int itemID, int lv)
        {
            // GetRow needs an exact star match and returns null otherwise.
            if (starUpDict.ContainsKey(itemID)) { return starUpDict[itemID].GetRow(lv); }
            return null;
        }

        // 获得碎片升星数据表
        public List<CopyItemStarUpRow> GetStarUpRowInfoList(int itemID)
        {
            if (starUpDict.ContainsKey(itemID)) { return starUpDict[itemID].rowList; }
            return null;
        }
        //获得魔宠技能数据
        public CopyItemEffectRow GetSkillEffectRow(int effectID, int lv)
        {
            // Returns the first row whose lv is at least the requested level, or the last row if
            // none is. For example, with rows at 1, 3 and 5, lv 4 gives row 5 and lv 9 also gives
            // row 5. An unknown effectID throws, and an empty row list returns null.
            var effectInfo = copyItemEffectDict[effectID];
            CopyItemEffectRow rowInfo = null;
            for (int i = 0; i < effectInfo.copyItemEffectRowList.Count; i++)
            {
                rowInfo = effectInfo.copyItemEffectRowList[i];
                if (lv <= rowInfo.lv) { break; }
            }
            return rowInfo;
        }
        // 获得升星数据
        public CopyItemStarUpConsume GetStarInfo(int quality, int level)
        {
            // A row matches when the level lies from its star up to the next same-quality row's
            // star. For example, with stars 0, 5 and 10, level 7 gives the star-5 row, level 12
            // gives the star-10 row, and a level below the first star returns null.
            for (int i = 0; i < starUpConsumeInfos.Count; i++)
            {
                var info = starUpConsumeInfos[i];
                if (info.quality == quality)
                {
                    // The cap is this quality's final row, the one before another quality or the
                    // list end.
                    if (i == starUpConsumeInfos.Count - 1 || starUpConsumeInfos[i + 1].quality != quality)
                                    {if (level >= info.level) {return info;} continue;}
                    if (level >= info.level && level < starUpConsumeInfos[i + 1].level) { return info; }
                }
            }
            return null;
        }
        //上面方法的优化，在初始化的时候让引用类型存入一个参照物，这里直接调用方法获取
        public CopyItemStarUpConsume GetCurStarInfo(int quality, int level)
        {
            // Prefers the row for level + 1 and falls back to the row for level itself. For
            // example, with stars 1 to 5, level 3 returns star 4 and level 5 returns star 5. An
            // unknown quality leaves dic null and throws, and a level with neither row throws
            // KeyNotFoundException.
            Dictionary<int, CopyItemStarUpConsume> dic = null;
            starUpExtendsHelperDic.TryGetValue(quality, out dic);
            CopyItemStarUpConsume info = null;
           var isNew = dic.TryGetValue(level + 1, out info); 
            if (isNew)
            {
                return info;
            }
            return starUpExtendsHelperDic[quality][level];
        }

        public int GetBuffAddition(int itemID, int starLv)
        {
            var info = GetDevInfo(itemID);
            return 0;
        }

        //获取天赋描述
        public string GetTalentDes(int id, int lv)
        {
            var talentInfo = GetTalentInfoByTalentID(id);
            // For an unknown talent the null-conditional calls give a null result with no
            // formatting. For a known talent with no row at lv, the raw desc is returned.
            var row = talentInfo?.GetRow(lv);
            string des = talentInfo?.desc;
            if (talentInfo != null && row != null)
            {
                switch (talentInfo.talentType)
                {
                    // The empty Buff_Duration case falls through to the Buff_Attr handling.
                    case CopyItemTalentType.Buff_Duration:

                    case CopyItemTalentType.Buff_Attr:
                        des = GetBuffDes(des, lv);
                        break;

                    case CopyItemTalentType.Attr:
                        break;

                    case CopyItemTalentType.CD:
                        // Integer division truncates, so a cd of 2500 shows as 2.
                        var val = row.cd / 1000;
                        des = languageData.FormatLabel(languageData.AppendString(des), val);
                        break;

                    case CopyItemTalentType.UseCount:
                        des = languageData.FormatLabel(languageData.AppendString(des), row.useCount);
                        break;

                    case CopyItemTalentType.Damage:
                        des = languageData.FormatLabel(languageData.AppendString(des),
                            (row.damageAdd.value / 1000f * 100f).ToString("0"));
                        break;
                    
                    case CopyItemTalentType.Skill_Replace:
                        
                        // For this type, desc goes through PromptData.GetPrompt instead of label
                        // formatting.
                        des = PromptData.GetPrompt(des);
                        break;
                }
            }
            return des;
        }

        //获取加属性天赋的加的属性绘制字符串
        public string GetTalentAddDes(int id, int lv)
        {
            // Unlike GetTalentDes there are no null checks, so an unknown talent or a level
            // without a row throws. Format arguments are laid out as name, value pairs in the
            // dictionary's enumeration order; for example, {1: 50} gives the name of attribute 1
            // followed by 50.
            var talentInfo = GetTalentInfoByTalentID(id);
            var row = talentInfo.GetRow(lv);
            string des = row.addAttrDes;
            var addAttrDict = row.addAttrs;
            List<object> ppp = new List<object>();
            foreach (var item in addAttrDict.Keys)
            {
                ppp.Add(attrData.GetAttrName(item) );
                ppp.Add(addAttrDict[item]);
            }
            return languageData.FormatLabel(row.addAttrDes, ppp);
        }

        public string GetBuffDes(string str, int lv)
        {
            // Splitting on both braces turns each braced token into its own piece and drops the
            // braces themselves. Pieces starting with "b:" are replaced by that buff's description
            // at lv, and all other pieces are copied. For example, "Gain {b:12} now" becomes "Gain
            // " + buff 12's text + " now". A non-numeric ID after "b:" throws.
            string[] splits = str.Split('{', '}');
           
            string des = "";
            for (int i = 0; i < splits.Length; i++)
            {
                string s = splits[i];

                if (s.IndexOf("b:") == 0)
                {
                    s = s.Replace("b:", "");
                    des += buffData.GetBuffDes(int.Parse(s), lv);
               }
                else
                {
                    des += s;
                }    
            }

            return des;
        }

        private AttrExchangeData _attrData;
        private AttrExchangeData attrData
        {
            get
            {
                // Each of these three properties caches its DataLayer member on first read, so
                // DataLayer must be set up before any text helper runs.
                if (_attrData == null) _attrData = DataLayer.Instance.attrExchangeData;
                return _attrData;
            }
        }

        BuffTemplateData _buffData;
        BuffTemplateData buffData
        {
            get
            {
                if (_buffData == null)
                {
                    _buffData = DataLayer.Instance.buffTemplateData;
                }
                return _buffData;
            }
        }
        LanguageData _languageData;
        LanguageData languageData
        {
            get
            {
                if (_languageData == null)
                {
                    _languageData = DataLayer.Instance.languageData;
                }

                return _languageData;
            }
        }
    }
}
