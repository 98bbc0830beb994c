/*
 * A GateConnection connects to a loopback listener, so each test holds the server end of a real
 * socket. Requests sent through RpcNet stubs are read back as frames of length, serial and
 * protobuf Packet. Replies in the same layout are written with Frame, and Pump runs RpcNet.Update
 * until a callback or the OnClose handler sees them. The constructor finishes only once the client
 * state is Connected. Dispose finalizes the connection and releases the RpcNet singleton before
 * closing the sockets, so the next test starts over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ProtoBuf;
using protocol;
using Xunit;

namespace GameClient.Tests
{
    // Calls go out through RpcNet's stubs, net.Channel and a real TcpProtocol socket to a listener on
    // 127.0.0.1, which answers with frames; the client reads them back through RpcNet.Update.
    public class ProtocolTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which the constructor reads back for Connect.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly GateConnection conn = new GateConnection();
        readonly Socket server;
        /// <summary>
        /// Collects each CloseType the connection reports, in order.
        /// </summary>
        readonly List<CloseType> errors = new List<CloseType>();

        public ProtocolTests()
        {
            listener.Start();
            RpcNet.Instance.CreateServer(ServerType.GateServer, conn);
            // The handler is attached before Connect, so a close during connecting is also
            // recorded.
            conn.OnClose = errors.Add;
            conn.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 1);
            var accept = listener.AcceptSocketAsync();
            Assert.True(accept.Wait(TimeSpan.FromSeconds(20)), "the client did not connect");
            server = accept.Result;
            // Accepting the socket does not mean the client has seen the connect. Pumping until
            // Connected makes sure the tests send on a ready channel.
            Pump(() => conn.tcpProtocol.state == NetState.Connected);
        }

        public void Dispose()
        {
            conn.Finalized();
            RpcNet.Instance.ReleaseInstance();
            server.Close();
            listener.Stop();
        }

        static void Pump(Func<bool> done)
        {
            Assert.True(TestData.Pump(done), "timed out");
        }

        static byte[] ToBytes<T>(T msg)
        {
            using (MemoryStream ms = new MemoryStream()) { Serializer.Serialize(ms, msg); return ms.ToArray(); }
        }

        static T FromBytes<T>(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data)) return Serializer.Deserialize<T>(ms);
        }

        static int BigEndian(byte[] b, int off)
        {
            // BitConverter reads in host order; swapping turns the big-endian field into a value.
            // For example, bytes 00 00 00 2A give 42.
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(b, off));
        }

        byte[] ReadExactly(int n)
        {
            byte[] b = new byte[n];
            // Receive may return fewer bytes than asked, so it loops until n bytes arrive. A
            // return of 0 means the client closed, and the test fails.
            for (int got = 0; got < n; )
            {
                int r = server.Receive(b, got, n - got, SocketFlags.None);
                Assert.True(r > 0, "client closed");
                got += r;
            }
            return b;
        }

        // One client frame: [int32 BE length][uint32 BE serial][Packet].
        Packet ReadFrame(out uint serial)
        {
            // The length counts only the Packet bytes, not the 8-byte header.
            int len = BigEndian(ReadExactly(4), 0);
            serial = (uint)BigEndian(ReadExactly(4), 0);
            return FromBytes<Packet>(ReadExactly(len));
        }

        static byte[] Frame(uint serial, PacketType type, uint identity, byte[] body)
        {
            byte[] packet = ToBytes(new Packet { identity = identity, type = type, version = 1, serialized = body });
            // For a 20-byte packet the frame is 28 bytes, with 20 in the length field and the
            // serial in bytes 4–7.
            byte[] frame = new byte[8 + packet.Length];
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder(packet.Length)).CopyTo(frame, 0);
            BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)serial)).CopyTo(frame, 4);
            packet.CopyTo(frame, 8);
            return frame;
        }

        static byte[] GuideInfoReply(int guideId, int count)
        {
            C2SGuideInfoResponse resp = new C2SGuideInfoResponse();
            resp.response.Add(new GuideInfo { guide_id = guideId, count = count });
            // The reply is wrapped twice: the response message goes inside Response.response, and
            // Frame then puts that into Packet.serialized.
            return ToBytes(new Response { response = ToBytes(resp) });
        }

        [Fact]
        public void RequestFrameDecodesAndResponseReachesCallback()
        {
            IExtensible gotReq = null, gotResp = null, gotErr = null;
            C2SFinishGuideRequest req = new C2SFinishGuideRequest { guide_id = 42 };
            RpcNet.stubGuideS.FinishGuide(RpcNet.Instance.SetCallBack((q, r, e) => { gotReq = q; gotResp = r; gotErr = e; }), req, null);

            uint serial;
            Packet packet = ReadFrame(out serial);
            Assert.Equal(PacketType.Request, packet.type);
            // Nothing has been received yet, so the acknowledged serial is 0.
            Assert.Equal(0U, serial);
            Request call = FromBytes<Request>(packet.serialized);
            Assert.Equal(23U, call.service);
            Assert.Equal(1U, call.method);
            Assert.Equal(42, FromBytes<C2SFinishGuideRequest>(call.request).guide_id);

            // Reusing the request's identity is what pairs the reply with the pending callback. An
            // empty body still becomes a typed C2SFinishGuideResponse.
            server.Send(Frame(7, PacketType.Response, packet.identity, ToBytes(new Response { response = new byte[0] })));
            Pump(() => gotResp != null);
            Assert.Same(req, gotReq);
            Assert.IsType<C2SFinishGuideResponse>(gotResp);
            Assert.Null(gotErr);

            // The next frame acknowledges the highest serial received.
            RpcNet.stubGuideS.GuideInfo(RpcNet.Instance.SetCallBack((q, r, e) => { }), new C2SGuideInfoRequest(), null);
            ReadFrame(out serial);
            Assert.Equal(7U, serial);
        }

        [Fact]
        public void ErrorFrameReachesCallbackAsError()
        {
            IExtensible gotResp = null;
            Error gotErr = null;
            RpcNet.stubGuideS.GuideInfo(RpcNet.Instance.SetCallBack((q, r, e) => { gotResp = r; gotErr = (Error)e; }), new C2SGuideInfoRequest(), null);
            uint serial;
            Packet packet = ReadFrame(out serial);

            // An Error packet carries the Error message directly, without the Response wrapper.
            server.Send(Frame(1, PacketType.Error, packet.identity, ToBytes(new Error { code = 12, info = "nope" })));
            Pump(() => gotErr != null);
            Assert.Equal(12, gotErr.code);
            Assert.Equal("nope", gotErr.info);
            Assert.Null(gotResp);
        }

        [Fact]
        public void FramesSplitAcrossReadsAreReassembled()
        {
            List<int> got = new List<int>();
            uint serial;
            RpcNet.stubGuideS.GuideInfo(RpcNet.Instance.SetCallBack((q, r, e) => got.Add(((C2SGuideInfoResponse)r).response[0].guide_id)), new C2SGuideInfoRequest(), null);
            // Both calls are pending at once. Their identities let each reply be addressed to its
            // own callback.
            uint first = ReadFrame(out serial).identity;
            RpcNet.stubGuideS.GuideInfo(RpcNet.Instance.SetCallBack((q, r, e) => got.Add(((C2SGuideInfoResponse)r).response[0].guide_id)), new C2SGuideInfoRequest(), null);
            uint second = ReadFrame(out serial).identity;

            // The first reply and the head of the second in one read, then the rest of the second
            // in 3-byte pieces, so its length and body straddle reads.
            byte[] frame1 = Frame(1, PacketType.Response, first, GuideInfoReply(101, 1));
            byte[] frame2 = Frame(2, PacketType.Response, second, GuideInfoReply(202, 2));
            byte[] all = new byte[frame1.Length + frame2.Length];
            frame1.CopyTo(all, 0);
            frame2.CopyTo(all, frame1.Length);
            // Two bytes past frame1 means the second frame's 4-byte length field itself is cut
            // across reads.
            int head = frame1.Length + 2;
            // Turning off Nagle and sleeping between 3-byte sends makes it likely that each piece
            // arrives in its own read.
            server.NoDelay = true;
            server.Send(all, 0, head, SocketFlags.None);
            for (int off = head; off < all.Length; off += 3)
            {
                System.Threading.Thread.Sleep(2);
                server.Send(all, off, Math.Min(3, all.Length - off), SocketFlags.None);
            }
            Pump(() => got.Count == 2);
            Assert.Equal(new[] { 101, 202 }, got);
        }

        [Fact]
        public void NegativeLengthClosesAsException()
        {
            // The first four bytes read big-endian as -16. The assert requires exactly one close,
            // of type ByException.
            server.Send(new byte[] { 0xFF, 0xFF, 0xFF, 0xF0, 0, 0, 0, 1, 0, 0 });
            Pump(() => errors.Count > 0);
            Assert.Equal(new[] { CloseType.ByException }, errors);
        }
    }
}
