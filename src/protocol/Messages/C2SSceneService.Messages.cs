// The messages of C2SSceneService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// C2SMoveNtf and every other type in this file declares no members. Any field numbers found in
    /// incoming bytes are kept in the protobuf-net Extensible store and written out again when the
    /// same instance is serialized, so a read and re-send keeps them.
    /// </summary>
    [ProtoContract]
    public class C2SMoveNtf : Extensible { }

    [ProtoContract]
    public class C2SMoveRequest : Extensible { }

    [ProtoContract]
    public class C2SMoveResponse : Extensible { }

    [ProtoContract]
    public class C2SPlayerInfoDatasNtf : Extensible { }

    /// <summary>
    /// With no members, a fresh instance serializes to zero bytes, and reading zero bytes gives an
    /// instance equal to a new one. So an enter or leave request can travel with an empty payload.
    /// </summary>
    [ProtoContract]
    public class C2SSceneEnterSceneRequest : Extensible { }

    [ProtoContract]
    public class C2SSceneEnterSceneResponse : Extensible { }

    [ProtoContract]
    public class C2SSceneLeaveSceneRequest : Extensible { }

    [ProtoContract]
    public class C2SSceneLeaveSceneResponse : Extensible { }

    [ProtoContract]
    public class C2SSceneSyncPlayerInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SSceneSyncPlayerInfoResponse : Extensible { }

    [ProtoContract]
    public class S2CSyncPlayerAppearNtf : Extensible { }

    [ProtoContract]
    public class S2CSyncPlayerDisappearNtf : Extensible { }

    [ProtoContract]
    public class S2CSyncPlayerInfoNtf : Extensible { }
}
