namespace Game.Data
{
	/// <summary>
	/// 玩家状态变化包
	/// </summary>
	public class PlayerStateChangePack
	{
		/// <summary>
		/// 座位
		/// </summary>
		public int seat;
		/// <summary>
		/// 状态
		/// </summary>
		public int state;

		/// <summary>
		/// The parameterless constructor is kept so an instance can be created empty and filled
		/// afterwards.
		/// </summary>
		public PlayerStateChangePack()
		{
		}

		public PlayerStateChangePack(int seat, int state)
		{
			this.seat = seat;
			this.state = state;
		}

	}
}
