namespace Game.Data
{
    /// <summary>
    /// The lx value decides when the packet is sent: 1 on open, 2 when viewing match records, and 3
    /// when viewing my big winner.
    /// </summary>
    public class PackBase
    {
        /// <summary>
        /// 1打开时下发  2查看战绩下发   3查看我的大赢家下发
        /// </summary>
        public int lx;
    }
}
