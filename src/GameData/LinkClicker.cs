/*
 * String keys used to look up the URLs to open and to name the platforms that receive game
 * statistics. UrlKey_BBS is const, while the other fields are mutable statics.
 */
namespace GameData
{
    public class OpenUrlKey
    {
        public static string UrlKey_KeFu = "UrlKey_KeFu2";
        public static string UrlKey_GameAPI = "UrlKey_GAME_API";
        public const string UrlKey_BBS = "UrlKey_BBS2"; 
    }

    public class GameStatisticsPlatform
    {
        public static string Platform_TalkingDate = "TalkingDate";
        public static string Platform_TodayHeadLines = "TodayHeadLines";
        public static string Platform_NetAnalysisSdk = "NetAnalysis";
    }
}
