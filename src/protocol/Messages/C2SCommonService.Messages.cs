// The messages of C2SCommonService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares six request and response pairs as memberless protobuf-net contracts. Any field the
    /// peer sends is held by the Extensible base under its field number and written back unchanged
    /// if the instance is serialized again, and an instance never given values serializes to zero
    /// bytes.
    /// </summary>
    [ProtoContract]
    public class C2SAntiAddictionOfflineRequest : Extensible { }

    [ProtoContract]
    public class C2SAntiAddictionOfflineResponse : Extensible { }

    [ProtoContract]
    public class C2SClientActionLogRequest : Extensible { }

    [ProtoContract]
    public class C2SClientActionLogResponse : Extensible { }

    [ProtoContract]
    public class C2SHotMiscRequest : Extensible { }

    [ProtoContract]
    public class C2SHotMiscResponse : Extensible { }

    [ProtoContract]
    public class C2SHotRuleRequest : Extensible { }

    [ProtoContract]
    public class C2SHotRuleResponse : Extensible { }

    [ProtoContract]
    public class C2SPingTestListRequest : Extensible { }

    [ProtoContract]
    public class C2SPingTestListResponse : Extensible { }

    [ProtoContract]
    public class C2SPlatformUrlRequest : Extensible { }

    [ProtoContract]
    public class C2SPlatformUrlResponse : Extensible { }
}
