public enum NetState
{
    /// <summary>
    /// NotConnected is 0, so a default NetState reads as not connected.
    /// </summary>
    NotConnected = 0,   // 未建立连接
    Connecting,         // 正在连接
    Connected,          // 已连接
    Closed              // 已关闭连接
}
