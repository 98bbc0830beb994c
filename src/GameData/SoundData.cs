namespace GameData
{
    /// <summary>
    /// 音效数据. DataLayer registers it and hands it out; nothing reads a member of it yet.
    /// </summary>
    public class SoundData : StaticData
    {
    }
}
