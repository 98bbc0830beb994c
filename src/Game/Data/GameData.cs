namespace Game.Data
{
    /// <summary>
    /// 游戏数据
    /// </summary>
    public class GameData
    {
        /// <summary>
        /// 包裹后的卡牌
        /// </summary>
        public const int PackCardInt = 10000;
    }
}
