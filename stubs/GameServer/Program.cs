// Stand-in for the game's gate server, which can't be had. A plain TCP server on 127.0.0.1 that
// speaks the client's framing, [int32 big-endian length][uint32 big-endian serial][protobuf-net Packet],
// and answers each Request with Packet{Response, same identity, Response{an empty message of the
// method's response type}}, the type found through the client's own service classes by service and
// method index. A service or method it does not know gets an Error; a Heartbeat and a method that
// returns Void get nothing. It numbers its own frames (from 1 again after each NewSession) and keeps
// the guide ids C2SGuideService.FinishGuide sends, returning them from GuideInfo.
//
// Run:  dotnet run --project stubs/GameServer -- <port>      (port 0 picks a free one; it prints it)
// Then on its standard input: "push <service> <method>" sends every client a server notification
// (an empty request message of that method), "close" closes every client's socket, "quit" stops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using net;
using protocol;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 7000;
            Server server = new Server(port);
            Console.WriteLine("game server stand-in listening on 127.0.0.1:" + server.Port);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 3 && words[0] == "push")
                    server.Push(uint.Parse(words[1]), uint.Parse(words[2]));
                else if (words.Length == 1 && words[0] == "close")
                    server.CloseClients();
                else if (words.Length == 1 && words[0] == "quit")
                    break;
                else if (words.Length > 0)
                    Console.WriteLine("commands: push <service> <method> | close | quit");
            }
            // With no standard input left it serves until it is stopped.
            if (line != null)
            {
                server.Stop();
                return 0;
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    /// <summary>
    /// The server: one thread accepting, one reading each client.
    /// </summary>
    public class Server
    {
        public readonly int Port;
        private readonly TcpListener listener;
        private readonly ServiceRepository services = new ServiceRepository();
        private readonly List<Client> clients = new List<Client>();

        public Server(int port)
        {
            // The guide service answers from what it kept; every other service with empty messages.
            services.registerService(new GuideService());
            foreach (Type type in typeof(IService).Assembly.GetTypes())
            {
                if (type.BaseType == typeof(IService) && type.GetConstructor(Type.EmptyTypes) != null)
                    services.registerService((IService)Activator.CreateInstance(type));
            }
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sends every client a notification: a Request of the method with an empty request message.
        /// </summary>
        public void Push(uint service, uint method)
        {
            IService svc = services.getServiceByIndex((int)service);
            Request push = new Request { service = service, method = method, request = ToBytes(svc.GetRequestPrototype(method)) };
            foreach (Client client in Clients())
                client.Send(PacketType.Request, 0, push);
        }

        /// <summary>
        /// Closes every client's socket from the server's side.
        /// </summary>
        public void CloseClients()
        {
            foreach (Client client in Clients())
                client.Close();
        }

        public void Stop()
        {
            listener.Stop();
            CloseClients();
        }

        private List<Client> Clients()
        {
            lock (clients)
                return new List<Client>(clients);
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Client client = new Client(this, listener.AcceptTcpClient());
                    lock (clients)
                        clients.Add(client);
                    new Thread(client.Read) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop closed the listener.
            }
            catch (Exception e) when (e is ObjectDisposedException || e is InvalidOperationException)
            {
                // Stop came before the next accept began.
            }
        }

        private void Remove(Client client)
        {
            lock (clients)
                clients.Remove(client);
        }

        /// <summary>
        /// The answer to one request: a message to send back, null for none (Void), or an error.
        /// </summary>
        private IExtensible Answer(Request request, out Error error)
        {
            error = null;
            IService svc = services.getServiceByIndex((int)request.service);
            if (svc == null)
            {
                error = new Error { code = 1, info = "unknown service " + request.service };
                return null;
            }
            IExtensible message;
            IExtensible response;
            try
            {
                message = svc.GetRequestPrototype(request.method);
                response = svc.GetResponsePrototype(request.method);
            }
            catch (InvalidOperationException)
            {
                message = null;
                response = null;
            }
            if (message == null || response == null)
            {
                error = new Error { code = 2, info = "unknown method " + request.service + "." + request.method };
                return null;
            }
            if (response is protocol.Void)
                return null;
            using (MemoryStream ms = new MemoryStream(request.request ?? new byte[0]))
                new SocketSerializer().Deserialize(ms, message, message.GetType());
            IExtensible answer = null;
            svc.CallMethod(request.method, null, message, reply => answer = reply);
            return answer ?? response;
        }

        private static byte[] ToBytes(object message)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new SocketSerializer().Serialize(ms, message);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// One client's socket: reads its frames and writes the server's.
        /// </summary>
        private class Client
        {
            private readonly Server server;
            private readonly Socket socket;
            private readonly NetworkStream stream;
            private uint serial = 0;

            public Client(Server server, TcpClient tcp)
            {
                this.server = server;
                socket = tcp.Client;
                stream = tcp.GetStream();
            }

            public void Read()
            {
                byte[] header = new byte[8];
                try
                {
                    while (true)
                    {
                        stream.ReadExactly(header, 0, 8);
                        int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 0));
                        uint ack = (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(header, 4));
                        byte[] body = new byte[length];
                        stream.ReadExactly(body, 0, length);
                        Packet packet = Serializer.Deserialize<Packet>(new MemoryStream(body));
                        if (packet.type == PacketType.Heartbeat)
                            Console.WriteLine("heartbeat ack " + ack);
                        if (packet.type != PacketType.Request)
                            continue;
                        Request request = Serializer.Deserialize<Request>(new MemoryStream(packet.serialized ?? new byte[0]));
                        Console.WriteLine("request " + request.service + "." + request.method + " id " + packet.identity + " ack " + ack);
                        if (request.service == 40 && request.method == 0)
                        {
                            // NewSession: the client counts serials from 0 again.
                            lock (this)
                                serial = 0;
                        }
                        Error error;
                        IExtensible answer = server.Answer(request, out error);
                        if (error != null)
                            Send(PacketType.Error, packet.identity, error);
                        else if (answer != null)
                            Send(PacketType.Response, packet.identity, new Response { response = ToBytes(answer) });
                    }
                }
                catch (Exception e) when (e is IOException || e is EndOfStreamException || e is ObjectDisposedException)
                {
                    // The client went away or Close ended the socket.
                }
                Close();
            }

            public void Send(PacketType type, uint identity, IExtensible message)
            {
                Packet packet = new Packet { identity = identity, type = type, version = 1, serialized = ToBytes(message) };
                byte[] body = ToBytes(packet);
                lock (this)
                {
                    serial++;
                    byte[] frame = new byte[8 + body.Length];
                    BitConverter.GetBytes(IPAddress.HostToNetworkOrder(body.Length)).CopyTo(frame, 0);
                    BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)serial)).CopyTo(frame, 4);
                    body.CopyTo(frame, 8);
                    try
                    {
                        stream.Write(frame, 0, frame.Length);
                    }
                    catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                    {
                    }
                }
            }

            public void Close()
            {
                server.Remove(this);
                try
                {
                    socket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                }
                socket.Close();
            }
        }

        /// <summary>
        /// The guide service: keeps how often each guide id was finished and returns it from GuideInfo.
        /// </summary>
        private class GuideService : C2SGuideService
        {
            private readonly Dictionary<int, int> finished = new Dictionary<int, int>();

            public override void FinishGuide(IRpcController controller, C2SFinishGuideRequest request, Action<C2SFinishGuideResponse> done)
            {
                lock (finished)
                {
                    int count;
                    finished.TryGetValue(request.guide_id, out count);
                    finished[request.guide_id] = count + 1;
                }
                done(new C2SFinishGuideResponse());
            }

            public override void GuideInfo(IRpcController controller, C2SGuideInfoRequest request, Action<C2SGuideInfoResponse> done)
            {
                C2SGuideInfoResponse response = new C2SGuideInfoResponse();
                lock (finished)
                {
                    foreach (KeyValuePair<int, int> guide in finished)
                        response.response.Add(new GuideInfo { guide_id = guide.Key, count = guide.Value });
                }
                done(response);
            }
        }
    }
}
