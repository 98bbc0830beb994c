/*
 * Keeps one player's progress on a copy as it arrives in protocol messages. A CopyData is built by
 * one of the static AddData factories and later refreshed in place by the matching UpdateData
 * overload. Each family has an overload for PropertyCopy, for NightmareTeamCopyInfo and for
 * EliteTeamCopyInfo. levelInfo holds the copy's overall record, and copyLevelInfos holds one
 * record per difficulty level; only PropertyCopy messages fill that list. The getters read star
 * and battle counts by looking up a level in copyLevelInfos, then fall back to levelInfo or to
 * zero.
 */
using System.Collections.Generic;
using protocol;

namespace GameData
{
    public class CopyData
    {
        public int groupId = 0;
        public int copyId = 0;
        public int levelCount = 0;
        /// <summary>
        /// sLevelInfo is a struct held by value, so the UpdateData overloads write its fields
        /// directly instead of replacing it.
        /// </summary>
        public sLevelInfo levelInfo;
        /// <summary>
        /// Per-level records matched by copyLevel; the team-copy AddData factories leave this list
        /// empty.
        /// </summary>
        public List<sLevelInfo> copyLevelInfos = new List<sLevelInfo>();

        /// <summary>
        /// When level_info is absent, levelInfo keeps its earlier values. When level_infos is
        /// absent, the per-level list is left untouched, but a present list, even an empty one,
        /// replaces it completely.
        /// </summary>
        public void UpdateData(PropertyCopy arg)
        {
            copyId = arg.id;
            LevelCopy levelcopy = arg.level_info;
            if (levelcopy != null)
            {
                // levelCount is set from the star value here as well.
                levelCount = levelcopy.star;
                levelInfo.bActive = true;
                levelInfo.star = levelcopy.star;
                levelInfo.times = levelcopy.times;
                levelInfo.resettimes = levelcopy.reset_times;
                levelInfo.three_star_reward_received = levelcopy.three_star_reward_received;
            }
            if (null != arg.level_infos)
            {
                if (null == copyLevelInfos)
                    copyLevelInfos = new List<sLevelInfo>();

                // Clearing before the rebuild stops levels that the server no longer sends from
                // surviving.
                copyLevelInfos.Clear();
                for (int i = 0; i < arg.level_infos.Count; i++)
                {
                    sLevelInfo info;
                    info.bActive = true;
                    info.star = arg.level_infos[i].star;
                    info.times = arg.level_infos[i].times;
                    info.resettimes = arg.level_infos[i].reset_times;
                    info.three_star_reward_received = arg.level_infos[i].three_star_reward_received;
                    info.copyLevel = arg.level_infos[i].level;
                    copyLevelInfos.Add(info);
                }
            }
        }

        /// <summary>
        /// Team-copy messages carry no per-level data, so only copyId and the overall levelInfo
        /// change.
        /// </summary>
        public void UpdateData(NightmareTeamCopyInfo arg)
        {
            copyId = arg.copy_id;
            levelInfo.bActive = true;
            levelInfo.star = arg.star;
            levelInfo.times = arg.battle_times;
            levelInfo.resettimes = arg.reset_times;
            levelInfo.three_star_reward_received = arg.three_star_reward_received;
        }

        public void UpdateData(EliteTeamCopyInfo arg)
        {
            copyId = arg.copy_id;
            levelInfo.bActive = true;
            levelInfo.star = arg.star;
            levelInfo.times = arg.battle_times;
            levelInfo.resettimes = arg.reset_times;
            levelInfo.three_star_reward_received = arg.three_star_reward_received;
        }

        /// <summary>
        /// 获取通关评级，0--没打过，1：1*，2：2*，3：3*
        /// </summary>
        /// <returns></returns>
        public int GetStarLevel(int star)
        {
            int starLevel = 0;
            // PerfectStar maps to 3, any single-star flag to 1, any two-star combination to 2, and
            // anything else, including an unrecognised value, to 0.
            switch ((StarDefine)star)
            {
                case StarDefine.PerfectStar:
                    starLevel = 3;
                    break;
                case StarDefine.FirstStar:
                case StarDefine.SecondStar:
                case StarDefine.ThirdStar:
                    starLevel = 1;
                    break;
                case StarDefine.FirstSecondStar:
                case StarDefine.FirstThirdStar:
                case StarDefine.SecondThirdStar:
                    starLevel = 2;
                    break;
                default:
                    starLevel = 0;
                    break;
            }
            return starLevel;
        }


        /// <summary>
        /// Reads the overall levelInfo flag, not a per-level one.
        /// </summary>
        public bool IsThreeStarRewardGetted()
        {
            return levelInfo.three_star_reward_received;
        }
        /// <summary>
        /// Returns times from the first copyLevelInfos entry whose copyLevel equals leveltype.
        /// Returns 0 when the list is null or no entry matches, as for a team copy whose list is
        /// still empty.
        /// </summary>
        public int GetBattleTime(NewCopyLevel leveltype = NewCopyLevel.NormalLevel)
        {
            if (copyLevelInfos == null)
            {
                return 0;
            }
            for (int i = 0; i < copyLevelInfos.Count; i++)
            {
                if (copyLevelInfos[i].copyLevel == (int)leveltype)
                {
                    return copyLevelInfos[i].times;
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取通关评级，0--没打过，1：1*，2：2*，3：3*
        /// </summary>
        /// <returns></returns>
        public int GetStarLevel(NewCopyLevel levelType = NewCopyLevel.NormalLevel)
        {
            // Starts from the overall star value and overrides it with a matching level's star.
            // The loop does not stop at a match, so if several entries share a level, the last one
            // wins.
            int star = 0;
            star = levelInfo.star;
            for (int i = 0; i < copyLevelInfos.Count; i++)
            {
                if (copyLevelInfos[i].copyLevel == (int)levelType)
                {
                    star = copyLevelInfos[i].star;
                }
            }

            int starLevel = 0;
            switch ((StarDefine)star)
            {
                case StarDefine.PerfectStar:
                    starLevel = 3;
                    break;
                case StarDefine.FirstStar:
                case StarDefine.SecondStar:
                case StarDefine.ThirdStar:
                    starLevel = 1;
                    break;
                case StarDefine.FirstSecondStar:
                case StarDefine.FirstThirdStar:
                case StarDefine.SecondThirdStar:
                    starLevel = 2;
                    break;
                default:
                    starLevel = 0;
                    break;
            }
            return starLevel;
        }
        /// <summary>
        /// Builds a new CopyData from a PropertyCopy and hands it back through cData. Unlike
        /// UpdateData, this path also records copyLevel in levelInfo.
        /// </summary>
        public static void AddData(PropertyCopy arg, out CopyData cData)
        {
            CopyData data = new CopyData();
            data.copyId = arg.id;

            // Starting from a default struct leaves levelInfo all zero and inactive when
            // level_info is missing.
            data.levelInfo = new sLevelInfo();
            LevelCopy levelcopy = arg.level_info;
            if (levelcopy != null)
            {
                data.levelCount = levelcopy.star;
                sLevelInfo info;
                info.bActive = true;
                info.star = levelcopy.star;
                info.times = levelcopy.times;
                info.resettimes = levelcopy.reset_times;
                info.three_star_reward_received = levelcopy.three_star_reward_received;
                info.copyLevel = levelcopy.level;
                data.levelInfo = info;
            }
            if (null != arg.level_infos)
            {
                for (int i = 0; i < arg.level_infos.Count; i++)
                {
                    sLevelInfo info;
                    info.bActive = true;
                    info.star = arg.level_infos[i].star;
                    info.times = arg.level_infos[i].times;
                    info.resettimes = arg.level_infos[i].reset_times;
                    info.three_star_reward_received = arg.level_infos[i].three_star_reward_received;
                    info.copyLevel = arg.level_infos[i].level;
                    data.copyLevelInfos.Add(info);
                }
            }

            cData = data;
        }

        /// <summary>
        /// Team-copy factory: it fills only levelInfo and leaves copyLevelInfos empty, so per-level
        /// lookups fall back to levelInfo or return 0.
        /// </summary>
        public static void AddData(NightmareTeamCopyInfo arg, out CopyData cData)
        {
            CopyData data = new CopyData();
            data.copyId = arg.copy_id;

            data.levelInfo = new sLevelInfo();
            data.levelInfo.bActive = true;
            // Team copies take resettimes from the message here, as UpdateData does.
            data.levelInfo.resettimes = arg.reset_times;
            data.levelInfo.star = arg.star;
            data.levelInfo.times = arg.battle_times;
            data.levelInfo.three_star_reward_received = arg.three_star_reward_received;

            cData = data;
        }

        /// <summary>
        /// Same steps as the Nightmare overload, reading the fields of an EliteTeamCopyInfo.
        /// </summary>
        public static void AddData(EliteTeamCopyInfo arg, out CopyData cData)
        {
            CopyData data = new CopyData();
            data.copyId = arg.copy_id;

            data.levelInfo = new sLevelInfo();
            data.levelInfo.bActive = true;
            data.levelInfo.resettimes = arg.reset_times;
            data.levelInfo.star = arg.star;
            data.levelInfo.times = arg.battle_times;
            data.levelInfo.three_star_reward_received = arg.three_star_reward_received;

            cData = data;
        }
    }
}
