using Game.Data;
namespace Game.Pack
{

	/// <summary>
	///登陆包
	/// </summary>
	public class LoginData
	{
		/// <summary>
		/// 玩家数据包
		/// </summary>
		public playerData pldata;

		/// <summary>
		/// This throws if pldata is null, so only call it once the player data has been filled.
		/// </summary>
		public override string ToString()
		{
			return pldata.ToString();
		}

	}
}
