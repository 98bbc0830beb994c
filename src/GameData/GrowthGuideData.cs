/*
 * Builds growth-guide templates, daily guide task templates and fight grade brackets from the
 * loaded tables, and serves lookups on them. LoadGameData runs three independent parsers, one per
 * collection. The two dictionaries are filled by indexer, so a repeated load overwrites entries,
 * while the fight grade list is appended to. Serialize and Deserialize store all three collections
 * as one binary record in the order task dictionary, guide dictionary, grade list, and the reader
 * must follow that order exactly. GetFightGradeTpl depends on the grade list being in ascending
 * level order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;
using System.Linq;

namespace GameData
{
    /// <summary>
    /// 成长指引日常任务模板数据
    /// </summary>
    public class GrowthGuideData : StaticData
    {
        [PartialSection("Serialize")]
        public Dictionary<int, GrowthGuideTaskTemplate> growthGuideTaskDic = new Dictionary<int, GrowthGuideTaskTemplate>();
        //成长指引基础配置模板数据
        [PartialSection("Serialize")]
        public Dictionary<int, GrowthGuideTemplate> growthGuideDict = new Dictionary<int, GrowthGuideTemplate>();
        //战斗评级模块
        [PartialSection("Serialize")]
        public List<FightGradeTemplate> fightGradeList = new List<FightGradeTemplate>();

        /// <summary>
        /// Writes each collection as its count (or -1 when null), followed by its entries.
        /// Dictionary entries carry their int key, and every value is preceded by a bool presence
        /// flag, so null values round-trip.
        /// </summary>
        public override void Serialize()
        {
            BinaryWriter writer = DataLayer.Instance.GetStreamWriter();
            if (writer == null)
                return;
            if (growthGuideTaskDic != null)
            {
                writer.Write(growthGuideTaskDic.Count);
                foreach (var kv in growthGuideTaskDic)
                {
                    writer.Write(kv.Key);
                    //写入对象
                    if (kv.Value != null)
                    {
                        writer.Write(true);
                        kv.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }

            if (growthGuideDict != null)
            {
                writer.Write(growthGuideDict.Count);
                foreach (var kv in growthGuideDict)
                {
                    writer.Write(kv.Key);
                    //写入对象
                    if (kv.Value != null)
                    {
                        writer.Write(true);
                        kv.Value.Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }

            if (fightGradeList != null)
            {
                writer.Write(fightGradeList.Count);
                for (int i = 0; i < fightGradeList.Count; i++)
                {
                    //写入对象
                    if (fightGradeList[i] != null)
                    {
                        writer.Write(true);
                        fightGradeList[i].Serialize(writer);
                    }
                    else
                    {
                        writer.Write(false);
                    }
                }
            }
            else
            {
                writer.Write(-1);
            }
        }

        /// <summary>
        /// Reads the three collections in the order Serialize wrote them. A -1 count leaves the
        /// current collection untouched. Otherwise the field is replaced by a newly built
        /// collection.
        /// </summary>
        public override void Deserialize()
        {
            BinaryReader reader = DataLayer.Instance.GetStreamReader();
            int growthGuideTaskDic_Count = reader.ReadInt32();
            if (growthGuideTaskDic_Count != -1)
            {
                growthGuideTaskDic = new Dictionary<int, GrowthGuideTaskTemplate>(growthGuideTaskDic_Count);
                for (int i = 0; i < growthGuideTaskDic_Count; i++)
                {
                    int growthGuideTaskDic_key = reader.ReadInt32();
                    GrowthGuideTaskTemplate growthGuideTaskDic_value = null;
                    //读取对象
                    if (reader.ReadBoolean())
                    {
                        growthGuideTaskDic_value = new GrowthGuideTaskTemplate();
                        growthGuideTaskDic_value.Deserialize(reader);
                    }
                    growthGuideTaskDic.Add(growthGuideTaskDic_key, growthGuideTaskDic_value);
                }
            }
            int growthGuideDict_Count = reader.ReadInt32();
            if (growthGuideDict_Count != -1)
            {
                growthGuideDict = new Dictionary<int, GrowthGuideTemplate>(growthGuideDict_Count);
                for (int i = 0; i < growthGuideDict_Count; i++)
                {
                    int growthGuideDict_key = reader.ReadInt32();
                    GrowthGuideTemplate growthGuideDict_value = null;
                    //读取对象
                    if (reader.ReadBoolean())
                    {
                        growthGuideDict_value = new GrowthGuideTemplate();
                        growthGuideDict_value.Deserialize(reader);
                    }
                    growthGuideDict.Add(growthGuideDict_key, growthGuideDict_value);
                }
            }
            int m_so_Count = reader.ReadInt32();
            if (m_so_Count != -1)
            {
                fightGradeList = new List<FightGradeTemplate>();
                for (int i = 0; i < m_so_Count; i++)
                {
                    FightGradeTemplate m_so_value = null;
                    //读取对象
                    if (reader.ReadBoolean())
                    {
                        m_so_value = new FightGradeTemplate();
                        m_so_value.Deserialize(reader);
                    }
                    fightGradeList.Add(m_so_value);
                }
            }
            Deserialize_End();
        }

        public override bool Initialize()
        {
            return base.Initialize();
        }

        public override void LoadGameData()
        {
            ParseGrowthGuideTbl();
            ParseFightGradeTbl();
            ParseGrowthGuideTaskTbl();
        }

        /// <summary>
        /// Appends one template per table row in the table's enumeration order, which
        /// GetFightGradeTpl treats as ascending by level.
        /// </summary>
        private void ParseFightGradeTbl()
        {
            if (fightGradeList == null)
            {
                fightGradeList = new List<FightGradeTemplate>();
            }
            
            Dictionary<int, Tableload.StrucCTblFightGrade> tempFightGradeTbl = tablemgr.Instance.g_oTblFightGrade.m_hTblFightGrade;
            Dictionary<int, Tableload.StrucCTblFightGrade>.Enumerator tempFightEnum = tempFightGradeTbl.GetEnumerator();
            while (tempFightEnum.MoveNext())
            {
                FightGradeTemplate temp = new FightGradeTemplate();
                temp.nLevel = tempFightEnum.Current.Value.m_nlevel;
                temp.nRecommendFight = tempFightEnum.Current.Value.m_nrecommendFight;
                temp.nCgrade = tempFightEnum.Current.Value.m_nCgrade;
                temp.nBgrade = tempFightEnum.Current.Value.m_nBgrade;
                temp.nAgrade = tempFightEnum.Current.Value.m_nAgrade;
                temp.nSgrade = tempFightEnum.Current.Value.m_nSgrade;
                fightGradeList.Add(temp);
            }
        }

        //解析成长指引基础表数据
        private void ParseGrowthGuideTbl()
        {
            // Each table key maps to the list of rows for one guide. The guide-level fields come
            // from the first row, so an empty row list would throw here. Every row, the first
            // included, becomes one growth path in row order.
            Dictionary<int, List<Tableload.StrucCTblGrowthGuide>> tempGrowthGuideTbl = tablemgr.Instance.g_oTblGrowthGuide.m_hTblGrowthGuide;
            Dictionary<int, List<Tableload.StrucCTblGrowthGuide>>.Enumerator tempGrowthGuideEnum = tempGrowthGuideTbl.GetEnumerator();
            while (tempGrowthGuideEnum.MoveNext())
            {
                GrowthGuideTemplate temp = new GrowthGuideTemplate();
                temp.nGuideID = tempGrowthGuideEnum.Current.Key;
                temp.nSystemID = tempGrowthGuideEnum.Current.Value[0].m_nSystemID;
                temp.strGuideName = tempGrowthGuideEnum.Current.Value[0].m_strGuideName;

                // The path list is created here only when the new template has none.
                if (temp.growthPathList == null)
                {
                    temp.growthPathList = new List<GrowthPathTemplate>();
                }
                for (int i = 0; i < tempGrowthGuideEnum.Current.Value.Count; i++)
                {
                    GrowthPathTemplate path = new GrowthPathTemplate();
                    path.nPathID = tempGrowthGuideEnum.Current.Value[i].m_nPathID;
                    path.strIcon = tempGrowthGuideEnum.Current.Value[i].m_strIcon;
                    path.strAtlas = tempGrowthGuideEnum.Current.Value[i].m_strAtlas;
                    path.strPathName = tempGrowthGuideEnum.Current.Value[i].m_strPathName;
                    path.strDescription = tempGrowthGuideEnum.Current.Value[i].m_strDescription;
                    path.nStarLevel= tempGrowthGuideEnum.Current.Value[i].m_nStarLevel;
                    path.nPathSystemID = tempGrowthGuideEnum.Current.Value[i].m_nPathSystemID;
                    temp.growthPathList.Add(path);
                }
                // Assigning by indexer lets a later load replace a guide instead of throwing on a
                // duplicate key.
                growthGuideDict[temp.nGuideID] = temp;
            }
        }

        //解析成长指引日常任务表
        private void ParseGrowthGuideTaskTbl()
        {
            // Same shape as the guide table: the name and system ID come from the first row, then
            // one second guide ID is taken per row, with duplicates kept.
            Dictionary<int, List<Tableload.StrucCTblGrowthGuideTask>> tempGrowthGuideTaskTbl = tablemgr.Instance.g_oTblGrowthGuideTask.m_hTblGrowthGuideTask;
            Dictionary<int, List<Tableload.StrucCTblGrowthGuideTask>>.Enumerator tempGrowthGuideTaskEnum = tempGrowthGuideTaskTbl.GetEnumerator();
            while (tempGrowthGuideTaskEnum.MoveNext())
            {
                GrowthGuideTaskTemplate taskTemp = new GrowthGuideTaskTemplate();
                taskTemp.nGuideID = tempGrowthGuideTaskEnum.Current.Key;
                taskTemp.nSystemID = tempGrowthGuideTaskEnum.Current.Value[0].m_nSystemID;
                taskTemp.strGuideName = tempGrowthGuideTaskEnum.Current.Value[0].m_strGuideName;

                if (taskTemp.listSecondGuideID == null)
                {
                    taskTemp.listSecondGuideID = new List<int>();
                }
                for (int i = 0; i < tempGrowthGuideTaskEnum.Current.Value.Count; i++)
                {
                    int secondGuideID = tempGrowthGuideTaskEnum.Current.Value[i].m_nSecondGuideID;
                    taskTemp.listSecondGuideID.Add(secondGuideID);
                }
                growthGuideTaskDic[taskTemp.nGuideID] = taskTemp;
            }
        }

        
        /// <summary>
        /// Returns null for an unknown guide ID, because TryGetValue leaves temp at its default.
        /// </summary>
        public GrowthGuideTemplate GetGrowthGuideTemplate(int guideID)
        {
            GrowthGuideTemplate temp=null;
            growthGuideDict.TryGetValue(guideID, out temp);
            return temp;
        }
        public GrowthGuideTaskTemplate GetGrowthGuideTaskTemplate(int guideID)
        {
            GrowthGuideTaskTemplate temp = null;
            growthGuideTaskDic.TryGetValue(guideID, out temp);
            return temp;
        }

        /// <summary>
        /// Treats the list as level brackets. Entry i covers levels from its nLevel up to, but not
        /// including, the next entry's nLevel. The last entry catches every level not matched
        /// before it, including levels below the first entry. For example, with nLevel 1, 10, 20,
        /// level 15 gives the 10 entry, 25 gives the 20 entry, and 0 also gives the 20 entry.
        /// Returns null only for an empty list.
        /// </summary>
        public FightGradeTemplate GetFightGradeTpl(int level)
        {
            FightGradeTemplate temp = null;
            for (int i = 0; i < fightGradeList.Count; i++)
            {
                // Every entry but the last is tested against the next entry's level, and the loop
                // stops at the first match.
                if (i != (fightGradeList.Count - 1))
                {
                    if (level >= fightGradeList[i].nLevel && level < fightGradeList[i + 1].nLevel)
                    {
                        temp = fightGradeList[i];
                        break;
                    }
                }
                else
                {
                    temp = fightGradeList[i];
                }
            }
            return temp;
        }

    }
}
