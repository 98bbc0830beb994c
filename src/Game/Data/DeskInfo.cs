/*
 * Represents one created desk and its players. Init sizes the pls, seat and plsDis arrays from
 * rule.maxCnt and builds weiyima. AddPlayer and RemovePlayer fill and clear a slot in pls and seat
 * together, and CreateBureau starts a Bureau record. A DeskRule with maxCnt must exist before
 * Init, and Init must run before any player or bureau call, because those calls use the arrays it
 * creates.
 */
using System;
using System.Collections.Generic;

namespace Game.Data
{
    /// <summary>
    /// 桌子信息
    /// </summary>
    public class DeskInfo
    {
        /// <summary>
        /// 唯一码
        /// </summary>
        public string weiyima;

        /// <summary>
        /// 房间号
        /// </summary>
        public string roomNum;

        /// <summary>
        /// 规则
        /// </summary>
        public DeskRule rule;

        /// <summary>
        /// 进行到第几局（0为创建了，还没有开始进行）
        /// </summary>
        public int nowCnt;

        /// <summary>
        /// 当前已经进行完毕的局数
        /// </summary>
        public int overCnt;

        /// <summary>
        /// 游戏服务器版本 
        /// </summary>
        public int serverVer;

        /// <summary>
        /// 创建类型
        /// </summary>
        public int creatStyle;

        /// <summary>
        /// 创建者id
        /// </summary>
        public int creatUserid;

        /// <summary>
        /// 创建时的wayid
        /// </summary>
        public string wayid;
        /// <summary>
        /// 房卡
        /// </summary>
        public int fangka;

        /// <summary>
        /// 玩家序列
        /// </summary>
        public PlayerData[] pls;
        /// <summary>
        /// 每一项表示座位,定义为： 0已坐下/1准备好/2真人准备好/3托管中/4场外
        /// </summary>
        public int[] seat;

        public const int DisTimeOut = 60;
        public bool isDising = false;
        public int DisCount;
        /// <summary>
        /// Init allocates one zero entry per seat.
        /// </summary>
        public int[] plsDis;

        public System.DateTime CreateTime;

        public int isClose;

        public DateTime closeTime;

        /// <summary>其他数据</summary>
        public string otherdata;

        /// <summary>每一局游戏记录</summary>
        public List<DeskInfo.Bureau> burs = new List<Bureau>();

        /// <summary>
        /// True only before any round has started or finished; CheckDisBank uses it to decide
        /// whether the join timeout applies.
        /// </summary>
        public bool noWar
        {
            get { return overCnt == 0 && nowCnt == 0; }
        }

        public DateTime wartimeOutDis;
        public DateTime jointimeOutDis;

        public DeskInfo() { }

        /// <summary>
        /// Creates the DeskRule that Init reads maxCnt from. The parameterless constructor leaves
        /// rule null, so rule must be set before Init.
        /// </summary>
        public DeskInfo(int maxCnt)
        {
            this.rule = new DeskRule(maxCnt);
        }

        public void Init(int ver)
        {
            // Calling Init again resets both round counters and replaces pls, seat and plsDis with
            // new arrays, dropping any seated players; burs is not cleared.
            this.nowCnt =  0;
            this.overCnt = 0;
            this.serverVer = ver;
            this.pls = new PlayerData[this.rule.maxCnt];
            this.seat = new int[this.rule.maxCnt];
            this.plsDis = new int[this.rule.maxCnt];       
            // Every seat starts at -1, the same value RemovePlayer writes back for an empty slot.
            for (int p = 0; p < this.rule.maxCnt; p++)
            {
                this.seat[p] = -1;
            }
            this.CreateTime = DateTime.Now;
            this.isClose = 0;


            // roomNum must parse as an int or int.Parse throws. weiyima is the creation time to
            // ten-thousandths of a second followed by the room number padded to six digits: "123"
            // gives "000000123", and its last six characters are "000123". A longer number keeps
            // only its last six digits, so "1234567" gives "234567".
            int weiyi = int.Parse(this.roomNum);
            string a = "000000" + weiyi;
            int l = a.Length;
            a = a.Substring(l - 6);
            weiyima = this.CreateTime.ToString("yyyyMMddHHmmssffff") + a;
        }

        /// <summary>
        /// Returns 1 when now is past wartimeOutDis. Otherwise it returns 2 when no round has begun
        /// and now is past jointimeOutDis, and 0 in all other cases. The first test wins, and both
        /// fields default to DateTime.MinValue, so the method returns 1 until wartimeOutDis is set.
        /// </summary>
        public int CheckDisBank()
        {
            DateTime now = DateTime.Now;
            if (now > this.wartimeOutDis)
                return 1;

            if(this.noWar)
            {
                if(now > this.jointimeOutDis)
                    return 2;
            }
            return 0;
        }


        /// <summary>
        /// 添加玩家，返回加入的位置，如果位置超过0-MaxCount那么就表示加入失败
        /// </summary>
        public int AddPlayer(playerData pl)
        {
            // The player becomes the desk manager (fangzhu 1) only when they are the creator and
            // creatStyle is 0 or 1.
            bool isDkManager = this.creatUserid == pl.userid && (this.creatStyle == 0 || this.creatStyle == 1);
            PlayerData plData = new PlayerData(pl, isDkManager);
            // Takes the first null slot, so slots fill from index 0, and seat[i] receives the
            // player's own seat field, not i. Returns -1 when every slot is taken. No userid check
            // is made, so adding the same player twice gives them two slots.
            for(int i=0,l=this.pls.Length;i<l;i++)
            {
                if (this.pls[i] == null)
                {
                    this.pls[i] = plData;
                    this.seat[i] = pl.seat;
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 移除玩家，返回被移除的位置，如果返回-1，表示没有该玩家
        /// </summary>
        public int RemovePlayer(int userid,ref PlayerData pl)
        {
            // Only a player with fangzhu 0 is removed. A matching manager is skipped, so the
            // method returns -1 and leaves pl unchanged both when the userid is absent and when it
            // belongs to the manager.
            for (int i = 0, l = this.pls.Length; i < l; i++)
            {
                if (this.pls[i] != null&&this.pls[i].userid == userid)
                {
                    if(this.pls[i].fangzhu == 0)//0 不是房主 可以删除
                    {
                        pl = this.pls[i];
                        this.pls[i] =null;
                        this.seat[i] = -1;
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// 创建一个局数
        /// </summary>
        public Bureau CreateBureau(int idx)
        {
            // The score array starts at zero with one entry per seat. The Bureau holds the desk's
            // own seat array, not a copy, so later seat changes show in it. The new Bureau is not
            // added to burs here.
            return new Bureau(idx, new int[this.rule.maxCnt], this.seat);
        }
        /// <summary>
        /// 调试output
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Calls rule.ToString and reads pls.Length, so rule must be set and Init must have
            // run.
            string outputStr = "";
            outputStr += "唯一吗:" + this.weiyima + Environment.NewLine;
            outputStr += "房间号:" + this.roomNum + Environment.NewLine;
            outputStr += "服务器版本:" + this.serverVer + Environment.NewLine;
            outputStr += "创建类型:" + this.creatStyle + Environment.NewLine;
            outputStr += "创建者id:" + this.creatUserid + Environment.NewLine;
            outputStr += "房卡:" + this.fangka + Environment.NewLine;
            outputStr += "创建时间:" + CreateTime + Environment.NewLine;
            outputStr += "房间规则:" + Environment.NewLine;
            outputStr += this.rule.ToString() + Environment.NewLine;
            //打印座位
            int cnt = 0;
            if (this.seat != null)
            {
                outputStr += "玩家座位:";
                cnt = this.seat.Length;
                for (int s = 0; s < cnt; s++)
                {
                    outputStr += string.Format("{0}:{1}  ", s, this.seat[s]);
                }
            }
            outputStr += Environment.NewLine;
            cnt = this.pls.Length;
            for (int p = 0; p < cnt; p++)
            {
                outputStr += "玩家:" + p + Environment.NewLine;
                if (this.pls[p] == null)
                {
                    outputStr += "该位置没有人!" + Environment.NewLine;
                    continue;
                }
                outputStr += Environment.NewLine;
                if (this.pls == null)
                    continue;
                outputStr += this.pls[p].ToString();
            }

            cnt = this.burs.Count;
            for (int r = 0; r < cnt; r++)
            {
                outputStr += Environment.NewLine;
                outputStr += "局数详情" + r + ":" + Environment.NewLine;
                outputStr += this.burs[r].ToString();
            }

            return outputStr;
        }

        /// <summary>
        /// Copy of a player's public details kept in a desk slot, built from a playerData.
        /// </summary>
        public class PlayerData
        {
            /// <summary>
            /// 这三个数据发送到客户端
            /// </summary>
            public int userid;
            public string nickName;
            public int sex;
            public string photo;

            /// <summary>
            /// 是否是房主
            /// </summary>
            public int fangzhu;

            /// <summary>
            /// 玩家的ip
            /// </summary>
            public string ip;
            public PlayerData() { }

            public PlayerData(playerData pl, bool isManager)
            {
                this.userid = pl.userid;
                this.nickName = pl.nickname;
                this.sex = pl.sex;
                this.photo = pl.avatar;
                this.fangzhu = isManager ? 1 : 0;
                this.ip = pl.ip;
            }
            /// <summary>
            /// 调试output
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                string outputStr = "";
                outputStr += "玩家userid:" + this.userid + Environment.NewLine;
                outputStr += "昵称:" + this.nickName + Environment.NewLine;
                outputStr += "玩家性别:" + this.sex + Environment.NewLine;
                outputStr += "玩家头像:" + this.photo + Environment.NewLine;
                outputStr += "是否是房主:" + this.fangzhu + Environment.NewLine;
                outputStr += "玩家ip:" + this.ip + Environment.NewLine;
                return outputStr;
            }
        }

        /// <summary>
        /// 每一局的数据记录
        /// </summary>
        public class Bureau
        {
            public int id;
            /// <summary>
            /// 玩家得分,玩家的得分的索引即为座位的索引
            /// </summary>
            public int[] playScore;

            public int[] seat;
            /// <summary>
            /// Stores both arrays by reference; CreateBureau passes a fresh score array and the
            /// desk's live seat array.
            /// </summary>
            public Bureau(int id, int[] playScore, int[] seat)
            {
                this.id = id;
                this.playScore = playScore;
                this.seat = seat;
            }

            public Bureau() { }

            /// <summary>
            /// 调试output
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Prints seat using the length of playScore, so seat must have at least as many
                // entries as playScore.
                string outputStr = "";
                outputStr += "id:" + this.id + Environment.NewLine;
                outputStr += "score:";
                int cnt = this.playScore.Length;
                for (int b = 0; b < cnt; b++)
                {
                    outputStr += this.playScore[b] + ",";
                }
                outputStr += Environment.NewLine;
                outputStr += "seat:";
                for (int b = 0; b < cnt; b++)
                {
                    outputStr += this.seat[b] + ",";
                }
                return outputStr;
            }
        }
    }
}
