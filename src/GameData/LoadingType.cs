namespace GameData
{
    /// <summary>
    /// Values are implicit and run from 0 to 6; the video playback type is last.
    /// </summary>
    public enum LoadingType
    {
        PK_FreeMatch = 0,  //自由匹配
        PK_KOFMatch,//爽战
        PK_GuildPk,//工会比拼(现工会擂台)
        PK_AsyncType,//异步匹配
        Pk_PkInvite,//app琅琊榜/好友邀请
        PK_PracticeGame,//演武
        PK_FreeMatch_Video,//战报播放
    }
}
