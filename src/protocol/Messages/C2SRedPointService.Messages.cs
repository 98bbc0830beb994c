// The messages of C2SRedPointService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class C2SRedPointInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SRedPointInfoResponse : Extensible { }

    [ProtoContract]
    public class S2CRedPointInfoNtf : Extensible { }
}
