/// <summary>
/// Defines nine named constants with explicit, contiguous integer values from zero to eight.
/// </summary>
public enum CloseType {
    ByNotConnect = 0,
    ByConnect = 1,
    ByServer = 2,
    ByException = 3,
    ByTimeOut = 4,
    ByLocal = 5,
    ByReConnectFailed = 6,
    ByShutdown = 7,
    ByPingTimeOut = 8,
}
