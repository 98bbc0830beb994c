/*
 * Keeps one NetworkConnection per ServerType in a lazily created singleton, and gives the rest of
 * the client one place to connect, poll, close and reach every protocol service stub. Initialized
 * must run before the watch-center helper is used, and CreateServer must register a connection for
 * a type before Connect, ReConnect or any lookup for that type can do anything. Update drives
 * every registered connection and the watch-center helper. Almost all stub properties read a fresh
 * stub from the gate connection's tcpProtocol on every access and return null while that chain is
 * missing. SafeSend runs an action now when the gate is connected and the device is reachable, and
 * otherwise parks it in a static queue that OnReconnectExcuteEventQueue drains on demand.
 */
using System;
using System.Collections.Generic;
using protocol;

public class RpcNet
{
    /// <summary>
    /// Plain wrapper over m_bIsFirstEnterGame. A new instance starts with it set to true, and
    /// nothing in this class reads or changes it afterwards, so callers decide when it flips.
    /// </summary>
    public bool bIsFirstEnterGame
    {
        get
        {
            return m_bIsFirstEnterGame;
        }
        set
        {
            m_bIsFirstEnterGame = value;
        }
    }
    private bool m_bIsFirstEnterGame = true;
    public bool bConnectBattle { get; set; }
    /// <summary>
    /// Public flag written from outside this class. While it is true, GetNetPowerLevel reports -2,
    /// unless the gate-disconnected check has already returned -1.
    /// </summary>
    public bool PingTimeOut = false;
    /// <summary>
    /// Table of live connections keyed by server type. Only CreateServer writes to it, and every
    /// other member reaches a connection through GetServer, so an unregistered type behaves the
    /// same as a missing connection.
    /// </summary>
    Dictionary<ServerType, NetworkConnection> dictConnection = new Dictionary<ServerType, NetworkConnection>();
    /// <summary>
    /// Null until Initialized creates it. Update checks for null first, but ConnectWatchCenter,
    /// DisconnectWatchCenter and Close use it directly, so Initialized must run before any of
    /// those.
    /// </summary>
    JalreRia.WatchCenterConnectHelper WatchCenter;
    
    /// <summary>
    /// 要执行的队列事件
    /// 执行完后会全部清空
    /// </summary>
    static Queue<Action> m_reconnectEventQueue = new Queue<Action>();
    /// <summary>
    /// Static, so its value outlives ReleaseInstance and carries over to the next instance. No
    /// logic in this class reads it.
    /// </summary>
    public static bool isLoginConnect = false;
    
    
    #region Instance

    /// <summary>
    /// Backing field for the singleton. The Instance getter fills it on first read and
    /// ReleaseInstance clears it. stubAchieve, stubPeriodS and stubBagService read this field
    /// directly, so they never create the object themselves.
    /// </summary>
    static RpcNet instance;
    /// <summary>
    /// 实例
    /// </summary>
    public static RpcNet Instance
    {
        get
        {
            if (instance == null)
            {
                // A fresh instance has an empty connection table and no watch-center helper. After
                // a release, Initialized and CreateServer must run again before connects, stubs or
                // watch-center calls do anything useful.
                instance = new RpcNet();
            }

            return instance;
        }
    }
    /// <summary>
    /// 释放当前实例
    /// </summary>
    public void ReleaseInstance()
    {
        // Acts on the static field rather than on this object, so calling it through any reference
        // releases the current singleton. Finalized has an empty body, so the release only drops
        // the reference. Registered connections are not closed here, and the static reconnect
        // queue keeps its entries.
        if (instance != null)
        {
            instance.Finalized();
            instance = null;
        }
    }

    #endregion

    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    public bool Initialized()
    {
        // Always returns true. Calling it again replaces the helper with a new one, and that new
        // helper is what Update, Close and the watch-center calls then use.
        WatchCenter = new JalreRia.WatchCenterConnectHelper();
        return true;
    }

    /// <summary>
    /// 释放
    /// </summary>
    public void Finalized()
    {
    }

    /// <summary>
    /// 创建通讯实例
    /// </summary>
    /// <param name="type">服务器类型</param>
    /// <param name="networkConnection">连接实例</param>
    public void CreateServer(ServerType type, NetworkConnection networkConnection)
    {
        // Adds the type on first registration and overwrites it afterwards, so each type holds at
        // most one connection. The connection being replaced is not closed here. A null value can
        // be stored; GetServer then returns null and Update skips that entry.
        if (!dictConnection.ContainsKey(type))
        {
            dictConnection.Add(type, networkConnection);
        }
        else
        {
            dictConnection[type] = networkConnection;
        }
    }

    /// <summary>
    /// 检查是否可以全部协议都可以使用
    /// 主要是连接稳定(有些连接成功的协议有发送请求被大厅服务器打回 导致proto.Controller.Failed
    /// </summary>
    /// <returns></returns>
    public bool CanConnectTown()
    {
        // Leaves the town-readiness decision to the gate connection and returns false when no gate
        // connection is registered.
        NetworkConnection server = GetServer(ServerType.GateServer);
        if (server != null)
        {
            return server.IsConnectTown();
        }
        return false;
    }

    /// <summary>
    /// 获取通讯实例
    /// </summary>
    /// <param name="type">服务器类型</param>
    /// <returns>返回实例</returns>
    public NetworkConnection GetServer(ServerType type = ServerType.GateServer)
    {
        NetworkConnection networkConnection;
        // Returns null both for a type that was never registered and for one registered with a
        // null connection.
        if (dictConnection.TryGetValue(type, out networkConnection))
        {
            return networkConnection;
        }

        return null;
    }
    /// <summary>
    /// 是否连接
    /// </summary>
    /// <param name="type">服务器类型</param>
    /// <returns>返回</returns>
    public bool IsConnect(ServerType type = ServerType.GateServer)
    {
        // A missing connection counts as not connected, so callers get false rather than an
        // exception before CreateServer has run.
        NetworkConnection networkConnection = GetServer(type);
        if (networkConnection != null)
        {
            return networkConnection.IsConnect();
        }
        return false;
    }

    public void ConnectWatchCenter(Action callback)
    {
        // Hands the callback to the helper unchanged. When, or whether, it is invoked is decided
        // by the helper.
        WatchCenter.Connect(callback);
    }

    public void DisconnectWatchCenter()
    {
        WatchCenter.Disconnect();
    }

    /// <summary>
    /// 服务器时间
    /// </summary>
    public static long CurSysTime
    {
        get
        {
            // DateTime ticks are 100-nanosecond units, so dividing by 10000 gives whole
            // milliseconds since 0001-01-01 on the local clock. For example, one second is
            // 10,000,000 ticks and becomes 1000. Integer division drops any fraction of a
            // millisecond.
            return DateTime.Now.Ticks / 10000;
        }
    }

    /// <summary>
    /// 更新连接状态
    /// </summary>
    public void Update()
    {
        // Polls every registered connection in dictionary order and skips null entries.
        // Registering a new server type from inside a connection's Update would change the
        // dictionary during this foreach and throw.
        foreach (var item in dictConnection)
        {
            if (item.Value != null)
            {
                item.Value.Update();
            }
        }


        // Null check lets Update run safely before Initialized has created the helper.
        if (WatchCenter != null)
            WatchCenter.Update();
    }

    /// <summary>
    /// 获取和服务器通讯间隔时长 单位：毫秒
    /// </summary>
    public long GetPing(ServerType sType, bool bClient = false)
    {
        // The lookup always uses the gate connection whatever sType is. sType and bClient are
        // passed through for the connection to choose which ping to report. Returns 0 when no gate
        // connection is registered.
        NetworkConnection networkConnection = GetServer(ServerType.GateServer);
        if (networkConnection != null)
        {
            return networkConnection.GetPing(sType, bClient);
        }

        return 0;
    }

    /// <summary>
    /// 获取网络强弱，3优，2良好，1一般，0差
    /// 未连接返回-1，超时返回-2
    /// 网络延时ping值:
    /// 0-100：优
    /// 100-250：良好
    /// 250-600：一般
    /// 其他：差
    /// </summary>
    /// <param name="lPing"></param>
    /// <returns></returns>
    public int GetNetPowerLevel(long lPing)
    {
        // Returns -1 only when a gate connection is registered, has a tcpProtocol, and reports not
        // connected. If no gate is registered at all, or it has no tcpProtocol yet, the method
        // skips this case and rates the ping it was given.
        if(GetServer(ServerType.GateServer) != null && GetServer(ServerType.GateServer).tcpProtocol != null && !IsConnect(ServerType.GateServer))return -1;
        // Checked after the disconnection test, so a dropped gate reports -1 even while
        // PingTimeOut is set.
        if (PingTimeOut) return -2;
        // The bands are half-open. 0–99 gives 3, 100–249 gives 2, 250–599 gives 1, and anything
        // else gives 0, including negative values. For example, 99 gives 3, 250 gives 1, 600 gives
        // 0 and -5 gives 0.
        if(lPing>=0 && lPing<100){return 3;}
        else if(lPing>=100 && lPing<250){return 2;}
        else if (lPing >= 250 && lPing < 600) { return 1; }
        else return 0;
        
    }
    
    /// <summary>
    /// 重连
    /// </summary>
    /// <param name="sType">服务器类型</param>
    /// <param name="strAdd">地址</param>
    /// <param name="nPort">端口</param>
    /// <param name="nServerID">服务器ID</param>
    public void ReConnect(ServerType sType, string strAdd, int nPort, int nServerID)
    {
        // Same path as Connect, except the connection's bReconnect flag is set to true before
        // connecting. What the flag changes is up to NetworkConnection.
        ServerConnect(sType, strAdd, nPort, nServerID, true);
    }
    /// <summary>
    /// 连接
    /// </summary>
    /// <param name="sType">服务器类型</param>
    /// <param name="strAdd">地址</param>
    /// <param name="nPort">端口</param>
    /// <param name="nServerID">服务器ID</param>
    public void Connect(ServerType sType, string strAdd, int nPort, int nServerID)
    {
        // Normal first connection: bReconnect is cleared to false so an earlier ReConnect does not
        // leave the flag set.
        ServerConnect(sType, strAdd, nPort, nServerID, false);
    }
    /// <summary>
    /// 服务器连接
    /// </summary>
    /// <param name="sType">服务器类型</param>
    /// <param name="strAdd">地址</param>
    /// <param name="nPort">端口</param>
    /// <param name="nServerID">服务器ID</param>
    /// <param name="bReconnect">是否重连 true/false</param>
    private void ServerConnect(ServerType sType, string strAdd, int nPort, int nServerID, bool bReconnect = false)
    {
        // A null or empty address is dropped silently, with no error and no callback. The call is
        // also a no-op when CreateServer never registered sType, so registration has to come
        // first.
        if (string.IsNullOrEmpty(strAdd)) return;    

        NetworkConnection networkConnection = GetServer(sType);
        if (networkConnection != null)
        {
            // The flag is written before Connect so the connection already sees it while it opens
            // the socket.
            networkConnection.bReconnect = bReconnect;
            networkConnection.Connect(strAdd, nPort, nServerID);
        }
    }

    /// <summary>
    /// 一键登录GateBattle服
    /// </summary>
    public void LoginGateBattle(int serverId)
    {
        // Always goes through the gate connection with the given server id and does nothing if no
        // gate is registered.
        NetworkConnection networkConnection = GetServer(ServerType.GateServer);
        if (networkConnection != null)
        {
            networkConnection.ReqGateBattleConnect(serverId);
        }
    }

    /// <summary>
    /// 关闭连接
    /// </summary>
    /// <param name="type">服务器类型</param>
    public void Close(ServerType type = ServerType.GateServer)
    {
        // The watch-center helper is disconnected only when a connection for the requested type
        // exists, whatever that type is. For an unregistered type nothing at all happens. Requires
        // Initialized to have run, because WatchCenter is used without a null check.
        NetworkConnection networkConnection = GetServer(type);
        if (networkConnection != null)
        {
            WatchCenter.Disconnect();
            networkConnection.Close();
        }
    }

    /// <summary>
    /// 关闭gate连接消息队列
    /// </summary>
    public void Shutdown()
    {
        // Shutdown, GotoEnd and GotoWait each act only on the gate connection and are no-ops when
        // it is missing. Their effect is defined by NetworkConnection.
        NetworkConnection networkConnection = GetServer(ServerType.GateServer);
        if (networkConnection != null)
        {
            networkConnection.Shutdown();
        }
    }

    /// <summary>
    /// 断开gate监听
    /// </summary>
    public void GotoEnd()
    {
        NetworkConnection networkConnection = GetServer(ServerType.GateServer);
        if (networkConnection != null)
        {
            networkConnection.GotoEnd();
        }
    }

    /// <summary>
    /// Same gate-only forwarding as GotoEnd, with no effect when no gate connection is registered.
    /// </summary>
    public void GotoWait()
    {
        NetworkConnection networkConnection = GetServer(ServerType.GateServer);
        if (networkConnection != null)
        {
            networkConnection.GotoWait();
        }
    }

    /// <summary>
    /// c2s_battle
    /// </summary>
    public static protocol.C2GBattleService_Stub stubBS
    {
        // Pattern shared by most stub properties. The Instance getter creates the singleton, so
        // its null check always passes. The stub is read fresh from the gate connection's
        // tcpProtocol on every access, so replacing the gate through CreateServer changes what
        // later reads return. The result is null while the gate or its tcpProtocol is missing, so
        // callers must check it before invoking a service.
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubBattleService;
                }
            }

            return null;
        }
    }
    /// <summary>
    /// c2s_HonorService
    /// </summary>
    public static protocol.C2SHonorService_Stub stubHonorS
    {
        // Same fresh gate lookup as stubBS; returns null until the gate connection and its
        // tcpProtocol exist.
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubHonorService;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// SL_battle
    /// </summary>
    public static protocol.C2SService_Stub stubSLBS
    {
        // Same gate lookup pattern; the stub comes from the gate connection's tcpProtocol.
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubSLService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SGmService_Stub stubGMS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubGMService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SPlayerService_Stub stubPlayerS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubPlayerService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SItemService_Stub stubItemS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubItemService;
                }
            }

            return null;
        }
    }
    
    public static protocol.C2SBuddyService_Stub stubBuddyS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubBuddyService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SChallengeService_Stub stubChallenge
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubChallengeService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SMatrixService_Stub stubMatrixS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubMatrixService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SFriendService_Stub stubFS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubFRService;
                }
            }

            return null;
        }
    }
    /// <summary>
    /// Returns the stub as soon as tcpProtocol exists, even if the RPC controller is not ready;
    /// CanStubSMBSUse checks that extra readiness.
    /// </summary>
    public static protocol.C2SMatchmakingService_Stub stubSMBS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubSMService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SVipService_Stub stubVIPS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubVIPService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SActivityService_Stub stubActivityS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubActivityService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SCampaignService_Stub stubCampainService
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubCampaignService;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Same gate lookup; null while the gate connection or its tcpProtocol is absent.
    /// </summary>
    public static protocol.C2SMallService_Stub stubMallS
    {
        get{
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubMallService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SBattlePassService_Stub stubBattlePassS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubBattlePassService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SCardDrawService_Stub stubCardDrawS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubCardDrawService;
                }
            }

            return null;
        }
    }

    
    public static protocol.C2SCardService_Stub stubCardS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubCardService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SStoreService_Stub stubStoreS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubStoreService;
                }
            }

            return null;
        }
    }
    
    public static protocol.C2SCopyService_Stub stubCopyS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubCopyService;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Same gate lookup as the stub* properties, despite the different naming.
    /// </summary>
    public static protocol.C2STownService_Stub townService
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubTownService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SMailService_Stub stubMailS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubMailService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SDynamicService_Stub stubDynamicS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubDynamicService;
                }
            }

            return null;
        }
    }
    
    public static protocol.C2STopSportsFinalService_Stub stubTopSportsFinalS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubTopSportsFinalService;
                }
            }

            return null;
        }
    }
    
    public static protocol.C2SAchievementService_Stub stubAchievementS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubAchievementService;
                }
            }
            return null;
        }
    }

    public static protocol.C2SRankService_Stub stubRankS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubRankService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SProfileService_Stub stubProfileService
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubProfileService;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// True only when the gate connection, its tcpProtocol, the stubSMService stub, the object from
    /// GetSerRpcPro and that object's m_Controller are all non-null. GetSerRpcPro is called twice,
    /// so each call reads the current value. Check this before relying on stubSMBS when a usable
    /// controller is needed, not just a stub.
    /// </summary>
    public static bool CanStubSMBSUse
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null&&
                    networkConnection.tcpProtocol.stubSMService != null
                    && networkConnection.tcpProtocol.GetSerRpcPro() != null
                    && networkConnection.tcpProtocol.GetSerRpcPro().m_Controller != null)
                {
                    return true;
                }
            }

            return false;
        }
    }
    /// <summary>
    /// Returns the same stubFRService field as stubFS, so both names give the same object.
    /// </summary>
    public static protocol.C2SFriendService_Stub stubFRBS
    {
        get
        {
            if (Instance != null) 
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null) 
                { 
                    return networkConnection.tcpProtocol.stubFRService; 
                } 
            } 
            return null;
        }

    }

    public static protocol.C2SSignService_Stub stubSignS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubSignService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SGuideService_Stub stubGuideS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubGuideService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SMasterService_Stub stubMasterS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubMasterService;
                }
            }

            return null;
        }
    }
    
    public static protocol.C2SAsyncService_Stub stubAsyncS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubAsyncService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SChatService_Stub stubChat
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubChatService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SBuddyTaskService_Stub stubBuddyTask
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubBuddyTaskService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SNpcService_Stub stubNpc
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubNpcService;
                }
            }

            return null;
        }
    }
    
    public static protocol.C2SHeroesWarService_Stub stubHeroesWar
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stuheroesWarService;
                }
            }

            return null;
        }
    }
    
    public static protocol.C2SGuildService_Stub stubGuild
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubGuildService;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// 晋升服务
    /// </summary>
    public static protocol.C2SPromotionService_Stub stubPromotion
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubPromotionService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SLobbyService_Stub stubLobby
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubLobbyService;
                }
            }

            return null;
        }
    }
    public static protocol.C2SCommonService_Stub stubCommonS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubCommonService;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Reads the instance field rather than Instance, so this getter never creates the singleton
    /// and returns null until something else has touched Instance.
    /// </summary>
    public static protocol.C2SAchievementMissionService_Stub stubAchieve
    {
        get
        {
            if (instance != null)
            {
                NetworkConnection networkConnection = instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubAchieveService;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Like stubAchieve, reads the field directly and returns null while no singleton exists.
    /// </summary>
    public static protocol.C2SPeriodMissionService_Stub stubPeriodS
    {
        get
        {
            if (instance != null)
            {
                NetworkConnection networkConnection = instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubPeriodService;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// 监视中心
    /// </summary>
    public static protocol.C2WWatchCenterService_Stub stubWatchCenterS
    {
        // The watch-center stub comes from the gate connection, unlike stubWatchS.
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubWatchCenterService;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// 登录监视服
    /// </summary>
    public static protocol.C2WWatchGateService_Stub stubWatchS
    {
        // The only stub here looked up on the WatchServer connection. It stays null until
        // CreateServer has registered that type, even while the gate is fully connected.
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.WatchServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubWatchService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SSceneService_Stub stubSceneS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubSceneService;
                }
            }

            return null;
        }
    }
    /// <summary>
    /// Same gate lookup; the stub is taken from tcpProtocol.stubMissionService.
    /// </summary>
    public static protocol.C2SCommonMissionService stubMission
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubMissionService;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Same gate lookup, returning the stubChtService stub or null.
    /// </summary>
    public static protocol.C2ChtService_Stub stubGateCht
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubChtService;
                }
            }

            return null;
        }
    }

    public static protocol.C2NService_Stub stubGateS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubGateService;
                }
            }

            return null;
        }
    }

    public static protocol.C2RService_Stub stubRService
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubRService;
                }
            }

            return null;
        }
    }
    public static protocol.C2TService_Stub stubTService
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubTService;
                }
            }

            return null;
        }
    }

    public static protocol.C2SRedPointService_Stub stubRedPoint
    {
        get
        {
            // Goes through Instance without an outer check. Because Instance creates the singleton
            // on demand, the result matches the other gate-based stubs.
            NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
            if (networkConnection != null && networkConnection.tcpProtocol != null)
            {
                return networkConnection.tcpProtocol.stubRedPointService;
            }
            else
                return null;

        }
       
    }

    public static protocol.C2SLuckPackService_Stub stubLuckPack
    {            
        get
        {
                // Same as stubRedPoint: Instance supplies the singleton, and the result is null
                // while the gate or its tcpProtocol is missing.
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {

                    return networkConnection.tcpProtocol.stubLuckPackService;
                }
                else
                    return null;
        }
            

    }

    public static protocol.C2SBagService_Stub stubBagService
    {
        get
        {
            // Dereferences the instance field directly, so the singleton must already exist,
            // created through Instance, before this property is read.
            NetworkConnection networkConnection = instance.GetServer(ServerType.GateServer);
            if (networkConnection != null && networkConnection.tcpProtocol != null)
                return networkConnection.tcpProtocol.stubBagService;
            else
                return null;
        }
    }

    public static C2SBattleService_Stub stubBattleSevice
    {
        get
        {
            if (Instance != null)
            {
                // GetServer with no argument defaults to GateServer, so this is the same gate
                // lookup as the other stubs.
                NetworkConnection networkConnection = Instance.GetServer();
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return  networkConnection.tcpProtocol.stubc2sBattleService;
                }
            }
            return null;
		}
	}

    /// <summary>
    /// Same gate lookup; null until the gate connection and its tcpProtocol exist.
    /// </summary>
    public static protocol.C2SCollectionService_Stub stubCollectionS
    {
        get
        {
            if (Instance != null)
            {
                NetworkConnection networkConnection = Instance.GetServer(ServerType.GateServer);
                if (networkConnection != null && networkConnection.tcpProtocol != null)
                {
                    return networkConnection.tcpProtocol.stubCollectionService;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 设置回调
    /// </summary>
    /// <param name="callback">回调函数</param>
    /// <param name="type">服务器类型</param>
    /// <returns></returns>
    public net.Controller SetCallBack(net.Controller.MessageCBDelegate callback, ServerType type = ServerType.GateServer)
    {
        NetworkConnection networkConnection = GetServer(ServerType.GateServer);
        if (networkConnection != null && networkConnection.tcpProtocol != null && networkConnection.tcpProtocol.GetSerRpcPro() != null)
        {
            // Plain assignment, so the new callback replaces any earlier one on this shared
            // controller and only the last one set is active. The controller is returned so the
            // caller can pass it to the next stub call.
            networkConnection.tcpProtocol.GetSerRpcPro().m_Controller.MessageCB = callback;
            return networkConnection.tcpProtocol.GetSerRpcPro().m_Controller;
        }

        // Returned when the gate connection, its tcpProtocol or the RPC object is missing; the
        // callback is then not stored anywhere.
        return null;
    }

    /// <summary>
    /// 发送action被当前网络拦住 会置于队列 等网络重连后执行
    /// </summary>
    /// <param name="action"></param>
    /// <param name="printStr"></param>
    public void SafeSend(Action action, string printStr = "")
    {
        // A null action is ignored outright and never queued.
        if (action == null) return;
        // Sending now needs both a connected gate and a reachable network. Because of the &&
        // short-circuit, the reachability check runs only when the gate reports connected.
        bool isNetworkConnect = IsConnect(ServerType.GateServer);
        isNetworkConnect = isNetworkConnect&& GameData.ManagerLayer.Instance.abstractUtils.IsNetworkReachable();
        if (isNetworkConnect)
        {
            // Runs synchronously on the calling thread.
            action();
        }
        else
        {
            // The queue is static, so parked actions survive ReleaseInstance and are still there
            // for a later instance. Nothing drains it automatically; OnReconnectExcuteEventQueue
            // has to be called after reconnecting.
            m_reconnectEventQueue.Enqueue(action);
        }
    }

    /// <summary>
    /// 手动 执行之前因为断网未执行的队列
    /// </summary>
    public void OnReconnectExcuteEventQueue()
    {
        if (m_reconnectEventQueue == null) return;
        // Runs actions in the order they were queued, without re-checking the connection before
        // each one. If an action throws, that action has already been removed, the loop stops, and
        // the rest stay queued for the next call.
        while (m_reconnectEventQueue.Count > 0)
        {
            var action = m_reconnectEventQueue.Dequeue();
            if (action != null)
            {
                action();
            }
        }
    }
}
