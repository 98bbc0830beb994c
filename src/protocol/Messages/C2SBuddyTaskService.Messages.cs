// The messages of C2SBuddyTaskService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares five request and response pairs as protobuf-net contracts with no declared members;
    /// any fields received are held by the Extensible base and round-trip unchanged, and each pair
    /// shares a stem, as C2SPickBuddyTaskRequest and C2SPickBuddyTaskResponse do.
    /// </summary>
    [ProtoContract]
    public class C2SBuddyTaskRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyTaskResponse : Extensible { }

    [ProtoContract]
    public class C2SDrawBuddyTaskRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SDrawBuddyTaskRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SPickBuddyTaskRequest : Extensible { }

    [ProtoContract]
    public class C2SPickBuddyTaskResponse : Extensible { }

    [ProtoContract]
    public class C2SQuickBuddyTaskRequest : Extensible { }

    [ProtoContract]
    public class C2SQuickBuddyTaskResponse : Extensible { }

    [ProtoContract]
    public class C2SRefreshBuddyTaskRequest : Extensible { }

    [ProtoContract]
    public class C2SRefreshBuddyTaskResponse : Extensible { }
}
