// The messages of C2GBattleService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Holds no declared fields; the only per-instance state is the extension storage inherited
    /// from Extensible, which stays empty until bytes are deserialized into it or values are
    /// appended.
    /// </summary>
    [ProtoContract]
    public class C2GAttackHurtRequest : Extensible { }

    [ProtoContract]
    public class C2GBattleChat : Extensible { }

    [ProtoContract]
    public class C2GBattleInfoRequest : Extensible { }

    [ProtoContract]
    public class C2GBattleInfoResponse : Extensible { }

    /// <summary>
    /// Shares the empty shape of C2GBuddySelectRequest, so an instance of either encodes to
    /// identical bytes and only the target type chosen by the caller separates them.
    /// </summary>
    [ProtoContract]
    public class C2GBuddySelectConfirmReqest : Extensible { }

    [ProtoContract]
    public class C2GBuddySelectFocusPosRequest : Extensible { }

    [ProtoContract]
    public class C2GBuddySelectRandomRequest : Extensible { }

    [ProtoContract]
    public class C2GBuddySelectRequest : Extensible { }

    /// <summary>
    /// A field added first in this class would get tag 1 under the declaration-order numbering, and
    /// inserting one ahead of existing fields would shift their tags and break peers built on the
    /// old numbers.
    /// </summary>
    [ProtoContract]
    public class C2GCanReconnectRequest : Extensible { }

    [ProtoContract]
    public class C2GCanReconnectResponse : Extensible { }

    [ProtoContract]
    public class C2GEnterAsyncBattleRequest : Extensible { }

    [ProtoContract]
    public class C2GEnterAsyncBattleResponse : Extensible { }

    /// <summary>
    /// A string field such as tag 2 holding "ab" arrives as 0x12 0x02 0x61 0x62, the key (2
    /// &lt;&lt; 3) | 2 then the length and UTF-8 bytes; Extensible.GetValue&lt;string&gt;(obj, 2)
    /// reads it back as "ab".
    /// </summary>
    [ProtoContract]
    public class C2GEnterBattleRequest : Extensible { }

    [ProtoContract]
    public class C2GEnterBattleResponse : Extensible { }

    [ProtoContract]
    public class C2GEnterDynamicBattleRequest : Extensible { }

    [ProtoContract]
    public class C2GEnterDynamicBattleResponse : Extensible { }

    [ProtoContract]
    public class C2GEnterHeroesWarBattleRequest : Extensible { }

    [ProtoContract]
    public class C2GEnterHeroesWarBattleResponse : Extensible { }

    /// <summary>
    /// A later int member is varint-compatible on the wire with long, uint and bool, but a negative
    /// int is written as a ten-byte varint: -1 becomes nine 0xFF bytes then 0x01.
    /// </summary>
    [ProtoContract]
    public class C2GEntityDeadRequest : Extensible { }

    [ProtoContract]
    public class C2GEntityDeadResponse : Extensible { }

    [ProtoContract]
    public class C2GFrameCheckReportRequest : Extensible { }

    [ProtoContract]
    public class C2GFrameCheckReportResponse : Extensible { }

    /// <summary>
    /// For members that often hold negatives, DataFormat.ZigZag maps -1 to 1 and 1 to 2, so -1
    /// takes one byte (0x01) instead of ten.
    /// </summary>
    [ProtoContract]
    public class C2GFrameLogRequest : Extensible { }

    [ProtoContract]
    public class C2GFrameLogResponse : Extensible { }

    [ProtoContract]
    public class C2GGetScoreRequest : Extensible { }

    [ProtoContract]
    public class C2GLeaveDynamicBattleRequest : Extensible { }

    [ProtoContract]
    public class C2GLeaveDynamicBattleResponse : Extensible { }

    /// <summary>
    /// A repeated member would be a List&lt;T&gt;; deserializing into an existing instance with
    /// Serializer.Merge appends to that list rather than replacing it, unless the member sets
    /// OverwriteList.
    /// </summary>
    [ProtoContract]
    public class C2GLoadingProgressRequest : Extensible { }

    [ProtoContract]
    public class C2GMapSelectFocusPosRequest : Extensible { }

    [ProtoContract]
    public class C2GMapSelectFocusPosResponse : Extensible { }

    [ProtoContract]
    public class C2GMapSelectRequest : Extensible { }

    [ProtoContract]
    public class C2GMapSelectResponse : Extensible { }

    [ProtoContract]
    public class C2GMyBuddyKill : Extensible { }

    [ProtoContract]
    public class C2GPassStageRequest : Extensible { }

    [ProtoContract]
    public class C2GPickDropItemRequest : Extensible { }

    [ProtoContract]
    public class C2GPickDropItemResponse : Extensible { }

    /// <summary>
    /// Scalar members declared later follow protobuf's last-one-wins rule: if a tag appears twice
    /// in the input, the later value is kept.
    /// </summary>
    [ProtoContract]
    public class C2GPingRequest : Extensible { }

    [ProtoContract]
    public class C2GPingServerRequest : Extensible { }

    [ProtoContract]
    public class C2GPingServerResponse : Extensible { }

    [ProtoContract]
    public class C2GPlayerHurtInfoRequest : Extensible { }

    [ProtoContract]
    public class C2GPlayerHurtInfoResponse : Extensible { }

    [ProtoContract]
    public class C2GPlayerReportPingRequest : Extensible { }

    [ProtoContract]
    public class C2GPlayerReportPingResponse : Extensible { }

    [ProtoContract]
    public class C2GPongRequest : Extensible { }

    /// <summary>
    /// Stored extension fields survive a serialize-deserialize round trip unchanged, so this
    /// instance can be passed on with fields it does not declare.
    /// </summary>
    [ProtoContract]
    public class C2GReconnectRequest : Extensible { }

    [ProtoContract]
    public class C2GReconnectResponse : Extensible { }

    [ProtoContract]
    public class C2GReportBattleEndRequest : Extensible { }

    [ProtoContract]
    public class C2GReportBattleEndResponse : Extensible { }

    [ProtoContract]
    public class C2GReportReconnectDataRequest : Extensible { }

    [ProtoContract]
    public class C2GReportValidationDataRequest : Extensible { }

    /// <summary>
    /// Setting IsRequired on a future member forces it to be written even at its default; for
    /// example a value of 0 under tag 1 encodes as 0x08 0x00 instead of nothing.
    /// </summary>
    [ProtoContract]
    public class C2GReviveRequest : Extensible { }

    [ProtoContract]
    public class C2GReviveResponse : Extensible { }

    [ProtoContract]
    public class C2GScenarioFinishRequest : Extensible { }

    [ProtoContract]
    public class C2GScenarioStartRequest : Extensible { }

    [ProtoContract]
    public class C2GSelectArtifactRequest : Extensible { }

    [ProtoContract]
    public class C2GSelectGateRequest : Extensible { }

    [ProtoContract]
    public class C2GStartGameRequest : Extensible { }

    [ProtoContract]
    public class C2GStartGameResponse : Extensible { }

    [ProtoContract]
    public class C2GStopGameRequest : Extensible { }

    [ProtoContract]
    public class C2GUseDropItemRequest : Extensible { }

    [ProtoContract]
    public class C2GUseDropItemResponse : Extensible { }

    /// <summary>
    /// This class starts the G2C-prefixed group after the C2G-prefixed ones; the protobuf encoding
    /// is the same for both groups, and the prefixes change nothing on the wire.
    /// </summary>
    [ProtoContract]
    public class G2CArtifactSelectNtf : Extensible { }

    [ProtoContract]
    public class G2CAttackHurtNtf : Extensible { }

    [ProtoContract]
    public class G2CBattleChatNtf : Extensible { }

    [ProtoContract]
    public class G2CBattleScoreRequest : Extensible { }

    [ProtoContract]
    public class G2CBattleScoreResponse : Extensible { }

    [ProtoContract]
    public class G2CBossDamageNtf : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectAllConfirmNtf : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectConfirmNtf : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectConfirmResponse : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectFocusPosNtf : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectFocusPosResponse : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectNtf : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectRandomNtf : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectRandomResponse : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectResponse : Extensible { }

    /// <summary>
    /// G2CBuddySelectWaitFinalyNtf is referenced by that exact name; renaming it changes no encoded
    /// byte but does break references to the type in code.
    /// </summary>
    [ProtoContract]
    public class G2CBuddySelectWaitFinalyNtf : Extensible { }

    [ProtoContract]
    public class G2CBuddySelectingNtf : Extensible { }

    [ProtoContract]
    public class G2CEnterBattleNtf : Extensible { }

    /// <summary>
    /// Extensible.GetValue&lt;T&gt; returns default(T) when the tag is absent, so a 0 read from
    /// this empty contract may mean either a sent zero or no field at all.
    /// </summary>
    [ProtoContract]
    public class G2CFrameUnSyncNtf : Extensible { }

    [ProtoContract]
    public class G2CGetScoreNtf : Extensible { }

    [ProtoContract]
    public class G2CGiveUpNtf : Extensible { }

    [ProtoContract]
    public class G2CGuildPkResult2ObserverNtf : Extensible { }

    [ProtoContract]
    public class G2CKickOutPlayerNtf : Extensible { }

    [ProtoContract]
    public class G2CLeaveBattleNtf : Extensible { }

    [ProtoContract]
    public class G2CLoadingProgressNtf : Extensible { }

    [ProtoContract]
    public class G2CMapSelectFocusPosNtf : Extensible { }

    [ProtoContract]
    public class G2CMapSelectNtf : Extensible { }

    [ProtoContract]
    public class G2CMapSelectWaitFinalyNtf : Extensible { }

    [ProtoContract]
    public class G2CMapSelectingNtf : Extensible { }

    [ProtoContract]
    public class G2CPickDropNtf : Extensible { }

    [ProtoContract]
    public class G2CPingNtf : Extensible { }

    [ProtoContract]
    public class G2CPlayerOffLineNtf : Extensible { }

    [ProtoContract]
    public class G2CPlayerOnLineNtf : Extensible { }

    /// <summary>
    /// Long members added later use varint by default, so a value such as 300 takes two bytes (0xAC
    /// 0x02) after its key, while DataFormat.FixedSize would make it eight.
    /// </summary>
    [ProtoContract]
    public class G2CPongNtf : Extensible { }

    [ProtoContract]
    public class G2CScenarioFinishNtf : Extensible { }

    [ProtoContract]
    public class G2CSelectArtifactResponse : Extensible { }

    [ProtoContract]
    public class G2CSelectGateResponse : Extensible { }

    /// <summary>
    /// An int member with DataFormat.FixedSize takes four bytes after its key whatever its value,
    /// which beats varint only for negatives or values of 2^28 or more, where varint needs five or
    /// ten bytes.
    /// </summary>
    [ProtoContract]
    public class G2CTeamKillScoreNtf : Extensible { }
}
