// The messages of C2SService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Request and Response types come in name pairs, but protobuf-net ties nothing to that
    /// pairing. Within a GameServer Request, only the service and method numbers tell one empty
    /// payload from another.
    /// </summary>
    [ProtoContract]
    public class C2SAdvertisementInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SAdvertisementInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCheckLoginRequest : Extensible { }

    [ProtoContract]
    public class C2SCheckLoginResponse : Extensible { }

    [ProtoContract]
    public class C2SGuestValidRequest : Extensible { }

    [ProtoContract]
    public class C2SGuestValidResponse : Extensible { }

    [ProtoContract]
    public class C2SLoginRequest : Extensible { }

    [ProtoContract]
    public class C2SLoginResponse : Extensible { }

    [ProtoContract]
    public class C2SNotifyInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SNotifyInfoResponse : Extensible { }

    /// <summary>
    /// GameServer's Server.Answer reads a missing request payload as zero bytes. An empty
    /// C2SPingServerRequest therefore needs no body at all, and the reply is whatever message the
    /// service hands back, serialized into Response.response.
    /// </summary>
    [ProtoContract]
    public class C2SPingServerRequest : Extensible { }

    [ProtoContract]
    public class C2SPingServerResponse : Extensible { }

    [ProtoContract]
    public class C2SSystemOpenIdsRequest : Extensible { }

    [ProtoContract]
    public class C2SSystemOpenIdsResponse : Extensible { }

    /// <summary>
    /// These S2C types have no matching request or response type in this file. Like the rest, their
    /// serialized form holds only extension data kept from an earlier read, which is nothing for a
    /// newly created instance.
    /// </summary>
    [ProtoContract]
    public class S2CKickNtf : Extensible { }

    [ProtoContract]
    public class S2CNetDelayLogNtf : Extensible { }

    [ProtoContract]
    public class S2CSystemOpeIdsnNtf : Extensible { }
}
