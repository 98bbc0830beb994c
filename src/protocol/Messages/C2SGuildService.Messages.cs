// The messages of C2SGuildService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Lists the guild contracts in name order, with the S2C notification types grouped at the end;
    /// all are member-less protobuf-net classes deriving from Extensible. Protobuf carries no type
    /// identity, so the bytes of any one of these messages deserialize as any other without error.
    /// Routing a payload to the right class depends entirely on the framing the caller puts around
    /// it. Any fields present are kept in extension storage across a decode and re-encode.
    /// </summary>
    [ProtoContract]
    public class C2SGuildApplyGuildRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildApplyGuildResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildApplyListRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildApplyListResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildAppointMemberRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildAppointMemberResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildAuditListRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildAuditListResponse : Extensible { }

    /// <summary>
    /// A payload such as 08 03 (field 1, varint 3) decoded into this type leaves the value in
    /// extension storage, and Extensible.GetValue&lt;int&gt;(msg, 1) then returns 3.
    /// </summary>
    [ProtoContract]
    public class C2SGuildBattleTimesInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildBattleTimesInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildBuildInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildBuildInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildBuyBattleTimesRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildBuyBattleTimesResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildChallengeBuyTimesRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildChallengeBuyTimesResponse : Extensible { }

    /// <summary>
    /// Each class here has its own field set, so adding a field to one request leaves its paired
    /// response, and every other contract, unchanged.
    /// </summary>
    [ProtoContract]
    public class C2SGuildChallengeInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildChallengeInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildChallengeOpenRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildChallengeOpenResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildChallengeWipeoutRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildChallengeWipeoutResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildChangeAnnouncementRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildChangeAnnouncementResponse : Extensible { }

    /// <summary>
    /// A string sent in field 1 arrives as a length-delimited entry with tag byte 0x0A, and it can
    /// be read with Extensible.GetValue&lt;string&gt;(msg, 1).
    /// </summary>
    [ProtoContract]
    public class C2SGuildChangeNameRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildChangeNameResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildChangeQQRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildChangeQQResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildClaimDonateCountRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildClaimDonateCountRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildCopyAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildCopyAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildCopyInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildCopyInfoResponse : Extensible { }

    /// <summary>
    /// Serializing an instance that was itself deserialized writes its retained unknown fields back
    /// out. Forwarding a received object therefore passes through fields this code never declared.
    /// </summary>
    [ProtoContract]
    public class C2SGuildCreateGuildRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildCreateGuildResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildDamageRankRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildDamageRankResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildDamageRankThumbsUpRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildDamageRankThumbsUpResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildDelateLeaderRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildDelateLeaderResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildDismissMemberRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildDismissMemberResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildDonateInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildDonateInfoResponse : Extensible { }

    /// <summary>
    /// Values can also be attached without declaring members by calling Extensible.AppendValue(msg,
    /// tag, value). They are written as ordinary fields with that tag the next time the object is
    /// serialized.
    /// </summary>
    [ProtoContract]
    public class C2SGuildDonateRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildDonateResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildEventInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildEventInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildExerciseSkillInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildExerciseSkillInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildGetRankRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildGetRankResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildGuildInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildGuildInfoResponse : Extensible { }

    /// <summary>
    /// A list member added later should be initialized at its declaration, as the list in
    /// C2SGuideInfoResponse is, so a message with no entries decodes to an empty list rather than
    /// null.
    /// </summary>
    [ProtoContract]
    public class C2SGuildGuildListRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildGuildListResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildGuildSetUpRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildGuildSetUpResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildMarkHeroesWarCityNtf : Extensible { }

    [ProtoContract]
    public class C2SGuildMarkHeroesWarCityRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildMarkHeroesWarCityResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildMemberListRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildMemberListResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildMissionInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildMissionInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildOtherGuildInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildOtherGuildInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildProgressRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildProgressRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildQuitGuildRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildQuitGuildResponse : Extensible { }

    /// <summary>
    /// Field numbers added to any of these contracts must lie between 1 and 536870911, outside the
    /// range 19000 to 19999 that the protobuf specification reserves.
    /// </summary>
    [ProtoContract]
    public class C2SGuildReplyApplyRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildReplyApplyResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildSearchGuildRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildSearchGuildResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildSetCheckTypeRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildSetCheckTypeResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildSubmitMissionRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildSubmitMissionResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildTransferLeaderRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildTransferLeaderResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildTreasureDivideRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildTreasureDivideResponse : Extensible { }

    /// <summary>
    /// All repeated unknown fields with the same tag are kept. Extensible.GetValues&lt;T&gt;(msg,
    /// tag) returns each of them, whereas GetValue is meant for a single value.
    /// </summary>
    [ProtoContract]
    public class C2SGuildTreasureRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildTreasureResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildTreasureRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildTreasureRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildTreasureSetUpRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildTreasureSetUpResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildUpgradeExerciseSkillRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildUpgradeExerciseSkillResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildUpgradeSkillRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildUpgradeSkillResponse : Extensible { }

    [ProtoContract]
    public class C2SGuildUpgradeTechRequest : Extensible { }

    [ProtoContract]
    public class C2SGuildUpgradeTechResponse : Extensible { }

    /// <summary>
    /// The S2C types from here on have the same contract shape as the requests and responses above,
    /// so they are built and read in the same way.
    /// </summary>
    [ProtoContract]
    public class S2CAgreeApplyNtf : Extensible { }

    [ProtoContract]
    public class S2CApplyGuildNtf : Extensible { }

    [ProtoContract]
    public class S2CCopyProgressNtf : Extensible { }

    [ProtoContract]
    public class S2CGuildCopyBattleNtf : Extensible { }

    [ProtoContract]
    public class S2CGuildMemberListNotify : Extensible { }

    [ProtoContract]
    public class S2CGuildMissionListNtf : Extensible { }

    [ProtoContract]
    public class S2CGuildMissionStatusNtf : Extensible { }

    [ProtoContract]
    public class S2CLeaderChangeNtf : Extensible { }

    [ProtoContract]
    public class S2CMemberAddNtf : Extensible { }

    [ProtoContract]
    public class S2CQuitGuildNtf : Extensible { }

    [ProtoContract]
    public class S2CRefuseApplyNtf : Extensible { }

    [ProtoContract]
    public class S2CResourceNtf : Extensible { }

    /// <summary>
    /// Subclassing any of these contracts would need a [ProtoInclude] entry on the base type, with
    /// its own field number, for protobuf-net to serialize the derived members.
    /// </summary>
    [ProtoContract]
    public class S2CSyncGuildMemberInfoNotify : Extensible { }
}
