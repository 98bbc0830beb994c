namespace Game.Pack
{
	/// <summary>
	/// Game server agreement.
	/// </summary>
	public static class GameSeverAgreement
	{
		
		/// <summary>
		/// 登录请求
		/// </summary>
		public const int Login=5000;
		
		/// <summary>
		/// 进入桌子
		/// </summary>
		public const int InDesk=5001;
		
		/// <summary>
		/// 游戏初始信息
		/// </summary>
		public const int gameConfig=5002;
		
		/// <summary>
		/// 通用返回
		/// </summary>
		public const int comBack=5003;//GameServerAgreement
		
		
		/// <summary>
		/// 准备
		/// </summary>
		public const int zyxPack=5004;
		
		/// <summary>
		/// 桌子人员信息返回协议
		/// </summary>
		public const int deskPlayerInfo=5005;
		
	
		/// <summary>
		/// 准备状态信息
		/// </summary>
		public const int readyPk=5007;
		
		/// <summary>
		/// 开始比赛
		/// </summary>
		public const int startWar=5008;
		
		
		/// <summary>
		/// 比赛结束
		/// </summary>
		public const int warOver=5009;
		
		
		/// <summary>
		/// 玩家状态改变
		/// </summary>
		public const int playerStateChange=5010;//playerStateChangePk
		
		/// <summary>
		/// 创建朋友桌
		/// </summary>
		public const int createFriendRoom=5011;
		
		/// <summary>
		/// 解散朋友桌指令
		/// </summary>
		public const int dissFriendRoomCmd=5012;
		
		/// <summary>
		/// 加入朋友桌
		/// </summary>
		public const int joinFriendRoom=5013;
		
		/// <summary>
		/// 投票
		/// </summary>
		public const int placedissRoom=5014;
		
		
		/// <summary>
		/// 投票结果
		/// </summary>
		public const int disreponse=5015;

		/// <summary>
		/// 朋友房间信息
		/// </summary>
		public const int friendroominfo=5016;
		/// <summary>
		/// 好友房间玩家
		/// </summary>
		public const int friendroomplayers=5017;

		/// <summary>
		/// 好友房间开始信息
		/// </summary>
		public const int friendroombrus=5018;

		/// <summary>
		/// 解散桌子后玩家
		/// </summary>
		public const int disbankinfo=5019;

		/// <summary>
		/// 好友房信息
		/// </summary>
		public const int friendlastInfo=5020;
		
		/// <summary>
		/// 好友房战绩
		/// </summary>
		public const int friendfightdata=5021;
		
		/// <summary>
		/// 加入开始游戏
		/// </summary>
		public const int joinWay=5022;
		
		/// <summary>
		/// Codes from here on have no summary; keep values unique and contiguous, since clients
		/// match by number.
		/// </summary>
		public const int Test=5023;
		
		public const int over_paiju=5024;
		//全部结束
		public const int over_All=5025;
		
		public const int over_jiesan=5026;
		
		public const int over_timeout=5027;
		public const int over_fangzhu=5028;
		
		public const int accesstoFriendRoom=5029;
		
		public const int chatDesk=5030;
		
		public const int outlineGuji=5031;
		
		public const int friendReconn=5032;
		
		public const int friendLeave=5033;
		
		public const int over_timeout_nowar=5034;
		
		
		public const int returnCard=5035;
		
		public const int notJoinFriendRoom=5036;
		
		public const int DeviceInfoPack=5037;
		
		public const int DeviceInfoChange=5038;
	}
}
