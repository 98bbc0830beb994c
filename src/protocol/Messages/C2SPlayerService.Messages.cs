// The messages of C2SPlayerService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// The only contract in this file that declares a field. Any other tag in a received log
    /// request lands in the Extensible base and is written back on re-serialization.
    /// </summary>
    [ProtoContract]
    public class C2SClientLogRequest : Extensible
    {
        /// <summary>
        /// Repeated tag 1: each string is written as its own length-delimited entry with key byte
        /// 0x0A, so three lines give three entries and an empty list writes nothing. The
        /// initializer gives each constructed instance a non-null list. protobuf-net adds incoming
        /// entries to that list, so merging into an existing instance appends to the lines already
        /// there.
        /// </summary>
        [ProtoMember(1)]
        public List<string> ui_log = new List<string>();
    }

    /// <summary>
    /// Memberless, so a log response holds only whatever the Extensible base captured, and an empty
    /// one encodes to zero bytes.
    /// </summary>
    [ProtoContract]
    public class C2SClientLogResponse : Extensible { }

    [ProtoContract]
    public class C2SGetAccountBindRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SHeadIconRequest : Extensible { }

    [ProtoContract]
    public class C2SHeadIconResponse : Extensible { }

    [ProtoContract]
    public class C2SImageRequest : Extensible { }

    [ProtoContract]
    public class C2SImageResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerBattleAddrRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerBattleAddrResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerChangeNameRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerChangeNameResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerCheckStatusRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerCheckStatusResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerClientLanguageRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerClientLanguageResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerClientParamRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerClientParamResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerGetOthersPingRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerGetOthersPingResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerProfileRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerProfileResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerRandNameRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerRandNameResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerReportDataRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerReportDataResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerReportPingRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerReportPingResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerTipsInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SPlayerTipsInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SRegionRequest : Extensible { }

    [ProtoContract]
    public class C2SRegionResponse : Extensible { }

    /// <summary>
    /// The notices in this file declare no members either. Their content is readable only per tag
    /// through Extensible.GetValue, and an instance with nothing stored encodes to zero bytes.
    /// </summary>
    [ProtoContract]
    public class S2CGameNoticeNtf : Extensible { }

    [ProtoContract]
    public class S2CNoticeNtf : Extensible { }

    [ProtoContract]
    public class S2CPlayerProfileNtf : Extensible { }
}
