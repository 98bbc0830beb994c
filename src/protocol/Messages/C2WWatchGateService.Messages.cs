// The messages of C2WWatchGateService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class C2WGetFrameRequest : Extensible { }

    [ProtoContract]
    public class C2WGetFrameResponse : Extensible { }
}
