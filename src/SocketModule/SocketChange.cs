/*
 * Carries a player's userid together with the tag of the new socket server, to be broadcast to
 * other players.
 */
namespace SocketModule
{
    //某玩家换了个svr，组播给其他玩家
    public class SocketChange
    {
        public int userid;
        public string newSocketTag;

        public SocketChange(int userid, string newSocketTag)
        {
            this.userid = userid;
            this.newSocketTag = newSocketTag;
        }
    }
} //endof namespace
