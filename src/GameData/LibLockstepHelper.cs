namespace GameData
{
    public class LibLockstepHelper
    {
        /// <summary> 服务器区域(each1,area) </summary>
        public static string SERVER_AREA = "";

        /// <summary> 中心服务器ID </summary>
        public static int RELAYCENTER_SERVER_ID = 0;

        /// <summary>
        /// 转换用于连接库区服务器的地址
        /// </summary>
        /// <param name="serverId">服务器ID</param>
        /// <param name="port">端口</param>
        /// <param name="area">区域</param>
        public static void ConvertHostAddresses(string serverId, int port, string area)
        {
            SERVER_AREA = area;
            // serverId must be a decimal integer, or int.Parse throws and the area assignment
            // above is left in place.
            RELAYCENTER_SERVER_ID = int.Parse(serverId);
        }
    }
}
