using System;

namespace Game.Data.Config
{
    public  class GameClientConfigs 
    {
        public int  serid;
        public int  clientid;
        public int  moduleid;
        public string gamename;
        /// <summary>是否开启约朋友游戏/// </summary>
        public int openFriend;
        /// <summary>是否开启元宝场/// </summary>
        public int openGold;
        /// <summary>是否开启大厅或自建桌子/// </summary>
        public int gameMode;
        /// <summary>是否开启游戏特色牌/// </summary>
        public int cardPan;
        /// <summary>是否返回朋友房间/// </summary>
        public int openback;
        /// <summary>平台标示/// </summary>
        public int plat;
        /// <summary>游戏样式/// </summary>
        public int style;
        /// <summary>游戏播放玩家短信声音 0 开启 1 关闭/// </summary>
        public int sortNum;
        /// <summary>在客户端发送的表情数量/// </summary>
        public int imgNum;
        /// <summary>
        /// activezt and friendGz have no meaning in the shown code.
        /// </summary>
        public int activezt;
        public string friendGz;
        /// <summary>
        /// With no value set it stays DateTime.MinValue.
        /// </summary>
        public DateTime freeTime;
    }
}
