// The messages of C2SAchievementMissionService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Adding a member needs a [ProtoMember] tag that matches the peer's; a plain public field or
    /// property without that attribute is ignored by protobuf-net on both reading and writing.
    /// </summary>
    [ProtoContract]
    public class C2SGetAchievementMissionListRequest : Extensible { }

    [ProtoContract]
    public class C2SGetAchievementMissionListResponse : Extensible { }

    [ProtoContract]
    public class C2SSubmitAchievementMissionRequest : Extensible { }

    [ProtoContract]
    public class C2SSubmitAchievementMissionResponse : Extensible { }

    [ProtoContract]
    public class S2CAchievementMissionStatusNtf : Extensible { }
}
