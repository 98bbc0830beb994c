// The messages of C2STownService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Enter, info and switch-line pairs plus three notifications, all without members. An empty
    /// byte array is a complete, valid encoding of any of them.
    /// </summary>
    [ProtoContract]
    public class C2SEnterTownRequest : Extensible { }

    [ProtoContract]
    public class C2SEnterTownResponse : Extensible { }

    [ProtoContract]
    public class C2SGetTownInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetTownInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SSwitchLineRequest : Extensible { }

    [ProtoContract]
    public class C2SSwitchLineResponse : Extensible { }

    [ProtoContract]
    public class S2CEnterLineNtf : Extensible { }

    [ProtoContract]
    public class S2CEnterLineSuccessNtf : Extensible { }

    [ProtoContract]
    public class S2CNewVisitedTownNtf : Extensible { }
}
