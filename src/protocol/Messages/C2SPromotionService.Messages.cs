// The messages of C2SPromotionService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Memberless like its neighbours. Whatever tags a client puts in it survive as unknown data in
    /// the Extensible base, readable with Extensible.GetValue&lt;T&gt;(instance, tag).
    /// </summary>
    [ProtoContract]
    public class C2SBindInviteIDRequest : Extensible { }

    [ProtoContract]
    public class C2SDrawBindInviteLevelUpRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SDrawBindInviteLevelUpRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SInviteIDInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SInviteIDInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SPlatformInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SPlatformInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SShareInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SShareInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SShareRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SShareRewardResponse : Extensible { }

    /// <summary>
    /// A notice with no declared fields. A new instance serializes to zero bytes, and fields a
    /// sender adds through Extensible.AppendValue are all the message carries.
    /// </summary>
    [ProtoContract]
    public class S2CBindInviteResultNtf : Extensible { }
}
