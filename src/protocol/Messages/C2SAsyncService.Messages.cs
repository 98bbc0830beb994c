// The messages of C2SAsyncService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// With no members, a zero-length buffer deserializes without error into a fresh instance
    /// holding no data, and so does any well-formed protobuf input, whose fields all go to
    /// extension storage.
    /// </summary>
    [ProtoContract]
    public class C2SAsyncBattleRequest : Extensible { }

    [ProtoContract]
    public class C2SAsyncBattleResponse : Extensible { }

    [ProtoContract]
    public class C2SAsyncBuyTimesRequest : Extensible { }

    [ProtoContract]
    public class C2SAsyncBuyTimesResponse : Extensible { }

    [ProtoContract]
    public class C2SAsyncInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SAsyncInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SAsyncRankGetRequest : Extensible { }

    [ProtoContract]
    public class C2SAsyncRankGetResponse : Extensible { }

    /// <summary>
    /// If a field is later added here, tags 1 to 15 keep the key in one byte: tag 1 as a varint
    /// gives key (1 &lt;&lt; 3) | 0 = 0x08, while tag 16 gives 128, written as the two bytes 0x80
    /// 0x01.
    /// </summary>
    [ProtoContract]
    public class C2SAsyncReportRequest : Extensible { }

    [ProtoContract]
    public class C2SAsyncReportResponse : Extensible { }

    [ProtoContract]
    public class C2SGetAsyncScoreRequest : Extensible { }

    [ProtoContract]
    public class C2SGetAsyncScoreResponse : Extensible { }

    [ProtoContract]
    public class C2SRefreshAsyncBattleCDRequest : Extensible { }

    [ProtoContract]
    public class C2SRefreshAsyncBattleCDResponse : Extensible { }

    [ProtoContract]
    public class C2SRefreshAsyncPlayerRequest : Extensible { }

    [ProtoContract]
    public class C2SRefreshAsyncPlayerResponse : Extensible { }
}
