namespace Game.Data
{
	/// <summary>
	/// 玩家创建房间的信息包
	/// </summary>
	public class CreateRoomPack
	{
		/// <summary>
		/// 设备信
		/// </summary>
		public DeviceInfo deviceInfo;

		/// <summary>
		/// 桌子数据
		/// </summary>
		public DeskInfo deskinfo;
	}
}
