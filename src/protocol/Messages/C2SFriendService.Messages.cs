// The messages of C2SFriendService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares the friend-related message contracts as protobuf-net classes in the shared protocol
    /// namespace, so each class name must stay unique across every message file that uses that
    /// namespace. None of these classes declares a member, so an instance holds data only in the
    /// extension storage it inherits from Extensible. Fields read from the wire are kept there and
    /// are written back out if the same object is serialized again.
    /// </summary>
    [ProtoContract]
    public class C2SFriendAddBlackRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendAddBlackResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendAddRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendAddResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendInvitedListRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendInvitedListResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendListRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendListResponse : Extensible { }

    /// <summary>
    /// This class and its response twin declare no members, so an instance with no extension data
    /// serializes to zero bytes. Nothing in the encoding says which of the two types produced it,
    /// so the reader must pick the type from framing outside the payload.
    /// </summary>
    [ProtoContract]
    public class C2SFriendMessageRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendMessageResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendRecommendRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendRecommendResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendRemoveBlackRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendRemoveBlackResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendRemoveRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendRemoveResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendReplyInviteRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendReplyInviteResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendSearchRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendSearchResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendSendGiftRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendSendGiftResponse : Extensible { }

    [ProtoContract]
    public class C2SFriendSetRejectionRequest : Extensible { }

    [ProtoContract]
    public class C2SFriendSetRejectionResponse : Extensible { }

    [ProtoContract]
    public class C2SGetFriendGiftRequest : Extensible { }

    [ProtoContract]
    public class C2SGetFriendGiftResponse : Extensible { }

    [ProtoContract]
    public class C2SGiftListRequest : Extensible { }

    [ProtoContract]
    public class C2SGiftListResponse : Extensible { }

    /// <summary>
    /// Fields on these notification types can be read without adding members by calling
    /// Extensible.GetValue with the field number; for example, GetValue&lt;int&gt;(ntf, 1) returns
    /// the varint in field 1, or 0 when it is absent.
    /// </summary>
    [ProtoContract]
    public class S2CFriendAddNtf : Extensible { }

    [ProtoContract]
    public class S2CFriendInvitedNtf : Extensible { }

    [ProtoContract]
    public class S2CFriendRefuseInviteNtf : Extensible { }

    [ProtoContract]
    public class S2CFriendRemoveNtf : Extensible { }
}
