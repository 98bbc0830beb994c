/*
 * Holds hours as an int, with minute and second as bytes.
 */
namespace Game
{
    /// <summary>
    /// 时分秒结构体
    /// </summary>
    public struct tr_sifangdatetime
    {
        public int hours;
        public byte minute;
        public byte second;
    }
}
