using Game.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
namespace Game.Pack
{
	#region 登录包

	/// <summary>
	/// 登录包
	/// </summary>
	public class Pack_Login
	{
		/// <summary>
		/// 用户名
		/// </summary>
		public string username;
		/// <summary>
		/// 密码
		/// </summary>
		public string Password;

		/// <summary>
		/// 昵称
		/// </summary>
		public string nickname;
		/// <summary>
		/// 性别
		/// </summary>
		public int sex;
		/// <summary>
		/// 用户类型
		/// </summary>
		public int usertype;
		/// <summary>
		/// 用户openid
		/// </summary>
		public string useropenid;
		/// <summary>
		/// 图片地址
		/// </summary>
		public string btxurl;

		/// <summary>
		/// This writes the password in plain text, so the output should stay out of shared logs. A
		/// sex value of 0 prints as male and any other value prints as female.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("username:");
			sb.Append(username);
			sb.Append(Environment.NewLine);
			sb.Append("password");
			sb.Append(Password);
			sb.Append(Environment.NewLine);
			sb.Append("昵称:");
			sb.Append(nickname);
			sb.Append(Environment.NewLine);
			sb.Append("性别:");
			sb.Append(sex==0?"男":"女");
			sb.Append(Environment.NewLine);
			sb.Append("usertype");
			sb.Append(usertype);
			sb.Append(Environment.NewLine);
			sb.Append("openid");
			sb.Append(useropenid);
			sb.Append(Environment.NewLine);
			return sb.ToString();
		}
	}


	/// <summary>
	/// 吉祥用的包
	/// </summary>
	public class TLuserinfo_jc
    {
		/// <summary>
		/// This carries only the user name and has no summary of its own.
		/// </summary>
		public string username;

		public override string ToString()
		{
			return username;
		}
	}
	/// <summary>
	/// 注册包
	/// </summary>
	public class TLgPack_Login_ce
	{
		/// <summary>
		/// 账号
		/// </summary>
		public string username;
		/// <summary>
		/// 昵称
		/// </summary>
		public string nickname;
		/// <summary>
		/// 密码
		/// </summary>
		public string Password;

		/// <summary>
		/// 地区
		/// </summary>
		public int Area;

		/// <summary>
		/// 性别
		/// </summary>
		public int sex;

		/// <summary>
		/// The password is included as plain text. A sex value of 0 prints as male and anything
		/// else prints as female.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("username:");
			sb.Append(username);
			sb.Append(Environment.NewLine);
			sb.Append("nickname:");
			sb.Append(nickname);
			sb.Append(Environment.NewLine);
			sb.Append("Password:");
			sb.Append(Password);
			sb.Append(Environment.NewLine);
			sb.Append("Area:");
			sb.Append(Area);
			sb.Append(Environment.NewLine);
			sb.Append("Sex:");
			sb.Append(sex == 0 ? "男" : "女");
			sb.Append(Environment.NewLine);
			return sb.ToString();
		}
	}
	#endregion

	#region 登录游戏包
	/// <summary>
	/// 链接包返回结果
	/// </summary>
	public class SocketRegResult
	{
		/// <summary>
		/// 结果
		/// </summary>
		public int result;
		/// <summary>
		/// 字符串解释
		/// </summary>
		public string rltStr;

		/// <summary>
		/// 用户数据
		/// </summary>
		public playerData pldata;

		/// <summary>
		/// This builds a result with the user text for a known code: 1 means success, and -1 to -4
		/// are failures. Any other code keeps result but leaves rltStr null.
		/// </summary>
		public static SocketRegResult GetSocketRegResult(int style)
		{
			SocketRegResult srr = new SocketRegResult();
			srr.result = style;
			switch (style)
			{
				case -1:
					srr.rltStr = "登录过期，请重新登录!";
					break;
				case -2:
					srr.rltStr = "您的账号在别处登录，是否继续!";
					break;
				case -3:
					srr.rltStr = "登录失败,请稍后再试!";
					break;
				case -4:
					srr.rltStr = "您在别处登录!";
					break;
				case 1:
					srr.rltStr = "登录成功!";
					break;
			}
			return srr;

		}


		/// <summary>
		/// This throws if pldata is null, which is the case for a result made by GetSocketRegResult
		/// alone.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("result:");
			sb.Append(result);
			sb.Append(Environment.NewLine);
			sb.Append("结果字符:");
			sb.Append(rltStr);
			sb.Append(Environment.NewLine);
			sb.Append("玩家数据:");
			sb.Append(pldata.ToString());
			return sb.ToString();
		}



	}

	/// <summary>
	/// 登陆游戏返回函数包
	/// </summary>
	public class GameLoginResult
	{
		/// <summary>
		/// 结果
		/// </summary>
		public int result;
		/// <summary>
		/// 字符串解释
		/// </summary>
		public string rltStr;

		/// <summary>
		/// 用户数据
		/// </summary>
		public playerData pldata;

		/// <summary>
		/// Same scheme as SocketRegResult, but -2 and -4 carry different texts here. An unlisted
		/// code leaves rltStr null.
		/// </summary>
		public static GameLoginResult GetGameLoginResult(int style)
		{
			GameLoginResult srr = new GameLoginResult();
			srr.result = style;
			switch (style)
			{
				case -1:
					srr.rltStr = "登录过期，请重新登录!";
					break;
				case -2:
					srr.rltStr = "服务器繁忙!请稍后再试";
					break;
				case -3:
					srr.rltStr = "登录失败,请稍后再试!";
					break;
				case -4:
					srr.rltStr = "您在别的游戏中!";
					break;
				case 1:
					srr.rltStr = "进入游戏成功!";
					break;
			}
			return srr;

		}


		/// <summary>
		/// This throws if pldata is null; GetGameLoginResult never sets it.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("result:");
			sb.Append(result);
			sb.Append(Environment.NewLine);
			sb.Append("结果字符:");
			sb.Append(rltStr);
			sb.Append(Environment.NewLine);
			sb.Append("玩家数据:");
			sb.Append(pldata.ToString());
			return sb.ToString();
		}



	}
	#endregion

    #region 排队包
	/// <summary>
    /// 排队
    /// </summary>
    public class QueuePack
    {
		/// <summary>
		/// 进入的房间
		/// </summary>
		[DefaultValue(-1)]
		public int roomid = -1;
		/// <summary>
		/// 进入的桌子
		/// </summary>
		[DefaultValue(-1)]
		public int tingid = -1;
		/// <summary>
		/// The parameterless constructor keeps both ids at -1, which means no room or table is
		/// chosen. The DefaultValue attributes record the same -1.
		/// </summary>
		public QueuePack()
		{
		}

		/// <summary>
		/// The arguments are stored in the reverse order of the parameter list; the result is the
		/// same.
		/// </summary>
		public QueuePack(int roomid, int tingid)
		{
			this.tingid = tingid;
			this.roomid = roomid;
		}
    }
	#endregion

    #region 消息包
	/// <summary>
	/// 消息包
	/// </summary>
	public class MessagePack
	{
		/// <summary>
		/// 消息的type
		/// </summary>
		public int style;
		/// <summary>
		/// 消息
		/// </summary>
		public string message;
	}

	#endregion

	#region 所有服务器
	/// <summary>
	/// 所有服务器
	/// </summary>
	public class AllServerInfo
	{
		/// <summary>
		/// 连接数组
		/// </summary>
		public SocketConns sktConns;
		/// <summary>
		/// 游戏配置
		/// </summary>
		public GameConfig gameConfig;

		public AllServerInfo()
		{
		}
	}

    /// <summary>
	/// 连接数组
	/// </summary>
	public class SocketConns
	{
		/// <summary>
		/// 连接数组
		/// </summary>
		public Game.Data.Config.ConnecConfig[] conns;

		public SocketConns()
		{
		}

		public SocketConns(Game.Data.Config.ConnecConfig[] conns)
		{
			this.conns = conns;
		}

		/// <summary>
		/// A null or empty array yields a fixed marker text instead of throwing. Each connection
		/// prints its index, host and port.
		/// </summary>
		public override string ToString()
		{
			if(conns==null||conns.Length==0)
				return "no Connnection";
			StringBuilder sb=new StringBuilder();
			int length = conns.Length;
			for (int i = 0; i < length; i++)
			{
				sb.Append("链接:");
				sb.Append(i);
				sb.Append(Environment.NewLine);
				sb.Append("Host:");
				sb.Append(conns[i].host);
				sb.Append(Environment.NewLine);
				sb.Append("Port:");
				sb.Append(conns[i].port);
				sb.Append(Environment.NewLine);
			}
			return sb.ToString();
		}
	}
    /// <summary>
	/// 游戏配置
	/// </summary>
	public class GameConfig
	{
		/// <summary>
		/// 游戏有用的
		/// </summary>
		public ClientGameConfig[] gameSeverConfig;

		/// <summary>
		/// This returns the first entry whose id matches, or null when none matches. It throws if
		/// gameSeverConfig is null.
		/// </summary>
		public ClientGameConfig GetGameSeverConfig(int id)
		{
			int length = gameSeverConfig.Length;
			for (int i = 0; i < length; i++)
			{
				if(gameSeverConfig[i].id==id)
					return gameSeverConfig[i];
			}
			return null;
		}

		/// <summary>
		/// This matches on both server id and place, since one server can appear once per place. It
		/// returns the first match, or null.
		/// </summary>
		public ClientGameConfig GetGameSeverConfig(int serid,int place)
		{
			int length = gameSeverConfig.Length;
			for (int i = 0; i < length; i++)
			{
				if (gameSeverConfig[i].severid == serid && gameSeverConfig[i].place==place)
					return gameSeverConfig[i];
			}
			return null;
		}
	}
    /// <summary>
	/// 本地的游戏配置
	/// </summary>
	public class ClientGameConfig
	{
		/// <summary>
		/// 编号
		/// </summary>
		public int id;
		/// <summary>
		/// 游戏服务器ID
		/// </summary>
		public int severid;
		/// <summary>
		/// 游戏名称
		/// </summary>
		public string gameName;
		/// <summary>
		/// 游戏类型
		/// </summary>
		public int place;
		/// <summary>
		/// 图片数量
		/// </summary>
		public int imgNum;

		/// <summary>
		/// 活动状态
		/// </summary>
		public int activezt;

		/// <summary>
		/// 游戏类型
		/// </summary>
		public int type;
		/// <summary>
		/// 平台0是全支持，1是PC，2是移动
		/// </summary>
		public int plat;

		/// <summary>
		/// This is printed by ToString as the default click count.
		/// </summary>
		public int defaultCount;

		/// <summary>
		/// An imgNum of 0 means no own image count was set, so the game id is used instead. For
		/// example, id 12 with imgNum 0 gives 12.
		/// </summary>
		public int GetImage
		{
			get
			{
				if(this.imgNum==0)
					return id;
				return imgNum;
			}

		}

		/// <summary>
		/// Codes 0 to 3 map to display texts; any other value gives an empty string.
		/// </summary>
		public string ActiveztToString()
		{
			switch (activezt)
			{
				case 0:
					return "未开放";
				case 1:
					return "有活动";
				case 2:
					return "最新";
				case 3:
					return "最热";
				default:
					return String.Empty;

			}
		}

		/// <summary>
		/// 0 means every platform, 1 means PC and 2 means mobile; other values give an empty
		/// string.
		/// </summary>
		public string PlatToString()
		{
			switch (plat)
			{
				case 0:
					return "全平台";
				case 1:
					return "PC";
				case 2:
					return "移动";
				default:
					return String.Empty;

			}

		}

		/// <summary>
		/// place 0 prints as the gold-coin room and any other value as the friend room. type 0
		/// prints as card game and anything else as mahjong.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("游戏编号:");
			sb.Append(id);
			sb.Append(Environment.NewLine);
			sb.Append("服务器id:");
			sb.Append(severid);
			sb.Append(Environment.NewLine);
			sb.Append("游戏名称:");
			sb.Append(gameName);
			sb.Append(Environment.NewLine);
			sb.Append("游戏类型:");
			sb.Append(place==0?"金币场":"朋友场");
			sb.Append(Environment.NewLine);
			sb.Append("游戏状态:");
			sb.Append(ActiveztToString());
			sb.Append(Environment.NewLine);
			sb.Append("游戏分类:");
			sb.Append(type == 0 ? "牌类" : "麻将类");
			sb.Append(Environment.NewLine);
			sb.Append("游戏平台:");
			sb.Append(PlatToString());
			sb.Append(Environment.NewLine);
			sb.Append("默认点击次数:");
			sb.Append(defaultCount);
			return sb.ToString();

		}



	}
	#endregion

    #region 商城包

    /// <summary>
	/// 检查保险额的密码
	/// </summary>
	public class CheckStorePwd
    {
		/// <summary>
		/// 玩家输入的密码
		/// </summary>
		public string pwd;
    }

	/// <summary>
	/// This bundles the server node, the player and the full dress catalogue with owned resources
	/// for the store screen.
	/// </summary>
	public class StoreInfo
	{
		public ServerNode node;
		public playerData pl;
		public List<DressCode> allDress;
		public List<DressRes> allres;
	}

	public class MallDressCode
    {
		/// <summary>
		/// 10为商城全部装扮
		/// 100为个人装扮
		/// 110 为商城兑换
		/// 120为赠送装扮
		/// 130为剩余装扮
		/// </summary>
		public int sty;
		/// <summary>
		/// 获赠的人 接受的时候初始化
		/// </summary>
		public string nickanem;
		/// <summary>
		/// 获赠的人 接受的时候初始化
		/// </summary>
		public int userid;
		/// <summary>
		/// 玩家兑换消息包
		/// </summary>
		public List<DressRes> res;

		/// <summary>
		/// This carries the full store state alongside the request.
		/// </summary>
		public StoreInfo info;
	}

    /// <summary>
	/// 修改保险柜包
	/// </summary>
	public class EditorStorePwd
	{
		/// <summary>
		/// 原密码
		/// </summary>
		public string oldpwd;

		/// <summary>
		/// 新密码
		/// </summary>
		public string nwepwd;
	}

    /// <summary>
	/// 修改保险额结果包
	/// </summary>
	public class EditorStoreResult
    {
		/// <summary>
		/// 结果 0成功 -1密码错误，-2链接数据库失败 -3未创建密码
		/// </summary>
		public int rlt;

		/// <summary>
		/// 结果字符串
		/// </summary>
		public string rltstr;
    }

	/// <summary>
	/// 设置玩家金币
	/// </summary>
	public class EditorGold
	{
        /// <summary>
		/// 修改金额
		/// </summary>
		public int gold;
		/// <summary>
		/// 玩家数据
		/// </summary>
		public playerData pl;

		/// <summary>
		/// 返回的结果
		/// </summary>
		public string rltstr;

		/// <summary>
		/// 充值玩家的USERID
		/// </summary>
		public int userid = 0;
	}

	/// <summary>
	/// 赠送金币
	/// </summary>
	public class ReciveGold
	{
		/// <summary>
		/// 赠送的金额
		/// </summary>
		public int gold;
		/// <summary>
		/// 做返还的数据
		/// </summary>
		public playerData pl;

		/// <summary>
		/// 被赠送玩家的昵称
		/// </summary>
		public string nickname;
		/// <summary>
		/// 被赠送玩家ID
		/// </summary>
		public int userid;
	}

	/// <summary>
	/// 换装扮
	/// </summary>
	public class DressPack
	{
		/// <summary>
		/// These are the dress resources involved in the change or gift.
		/// </summary>
		public List<DressRes> res;

		/// <summary>
		/// 需要赠送的ID
		/// </summary>
		public int touserid;

		/// <summary>
		/// 是否保存到历史
		/// </summary>
		public int isSave;

		/// <summary>
		/// These are the pid slots to apply; compare the four-slot layout in SaveDress.
		/// </summary>
		public int[] pids;

	}

	public class SaveDress
	{
		/// <summary>
		/// There are four dress slots, and -1 marks a slot with nothing worn.
		/// </summary>
		public int[] pids = new int[4] { -1, -1, -1, -1 };
	}

	/// <summary>
	/// This is the payload for logging in to a game. ToString prints the password in plain text.
	/// </summary>
	public class UserLoginInfo
	{
		/// <summary>
		/// 登陆游戏时封装的数据包
		/// </summary>
		public int userid;

		/// <summary>
		/// 用户名
		/// </summary>
		public string username;
		/// <summary>
		/// 密码
		/// </summary>
		public string passWord;

		public override string ToString()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("userid:");
			sb.Append(userid);
			sb.Append(Environment.NewLine);
			sb.Append("username:");
			sb.Append(username);
			sb.Append(Environment.NewLine);
			sb.Append("passWord:");
			sb.Append(passWord);
			return sb.ToString();
		}
	}

    #endregion
}
