/*
 * Names network availability states, with NetworkNo at 0 for no network.
 */
namespace GameData
{
    public enum NetType
    {
        NetworkNo = 0, //!<          //网络不可用
        NetworkYunying,  //!<       //使用移动网络
        NetworkWifi,    //!<        //使用WIFI
        NetworkUnKnow   //!<        //使用不明网络
    }
}
