namespace Game.Data
{
    /// <summary>
    /// 玩家状态枚举
    /// </summary>
    public enum PlayerState
    {
        /// <summary>
        /// Values are sent as numbers; do not renumber.
        /// </summary>
        NOGame = 0,//还不是游戏玩家
        INGame = 1,//在游戏大厅
        Desk = 2, //在桌子上 未准备
        Ready = 3,//在桌子上 已准备
        War = 4,//在比赛中
    }

    public enum DeskPlayerState
    {
        /// <summary>
        /// Numbering differs from PlayerState: Desk is 1 here but 2 there, so do not cast between
        /// them.
        /// </summary>
        None = 0,//还不是游戏玩家
        Desk = 1, //在桌子上 未准备
        Ready = 2,//在桌子上 已准备
        War = 3,//在比赛中
        DePosit = 4,//托管
        astable=5,//杯赛淘汰
        OutLine=6,//离线
    }
}
