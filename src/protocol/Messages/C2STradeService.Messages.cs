// The messages of C2STradeService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Seven request and response pairs and one notification with no declared fields. Reading any
    /// of them from an empty payload succeeds and yields a new instance.
    /// </summary>
    [ProtoContract]
    public class C2SGetSaleBriefInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetSaleBriefInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetSaleInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetSaleInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetSelfSaleInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetSelfSaleInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SItemOffSaleRequest : Extensible { }

    [ProtoContract]
    public class C2SItemOffSaleResponse : Extensible { }

    [ProtoContract]
    public class C2SItemOnSaleRequest : Extensible { }

    [ProtoContract]
    public class C2SItemOnSaleResponse : Extensible { }

    [ProtoContract]
    public class C2SRefreshItemOnSaleInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SRefreshItemOnSaleInfoResponse : Extensible { }

    /// <summary>
    /// C2STradeBuyItemRequest is a separate type from C2SStoreBuyItemRequest, even though both have
    /// the same empty wire form. The service and method numbers of the carrying Request decide
    /// which handler receives it.
    /// </summary>
    [ProtoContract]
    public class C2STradeBuyItemRequest : Extensible { }

    [ProtoContract]
    public class C2STradeBuyItemResponse : Extensible { }

    [ProtoContract]
    public class C2SWatchItemRequest : Extensible { }

    [ProtoContract]
    public class C2SWatchItemResponse : Extensible { }

    [ProtoContract]
    public class S2CBriefOnSaleItemsChangeNtf : Extensible { }
}
