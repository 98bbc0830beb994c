/*
 * A ConnecConfig subtype with only a parameterless constructor.
 */
namespace Game.Data.Config
{
	public class SocketConfig:ConnecConfig
	{
		public SocketConfig(){}
	}
}
