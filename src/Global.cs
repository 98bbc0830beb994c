/// <summary>
/// 全局对象: what every module reaches without a reference handed to it.
/// </summary>
public static class Global
{
    public static Messenger Messenger = new Messenger();
}
