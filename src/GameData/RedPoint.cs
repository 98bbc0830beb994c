namespace GameData
{
    /// <summary>
    /// 红点: one red point the server reports, by id, with its type (RedPointType) and count.
    /// </summary>
    public class RedPoint
    {
        public int id;
        public int type;
        public int param;
    }
}
