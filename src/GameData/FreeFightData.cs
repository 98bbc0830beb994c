/*
 * Turns the fight map, fight type, two buddy hero tables and the room position table into lookups
 * for free-fight modes, mostly keyed by MatchType. Initialize runs four parses in order. The map,
 * type and room-position parses drop their table references afterward; the hero parse does not.
 * The hero parse also reads icon data from DataLayer's entity templates, so that data must already
 * be loaded. Queries use dictionary lookups or linear scans and return null, or
 * RoomPos.PrepareBattle, when nothing matches.
 */
using System;
using System.Collections.Generic;
using Tableload;

namespace GameData
{
    /// <summary>
    /// Pairs a notification type with the protobuf message that carries it.
    /// </summary>
    public class FF_NTFUnit
    {
        public EFFNtfType type;
        public ProtoBuf.IExtensible ntf;
    }

    /// <summary>
    /// One selectable hero for a free-fight mode, built from a buddy table row plus the hero
    /// template it points to.
    /// </summary>
    public class FreeFightHeroUnitData
    {
        public int template_id;
        public string name;
        public bool superHero;

        public int camp;
        /// <summary>
        /// Third ';'-separated part of the template's strCharactHead. It stays null when that
        /// string has fewer than three parts.
        /// </summary>
        public string spr_bust;
        public string atlas_icon;
        public string spr_icon;
        public int sortID;
    }

    public class FreeFightModeUnitData
    {
        public int nMatchType;

        public int nSystemId;
        public int nSortId;
        public string strName;

        // 列表页面，模式按钮图片
        public string strPic;

        // 详情页背景图
        public string strTitlePic;

        //参与人数区域的图片
        public string strListPic;
    }

    public class FreeFightMapUnitData
    {
        public int nMatchID;
        public bool bIsOpen;
        public string strName;
        public string strShowDesc;
        public string strSmallPic;
        public string strBigPic;
        public string strListPic;
    }

    /// <summary>
    /// 自由竞技场
    /// </summary>
    public class FreeFightData : StaticData
    {
        /// <summary>
        /// Every map row, open or closed, keyed by nMatchID across all groups.
        /// </summary>
        private Dictionary<int, FreeFightMapUnitData> dictMapData = new Dictionary<int, FreeFightMapUnitData>();

        /// <summary>
        /// Only open maps, grouped by the map table's outer key cast to MatchType.
        /// </summary>
        private Dictionary<MatchType, List<FreeFightMapUnitData>> allMatchOpenMapDict = new Dictionary<MatchType, List<FreeFightMapUnitData>>();

        private List<FreeFightModeUnitData> allModeList = new List<FreeFightModeUnitData>();

        /// <summary>
        /// Filled only for MTP_FreeFight_1v1 and MTP_FreeFight_2v2.
        /// </summary>
        private Dictionary<MatchType, Dictionary<int, FreeFightHeroUnitData>> m_dictAllMatchHero = new Dictionary<MatchType, Dictionary<int, FreeFightHeroUnitData>>();

        /// <summary>
        /// Room position rows grouped by the room position table's outer key cast to MatchType.
        /// </summary>
        private Dictionary<MatchType, List<RoomPosConfig>> dictRoomPosConfig = new Dictionary<MatchType, List<RoomPosConfig>>();

        /// <summary>
        /// One Sorter shared by all comparisons; OnSortShowItem clears and refills it on every
        /// call.
        /// </summary>
        private Sorter m_sorter = new Sorter();

        /// <summary>
        /// The collections are created at declaration and never cleared, so each parse is meant to
        /// run once. A repeat call would hit duplicate keys or the nulled tables.
        /// </summary>
        public override bool Initialize()
        {
            ParseFreeFightMapData();
            ParseFreeFightTypeData();
            ParseFreeFightSelectHeroData();
            ParseRoomPosConfigData();
            return base.Initialize();
        }

        /// <summary>
        /// 解析本地 地图表
        /// </summary>
        private void ParseFreeFightMapData()
        {
            var iter = tablemgr.Instance.g_oTblFightMap.m_hTblFightMap;
            foreach (var item in iter)
            {
                var mapList = new List<FreeFightMapUnitData>();
                foreach (var iter2 in item.Value)
                {
                    var unit = new FreeFightMapUnitData();
                    unit.nMatchID = iter2.m_nMatchID;
                    // Any nonzero m_nOpen counts as open.
                    unit.bIsOpen = iter2.m_nOpen != 0;
                    unit.strName = iter2.m_strName;
                    unit.strShowDesc = iter2.m_strShowDesc;
                    unit.strSmallPic = iter2.m_strSmallPic;
                    unit.strBigPic = iter2.m_strBigPic;
                    unit.strListPic = iter2.m_strListPic;

                    // nMatchID must be unique across all groups, or Add throws ArgumentException.
                    dictMapData.Add(unit.nMatchID, unit);
                    if (unit.bIsOpen)
                    {
                        mapList.Add(unit);
                    }
                }

                // Every group gets an entry, even when none of its maps are open, in which case
                // its list is empty.
                allMatchOpenMapDict.Add((MatchType)item.Key, mapList);
            }
            tablemgr.Instance.g_oTblFightMap = null;
        }

        /// <summary>
        /// 解析 玩法模式表
        /// </summary>
        private void ParseFreeFightTypeData()
        {
            var typeTblDict =tablemgr.Instance.g_oTblFightType.m_hTblFightType;
            foreach (var item in typeTblDict)
            {
				var typeTbl = item.Value;
				var modeData = new FreeFightModeUnitData();
                modeData.nMatchType = typeTbl.m_nMatchType;
                modeData.nSystemId = typeTbl.m_nSystemId;
                modeData.strName = typeTbl.m_strName;
                modeData.nSortId = typeTbl.m_nSort;
                modeData.strPic = typeTbl.m_strPic;
                modeData.strTitlePic = typeTbl.m_strTitlePic;
                modeData.strListPic = typeTbl.m_strListPic;

                allModeList.Add(modeData);
            }

            // Orders the mode list by nSortId through OnSortShowItem. List.Sort is not stable, so
            // modes with equal sort IDs may end up in any order.
            allModeList.Sort(OnSortShowItem);
            tablemgr.Instance.g_oTblFightType = null;
        }

        /// <summary>
        /// A null item is reported as equal to anything. Otherwise the result comes from a single
        /// rule on nSortId.
        /// </summary>
        private int OnSortShowItem(FreeFightModeUnitData item1, FreeFightModeUnitData item2)
        {
            if (item1 == null || item2 == null)
                return 0;
            m_sorter.Clear();
            m_sorter.AddSortRule<int>(item1.nSortId, item2.nSortId, true);
            return m_sorter.DoSort();
        }

        /// <summary>
        /// 解析 模式英雄数据
        /// </summary>
        private void ParseFreeFightSelectHeroData()
        {
            // Each hero's icon atlas, icon and bust sprite come from the entity template that
            // matches its m_nTemplateID.
            var entityData = DataLayer.Instance.entityTempData;
            #region 1v1
			var buddydict = tablemgr.Instance.g_oTblBuddyFreeFight.m_hTblBuddyFreeFight;
            Dictionary<int, FreeFightHeroUnitData> dict = new Dictionary<int, FreeFightHeroUnitData>();
            foreach (var item in buddydict)
            {
				var lbYFData = item.Value;
				var unitData = new FreeFightHeroUnitData();
                unitData.template_id = lbYFData.m_nTemplateID;
                unitData.sortID = lbYFData.m_nSortID;
                unitData.name = lbYFData.m_strName;
                unitData.camp = lbYFData.m_nCamp;
                // Convert.ToBoolean on an integer gives true for any nonzero value.
                unitData.superHero = Convert.ToBoolean(lbYFData.m_nSuperHero);
                var tplData = entityData.GetheroTempData(lbYFData.m_nTemplateID);
                unitData.atlas_icon = tplData.strIconAtlas;
                unitData.spr_icon = tplData.stricon;
                // For example, "head_a;head_b;bust_c" gives spr_bust "bust_c". Parts after the
                // third are ignored.
                string[] headIcons = tplData.strCharactHead.Split(';');
                if(headIcons.Length >= 3)
                {
                    unitData.spr_bust = headIcons[2];
                }
                
                // Keyed by template ID, so the same template twice in one table throws
                // ArgumentException.
                dict.Add(unitData.template_id, unitData);
            }
            m_dictAllMatchHero.Add(MatchType.MTP_FreeFight_1v1, dict);
            #endregion

            #region 2v2
			// Same conversion as the 1v1 block, applied to the 2v2 buddy table and stored under
			// MTP_FreeFight_2v2.
			var buddy2V2dict = tablemgr.Instance.g_oTblBuddyFreeFight2v2.m_hTblBuddyFreeFight2v2;
            Dictionary<int, FreeFightHeroUnitData> dict2 = new Dictionary<int, FreeFightHeroUnitData>();
            foreach (var item in buddy2V2dict)
            {
                var lbYFData = item.Value;
                var unitData = new FreeFightHeroUnitData();
                unitData.template_id = lbYFData.m_nTemplateID;
                unitData.sortID = lbYFData.m_nSortID;
                unitData.name = lbYFData.m_strName;
                unitData.camp = lbYFData.m_nCamp;
                unitData.superHero = Convert.ToBoolean(lbYFData.m_nSuperHero);
                var tplData = entityData.GetheroTempData(lbYFData.m_nTemplateID);
                unitData.atlas_icon = tplData.strIconAtlas;
                unitData.spr_icon = tplData.stricon;
                string[] headIcons = tplData.strCharactHead.Split(';');
                if (headIcons.Length >= 3)
                {
                    unitData.spr_bust = headIcons[2];
                }

                dict2.Add(unitData.template_id, unitData);
            }
            m_dictAllMatchHero.Add(MatchType.MTP_FreeFight_2v2, dict2);
            #endregion
		}

        /// <summary>
        /// 解析 本地配置的 准备界面用于填充的头像和名字位置
        /// </summary>
        private void ParseRoomPosConfigData()
        {
			// Each outer key groups the position rows of one MatchType.
			var posdict = tablemgr.Instance.g_oTblRoomPos.m_hTblRoomPos;
			foreach (var item in posdict)
			{
				var posList = new List<RoomPosConfig>();
				foreach (var item2 in item.Value)
				{
					var config = new RoomPosConfig();
					config.camp = item2.m_nCamp;
					config.posIndex = item2.m_nPosIndex;
					config.roomPos = item2.m_nRoomPos;
					config.pFlag_ugui = item2.m_strPflag_UG;
					// pFlag_ngui always has two entries, taken from the first two ';'-separated
					// parts of m_strPflag_NG. For example, "flagL;flagR" gives "flagL" and
					// "flagR". A value without ';' throws IndexOutOfRangeException, and extra
					// parts are dropped.
					config.pFlag_ngui = new string[2];
                    string[] pFlags = item2.m_strPflag_NG.Split(';');
                    config.pFlag_ngui[0] = pFlags[0];
					config.pFlag_ngui[1] = pFlags[1];

					posList.Add(config);
				}
				dictRoomPosConfig.Add((MatchType)item.Key, posList);
			}
			tablemgr.Instance.g_oTblRoomPos = null;
		}

        /// <summary>
        /// Returns the stored list, already sorted during Initialize. Changes made by the caller
        /// affect later lookups.
        /// </summary>
        public List<FreeFightModeUnitData> GetAllFightType()
        {
            return allModeList;
        }

        /// <summary>
        /// Linear scan in sort order; the first mode whose nMatchType equals the enum's integer
        /// value wins.
        /// </summary>
        public FreeFightModeUnitData GetFightModeUnitData(MatchType type)
        {
            foreach (var item in allModeList)
            {
                if(item.nMatchType == (int)type)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Null for any type other than the two hero groups.
        /// </summary>
        public Dictionary<int, FreeFightHeroUnitData> GetAllHeroByType(MatchType type)
        {
            Dictionary<int, FreeFightHeroUnitData> dict = null;
            m_dictAllMatchHero.TryGetValue(type, out dict);
            return dict;
        }

        public FreeFightHeroUnitData GetHeroDataByType(MatchType type, int tempId)
        {
            Dictionary<int, FreeFightHeroUnitData> dict = null;
            m_dictAllMatchHero.TryGetValue(type, out dict);

            if (dict != null && dict.ContainsKey(tempId))
            {
                return dict[tempId];
            }
            return null;
        }

        /// <summary>
        /// Open maps only. The result is null for an unknown group and may be an empty list for a
        /// known one.
        /// </summary>
        public List<FreeFightMapUnitData> GetAllMapByMatchType(MatchType type)
        {
            List<FreeFightMapUnitData> list = null;
            allMatchOpenMapDict.TryGetValue(type, out list);

            return list;
        }

        /// <summary>
        /// Finds closed maps too, since dictMapData holds every row.
        /// </summary>
        public FreeFightMapUnitData GetMapDataById(int matchId)
        {
            FreeFightMapUnitData data = null;
            dictMapData.TryGetValue(matchId, out data);
            return data;
        }

        /// <summary>
        /// Returns the first row in table order that matches both camp and position index.
        /// </summary>
        public RoomPosConfig GetPConfig(MatchType type, int targetCamp, int posIndex)
        {
            List<RoomPosConfig> posList = null;
            if(dictRoomPosConfig.TryGetValue(type, out posList))
            {
                for (int i = 0; i < posList.Count; i++)
                {
                    if(posList[i].camp == targetCamp && posList[i].posIndex == posIndex)
                    {
                        return posList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on the stored roomPos integer against the enum's value instead of on camp and
        /// index.
        /// </summary>
        public RoomPosConfig GetPConfig(MatchType type, RoomPos pos)
        {
            List<RoomPosConfig> posList = null;
            if (dictRoomPosConfig.TryGetValue(type, out posList))
            {
                for (int i = 0; i < posList.Count; i++)
                {
                    if (posList[i].roomPos == (int)pos)
                    {
                        return posList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as the first GetPConfig overload, but returns the position cast to RoomPos.
        /// RoomPos.PrepareBattle is the fallback when the type or slot is not found.
        /// </summary>
        public RoomPos GetPosByTypeCamp(MatchType type, int targetCamp, int posIndex)
        {
            List<RoomPosConfig> posList = null;
            if (dictRoomPosConfig.TryGetValue(type, out posList))
            {
                for (int i = 0; i < posList.Count; i++)
                {
                    if (posList[i].camp == targetCamp && posList[i].posIndex == posIndex)
                    {
                        return (RoomPos)posList[i].roomPos;
                    }
                }
            }
            return RoomPos.PrepareBattle;
        }
    }

    /// <summary>
    /// 本地模式、准备界面、玩家对应的UGUI和NGUI界面上的位置，此数据需要额外添加静态数据表
    /// </summary>
    public class RoomPosConfig
    {
        /// <summary>
        /// Compared with the targetCamp argument in the lookups.
        /// </summary>
        public int camp;
        public int posIndex;
        public int roomPos;
        public string pFlag_ugui;
        /// <summary>
        /// Always two entries when built by ParseRoomPosConfigData.
        /// </summary>
        public string[] pFlag_ngui;
    }
}
