// The messages of C2SHonorService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Defines the honor contracts, each an empty protobuf-net class whose only data is whatever
    /// Extensible keeps from the wire.
    /// </summary>
    [ProtoContract]
    public class C2SAllHonorInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SAllHonorInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SHonorChangeRequest : Extensible { }

    [ProtoContract]
    public class C2SHonorChangeResponse : Extensible { }

    [ProtoContract]
    public class C2SHonorDrawRequest : Extensible { }

    [ProtoContract]
    public class C2SHonorDrawResponse : Extensible { }

    [ProtoContract]
    public class C2SHonorLevelDrawRequest : Extensible { }

    [ProtoContract]
    public class C2SHonorLevelDrawResponse : Extensible { }

    [ProtoContract]
    public class C2SHonorShowHideHonorRequest : Extensible { }

    [ProtoContract]
    public class C2SHonorShowHideHonorResponse : Extensible { }

    /// <summary>
    /// Name order puts this S2C type last. It declares no fields either, so any payload sent for it
    /// is readable only through the Extensible helpers.
    /// </summary>
    [ProtoContract]
    public class S2CNewHonorNtf : Extensible { }
}
