// The messages of C2PService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class C2PAskGateRequest : Extensible { }

    [ProtoContract]
    public class C2PAskGateResponse : Extensible { }
}
