namespace GameData
{
    /// <summary>
    /// 资源位置. DataLayer registers it and hands it out; nothing reads a member of it yet.
    /// </summary>
    public class ResourcePositionsData : StaticData
    {
    }
}
