// The messages of Wga2SyncService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class Wga2SyncFrameNtf : Extensible { }

    [ProtoContract]
    public class Wga2SyncRegisterRequest : Extensible { }

    [ProtoContract]
    public class Wga2SyncRegisterResponse : Extensible { }
}
