// The messages of C2SChallengeService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares request and response contracts for challenge modes as protobuf-net classes without
    /// members, listed in alphabetical order rather than grouped by mode. The Extensible base
    /// stores every received field as extension data keyed by field number and emits it again on
    /// serialization, so these messages pass through intact even with nothing declared. Values are
    /// reached with Extensible.GetValue and added with Extensible.AppendValue. Every Request here
    /// has a Response sharing its stem.
    /// </summary>
    [ProtoContract]
    public class C2SAbyssAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SAbyssAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SChallengeAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SChallengeAllInfoResponse : Extensible { }

    /// <summary>
    /// Request and response have identical shape, so deserializing bytes into the wrong one of the
    /// two still succeeds without error, since protobuf carries no type tag and neither class
    /// declares a member.
    /// </summary>
    [ProtoContract]
    public class C2SChallengeBattleRequest : Extensible { }

    [ProtoContract]
    public class C2SChallengeBattleResponse : Extensible { }

    [ProtoContract]
    public class C2SChallengeBuyTimesRequest : Extensible { }

    [ProtoContract]
    public class C2SChallengeBuyTimesResponse : Extensible { }

    [ProtoContract]
    public class C2SChallengePerfectRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SChallengePerfectRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SChallengeScoreRequest : Extensible { }

    [ProtoContract]
    public class C2SChallengeScoreResponse : Extensible { }

    [ProtoContract]
    public class C2SChallengeVisitRequest : Extensible { }

    [ProtoContract]
    public class C2SChallengeVisitResponse : Extensible { }

    /// <summary>
    /// Several results under one field number arrive as repeated occurrences; the extension data
    /// keeps all of them rather than only the last.
    /// </summary>
    [ProtoContract]
    public class C2SChallengeWipeoutRequest : Extensible { }

    [ProtoContract]
    public class C2SChallengeWipeoutResponse : Extensible { }

    [ProtoContract]
    public class C2SContestAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SContestAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SFairylandAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SFairylandAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SFiveTrialInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SFiveTrialInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SFiveTrialRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SFiveTrialRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SFiveTrialWipeoutRequest : Extensible { }

    [ProtoContract]
    public class C2SFiveTrialWipeoutResponse : Extensible { }

    /// <summary>
    /// A declared member whose field number the peer never sends stays at its default after
    /// deserialization; protobuf-net reports no error for absent fields.
    /// </summary>
    [ProtoContract]
    public class C2SHeroAssistChangeRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroAssistChangeResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroAssistFriendRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroAssistFriendResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroAssistInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroAssistInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroAssistInviteRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroAssistInviteResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroAssistRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroAssistRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroFarmCampRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroFarmCampResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroFarmInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroFarmInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroFarmRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroFarmRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SHeroFriendInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SHeroFriendInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SInvadeAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SInvadeAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SInvadeGetBuddiesRequest : Extensible { }

    [ProtoContract]
    public class C2SInvadeGetBuddiesResponse : Extensible { }

    [ProtoContract]
    public class C2SInvadeGetRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SInvadeGetRewardResponse : Extensible { }

    /// <summary>
    /// Sorts after the InvadeGet types only by name; the shorter stem does not make it their base,
    /// and each class derives directly from Extensible.
    /// </summary>
    [ProtoContract]
    public class C2SInvadeRequest : Extensible { }

    [ProtoContract]
    public class C2SInvadeResponse : Extensible { }

    [ProtoContract]
    public class C2SMysticCanyonAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMysticCanyonAllInfoResponse : Extensible { }

    /// <summary>
    /// Unknown fields are buffered per instance, so a large response keeps all its bytes alive for
    /// as long as the object is referenced.
    /// </summary>
    [ProtoContract]
    public class C2SOneKeyInvadeRequest : Extensible { }

    [ProtoContract]
    public class C2SOneKeyInvadeResponse : Extensible { }

    [ProtoContract]
    public class C2SParkourAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SParkourAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroCopyRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroCopyRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroPerfectAreaRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroPerfectAreaRewardResponse : Extensible { }

    /// <summary>
    /// A field may legally be sent with its default value; the extension data records it as
    /// present, so TryGetValue reports true even when the value is zero.
    /// </summary>
    [ProtoContract]
    public class C2SRunningHeroResetCopyRequest : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroResetCopyResponse : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroReviveBuddyRequest : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroReviveBuddyResponse : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroSelectAbilityRequest : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroSelectAbilityResponse : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroSetBuddyRequest : Extensible { }

    [ProtoContract]
    public class C2SRunningHeroSetBuddyResponse : Extensible { }

    /// <summary>
    /// Extensible.GetValue with a field number that is not present returns the default of the
    /// requested type, such as 0 for int, rather than throwing.
    /// </summary>
    [ProtoContract]
    public class C2STowerGetRequest : Extensible { }

    [ProtoContract]
    public class C2STowerGetResponse : Extensible { }

    [ProtoContract]
    public class C2STowerRewardRequest : Extensible { }

    [ProtoContract]
    public class C2STowerRewardResponse : Extensible { }

    [ProtoContract]
    public class C2STreasureAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2STreasureAllInfoResponse : Extensible { }

    /// <summary>
    /// The verb comes first in this name, so it sorts apart from the RunningHero types above; the
    /// name has no bearing on serialization.
    /// </summary>
    [ProtoContract]
    public class C2SWipeoutRunningHeroRequest : Extensible { }

    [ProtoContract]
    public class C2SWipeoutRunningHeroResponse : Extensible { }

    /// <summary>
    /// Adding a new message only takes another [ProtoContract] class deriving from Extensible,
    /// since nothing in this file lists the types.
    /// </summary>
    [ProtoContract]
    public class C2SWorldBossInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SWorldBossInfoResponse : Extensible { }
}
