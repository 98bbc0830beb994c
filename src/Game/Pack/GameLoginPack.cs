/*
 * Login request data: game tag, friend-room join flag and device info; its text form is the tag.
 */
using Game.Data;

namespace Game.Pack
{
    public class GameLoginPack
    {
        public string gameTag;//游戏标识
        public bool isFriend;//是否走好友房加入,如果是，则要来这退出游戏  
        public DeviceInfo deviceInfo;
        public GameLoginPack()
        {
        }
        public override string ToString()
        {
            return gameTag;
        }
    }
}
