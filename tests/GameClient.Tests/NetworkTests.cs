/*
 * Drives the client's gate connection and the RpcNet singleton against a local GameServer.Server.
 * It checks session start, server pushes, replies, closes with their CloseType, reconnects,
 * SafeSend queuing, the watch server and heartbeats. xUnit makes a new instance per test, so the
 * constructor installs a ManagerLayer whose reachability the test can switch off, and Dispose
 * finalizes the gate, releases RpcNet, stops the server and restores the previous ManagerLayer.
 * Tests wait with TestData.Pump on a condition, then run extra RpcNet.Instance.Update rounds where
 * they must show that nothing further arrives or closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using protocol;
using Xunit;

namespace GameClient.Tests
{
    /// <summary>
    /// The gate connection as the start joins it, against the game server's stand-in on a free
    /// loopback port.
    /// </summary>
    public class NetworkTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which tests read back through server.Port.
        /// </summary>
        private readonly GameServer.Server server = new GameServer.Server(0);
        private GateConnection gate;
        /// <summary>
        /// Every close reason the gate reports, in order. Tests compare the whole list, so an extra
        /// close fails them.
        /// </summary>
        private readonly List<CloseType> closes = new List<CloseType>();
        /// <summary>
        /// Taken when the test instance is created, so that Dispose can put it back for other test
        /// classes.
        /// </summary>
        private readonly GameData.ManagerLayer managerBefore = GameData.ManagerLayer.Instance;
        private readonly Reachability reachability = new Reachability();

        // The device's network as SafeSend sees it.
        private class Reachability : AbstractUtils
        {
            /// <summary>
            /// Set to false by a test to make SafeSend see no network while the socket is still up.
            /// </summary>
            public bool reachable = true;

            public override bool IsNetworkReachable()
            {
                return reachable;
            }
        }

        // A service the client serves: the server's push of WatchSeed lands here.
        private class WatchSeedListener : C2SWatchService
        {
            /// <summary>
            /// Counts deliveries, so the test can show that a single push arrives exactly once.
            /// </summary>
            public int seeds;

            public override void WatchSeed(IRpcController controller, C2SGetWatchSeedRequest request, Action<C2SGetWatchSeedResponse> done)
            {
                seeds++;
            }
        }

        public NetworkTests()
        {
            // No data loader is given, because these tests touch only the network side.
            GameData.ManagerLayer.Instance = new GameData.ManagerLayer(null, reachability);
        }

        public void Dispose()
        {
            // Only tests that created a gate have one to finalize.
            if (gate != null)
                gate.Finalized();
            // RpcNet is a process-wide singleton, and releasing it keeps one test's connections
            // out of the next.
            RpcNet.Instance.ReleaseInstance();
            server.Stop();
            GameData.ManagerLayer.Instance = managerBefore;
        }

        private void StartGate()
        {
            gate = GateConnection.Start("127.0.0.1", server.Port, 1);
            // Closes are recorded only from this assignment on.
            gate.OnClose = closes.Add;
            // Waits until the session is up, and reports no session if Pump gives up first.
            Assert.True(TestData.Pump(() => gate.IsConnectTown()), "no session");
        }

        [Fact]
        public void Start_OpensSession()
        {
            StartGate();
            Assert.True(RpcNet.Instance.CanConnectTown());
        }

        [Fact]
        public void ServerPush_ReachesTheRegisteredServiceOnce()
        {
            StartGate();
            WatchSeedListener listener = new WatchSeedListener();
            gate.tcpProtocol.RegisterService(listener);
            // Pushes to the index that the listener was registered under, reaching WatchSeed.
            server.Push(listener.service_index, 1);
            Assert.True(TestData.Pump(() => listener.seeds > 0));
            // Five more Update rounds show that the push is not delivered a second time.
            for (int i = 0; i < 5; i++)
                RpcNet.Instance.Update();
            Assert.Equal(1, listener.seeds);
        }

        [Fact]
        public void LoginGateBattle_GetsItsReply()
        {
            StartGate();
            StringWriter log = new StringWriter();
            TextWriter was = Console.Out;
            // The reply is seen only through the line logged for it, so console output is
            // captured. The finally block restores the previous writer even when the assert fails.
            Console.SetOut(log);
            try
            {
                RpcNet.Instance.LoginGateBattle(2);
                Assert.True(TestData.Pump(() => log.ToString().Contains("C2NLoginGateBattleRequest reply C2NLoginGateBattleResponse")));
            }
            finally
            {
                Console.SetOut(was);
            }
        }

        [Fact]
        public void ServerClosingSocket_RaisesByServer()
        {
            StartGate();
            // Dropping the server side must give exactly one ByServer close and leave RpcNet
            // neither connected nor able to reach the town.
            server.CloseClients();
            Assert.True(TestData.Pump(() => closes.Count > 0));
            Assert.Equal(new[] { CloseType.ByServer }, closes);
            Assert.False(RpcNet.Instance.IsConnect());
            Assert.False(RpcNet.Instance.CanConnectTown());
        }

        [Fact]
        public void SafeSend_QueuesWhileGateIsDown_AndRunsAfterReconnect()
        {
            StartGate();
            server.CloseClients();
            Assert.True(TestData.Pump(() => closes.Count > 0));

            int runs = 0;
            // With the gate down, the action is held rather than run.
            RpcNet.Instance.SafeSend(() => runs++);
            Assert.Equal(0, runs);
            // The held action runs once the reconnect is up.
            RpcNet.Instance.ReConnect(ServerType.GateServer, "127.0.0.1", server.Port, 1);
            Assert.True(TestData.Pump(() => runs == 1));
            Assert.True(RpcNet.Instance.IsConnect());

            // Once up, SafeSend sends at once.
            RpcNet.Instance.SafeSend(() => runs++);
            // It runs inside SafeSend itself, so runs is 2 without any pumping.
            Assert.Equal(2, runs);
        }

        [Fact]
        public void SafeSend_QueuesWhileNetworkUnreachable_AndRunsAfterReconnect()
        {
            StartGate();
            // The socket is still connected here. The reachability check alone makes SafeSend hold
            // the action.
            reachability.reachable = false;
            int runs = 0;
            RpcNet.Instance.SafeSend(() => runs++);
            Assert.Equal(0, runs);
            reachability.reachable = true;
            RpcNet.Instance.ReConnect(ServerType.GateServer, "127.0.0.1", server.Port, 1);
            Assert.True(TestData.Pump(() => runs == 1));
            // The receive left pending on the replaced socket must not close the new one.
            for (int i = 0; i < 20; i++)
            {
                // Twenty rounds with short sleeps give the old socket's pending receive time to
                // finish, and no close may be recorded meanwhile.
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
            // Stopping the server closes the gate and leaves the port with no listener, so the
            // reconnect below must fail and record ByReConnectFailed as the second close.
            server.Stop();
            Assert.True(TestData.Pump(() => closes.Count > 0));
            RpcNet.Instance.ReConnect(ServerType.GateServer, "127.0.0.1", port, 1);
            Assert.True(TestData.Pump(() => closes.Count > 1));
            Assert.Equal(CloseType.ByReConnectFailed, closes[1]);
        }

        [Fact]
        public void PingTimeout_AfterReconnect_IsRaisedAgain()
        {
            StartGate();
            // Forces the ping-timeout path, which closes the gate with ByPingTimeOut.
            gate.tcpProtocol.SetPingTimeOutError();
            Assert.True(TestData.Pump(() => closes.Count > 0));
            RpcNet.Instance.ReConnect(ServerType.GateServer, "127.0.0.1", server.Port, 1);
            // OpenSession is queued until the reconnect is up, so a fresh session follows.
            RpcNet.Instance.SafeSend(gate.OpenSession);
            Assert.True(TestData.Pump(() => gate.IsConnectTown()));
            // A second forced timeout must close again, showing the timeout handling also works on
            // the reconnected socket.
            gate.tcpProtocol.SetPingTimeOutError();
            Assert.True(TestData.Pump(() => closes.Count > 1));
            Assert.Equal(new[] { CloseType.ByPingTimeOut, CloseType.ByPingTimeOut }, closes);
        }

        [Fact]
        public void ConnectAgainWhileConnectPending_KeepsTheNewConnection()
        {
            // A listener whose one-place backlog is taken drops further connects, so they stay pending.
            TcpListener busy = new TcpListener(IPAddress.Loopback, 0);
            busy.Start(0);
            using TcpClient filler = new TcpClient();
            filler.Connect((IPEndPoint)busy.LocalEndpoint);
            // Started against the busy listener, so this connect stays pending.
            gate = GateConnection.Start("127.0.0.1", ((IPEndPoint)busy.LocalEndpoint).Port, 1);
            gate.OnClose = closes.Add;
            // Connects again, this time to the real server, while the first connect is still
            // pending.
            RpcNet.Instance.Connect(ServerType.GateServer, "127.0.0.1", server.Port, 1);
            // Stopping the busy listener ends the pending connect. That must neither close nor
            // replace the new connection, which the rounds below check.
            busy.Stop();
            Assert.True(TestData.Pump(() => gate.IsConnectTown()), "no session");
            for (int i = 0; i < 20; i++)
            {
                RpcNet.Instance.Update();
                Thread.Sleep(5);
            }
            Assert.Empty(closes);
        }

        [Fact]
        public void UnresolvableHost_RaisesCloseInsteadOfThrowing()
        {
            // A bare gate created without Start, so only the failing connect is exercised.
            gate = new GateConnection();
            gate.OnClose = closes.Add;
            // A name the resolver rejects without asking the network.
            gate.Connect("no such host", server.Port, 1);
            // One Update turns the failed name resolution into a single ByException close instead
            // of letting the exception escape.
            gate.Update();
            Assert.Equal(new[] { CloseType.ByException }, closes);
        }

        [Fact]
        public void WatchCenter_CallbackRunsAfterLoginReply()
        {
            StartGate();
            int runs = 0;
            // The callback waits for the watch-center login reply, so it has not run yet.
            RpcNet.Instance.ConnectWatchCenter(() => runs++);
            Assert.Equal(0, runs);
            Assert.True(TestData.Pump(() => runs == 1));
            // Connected now: the next callback runs at once.
            RpcNet.Instance.ConnectWatchCenter(() => runs++);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void WatchServerConnection_GetsItsReply()
        {
            StartGate();
            // A second connection of type Watch registered as the WatchServer. It is finalized at
            // the end because Dispose finalizes only gate.
            GateConnection watch = new GateConnection(TCPType.Watch);
            RpcNet.Instance.CreateServer(ServerType.WatchServer, watch);
            RpcNet.Instance.Connect(ServerType.WatchServer, "127.0.0.1", server.Port, 2);
            Assert.True(TestData.Pump(() => RpcNet.Instance.IsConnect(ServerType.WatchServer)));
            IExtensible reply = null;
            // SetCallBack wraps the lambda as the call's completion, and reply is set when the
            // response arrives.
            RpcNet.stubWatchS.GetFrame(RpcNet.Instance.SetCallBack((req, resp, err) => reply = resp), new C2WGetFrameRequest(), null);
            Assert.True(TestData.Pump(() => reply != null));
            Assert.IsType<C2WGetFrameResponse>(reply);
            watch.Finalized();
        }

        [Fact]
        public void Heartbeat_KeepsConnectionAndCallsWorking()
        {
            StartGate();
            // Sets the heartbeat interval to 0 before three Update rounds. The guide call
            // afterwards must still get its reply, with no close recorded.
            gate.heartBeatInterval = 0;
            for (int i = 0; i < 3; i++)
                RpcNet.Instance.Update();
            IExtensible reply = null;
            RpcNet.stubGuideS.GuideInfo(RpcNet.Instance.SetCallBack((req, resp, err) => reply = resp), new C2SGuideInfoRequest(), null);
            Assert.True(TestData.Pump(() => reply != null));
            Assert.Empty(closes);
        }
    }
}
