// The messages of C2SCardDrawService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares four request and response pairs and two S2C types as memberless protobuf-net
    /// contracts; whatever fields arrive are held by the Extensible base and written back unchanged
    /// on reserialization, and renaming any class changes no bytes on the wire.
    /// </summary>
    [ProtoContract]
    public class C2SCardDrawInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCardDrawInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCardDrawTaskRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCardDrawTaskRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SDrawCardRequest : Extensible { }

    [ProtoContract]
    public class C2SDrawCardResponse : Extensible { }

    [ProtoContract]
    public class C2SSetWishListRequest : Extensible { }

    [ProtoContract]
    public class C2SSetWishListResponse : Extensible { }

    [ProtoContract]
    public class S2CCardDrawInfoNtf : Extensible { }

    [ProtoContract]
    public class S2CCardDrawTaskStatusNtf : Extensible { }
}
