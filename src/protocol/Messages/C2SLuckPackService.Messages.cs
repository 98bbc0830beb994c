// The messages of C2SLuckPackService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// These contracts declare no fields. Every tag of a received payload stays in the Extensible
    /// base and is written back on re-serialization, so relaying an instance forwards all the
    /// fields it received.
    /// </summary>
    [ProtoContract]
    public class C2SLuckPackBuyRequest : Extensible { }

    [ProtoContract]
    public class C2SLuckPackBuyResponse : Extensible { }

    [ProtoContract]
    public class C2SLuckPackFreeRequest : Extensible { }

    [ProtoContract]
    public class C2SLuckPackFreeResponse : Extensible { }

    [ProtoContract]
    public class C2SLuckPackInfoNtf : Extensible { }

    [ProtoContract]
    public class C2SLuckPackInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SLuckPackInfoResponse : Extensible { }
}
