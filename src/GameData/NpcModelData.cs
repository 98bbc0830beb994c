namespace GameData
{
    /// <summary>
    /// NPC模型数据. DataLayer registers it and hands it out; nothing reads a member of it yet.
    /// </summary>
    public class NpcModelData : StaticData
    {
    }
}
