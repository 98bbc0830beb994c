namespace Game.Pack
{
	/// <summary>
	/// Every packet code below must be unique and must match on both sides of the connection.
	/// Renumbering a code breaks any peer still using the old number.
	/// </summary>
	public class GamePackAgreement
	{
		#region 处理失败包
		/// <summary>
		/// 处理失败包
		/// </summary>
		public const int pack_error = 1;
		#endregion

		#region 游戏内信息
		/// <summary>
		/// 游戏内信息
		/// </summary>
		public const int InGameInfo = 2;
		#endregion

		#region 界面切换包
		/// <summary>
		/// 界面切换包
		/// </summary>
		public const int SceneChange = 3;
		#endregion

		#region 个人资料包
		/// <summary>
		/// 个人资料包
		/// </summary>
		public const int playerInfo = 4;
		#endregion

		#region 游戏掉线通知
		/// <summary>
		/// 游戏掉线通知
		/// </summary>
		public const int GameDisConnection = 5;
		#endregion

		#region 是否满包
		/// <summary>
		/// Code 6 carries no summary; its region title is the only description given for it.
		/// </summary>
		public const int MoneyUpper = 6;

		#endregion

		#region 常用服务器消息
		/// <summary>
		/// 服务器配置
		/// </summary>
		public const int serverinfo = 20001;
		#endregion

		#region 基本SOCKET服务器
		/// <summary>
		/// 注册包
		/// </summary>
		public const int registeredSocket = 30001;

		/// <summary>
		/// 关闭连接
		/// </summary>
		public const int closeSocket = 30002;

		/// <summary>
		/// 推送登陆包
		/// </summary>
		public const int PushLogin = 30003;

		/// <summary>
		/// 强制掉线
		/// </summary>
		public const int ForceOffLine = 30004;

		/// <summary>
		/// 去登陆
		/// </summary>
		public const int GoLogin = 30005;

		/// <summary>
		/// 心跳包
		/// </summary>
		public const int Heartbeat = 30006;

		/// <summary>
		/// 心跳
		/// </summary>
		public const int connecOk = 30007;

		/// <summary>
		/// 断线
		/// </summary>
		public const int DisConnection = 30008;

		/// <summary>
		/// 跳转到其他游戏服务器
		/// </summary>
		public const int TransFerPack = 30009;

		/// <summary>
		/// 游戏跳转消息处理
		/// </summary>
		public const int DoMessgae = 30011;


		/// <summary>
		/// 游戏跳转消息处理
		/// </summary>
		public const int GetPlayerGameInfo = 30012;

		#endregion

		#region 基本Http服务器
		/// <summary>
		/// 跳转到其他游戏服务器
		/// </summary>
		public const int TransFerHttp = 40001;
		#endregion

		#region 登陆
		/// <summary>
		/// 登陆游戏
		/// </summary>
		public const int gameLogin = 50001;
		#endregion

		#region 用户注册
		/// <summary>
		/// 用户注册
		/// </summary>
		public const int userRegistered = 50002;

		/// <summary>
		/// 游客转正
		/// </summary>
		public const int userNickName = 50003;

		/// <summary>
		/// 登陆游戏成功通知
		/// </summary>
		public const int gameLoginOk = 50004;
		/// <summary>
		/// http测试
		/// </summary>
		public const int httpTest = 50005;

		/// <summary>
		/// 用户信息
		/// </summary>
		public const int GetUserInfo = 50006;
		#endregion

		#region 所有服务器

		/// <summary>
		/// 全部服务器
		/// </summary>
		public const int AllServerInfo = 60001;
		/// <summary>
		/// 获取版本
		/// </summary>
		public const int GET_PC_VERSION = 60004;
		/// <summary>
		/// 获取重庆地区的版本
		/// </summary>
		public const int GET_PC_VERSION_CE = 60005;

		/// <summary>
		/// 获取客户端版本
		/// </summary>
		public const int GetCustomizeVer = 60006;

		/// <summary>
		/// 获取客户端点位图片版本
		/// </summary>
		public const int HotDuiHuang = 60007;

		/// <summary>
		/// 获取兑换点位图片内容包
		/// </summary>
		public const int duihuanHot = 60008;

		/// <summary>
		/// 获取玩家地址信息包
		/// </summary>
		public const int getplayerAddress = 60009;

		/// <summary>
		/// 获取商品信息包
		/// </summary>
		public const int getcommdity = 60010;

		/// <summary>
		/// 获取商城记录
		/// </summary>
		public const int GETMALLRECORD = 60011;

		/// <summary>
		/// 获取物品
		/// </summary>
		public const int MALLCOMMDITY = 60012;

		/// <summary>
		/// 获取单独物品
		/// </summary>
		public const int ONEMALLRECORD = 60013;

		/// <summary>
		/// 保存玩家地址
		/// </summary>
		public const int SAVEPLAYERADDRESS = 60014;

		/// <summary>
		/// 商城领取记录
		/// </summary>
		public const int MALLCOUNT = 60015;
		/// <summary>
		/// 报名缓冲池
		/// </summary>
		public const int RecordCount = 60016;

		/// <summary>
		/// 救济金
		/// </summary>
		public const int Dole = 60017;

		/// <summary>
		/// 签到
		/// </summary>
		public const int SignDay = 60018;

		/// <summary>
		/// 每日分享
		/// </summary>
		public const int shareDay = 60019;

		/// <summary>
		/// 获取未读邮件数量
		/// </summary>
		public const int GetReadPack = 60020;


		/// <summary>
		///报名开始比赛
		/// </summary>
		public const int DoGame = 60021;

		/// <summary>
		/// 系统公告
		/// </summary>
		public const int unreadEmlCount = 60022;


		/// <summary>
		/// 获取邮件
		/// </summary>
		public const int GetEmls = 60023;


		/// <summary>
		/// 读取邮件
		/// </summary>
		public const int ReadEml = 60024;


		/// <summary>
		/// 登陆窗口
		/// </summary>
		public const int LoginData = 60025;
		/// <summary>
		/// 刷新玩家的数据
		/// </summary>
		public const int RefreshMoney = 60026;

		/// <summary>
		/// 代理的线上线下值
		/// </summary>
		public const int GetDailiValue = 60027;


		/// <summary>
		/// 报名缓存池用的异常函数包
		/// </summary>
		public const int submitAccountError = 60028;

		/// <summary>
		/// 系统公告
		/// </summary>
		public const int GetSystemMessage = 60029;

		/// <summary>
		/// 根据游戏ID获取游戏名称
		/// </summary>
		public const int GetGameName_ByModuleId = 60030;

		/// <summary>
		/// 给玩家指定金币
		/// </summary>
		public const int SetGold = 60031;
		/// <summary>
		/// 全部比赛的配置表
		/// </summary>
		public const int bisaiallconfigs = 60032;
		/// <summary>
		/// 比赛记录
		/// </summary>
		public const int bisaiData = 60033;

		/// <summary>
		/// Code 60034 is not assigned between bisaiData and getServerTime.
		/// </summary>
		public const int getServerTime = 60035;

		#endregion

		#region 玩家游戏数据配置表

		/// <summary>
		/// 玩家游戏数据配置表
		/// </summary>
		public const int CreateClub = 70001;
		/// <summary>
		/// 玩家游戏数据配置表
		/// </summary>
		public const int DismissClub = 70002;
		/// <summary>
		/// 保存玩法包
		/// </summary>
		public const int EditorPlayWay = 70003;
		/// <summary>
		/// 获取玩法包
		/// </summary>
		public const int GetPlayWay = 70004;
		/// <summary>
		/// 玩家游戏数据配置表
		/// </summary>
		public const int AllClubBaseInfo = 70005;
		/// <summary>
		/// 俱乐部的修改
		/// </summary>
		public const int EditorBasicInfo = 70006;
		/// <summary>
		/// pay 1000
		/// </summary>
		public const int PayUpCard = 70007;

		/// <summary>
		/// 用户申请加入
		/// </summary>
		public const int JoinWay = 70008;
		/// <summary>
		/// 统计玩家加入
		/// </summary>
		public const int Statistics = 70009;
		/// <summary>
		/// 获取玩家玩过的玩法包
		/// </summary>
		public const int GetMyFightRecode = 70010;

		/// <summary>
		/// 玩家申请加入玩法
		/// </summary>
		public const int ApplyJoinClub = 70011;
		/// <summary>
		/// 退出玩法
		/// </summary>
		public const int QuitClub = 70012;

		/// <summary>
		/// 玩家设置玩法
		/// </summary>
		public const int EditorPlayer = 70014;

		/// <summary>
		/// 获取玩家信息
		/// </summary>
		public const int GetPlayersInfo = 70015;

		/// <summary>
		/// 获取俱乐部玩家
		/// </summary>
		public const int GetClubPlayers = 70016;
		/// <summary>
		/// 获取俱乐部消息
		/// </summary>
		public const int GetClubMeeage = 70017;
		/// <summary>
		/// 处理俱乐部消息
		/// </summary>
		public const int DoClubMessage = 70018;
		/// <summary>
		/// 俱乐部删除消息
		/// </summary>
		public const int DeleteMessage = 70019;

		/// <summary>
		/// 俱乐部战绩
		/// </summary>
		public const int GetFrigtRecord = 70020;
		/// <summary>
		///大赢家
		/// </summary>
		public const int GetBigWinner = 70021;
		/// <summary>
		/// 添加比赛战绩
		/// </summary>
		public const int AddFightRecord = 70022;
		/// <summary>
		///我的大赢家
		/// </summary>
		public const int GetBigWinner1 = 70023;
		/// <summary>
		/// 获取最新的俱乐部的消息
		/// </summary>
		public const int GetClubVer = 70024;
		/// <summary>
		/// 俱乐部配置
		/// </summary>
		public const int GetSers = 70025;
		/// <summary>
		/// 玩家进入朋友场获取俱乐部信息
		/// </summary>
		public const int GetClubInfo = 70026;
		/// <summary>
		/// 获取玩法中玩家总数
		/// </summary>
		public const int cnt_userid = 70027;
		/// <summary>
		/// 检查当前玩家是否加入玩法
		/// </summary>
		public const int CheckUserJoinWanfa = 70028;
		/// <summary>
		/// 操作俱乐部消息
		/// </summary>
		public const int WriteClubMsg = 70029;

		/// <summary>
		/// This sits next to WriteClubMsg and, like it, is meant to pair with the club message
		/// packets.
		/// </summary>
		public const int GetClubMsg = 70030;

		/// <summary>
		/// 获取玩家信息
		/// </summary>
		public const int GetClubPlayerInfo = 70031;
		#endregion 

		#region X兑换商城

		/// <summary>
		/// 验证保险柜
		/// </summary>
		public const int CheckPwd = 80001;

		/// <summary>
		/// 金币变化
		/// </summary>
		public const int GoldChange = 80002;

		/// <summary>
		/// 修改密码
		/// </summary>
		public const int EditStorePwd = 80003;

		/// <summary>
		/// 付款
		/// </summary>
		public const int MallDress = 80004;

		/// <summary>
		/// 退款
		/// </summary>
		public const int RecyDress = 80005;

		/// <summary>
		/// 保存装扮
		/// </summary>
		public const int SaveDress = 80006;

		/// <summary>
		/// 赠送黄金
		/// </summary>
		public const int ReciveGold = 80007;
		#endregion

		#region 内部包

		/// <summary>
		/// 选举包
		/// </summary>
		public const int election = 100001;

		/// <summary>
		/// 选举结果
		/// </summary>
		public const int electionResult = 100002;

		/// <summary>
		/// 内部服务器心跳
		/// </summary>
		public const int heartBeatpack = 100003;

		/// <summary>
		/// 获取大集群
		/// </summary>
		public const int serverMainclusterInfo = 100004;

		#endregion

		#region 临时数据存储包

		/// <summary>
		/// 临时数据存储包
		/// </summary>
		public const int ReadPlayerData = 210001;

		/// <summary>
		/// 临时数据存储包
		/// </summary>
		public const int WritePlayerData = 210002;

		/// <summary>
		/// 临时数据存储包
		/// </summary>
		public const int SavePlayerData = 210003;

		#endregion

		#region 报名赛

		/// <summary>
		/// 报名赛
		/// </summary>
		public const int biSaiPack = 320001;

		#endregion
	}
}
