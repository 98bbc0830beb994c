namespace Game.Data
{
    /// <summary>
    /// 桌子上的玩家信息
    /// </summary>
    public class DeskPlayerData<T> where T : playerData
    {
        /// <summary>
        /// 座位式子
        /// 0服务器下发的 1玩家自己的 
        /// 2是本次游戏的
        /// </summary>
        public int style;
        /// <summary>
        /// 玩家的位置
		/// localstyle=0时index=seat
		/// localstyle=2时index=tongshuiseat
        /// </summary>
        public int index;

        /// <summary>
        /// 玩家数据
        /// </summary>
        public playerData[] datas;

    }
}
