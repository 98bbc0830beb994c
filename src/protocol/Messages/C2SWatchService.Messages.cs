// The messages of C2SWatchService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Three request and response pairs, all field-less. Empty payloads read back as new instances,
    /// and unknown fields are kept as extension data.
    /// </summary>
    [ProtoContract]
    public class C2SFriendWatchInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendWatchInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetWatchSeedRequest : Extensible { }

    [ProtoContract]
    public class C2SGetWatchSeedResponse : Extensible { }

    [ProtoContract]
    public class C2SSingleWatchInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SSingleWatchInfoResponse : Extensible { }
}
