// The messages of C2SMatchmakingService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// All of these contracts except S2CMatchmakingInvitedNtf declare no fields. Their payloads
    /// survive only as unknown data in the Extensible base, readable per tag with
    /// Extensible.GetValue.
    /// </summary>
    [ProtoContract]
    public class C2SMatchmakingAssistRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingCancelMatchRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingCreateWaitingRoomRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingCreateWaitingRoomResponse : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingInviteRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingInviteResponse : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingJoinWaitingRoomRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingJoinWaitingRoomResponse : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingKickRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingLeaveWaitingRoomRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingLeaveWaitingRoomResponse : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingReadyRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingReplyInviteRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingReplyInviteResponse : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingRoomInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingRoomInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingStartMatchRequest : Extensible { }

    [ProtoContract]
    public class C2SMatchmakingStartMatchResponse : Extensible { }

    [ProtoContract]
    public class C2SRecentTeamersRequest : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingAssistNtf : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingAssistResponse : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingCancelMatchNtf : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingCancelMatchResponse : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingEnterWaitingRoomNtf : Extensible { }

    /// <summary>
    /// Declares tags 1 to 8 with the same names, numbers and types as the first eight fields of
    /// S2CLobbyInvitedNtf. Reading a lobby invitation into this type fills these eight fields and
    /// leaves its tags 9 and 10 in the Extensible base, which re-emits them on serialization.
    /// </summary>
    [ProtoContract]
    public class S2CMatchmakingInvitedNtf : Extensible
    {
        /// <summary>
        /// Tag 1, key byte 0x08, encoded as a plain varint. An id of 1 takes one byte after the
        /// key, and any negative id takes ten.
        /// </summary>
        [ProtoMember(1)]
        public long inviter_user_id;
        [ProtoMember(2)]
        public string inviter_nickname;
        [ProtoMember(3)]
        public int inviter_level;
        [ProtoMember(4)]
        public int head_icon;
        [ProtoMember(5)]
        public int inviter_vip_level;
        [ProtoMember(6)]
        public int matchmaking_id;
        [ProtoMember(7)]
        public int inviter_cur_entity;
        /// <summary>
        /// Tag 8, key byte 0x40, is the highest tag this type declares. Any higher tag received is
        /// kept as unknown data rather than dropped.
        /// </summary>
        [ProtoMember(8)]
        public int inviter_fight_score;
    }

    [ProtoContract]
    public class S2CMatchmakingKickedNtf : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingMatchResultNtf : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingReadyNtf : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingReadyResponse : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingRefuseInviteNtf : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingStartMatchNtf : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingWaitingRoomAddMemberNtf : Extensible { }

    [ProtoContract]
    public class S2CMatchmakingWaitingRoomRemoveMemberNtf : Extensible { }

    /// <summary>
    /// Despite its S2C prefix, its name pairs with C2SRecentTeamersRequest. The two types are
    /// unrelated in code, and the prefix decides nothing on the wire.
    /// </summary>
    [ProtoContract]
    public class S2CRecentTeamersResponse : Extensible { }
}
