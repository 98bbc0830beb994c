using net;
using protocol;

using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Net;
using System.Collections;
#if OTHER_VERSION
// Another copy of TCPType (TCPType.cs is built).
public enum TCPType
{
    None,
    GateServer,
    Watch,//观战
}
#endif

/// <summary>
/// 掌管游戏中客户端和服务器之间的交互。
/// </summary>
public class TcpProtocol : net.Connection
{
    public const int BUFFER_SIZE = 1048576;
    private const int bufferSize = 0x10000;
    public delegate void Delegate_Error(CloseType err);
    public Delegate_Error OnError;
    public delegate void Delegate_OnConnected();
    public Delegate_OnConnected OnConnected;

    public NetState state = NetState.NotConnected; //连接状态
    private Queue<Buffer> m_queResived = new Queue<Buffer>(); //包队列
    //-----------------------------------------------
    private Buffer m_buffResiving = null;
    private int m_nBuffResivOffset = 0;
    //-----------------------------------------------
    private Socket m_mySocket = null;
    private byte[] m_tempReseive = null;

    private int nProcessCount = 5; //处理次数

    public TCPType m_nTCPType = TCPType.None;
    public TcpProtocol(int nProcessCountPerFrame, TCPType type)
    {
        nProcessCount = nProcessCountPerFrame;
        m_tempReseive = new byte[BUFFER_SIZE];
        // Both objects are used from socket callbacks, so they are created before any connect.
        m_conClose = new CloseContext();
        queueLocker = new object();

        m_nTCPType = type;
    }

    /// <summary>
    /// 与服务器交互时的初始化
    /// </summary>
    /// <returns></returns>
    public bool Init()
    {
        InitService();
        return true;
    }
    public void Final()
    {
        // Clears services and the proxy and drops queued packets that were not yet processed.
        mServiceRepository = null;
        if (mServiceRpcProxy != null)
        {
            mServiceRpcProxy.m_Controller = null;
            mServiceRpcProxy = null;
        }

        lock(queueLocker)
        {
            m_queResived.Clear();
        }

        if (m_nTCPType == TCPType.Watch)
        {
        }
        else
        {
        }
    }
    /// <summary>
    /// 解决socket联接异常
    /// </summary>
    /// <param name="sex"></param>
    public void ExceptionSolver(SocketException sex,string info)
    {
        // Maps the socket error onto a close reason and flags it for the next Update. Interrupted
        // is only logged; Shutdown records the reason without flagging a close.
        switch(sex.SocketErrorCode)
        {
            case SocketError.NotConnected:
                m_conClose.type = CloseType.ByNotConnect;
                m_conClose.exc = null;
                SetCheckError();
                break;
            case SocketError.ConnectionAborted:
                m_conClose.type = CloseType.ByLocal;
                m_conClose.exc = null;
                SetCheckError();
                break;
            case SocketError.ConnectionRefused:
                m_conClose.type = CloseType.ByException;
                m_conClose.exc = null;
                SetCheckError();
                break;
            case SocketError.HostUnreachable:
                m_conClose.type = CloseType.ByException;
                m_conClose.exc = null;
                SetCheckError();
                break;
            case SocketError.Interrupted:
                break;
            case SocketError.TimedOut:
                m_conClose.type = CloseType.ByTimeOut;
                m_conClose.exc = null;
                SetCheckError();
                break;
            case SocketError.Shutdown:
                m_conClose.type = CloseType.ByShutdown;
                m_conClose.exc = null;
                break;
            default:
                m_conClose.type = CloseType.ByException;
                m_conClose.exc = null;
                SetCheckError();
                break;
        }
        LSLog.LogError( string.Format("SocketErrorCode:{0},mes:{1},Info:{2}",sex.SocketErrorCode, sex.Message,info));
    }

    public bool Connect(string strAdd, int nPort, AsyncCallback callback = null)
    {
        // Any previous socket is closed first so a reconnect never leaves two sockets delivering
        // into the same packet buffer.
        this.CloseConnectByLocal();
        // A new connection starts with a fresh close reason, so a ping timeout on it is raised again.
        m_conClose = new CloseContext();
        bool result = true;
        // A name that cannot be resolved is reported like a failed connect.
        try
        {
            IPAddress[] address = Dns.GetHostAddresses(strAdd);
            // Only the first resolved address is tried, and the socket family follows it so IPv6-only
            // networks work.
            IPAddress ip = address[0];
            if (ip.AddressFamily == AddressFamily.InterNetworkV6)
            {
                m_mySocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
            }
            else
            {
                m_mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            m_mySocket.SendBufferSize = bufferSize;
            m_mySocket.ReceiveBufferSize = bufferSize;

            state = NetState.Connecting;
            // The socket is passed as state so the callback can see whether m_mySocket has since
            // been closed or replaced.
            m_mySocket.BeginConnect(ip, nPort, OnConnectResult, m_mySocket);
        }
        catch (SocketException se)
        {
            LSLog.LogException(se);
            ExceptionSolver(se," Connect ");
        }
        // True also when the connect could not be started: that error arrives through OnError, the
        // outcome of a started connect in OnConnectResult.
        return result;
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="payload"></param>
    public override void Send(byte[] payload, int payload_length)
    {
        try
        {
            // Sends made before the connect completes or after a close are silently dropped.
            if (m_mySocket != null && state == NetState.Connected)
            {
                IAsyncResult asyncSend = m_mySocket.BeginSend(payload, 0, payload_length, SocketFlags.None, OnSendCallback, m_mySocket);
            }
        }
        catch (SocketException se)
        {
            ExceptionSolver(se, " Send ");
        }
        finally
        {
        }
    }

    public bool IsConnect()
    {
        if (m_mySocket != null) return m_mySocket.Connected;

        return false;
    }
    private void OnSendCallback(IAsyncResult asyncSend)
    {
        try
        {
            int bytesSend = 0;
            // A send still pending on a socket that a reconnect or a close has closed ends here,
            // so it can't report against the new socket; the close sets NotConnected first.
            Socket socket = asyncSend.AsyncState as Socket;
            if (socket != null && socket == m_mySocket && state == NetState.Connected)
            {
                bytesSend = socket.EndSend(asyncSend);
            }
        }
        catch (SocketException se)
        {
            ExceptionSolver(se," SendCallback ");
        }
        finally
        {
        }
    }
    /// <summary>
    /// 初始化Service相关的对象
    /// </summary>
    private void InitService()
    {
        mServiceRepository = new ServiceRepository();
        mServiceRpcProxy = new ServiceRpcProxy(this, mServiceRepository);
        mServiceRpcProxy.m_Controller = new Controller();
        mChannel = new net.Channel(mServiceRpcProxy);
    }
    public ServiceRpcProxy GetSerRpcPro()
    {
        return mServiceRpcProxy;
    }
    /// <summary>
    /// 注册服务
    /// </summary>
    /// <param name="service"></param>
    public void RegisterService(IService service)
    {
        if (mServiceRepository != null)
        {
            mServiceRepository.registerService(service);
        }
    }

    //---------------------------------------------------------------------------------------
    public C2GBattleService_Stub stubBattleService
    {
        get
        {
            return protocol.C2GBattleService.CreateStub(mChannel);
        }
    }

    public C2SBattleService_Stub stubc2sBattleService
    {
        get
        {
            return protocol.C2SBattleService.CreateStub(mChannel);
        }
    }

    // 通讯服服务器(SL)
    public C2SService_Stub stubSLService
    {
        get
        {
            return protocol.C2SService.CreateStub(mChannel);
        }
    }

    public C2SHonorService_Stub stubHonorService
    {
        get
        {
            return protocol.C2SHonorService.CreateStub(mChannel);
        }
    }

    public C2SGmService_Stub stubGMService
    {
        get
        {
            return protocol.C2SGmService.CreateStub(mChannel);
        }
    }

    public C2ChtService_Stub stubChtService
    {
        get
        {
            return protocol.C2ChtService.CreateStub(mChannel);
        }
    }

    public C2SPlayerService_Stub stubPlayerService
    {
        get
        {
            return protocol.C2SPlayerService.CreateStub(mChannel);
        }
    }
    public C2SItemService_Stub stubItemService
    {
        get
        {
            return protocol.C2SItemService.CreateStub(mChannel);
        }
    }
    public C2SBuddyService_Stub stubBuddyService
    {
        get
        {
            return protocol.C2SBuddyService.CreateStub(mChannel);
        }
    }

    public C2SChallengeService_Stub stubChallengeService
    {
        get
        {
            return protocol.C2SChallengeService.CreateStub(mChannel);
        }
    }

    public C2SMatrixService_Stub stubMatrixService
    {
        get
        {
            return protocol.C2SMatrixService.CreateStub(mChannel);
        }
    }

    public C2SMatchmakingService_Stub stubSMService
    {
        get
        {
            return protocol.C2SMatchmakingService.CreateStub(mChannel);
        }
    }

    public C2SFriendService_Stub stubFRService
    {
        get
        {
            return protocol.C2SFriendService.CreateStub(mChannel);
        }
    }

    public C2SVipService_Stub stubVIPService
    {
        get
        {
            return protocol.C2SVipService.CreateStub(mChannel);
        }
    }

    public C2SActivityService_Stub stubActivityService
    {
        get
        {
            return protocol.C2SActivityService.CreateStub(mChannel);
        }
    }

    // 运营活动请求
    public C2SCampaignService_Stub stubCampaignService
    {
        get
        {
            return protocol.C2SCampaignService.CreateStub(mChannel);
        }
    }

    // 商城购买服
    public C2SMallService_Stub stubMallService
    {
        get
        {
            return protocol.C2SMallService.CreateStub(mChannel);
        }
    }

    public C2SCardDrawService_Stub stubCardDrawService
    {
        get { return protocol.C2SCardDrawService.CreateStub(mChannel); }
    }
    public C2SCardService_Stub stubCardService
    {
        get { return protocol.C2SCardService.CreateStub(mChannel); }
    }

    public C2SStoreService_Stub stubStoreService
    {
        get { return protocol.C2SStoreService.CreateStub(mChannel); }
    }

    public C2SCopyService_Stub stubCopyService
    {
        get { return protocol.C2SCopyService.CreateStub(mChannel); }
    }

    public C2SMailService_Stub stubMailService
    {
        get { return protocol.C2SMailService.CreateStub(mChannel); }
    }

    public C2SDynamicService_Stub stubDynamicService
    {
        get { return protocol.C2SDynamicService.CreateStub(mChannel); }
    }

    public C2STopSportsFinalService_Stub stubTopSportsFinalService
    {
        get { return protocol.C2STopSportsFinalService.CreateStub(mChannel); }
    }
    // 成就
    public C2SAchievementService_Stub stubAchievementService
    {
        get { return protocol.C2SAchievementService.CreateStub(mChannel); }
    }

    //  排行榜服务

    public C2SRankService_Stub stubRankService
    {
        get { return protocol.C2SRankService.CreateStub(mChannel); }
    }

    public C2SProfileService_Stub stubProfileService
    {
        get { return protocol.C2SProfileService.CreateStub(mChannel); }
    }

    public C2SSignService_Stub stubSignService
    {
        get { return protocol.C2SSignService.CreateStub(mChannel); }
    }

    public C2SGuideService_Stub stubGuideService
    {
        get { return protocol.C2SGuideService.CreateStub(mChannel); }
    }

    //新手指导服
    public C2SMasterService_Stub stubMasterService
    {
        get { return protocol.C2SMasterService.CreateStub(mChannel); }
    }

    public C2SAsyncService_Stub stubAsyncService
    {
        get { return protocol.C2SAsyncService.CreateStub(mChannel); }
    }

    //聊天服务
    public C2SChatService_Stub stubChatService
    {
        get { return protocol.C2SChatService.CreateStub(mChannel); }
    }

    public C2SBuddyTaskService_Stub stubBuddyTaskService
    {
        get { return protocol.C2SBuddyTaskService.CreateStub(mChannel); }
    }
    //英雄战
    public C2SHeroesWarService_Stub stuheroesWarService
    {
        get { return protocol.C2SHeroesWarService.CreateStub(mChannel); }
    }

    public C2SNpcService_Stub stubNpcService
    {
        get { return protocol.C2SNpcService.CreateStub(mChannel); }
    }

    public C2SGuildService_Stub stubGuildService
    {
        get { return protocol.C2SGuildService.CreateStub(mChannel); }
    }

    // 主线推广服
    public C2SPromotionService_Stub stubPromotionService
    {
        get { return protocol.C2SPromotionService.CreateStub(mChannel); }
    }

    //大厅聊天服
    public C2SLobbyService_Stub stubLobbyService
    {
        get { return protocol.C2SLobbyService.CreateStub(mChannel); }
    }

    public C2SCommonService_Stub stubCommonService
    {
        get { return protocol.C2SCommonService.CreateStub(mChannel); }
    }


    public C2WWatchCenterService_Stub stubWatchCenterService
    {
        get { return protocol.C2WWatchCenterService.CreateStub(mChannel); }
    }

    public C2WWatchGateService_Stub stubWatchService
    {
        get { return protocol.C2WWatchGateService.CreateStub(mChannel); }
    }

    public C2SSceneService_Stub stubSceneService
    {
        get { return protocol.C2SSceneService.CreateStub(mChannel); }
    }

    public C2STownService_Stub stubTownService
    {
        get { return protocol.C2STownService.CreateStub(mChannel); }
    }

    public C2SCommonMissionService stubMissionService
    {
        get { return protocol.C2SCommonMissionService.CreateStub(mChannel); }
    }

    public C2SRedPointService_Stub stubRedPointService
    {
        get { return protocol.C2SRedPointService.CreateStub(mChannel); }
    }

    public C2SLuckPackService_Stub stubLuckPackService
    {
        get { return protocol.C2SLuckPackService.CreateStub(mChannel); }
    }

    public C2NService_Stub stubGateService
    {
        get { return protocol.C2NService.CreateStub(mChannel); }
    }

    public C2RService_Stub stubRService
    {
        get { return protocol.C2RService.CreateStub(mChannel); }
    }

    public C2TService_Stub stubTService
    {
        get { return protocol.C2TService.CreateStub(mChannel); }
    }

    public C2SBagService_Stub stubBagService
    {
        get { return protocol.C2SBagService.CreateStub(mChannel); }
    }

    public C2SAchievementMissionService_Stub stubAchieveService
    {
        get { return protocol.C2SAchievementMissionService.CreateStub(mChannel); }
    }

    public C2SPeriodMissionService_Stub stubPeriodService
    {
        get { return protocol.C2SPeriodMissionService.CreateStub(mChannel); }
    }

    public C2SCollectionService_Stub stubCollectionService
    {
        get { return protocol.C2SCollectionService.CreateStub(mChannel); }
    }

    public C2SBattlePassService_Stub stubBattlePassService
    {
        get { return protocol.C2SBattlePassService.CreateStub(mChannel); }
    }
    //-------------------------------------------------

    /// <summary>
    /// 与服务器连接后的回调函数。
    /// </summary>
    /// <param name="result"></param>
    private void OnConnectResult(IAsyncResult result)
    {
        try
        {
            Socket socket = (Socket)result.AsyncState;
            // A connect still pending on a socket that a later Connect or a close has closed ends
            // here, so it can't report against the new socket; the close sets NotConnected first.
            if (socket != m_mySocket || state != NetState.Connecting) return;
            if (socket != null)
            {
                socket.EndConnect(result);
            }
            if (m_mySocket != null && m_mySocket.Connected)
            {
                state = NetState.Connected;
                if (OnConnected != null)
                {
                    // OnConnected runs on the socket callback thread, before receiving starts.
                    OnConnected();
                }
                this.StartReceiving();
            }
            else
            {
                m_conClose.type = CloseType.ByConnect;
                m_conClose.exc = null;
                this.SetCheckError();
            }
        }
        catch (SocketException se)
        {
            ExceptionSolver(se, " OnConnectResult ");
        }
    }
    /// <summary>
    /// 接收包的回调函数
    /// </summary>
    /// <param name="result"></param>
    private void OnReceivCallback(IAsyncResult result)
    {
        try
        {
            // A receive still pending on a socket that a reconnect closed ends here, so it can't
            // report a close on the new socket.
            Socket socket = result.AsyncState as Socket;
            if (socket != null && socket == m_mySocket)
            {
                int nSize = 0;
                nSize = socket.EndReceive(result);

                // A zero-byte read means the peer closed the connection; it is only reported as a
                // server close if the state still says Connected, so a local close is not reported
                // twice.
                if (nSize <= 0)
                {
                    if (m_nTCPType == TCPType.Watch)
                        LSLog.LogError("字节为0，观战服务器主动断开的连接：" + nSize);
                    else
                        LSLog.LogError("字节为0，网关服务器主动断开的连接：" + nSize);
                    if (state == NetState.Connected)
                    {
                        m_conClose.type = CloseType.ByServer;
                        m_conClose.exc = null;
                        SetCheckError();
                    }
                }
                else
                {
                    // A new receive is only posted after the buffer is processed, because every
                    // receive reuses m_tempReseive; a second outstanding receive would overwrite
                    // unprocessed bytes.
                    if (this.ProcessBuffer(nSize))
                    {
                        // A local close during processing must not re-arm the receive on a closed
                        // socket.
                        if (state == NetState.NotConnected) return;
                        socket.BeginReceive(m_tempReseive, 0, BUFFER_SIZE, SocketFlags.None, OnReceivCallback, socket);
                    }
                }
            }
        }
        catch (SocketException se)
        {
            ExceptionSolver(se, " OnReceivCallback");
        }
    }
    /// <summary>
    /// 如果读到一个完整的包，放到包队列中。
    /// 从缓存中循环读，读完当前的包跳出循环；
    /// 如果当前包不完整；只写入一定字节；
    /// 循环从缓存中读一个包，缓存长度减4，为提示包的长度；
    /// 缓存长度等于包长度，说明刚好是一个包，入队，新建缓冲区，缓存长度为0，跳出循环；
    /// 缓存长度大于包长度，则需要，第一个包加包头正好是包长度，出队这个包；
    /// 完整的包出包队列后放入一个新缓存；读下一个包，读的起点是包头长度的起点；
    /// 从缓存中减去一个完整的包的长度，从一个包的长度的位置，开始读；
    /// 
    /// 缓存长度小于包长度，跳出循环；
    /// </summary>
    /// <param name="nSize"></param>
    /// <returns></returns>
    private bool ProcessBuffer(int nSize)
    {
        //当前的包为空
        if (m_buffResiving == null)
        {
            m_buffResiving = Buffer.Create();
            //临时读出的数据存进当前包
            m_buffResiving.BeginWriting(false).Write(m_tempReseive, 0, nSize);
        }
        else
        {
            m_buffResiving.BeginWriting(true).Write(m_tempReseive, 0, nSize);
        }

        int nBodyLen = 0; //包体的长度
        int nRemain = 0; //缓存中剩余的长度

        nRemain = m_buffResiving.Size - m_nBuffResivOffset;

        //防止分包
        while (nRemain > 4)
        {
            //获取包体长度
            if (nBodyLen == 0)
            {
                //当前包的下一个包的包头
                nBodyLen = m_buffResiving.PeekInt(m_nBuffResivOffset);
                // PeekInt returns -1 when fewer than 4 bytes are readable at the offset; the loop
                // stops and waits for the next receive.
                if (nBodyLen == -1)
                {
                    break;
                }
                nBodyLen = IPAddress.NetworkToHostOrder(nBodyLen);
                // The 4-byte length prefix arrives in network byte order; a negative value or one
                // that would overflow when the header sizes are added is treated as a corrupt
                // stream, the partial buffer is dropped and the connection is flagged closed.
                if (nBodyLen < 0 || nBodyLen > int.MaxValue - 8)
                {
                    //包头长度不合法，断开连接
                    m_buffResiving = null;
                    m_nBuffResivOffset = 0;
                    m_conClose.type = CloseType.ByException;
                    m_conClose.exc = null;
                    SetCheckError();
                    return false;
                }
                // The stored length counts the 4-byte checksum field that precedes the body, so a
                // prefix of 10 means 14 bytes follow the length prefix.
                nBodyLen += 4;
            }
            // From here nRemain counts only the bytes after the current length prefix.
            nRemain -= 4;
            //包长度和剩余长度一样；
            if (nRemain == nBodyLen)
            {
                //给缓冲区定位
                m_buffResiving.BeginReading(m_nBuffResivOffset + 4);
                lock (queueLocker)
                {
                    //将缓冲区放到包队列
                    m_queResived.Enqueue(m_buffResiving);
                }

                m_buffResiving = null;
                nRemain = 0;
                m_nBuffResivOffset = 0;
                break;
            }

            //缓存长度大于包长度
            if (nRemain > nBodyLen)
            {
                //需要的长度
                int nLen = nBodyLen + 4;
                Buffer buff1 = Buffer.Create();
                //将需要长度的缓存存到缓冲区中
                buff1.BeginWriting(false).Write(m_buffResiving.buffer, m_nBuffResivOffset, nLen);
                //鑫一个包体的长度为开始读
                buff1.BeginReading(4);
                lock (queueLocker)
                {
                    //一个完整的包入队
                    m_queResived.Enqueue(buff1);
                }
                //剩余长度减去已经读出的包的长度
                nRemain -= nBodyLen;
                //下一个包的位置，是这个完整的包加下一个包的包头
                m_nBuffResivOffset += nLen;
                //包指针置为0，下次读数据的位置
                nBodyLen = 0;
            }
            else
            {
                // Too few bytes for the whole packet; keep the buffer and offset so the next
                // receive appends to them.
                break;
            }
        }
        // False only after a corrupt length, which stops the receive loop.
        return true;
    }
    /// <summary>
    /// 从服务器获取到的数据（包队列）
    /// </summary>
    public void ProcessPackets()
    {
        // At most nProcessCount packets are handled per call, spreading a burst of packets over
        // several frames.
        if (state == NetState.Connected)
        {
            for (int i = 0; i < this.nProcessCount; i++)
            {
                // Count is read outside the lock; this is the game-loop consumer, while the
                // receive callback runs on a socket thread and only enqueues.
                if (m_queResived.Count == 0) return;
                Buffer pkt = null;

                lock (queueLocker)
                {
                    pkt = m_queResived.Dequeue();
                }

                if (pkt != null)
                {
                    uint nCheckSum = 0;
                    // Gate packets start with a 4-byte checksum after the length prefix; a missing
                    // checksum is passed on as 0.
                    int nNetCheckSum = pkt.PeekInt(pkt.Position);
                    if (nNetCheckSum != -1)
                    {
                        nCheckSum = (uint)IPAddress.NetworkToHostOrder(nNetCheckSum);
                    }
                    // Size minus 4 is used as the body length, which excludes the checksum field.
                    int nRemain = pkt.Size - 4;
                    if (nRemain < 0) continue;
                    byte[] bodyData = new byte[nRemain];
                    pkt.BeginReading(pkt.Position + 4).Read(bodyData, 0, nRemain);
                    recieiveMessage(bodyData, nCheckSum, (uint)nRemain);
                }
            }
        }
    }

    public void ProcessWatchPackets()
    {
        if (state == NetState.Connected)
        {
            for (int i = 0; i < this.nProcessCount; i++)
            {
                if (m_queResived.Count == 0) return;
                Buffer pkt = null;

                lock (queueLocker)
                {
                    pkt = m_queResived.Dequeue();
                }

                if (pkt != null)
                {
                    // Watch packets skip the same 4-byte field but do not read it as a checksum.
                    int nRemain = pkt.Size - 4;
                    if (nRemain < 0) continue;
                    byte[] bodyData = new byte[nRemain];
                    pkt.BeginReading(pkt.Position + 4).Read(bodyData, 0, nRemain);
                    recieiveMessage(bodyData, (uint)nRemain);
                }
            }
        }
    }

    public void Update()
    {
        CheckError();
    }
    /// <summary>
    /// socket断开
    /// </summary>
    public void CheckError()
    {
        // Errors are only raised to the game from Update on the game thread; socket threads merely
        // set m_bClosed, so OnError runs once per flagged close.
        if (m_bClosed)
        {
            m_bClosed = false;
            if (OnError != null)
            {
                OnError(m_conClose.type);
            }
        }
    }
    public void StartReceiving()
    {
        this.StartReceiving(null);
    }
    public void StartReceiving(Socket socket)
    {
        if (m_mySocket != null && m_mySocket.Connected)
        {
            try
            {
                // The receive buffer is cleared before the first receive of a connection.
                Array.Clear(m_tempReseive, 0, m_tempReseive.Length);
                m_mySocket.BeginReceive(m_tempReseive, 0, BUFFER_SIZE, SocketFlags.None, OnReceivCallback, m_mySocket);
            }
            catch (SocketException se)
            {
                ExceptionSolver(se, " StartReceiving");
            }
        }
    }
    public void SetPingTimeOutError()
    {
        // Repeated ping timeouts raise only one error until the close type changes.
        if (m_conClose.type == CloseType.ByPingTimeOut) return;
        m_conClose.type = CloseType.ByPingTimeOut;
        SetCheckError();
    }
    /// <summary>
    /// 设置socket为断开状态
    /// </summary>
    private void SetCheckError()
    {
        m_bClosed = true;
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void CloseConnectByLocal()
    {
        // State is set first so an in-flight receive callback sees NotConnected and stops
        // re-arming.
        state = NetState.NotConnected;
        // The partial packet and its offset are discarded so the next connection does not parse
        // leftover bytes.
        m_nBuffResivOffset = 0;
        if (m_buffResiving != null)
        {
            m_buffResiving = null;
        }
        if (m_mySocket != null)
        {
            try
            {
                if (m_mySocket.Connected)
                    m_mySocket.Shutdown(SocketShutdown.Both);
                m_mySocket.Close();
            }
            catch (System.Exception exc)
            {
                LSLog.LogError("CloseConnect:Exception:" + exc.Message);
            }
            finally
            {
                m_mySocket = null;
            }
        }
    }
    /// <summary>
    /// 关闭Socket
    /// </summary>
    /// <param name="context"></param>
    private void CloseConnect(CloseContext context)
    {
        // Unlike CloseConnectByLocal this also flags the close for the game, but leaves the read
        // offset as it is.
        m_bClosed = true;
        state = NetState.NotConnected;
        if (m_buffResiving != null)
        {
            m_buffResiving = null;
        }
        if (m_mySocket != null)
        {
            try
            {
                if (m_mySocket.Connected)
                    m_mySocket.Shutdown(SocketShutdown.Both);
                m_mySocket.Close();
            }
            catch (System.Exception exc)
            {
                LSLog.LogError("CloseConnect:Exception:" + exc.Message);
            }
            m_mySocket = null;
        }
    }

    //----------------------------------------------------------------------------------------------------
    CloseContext m_conClose = null;
    private bool m_bClosed = false;

    private object queueLocker = null;
}

public class CloseContext
{
    public CloseType type = CloseType.ByServer;
    public Exception exc = null;

    public CloseContext()
    {

    }
}
