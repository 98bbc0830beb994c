// The messages of C2SAchievementService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Serializing a fresh instance with SerializeWithLengthPrefix and PrefixStyle.Base128 yields
    /// the single byte 0x00, since the body is empty; with PrefixStyle.Fixed32 it yields four zero
    /// bytes.
    /// </summary>
    [ProtoContract]
    public class C2SAchievementActiveDegreeInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SAchievementActiveDegreeInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SAchievementDrawRequest : Extensible { }

    [ProtoContract]
    public class C2SAchievementDrawResponse : Extensible { }

    [ProtoContract]
    public class C2SAchievementListRequest : Extensible { }

    [ProtoContract]
    public class C2SAchievementListResponse : Extensible { }

    [ProtoContract]
    public class C2SDrawActiveDegreeRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SDrawActiveDegreeRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SFinishAchievementRequest : Extensible { }

    [ProtoContract]
    public class C2SFinishAchievementResponse : Extensible { }

    /// <summary>
    /// The empty body carries no type name, so these bytes match those of any other empty contract
    /// here; the receiver must already know which class to deserialize into.
    /// </summary>
    [ProtoContract]
    public class S2CAchievementChangeNtf : Extensible { }

    [ProtoContract]
    public class S2CRemoveAchievementNtf : Extensible { }
}
