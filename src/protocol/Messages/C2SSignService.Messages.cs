// The messages of C2SSignService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// All request and response pairs in this file are field-less protobuf-net contracts. The info,
    /// reward, login and sign families share one empty wire form, so a payload cannot tell which of
    /// them it was written from.
    /// </summary>
    [ProtoContract]
    public class C2SContinueLoginInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SContinueLoginInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SContinueLoginRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SContinueLoginRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SDaysInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SDaysInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SDaysRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SDaysRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SEvalutionInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SEvalutionInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SEvalutionRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SEvalutionRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SLoopLoginInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SLoopLoginInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SLoopLoginRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SLoopLoginRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SPhoneInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SPhoneInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SPhoneRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SPhoneRewardResponse : Extensible { }

    /// <summary>
    /// Answer in GameServer builds the request prototype, fills it from the request bytes, and then
    /// calls the service. For a type with no members, that fill step only gathers unknown fields
    /// into extension data.
    /// </summary>
    [ProtoContract]
    public class C2SResignRequest : Extensible { }

    [ProtoContract]
    public class C2SResignResponse : Extensible { }

    [ProtoContract]
    public class C2SSignInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SSignInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SSignRequest : Extensible { }

    [ProtoContract]
    public class C2SSignResponse : Extensible { }

    [ProtoContract]
    public class C2SSignRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SSignRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SStartTimeRequest : Extensible { }

    [ProtoContract]
    public class C2SStartTimeResponse : Extensible { }

    /// <summary>
    /// The Thew names are used as they stand. The info request and reward request are distinct
    /// types with identical empty wire forms, and only the service and method numbers of the
    /// enclosing Request separate them.
    /// </summary>
    [ProtoContract]
    public class C2SThewRewardInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SThewRewardInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SThewRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SThewRewardResponse : Extensible { }

    [ProtoContract]
    public class C2STimeInfoRequest : Extensible { }

    [ProtoContract]
    public class C2STimeInfoResponse : Extensible { }

    [ProtoContract]
    public class C2STimeRewardRequest : Extensible { }

    [ProtoContract]
    public class C2STimeRewardResponse : Extensible { }

    /// <summary>
    /// A notification type with no members. Deserializing an empty payload into it gives a fresh
    /// instance, and any fields a sender adds are kept by Extensible rather than dropped.
    /// </summary>
    [ProtoContract]
    public class S2CThewRewardNtf : Extensible { }
}
