/*
 * Client state for the asynchronous arena. OfflinePkInfo holds daily counters, cooldown times and
 * rank, plus lists of opponent cards and battle reports. Each UpdateData overload takes one kind
 * of protocol message and maps its fields onto these local records. The list overloads rebuild
 * their whole list, while the AsyncInfo overload overwrites only the scalar counters. Callers read
 * playerInfoList and reportInfo directly after an update.
 */
using System.Collections.Generic;
using protocol;

namespace GameData
{
    /// <summary>
    /// 异步竞技玩家数据
    /// </summary>
    public class AsyncPlayerInfo
    {
        /// <summary>
        /// Filled from the message's player_id.
        /// </summary>
        public long user_id;
        public int level;        //玩家等级
        public string name;      //玩家名字
        public int fight;        //玩家战力
        public int headIcon;     //玩家头像
  
        public int mainHeroTplId;       //主角模板ID
        public int mainHeroFashionId;   //主角时装模板ID
        public int mainStar;            //主将星级
        public int mainRouse;           //主将卖萌ID
        public int mainBreak;           //主将突破ID

        /// <summary>
        /// The left and Right groups hold the same kinds of values as the main group, for the other
        /// two heroes; their trailing comments repeat the main group's labels.
        /// </summary>
        public int leftHeroTplId;       //主角模板ID
        public int leftHeroFashionId;   //主角时装模板ID
        public int leftStar;            //主将星级
        public int leftRouse;           //主将卖萌ID
        public int leftBreak;           //主将突破ID

        public int RightHeroTplId;       //主角模板ID
        public int RightHeroFashionId;   //主角时装模板ID
        public int RightStar;            //主将星级
        public int RightRouse;           //主将卖萌ID
        public int RightBreak;           //主将突破ID

        public int rank;                 //排名
    }

    /// <summary>
    /// 战报玩家数据
    /// </summary>
    public class ReportPlayerInfo
    {
        public long user_id;
        public int level;        //玩家等级
        public string name;      //玩家名字
        public int fight;        //玩家战力
      
        public int mainHeroTplId;       //主角模板ID
        public int mainStar;            //主将星级
        public int mainRouse;           //主将卖萌ID
        public int mainBreak;           //主将突破ID

        public int leftHeroTplId;       //主角模板ID
        public int leftStar;            //主将星级
        public int leftRouse;           //主将卖萌ID
        public int leftBreak;           //主将突破ID

        public int RightHeroTplId;       //主角模板ID
        public int RightStar;            //主将星级
        public int RightRouse;           //主将卖萌ID
        public int RightBreak;           //主将突破ID

        public long battle_time;   //战斗时间（UNIX时间戳）
        public int method;         //获取战报方式（0：你是攻方；1：你是守方；2：你是挑战者；3：你被击败）
        public bool result;        //是否胜利
        public int change_rank;    //变化排行
    }

    /// <summary>
    /// 个人段位
    /// </summary>
    public class OfflinePkInfo
    {
        /// <summary>
        /// Both counters start at 0 and are overwritten only by UpdateData(AsyncInfo).
        /// </summary>
        public int todayPlayTimes = 0;
        public int todaybuyTimes = 0;
          
        public long next_pk_time;        //客户端下次PK时间
        public long next_refresh_time;   //客户端下次换人时间

        public int nMyRank = 0;//我的排名 

        /// <summary>
        /// 玩家异步数据
        /// </summary>
        public List<AsyncPlayerInfo> playerInfoList = new List<AsyncPlayerInfo>();  

        /// <summary>
        /// 异步演武战报
        /// </summary>
        public List<ReportPlayerInfo> reportInfo = new List<ReportPlayerInfo>();


        /// <summary>
        /// arg must be non-null, since its five fields are copied with no check. Neither list is
        /// touched, so they keep their previous contents.
        /// </summary>
        public void UpdateData(AsyncInfo arg)
        {
            todayPlayTimes = arg.async_times;
            todaybuyTimes = arg.buy_times;

            next_pk_time = arg.next_pk_time;
            next_refresh_time = arg.next_refresh_time;
            nMyRank = arg.async_rank;
        }
        /// <summary>
        /// 玩家信息
        /// </summary>
        /// <param name="argList"></param>
        public void UpdateData(List<AsyncPlayer> argList)
        {
            // A null list leaves the previous playerInfoList untouched, while an empty list clears
            // it.
            if (argList == null) return;
            playerInfoList.Clear();
            int length = argList.Count;
            for (int i = 0; i < length; i++)
            {
                AsyncPlayer player_data = argList[i];
                // A fresh record is made per entry, so records handed out after an earlier update
                // are not modified.
                AsyncPlayerInfo single_player_info = new AsyncPlayerInfo();
                //玩家数据赋值
                single_player_info.user_id = player_data.player_id;
                single_player_info.level = player_data.level;
                single_player_info.headIcon = player_data.head_icon;
                single_player_info.name = player_data.name;
                single_player_info.fight = player_data.fight;
              
                single_player_info.mainHeroTplId = player_data.master_entity;
                single_player_info.mainHeroFashionId = player_data.master_entity_fashion;
                single_player_info.mainStar = player_data.master_entity_star;
                // The message carries one rouse value and one breakthrough value, and the same
                // pair is written into the main, left and right slots.
                single_player_info.mainRouse = player_data.rouse;
                single_player_info.mainBreak = player_data.breakthrough;

                single_player_info.leftHeroTplId = player_data.left_entity;
                single_player_info.leftStar = player_data.left_entity_star;
                single_player_info.leftHeroFashionId = player_data.left_entity_fashion;
                single_player_info.leftRouse = player_data.rouse;
                single_player_info.leftBreak = player_data.breakthrough;

                single_player_info.RightHeroTplId = player_data.right_entity;
                single_player_info.RightHeroFashionId = player_data.right_entity_fashion;
                single_player_info.RightStar = player_data.right_entity_star;
                single_player_info.RightRouse = player_data.rouse;
                single_player_info.RightBreak = player_data.breakthrough;

                single_player_info.rank = player_data.rank;

                //添加到列表中
                playerInfoList.Add(single_player_info);
            }
        }
        /// <summary>
        /// 战报信息
        /// </summary>
        /// <param name="argList"></param>
        public void UpdateData(List<AsyncReport> argList)
        {
            // A null list keeps the old reports, while an empty one clears them.
            if (argList == null) return;
            reportInfo.Clear();
            //把列表反序
            argList.Reverse();

            int length = argList.Count;
            for (int i = 0; i < length; i++)
            {
                AsyncReport rp_data = argList[i];
                ReportPlayerInfo report_info = new ReportPlayerInfo();

                //玩家数据赋值
                report_info.user_id = rp_data.player_id;
                report_info.level = rp_data.level;
                report_info.name = rp_data.name;
                report_info.fight = rp_data.fight;
              
                report_info.mainHeroTplId = rp_data.master_entity;
                report_info.mainStar = rp_data.master_entity_star;
                // As with players, the single rouse and breakthrough pair fills all three slots.
                report_info.mainRouse = rp_data.rouse;
                report_info.mainBreak = rp_data.breakthrough;

                report_info.leftHeroTplId = rp_data.left_entity;
                report_info.leftStar = rp_data.left_entity_star;
                report_info.leftRouse = rp_data.rouse;
                report_info.leftBreak = rp_data.breakthrough;

                report_info.RightHeroTplId = rp_data.right_entity;
                report_info.RightStar = rp_data.right_entity_star;
                report_info.RightRouse = rp_data.rouse;
                report_info.RightBreak = rp_data.breakthrough;

                report_info.battle_time = rp_data.battle_time;
                report_info.method = rp_data.method;
                report_info.result = rp_data.result;
                report_info.change_rank = rp_data.change_rank;

                //添加到报信息表中
                reportInfo.Add(report_info);
            }
        }
    }
}
