// The messages of C2SMallService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// None of these contracts declares a field. C2SMallBuyGiftRequest and its Response are told
    /// apart only by the type chosen to decode them, not by anything in the bytes, and an empty
    /// instance encodes to zero bytes.
    /// </summary>
    [ProtoContract]
    public class C2SMallBuyGiftRequest : Extensible { }

    [ProtoContract]
    public class C2SMallBuyGiftResponse : Extensible { }

    [ProtoContract]
    public class C2SMallBuyRequest : Extensible { }

    [ProtoContract]
    public class C2SMallBuyResponse : Extensible { }

    [ProtoContract]
    public class C2SMallInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMallInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SMallListRequest : Extensible { }

    [ProtoContract]
    public class C2SMallListResponse : Extensible { }

    [ProtoContract]
    public class C2SMallShowInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMallShowInfoResponse : Extensible { }
}
