/// <summary>
/// Two server kinds: GateServer is 0 and WatchServer is 1.
/// </summary>
public enum ServerType
{
    GateServer,
    WatchServer
}
