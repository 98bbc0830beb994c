namespace GameData
{
    /// <summary>
    /// One hot-updated misc setting as GameHotMiscManager keeps it (from the server's HotMiscValue).
    /// </summary>
    public class HotMiscInfo
    {
        public int hotMiscID;
        public int intValue;
        public string strValue;
    }
}
