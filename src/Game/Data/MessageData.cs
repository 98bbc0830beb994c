/*
 * Carries one message tagged by msgStyle, together with its text, a target server id and the
 * receiver's id, nickname and experience, and renders all of these fields as text for logging.
 */
using System;
using System.Text;

namespace Game.Data
{
	/// <summary>
	/// 消息存储器
	/// </summary>
	public class MessageData
	{
		/// <summary>
		/// 消息类型
		/// 0离线消息
		/// 1邮件消息
		/// 2 俱乐部消息
		/// </summary>
		public int msgStyle;
		/// <summary>
		/// 俱乐部消息写给哪个服务器
		/// </summary>
		public int serverid;

		
		/// <summary>
		/// 正文
		/// </summary>
		public string context;

		/// <summary>
		/// 分配对象的userid
		/// </summary>
		public int receiveId;
		/// <summary>
		/// 接收者昵称
		/// </summary>
		public string receiveNickName;

		/// <summary>
		/// 接收者经验
		/// </summary>
		public int receiveExp;

		public MessageData()
		{
		}

		/// <summary>
		/// Sets only the style, text and server; receiveId and receiveExp stay 0 and
		/// receiveNickName stays null until they are assigned.
		/// </summary>
		public MessageData(int msgStyle, string context, int serverid)
		{
			this.msgStyle = msgStyle;
			this.context = context;
			this.serverid = serverid;
		}

        /// <summary>
        /// Writes one label-value line per field, joined by Environment.NewLine, with no newline
        /// after the last field.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb=new StringBuilder();
            sb.Append("msgSty: ");
            sb.Append(msgStyle);
            sb.Append(Environment.NewLine);
            sb.Append("context:");
            sb.Append(context);
            sb.Append(Environment.NewLine);
            sb.Append("serverid:");
            sb.Append(serverid);
            sb.Append(Environment.NewLine);
            sb.Append("receiveId:");
            sb.Append(receiveId);
            sb.Append(Environment.NewLine);
            sb.Append("receiveNickName:");
            sb.Append(receiveNickName);
            sb.Append(Environment.NewLine);
            sb.Append("receiveExp:");
            sb.Append(receiveExp);
            return sb.ToString();
        }
    }
}
