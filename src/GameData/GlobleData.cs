namespace GameData
{
    /// <summary>
    /// 全局数据. DataLayer registers it and hands it out; nothing reads a member of it yet.
    /// </summary>
    public class GlobleData : StaticData
    {
    }
}
