// The messages of C2SCopyService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares eleven request and response pairs as protobuf-net contracts without members, in
    /// alphabetical order. Fields received are kept by the Extensible base as extension data by
    /// field number, so reading one takes Extensible.GetValue with the right number and type.
    /// Same-stem types share one shape and differ only as classes.
    /// </summary>
    [ProtoContract]
    public class C2SCopyAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCopyAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCopyBattleRequest : Extensible { }

    [ProtoContract]
    public class C2SCopyBattleResponse : Extensible { }

    [ProtoContract]
    public class C2SCopyClickRequest : Extensible { }

    [ProtoContract]
    public class C2SCopyClickResponse : Extensible { }

    [ProtoContract]
    public class C2SCopyDrawGroupRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCopyDrawGroupRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SCopyInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCopyInfoResponse : Extensible { }

    /// <summary>
    /// Zero bytes are a valid body: deserializing them gives an instance with no extension data,
    /// and TryGetValue then reports false for every number.
    /// </summary>
    [ProtoContract]
    public class C2SCopyResetWipeoutRequest : Extensible { }

    [ProtoContract]
    public class C2SCopyResetWipeoutResponse : Extensible { }

    [ProtoContract]
    public class C2SCopyScoreRequest : Extensible { }

    [ProtoContract]
    public class C2SCopyScoreResponse : Extensible { }

    [ProtoContract]
    public class C2SCopyThreeStarRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCopyThreeStarRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SCopyWipeoutRequest : Extensible { }

    [ProtoContract]
    public class C2SCopyWipeoutResponse : Extensible { }

    /// <summary>
    /// Sorts after the C2SCopy types because its stem lacks the Copy word; file order has no effect
    /// on the wire.
    /// </summary>
    [ProtoContract]
    public class C2SGroupPosRequest : Extensible { }

    [ProtoContract]
    public class C2SGroupPosResponse : Extensible { }

    [ProtoContract]
    public class C2SGroupUnlockAnimationRequest : Extensible { }

    [ProtoContract]
    public class C2SGroupUnlockAnimationResponse : Extensible { }
}
