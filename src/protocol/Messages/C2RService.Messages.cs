// The messages of C2RService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Every field in incoming bytes is unknown to this empty contract; read one with
    /// Extensible.TryGetValue, which tells an absent tag apart from a present field that holds its
    /// default value.
    /// </summary>
    [ProtoContract]
    public class C2RGetPingTargetRequest : Extensible { }

    [ProtoContract]
    public class C2RGetPingTargetResponse : Extensible { }

    [ProtoContract]
    public class C2RGetRelayRequest : Extensible { }

    [ProtoContract]
    public class C2RGetRelayResponse : Extensible { }

    [ProtoContract]
    public class C2RReportPingRequest : Extensible { }

    [ProtoContract]
    public class C2RReportPingResponse : Extensible { }
}
