using System;

namespace Game.Data
{
	/// <summary>
	/// 俱乐部战绩包
	/// </summary>
	public class FightScore
	{
		/// <summary>
		/// 战绩ID
		/// </summary>
		public int id;
		/// <summary>
		/// 工会ID
		/// </summary>
		public int clubid;
		/// <summary>
		/// 玩法ID
		/// </summary>
		public int wayid;
		/// <summary>
		/// 唯一码（建桌随机数）
		/// </summary>
		public string weiyima;
		/// <summary>
		/// 游戏服务器ID
		/// </summary>
		public int game_serid;
		/// <summary>
		/// 房间号
		/// </summary>
		public int roomnum;
		/// <summary>
		/// 玩法开始时间
		/// </summary>
		public DateTime startTime;

		/// <summary>
		/// 玩法结束时间
		/// </summary>
		public DateTime endTime;
		/// <summary>
		/// 游戏局数
		/// </summary>
		public int warCnt;
		/// <summary>
		/// 玩家战绩
		/// </summary>
		public Player[] scores;


		/// <summary>
		/// 大赢家用的
		/// </summary>
		public class Player
		{
			/// <summary>
			/// 玩家编号
			/// </summary>
			public int userid;
			/// <summary>
			/// 玩家姓名
			/// </summary>
			public string name;
			/// <summary>
			/// 玩家分数
			/// </summary>
			public int score;
			/// <summary>
			/// 头像
			/// </summary>
			public string photo;

			/// <summary>
			/// The parameterless constructor leaves photo null; only the other constructor sets id,
			/// name and score.
			/// </summary>
			public Player()
			{
			}

			/// <summary>
			/// photo is not set here and stays null.
			/// </summary>
			public Player(int userid, string name, int score)
			{
				this.userid = userid;
				this.name = name;
				this.score = score;
			}
		}

	}
}
