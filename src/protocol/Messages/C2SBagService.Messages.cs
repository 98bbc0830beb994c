// The messages of C2SBagService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class C2SAllBagInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SAllBagInfoResponse : Extensible { }
}
