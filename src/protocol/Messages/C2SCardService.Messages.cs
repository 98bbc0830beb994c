// The messages of C2SCardService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// No members are declared; Extensible makes protobuf-net keep received fields as extension
    /// data, so they survive reserializing.
    /// </summary>
    [ProtoContract]
    public class C2SCardBuyRequest : Extensible { }

    [ProtoContract]
    public class C2SCardBuyResponse : Extensible { }

    [ProtoContract]
    public class C2SCardInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCardInfoResponse : Extensible { }

    /// <summary>
    /// Protobuf-net writes no class names, so renaming these types leaves the wire format
    /// unchanged.
    /// </summary>
    [ProtoContract]
    public class C2SCardRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCardRewardResponse : Extensible { }
}
