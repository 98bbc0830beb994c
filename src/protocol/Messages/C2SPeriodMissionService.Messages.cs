// The messages of C2SPeriodMissionService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Memberless like the rest of the file. Contents are reachable only per tag through
    /// Extensible.GetValue, and a new instance encodes to zero bytes.
    /// </summary>
    [ProtoContract]
    public class C2SDailyTaskHubRequest : Extensible { }

    [ProtoContract]
    public class C2SDailyTaskHubResponse : Extensible { }

    [ProtoContract]
    public class C2SGetPeriodMissionListRequest : Extensible { }

    [ProtoContract]
    public class C2SGetPeriodMissionListResponse : Extensible { }

    [ProtoContract]
    public class C2SPeriodMissionActivationRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SPeriodMissionActivationRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SSubmitPeriodMissionRequest : Extensible { }

    [ProtoContract]
    public class C2SSubmitPeriodMissionResponse : Extensible { }

    /// <summary>
    /// Decoding any payload into these notices succeeds, because no type name is checked on the
    /// wire.
    /// </summary>
    [ProtoContract]
    public class S2CPeriodMissionListNtf : Extensible { }

    [ProtoContract]
    public class S2CPeriodMissionStatusNtf : Extensible { }
}
