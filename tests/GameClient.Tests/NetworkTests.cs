using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using ProtoBuf;
using protocol;
using Xunit;

namespace GameClient.Tests
{
    // RpcNet is a singleton with a static reconnect queue: these tests run one at a time.
    [CollectionDefinition("NetworkTests", DisableParallelization = true)]
    public class NetworkTestsCollection
    {
    }

    /// <summary>
    /// The gate connection as the start joins it, against the game server's stand-in on a free
    /// loopback port.
    /// </summary>
    [Collection("NetworkTests")]
    public class NetworkTests : IDisposable
    {
        private readonly GameServer.Server server = new GameServer.Server(0);
        private GateConnection gate;
        private readonly List<CloseType> closes = new List<CloseType>();
        private readonly GameData.ManagerLayer managerBefore = GameData.ManagerLayer.Instance;
        private readonly Reachability reachability = new Reachability();

        // The device's network as SafeSend sees it.
        private class Reachability : AbstractUtils
        {
            public bool reachable = true;

            public override bool IsNetworkReachable()
            {
                return reachable;
            }
        }

        public NetworkTests()
        {
            GameData.ManagerLayer.Instance = new GameData.ManagerLayer(null, reachability);
        }

        public void Dispose()
        {
            if (gate != null)
                gate.Finalized();
            RpcNet.Instance.ReleaseInstance();
            server.Stop();
            GameData.ManagerLayer.Instance = managerBefore;
        }

        // Runs the game loop until the condition holds or five seconds pass.
        private static bool Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until())
            {
                if (watch.ElapsedMilliseconds > 5000)
                    return false;
                RpcNet.Instance.Update();
                Thread.Sleep(5);
            }
            return true;
        }

        private void StartGate()
        {
            gate = GateConnection.Start("127.0.0.1", server.Port, 1);
            gate.OnClose = closes.Add;
            Assert.True(Pump(() => gate.IsConnectTown()), "no session");
        }

        [Fact]
        public void Start_OpensSession_AndTheGuideRoundTrips()
        {
            StartGate();
            IExtensible finished = null;
            C2SFinishGuideRequest finish = new C2SFinishGuideRequest();
            finish.guide_id = 7;
            RpcNet.stubGuideS.FinishGuide(RpcNet.Instance.SetCallBack((req, resp, err) => finished = resp), finish, null);
            Assert.True(Pump(() => finished != null));

            C2SGuideInfoResponse info = null;
            RpcNet.stubGuideS.GuideInfo(RpcNet.Instance.SetCallBack((req, resp, err) => info = (C2SGuideInfoResponse)resp), new C2SGuideInfoRequest(), null);
            Assert.True(Pump(() => info != null));
            Assert.Single(info.response);
            Assert.Equal(7, info.response[0].guide_id);
            Assert.Equal(1, info.response[0].count);
        }

        [Fact]
        public void CallToUnknownService_GetsErrorInsteadOfReply()
        {
            StartGate();
            IExtensible response = null;
            Error error = null;
            C2SGuideInfoRequest request = new C2SGuideInfoRequest();
            gate.tcpProtocol.GetSerRpcPro().rpcRequest(99, 0, request, new C2SGuideInfoResponse(), (req, resp, err) => { response = resp; error = (Error)err; });
            Assert.True(Pump(() => error != null));
            Assert.Null(response);
            Assert.Contains("99", error.info);
        }

        [Fact]
        public void ServerClosingSocket_RaisesByServer()
        {
            StartGate();
            server.CloseClients();
            Assert.True(Pump(() => closes.Count > 0));
            Assert.Equal(new[] { CloseType.ByServer }, closes);
            Assert.False(RpcNet.Instance.IsConnect());
            Assert.False(RpcNet.Instance.CanConnectTown());
        }

        [Fact]
        public void SafeSend_QueuesWhileGateIsDown_AndRunsAfterReconnect()
        {
            StartGate();
            server.CloseClients();
            Assert.True(Pump(() => closes.Count > 0));

            int runs = 0;
            RpcNet.Instance.SafeSend(() => runs++);
            Assert.Equal(0, runs);
            RpcNet.Instance.ReConnect(ServerType.GateServer, "127.0.0.1", server.Port, 1);
            Assert.True(Pump(() => runs == 1));
            Assert.True(RpcNet.Instance.IsConnect());

            // Once up, SafeSend sends at once.
            RpcNet.Instance.SafeSend(() => runs++);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void SafeSend_QueuesWhileNetworkUnreachable_AndRunsAfterReconnect()
        {
            StartGate();
            reachability.reachable = false;
            int runs = 0;
            RpcNet.Instance.SafeSend(() => runs++);
            Assert.Equal(0, runs);
            reachability.reachable = true;
            RpcNet.Instance.ReConnect(ServerType.GateServer, "127.0.0.1", server.Port, 1);
            Assert.True(Pump(() => runs == 1));
            // The receive left pending on the replaced socket must not close the new one.
            for (int i = 0; i < 20; i++)
            {
                RpcNet.Instance.Update();
                Thread.Sleep(5);
            }
            Assert.Empty(closes);
            Assert.True(RpcNet.Instance.IsConnect());
        }

        [Fact]
        public void ReconnectToNoServer_RaisesReconnectFailed()
        {
            StartGate();
            int port = server.Port;
            server.Stop();
            Assert.True(Pump(() => closes.Count > 0));
            RpcNet.Instance.ReConnect(ServerType.GateServer, "127.0.0.1", port, 1);
            Assert.True(Pump(() => closes.Count > 1));
            Assert.Equal(CloseType.ByReConnectFailed, closes[1]);
        }

        [Fact]
        public void WatchCenter_CallbackRunsAfterLoginReply()
        {
            StartGate();
            int runs = 0;
            RpcNet.Instance.ConnectWatchCenter(() => runs++);
            Assert.Equal(0, runs);
            Assert.True(Pump(() => runs == 1));
            // Connected now: the next callback runs at once.
            RpcNet.Instance.ConnectWatchCenter(() => runs++);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void WatchServerConnection_GetsItsReply()
        {
            StartGate();
            GateConnection watch = new GateConnection(TCPType.Watch);
            RpcNet.Instance.CreateServer(ServerType.WatchServer, watch);
            RpcNet.Instance.Connect(ServerType.WatchServer, "127.0.0.1", server.Port, 2);
            Assert.True(Pump(() => RpcNet.Instance.IsConnect(ServerType.WatchServer)));
            IExtensible reply = null;
            RpcNet.stubWatchS.GetFrame(RpcNet.Instance.SetCallBack((req, resp, err) => reply = resp), new C2WGetFrameRequest(), null);
            Assert.True(Pump(() => reply != null));
            Assert.IsType<C2WGetFrameResponse>(reply);
            watch.Finalized();
        }

        [Fact]
        public void Heartbeat_KeepsConnectionAndCallsWorking()
        {
            StartGate();
            gate.heartBeatInterval = 0;
            for (int i = 0; i < 3; i++)
                RpcNet.Instance.Update();
            IExtensible reply = null;
            RpcNet.stubGuideS.GuideInfo(RpcNet.Instance.SetCallBack((req, resp, err) => reply = resp), new C2SGuideInfoRequest(), null);
            Assert.True(Pump(() => reply != null));
            Assert.Empty(closes);
        }
    }
}
