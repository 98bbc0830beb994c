// The messages of C2STopSportsFinalService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// C2STopSportsExchangeCampReqeust keeps its spelling as declared. Code that names the type
    /// must match it exactly, because protobuf-net pairs nothing by name and the response type
    /// spells Response differently.
    /// </summary>
    [ProtoContract]
    public class C2STopSportsExchangeCampReqeust : Extensible { }

    [ProtoContract]
    public class C2STopSportsExchangeCampResponse : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalEnterRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalEnterResponse : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalInviteRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalInviteResponse : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalKickRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalKickResponse : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalLeaveRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalLeaveResponse : Extensible { }

    /// <summary>
    /// ModifyScore, like the other final-stage pairs, declares no score field. A value sent by a
    /// peer would arrive only as an unknown field held in the Extensible store, not as a readable
    /// member.
    /// </summary>
    [ProtoContract]
    public class C2STopSportsFinalModifyScoreRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalModifyScoreResponse : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalPlayersRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalPlayersResponse : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalReadyRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalReadyResponse : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalStartRequest : Extensible { }

    [ProtoContract]
    public class C2STopSportsFinalStartResponse : Extensible { }

    /// <summary>
    /// The four S2CTopSportsFinal notifications have no request type of their own in this file. An
    /// empty payload deserializes into each of them as a fresh instance.
    /// </summary>
    [ProtoContract]
    public class S2CTopSportsFinalInfoNtf : Extensible { }

    [ProtoContract]
    public class S2CTopSportsFinalInviteNtf : Extensible { }

    [ProtoContract]
    public class S2CTopSportsFinalKickNtf : Extensible { }

    [ProtoContract]
    public class S2CTopSportsFinalStartNtf : Extensible { }
}
