using System;
using System.ComponentModel;

namespace Game.Data
{
    /// <summary>
    /// 邮件物品信息
    /// </summary>
    public class GameRes
    {
        /// <summary>
        /// 物品编号
        /// </summary>
        public int org;

        /// <summary>
        /// 物品数量
        /// </summary>
        public int count;
    }


    /// <summary>
    /// 邮件包
    /// </summary>
    public class EmlData
    {

        /// <summary>
        /// 唯一码
        /// </summary>
        public string weiyima;
        /// <summary>
        /// 收件人ID
        /// </summary>
        public int receive_id;

        /// <summary>
        /// 收件人类型
        /// </summary>
        public int receive_type;

        /// <summary>
        /// 发件人ID
        /// </summary>
        public int send_id;

        /// <summary>
        /// 发件人姓名
        /// </summary>
        public string send_name;

        /// <summary>
        /// 发件人类型
        /// </summary>
        public int send_type;

        /// <summary>
        /// 邮件标题
        /// </summary>
        public string mailTitle;

        /// <summary>
        /// 邮件正文
        /// </summary>
        public string strContent;

        /// <summary>
        /// 邮件附件资源
        /// </summary>
        public GameRes[] mailres;

        /// <summary>
        /// 发送时间
        /// </summary>
        public string sendTime;

        /// <summary>
        /// 邮件状态 0未读 1已读  2（冗余字段）已领取 3已领取邮件数据库删除 
        /// </summary>
        public int mailState;

        /// <summary>
        /// 读取时间
        /// </summary>
        public string readTime;

        /// <summary>
        /// 剩余时间
        /// </summary>
        [DefaultValue(-1)]
		private int m_sur_time = -1;

        /// <summary>
        /// 剩余存在时间
        /// </summary>
        public int sur_time
        {
           
            // The value is computed once and cached; m_sur_time below 0 means it has not been
            // computed yet. Mail lasts 30 days from sendTime, counted in whole days and floored at
            // 0. For example, mail sent 12.5 days ago gives 17.
            get
            {
                if (m_sur_time < 0)//还没被初始化
                {
                    // This throws if sendTime is null or cannot be parsed in the current culture.
                    DateTime dt = DateTime.Parse(sendTime);
                    dt = dt.AddDays(30);
                    TimeSpan ts = dt.Subtract(DateTime.Now);
                    m_sur_time = ts.Days;
                    if (m_sur_time < 0)
                        m_sur_time = 0;
                }
                return m_sur_time;

            }
        }

        /// <summary>
        /// 邮件信息
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // mailres prints as the array's type name, not its contents.
            string s = "";
            s += "收件人:" + receive_id;
            s += "收件人类型:" + receive_type;
            s += "发件人:" + send_id;
            s += "发件人类型:" + send_type;
            s += "邮件标题:" + mailTitle;
            s += "邮件正文:" + strContent;
            s += "邮件资源:" + mailres;
            s += "发送时间:" + sendTime;
            s += "邮件状态:" + mailState;
            s += "邮件读取时间:" + readTime;
            return s;
        }
    }
}
