// The messages of C2SDynamicService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares protobuf-net contracts for a mixed set of team, mythic, PK, sports and logging
    /// messages. None has members of its own, so the Extensible base captures every received field
    /// and reserializes it unchanged. Most Request types have a Response with the same stem, but
    /// not all: C2SMythicTeamNoteOffRequest pairs by stem with S2CMythicTeamNoteOffResponse, while
    /// C2SSectionInheritFinishRequest and C2SSubmitClientLogRequest stand alone. Three S2C types
    /// close the file.
    /// </summary>
    [ProtoContract]
    public class C2SDrawSectionRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SDrawSectionRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SEliteTeamInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SEliteTeamInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SEliteThreeStarRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SEliteThreeStarRewardResponse : Extensible { }

    /// <summary>
    /// Log payloads in extension data are kept as raw bytes, so a large frame log holds its full
    /// size in memory for the life of the instance.
    /// </summary>
    [ProtoContract]
    public class C2SFrameLogRequest : Extensible { }

    [ProtoContract]
    public class C2SFrameLogResponse : Extensible { }

    [ProtoContract]
    public class C2SGetDynamicScoreRequest : Extensible { }

    [ProtoContract]
    public class C2SGetDynamicScoreResponse : Extensible { }

    [ProtoContract]
    public class C2SLevelTeamAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SLevelTeamAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SLevelTeamBuyTimesRequest : Extensible { }

    [ProtoContract]
    public class C2SLevelTeamBuyTimesResponse : Extensible { }

    [ProtoContract]
    public class C2SLevelTeamFriendListRequest : Extensible { }

    [ProtoContract]
    public class C2SLevelTeamFriendListResponse : Extensible { }

    [ProtoContract]
    public class C2SLogPlayBattleRecordRequest : Extensible { }

    [ProtoContract]
    public class C2SLogPlayBattleRecordResponse : Extensible { }

    /// <summary>
    /// The digits belong to the identifier only; protobuf-net never writes class names, so renaming
    /// this class changes no bytes.
    /// </summary>
    [ProtoContract]
    public class C2SMoba3v3AllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMoba3v3AllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SMoba3v3BuyTimeRequest : Extensible { }

    [ProtoContract]
    public class C2SMoba3v3BuyTimeResponse : Extensible { }

    [ProtoContract]
    public class C2SMythicChangeCopyRequest : Extensible { }

    [ProtoContract]
    public class C2SMythicChangeCopyResponse : Extensible { }

    [ProtoContract]
    public class C2SMythicDrawRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SMythicDrawRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SMythicInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMythicInfoResponse : Extensible { }

    /// <summary>
    /// Its same-stem counterpart is S2CMythicTeamNoteOffResponse near the end of the file, which
    /// takes the S2C prefix instead of C2S; both are plain Extensible contracts of identical shape.
    /// </summary>
    [ProtoContract]
    public class C2SMythicTeamNoteOffRequest : Extensible { }

    [ProtoContract]
    public class C2SMythicWordRequest : Extensible { }

    [ProtoContract]
    public class C2SMythicWordResponse : Extensible { }

    /// <summary>
    /// The NewMythic types are independent of the Mythic ones above; no inheritance links them, so
    /// a member added to one is not seen on the other.
    /// </summary>
    [ProtoContract]
    public class C2SNewMythicDrawRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SNewMythicDrawRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SNewMythicInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SNewMythicInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SNewMythicWordRequest : Extensible { }

    [ProtoContract]
    public class C2SNewMythicWordResponse : Extensible { }

    [ProtoContract]
    public class C2SNightmareTeamInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SNightmareTeamInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SNightmareThreeStarRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SNightmareThreeStarRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SPKAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SPKAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SResetEliteTeamRequest : Extensible { }

    [ProtoContract]
    public class C2SResetEliteTeamResponse : Extensible { }

    [ProtoContract]
    public class C2SResetNightmareRequest : Extensible { }

    [ProtoContract]
    public class C2SResetNightmareResponse : Extensible { }

    [ProtoContract]
    public class C2SResetTeamRequest : Extensible { }

    [ProtoContract]
    public class C2SResetTeamResponse : Extensible { }

    /// <summary>
    /// Has no same-stem Response; the C2SSectionReward pair that follows is a separate message.
    /// </summary>
    [ProtoContract]
    public class C2SSectionInheritFinishRequest : Extensible { }

    [ProtoContract]
    public class C2SSectionRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SSectionRewardResponse : Extensible { }

    /// <summary>
    /// Like C2SSectionInheritFinishRequest it has no same-stem Response; its fields exist only as
    /// extension data until members are declared.
    /// </summary>
    [ProtoContract]
    public class C2SSubmitClientLogRequest : Extensible { }

    [ProtoContract]
    public class C2STeamAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2STeamAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2STopSportsAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsAllInfoResponse : Extensible { }

    /// <summary>
    /// Extensible.AppendValue adds a field value to an instance before it is sent, which is how a
    /// field can be set on these classes without declaring a member.
    /// </summary>
    [ProtoContract]
    public class C2STopSportsRankRewardsRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsRankRewardsResponse : Extensible { }

    [ProtoContract]
    public class C2SWipeoutEliteTeamRequest : Extensible { }

    [ProtoContract]
    public class C2SWipeoutEliteTeamResponse : Extensible { }

    [ProtoContract]
    public class C2SWipeoutLevelTeamRequest : Extensible { }

    [ProtoContract]
    public class C2SWipeoutLevelTeamResponse : Extensible { }

    [ProtoContract]
    public class C2SWipeoutNightmareTeamRequest : Extensible { }

    [ProtoContract]
    public class C2SWipeoutNightmareTeamResponse : Extensible { }

    /// <summary>
    /// Carries the S2C prefix with the Response suffix; it is the same-stem counterpart of
    /// C2SMythicTeamNoteOffRequest and has no member of its own.
    /// </summary>
    [ProtoContract]
    public class S2CMythicTeamNoteOffResponse : Extensible { }

    [ProtoContract]
    public class S2CMythicWordNtf : Extensible { }

    /// <summary>
    /// Like the other S2C types here it has no Request with the same stem.
    /// </summary>
    [ProtoContract]
    public class S2CTeamCopyCountNtf : Extensible { }
}
