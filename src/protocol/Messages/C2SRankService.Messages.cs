// The messages of C2SRankService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class C2SGetRank2Request : Extensible { }

    [ProtoContract]
    public class C2SGetRank2Response : Extensible { }
}
