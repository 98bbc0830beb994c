// The messages of C2TService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// The enter, show-info, player-list and leave pairs have no members, so each can be sent with
    /// an empty body.
    /// </summary>
    [ProtoContract]
    public class C2TEnterLineRequest : Extensible { }

    [ProtoContract]
    public class C2TEnterLineResponse : Extensible { }

    [ProtoContract]
    public class C2TGetShowInfoRequest : Extensible { }

    [ProtoContract]
    public class C2TGetShowInfoResponse : Extensible { }

    [ProtoContract]
    public class C2TGetTownPlayerListRequest : Extensible { }

    [ProtoContract]
    public class C2TGetTownPlayerListResponse : Extensible { }

    [ProtoContract]
    public class C2TLeaveTownRequest : Extensible { }

    [ProtoContract]
    public class C2TLeaveTownResponse : Extensible { }

    /// <summary>
    /// C2TMovingRequest has no response type declared in this file, unlike the pairs above. The T2C
    /// notifications after it likewise carry no fields.
    /// </summary>
    [ProtoContract]
    public class C2TMovingRequest : Extensible { }

    [ProtoContract]
    public class T2CEnterTownPlayerListNtf : Extensible { }

    [ProtoContract]
    public class T2CEnterTownPlayerNtf : Extensible { }

    [ProtoContract]
    public class T2CLeaveTownPlayerNtf : Extensible { }

    [ProtoContract]
    public class T2CMoveTownPlayerNtf : Extensible { }
}
