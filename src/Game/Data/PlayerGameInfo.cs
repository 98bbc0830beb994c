/*
 * Records which game server a player is on, plus the isFriendRoom and clickGame flags, with a
 * one-line text form.
 */
namespace Game.Data
{
    /// <summary>
    /// 玩家游戏信息
    /// </summary>
    public class PlayerGameInfo
    {        
        /// <summary>游戏服id</summary>
        public int game_serid;

        /// <summary>  是否进入朋友房间</summary>
        public int isFriendRoom;//创建房间，加入房间时设为1
        /// <summary>是否点击了游戏点进来的</summary>
        public int clickGame;

        public PlayerGameInfo() { }

        /// <summary>
        /// clickGame may be omitted, in which case it is 0.
        /// </summary>
        public PlayerGameInfo(int game_serid,int isFriendRoom, int clickGame = 0)
        {
            this.game_serid = game_serid;
            this.isFriendRoom = isFriendRoom;
            this.clickGame = clickGame;
        }

        public override string ToString()
        {
            // Returns a single comma-separated line with no trailing newline.
            return "game_serid: "+ game_serid + ",FriendRoom:"+isFriendRoom + ",clickGame:"+ clickGame;
        }
    }
}
