/*
 * Carries a room number and pwd for joining a room, with a deviceinfo that both constructors leave
 * null.
 */
namespace Game.Data
{
    /// <summary>
    /// 加入房间 传数据给客户端
    /// </summary>
    public class JoinRoom
    {
        public string roomNum;
        public string  pwd;

        public DeviceInfo deviceinfo;
        public JoinRoom() { }
        public JoinRoom(string roomNum, string pwd)
        {
            this.roomNum = roomNum;
            this.pwd = pwd;
        }
    }
}
