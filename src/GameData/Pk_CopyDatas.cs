/*
 * Loads PK-related tables at startup and answers lookups for the UI and for position sync: ranked
 * sections, Kof rewards, forced-sync distance thresholds and PK titles. Initialize creates the
 * containers and then parses each table into them. Section IDs are kept sorted so the highest can
 * be read from the end. Title lookups read the title table directly on every call, walking it in
 * enumeration order. Kof_Reward and ForceSyncData are parsed rows, and SectionUnitInfo is the
 * per-section display record.
 */
using System.Collections.Generic;
using System;
namespace GameData
{
    /// <summary>
    /// 段位赛王者之战
    /// </summary>
    public class Kof_Reward
    {
        /// <summary>
        /// max_score is derived during parsing from the next row's minimum, so a row never sets it
        /// itself.
        /// </summary>
        public int min_score;//积分下限
        public int max_score;//积分上限

        public string strReward;//奖励内容
    }

    /// <summary>
    /// 强制同步数据
    /// </summary>
    public class ForceSyncData
    {
        public int ping;//PING值
        public float disX;//位置误差X
        public float disY;//位置误差Y
    }
    /// <summary>
    /// PK副本数据处理
    /// </summary>
    public class PkModuleData : StaticData
    {
        //段位赛王者之战奖励
        private List<Kof_Reward> m_listKofReward;
        private List<int> m_sectionIDList;//赛季表ID列表

        private Dictionary<int, SectionUnitInfo> m_dictSectionData;//赛季UI显示数据

        private List<ForceSyncData> m_listForceSyncData;
        private int forceSyncMinPing = 0;

        /// <summary>
        /// The containers must exist before ParseDatas, which clears and refills them.
        /// </summary>
        public override bool Initialize()
        {
            m_sectionIDList = new List<int>();
            m_listKofReward = new List<Kof_Reward>();
            m_dictSectionData = new Dictionary<int, SectionUnitInfo>();
            m_listForceSyncData = new List<ForceSyncData>();

            ParseDatas();

            return true;
        }
        public override void Finalized()
        {

        }

        void ParseDatas()
        {
            ParseSectionReward();//解析固定秒赛季表
            ParseKofReward();//解析段位赛王者之战奖励
            ParseForceSyncData();//解析强制同步配置
        }

        //////////////----------------------------using for UI--------------------------------
        public Tableload.StrucCTblPkTitle GetCurPkTitleByPositionID(int nPositionID)
        {
            return tablemgr.Instance.g_oTblPkTitle.Get(nPositionID);
        }
        /// <summary>
        /// Walks titles in table enumeration order, which must list them by rising exp with
        /// consecutive position IDs. It stops at the first title needing more exp than given and
        /// steps back one ID. With titles (ID 1, exp 0), (2, 100), (3, 300), an exp of 150 gives 2,
        /// and 500 runs off the end and gives the last, 3. An exp of 0 returns the first title. An
        /// exp below the first title's need gives the ID just before the first.
        /// </summary>
        public Tableload.StrucCTblPkTitle GetCurPkTitle(int nJungongExp)
        {
            int curPositionID = 0;

            Dictionary<int, Tableload.StrucCTblPkTitle> pkTitleList = tablemgr.Instance.g_oTblPkTitle.m_hTblPkTitle;
            Tableload.StrucCTblPkTitle pkTitle = null;

            foreach (KeyValuePair<int, Tableload.StrucCTblPkTitle> pkTitleIter in pkTitleList)
            {
                pkTitle = pkTitleIter.Value;
                curPositionID = pkTitle.m_nPostionID;

                if (nJungongExp == 0)
                {
                    break;
                }

                if (pkTitle.m_nExp > nJungongExp)
                {
                    curPositionID--;
                    break;
                }
            }

            return tablemgr.Instance.g_oTblPkTitle.Get(curPositionID);
        }

        /// <summary>
        /// Returns the first title whose exp need is above the given exp, or the last title when
        /// none is. With the table above, 150 gives 3, 500 also gives 3, and 0 gives 2, since the
        /// first title's need of 0 is not above 0.
        /// </summary>
        public Tableload.StrucCTblPkTitle GetNextPkTitle(int nJungongExp)
        {
            int nPositionID = 0;
            Dictionary<int, Tableload.StrucCTblPkTitle> pkTitleList = tablemgr.Instance.g_oTblPkTitle.m_hTblPkTitle;
            Tableload.StrucCTblPkTitle pkTitle = null;
            foreach (KeyValuePair<int, Tableload.StrucCTblPkTitle> pkTitleIter in pkTitleList)
            {
                pkTitle = pkTitleIter.Value;
                nPositionID = pkTitle.m_nPostionID;
                if (pkTitle.m_nExp > nJungongExp)
                {
                    break;
                }
            }
            return tablemgr.Instance.g_oTblPkTitle.Get(nPositionID);
        }
        /// <summary>
        //------------------------------------固定秒赛季数据解析----------------------------------
        /// </summary>
        void ParseSectionReward()
        {
            m_sectionIDList.Clear();
            m_dictSectionData.Clear();
            var iterSection = tablemgr.Instance.g_oTblSection.m_hTblSection.GetEnumerator();
            while (iterSection.MoveNext())
            {
                if(iterSection.Current.Value.m_strLoopMonthReward != "0")
                {
                    Tableload.StrucCTblSection section = iterSection.Current.Value;
                    SectionUnitInfo sectionUnitInfo = new SectionUnitInfo();

                    sectionUnitInfo.sectionID = iterSection.Current.Key;
                    sectionUnitInfo.name = section.m_strDescSection;
                    sectionUnitInfo.maxStar = section.m_nStar;
                    sectionUnitInfo.sectionSpriteName = section.m_strSectionIcon;
                    sectionUnitInfo.smallIcon = section.m_strSmallSectionIcon;
                    sectionUnitInfo.smallNum = section.m_strSectionNumIcon;
                    sectionUnitInfo.sectionAIType = section.m_strSectionAIType;
                    sectionUnitInfo.firstSectionItemDataList = ItemData.UnpackItemDatas(section.m_strFristReward);
                    sectionUnitInfo.loopSeasonItemDataList = ItemData.UnpackItemDatas(section.m_strLoopMonthReward);

                    m_sectionIDList.Add(sectionUnitInfo.sectionID);
                    m_dictSectionData.Add(sectionUnitInfo.sectionID, sectionUnitInfo);
                }
            }
            m_sectionIDList.Sort();
        }

        /// <summary>
        /// Keeps every row in table order for GetForceSyncJudgeDis. forceSyncMinPing ends as the
        /// ping of the last leading row whose distances are both 0 or below, before the first row
        /// with a positive distance. Rows (50,0,0), (100,0,0), (150,1.2,0) give 100. If the first
        /// row already has a distance, the value stays 0, and if no row has one, it is the last
        /// row's ping.
        /// </summary>
        void ParseForceSyncData()
        {
            bool needSetMin = false;
            m_listForceSyncData.Clear();
            var iter = tablemgr.Instance.g_oTblForceSync.m_hTblForceSync.GetEnumerator();
            while (iter.MoveNext())
            {
                ForceSyncData syncData = new ForceSyncData();
                syncData.ping = iter.Current.Value.m_nping;
                syncData.disX = (float)iter.Current.Value.m_ddisX;
                syncData.disY = (float)iter.Current.Value.m_ddisY;

                m_listForceSyncData.Add(syncData);
                //计算Ping最小值

                if (!needSetMin)
                {
                    if (syncData.disX > 0 || syncData.disY > 0)
                    {
                        needSetMin = true;
                    }
                    else
                    {
                        forceSyncMinPing = syncData.ping;
                    }
                }
            }
        }

        public int GetForceSyncMinPing()
        {
            return forceSyncMinPing;
        }

        /// <summary>
        /// Returns the distances of the first row, in table order, whose ping is at least the given
        /// ping. With the rows above, 120 picks (1.2, 0). A ping above every row yields 0 for both.
        /// The table must list rising pings for this to pick the nearest band.
        /// </summary>
        public void GetForceSyncJudgeDis(long ping, out float disX, out float disY)
        {
            disX = 0;
            disY = 0;
            ForceSyncData syncData = null;
            for(int i = 0; i < m_listForceSyncData.Count; ++i)
            {
                syncData = m_listForceSyncData[i];
                if(ping <= syncData.ping)
                {
                    disX = syncData.disX;
                    disY = syncData.disY;
                    return;
                }
            }
        }
        /// <summary>
        //------------------------------------段位赛王者之战奖励数据解析----------------------------------
        /// </summary>
        void ParseKofReward()
        {
            m_listKofReward.Clear();
            var iter = tablemgr.Instance.g_oTblKofReward.m_hTblKofReward.GetEnumerator();
            while (iter.MoveNext())
            {
                Kof_Reward pkReward = new Kof_Reward();
                pkReward.strReward = iter.Current.Value.m_strReward;
                pkReward.min_score = iter.Current.Value.m_nScore;
                m_listKofReward.Add(pkReward);
            }
            int nCount = m_listKofReward.Count;
            for (int i = 0; i < nCount; i++)
            {
                if (i == nCount - 1)
                {
                    break;
                }
                if (i < nCount - 2)
                {
                    m_listKofReward[i].max_score = m_listKofReward[i + 1].min_score - 1;
                }
                else
                {
                    m_listKofReward[i].max_score = 0;
                }
            }
            m_listKofReward.Reverse();
        }

        /// <summary>
        /// Builds a new list on each call, in ascending section ID order.
        /// </summary>
        public List<SectionUnitInfo> GetSectionAllInfoList()
        {
            List<SectionUnitInfo> returnList = new List<SectionUnitInfo>();
            for (int i = 0; i < m_sectionIDList.Count; i++)
            {
                returnList.Add(GetSectionInfo(m_sectionIDList[i]));
            }
            return returnList;
        }

        public SectionUnitInfo GetSectionInfo(int curSectionId)
        {
            SectionUnitInfo tempUnitData = null;
            m_dictSectionData.TryGetValue(curSectionId, out tempUnitData);
            return tempUnitData;
        }

        /// <summary>
        /// Returns an empty string for an unknown ID, as GetSectionSpriteName does.
        /// </summary>
        public string GetSectionName(int curSectionId)
        {
            SectionUnitInfo tempUnitData = GetSectionInfo(curSectionId);
            if (tempUnitData != null)
            {
                return tempUnitData.name;
            }
            return "";
        }

        public string GetSectionSpriteName(int curSectionId)
        {
            SectionUnitInfo tempUnitData = GetSectionInfo(curSectionId);
            if (tempUnitData != null)
            {
                return tempUnitData.sectionSpriteName;
            }
            return "" ;
        }

        /// <summary>
        /// Compares with the largest kept ID, so any ID at or above it counts as the maximum.
        /// Throws when no section row passed the filter, because the list is then empty.
        /// </summary>
        public bool IsMaxSection(int sectionID)
        {
            return sectionID >= m_sectionIDList[m_sectionIDList.Count - 1];
        }
        /// <summary>
        /// Looks up exactly ID+1, so it returns null when the next ID is absent or was filtered
        /// out.
        /// </summary>
        public SectionUnitInfo GetNextSection(int nSectionID)
        {
            SectionUnitInfo tempUnitData = null;
            m_dictSectionData.TryGetValue(nSectionID + 1, out tempUnitData);
            return tempUnitData;
        }
    }

    public class SectionUnitInfo
    {
        public int sectionID;
        public string name;
        public int maxStar;
        public string sectionSpriteName;
        public string smallIcon;
        public string smallNum;
        public string sectionAIType;

        //条件奖励
        public List<ItemData> loopSeasonItemDataList;
        //首通奖励
        public List<ItemData> firstSectionItemDataList;
        
        /// <summary>
        /// Defaults to empty strings and empty lists. ParseSectionReward then replaces both lists
        /// with unpacked ones.
        /// </summary>
        public SectionUnitInfo()
        {
            sectionID = 0;
            maxStar = 0;
            name = "";
            sectionSpriteName = "";
            smallIcon = "";
            smallNum = "";
            sectionAIType = "";
            loopSeasonItemDataList = new List<ItemData>();
            firstSectionItemDataList = new List<ItemData>();
        }
    }

    public class PvmGroupShowParam
    {
        public int PvmType;//1：普通副本；2：精英副本；3：活动副本；5：守关副本；6：蓝颜副本
        public int FocusId;//定位点（0：默认定位到最新章节；none：不定位; 其他 具体的章节id）
    }
}
