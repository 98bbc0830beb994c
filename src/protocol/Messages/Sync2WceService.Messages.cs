// The messages of Sync2WceService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Register has a request and a response, while the battle-seed and payload-report requests
    /// have no response type in this file. The Wce2Sync types declare no fields either.
    /// </summary>
    [ProtoContract]
    public class Sync2WceBattleSeedRequest : Extensible { }

    [ProtoContract]
    public class Sync2WcePayLoadReportRequest : Extensible { }

    [ProtoContract]
    public class Sync2WceRegisterRequest : Extensible { }

    [ProtoContract]
    public class Sync2WceRegisterResponse : Extensible { }

    [ProtoContract]
    public class Sync2WceVerifyResultNtf : Extensible { }

    [ProtoContract]
    public class Wce2SyncBattleSeedNtf : Extensible { }

    [ProtoContract]
    public class Wce2SyncStopVerifyRequest : Extensible { }
}
