// The messages of C2SBattlePassService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Serializer.DeepClone round-trips through the encoding, so the copy carries any extension
    /// fields the source received, which is the only state this class holds.
    /// </summary>
    [ProtoContract]
    public class C2SBattlePassAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SBattlePassAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SBattlePassBuyLevelRequest : Extensible { }

    [ProtoContract]
    public class C2SBattlePassBuyLevelResponse : Extensible { }

    /// <summary>
    /// protobuf-net builds instances through the implicit parameterless constructor; declaring only
    /// a constructor with parameters would stop deserialization unless the contract sets
    /// SkipConstructor.
    /// </summary>
    [ProtoContract]
    public class C2SBattlePassBuyRequest : Extensible { }

    [ProtoContract]
    public class C2SBattlePassBuyResponse : Extensible { }

    [ProtoContract]
    public class C2SBattlePassInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SBattlePassInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SBattlePassLevelRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SBattlePassLevelRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SBattlePassLikePlayerRequest : Extensible { }

    [ProtoContract]
    public class C2SBattlePassLikePlayerResponse : Extensible { }

    [ProtoContract]
    public class C2SBattlePassRefreshTaskRequest : Extensible { }

    [ProtoContract]
    public class C2SBattlePassRefreshTaskResponse : Extensible { }

    /// <summary>
    /// Fields later added here are left out of the output while they hold their default (0, false
    /// or null) unless marked IsRequired, so a receiver reads the same value whether a zero was
    /// sent or nothing was.
    /// </summary>
    [ProtoContract]
    public class C2SBattlePassShopBuyRequest : Extensible { }

    [ProtoContract]
    public class C2SBattlePassShopBuyResponse : Extensible { }

    [ProtoContract]
    public class C2SBattlePassTaskRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SBattlePassTaskRewardResponse : Extensible { }

    /// <summary>
    /// Request and Response contracts share only Extensible as a base, so changing the fields of
    /// one leaves the encoding of the other classes unchanged.
    /// </summary>
    [ProtoContract]
    public class S2CBattlePassInfoNtf : Extensible { }

    [ProtoContract]
    public class S2CBattlePassMissionStatusNtf : Extensible { }
}
