namespace GameData
{
    /// <summary>
    /// 平台SDK数据. DataLayer registers it and hands it out; nothing reads a member of it yet.
    /// </summary>
    public class PlatformSdkData : StaticData
    {
    }
}
