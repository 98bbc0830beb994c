// The messages of C2SHeroesWarService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Collects the heroes-war contracts as member-less protobuf-net classes on Extensible, plus
    /// one S2C type at the end. Their wire schema is empty, so every field in a received payload is
    /// kept as extension data keyed by field number and survives re-serialization.
    /// </summary>
    [ProtoContract]
    public class C2SGetHeroesWarScoreRequest : Extensible { }

    [ProtoContract]
    public class C2SGetHeroesWarScoreResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarBattleRecordRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarBattleRecordResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarBattleRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarBattleResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarBuyTimesRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarBuyTimesResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarChangeBuddyRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarChangeBuddyResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarCheckLockRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarCheckLockResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarCityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarCityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarClearCityCdRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarClearCityCdResponse : Extensible { }

    /// <summary>
    /// None of these classes overrides Equals, so comparing two decoded instances falls back to
    /// reference equality. Two messages decoded from identical bytes are still different objects.
    /// </summary>
    [ProtoContract]
    public class C2SHeroesWarCompareFightRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarCompareFightResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarIgnoreBattleRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarIgnoreBattleResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarPlayerBattleRecordRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarPlayerBattleRecordResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarRankGetRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarRankGetResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarRewardInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarRewardInfoResponse : Extensible { }

    /// <summary>
    /// Extension storage is created per instance only when needed, so a message that never received
    /// or appended a field holds no extension object and serializes to nothing.
    /// </summary>
    [ProtoContract]
    public class C2SHeroesWarTroopFightRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroesWarTroopFightResponse : Extensible { }

    /// <summary>
    /// This notification shares the empty schema, so serializing a new instance of it produces a
    /// zero-length body.
    /// </summary>
    [ProtoContract]
    public class S2CHeroesWarRankChangeNtf : Extensible { }
}
