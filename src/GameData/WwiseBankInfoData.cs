namespace GameData
{
    /// <summary>
    /// Wwise音效库信息. DataLayer registers it and hands it out; nothing reads a member of it yet.
    /// </summary>
    public class WwiseBankInfoData : StaticData
    {
    }
}
