// The messages of C2WWatchCenterService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Four request and response pairs with no declared fields. Report-score and thumbs-up send no
    /// values of their own, so anything extra rides only in extension data.
    /// </summary>
    [ProtoContract]
    public class C2WGetReplayListRequest : Extensible { }

    [ProtoContract]
    public class C2WGetReplayListResponse : Extensible { }

    [ProtoContract]
    public class C2WGetWatchGateRequest : Extensible { }

    [ProtoContract]
    public class C2WGetWatchGateResponse : Extensible { }

    [ProtoContract]
    public class C2WReportScoreRequest : Extensible { }

    [ProtoContract]
    public class C2WReportScoreResponse : Extensible { }

    [ProtoContract]
    public class C2WThumbsUpRequest : Extensible { }

    [ProtoContract]
    public class C2WThumbsUpResponse : Extensible { }
}
