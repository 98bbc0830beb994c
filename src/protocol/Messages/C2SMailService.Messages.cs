// The messages of C2SMailService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares no members. A field sent under, say, tag 1 is reachable only through
    /// Extensible.GetValue&lt;T&gt;(instance, 1), and the Extensible base carries it through
    /// re-serialization.
    /// </summary>
    [ProtoContract]
    public class C2SDeleteMailRequest : Extensible { }

    [ProtoContract]
    public class C2SDeleteMailResponse : Extensible { }

    [ProtoContract]
    public class C2SGetMailRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SGetMailRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SMailListRequest : Extensible { }

    [ProtoContract]
    public class C2SMailListResponse : Extensible { }

    [ProtoContract]
    public class C2SReadMailRequest : Extensible { }

    [ProtoContract]
    public class C2SReadMailResponse : Extensible { }
}
