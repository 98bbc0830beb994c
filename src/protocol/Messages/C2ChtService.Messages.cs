// The messages of C2ChtService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares no members, so with no stored extension data it encodes to zero bytes; any field a
    /// peer sends is kept by Extensible and written back out when the instance is serialized again.
    /// </summary>
    [ProtoContract]
    public class C2ChtAuthRequest : Extensible { }

    [ProtoContract]
    public class C2ChtAuthResponse : Extensible { }

    [ProtoContract]
    public class C2ChtEnterRoomRequest : Extensible { }

    [ProtoContract]
    public class C2ChtEnterRoomResponse : Extensible { }

    [ProtoContract]
    public class C2ChtLeaveRoomRequest : Extensible { }

    [ProtoContract]
    public class C2ChtLeaveRoomResponse : Extensible { }

    [ProtoContract]
    public class Cht2CChatMessageNtf : Extensible { }
}
