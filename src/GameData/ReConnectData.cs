/*
 * Holds reconnect time limits for social and battle connections as plain fields.
 */
namespace GameData
{
	public class ReConnectData
	{
		public float socialConnect_max_time;
		public float socialConnect_gap_time;
		public float battle_manualConnect_max_time;
		public float battle_autoConnect_max_time;
	}
}
