using System;

namespace Game.Data
{
    /// <summary>
    /// 玩家每天的数据
    /// </summary>
    public class PlayerLoginData
    {
        /// <summary>已领取次数/// </summary>
        public int doleCount;

        /// <summary>
        /// Stored as the text of a DateTime, so reading it back depends on the same culture format
        /// used by ToString.
        /// </summary>
        public string lastSignTimeStr;
        /// <summary>
        /// 签到次数
        /// </summary>
        public int lastSignCount;
        /// <summary>
        /// 没有阅读邮件的数量
        /// </summary>
        public int isUnReadEmlCount;
        /// <summary>
        /// 是否代理
        /// </summary>
        public int daili;
        /// <summary>
        /// 今日分享次数
        /// </summary>
        public int todayShare;
        /// <summary>
        /// 是否回收
        /// </summary>
        public int todayRedPk;

        public PlayerLoginData() { }

        /// <summary>
        /// Resets the daily counters and moves the last sign-in to the year 2000 so that any real
        /// date counts as later. daili and todayRedPk are not reset here.
        /// </summary>
        public void Init()
        {
            this.doleCount = 0;
            DateTime old = new DateTime(2000, 1, 1, 1, 1, 1);
            this.lastSignTimeStr = old.ToString();
            this.lastSignCount = 0;
            this.isUnReadEmlCount = 0;
            this.todayShare = 0;
        }
    }
}
