using System.Text;

namespace Game.Data
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// 平台
        /// </summary>
        public int plat;
        /// <summary>
        /// 网络类型
        /// </summary>
        public int wmsty;

        /// <summary>
        /// 登陆ID
        /// </summary>
        public int loginsty;

        /// <summary>
        /// 维度
        /// </summary>
        public double weidu;
        /// <summary>
        /// 精度
        /// </summary>
        public double jingdu;
        /// <summary>
        /// wifi.ssd
        /// </summary>
        public string wifissd;
        /// <summary>
        /// wifi 热点地址
        /// </summary>
        public string wifimac;
        /// <summary>
        /// 手机IEMI号码
        /// </summary>
        public string phone_imei;
        /// <summary>
        /// 客户端IP地址
        /// </summary>
        public string ip;

        /// <summary>
        /// 定位信息
        /// </summary>
        public string province, city, district, address;

        /// <summary>
        /// This field is not printed by ToString.
        /// </summary>
        public int zuobichengdu;
        /// <summary>
        /// The jingdu line has no colon, unlike the others. Location and device identifiers appear
        /// in plain text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb=new StringBuilder();
            sb.AppendLine("plat:"+plat);
            sb.AppendLine("wmsty:"+wmsty);
            sb.AppendLine("loginsty:"+loginsty);
            sb.AppendLine("weidu:"+weidu);
            sb.AppendLine("jingdu" + jingdu);
            sb.AppendLine("wifissd:" + wifissd);
            sb.AppendLine("wifimac:" + wifimac);
            sb.AppendLine("phone_imei:" + phone_imei);
            sb.AppendLine("ip:" + ip);
            sb.AppendLine("province:" + province);
            sb.AppendLine("city:" + city);
            sb.AppendLine("district:" + district);
            sb.AppendLine("address:" + address);
            return sb.ToString();
            
        }
    }
}
