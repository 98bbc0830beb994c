// The messages of C2SChatService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class C2SChatMessageRequest : Extensible { }

    [ProtoContract]
    public class C2SChatMessageResponse : Extensible { }

    [ProtoContract]
    public class C2SGetTopMessageRequest : Extensible { }

    [ProtoContract]
    public class C2SGetTopMessageResponse : Extensible { }

    [ProtoContract]
    public class S2CChatAuthNtf : Extensible { }
}
