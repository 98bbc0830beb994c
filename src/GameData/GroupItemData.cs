/*
 * Holds one player's progress for a single dungeon group: its id, open count, the reward chests
 * already claimed, and a map of CopyData keyed by copy id. The static AddData overloads build a
 * new instance from a server message (normal, nightmare, elite or guild), create copyDic, and
 * return null when the message carries no copies. The UpdateData overloads then merge later
 * messages into that existing map, updating known copies in place and adding new ones, so they
 * need an instance built by AddData first. The query methods read the map to total stars, pick the
 * last or next sweepable copy, and check claimed chests.
 */
using protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameData
{
    /// <summary>
    /// 副本组数据
    /// </summary>
    public class GroupItemData
    {
        /// <summary>
        /// Group id taken from whichever message last built or updated this instance; new CopyData
        /// entries are stamped with it.
        /// </summary>
        public int groupId = 0;
        /// <summary>
        /// Open count from the message; the guild overloads never set it, so guild groups keep 0.
        /// </summary>
        public int openCount = 0;
        public List<int> rewardDraweds = null;
        /// <summary>
        /// Copies keyed by copy id. Only the static AddData factories create it. Guild paths store
        /// GuildCopyData here.
        /// </summary>
        public Dictionary<int, CopyData> copyDic;
        /// <summary>
        /// Claimed chest entries as index and level pairs, read by HasGiveReward and extended
        /// through UpdateReward.
        /// </summary>
        public List<GroupReward> rewardchest;

        /// <summary>
        /// Merges a normal-group message. The chest list is rebuilt from scratch each time, but
        /// copies are merged: known ids are updated in place, new ids are added, and copies missing
        /// from the message stay in the map.
        /// </summary>
        public void UpdateData(PlayerCopyInfo arg)
        {
            groupId = arg.groupid;
            openCount = arg.open_count;
            // Reset before refilling so the chest list reflects only this message; UpdateReward
            // skips entries that Contains already finds, using GroupReward's own equality.
            rewardchest = new List<GroupReward>();
            List<GroupReward> reWList = arg.copy_reward_drawed;
            if (reWList != null && reWList.Count > 0)
            {
                int index, level;
                for (int i = 0; i < reWList.Count; i++)
                {
                    index = reWList[i].index;
                    level = reWList[i].level;
                    // A new GroupReward is built from each message entry's index and level, and
                    // that new object is what gets stored.
                    GroupReward group = new GroupReward();
                    group.index = index;
                    group.level = level;
                    UpdateReward(group);
                }
            }

            List<PropertyCopy> copyList = arg.copy_items;
            // copy_items is read without a null check, so the message must carry a list; an empty
            // one leaves the copies unchanged.
            for (int i = 0; i < copyList.Count; i++)
            {
                int copyid = copyList[i].id;
                CopyData cdata;
                if (copyDic.ContainsKey(copyid))
                {
                    cdata = copyDic[copyid];
                    cdata.UpdateData(copyList[i]);
                }
                else
                {
                    CopyData.AddData(copyList[i], out cdata);
                    // New copies take the groupId assigned at the top of this method, so that
                    // assignment has to come before this loop.
                    cdata.groupId = groupId;
                    copyDic.Add(copyid, cdata);
                }
            }
        }

        /// <summary>
        /// 噩梦副本数据更新
        /// </summary>
        /// <param name="arg"></param>
        public void UpdateData(NightmareTeamInfo arg)
        {
            // Same merge as the normal overload, but rewardchest is not touched.
            groupId = arg.group_id;
            openCount = arg.open_count;
            List<NightmareTeamCopyInfo> copyList = arg.copy_info;
            for (int i = 0; i < copyList.Count; i++)
            {
                int copyId = copyList[i].copy_id;
                CopyData cdata;
                if (copyDic.ContainsKey(copyId))
                {
                    cdata = copyDic[copyId];
                    cdata.UpdateData(copyList[i]);
                }
                else
                {
                    CopyData.AddData(copyList[i], out cdata);
                    cdata.groupId = groupId;
                    copyDic.Add(copyId, cdata);
                }
            }
        }

        /// <summary>
        /// 精英副本数据更新
        /// </summary>
        /// <param name="arg"></param>
        public void UpdateData(EliteTeamInfo arg)
        {
            // Elite version of the same merge; rewardchest is not touched.
            groupId = arg.group_id;
            openCount = arg.open_count;
            List<EliteTeamCopyInfo> copyList = arg.copy_info;
            for (int i = 0; i < copyList.Count; i++)
            {
                int copyId = copyList[i].copy_id;
                CopyData cdata;
                if (copyDic.ContainsKey(copyId))
                {
                    cdata = copyDic[copyId];
                    cdata.UpdateData(copyList[i]);
                }
                else
                {
                    CopyData.AddData(copyList[i], out cdata);
                    cdata.groupId = groupId;
                    copyDic.Add(copyId, cdata);
                }
            }
        }

        /// <summary>
        /// Merges a guild group message. A null message or a null copy list changes nothing. An
        /// empty list clears every copy. Otherwise copies are upserted as GuildCopyData and none
        /// are removed. openCount is not set.
        /// </summary>
        public void UpdateData(GuildGroupInfo arg)
        {
            if (arg == null) return;
            
            List<GuildCopyInfo> copyList = arg.copy_list;
            if (copyList == null) return;
            
            groupId = arg.id;
            if (copyList.Count == 0) {
                copyDic.Clear();
            }
            for (int i = 0; i < copyList.Count; i++)
            {
                int copyId = copyList[i].id;
                GuildCopyData cdata;
                if (copyDic.ContainsKey(copyId))
                {
                    // The stored entry is cast to GuildCopyData, so every entry in a guild group
                    // must have been created through a guild path.
                    cdata = copyDic[copyId] as GuildCopyData;
                    cdata.UpdateData(copyList[i]);
                }
                else
                {
                    GuildCopyData.AddData(copyList[i], out cdata);
                    cdata.groupId = groupId;
                    copyDic.Add(copyId, cdata);
                }
            }
        }

        /// <summary>
        /// Applies a progress update for one guild copy. The progress argument becomes the copy's
        /// dayProgress, and UpdateCopyData raises the stored progress only when the new value is
        /// larger. The groupId parameter is used only when the copy is new; existing entries keep
        /// their own group id.
        /// </summary>
        public void UpdateSingleGuildCopyData(int groupId,int copyId, int progress,bool isloop) {
            GuildCopyData cdata = null;
            if (copyDic.ContainsKey(copyId))
            {
                cdata = copyDic[copyId] as GuildCopyData;
                cdata.UpdateCopyData(copyId, progress, isloop);
            }
            else {
                GuildCopyData.AddData(groupId, copyId, progress, out cdata);
                copyDic.Add(copyId, cdata);
            }
        }

        /// <summary>
        /// Builds a group from a normal-group message. Chest entries are collected first, but a
        /// null or empty copy list still makes gData null, so callers must treat null as "no
        /// group".
        /// </summary>
        public static void AddData(PlayerCopyInfo arg, out GroupItemData gData)
        {
            GroupItemData groupdata = new GroupItemData();
            groupdata.groupId = arg.groupid;
            groupdata.openCount = arg.open_count;
            groupdata.copyDic = new Dictionary<int, CopyData>();
            groupdata.rewardchest = new List<GroupReward>();
            List<GroupReward> reWList = arg.copy_reward_drawed;
            if (reWList != null && reWList.Count > 0)
            {
                for (int i = 0; i < reWList.Count; i++)
                {
                    GroupReward ne = new GroupReward();
                    ne.index = reWList[i].index;
                    ne.level = reWList[i].level;
                    // Repeated chest entries in the message are dropped, as judged by
                    // GroupReward's equality.
                    if (!groupdata.rewardchest.Contains(ne))
                        groupdata.rewardchest.Add(ne);
                }
            }

            List<PropertyCopy> copyList = arg.copy_items;
            if (copyList == null || copyList.Count == 0)
            {
                gData = null;
                return;
            }

            for (int i = 0; i < copyList.Count; i++)
            {
                int copyid = copyList[i].id;
                CopyData cdata;
                // Copy ids must be unique in the message. Dictionary.Add throws ArgumentException
                // on a repeated key, whereas the UpdateData overloads check ContainsKey first.
                CopyData.AddData(copyList[i], out cdata);
                cdata.groupId = groupdata.groupId;
                groupdata.copyDic.Add(copyid, cdata);
            }
            gData = groupdata;
        }

        /// <summary>
        /// Nightmare factory. No chest list is created, so rewardchest stays null: UpdateReward
        /// ignores calls and HasGiveReward returns false for this group.
        /// </summary>
        public static void AddData(NightmareTeamInfo arg, out GroupItemData gData)
        {
            GroupItemData groupdata = new GroupItemData();
            groupdata.groupId = arg.group_id;
            groupdata.openCount = arg.open_count;
            groupdata.copyDic = new Dictionary<int, CopyData>();
            List<NightmareTeamCopyInfo> copyList = arg.copy_info;
            if (copyList == null || copyList.Count == 0)
            {
                gData = null;
                return;
            }

            for (int i = 0; i < copyList.Count; i++)
            {
                int copyId = copyList[i].copy_id;
                CopyData cdata;
                CopyData.AddData(copyList[i], out cdata);
                cdata.groupId = groupdata.groupId;
                groupdata.copyDic.Add(copyId, cdata);
            }
            gData = groupdata;
        }

        /// <summary>
        /// 精英副本
        /// </summary>
        /// <param name="arg"></param>
        /// <param name="gData"></param>
        public static void AddData(EliteTeamInfo arg, out GroupItemData gData)
        {
            // Elite factory. Like the nightmare one, it leaves rewardchest null and returns null
            // when copy_info is null or empty.
            GroupItemData groupdata = new GroupItemData();
            groupdata.groupId = arg.group_id;
            groupdata.openCount = arg.open_count;
            groupdata.copyDic = new Dictionary<int, CopyData>();
            List<EliteTeamCopyInfo> copylist = arg.copy_info;
            if (copylist == null || copylist.Count == 0)
            {
                gData = null;
                return;
            }

            for (int i = 0; i < copylist.Count; i++)
            {
                int copyId = copylist[i].copy_id;
                CopyData cdata;
                CopyData.AddData(copylist[i], out cdata);
                cdata.groupId = groupdata.groupId;
                groupdata.copyDic.Add(copyId, cdata);
            }
            gData = groupdata;
        }

        /// <summary>
        /// 公会
        /// </summary>
        /// <param name="arg"></param>
        /// <param name="gData"></param>
        public static void AddData(GuildGroupInfo arg, out GroupItemData gData)
        {
            // Guild factory. It returns null for a null message or a null or empty copy list,
            // unlike the guild UpdateData, which treats an empty list as clearing the group.
            // openCount and rewardchest keep their defaults of 0 and null.
            if (arg == null)
            {
                gData = null;
                return;
            }
                
            List<GuildCopyInfo> copylist = arg.copy_list;
            if (copylist == null || copylist.Count == 0)
            {
                gData = null;
                return;
            }
            GroupItemData groupdata = new GroupItemData();
            groupdata.groupId = arg.id;
            groupdata.copyDic = new Dictionary<int, CopyData>();
            for (int i = 0; i < copylist.Count; i++)
            {
                int copyId = copylist[i].id;
                GuildCopyData cdata;
                GuildCopyData.AddData(copylist[i], out cdata);
                // GuildCopyData.AddData does not set groupId from the message, so it is stamped
                // here.
                cdata.groupId = groupdata.groupId;
                int progress = copylist[i].progress;

                groupdata.copyDic.Add(copyId, cdata);
            }
            gData = groupdata;
        }

        /// <summary>
        /// Creates a guild group holding one copy built from bare ids and daily progress. Inside
        /// GuildCopyData.AddData the copy's progress becomes max(0, dayProgress).
        /// </summary>
        public static void AddData(int groupId, int copyId,int dayProgress, out GroupItemData gData)
        {
            GroupItemData groupdata = new GroupItemData();
            groupdata.groupId = groupId;
            groupdata.copyDic = new Dictionary<int, CopyData>();
            int id = copyId;
            GuildCopyData cdata;
            GuildCopyData.AddData(groupId,copyId, dayProgress, out cdata);
            groupdata.copyDic.Add(id, cdata);
            gData = groupdata;
        }

       
        /// <summary>
        /// 取副本数据
        /// </summary>
        /// <param name="copyId"></param>
        /// <returns></returns>
        public void GetCopyData(int copyId, out CopyData cdata)
        {
            // Sets cdata to null when the id is absent, so callers test for null instead of
            // catching KeyNotFoundException.
            if (copyDic.ContainsKey(copyId))
            {
                cdata = copyDic[copyId];                
            }
            else cdata = null;
        }

        /// <summary>
        ///计算副本组的星数 
        /// </summary>
        /// <returns></returns>
        public int GetStarNum(NewCopyLevel copyLevel = NewCopyLevel.NormalLevel)
        {
            int starnum = 0;
            foreach (KeyValuePair<int,CopyData> cdata in copyDic)
            {
                CopyData data = cdata.Value;
                int v = 0;
                StarDefine copystar = StarDefine.NoneStar;
                // For each copy, scans its level infos and keeps the star value of the last entry
                // whose copyLevel equals the requested level; a copy with no such entry counts as
                // NoneStar.
                for (int i = 0; i < data.copyLevelInfos.Count; i++)
                {
                    if (data.copyLevelInfos[i].copyLevel == (int)copyLevel)
                    {
                        copystar = (StarDefine)data.copyLevelInfos[i].star;
                    }
                }
                // Turns the star flag into a count: PerfectStar is 3, the single stars 1, the
                // pairs 2, anything else 0. Example: three copies at PerfectStar, SecondStar and
                // NoneStar give 3 + 1 + 0 = 4.
                switch  (copystar)
                {
                    case StarDefine.PerfectStar:
                        v = 3;
                        break;
                    case StarDefine.FirstStar:
                    case StarDefine.SecondStar:
                    case StarDefine.ThirdStar:
                        v = 1;
                        break;
                    case StarDefine.FirstSecondStar:
                    case StarDefine.FirstThirdStar:
                    case StarDefine.SecondThirdStar:
                        v = 2;
                        break;
                    default:
                        v = 0;
                        break;
                }

                starnum += v;
            }
            return starnum;
        }

        /// <summary>
        /// 获取当前最后一个cData
        /// </summary>
        /// <returns></returns>
        public CopyData GetLastCopyData()
        {
            // Walks the whole map and keeps the last value seen, so the result is the final entry
            // in the dictionary's enumeration order; an empty map gives null.
            CopyData cData=null;
            if (copyDic == null) return null;
            foreach (var item in copyDic)
            {

                cData = item.Value;
            }
            return cData;
        }

        /// <summary>
        /// 获取copyData的对象个数
        /// </summary>
        /// <returns></returns>
        public int GetCopyDataCount()
        {
            if (copyDic == null) return 0;
            return copyDic.Count;
        }


        /// <summary>
        /// 取到最后一个可扫荡副本id
        /// </summary>
        /// <returns></returns>
        public int GetLastCopyID(NewCopyLevel level = NewCopyLevel.NormalLevel)
        {
            int id = 0;
            if (copyDic.Count > 0)
            {
                // This is the fallback when no copy has an entry at the level position: the first
                // entry's id, or 0 for an empty map.
                id = copyDic.FirstOrDefault().Value.copyId;
            }
            // The level enum value is used as a position in copyLevelInfos; it is not compared
            // with copyLevel the way GetStarNum does.
            int levelIndex = (int)level;
            foreach (var item in copyDic)
            {
                if (item.Value.copyLevelInfos.Count > levelIndex)
                {
                    // Returns the first copy whose star at that position is 0; if every copy has
                    // stars, it ends on the last copy that has the position. Example: A (star 3),
                    // B (star 0), C (star 0) gives B; with only A and B, both starred, it gives B.
                    if (item.Value.copyLevelInfos[levelIndex].star == 0)
                    {
                        id = item.Value.copyId;
                        break;
                    }
                    else
                    {
                        id = item.Value.copyId;
                    }
                }
            }
            return id;
        }


        /// <summary>
        /// Star count of the last copy in enumeration order, read from its levelInfo rather than a
        /// per-level list, using the same 3/2/1/0 mapping as GetStarNum. The map must hold at least
        /// one copy.
        /// </summary>
        public int GetLastCopyStarNum()
        {
            List<CopyData> copyDatas = new List<CopyData>();
            foreach (var item in copyDic)
            {
                copyDatas.Add(item.Value);
            }
            int index=copyDatas.Count;
            CopyData copyData = copyDatas[index-1];
            int star=0;
            switch ((StarDefine)copyData.levelInfo.star)
            {
                case StarDefine.PerfectStar:
                    star = 3;
                    break;
                case StarDefine.FirstStar:
                case StarDefine.SecondStar:
                case StarDefine.ThirdStar:
                    star = 1;
                    break;
                case StarDefine.FirstSecondStar:
                case StarDefine.FirstThirdStar:
                case StarDefine.SecondThirdStar:
                    star = 2;
                    break;
                default:
                    break;
            }
            return star;
        }

        /// <summary>
        /// Adds a chest entry unless Contains already finds it. A null list, as left by the
        /// nightmare, elite and guild factories, ignores the call.
        /// </summary>
        public void UpdateReward(GroupReward nReward)
        {
            if (rewardchest == null) return;
            if (!rewardchest.Contains(nReward))
            {
                rewardchest.Add(nReward);
            }
        }

        /// <summary>
        /// Linear scan that needs both index and level to match; level defaults to 0. Returns false
        /// when the group has no chest list.
        /// </summary>
        public bool HasGiveReward(int index,int level=0)
        {
            if (rewardchest == null)
                return false;
            for (int i = 0; i < rewardchest.Count; i++)
            {
                if (rewardchest[i].level == level && rewardchest[i].index == index)
                    return true;
            }
            return false;
        }
    }

}
