namespace Game.Pack
{
    /// <summary>
    /// 包头: the head of a JSON pack (JsonPack writes it before the data). A head type derives from it
    /// with the fields it carries.
    /// </summary>
    public class PackHead
    {
    }
}
