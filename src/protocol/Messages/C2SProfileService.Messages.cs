// The messages of C2SProfileService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Memberless like the rest. Because no type name goes on the wire, the bytes of any of these
    /// three responses decode into any other without error.
    /// </summary>
    [ProtoContract]
    public class C2SGetMasterIconInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetMasterIconInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetMasterInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetMasterInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetProfilesRequest : Extensible { }

    [ProtoContract]
    public class C2SGetProfilesResponse : Extensible { }
}
