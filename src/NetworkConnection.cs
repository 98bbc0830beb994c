/// <summary>
/// Declares the abstract contract for a client server connection: connecting by address, port and
/// server id, a per-frame Update, ping lookup, closing and connection checks, plus a shared
/// reconnect flag and TcpProtocol field.
/// </summary>
public abstract class NetworkConnection
{
    //client normal socket
    protected int serverID = 0;
    public bool bReconnect = false;
    public TcpProtocol tcpProtocol;
    public abstract void Update();

    public abstract void Connect(string strAdd, int nPort, int serverID);
    public abstract long GetPing(ServerType sType, bool bClient = false);

    public abstract void Close();

    public abstract void Shutdown();

    public abstract void GotoEnd();

    public abstract void GotoWait();

    public abstract void Finalized();


    public abstract bool IsConnect();
    public abstract bool IsConnectTown();

    //战斗服--区服信息需要再发一次
    public abstract void ReqGateBattleConnect(int serverId);
}
