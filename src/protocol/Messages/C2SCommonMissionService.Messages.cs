// The messages of C2SCommonMissionService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares three request and response pairs and one S2C status type as protobuf-net contracts
    /// with no members; all received fields live in the Extensible base's extension data and
    /// survive reserialization.
    /// </summary>
    [ProtoContract]
    public class C2SFinishCommonMissionRequest : Extensible { }

    [ProtoContract]
    public class C2SFinishCommonMissionResponse : Extensible { }

    [ProtoContract]
    public class C2SGetCommonMissionListRequest : Extensible { }

    [ProtoContract]
    public class C2SGetCommonMissionListResponse : Extensible { }

    [ProtoContract]
    public class C2SSubmitCommonMissionRequest : Extensible { }

    [ProtoContract]
    public class C2SSubmitCommonMissionResponse : Extensible { }

    [ProtoContract]
    public class S2CCommonMissionStatusNtf : Extensible { }
}
