// The messages of C2SBuddyService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares protobuf-net message contracts: requests and responses paired by a shared stem,
    /// plus two types with the S2C prefix. No class declares a member, so every field that arrives
    /// on the wire is kept by the Extensible base as extension data under its field number and is
    /// written back unchanged when the object is serialized again. Values can be read or added by
    /// number through Extensible.GetValue and Extensible.AppendValue without changing these
    /// classes. The protobuf wire format carries no type name, so a receiver picks the class from
    /// context outside the payload, and each same-stem Request and Response has the same shape.
    /// </summary>
    [ProtoContract]
    public class C2SBuddyAddStarRequest : Extensible { }

    /// <summary>
    /// A freshly constructed instance holds no extension data, so serializing it yields a zero-byte
    /// payload, which is still a valid message for the receiver.
    /// </summary>
    [ProtoContract]
    public class C2SBuddyAddStarResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyAssistanceActiveRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyAssistanceActiveResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyAssistanceDownRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyAssistanceDownResponse : Extensible { }

    /// <summary>
    /// Deserializing an empty buffer into this type succeeds and leaves it empty;
    /// Extensible.TryGetValue then reports false for every field number, so callers must handle
    /// absent values rather than assume defaults.
    /// </summary>
    [ProtoContract]
    public class C2SBuddyAssistanceInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyAssistanceInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyAssistanceOnRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyAssistanceOnResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyAssistanceUpdateRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyAssistanceUpdateResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyBreakthroughRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyBreakthroughResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyBuyRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyBuyResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyBuySkillPointRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyBuySkillPointResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyClickLiLianRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyClickLiLianResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyDecomposeWingRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyDecomposeWingResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyDemonPutDownRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyDemonPutDownResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyDemonPutOnRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyDemonPutOnResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyDressFashionRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyDressFashionResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyFashionShowHideRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyFashionShowHideResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyGetBreakStateTaskRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyGetBreakStateTaskRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyHideWingRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyHideWingResponse : Extensible { }

    /// <summary>
    /// Adding a [ProtoMember(n)] here moves field n out of the extension data into that member; n
    /// has to match the number the peer sends, or the value stays in extension data and the member
    /// keeps its default.
    /// </summary>
    [ProtoContract]
    public class C2SBuddyInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyLevelUpResponse : Extensible { }

    /// <summary>
    /// A list-valued field arrives as repeated entries under one field number; while undeclared
    /// they are all kept in extension data, and a later List&lt;T&gt; member tagged with that
    /// number would collect them in wire order.
    /// </summary>
    [ProtoContract]
    public class C2SBuddyListRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyListResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyOneKeySkillLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyOneKeySkillLevelUpResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyPutDownWingRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyPutDownWingResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyPutOnInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyPutOnInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyPutOnWingRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyPutOnWingResponse : Extensible { }

    /// <summary>
    /// protobuf-net creates the instance through the implicit parameterless constructor before
    /// filling it, so adding only a constructor with parameters breaks deserialization unless the
    /// contract sets SkipConstructor.
    /// </summary>
    [ProtoContract]
    public class C2SBuddyRecruitRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyRecruitResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyResetWingRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyResetWingResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddySkillLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddySkillLevelUpResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddySkillListRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddySkillListResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyTalentSkillDataRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyTalentSkillDataResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyTierUpRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyTierUpResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyWingAddStarRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyWingAddStarResponse : Extensible { }

    [ProtoContract]
    public class C2SBuddyWingUpImproveRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyWingUpImproveResponse : Extensible { }

    /// <summary>
    /// The CampBook types sit in this file alongside the Buddy types; file grouping has no effect
    /// on the wire, where only field numbers and values are sent.
    /// </summary>
    [ProtoContract]
    public class C2SCampBookActiveRequest : Extensible { }

    [ProtoContract]
    public class C2SCampBookActiveResponse : Extensible { }

    [ProtoContract]
    public class C2SCampBookInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCampBookInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCampBookUpGradeRequest : Extensible { }

    [ProtoContract]
    public class C2SCampBookUpGradeResponse : Extensible { }

    [ProtoContract]
    public class C2SClickBuddyRequest : Extensible { }

    [ProtoContract]
    public class C2SClickBuddyResponse : Extensible { }

    [ProtoContract]
    public class C2SSelectBuddyTalentSkillRequest : Extensible { }

    [ProtoContract]
    public class C2SSelectBuddyTalentSkillResponse : Extensible { }

    [ProtoContract]
    public class C2SWingSkillLevelupRequest : Extensible { }

    [ProtoContract]
    public class C2SWingSkillLevelupResponse : Extensible { }

    /// <summary>
    /// Unlike the pairs above, no Request type in this file shares this stem.
    /// </summary>
    [ProtoContract]
    public class S2CBuddyInfoNtf : Extensible { }

    /// <summary>
    /// Like S2CBuddyInfoNtf it has no same-stem Request, and its payload is likewise held only as
    /// extension data.
    /// </summary>
    [ProtoContract]
    public class S2CCampBookNtf : Extensible { }
}
