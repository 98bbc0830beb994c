/*
 * Builds two lookups when Initialize runs. One maps each main-screen button type to the system IDs
 * tied to it, and it is hard-coded. The other maps each position key from the main-button table to
 * a sortId-ordered list of button configs. RefreshRedPont later walks every stored button, merges
 * the red-point entries it is given into each button, and broadcasts one refresh message. The
 * getters return the stored lists themselves, or null for unknown keys, so callers share and can
 * change the live data.
 */
using System.Collections.Generic;
using protocol;
using Tableload;
using DG;

namespace GameData
{
    public class MainViewData : StaticData
    {
        ///主界面按钮列表根据坐标存储映射列表
        private Dictionary<int, List<MainButtonInfo>> dictData = new Dictionary<int, List<MainButtonInfo>>();
        /// <summary>
        /// Types with no gating system hold a single ENSystemID.None entry instead of an empty
        /// list. HeroDevelop lists six systems and MoreFunction lists two.
        /// </summary>
        private Dictionary<MainViewButtonType, List<ENSystemID>> dictSys = new Dictionary<MainViewButtonType, List<ENSystemID>>();

        public override bool Initialize()
        {
            // Both tables are built before base.Initialize runs, and its result becomes the return
            // value.
            ParseSysData();
            ParseButtonData();
            return base.Initialize();
        }

        /// <summary>
        /// 构建主界面对应的系统开启id的映射
        /// </summary>
        private void ParseSysData()
        {
            // Clearing first lets this table be rebuilt without duplicate-key errors from Add.
            dictSys.Clear();
            dictSys.Add(MainViewButtonType.develop, new List<ENSystemID>() {ENSystemID.None});
            dictSys.Add(MainViewButtonType.platform, new List<ENSystemID>() {ENSystemID.None});
            dictSys.Add(MainViewButtonType.Kefu, new List<ENSystemID>() {ENSystemID.None});
            dictSys.Add(MainViewButtonType.SystemMore, new List<ENSystemID>() {ENSystemID.None});
            dictSys.Add(MainViewButtonType.Store, new List<ENSystemID>() {ENSystemID.SID_VIP});
            dictSys.Add(MainViewButtonType.Activity_normal, new List<ENSystemID>() {ENSystemID.SID_newPlayerReward});
            dictSys.Add(MainViewButtonType.Welfare, new List<ENSystemID>() {ENSystemID.SID_newPlayerReward});
            dictSys.Add(MainViewButtonType.GoldStore, new List<ENSystemID>() {ENSystemID.SID_All_STORE});
            dictSys.Add(MainViewButtonType.MouthVipCard,
                new List<ENSystemID>() {ENSystemID.SID_VIPPrivilegeWeal});
            dictSys.Add(MainViewButtonType.Recruit, new List<ENSystemID>() {ENSystemID.SID_DrawCard});
            dictSys.Add(MainViewButtonType.PassCard, new List<ENSystemID>() {ENSystemID.SID_BattlePass});
            dictSys.Add(MainViewButtonType.Activity_openSever,
                new List<ENSystemID>() {ENSystemID.SID_SeasonActivity});
            dictSys.Add(MainViewButtonType.Activity_newPlayer,
                new List<ENSystemID>() {ENSystemID.SID_NewbieActivity});
            dictSys.Add(MainViewButtonType.Activity1, new List<ENSystemID>() {ENSystemID.SID_SeasonActivity});
            dictSys.Add(MainViewButtonType.ChengZhangZhiLu,
                new List<ENSystemID>() {ENSystemID.SID_AchievementGrowUp});
            dictSys.Add(MainViewButtonType.Questionnarire,
                new List<ENSystemID>() {ENSystemID.SID_AnswerQuestion});
            dictSys.Add(MainViewButtonType.FristCharge, new List<ENSystemID>() {ENSystemID.SID_VIP});
            dictSys.Add(MainViewButtonType.ChuangGuan, new List<ENSystemID>() {ENSystemID.SID_ChuangGuan});
            dictSys.Add(MainViewButtonType.Challenge,
                new List<ENSystemID>() {ENSystemID.SID_TiaoZhan});
            dictSys.Add(MainViewButtonType.Competition,
                new List<ENSystemID>() {ENSystemID.SID_Competition});
            dictSys.Add(MainViewButtonType.JingJi, new List<ENSystemID>() {ENSystemID.SID_JingJi});
            dictSys.Add(MainViewButtonType.Hero, new List<ENSystemID>() {ENSystemID.SID_EntitySystem});
            dictSys.Add(MainViewButtonType.HeroDevelop,
                new List<ENSystemID>()
                {
                    ENSystemID.SID_DemonSpiritSystem, ENSystemID.SID_CampBook, ENSystemID.SID_FightSoul,
                    ENSystemID.SID_EquipBaoShi, ENSystemID.SID_FiveEleTalisman, ENSystemID.SID_MasterEquipSystem
                });
            dictSys.Add(MainViewButtonType.Guild, new List<ENSystemID>() {ENSystemID.SID_Guild});
            dictSys.Add(MainViewButtonType.ChuangGuanPrepare,
                new List<ENSystemID>() {ENSystemID.SID_BuddyEmbattle});
            dictSys.Add(MainViewButtonType.Mail, new List<ENSystemID>() {ENSystemID.SID_Mail});
            dictSys.Add(MainViewButtonType.ItemBag,
                new List<ENSystemID>() {ENSystemID.SID_ItemBag});
            dictSys.Add(MainViewButtonType.Friend, new List<ENSystemID>() {ENSystemID.SID_Chat});
            dictSys.Add(MainViewButtonType.Rank, new List<ENSystemID>() {ENSystemID.SID_Rank});
            dictSys.Add(MainViewButtonType.MoreFunction,
                new List<ENSystemID>() {ENSystemID.SID_Setting, ENSystemID.SID_EntitySystem});
            dictSys.Add(MainViewButtonType.Setting, new List<ENSystemID>() {ENSystemID.SID_Setting});
            dictSys.Add(MainViewButtonType.Practice, new List<ENSystemID>() {ENSystemID.SID_EntitySystem});
            dictSys.Add(MainViewButtonType.GrowthGuide, 
                new List<ENSystemID>() { ENSystemID.SID_AchievementDay });
            dictSys.Add(MainViewButtonType.demonSpirit,
                new List<ENSystemID>() { ENSystemID.SID_DemonSpiritSystem });
            dictSys.Add(MainViewButtonType.Collection, 
                new List<ENSystemID>() { ENSystemID.SID_CampBook});
            dictSys.Add(MainViewButtonType.FightSoul,
                new List<ENSystemID>() { ENSystemID.SID_FightSoul });
            dictSys.Add(MainViewButtonType.Gem,
                new List<ENSystemID>() { ENSystemID.SID_EquipBaoShi});
            dictSys.Add(MainViewButtonType.Talisman,
                new List<ENSystemID>() { ENSystemID.SID_FiveEleTalisman});
            dictSys.Add(MainViewButtonType.Equip,
                new List<ENSystemID>() { ENSystemID.SID_MasterEquipSystem});
            dictSys.Add(MainViewButtonType.InfoPanel, 
                new List<ENSystemID>() {ENSystemID.None});
            dictSys.Add(MainViewButtonType.baseInfo, 
                new List<ENSystemID>() {ENSystemID.None});
        }
        

        /// <summary>
        /// For each button, looks up each of its red-point IDs in the list and keeps the largest
        /// param and the largest type seen. For example, IDs [5,7], where 5 has param 3 and type 1
        /// and 7 has param 4 and type 2, give count 4 and type 2. When no ID matches, the count is
        /// 0 and the type is 0 cast to RedPointType. The cost is buttons × IDs × list length.
        /// </summary>
        public void RefreshRedPont(List<RedPoint> list)
        {
            //构建位置数据结构
            foreach (var item in dictData)
            {
                foreach (var info in item.Value)
                {
                    int max = 0;
                    int redType = 0;
                    foreach (var id in info.redPointId)
                    {
                        RedPoint redPoint = null;
                        foreach (var red in list)
                        {
                            // Only the first list entry with a given id counts; later duplicates
                            // are ignored.
                            if(red.id==id)
                            {
                                redPoint = red;
                                break;
                            }
                        }
                        if (redPoint != null)
                        {
                            if (max < redPoint.param)
                            {
                                max = redPoint.param;
                            }
                            if (redType < redPoint.type)
                            {
                                redType = redPoint.type;
                                // The count is reset only at the moment the type rises to Alarm. A
                                // later ID with a larger param can still raise max again
                                // afterwards.
                                if((RedPointType)redType == RedPointType.RedPointType_Alarm)
                                {
                                    max = 0;
                                }
                            }
                        }
                    }
                    // The red-point data is reset before the new count and type are written, so
                    // earlier values do not carry over.
                    info.redPoint = RedPointData.Clear;
                    info.redPoint.redPointCount = max;
                    info.redPoint.curRedPointType =  (RedPointType)redType;
                }
            }

            // Sent once per call after every button is updated, even when nothing changed.
            Global.Messenger.Broadcast(DgMsgID.DgMsg_RefreshMainUIRedPoint);
        }

        /// <summary>
        /// 格式化主按钮配置数据
        /// </summary>
        private void ParseButtonData()
        {
            // Keyed by position; each value is the group of rows for that position, and each group
            // becomes one list in dictData.
            var mainTmpDict = tablemgr.Instance.g_oTbMainButton.m_hTbMainButton;
            foreach (var item in mainTmpDict)
            {
                //位置信息列表
                List<MainButtonInfo> posList = new List<MainButtonInfo>();

                foreach (var row in item.Value)
                {
                    //非单元格剔除
                    if (row.m_nshowParam != 1)
                    {
                        continue;
                    }
                    var info = new MainButtonInfo();
                    // The raw trigger ID is cast straight to the enum with no range check.
                    info.type = (MainViewButtonType)row.m_ntriggerId;
                    info.icon = row.m_stricon;
                    info.clickParam = row.m_strclickParam;
                    info.name = row.m_strname;
                    info.objectName = row.m_strobjectName;
                    info.showParam = row.m_nshowParam;
                    info.lockState = row.m_nlockState;
                    info.sortId = row.m_nsortId;

                    var redDatas = row.m_strredPointId;
                    // Comma-separated IDs, each possibly wrapped in double quotes. For example,
                    // "\"12\",\"15\"" yields [12,15], while an empty field splits to one empty
                    // entry and adds nothing. int.Parse throws on any other non-numeric entry.
                    var redDataList = redDatas.Split(',');
                    
                    for (int i = 0; i < redDataList.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(redDataList[i]))
                        {
                            info.redPointId.Add(int.Parse(redDataList[i].Replace("\"", "")));
                        }
                    }

                    // Every button starts with count 0 and type None until RefreshRedPont runs.
                    info.redPoint = RedPointData.Clear;
                    info.redPoint.redPointCount = 0;
                    info.redPoint.curRedPointType = RedPointType.RedPointType_None;

                    info.soundId = row.m_strsoundId;
                    //添加到列表
                    posList.Add(info);
                }

                // Orders ascending by sortId, using SortInfo.
                posList.Sort(SortInfo);
                // The list is stored even when every row was skipped, so a known position can map
                // to an empty list.
                dictData.Add(item.Key, posList);
            }
        }

        /// <summary>
        /// 设置功能按钮是否状态
        /// </summary>
        public void SetButtonVisible(MainViewButtonType type, bool visible)
        {
            // Stops at the first button of this type across all positions, so any later button of
            // the same type keeps its old visibility. An unknown type changes nothing.
            foreach (var item in dictData)
            {
                foreach (var info in item.Value)
                {
                    if (info.type == type)
                    {
                        info.dynamicVisible = visible;

                        return;
                    }
                }
            }
        }

        private int SortInfo(MainButtonInfo info1, MainButtonInfo info2)
        {
            // Equal sortIds also return 1, so the sort decides the order of ties.
            return info1.sortId < info2.sortId ? -1 : 1;
        }

        /// <summary>
        /// 返回某个位置上的功能按钮数据
        /// </summary>
        /// <param name="pos">位置坐标</param>
        public List<MainButtonInfo> GetButtonInfoByPos(int pos)
        {
            // Returns the stored list itself, not a copy. Null means the position has no table
            // group.
            if (dictData.ContainsKey(pos))
            {
                return dictData[pos];
            }

            return null;
        }

        /// <summary>
        /// Null for types missing from the hard-coded table. For listed types, the live list is
        /// returned.
        /// </summary>
        public List<ENSystemID> GetSysidByType(MainViewButtonType type)
        {
            if (dictSys.ContainsKey(type))
            {
                return dictSys[type];
            }

            return null;
        }
    }
}
