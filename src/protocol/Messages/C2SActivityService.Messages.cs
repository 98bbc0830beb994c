// The messages of C2SActivityService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Serializing a fresh instance into a MemoryStream leaves the stream at length 0, so ToArray
    /// returns an empty array and nothing marks which class produced it.
    /// </summary>
    [ProtoContract]
    public class C2SActivityBuyLevelGiftRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityBuyLevelGiftResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityCommunityFollowActiveRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityCommunityFollowActiveResponse : Extensible { }

    /// <summary>
    /// Serializer.Deserialize&lt;T&gt; reads until the end of the stream, so several of these
    /// messages sent back to back on one stream need SerializeWithLengthPrefix and the matching
    /// DeserializeWithLengthPrefix.
    /// </summary>
    [ProtoContract]
    public class C2SActivityCommunityFollowConfigRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityCommunityFollowConfigResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityCommunityFollowInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityCommunityFollowInfoResponse : Extensible { }

    /// <summary>
    /// Both sides must pass the same PrefixStyle; a Base128 prefix read as Fixed32 consumes the
    /// wrong number of bytes and misreads whatever follows.
    /// </summary>
    [ProtoContract]
    public class C2SActivityCommunityFollowRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityCommunityFollowRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityDrawLevelGiftRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityDrawLevelGiftResponse : Extensible { }

    /// <summary>
    /// A bool member added later writes nothing while false; true under tag 1 encodes as 0x08 0x01.
    /// </summary>
    [ProtoContract]
    public class C2SActivityDrawServiceRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityDrawServiceRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityLevelGiftInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityLevelGiftInfoResponse : Extensible { }

    /// <summary>
    /// A double member uses wire type 1 and takes eight bytes after its key when written; a float
    /// uses wire type 5 and four bytes.
    /// </summary>
    [ProtoContract]
    public class C2SActivityLimitingTableDataRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityLimitingTableDataResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityLimitingTableDrawRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityLimitingTableDrawResponse : Extensible { }

    /// <summary>
    /// Enum members encode as the varint of their numeric value, so reordering enum entries that
    /// have no explicit values changes what is sent.
    /// </summary>
    [ProtoContract]
    public class C2SActivityLimitingTableInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityLimitingTableInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityLimitingTableRankRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityLimitingTableRankResponse : Extensible { }

    /// <summary>
    /// A repeated int member at tag 4 holding 1, 2, 3 encodes as 0x20 0x01 0x20 0x02 0x20 0x03;
    /// with IsPacked it becomes one block, 0x22 0x03 0x01 0x02 0x03.
    /// </summary>
    [ProtoContract]
    public class C2SActivityLimitingTableRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityLimitingTableRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityOpenListRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityOpenListResponse : Extensible { }

    /// <summary>
    /// A null list and an empty list both write nothing, so the receiver cannot tell them apart.
    /// </summary>
    [ProtoContract]
    public class C2SActivityServiceInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityServiceInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityTurnTableConfigInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityTurnTableConfigInfoResponse : Extensible { }

    /// <summary>
    /// Dictionary members are supported by protobuf-net and travel as repeated entries whose key is
    /// field 1 and value is field 2, matching the protobuf map layout.
    /// </summary>
    [ProtoContract]
    public class C2SActivityTurnTableDrawRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityTurnTableDrawResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityTurnTableInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityTurnTableInfoResponse : Extensible { }

    /// <summary>
    /// A nested instance of this empty class under tag 1 costs two bytes, 0x0A 0x00: the key for a
    /// length-delimited field and a zero length; a null reference writes nothing.
    /// </summary>
    [ProtoContract]
    public class C2SActivityTurnTableMultiDrawRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityTurnTableMultiDrawResponse : Extensible { }

    [ProtoContract]
    public class C2SActivityTurnTableRankInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SActivityTurnTableRankInfoResponse : Extensible { }

    /// <summary>
    /// Removing a member later and reusing its tag for another makes data from older peers bind to
    /// the new member with the old meaning.
    /// </summary>
    [ProtoContract]
    public class C2SActivitysPreNoticeRequest : Extensible { }

    [ProtoContract]
    public class C2SActivitysPreNoticeResponse : Extensible { }

    [ProtoContract]
    public class C2SAdvanceRoutineActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SAdvanceRoutineActivityInfoResponse : Extensible { }

    /// <summary>
    /// [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)] would number public members
    /// alphabetically rather than in declaration order, which is why explicit [ProtoMember] tags
    /// are needed to fix the numbers.
    /// </summary>
    [ProtoContract]
    public class C2SAdvanceRoutineActivityRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SAdvanceRoutineActivityRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SAnswerQuestionRequest : Extensible { }

    [ProtoContract]
    public class C2SAnswerQuestionResponse : Extensible { }

    /// <summary>
    /// The Name setting of ProtoMember affects generated schema text only; the bytes on the wire
    /// carry the tag number.
    /// </summary>
    [ProtoContract]
    public class C2SAnswerRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SAnswerRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SBuyMonthCardRequest : Extensible { }

    [ProtoContract]
    public class C2SBuyMonthCardResponse : Extensible { }

    /// <summary>
    /// Serializer.GetProto&lt;T&gt;() for this class describes a message with no fields, which a
    /// peer can compile to get a matching empty type.
    /// </summary>
    [ProtoContract]
    public class C2SDailyThewActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SDailyThewActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SDailyThewActivityRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SDailyThewActivityRewardResponse : Extensible { }

    /// <summary>
    /// Adding fields stays compatible with older readers: a reader built from this empty contract
    /// stores new tags as extension data instead of failing.
    /// </summary>
    [ProtoContract]
    public class C2SDirectBuyTableInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SDirectBuyTableInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SDrawResourceKeepRequest : Extensible { }

    [ProtoContract]
    public class C2SDrawResourceKeepResponse : Extensible { }

    /// <summary>
    /// A uint member at its maximum, 4294967295, encodes as the five-byte varint 0xFF 0xFF 0xFF
    /// 0xFF 0x0F after its key.
    /// </summary>
    [ProtoContract]
    public class C2SExchangeActivityCheckNotifyRequest : Extensible { }

    [ProtoContract]
    public class C2SExchangeActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SExchangeActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SExchangeRequest : Extensible { }

    [ProtoContract]
    public class C2SExchangeResponse : Extensible { }

    /// <summary>
    /// Strings travel as UTF-8 with a varint byte length, so "é" has length 2, not 1, and a length
    /// of 300 is written as 0xAC 0x02.
    /// </summary>
    [ProtoContract]
    public class C2SFestivalActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SFestivalActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SFestivalActivityRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SFestivalActivityRewardResponse : Extensible { }

    /// <summary>
    /// DateTime members default to the bcl.DateTime sub-message of protobuf-net;
    /// DataFormat.WellKnown switches them to the google.protobuf.Timestamp layout that other
    /// protobuf libraries read directly.
    /// </summary>
    [ProtoContract]
    public class C2SFiveDayPayDataRequest : Extensible { }

    [ProtoContract]
    public class C2SFiveDayPayDataResponse : Extensible { }

    [ProtoContract]
    public class C2SFiveDayPayInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SFiveDayPayInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SFiveDayPayRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SFiveDayPayRewardResponse : Extensible { }

    /// <summary>
    /// Nullable members such as int? write nothing while null and write the value, even zero, once
    /// set, so unlike a plain int they let a receiver tell zero from absent.
    /// </summary>
    [ProtoContract]
    public class C2SGetAllActOpenTimeRequest : Extensible { }

    [ProtoContract]
    public class C2SGetAllActOpenTimeResponse : Extensible { }

    [ProtoContract]
    public class C2SGetTurnTableScoreRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SGetTurnTableScoreRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SGiftPackInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGiftPackInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGiftPackRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SGiftPackRewardResponse : Extensible { }

    /// <summary>
    /// byte[] members are length-delimited: three bytes under tag 2 encode as 0x12 0x03 followed by
    /// the three bytes themselves.
    /// </summary>
    [ProtoContract]
    public class C2SGiftSpecInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGiftSpecInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGiftSpecRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SGiftSpecRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SGroupBuyingActivityBuyRequest : Extensible { }

    [ProtoContract]
    public class C2SGroupBuyingActivityBuyResponse : Extensible { }

    [ProtoContract]
    public class C2SGroupBuyingActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGroupBuyingActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGroupBuyingActivityScoreRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SGroupBuyingActivityScoreRewardResponse : Extensible { }

    /// <summary>
    /// Wire types are 0 for varint, 1 for eight-byte, 2 for length-delimited and 5 for four-byte
    /// values; the key keeps the type in its lowest three bits, as in 0x1A for tag 3, type 2.
    /// </summary>
    [ProtoContract]
    public class C2SLimitShareActivityDrawRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SLimitShareActivityDrawRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SLimitShareActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SLimitShareActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SLimitShareActivityShareRequest : Extensible { }

    [ProtoContract]
    public class C2SLimitShareActivityShareResponse : Extensible { }

    [ProtoContract]
    public class C2SLuckTableDataRequest : Extensible { }

    [ProtoContract]
    public class C2SLuckTableDataResponse : Extensible { }

    [ProtoContract]
    public class C2SLuckTableDrawRequest : Extensible { }

    [ProtoContract]
    public class C2SLuckTableDrawResponse : Extensible { }

    [ProtoContract]
    public class C2SLuckTableInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SLuckTableInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SLuckTableOptionalRequest : Extensible { }

    [ProtoContract]
    public class C2SLuckTableOptionalResponse : Extensible { }

    /// <summary>
    /// Extensible.AppendValue adds a field without removing earlier ones under the same tag, so
    /// appending tag 1 twice puts both values on the wire.
    /// </summary>
    [ProtoContract]
    public class C2SMergeServerActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMergeServerActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SMergeServerActivityRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SMergeServerActivityRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SMonthCardInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMonthCardInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SMonthCardRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SMonthCardRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SNewAdvanceRoutineActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SNewAdvanceRoutineActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SNewAdvanceRoutineActivityRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SNewAdvanceRoutineActivityRewardResponse : Extensible { }

    /// <summary>
    /// An int member set to 150 under tag 1 encodes as 0x08 0x96 0x01: the key, then 150 as a
    /// two-byte varint with the continuation bit set on its first byte.
    /// </summary>
    [ProtoContract]
    public class C2SOpenServerFundBuyRequest : Extensible { }

    [ProtoContract]
    public class C2SOpenServerFundBuyResponse : Extensible { }

    [ProtoContract]
    public class C2SOpenServerFundInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SOpenServerFundInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SOpenServerFundRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SOpenServerFundRewardResponse : Extensible { }

    /// <summary>
    /// A sender that fills no fields and a receiver that ignores the body stay compatible with any
    /// later version of this contract that only adds new tags.
    /// </summary>
    [ProtoContract]
    public class C2SPlayPeriodActivityBuyItemRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayPeriodActivityBuyItemResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayPeriodActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayPeriodActivityInfoResponse : Extensible { }

    /// <summary>
    /// When a member of a contract type is added and the input carries that tag more than once,
    /// protobuf merges the pieces into one object rather than keeping only the last.
    /// </summary>
    [ProtoContract]
    public class C2SProductionActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SProductionActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SRandPayActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SRandPayActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SRecruitRebateInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SRecruitRebateInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SRecruitRebateRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SRecruitRebateRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SResourceKeepInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SResourceKeepInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SSharePromotionActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SSharePromotionActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SSharePromotionActivityRequest : Extensible { }

    [ProtoContract]
    public class C2SSharePromotionActivityResponse : Extensible { }

    [ProtoContract]
    public class C2SSharePromotionActivityRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SSharePromotionActivityRewardResponse : Extensible { }

    /// <summary>
    /// Fields may arrive in any order; protobuf readers accept tags out of numeric order, so the
    /// order of declarations does not bind the order in which a sender writes.
    /// </summary>
    [ProtoContract]
    public class C2SSlotMachineActivityChangeRequest : Extensible { }

    [ProtoContract]
    public class C2SSlotMachineActivityChangeResponse : Extensible { }

    [ProtoContract]
    public class C2SSlotMachineActivityDrawRequest : Extensible { }

    [ProtoContract]
    public class C2SSlotMachineActivityDrawResponse : Extensible { }

    [ProtoContract]
    public class C2SSlotMachineActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SSlotMachineActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SSlotMachineActivityRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SSlotMachineActivityRewardResponse : Extensible { }

    /// <summary>
    /// A float member set to 1.0 under tag 1 encodes as 0x0D 0x00 0x00 0x80 0x3F, the key then its
    /// little-endian IEEE 754 bytes.
    /// </summary>
    [ProtoContract]
    public class C2SSlotMachineRankRequest : Extensible { }

    [ProtoContract]
    public class C2SSlotMachineRankResponse : Extensible { }

    [ProtoContract]
    public class C2SVIPWealInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SVIPWealInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SVIPWealRequest : Extensible { }

    [ProtoContract]
    public class C2SVIPWealResponse : Extensible { }

    [ProtoContract]
    public class C2SWelcomePlayerActiveRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SWelcomePlayerActiveRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SWelcomePlayerActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SWelcomePlayerActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SWelcomePlayerActivityRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SWelcomePlayerActivityRewardResponse : Extensible { }

    /// <summary>
    /// This class and the two after it carry the S2C prefix rather than C2S; on the wire they match
    /// the request and response classes exactly, and the prefix changes nothing.
    /// </summary>
    [ProtoContract]
    public class S2CActOpenTimeNtf : Extensible { }

    [ProtoContract]
    public class S2CChangeRewardNtf : Extensible { }

    /// <summary>
    /// ProtoContract(SkipConstructor = true) would let protobuf-net create instances without
    /// running constructors, so field initializers would not run on deserialized objects.
    /// </summary>
    [ProtoContract]
    public class S2COpenServerFundDirectBuyNtf : Extensible { }
}
