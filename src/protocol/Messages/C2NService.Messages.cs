// The messages of C2NService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Encodes to nothing unless Extensible holds fields read from a peer; those raw bytes are
    /// emitted again when the instance is serialized.
    /// </summary>
    [ProtoContract]
    public class C2NCloseSessionRequest : Extensible { }

    [ProtoContract]
    public class C2NCloseSessionResponse : Extensible { }

    /// <summary>
    /// Reading the bytes 0x08 0x05 (tag 1, varint 5) into this contract stores them as extension
    /// data, serializing the instance emits 0x08 0x05 again, and
    /// Extensible.GetValue&lt;int&gt;(obj, 1) returns 5.
    /// </summary>
    [ProtoContract]
    public class C2NLoginGateBattleRequest : Extensible { }

    [ProtoContract]
    public class C2NLoginGateBattleResponse : Extensible { }

    [ProtoContract]
    public class C2NLoginGateChatRequest : Extensible { }

    [ProtoContract]
    public class C2NLoginGateChatResponse : Extensible { }

    [ProtoContract]
    public class C2NLoginGateRelayCenterAgentRequest : Extensible { }

    [ProtoContract]
    public class C2NLoginGateRelayCenterAgentResponse : Extensible { }

    /// <summary>
    /// Tags chosen for new members must be positive, unique within the class, at most 536870911,
    /// and outside 19000 to 19999, which protobuf reserves.
    /// </summary>
    [ProtoContract]
    public class C2NLoginGateRequest : Extensible { }

    [ProtoContract]
    public class C2NLoginGateResponse : Extensible { }

    [ProtoContract]
    public class C2NLoginGateTownRequest : Extensible { }

    [ProtoContract]
    public class C2NLoginGateTownResponse : Extensible { }

    [ProtoContract]
    public class C2NLoginGateWatchCenterRequest : Extensible { }

    [ProtoContract]
    public class C2NLoginGateWatchCenterResponse : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateBattleRequest : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateBattleResponse : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateChatRequest : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateChatResponse : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateRelayCenterAgentRequest : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateRelayCenterAgentResponse : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateRequest : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateResponse : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateTownRequest : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateTownResponse : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateWatchCenterRequest : Extensible { }

    [ProtoContract]
    public class C2NLogoutGateWatchCenterResponse : Extensible { }

    /// <summary>
    /// Renaming this class leaves the wire format unchanged because protobuf encodes only tags and
    /// values, never member or type names.
    /// </summary>
    [ProtoContract]
    public class C2NNewSessionRequest : Extensible { }

    [ProtoContract]
    public class C2NNewSessionResponse : Extensible { }

    /// <summary>
    /// A sender can attach data to this empty contract through Extensible.AppendValue(obj, tag,
    /// value) without declaring a member.
    /// </summary>
    [ProtoContract]
    public class C2NReconnectSessionRequest : Extensible { }

    [ProtoContract]
    public class C2NReconnectSessionResponse : Extensible { }
}
