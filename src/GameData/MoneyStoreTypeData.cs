namespace GameData
{
    /// <summary>
    /// 货币商店类型. DataLayer registers it and hands it out; nothing reads a member of it yet.
    /// </summary>
    public class MoneyStoreTypeData : StaticData
    {
    }
}
