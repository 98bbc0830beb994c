// The messages of C2SCollectionService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares eight collection request and response pairs plus two S2C types as memberless
    /// protobuf-net contracts. The Extensible base holds every incoming field by number and writes
    /// it back when the object is serialized, so no field is lost even though none is declared.
    /// </summary>
    [ProtoContract]
    public class C2SCollectionActivateBuddyRequest : Extensible { }

    [ProtoContract]
    public class C2SCollectionActivateBuddyResponse : Extensible { }

    [ProtoContract]
    public class C2SCollectionActivateRelicRequest : Extensible { }

    [ProtoContract]
    public class C2SCollectionActivateRelicResponse : Extensible { }

    [ProtoContract]
    public class C2SCollectionActivateTiesRequest : Extensible { }

    [ProtoContract]
    public class C2SCollectionActivateTiesResponse : Extensible { }

    [ProtoContract]
    public class C2SCollectionInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCollectionInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCollectionLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SCollectionLevelUpResponse : Extensible { }

    [ProtoContract]
    public class C2SCollectionRelicRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCollectionRelicRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SCollectionTaskRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCollectionTaskRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SGetCollectionPointRequest : Extensible { }

    [ProtoContract]
    public class C2SGetCollectionPointResponse : Extensible { }

    /// <summary>
    /// Neither S2C type has a Request with the same stem; this one shares its subject with the
    /// C2SGetCollectionPoint pair but is a separate class with no link to it.
    /// </summary>
    [ProtoContract]
    public class S2CCollectionPointNtf : Extensible { }

    [ProtoContract]
    public class S2CCollectionTaskStatusNtf : Extensible { }
}
