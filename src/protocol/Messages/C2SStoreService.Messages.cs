// The messages of C2SStoreService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Buy, info and refresh each pair a request with a response. None declares a field, so each
    /// one's bytes are empty apart from carried-over extension data.
    /// </summary>
    [ProtoContract]
    public class C2SStoreBuyItemRequest : Extensible { }

    [ProtoContract]
    public class C2SStoreBuyItemResponse : Extensible { }

    [ProtoContract]
    public class C2SStoreInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SStoreInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SStoreRefreshRequest : Extensible { }

    [ProtoContract]
    public class C2SStoreRefreshResponse : Extensible { }

    [ProtoContract]
    public class S2CBlackStoreInfoNtf : Extensible { }
}
