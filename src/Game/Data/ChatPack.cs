namespace Game.Data
{
	/// <summary>
	/// 聊天包
	/// </summary>
	public class ChatPack
    {
		/// <summary>
		/// 1 语言
		/// 2 普通聊天
		/// 3 发卡包喇叭
		/// </summary>
		public int lx;

		/// <summary>
		/// 发送信息的玩家名字
		/// </summary>
		public string sendName;

		/// <summary>
		/// 正文
		/// </summary>
		public string body;
    }
}
