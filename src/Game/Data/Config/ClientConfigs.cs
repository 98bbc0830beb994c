/*
 * Holds the client-side socket and per-game settings; the static properties give the fixed key
 * names "sockets" and "games".
 */
namespace Game.Data.Config
{
    public class ClientConfigs
    {
        public static string socketsConfigName { get { return "sockets"; } }
        public static string gameConfigsName { get { return "games"; } }
        public SocketConfig[] sockets;
        public GameClientConfigs[] games;
    }
}
