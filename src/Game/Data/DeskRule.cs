/*
 * Holds the options chosen for a desk: pwd, maxCnt and minCnt, warCnt, game_serid, the intercept
 * switches, the fanG, yuying and warn flags, the ex strings and the roomrule text, with a text
 * dump for debugging.
 */
using System.Text;

namespace Game.Data
{
    /// <summary>
    /// 桌子规则
    /// </summary>
    public class DeskRule
    {
        public string pwd;
        /// <summary>
        /// 最大开战人数
        /// </summary>
        public int maxCnt;
        /// <summary>
        /// 最小开战人数
        /// </summary>
        public int minCnt;
        /// <summary>
        /// 总局数
        /// </summary>
        public int warCnt;
        /// <summary>
        /// 游戏id
        /// </summary>
        public int game_serid;

        /// <summary>
        /// 屏蔽IP
        /// </summary>
        public int interceptIp;

        /// <summary>
        /// 屏蔽定位
        /// </summary>
        public int interceptpos;

        /// <summary>
        /// 屏蔽电脑账号
        /// </summary>
        public int interceptWeChat;

        /// <summary>
        /// 屏蔽设备唯一标识
        /// </summary>
        public int interecptimei;

        /// <summary>随机防作弊 1为开启</summary>
        public int fanG;
        /// <summary> 语音 1为开启</summary>
        public int yuying;
        /// <summary> 预警开关</summary>
        public int warn;

        public string[] ex;

        public string roomrule;

        public DeskRule() { }
        /// <summary>
        /// Sets only maxCnt, which DeskInfo.Init and CreateBureau use to size their per-seat
        /// arrays; every other field keeps its default.
        /// </summary>
        public DeskRule(int maxCnt)
        {
            this.maxCnt = maxCnt;
        }


        public override string ToString()
        {
            // Writes one line per field, but fanG, yuying, warn and ex are not printed.
            StringBuilder sss = new StringBuilder();
            sss.AppendLine("密码" + this.pwd);
            sss.AppendLine("最大开战人数:" + this.maxCnt);
            sss.AppendLine("最小开战人数:" + this.minCnt);
            sss.AppendLine("总局数:" + this.warCnt);
            sss.AppendLine("游戏id:" + this.game_serid);
            sss.AppendLine("是否拦截ip:" + this.interceptIp);
            sss.AppendLine("是否拦截电脑账号:" + this.interceptWeChat);
            sss.AppendLine("是否拦截定位:" + this.interceptpos);
            sss.AppendLine("是否拦截设备唯一标识:" + this.interecptimei);
            sss.AppendLine("规则:" + this.roomrule);
            return sss.ToString();
        }
    }
}
