/*
 * Client-side guild dungeon state. GuildCopyData extends CopyData with total progress, daily
 * progress, a loop flag and per-index reward claim records. It is built either from a full
 * GuildCopyInfo message or from bare ids and progress, and is later refreshed by the matching
 * update method. GuildCopyTimesData and GuildProgressRewardData are plain records used alongside
 * it.
 */
using protocol;
using System;
using System.Collections.Generic;
namespace GameData
{
    /// <summary>
    /// 公会副本进度数据
    /// </summary>
    public class GuildProgressRewardData
    {
        /// <summary>
        /// Claim flag as sent in the message; HaveGetCopyRewardByIndex reads any nonzero value as
        /// claimed.
        /// </summary>
        public int hasGet;
        public int index;
    }

    public class GuildCopyTimesData
    {
        public int battle_times;
        public int buy_times;
        public long last_times_recover_time;
        public List<int> forbidden_copy;
        /// <summary>
        /// A new instance starts with a non-null, empty forbidden_copy list.
        /// </summary>
        public GuildCopyTimesData() {
            forbidden_copy = new List<int>();
        }
    }

    public class GuildCopyData : CopyData
    {
        public int progress = 0;
        public int dayProgress = 0;
        public bool isloop = false;
        private List<GuildProgressRewardData> rewardGetInfo = new List<GuildProgressRewardData>();

        /// <summary>
        /// Light update: dayProgress is replaced, but progress only moves up. Example: with
        /// progress 6000, a dayProgress of 4000 leaves progress at 6000, while 8000 raises it to
        /// 8000.
        /// </summary>
        public void UpdateCopyData(int cId,int dayProgress,bool isloop) {
            copyId = cId;
            this.dayProgress = dayProgress;
            this.isloop = isloop;
            //修改为取得最大值
            if (dayProgress > progress)
                progress = dayProgress;
        }

        /// <summary>
        /// Full update: unlike UpdateCopyData, progress is overwritten with the message value even
        /// when that value is lower.
        /// </summary>
        public void UpdateData(GuildCopyInfo arg)
        {
            copyId = arg.id;
            progress = arg.progress;
            dayProgress = arg.day_progress;
            isloop = arg.is_loop;
            UpdateProgressRewardData(arg.rewards);
        }

        /// <summary>
        /// 更新奖励数据
        /// </summary>
        /// <param name="rewardList"></param>
        public void UpdateProgressRewardData(List<protocol.ProgressRewardInfo> rewardList)
        {
            // A null or empty list keeps the previous claim records instead of clearing them.
            if (rewardList == null || rewardList.Count == 0)
                return;
            rewardGetInfo.Clear();
            for (int i = 0; i < rewardList.Count; i++)
            {
                protocol.ProgressRewardInfo tmpData = rewardList[i];
                GuildProgressRewardData rwa = new GuildProgressRewardData();
                rwa.hasGet = tmpData.has_get;
                rwa.index = tmpData.index;
                rewardGetInfo.Add(rwa);
            }
        }


        public static void AddData(int groupId,int copyId, int dayProgress, out GuildCopyData cData)
        {
            GuildCopyData cdata = new GuildCopyData();
            cdata.groupId = groupId;
            cdata.copyId = copyId;
            cdata.dayProgress = dayProgress;
            // progress starts at 0, so this yields max(0, dayProgress); groupId comes from the
            // argument.
            if (dayProgress > cdata.progress) cdata.progress = dayProgress;
            cData = cdata;
        }

        public static void AddData(GuildCopyInfo arg, out GuildCopyData cData)
        {
            GuildCopyData cdata = new GuildCopyData();
            cdata.copyId = arg.id;
            cdata.progress = arg.progress;
            cdata.dayProgress = arg.day_progress;
            cdata.isloop = arg.is_loop;
            // groupId is not set here. A null rewards list leaves the claim records empty.
            if (arg.rewards != null)
            {
                cdata.rewardGetInfo.Clear();
                for (int j = 0; j < arg.rewards.Count; j++)
                {
                    protocol.ProgressRewardInfo tmpData = arg.rewards[j];
                    GuildProgressRewardData rwa = new GuildProgressRewardData();
                    rwa.hasGet = tmpData.has_get;
                    rwa.index = tmpData.index;
                    cdata.rewardGetInfo.Add(rwa);
                }
            }
            cData = cdata;
        }

        public bool IsCopyFinished()
        {
            // The copy counts as finished once progress reaches 10000 or more.
            return progress >= 10000;
        }

        /// <summary>
        /// 副本进度是0
        /// </summary>
        /// <returns></returns>
        public bool IsCopyNotAttack()
        {
            return progress <= 0;
        }

        /// <summary>
        /// 是否领取了该序号的奖励
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool HaveGetCopyRewardByIndex(int index)
        {
            GuildProgressRewardData rData = null;
            for (int i = 0; i < rewardGetInfo.Count; i++)
            {
                rData = rewardGetInfo[i];
                if (index == rData.index)
                {
                    // Uses the first record with a matching index. Convert.ToBoolean maps 0 to
                    // false and any other int to true, and no record at all means false.
                    return Convert.ToBoolean(rData.hasGet);
                }
            }
            return false;
        }
    }
}
