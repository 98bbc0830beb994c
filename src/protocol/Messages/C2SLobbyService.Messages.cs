// The messages of C2SLobbyService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares no members, so protobuf-net's Extensible base keeps every field of an incoming
    /// payload as unknown data and writes it back when the instance is serialized again. With
    /// nothing stored, the message encodes to zero bytes. Values can still be read by tag through
    /// Extensible.GetValue or TryGetValue.
    /// </summary>
    [ProtoContract]
    public class C2SBuddyUpRequest : Extensible { }

    [ProtoContract]
    public class C2SBuddyUpResponse : Extensible { }

    /// <summary>
    /// The protobuf encoding carries field tags but no type name, so any well-formed payload
    /// decodes into this memberless type without error, even bytes meant for another message. The
    /// receiver therefore has to pick the contract from context rather than rely on a parse
    /// failure.
    /// </summary>
    [ProtoContract]
    public class C2SLobbyBattleStatusRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyBattleStatusResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyBuyTimesRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyBuyTimesResponse : Extensible { }

    /// <summary>
    /// Request and Response with the same stem are independent contracts that never refer to each
    /// other. Pairing a response with its request is left to whatever sends and dispatches them.
    /// </summary>
    [ProtoContract]
    public class C2SLobbyCancelMatchRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyCancelMatchResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeCampRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeCampResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeFightScoreLimitRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeFightScoreLimitResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeLeaderRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeLeaderResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeLevelRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeLevelResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeMatchRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyChangeMatchResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyCheckRoomRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyCheckRoomResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyCreateLobbyRoomRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyCreateLobbyRoomResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyGetRoomHeatInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyGetRoomHeatInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyGetRoomInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyGetRoomInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyInviteRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyInviteResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyJoinLobbyRoomRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyJoinLobbyRoomResponse : Extensible { }

    /// <summary>
    /// Adding a [ProtoMember(n)] field to a memberless contract like this one moves tag n out of
    /// the Extensible unknown data and into that field. The number and type chosen must therefore
    /// match what the other side already sends under that tag.
    /// </summary>
    [ProtoContract]
    public class C2SLobbyKickRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyLeaveLobbyRoomRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyLeaveLobbyRoomResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyMoveRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyQuickJoinLobbyRoomRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyQuickJoinLobbyRoomResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyReadyRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyReadyResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyRemindReadyRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyReplyInviteRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyReplyInviteResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyRoomInfoListRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyRoomInfoListResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbySetLockRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbySetLockResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyStartFightRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyStartFightResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyStartMatchRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyStartMatchResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbySwitchCampRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbySwitchCampResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbySwitchWatchRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbySwitchWatchResponse : Extensible { }

    [ProtoContract]
    public class C2SLobbyWatchEnterRequest : Extensible { }

    [ProtoContract]
    public class C2SLobbyWatchEnterResponse : Extensible { }

    [ProtoContract]
    public class C2SThumbsUpRequest : Extensible { }

    [ProtoContract]
    public class C2SThumbsUpResponse : Extensible { }

    [ProtoContract]
    public class S2CLobbyAddWatcherNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyBattleStatusNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyBuddySelectAllConfirmNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyBuddySelectConfirmNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyBuddySelectFocusPosNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyBuddySelectNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyBuddySelectRandomNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyBuddySelectWaitFinallyNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyBuddySelectingNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyBuddyUpNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyCancelMatchNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyChangeCampNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyChangeFightScoreLimitNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyChangeLeaderNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyChangeLevelNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyChangeRoomNameNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyEnterLobbyRoomNtf : Extensible { }

    /// <summary>
    /// Declares fields under tags 1 to 10. Tags 1 to 8 have the same numbers, names and types as
    /// S2CLobbyInvitedNtf's counterpart S2CMatchmakingInvitedNtf, so the bytes of either type fill
    /// the shared fields of the other. Tags above 10 are kept by the Extensible base.
    /// </summary>
    [ProtoContract]
    public class S2CLobbyInvitedNtf : Extensible
    {
        /// <summary>
        /// Tag 1, varint, key byte 0x08 (1 &lt;&lt; 3 | 0). An id of 300 takes two bytes (0xAC
        /// 0x02), and a negative id is sign-extended to ten bytes.
        /// </summary>
        [ProtoMember(1)]
        public long inviter_user_id;
        /// <summary>
        /// Tag 2, length-delimited, key byte 0x12 (2 &lt;&lt; 3 | 2), followed by a varint length
        /// and the UTF-8 bytes. A null nickname is not written, and if the tag is absent the field
        /// stays null after reading.
        /// </summary>
        [ProtoMember(2)]
        public string inviter_nickname;
        /// <summary>
        /// Under protobuf-net's default model, a zero in this or any other int field here is not
        /// written, and a missing tag reads back as 0. Zero and "not sent" therefore look the same
        /// to the receiver.
        /// </summary>
        [ProtoMember(3)]
        public int inviter_level;
        [ProtoMember(4)]
        public int head_icon;
        /// <summary>
        /// Tag 5, key byte 0x28. Values 0 to 127 take one byte after the key, and 128 to 16383 take
        /// two.
        /// </summary>
        [ProtoMember(5)]
        public int inviter_vip_level;
        [ProtoMember(6)]
        public int matchmaking_id;
        [ProtoMember(7)]
        public int inviter_cur_entity;
        /// <summary>
        /// Tag 8, key byte 0x40, is the last tag both invitation notices declare, so it marks where
        /// their layouts stop matching.
        /// </summary>
        [ProtoMember(8)]
        public int inviter_fight_score;
        /// <summary>
        /// Tag 9 is encoded by whatever contract MasterShowInfo declares. If the field holds a null
        /// reference nothing is written for it, and a payload without tag 9 leaves it null.
        /// </summary>
        [ProtoMember(9)]
        public MasterShowInfo inviter_show_info;
        /// <summary>
        /// Tag 10, key byte 0x50 (10 &lt;&lt; 3 | 0), is a varint long like tag 1.
        /// S2CMatchmakingInvitedNtf has no tag 10, so a reader of that type keeps the room id only
        /// as unknown data.
        /// </summary>
        [ProtoMember(10)]
        public long room_id;
    }

    [ProtoContract]
    public class S2CLobbyKickedNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyLoadingProgressNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyLobbyRoomAddMemberNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyLobbyRoomRemoveMemberNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyMapSelectFocusPosNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyMapSelectNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyMapSelectWaitFinallyNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyMapSelectingNtf : Extensible { }

    /// <summary>
    /// Serializing a new instance of any of these memberless notices gives an empty byte array.
    /// Deserializing zero bytes gives a fresh instance built through the implicit parameterless
    /// constructor.
    /// </summary>
    [ProtoContract]
    public class S2CLobbyMatchEndNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyMatchStartNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyMoveNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyReadyFightNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyReadyNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyRefuseInviteNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyRemindReadyNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyRemoveWatcherNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyRoomInfoNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbySetLockNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyStartFightNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbyStartFightToWatcherNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbySwitchCampNtf : Extensible { }

    [ProtoContract]
    public class S2CLobbySwitchWatchNtf : Extensible { }
}
