/*
 * Holds one player's record: account values such as money, gold, coupon, fangka and device
 * details, plus location fields (gameid, roomid, tingid, deskid, seat) that start at -1 until the
 * player is placed. UpdateDeviceInfo copies a new DeviceInfo over the stored one and reports the
 * kind of change. UpdatePlayerState derives dskState from state and the outline, isDePosit and
 * isastable flags, and the constructor draws a random mettle value. Fields marked JsonIgnore are
 * skipped by Newtonsoft.Json.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.ComponentModel;//DefaultValue()

namespace Game.Data
{
    /// <summary>
    /// 玩家数据类
    /// </summary>
    public class playerData
    {
        #region 这里存储的数据为公共数据
        /// <summary>
        /// Same value as CastleConfig.playerMaxMoney, while money itself is a long.
        /// </summary>
        public const int MaxMoney = 2000000000;
        /// <summary>
        /// 玩家自己的userid
        /// </summary>
        public int userid;
        public int sex;

        /// <summary>地区</summary>
        public string area;
        /// <summary>昵称</summary>
        public string nickname;
        /// <summary>游戏币</summary>
        public long money;
        /// <summary>元宝</summary>
        public int gold;
        /// <summary>奖券</summary>
        public int coupon;

        public string ip;

        /// <summary>经验/// </summary>
        public int exp;

        /// <summary>状态</summary>
        public int state;
        public int outline;

        public int fangka;//房卡
        public int userType;//0普通用户 100微信登录用户 110微信绑定用户             

        /// <summary>头像</summary>
        public string avatar;
        /// <summary>是否进入托管</summary>
        public bool isGuaji;
        /// <summary>是否在下注阶段</summary>
        [JsonIgnore]
        public bool isDePosit;
        /// <summary>是否在暂离中</summary>
        [JsonIgnore]
        public bool isastable;
        /// <summary>玩家状态</summary>
        [JsonIgnore]
        public DeskPlayerState dskState;
        public int friendRoomNum;
        [JsonIgnore]
        public string friendWeiYiMa;    //用于约局战绩

        /// <summary>
        /// Copies every differing field from info onto device. It returns 3 for plat, wmsty, ip or
        /// address; 1 for loginsty, wifimac, wifissd or phone_imei; 2 for weidu or jingdu; and 0
        /// when nothing differs. Each difference overwrites r, so the code comes from the last
        /// differing field in check order: if only weidu and wifimac differ, r goes 2 then 1, and 1
        /// is returned. device and info must both be non-null.
        /// </summary>
        public int UpdateDeviceInfo(DeviceInfo info)
        {
            int r = 0;
            if (this.device.plat != info.plat)
            {
                this.device.plat = info.plat;
                r = 3;
            }
            if (this.device.wmsty != info.wmsty)
            {
                r = 3;
                this.device.wmsty = info.wmsty;
            }
            if (this.device.loginsty != info.loginsty)
            {
                r = 1;
                this.device.loginsty = info.loginsty;
            }
            if (this.device.weidu != info.weidu)
            {
                r = 2;
                this.device.weidu = info.weidu;
            }
            if (this.device.jingdu != info.jingdu)
            {
                r = 2;
                this.device.jingdu = info.jingdu;
            }
            if (this.device.wifimac != info.wifimac)
            {
                r = 1;
                this.device.wifimac = info.wifimac;
            }
            if (this.device.wifissd != info.wifissd)
            {
                r = 1;
                this.device.wifissd = info.wifissd;
            }
            if (this.device.ip != info.ip)
            {
                r = 3;
                this.device.ip = info.ip;
            }
            if (this.device.phone_imei != info.phone_imei)
            {
                r = 1;
                this.device.phone_imei = info.phone_imei;
            }
            if (this.device.address != info.address)
            {
                r = 3;
                this.device.address = info.address;
            }
            return r;
        }
        #endregion
        #region 这些数据不存储到数据库里面，单纯只是在内存中的数据，在登陆的时候赋值，并且进行保存到内存里
        /// <summary>是否是进入托管之后的操作</summary>
        public int isUpper=0;
        /// <summary>id</summary>
        [DefaultValue(-1)]
        public int id=-1;
        /// <summary>当前玩家所在的gameid</summary>
        [DefaultValue(-1)]
        public int gameid=-1;
        /// <summary>当前玩家的room的id</summary>
        [DefaultValue(-1)]
        public int roomid=-1;
        /// <summary>玩家所在tingid</summary>
        [DefaultValue(-1)]
        public int tingid =-1;
        /// <summary>玩家所在的deskid</summary>
        [DefaultValue(-1)]
        public int deskid=-1;
        /// <summary>当前玩家所在的桌子的位置</summary>
        [DefaultValue(-1)]
        public int seat=-1;
        /// <summary>优先开始倒计时，-1为不开始</summary>
        [DefaultValue(-1)]
        public int readCtDown=-1;
        /// <summary>发型</summary>
        [DefaultValue(-1)]
        public int hairStyle = -1;
        /// <summary>脸型</summary>
        [DefaultValue(-1)]
        public int faceStyle = -1;
        /// <summary>衣服</summary>
        [DefaultValue(-1)]
        public int clothes = -1;
        /// <summary>宠物</summary>
        [DefaultValue(-1)]
        public int pet = -1;

        /// <summary>魅力</summary>
        public int mettle=0;
        /// <summary>
        /// Created together with the object, so UpdateDeviceInfo has something to compare against
        /// before any device data arrives.
        /// </summary>
        public DeviceInfo device = new DeviceInfo();


        /// <summary>
        /// 构造
        /// </summary>
        public playerData()
        {
            // Repeats the -1 defaults already set by the field initialisers, then sets dskState to
            // None before mettle is drawn.
            this.id = -1;
            this.gameid = -1;
            this.roomid = -1;
            this.tingid  = -1;
            this.deskid = -1;
            this.seat = -1;
            this.readCtDown = -1;
            this.dskState = DeskPlayerState.None;
            this.setMettle();
        }

        /// <summary>
        /// Builds mettle as a four-digit number from four separate draws. risk is in the ones
        /// place, fl in the tens, jc in the hundreds and volume in the thousands, so results run
        /// from 1111 to 2234. For example, risk 3, fl 20, jc 100 and volume 1000 give 1123.
        /// </summary>
        private void setMettle()
        {
            Random r = new Random();
            int tm = r.Next(0, 100);
            int risk;
            // tm is 0 to 99, so risk is 1 for 18 values, 2 for 18, 3 for 32 and 4 for 32.
            if (tm < 18)
                risk = 1;
            else if (tm < 36)
                risk = 2;
            else if (tm < 68)
                risk = 3;
            else
                risk = 4;
            tm = r.Next(0, 100);
            int fl;
            // Because these tests use <=, fl is 10 for 81 of the 100 values, 20 for 10 and 30 for
            // 9.
            if (tm <= 80)
                fl = 10;
            else if (tm <= 90)
                fl = 20;
            else
                fl = 30;
            // r.Next(2) is 0 or 1, so jc is 100 or 200 with equal chance.
            int jc = (r.Next(2) + 1) * 100;
            tm = r.Next(0, 100);
            int volume;
            // volume is 1000 for 80 of the 100 values.
            if (tm < 80)
                volume = 1000;
            else
                volume = 2000;
            this.mettle = risk + fl + jc + volume;
        }

        public string StateToString()
        {
            // Maps state onto the PlayerState values; any other number yields an "Error State"
            // text with the raw value instead of throwing.
            switch (this.state)
            {
                case (int)PlayerState.NOGame:
                    return "不在游戏中";
                case (int)PlayerState.INGame:
                    return "进入游戏";
                case (int)PlayerState.Desk:
                    return "在桌上";
                case (int)PlayerState.Ready:
                    return "准备好了";
                case (int)PlayerState.War:
                    return "开战中";
                default:
                    return "Error State : " + this.state;
            }
        }
        public string UserTypeToString()
        {
            // Codes other than 0, 100 and 110 yield an "Error UserType" text with the raw value.
            switch (this.userType)
            {
                case 0:
                    return "普通用户";
                case 100:
                    return "微信登录用户";
                case 110:
                    return "微信绑定用户";
                default:
                    return "Error UserType : " + this.userType;
            }
        }
        /// <summary>
        /// 调试output
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sss = new StringBuilder();
            sss.Append("id:" + id +"\r\n");
            sss.Append("userid:" + userid + "\r\n");
            sss.Append("sex:" + sex + "\r\n");
            sss.Append("地区:" + area + "\r\n");
            sss.Append("昵称:" + nickname + "\r\n");
            sss.Append("游戏币:" + money + "\r\n");
            sss.Append("奖券:" + coupon + "\r\n");
            sss.Append("经验:" + exp + "\r\n");
            sss.Append("是否离线:" + outline + Environment.NewLine);
            sss.Append("玩家状态:" + StateToString() + "\r\n");
            sss.Append("房卡:" + fangka + "\r\n");

            sss.Append("玩家所在游戏:" + gameid + "\r\n");
            sss.Append("玩家的房间号:" + roomid + "\r\n");
            sss.Append("玩家所在的厅:" + tingid + "\r\n");
            sss.Append("玩家所在的桌子:" + deskid + "\r\n");
            sss.Append("玩家的座位号:" + seat + "\r\n");
            sss.Append("用户类型:" + UserTypeToString() + "\r\n");
            return sss.ToString();
        }
        #endregion
        /// <summary>
        /// 同步玩家状态=>dskState
        /// </summary>
        public virtual void UpdatePlayerState()
        {
            // dskState is reset to None first, so any state other than Ready, Desk or War, such as
            // NOGame or INGame, leaves it None.
            this.dskState = DeskPlayerState.None;
            if (this.state == (int)PlayerState.Ready)
            {
                this.dskState = DeskPlayerState.Ready;
            }
            else if (this.state == (int)PlayerState.Desk)
            {
                this.dskState = DeskPlayerState.Desk;
            }
            else if (this.state == (int)PlayerState.War)
            {
                // In War the flags are checked in a fixed order: outline 1 wins over isDePosit,
                // which wins over isastable. dskState becomes War only when none of them is set.
                if (this.outline == 1)
                {
                    this.dskState = DeskPlayerState.OutLine;
                }
                else if (this.isDePosit)
                {
                    this.dskState = DeskPlayerState.DePosit;
                }
                else if (this.isastable)
                {
                    this.dskState = DeskPlayerState.astable;
                }
                else
                    this.dskState = DeskPlayerState.War;
            }
        }

        public virtual void UpdatePlayerState(DeskPlayerState _dskstate)
        {
            // Sets dskState directly without looking at state or the flags; the next call to the
            // parameterless overload overwrites it.
            this.dskState = _dskstate;
        }
    }
}
