/*
 * Holds buddy star-up costs, per-quality star attribute bonuses, assistance data and talent
 * templates, and answers lookups on them. LoadGameData fills the talent list and the
 * attribute-bonus dictionary from their tables, then releases those tables from tablemgr. Within
 * this class, the star-cost and assistance dictionaries are filled only by Deserialize. Serialize
 * writes all four collections to the DataLayer stream in a fixed order that Deserialize reads
 * back, using -1 for null and a presence flag before each element. GetBuddyAssistance reads its
 * own table directly on every call rather than using these collections.
 */
namespace GameData
{
    using ProtoBuf;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Tableload;

    public class BuddyStarData : StaticData
    {
        [PartialSection("Serialize")]
        public Dictionary<int, List<BuddyStarTpl>> m_buddyStarDict;

        [PartialSection("Serialize")]
        private Dictionary<int, List<BuddyAddStarInstanceData>> m_buddyAddStarDic;

        [PartialSection("Serialize")]
        private Dictionary<int, BuddyAssistanceData> m_buddyAssisDic;

        [PartialSection("Serialize")]
        private List<BuddyTalenTpl> m_buddyTalenTplList;


        public override void Serialize()
        {
            System.IO.BinaryWriter bwWriter = GameData.DataLayer.Instance.GetStreamWriter();
            if (bwWriter == null)
                return;
            if (m_buddyStarDict != null)
            {
                // In a dictionary of lists, each entry is written as the key, then the list count
                // (or -1 for a null list), then a presence flag and payload for each element.
                bwWriter.Write(m_buddyStarDict.Count);
                foreach (var starEntry in m_buddyStarDict)
                {
                    bwWriter.Write(starEntry.Key);
                    if (starEntry.Value != null)
                    {
                        bwWriter.Write(starEntry.Value.Count);
                        for (int i = 0; i < starEntry.Value.Count; ++i)
                        {
                            if (starEntry.Value[i] != null)
                            {
                                bwWriter.Write(true);
                                starEntry.Value[i].Serialize(bwWriter);
                            }
                            else
                                bwWriter.Write(false);
                        }
                    }
                    else
                        bwWriter.Write(-1);
                }
            }
            else
            {
                bwWriter.Write(-1);
            }

            if (m_buddyAddStarDic != null)
            {
                bwWriter.Write(m_buddyAddStarDic.Count);
                foreach (var addStarEntry in m_buddyAddStarDic)
                {
                    bwWriter.Write(addStarEntry.Key);
                    if (addStarEntry.Value != null)
                    {
                        bwWriter.Write(addStarEntry.Value.Count);
                        for (int i = 0; i < addStarEntry.Value.Count; ++i)
                        {
                            if (addStarEntry.Value[i] != null)
                            {
                                bwWriter.Write(true);
                                addStarEntry.Value[i].Serialize(bwWriter);
                            }
                            else
                                bwWriter.Write(false);
                        }
                    }
                    else
                        bwWriter.Write(-1);
                }
            }
            else
            {
                bwWriter.Write(-1);
            }

            if (m_buddyAssisDic != null)
            {
                bwWriter.Write(m_buddyAssisDic.Count);
                foreach (var assisEntry in m_buddyAssisDic)
                {
                    bwWriter.Write(assisEntry.Key);
                    if (assisEntry.Value != null)
                    {
                        bwWriter.Write(true);
                        assisEntry.Value.Serialize(bwWriter);
                    }
                    else
                        bwWriter.Write(false);
                }
            }
            else
            {
                bwWriter.Write(-1);
            }

            // The plain list is written as a count followed by a presence flag and payload for
            // each element.
            if (m_buddyTalenTplList != null)
            {
                bwWriter.Write(m_buddyTalenTplList.Count);
                for (int i = 0; i < m_buddyTalenTplList.Count; ++i)
                {
                    if (m_buddyTalenTplList[i] != null)
                    {
                        bwWriter.Write(true);
                        m_buddyTalenTplList[i].Serialize(bwWriter);
                    }
                    else
                        bwWriter.Write(false);
                }
            }
            else
            {
                bwWriter.Write(-1);
            }
        }

        public override void Deserialize()
        {
            System.IO.BinaryReader brReader = GameData.DataLayer.Instance.GetStreamReader();
            int starCount = brReader.ReadInt32();
            // A -1 count leaves the field at its constructor value. Any other count replaces the
            // field and discards its earlier contents.
            if (starCount != -1)
            {
                m_buddyStarDict = new Dictionary<int, List<BuddyStarTpl>>(starCount);
                for (int i = 0; i < starCount; i++)
                {
                    int key = brReader.ReadInt32();
                    List<BuddyStarTpl> value = null;
                    int listCount = brReader.ReadInt32();
                    if (listCount != -1)
                    {
                        value = new List<BuddyStarTpl>();
                        for (int j = 0; j < listCount; j++)
                        {
                            BuddyStarTpl starTpl = null;
                            if (brReader.ReadBoolean())
                            {
                                starTpl = new BuddyStarTpl();
                                starTpl.Deserialize(brReader);
                            }
                            // Absent elements are kept as null entries, so positions in the list
                            // match the order in which they were written.
                            value.Add(starTpl);
                        }
                    }
                    m_buddyStarDict.Add(key, value);
                }
            }

            int addStarCount = brReader.ReadInt32();
            if (addStarCount != -1)
            {
                m_buddyAddStarDic = new Dictionary<int, List<BuddyAddStarInstanceData>>(addStarCount);
                for (int i = 0; i < addStarCount; i++)
                {
                    int key = brReader.ReadInt32();
                    List<BuddyAddStarInstanceData> value = null;
                    int listCount = brReader.ReadInt32();
                    if (listCount != -1)
                    {
                        value = new List<BuddyAddStarInstanceData>();
                        for (int j = 0; j < listCount; j++)
                        {
                            BuddyAddStarInstanceData addStarData = null;
                            if (brReader.ReadBoolean())
                            {
                                addStarData = new BuddyAddStarInstanceData();
                                addStarData.Deserialize(brReader);
                            }
                            value.Add(addStarData);
                        }
                    }
                    m_buddyAddStarDic.Add(key, value);
                }
            }

            int assisCount = brReader.ReadInt32();
            if (assisCount != -1)
            {
                m_buddyAssisDic = new Dictionary<int, BuddyAssistanceData>(assisCount);
                for (int i = 0; i < assisCount; i++)
                {
                    int key = brReader.ReadInt32();
                    BuddyAssistanceData value = null;
                    if (brReader.ReadBoolean())
                    {
                        value = new BuddyAssistanceData();
                        value.Deserialize(brReader);
                    }
                    m_buddyAssisDic.Add(key, value);
                }
            }

            int talentCount = brReader.ReadInt32();
            if (talentCount != -1)
            {
                m_buddyTalenTplList = new List<BuddyTalenTpl>();
                for (int i = 0; i < talentCount; i++)
                {
                    BuddyTalenTpl talentTpl = null;
                    if (brReader.ReadBoolean())
                    {
                        talentTpl = new BuddyTalenTpl();
                        talentTpl.Deserialize(brReader);
                    }
                    m_buddyTalenTplList.Add(talentTpl);
                }
            }
            Deserialize_End();
        }

        /// <summary>
        /// All four collections start empty so that parsing and lookups work even before any
        /// Deserialize.
        /// </summary>
        public BuddyStarData()
        {
            m_buddyStarDict = new Dictionary<int, List<BuddyStarTpl>>();
            m_buddyAssisDic = new Dictionary<int, BuddyAssistanceData>();
            m_buddyAddStarDic = new Dictionary<int, List<BuddyAddStarInstanceData>>();
            m_buddyTalenTplList = new List<BuddyTalenTpl>();
        }

        public override bool Initialize()
        {
          // Nothing is prepared here; the tables are parsed in LoadGameData.
          return true;
        }

        public override void Finalized()
        {
            
        }

        public override void LoadGameData()
        {
            
            // Each parser sets its source table to null when it finishes, so each parser can read
            // its table only once.
            ParseBuddyTalenTbl();
            ParseTblattrtemplate();
        }

        public void ParseTblattrtemplate()
        {
            // Each key in the table map is a quality level, and its value holds the rows for that
            // quality, one per star.
            Dictionary<int, List<StrucCTblAttrTemplate>>.Enumerator iter =
                tablemgr.Instance.g_oTblAttrTemplate.m_hTblAttrTemplate.GetEnumerator();
            while (iter.MoveNext())
            {
                int nkey = iter.Current.Key;
                List<StrucCTblAttrTemplate> listAttrTemp = iter.Current.Value;

                // The indexer replaces any existing list for this quality instead of appending to
                // it.
                m_buddyAddStarDic[nkey] = new List<BuddyAddStarInstanceData>();
                for (int i = 0; i < listAttrTemp.Count; i++)
                {
                    BuddyAddStarInstanceData data = new BuddyAddStarInstanceData();
                    data.m_nQualityLevel = nkey;
                    data.m_nStarLevel = listAttrTemp[i].m_nStar;
                    data.m_nAddAttr = listAttrTemp[i].m_nAddAttr;
                    m_buddyAddStarDic[nkey].Add(data);
                }
            }
            // After this, m_buddyAddStarDic holds the only copy of this data.
            tablemgr.Instance.g_oTblAttrTemplate = null;
        }

        //根据英雄品质 和 行星等级和英雄星等 获取消耗行星数目----
        public int GetBuddyStarCostNumber(int qualityLevel, int iStar)
        {
            // Returns nConsumeSmall from the first tier whose nStar equals iStar, or 0 when the
            // quality or the star is not found.
            if (m_buddyStarDict.ContainsKey(qualityLevel))
            {
                List<BuddyStarTpl> listStarTpl = m_buddyStarDict[qualityLevel];
                for (int i = 0; i < listStarTpl.Count; i++)
                {
                    if (listStarTpl[i].nStar == iStar)
                        return listStarTpl[i].nConsumeSmall;
                }
            }
            return 0;
        }

        //根据品质和当前的星数判断需要的星币
		public int GetBuddyStarUpCostNumber(int qualityLevel, int starCount)
		{
			if (m_buddyStarDict.ContainsKey(qualityLevel)) 
			{
				List<BuddyStarTpl> listStarTpl = m_buddyStarDict[qualityLevel];
                for(int i =0; i < listStarTpl.Count; i++)
				{
					// The tier is starCount / 10 + 1, and a remainder of 9 selects the big cost.
					// Example: 19 selects tier 2 and returns nConsumeBig, while 13 selects tier 2
					// and returns nConsumeSmall.
					if(listStarTpl[i].nStar == starCount/10 +1)
					{
                        if (starCount % 10 + 1 == 10)
                        {
                            //跳星需要消耗较大消耗
                            return listStarTpl[i].nConsumeBig;
                        }
                        else
                        {
                            //未跳星 消耗较小
                            return listStarTpl[i].nConsumeSmall;
                        }
					}
				}
			}
			// Returns 0 when the quality or the derived tier is not found.
			return 0;
		}

        //解析英雄天赋
        void ParseBuddyTalenTbl()
        {
            Dictionary<int, StrucCTblBuddyTalent>.Enumerator iter = tablemgr.Instance.g_oTblBuddyTalent.m_hTblBuddyTalent.GetEnumerator();
            while (iter.MoveNext())
            {
                BuddyTalenTpl talenTpl = new BuddyTalenTpl();
                StrucCTblBuddyTalent tblTalent = iter.Current.Value;
                talenTpl.nTalenID = tblTalent.m_nTalentId;
                talenTpl.strName = tblTalent.m_strName;
                talenTpl.strDesc = tblTalent.m_strDesc;
                // Empty parts are dropped, so "atlas;icon" sets both fields, while "icon" or
                // ";icon" sets only strIcon and leaves strAtlas at its default.
                string[] texts = tblTalent.m_strIcon.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (texts != null)
                {
                    if (texts.Length >= 2)
                    {
                        talenTpl.strAtlas = texts[0];
                        talenTpl.strIcon = texts[1];
                    }
                    else if (texts.Length == 1)
                    {
                        talenTpl.strIcon = texts[0];
                    }
                }

                //解析激活需要星数
                talenTpl.nActiveStarNumber = tblTalent.m_nJiHuoStar;
                //解析激活需要的材料-
                string[] materStr = tblTalent.m_strActiveCondition.Split(';');
                // "a;b" sets both conditions and "a" sets only the first. Split always returns at
                // least one part, so strActiveCondition is always assigned.
                if (materStr.Length > 0)
                {
                    talenTpl.strActiveCondition = materStr[0];
                }
                if (materStr.Length > 1)
                {
                    talenTpl.strActiveCondition_2 = materStr[1];
                }
                //覆盖技能
                talenTpl.nOldSkillID = tblTalent.m_nOldSkillId;
                talenTpl.nNewSkillID = tblTalent.m_nNewSkillId;

                //触发技能buffy
                if (string.IsNullOrEmpty(tblTalent.m_strSkillBuff) || tblTalent.m_strSkillBuff == "0")
                {
                    talenTpl.bSkillBuffy = false;
                    talenTpl.nTriggerSKill = 0;
                    talenTpl.nActiveBuffyID = 0;
                }
                else
                {
                    texts = tblTalent.m_strSkillBuff.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (texts != null)
                    {
                        if (texts.Length >= 2)
                        {
                            talenTpl.bSkillBuffy = true;
                            talenTpl.nTriggerSKill = int.Parse(texts[0]);
                            talenTpl.nActiveBuffyID = int.Parse(texts[1]);
                        }
                    }
                }

                //解析自动释放那个
                talenTpl.nAutoBuffID = tblTalent.m_nAutoBuff;
                //解析属性加成
                talenTpl.strAttr = tblTalent.m_strBaseAttr;
                // Talents are appended in the order the table's dictionary is enumerated.
                m_buddyTalenTplList.Add(talenTpl);
            }
            // The talent table is released once parsing is done.
            tablemgr.Instance.g_oTblBuddyTalent = null;
        }

        public BuddyTalenTpl GetBuddyTalenTpl(int nTalenID)
        {
            // Returns the first talent with a matching ID, or null when none matches.
            for (int i = 0; i < m_buddyTalenTplList.Count; i++)
            {
                if (nTalenID == m_buddyTalenTplList[i].nTalenID)
                {
                    return m_buddyTalenTplList[i];
                }
            }
            return null;
        }

        public StrucCTblBuddyAssistance GetBuddyAssistance(int qulity, int stars)
        {
            // A null from Get means there are no rows for this quality. Otherwise the first row
            // whose star count matches exactly is returned.
            var list = tablemgr.Instance.g_oTblBuddyAssistance.Get(qulity);
            if (list == null)
                return null;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].m_nStar == stars)
                    return list[i];
            }
            return null;
        }
    }
}
