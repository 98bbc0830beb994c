// The messages of C2SNpcService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Each contract here declares no field. A received payload is parsed tag by tag and kept whole
    /// in the Extensible base, so reading and re-sending an instance forwards every field it
    /// received.
    /// </summary>
    [ProtoContract]
    public class C2SGetNpcListRequest : Extensible { }

    [ProtoContract]
    public class C2SGetNpcListResponse : Extensible { }

    [ProtoContract]
    public class C2SGetScenarioPerformRequest : Extensible { }

    [ProtoContract]
    public class C2SGetScenarioPerformResponse : Extensible { }

    [ProtoContract]
    public class C2SOpenNpcRequest : Extensible { }

    [ProtoContract]
    public class C2SOpenNpcResponse : Extensible { }

    [ProtoContract]
    public class C2SReportScenarioPerformRequest : Extensible { }

    [ProtoContract]
    public class C2SReportScenarioPerformResponse : Extensible { }
}
