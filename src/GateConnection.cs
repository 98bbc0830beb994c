using System;
using System.Diagnostics;
using ProtoBuf;
using protocol;

/// <summary>
/// The program's connection to the gate server (TCPType.Watch: to the watch server). It owns the
/// TcpProtocol, connects it, and from the game loop raises its errors, dispatches the packets it
/// received and sends the heartbeat.
/// </summary>
public class GateConnection : NetworkConnection
{
    /// <summary>
    /// Seconds between two heartbeats while connected.
    /// </summary>
    public int heartBeatInterval = 10;
    /// <summary>
    /// Raised on the game thread when the socket is closed by anything but Close: the server, an
    /// error, a timeout or a failed connect (ByReConnectFailed when the failed connect was a
    /// reconnect).
    /// </summary>
    public Action<CloseType> OnClose;

    private TCPType m_nTCPType;
    private volatile bool m_bConnected = false;    // set on the socket thread, read by Update
    private bool m_bConnectedOnce = false;         // this connect attempt reached the server
    private bool m_bListen = true;                 // false: received packets wait in the queue
    private bool m_bSession = false;               // the gate accepted the session
    private long m_lPing = 0;
    private Stopwatch m_connectWatch = new Stopwatch();
    private Stopwatch m_heartBeatWatch = new Stopwatch();

    public GateConnection(TCPType type = TCPType.Gate, int nProcessCountPerFrame = 5)
    {
        m_nTCPType = type;
        tcpProtocol = new TcpProtocol(nProcessCountPerFrame, type);
        tcpProtocol.Init();
        tcpProtocol.OnError = OnSocketError;
        tcpProtocol.OnConnected = OnSocketConnected;
    }

    /// <summary>
    /// The start's part of the network: the gate connection registered with RpcNet, connected, and
    /// a session opened as soon as the gate is up.
    /// </summary>
    public static GateConnection Start(string host, int port, int serverId)
    {
        RpcNet.Instance.Initialized();
        GateConnection gate = new GateConnection(TCPType.Gate);
        RpcNet.Instance.CreateServer(ServerType.GateServer, gate);
        RpcNet.Instance.Connect(ServerType.GateServer, host, port, serverId);
        // Queued while the gate is down; Update runs the queue once connected.
        RpcNet.Instance.SafeSend(gate.OpenSession);
        return gate;
    }

    /// <summary>
    /// Asks the gate for a new session; IsConnectTown turns true with its reply.
    /// </summary>
    public void OpenSession()
    {
        C2NNewSessionRequest req = new C2NNewSessionRequest();
        tcpProtocol.stubGateService.NewSession(SetCallBack(OnNewSession), req, null);
    }

    public override void Connect(string strAdd, int nPort, int serverID)
    {
        this.serverID = serverID;
        if (tcpProtocol.GetSerRpcPro() == null)
        {
            // Shutdown released the services; a new connect needs them again.
            tcpProtocol.Init();
        }
        m_bConnected = false;
        m_bConnectedOnce = false;
        m_bSession = false;
        m_bListen = true;
        m_connectWatch.Restart();
        tcpProtocol.Connect(strAdd, nPort);
    }

    public override void Update()
    {
        if (tcpProtocol == null) return;
        if (m_bConnected)
        {
            m_bConnected = false;
            m_bConnectedOnce = true;
            m_heartBeatWatch.Restart();
            LSLog.Log(LSLogTag.NetWork, (bReconnect ? "reconnected to " : "connected to ") + m_nTCPType + " server " + serverID);
            // Whatever SafeSend held back while the gate was down goes out now.
            if (m_nTCPType != TCPType.Watch)
                RpcNet.Instance.OnReconnectExcuteEventQueue();
        }
        // Packets that came before a close are still handled (both need the Connected state).
        if (m_bListen)
        {
            if (m_nTCPType == TCPType.Watch)
                tcpProtocol.ProcessWatchPackets();
            else
                tcpProtocol.ProcessPackets();
        }
        if (tcpProtocol == null) return;
        // Raises OnError for a close the socket thread flagged.
        tcpProtocol.Update();
        if (tcpProtocol == null || tcpProtocol.state != NetState.Connected) return;

        if (m_heartBeatWatch.ElapsedMilliseconds >= heartBeatInterval * 1000L)
        {
            m_heartBeatWatch.Restart();
            tcpProtocol.heartBeatTimeout();
        }
    }

    /// <summary>
    /// Milliseconds the last connect took to reach the server.
    /// </summary>
    public override long GetPing(ServerType sType, bool bClient = false)
    {
        return m_lPing;
    }

    public override void Close()
    {
        m_bSession = false;
        if (tcpProtocol != null)
            tcpProtocol.CloseConnectByLocal();
    }

    /// <summary>
    /// Closes the connection and drops its message queue and services; Connect sets them up again.
    /// </summary>
    public override void Shutdown()
    {
        Close();
        if (tcpProtocol != null)
            tcpProtocol.Final();
    }

    /// <summary>
    /// Stops listening to the gate: the socket is closed without raising OnClose.
    /// </summary>
    public override void GotoEnd()
    {
        m_bListen = false;
        Close();
    }

    /// <summary>
    /// Holds the received packets in the queue until the next Connect.
    /// </summary>
    public override void GotoWait()
    {
        m_bListen = false;
    }

    public override void Finalized()
    {
        Shutdown();
        tcpProtocol = null;
    }

    public override bool IsConnect()
    {
        return tcpProtocol != null && tcpProtocol.state == NetState.Connected && tcpProtocol.IsConnect();
    }

    /// <summary>
    /// Every protocol can be used: connected, listening, and the gate accepted the session.
    /// </summary>
    public override bool IsConnectTown()
    {
        return IsConnect() && m_bListen && m_bSession;
    }

    public override void ReqGateBattleConnect(int serverId)
    {
        this.serverID = serverId;
        C2NLoginGateBattleRequest req = new C2NLoginGateBattleRequest();
        tcpProtocol.stubGateService.LoginGateBattle(SetCallBack(OnReply), req, null);
    }

    private net.Controller SetCallBack(net.Controller.MessageCBDelegate callback)
    {
        net.Controller controller = tcpProtocol.GetSerRpcPro().m_Controller;
        controller.MessageCB = callback;
        return controller;
    }

    private void OnSocketConnected()
    {
        // Socket thread: only the time and a flag; Update does the rest on the game thread.
        m_lPing = m_connectWatch.ElapsedMilliseconds;
        m_bConnected = true;
    }

    private void OnSocketError(CloseType type)
    {
        if (bReconnect && !m_bConnectedOnce && !m_bConnected)
            type = CloseType.ByReConnectFailed;
        m_bSession = false;
        LSLog.LogError(m_nTCPType + " connection closed: " + type);
        tcpProtocol.CloseConnectByLocal();
        if (OnClose != null)
            OnClose(type);
    }

    private void OnNewSession(IExtensible request, IExtensible response, IExtensible error)
    {
        m_bSession = error == null && response != null;
        OnReply(request, response, error);
    }

    private static void OnReply(IExtensible request, IExtensible response, IExtensible error)
    {
        if (error != null)
            LSLog.LogError(request.GetType().Name + " error " + ((Error)error).code + ": " + ((Error)error).info);
        else
            LSLog.Log(LSLogTag.NetWork, request.GetType().Name + " reply " + (response == null ? "null" : response.GetType().Name));
    }
}
