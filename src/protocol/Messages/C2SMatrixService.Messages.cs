// The messages of C2SMatrixService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// These matrix contracts declare no fields. Any tag in a received payload is held by the
    /// Extensible base and written back unchanged when the instance is serialized again.
    /// </summary>
    [ProtoContract]
    public class C2SChangeCopyTypeMatrixRequest : Extensible { }

    [ProtoContract]
    public class C2SChangeCopyTypeMatrixResponse : Extensible { }

    [ProtoContract]
    public class C2SMatrixChangeNameRequest : Extensible { }

    [ProtoContract]
    public class C2SMatrixChangeNameResponse : Extensible { }

    [ProtoContract]
    public class C2SMatrixGetFightRequest : Extensible { }

    [ProtoContract]
    public class C2SMatrixGetFightResponse : Extensible { }

    [ProtoContract]
    public class C2SMatrixGetRequest : Extensible { }

    [ProtoContract]
    public class C2SMatrixGetResponse : Extensible { }

    [ProtoContract]
    public class C2SMatrixPutOnBuddyRequest : Extensible { }

    [ProtoContract]
    public class C2SMatrixPutOnBuddyResponse : Extensible { }

    [ProtoContract]
    public class C2SMatrixSelectRequest : Extensible { }

    [ProtoContract]
    public class C2SMatrixSelectResponse : Extensible { }

    /// <summary>
    /// EnableMatrix and UpdateMatrix carry no C2S or S2C prefix. The protobuf encoding holds only
    /// tags and values, so a message is identified purely by the type the receiver decodes it into.
    /// </summary>
    [ProtoContract]
    public class EnableMatrixRequest : Extensible { }

    [ProtoContract]
    public class EnableMatrixResponse : Extensible { }

    [ProtoContract]
    public class S2CMatrixFightScoreNtf : Extensible { }

    [ProtoContract]
    public class UpdateMatrixRequest : Extensible { }

    [ProtoContract]
    public class UpdateMatrixResponse : Extensible { }
}
