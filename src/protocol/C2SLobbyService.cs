/*
 * Implements a numbered lobby RPC service whose 70 overridable handlers are reached by index
 * rather than by name. CallMethod takes a method index from 0 to 69 and casts the untyped request
 * to that handler's request type. It then adapts the untyped done callback to the handler's result
 * type through RpcUtil.SpecializeCallback and calls the handler. GetRequestPrototype and
 * GetResponsePrototype map the same index to newly constructed request and result objects, so the
 * three switches form one positional table that must stay aligned. Every handler body here is
 * empty, so real behaviour comes from a subclass overriding the handlers it needs.
 */
namespace protocol {
  /// <summary>
  /// Overrides the base dispatch and prototype members. A plain instance sends every valid index to
  /// a handler that returns without calling done. Handler declaration order matches index order,
  /// from RoomInfoList at 0 to CancelMatchNtf at 69.
  /// </summary>
  public class C2SLobbyService : global::protocol.IService {
    /// <summary>
    /// The only state the class writes is the inherited service_index, set once here. CallMethod
    /// and the two prototype switches never read it; they work from method_index alone.
    /// </summary>
    public C2SLobbyService() {
      service_index = 32;
    }

    /// <summary>
    /// Index 0, typed to C2SLobbyRoomInfoListResponse. The base body returns without invoking done,
    /// so an override must call done itself if its caller waits for a result.
    /// </summary>
    public virtual void RoomInfoList(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyRoomInfoListRequest request, 
        global::System.Action<global::protocol.C2SLobbyRoomInfoListResponse> done) {
    }
    
    /// <summary>
    /// Index 1. An override gets a request already cast by CallMethod and a done callback typed to
    /// C2SLobbyCreateLobbyRoomResponse.
    /// </summary>
    public virtual void CreateLobbyRoom(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyCreateLobbyRoomRequest request, 
        global::System.Action<global::protocol.C2SLobbyCreateLobbyRoomResponse> done) {
    }
    
    /// <summary>
    /// Index 2, paired with C2SLobbyLeaveLobbyRoomResponse. Renumbering this method means changing
    /// its case in all three switches below.
    /// </summary>
    public virtual void LeaveLobbyRoom(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyLeaveLobbyRoomRequest request, 
        global::System.Action<global::protocol.C2SLobbyLeaveLobbyRoomResponse> done) {
    }
    
    /// <summary>
    /// Index 3. Its prototypes come from case 3 of GetRequestPrototype and case 3 of
    /// GetResponsePrototype.
    /// </summary>
    public virtual void JoinLobbyRoom(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyJoinLobbyRoomRequest request, 
        global::System.Action<global::protocol.C2SLobbyJoinLobbyRoomResponse> done) {
    }
    
    /// <summary>
    /// Index 4 is the first entry taking an S2C-prefixed request type, and its done can only carry
    /// a protocol.Void.
    /// </summary>
    public virtual void RoomInfoNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyRoomInfoNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 5, typed to C2SLobbyInviteResponse, sitting between two Void-result entries in the
    /// numbering.
    /// </summary>
    public virtual void Invite(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyInviteRequest request, 
        global::System.Action<global::protocol.C2SLobbyInviteResponse> done) {
    }
    
    /// <summary>
    /// Index 6, a Void-result entry whose request type is S2CLobbyInvitedNtf.
    /// </summary>
    public virtual void InvitedNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyInvitedNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 7, paired with C2SLobbyReplyInviteResponse in GetResponsePrototype.
    /// </summary>
    public virtual void ReplyInvite(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyReplyInviteRequest request, 
        global::System.Action<global::protocol.C2SLobbyReplyInviteResponse> done) {
    }
    
    /// <summary>
    /// Index 8 is the next Void-result entry after 6, keeping the alternating request and Void
    /// pattern of indices 4 to 8.
    /// </summary>
    public virtual void RefuseInviteNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyRefuseInviteNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 9; its request type carries a doubled Lobby in its name,
    /// S2CLobbyLobbyRoomAddMemberNtf, and the cast in CallMethod must use that exact type.
    /// </summary>
    public virtual void AddMemberNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyLobbyRoomAddMemberNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 10, with the same doubled-Lobby naming as index 9 and a Void result.
    /// </summary>
    public virtual void RemoveMemberNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyLobbyRoomRemoveMemberNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 11 ends the run of four consecutive Void-result indices, 8 through 11.
    /// </summary>
    public virtual void EnterLobbyRoomNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyEnterLobbyRoomNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 12. CallMethod case 12 casts to C2SLobbyReadyRequest and hands over an
    /// Action&lt;C2SLobbyReadyResponse&gt;.
    /// </summary>
    public virtual void Ready(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyReadyRequest request, 
        global::System.Action<global::protocol.C2SLobbyReadyResponse> done) {
    }
    
    /// <summary>
    /// Index 13, paired with C2SLobbyChangeCampResponse; it is distinct from SwitchCamp at 34.
    /// </summary>
    public virtual void ChangeCamp(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyChangeCampRequest request, 
        global::System.Action<global::protocol.C2SLobbyChangeCampResponse> done) {
    }
    
    /// <summary>
    /// Index 14, a Void-result entry that follows ChangeCamp's typed entry at 13.
    /// </summary>
    public virtual void ChangeCampNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyChangeCampNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 15, typed to C2SLobbyStartFightResponse.
    /// </summary>
    public virtual void StartFight(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyStartFightRequest request, 
        global::System.Action<global::protocol.C2SLobbyStartFightResponse> done) {
    }
    
    /// <summary>
    /// Index 16, a Void-result entry; the separate StartFightToWatcherNtf sits at 57.
    /// </summary>
    public virtual void StartFightNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyStartFightNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 17 takes a C2S-prefixed request but, unlike most such entries, its done is typed to
    /// Void. An override should complete it with a Void, not a response type.
    /// </summary>
    public virtual void Kick(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyKickRequest request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 18, Void result, with request type S2CLobbyKickedNtf.
    /// </summary>
    public virtual void KickedNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyKickedNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 19, paired with C2SLobbyChangeMatchResponse.
    /// </summary>
    public virtual void ChangeMatch(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyChangeMatchRequest request, 
        global::System.Action<global::protocol.C2SLobbyChangeMatchResponse> done) {
    }
    
    /// <summary>
    /// Index 20, typed to C2SLobbyQuickJoinLobbyRoomResponse; it is a separate index from
    /// JoinLobbyRoom at 3.
    /// </summary>
    public virtual void QuickJoinLobbyRoom(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyQuickJoinLobbyRoomRequest request, 
        global::System.Action<global::protocol.C2SLobbyQuickJoinLobbyRoomResponse> done) {
    }
    
    /// <summary>
    /// Index 21. The matching S2C-typed entry, ChangeFightScoreLimitNtf, is far away at 62, so
    /// index proximity says nothing about related entries.
    /// </summary>
    public virtual void ChangeFightScoreLimit(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyChangeFightScoreLimitRequest request, 
        global::System.Action<global::protocol.C2SLobbyChangeFightScoreLimitResponse> done) {
    }
    
    /// <summary>
    /// Index 22, paired with C2SLobbyChangeLevelResponse.
    /// </summary>
    public virtual void ChangeLevel(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyChangeLevelRequest request, 
        global::System.Action<global::protocol.C2SLobbyChangeLevelResponse> done) {
    }
    
    /// <summary>
    /// Index 23, Void result, directly after ChangeLevel's typed entry.
    /// </summary>
    public virtual void ChangeLevelNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyChangeLevelNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 24, typed to C2SLobbyBuyTimesResponse.
    /// </summary>
    public virtual void BuyTimes(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyBuyTimesRequest request, 
        global::System.Action<global::protocol.C2SLobbyBuyTimesResponse> done) {
    }
    
    /// <summary>
    /// Index 25. Its request and result types lack the Lobby prefix used by most neighbours, and
    /// all three switches name them that way.
    /// </summary>
    public virtual void BuddyUp(global::protocol.IRpcController controller, 
        global::protocol.C2SBuddyUpRequest request, 
        global::System.Action<global::protocol.C2SBuddyUpResponse> done) {
    }
    
    /// <summary>
    /// Index 26, the second C2S-prefixed request whose done is typed to Void.
    /// </summary>
    public virtual void Move(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyMoveRequest request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 27, a Void result right after Move, so both indices 26 and 27 produce protocol.Void
    /// from GetResponsePrototype.
    /// </summary>
    public virtual void MoveNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyMoveNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 28, paired with C2SLobbySwitchWatchResponse.
    /// </summary>
    public virtual void SwitchWatch(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbySwitchWatchRequest request, 
        global::System.Action<global::protocol.C2SLobbySwitchWatchResponse> done) {
    }
    
    /// <summary>
    /// Index 29, a Void-result entry.
    /// </summary>
    public virtual void SwitchWatchNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbySwitchWatchNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 30, a Void-result entry; its request type is S2CLobbyReadyFightNtf, separate from
    /// ReadyNtf at 42.
    /// </summary>
    public virtual void ReadyFightNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyReadyFightNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 31, typed to C2SLobbyCheckRoomResponse.
    /// </summary>
    public virtual void CheckRoom(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyCheckRoomRequest request, 
        global::System.Action<global::protocol.C2SLobbyCheckRoomResponse> done) {
    }
    
    /// <summary>
    /// Index 32, paired with C2SLobbyChangeLeaderResponse.
    /// </summary>
    public virtual void ChangeLeader(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyChangeLeaderRequest request, 
        global::System.Action<global::protocol.C2SLobbyChangeLeaderResponse> done) {
    }
    
    /// <summary>
    /// Index 33, a Void result.
    /// </summary>
    public virtual void ChangeLeaderNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyChangeLeaderNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 34, typed to C2SLobbySwitchCampResponse.
    /// </summary>
    public virtual void SwitchCamp(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbySwitchCampRequest request, 
        global::System.Action<global::protocol.C2SLobbySwitchCampResponse> done) {
    }
    
    /// <summary>
    /// Index 35, a Void result following SwitchCamp.
    /// </summary>
    public virtual void SwitchCampNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbySwitchCampNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 36, paired with C2SLobbySetLockResponse.
    /// </summary>
    public virtual void SetLock(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbySetLockRequest request, 
        global::System.Action<global::protocol.C2SLobbySetLockResponse> done) {
    }
    
    /// <summary>
    /// Index 37, a Void result following SetLock.
    /// </summary>
    public virtual void SetLockNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbySetLockNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 38, typed to C2SLobbyGetRoomInfoResponse; it is unrelated by index to RoomInfoList at
    /// 0.
    /// </summary>
    public virtual void GetRoomInfo(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyGetRoomInfoRequest request, 
        global::System.Action<global::protocol.C2SLobbyGetRoomInfoResponse> done) {
    }
    
    /// <summary>
    /// Index 39, typed to C2SLobbyWatchEnterResponse.
    /// </summary>
    public virtual void WatchEnter(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyWatchEnterRequest request, 
        global::System.Action<global::protocol.C2SLobbyWatchEnterResponse> done) {
    }
    
    /// <summary>
    /// Index 40 starts a run of four consecutive Void-result indices, 40 through 43.
    /// </summary>
    public virtual void AddWatcherNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyAddWatcherNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 41, a Void result with request type S2CLobbyRemoveWatcherNtf.
    /// </summary>
    public virtual void RemoveWatcherNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyRemoveWatcherNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 42, a Void result; the C2S Ready request lives at 12.
    /// </summary>
    public virtual void ReadyNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyReadyNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 43, a Void result. No request-typed entry for changing the room name appears among
    /// these 70 indices.
    /// </summary>
    public virtual void ChangeRoomNameNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyChangeRoomNameNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 44. The method name adds Get, but its types are C2SLobbyBattleStatusRequest and
    /// C2SLobbyBattleStatusResponse, so the case number is the only link between them.
    /// </summary>
    public virtual void GetBattleStatus(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyBattleStatusRequest request, 
        global::System.Action<global::protocol.C2SLobbyBattleStatusResponse> done) {
    }
    
    /// <summary>
    /// Index 45, a Void result directly after GetBattleStatus.
    /// </summary>
    public virtual void BattleStatusNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyBattleStatusNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 46 opens the longest Void-result run, 46 through 58.
    /// </summary>
    public virtual void BuddySelectingNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyBuddySelectingNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 47, a Void result within the 46–58 run.
    /// </summary>
    public virtual void BuddySelectNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyBuddySelectNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 48, Void result, with request type S2CLobbyBuddySelectFocusPosNtf.
    /// </summary>
    public virtual void BuddySelectFocusPosNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyBuddySelectFocusPosNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 49, a Void result.
    /// </summary>
    public virtual void BuddySelectRandomNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyBuddySelectRandomNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 50, a Void result; its request type is distinct from BuddySelectConfirmNtf at 51.
    /// </summary>
    public virtual void BuddySelectAllConfirmNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyBuddySelectAllConfirmNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 51, a Void result.
    /// </summary>
    public virtual void BuddySelectConfirmNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyBuddySelectConfirmNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 52 begins the map entries of the 46–58 run, mirroring the buddy entries at 46, 47 and
    /// 48.
    /// </summary>
    public virtual void MapSelectingNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyMapSelectingNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 53, a Void result.
    /// </summary>
    public virtual void MapSelectNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyMapSelectNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 54, Void result, with request type S2CLobbyMapSelectFocusPosNtf.
    /// </summary>
    public virtual void MapSelectFocusPosNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyMapSelectFocusPosNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 55. The method name has no Ntf suffix, but the request type is
    /// S2CLobbyBuddySelectWaitFinallyNtf and done is typed to Void.
    /// </summary>
    public virtual void BuddySelectWaitFinally(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyBuddySelectWaitFinallyNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 56, named like index 55, with request type S2CLobbyMapSelectWaitFinallyNtf and a Void
    /// result.
    /// </summary>
    public virtual void MapSelectWaitFinally(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyMapSelectWaitFinallyNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 57, a Void result, separate from StartFightNtf at 16.
    /// </summary>
    public virtual void StartFightToWatcherNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyStartFightToWatcherNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 58 closes the 46–58 Void-result run.
    /// </summary>
    public virtual void LoadingProgressNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyLoadingProgressNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 59. Its request and result types drop the Lobby prefix, like BuddyUp at 25.
    /// </summary>
    public virtual void ThumbsUp(global::protocol.IRpcController controller, 
        global::protocol.C2SThumbsUpRequest request, 
        global::System.Action<global::protocol.C2SThumbsUpResponse> done) {
    }
    
    /// <summary>
    /// Index 60, typed to C2SLobbyGetRoomHeatInfoResponse.
    /// </summary>
    public virtual void GetRoomHeatInfo(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyGetRoomHeatInfoRequest request, 
        global::System.Action<global::protocol.C2SLobbyGetRoomHeatInfoResponse> done) {
    }
    
    /// <summary>
    /// Index 61, a Void result; its typed counterpart, BuddyUp, sits at 25.
    /// </summary>
    public virtual void BuddyUpNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyBuddyUpNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 62, a Void result, pairing by name with ChangeFightScoreLimit at 21.
    /// </summary>
    public virtual void ChangeFightScoreLimitNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyChangeFightScoreLimitNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 63, a Void result; StartMatch, typed, sits later at 67.
    /// </summary>
    public virtual void MatchStartNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyMatchStartNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 64, a Void result.
    /// </summary>
    public virtual void MatchEndNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyMatchEndNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 65, the third C2S-prefixed request whose done is typed to Void, alongside Kick at 17
    /// and Move at 26.
    /// </summary>
    public virtual void RemindReady(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyRemindReadyRequest request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 66, a Void result that ends the 61–66 Void-result run.
    /// </summary>
    public virtual void RemindReadyNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyRemindReadyNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Index 67, typed to C2SLobbyStartMatchResponse.
    /// </summary>
    public virtual void StartMatch(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyStartMatchRequest request, 
        global::System.Action<global::protocol.C2SLobbyStartMatchResponse> done) {
    }
    
    /// <summary>
    /// Index 68, typed to C2SLobbyCancelMatchResponse.
    /// </summary>
    public virtual void CancelMatch(global::protocol.IRpcController controller, 
        global::protocol.C2SLobbyCancelMatchRequest request, 
        global::System.Action<global::protocol.C2SLobbyCancelMatchResponse> done) {
    }
    
    /// <summary>
    /// Index 69 is the highest index; any index added after it needs a new case in CallMethod and
    /// in both prototype switches.
    /// </summary>
    public virtual void CancelMatchNtf(global::protocol.IRpcController controller, 
        global::protocol.S2CLobbyCancelMatchNtf request, 
        global::System.Action<global::protocol.Void> done) {
    }

    /// <summary>
    /// Routes one call by number. For example, method_index 12 casts request to
    /// C2SLobbyReadyRequest, converts done to Action&lt;C2SLobbyReadyResponse&gt; through
    /// RpcUtil.SpecializeCallback, and calls Ready. The method returns as soon as the handler
    /// returns, whether or not done has run. A request whose runtime type does not match the case's
    /// cast throws InvalidCastException before the handler is entered, so building it from
    /// GetRequestPrototype with the same index keeps the types matched.
    /// </summary>
    public override void CallMethod(uint method_index,
        global::protocol.IRpcController controller,
        global::ProtoBuf.IExtensible request,
        global::System.Action<global::ProtoBuf.IExtensible> done) {
      // method_index is unsigned, so only values above 69 can miss every case and reach the
      // default.
      switch (method_index) {
        case 0:
          RoomInfoList(controller, (global::protocol.C2SLobbyRoomInfoListRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyRoomInfoListResponse>(done));
          break;
        case 1:
          CreateLobbyRoom(controller, (global::protocol.C2SLobbyCreateLobbyRoomRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyCreateLobbyRoomResponse>(done));
          break;
        case 2:
          LeaveLobbyRoom(controller, (global::protocol.C2SLobbyLeaveLobbyRoomRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyLeaveLobbyRoomResponse>(done));
          break;
        case 3:
          JoinLobbyRoom(controller, (global::protocol.C2SLobbyJoinLobbyRoomRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyJoinLobbyRoomResponse>(done));
          break;
        case 4:
          // Case 4 specializes done to Void even though the parameter is Action<IExtensible>; the
          // handler only ever sees Action<Void>.
          RoomInfoNtf(controller, (global::protocol.S2CLobbyRoomInfoNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 5:
          Invite(controller, (global::protocol.C2SLobbyInviteRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyInviteResponse>(done));
          break;
        case 6:
          InvitedNtf(controller, (global::protocol.S2CLobbyInvitedNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 7:
          ReplyInvite(controller, (global::protocol.C2SLobbyReplyInviteRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyReplyInviteResponse>(done));
          break;
        case 8:
          RefuseInviteNtf(controller, (global::protocol.S2CLobbyRefuseInviteNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 9:
          AddMemberNtf(controller, (global::protocol.S2CLobbyLobbyRoomAddMemberNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 10:
          RemoveMemberNtf(controller, (global::protocol.S2CLobbyLobbyRoomRemoveMemberNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 11:
          EnterLobbyRoomNtf(controller, (global::protocol.S2CLobbyEnterLobbyRoomNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 12:
          Ready(controller, (global::protocol.C2SLobbyReadyRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyReadyResponse>(done));
          break;
        case 13:
          ChangeCamp(controller, (global::protocol.C2SLobbyChangeCampRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyChangeCampResponse>(done));
          break;
        case 14:
          ChangeCampNtf(controller, (global::protocol.S2CLobbyChangeCampNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 15:
          StartFight(controller, (global::protocol.C2SLobbyStartFightRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyStartFightResponse>(done));
          break;
        case 16:
          StartFightNtf(controller, (global::protocol.S2CLobbyStartFightNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 17:
          // Kick is specialized to Void here, matching GetResponsePrototype case 17, even though
          // its request type is C2S-prefixed.
          Kick(controller, (global::protocol.C2SLobbyKickRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 18:
          KickedNtf(controller, (global::protocol.S2CLobbyKickedNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 19:
          ChangeMatch(controller, (global::protocol.C2SLobbyChangeMatchRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyChangeMatchResponse>(done));
          break;
        case 20:
          QuickJoinLobbyRoom(controller, (global::protocol.C2SLobbyQuickJoinLobbyRoomRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyQuickJoinLobbyRoomResponse>(done));
          break;
        case 21:
          ChangeFightScoreLimit(controller, (global::protocol.C2SLobbyChangeFightScoreLimitRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyChangeFightScoreLimitResponse>(done));
          break;
        case 22:
          ChangeLevel(controller, (global::protocol.C2SLobbyChangeLevelRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyChangeLevelResponse>(done));
          break;
        case 23:
          ChangeLevelNtf(controller, (global::protocol.S2CLobbyChangeLevelNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 24:
          BuyTimes(controller, (global::protocol.C2SLobbyBuyTimesRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyBuyTimesResponse>(done));
          break;
        case 25:
          // The cast must produce a C2SBuddyUpRequest, the same type GetRequestPrototype builds
          // for case 25; if the two disagree, every call at this index fails at the cast.
          BuddyUp(controller, (global::protocol.C2SBuddyUpRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SBuddyUpResponse>(done));
          break;
        case 26:
          Move(controller, (global::protocol.C2SLobbyMoveRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 27:
          MoveNtf(controller, (global::protocol.S2CLobbyMoveNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 28:
          SwitchWatch(controller, (global::protocol.C2SLobbySwitchWatchRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbySwitchWatchResponse>(done));
          break;
        case 29:
          SwitchWatchNtf(controller, (global::protocol.S2CLobbySwitchWatchNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 30:
          ReadyFightNtf(controller, (global::protocol.S2CLobbyReadyFightNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 31:
          CheckRoom(controller, (global::protocol.C2SLobbyCheckRoomRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyCheckRoomResponse>(done));
          break;
        case 32:
          ChangeLeader(controller, (global::protocol.C2SLobbyChangeLeaderRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyChangeLeaderResponse>(done));
          break;
        case 33:
          ChangeLeaderNtf(controller, (global::protocol.S2CLobbyChangeLeaderNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 34:
          SwitchCamp(controller, (global::protocol.C2SLobbySwitchCampRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbySwitchCampResponse>(done));
          break;
        case 35:
          SwitchCampNtf(controller, (global::protocol.S2CLobbySwitchCampNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 36:
          SetLock(controller, (global::protocol.C2SLobbySetLockRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbySetLockResponse>(done));
          break;
        case 37:
          SetLockNtf(controller, (global::protocol.S2CLobbySetLockNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 38:
          GetRoomInfo(controller, (global::protocol.C2SLobbyGetRoomInfoRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyGetRoomInfoResponse>(done));
          break;
        case 39:
          WatchEnter(controller, (global::protocol.C2SLobbyWatchEnterRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyWatchEnterResponse>(done));
          break;
        case 40:
          AddWatcherNtf(controller, (global::protocol.S2CLobbyAddWatcherNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 41:
          RemoveWatcherNtf(controller, (global::protocol.S2CLobbyRemoveWatcherNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 42:
          ReadyNtf(controller, (global::protocol.S2CLobbyReadyNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 43:
          ChangeRoomNameNtf(controller, (global::protocol.S2CLobbyChangeRoomNameNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 44:
          // Only the case number ties GetBattleStatus to its request and result types, since the
          // method and type names differ.
          GetBattleStatus(controller, (global::protocol.C2SLobbyBattleStatusRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyBattleStatusResponse>(done));
          break;
        case 45:
          BattleStatusNtf(controller, (global::protocol.S2CLobbyBattleStatusNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 46:
          BuddySelectingNtf(controller, (global::protocol.S2CLobbyBuddySelectingNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 47:
          BuddySelectNtf(controller, (global::protocol.S2CLobbyBuddySelectNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 48:
          BuddySelectFocusPosNtf(controller, (global::protocol.S2CLobbyBuddySelectFocusPosNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 49:
          BuddySelectRandomNtf(controller, (global::protocol.S2CLobbyBuddySelectRandomNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 50:
          BuddySelectAllConfirmNtf(controller, (global::protocol.S2CLobbyBuddySelectAllConfirmNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 51:
          BuddySelectConfirmNtf(controller, (global::protocol.S2CLobbyBuddySelectConfirmNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 52:
          MapSelectingNtf(controller, (global::protocol.S2CLobbyMapSelectingNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 53:
          MapSelectNtf(controller, (global::protocol.S2CLobbyMapSelectNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 54:
          MapSelectFocusPosNtf(controller, (global::protocol.S2CLobbyMapSelectFocusPosNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 55:
          // The WaitFinally entries at 55 and 56 use Ntf request types with Void callbacks, though
          // the method names lack the suffix.
          BuddySelectWaitFinally(controller, (global::protocol.S2CLobbyBuddySelectWaitFinallyNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 56:
          MapSelectWaitFinally(controller, (global::protocol.S2CLobbyMapSelectWaitFinallyNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 57:
          StartFightToWatcherNtf(controller, (global::protocol.S2CLobbyStartFightToWatcherNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 58:
          LoadingProgressNtf(controller, (global::protocol.S2CLobbyLoadingProgressNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 59:
          ThumbsUp(controller, (global::protocol.C2SThumbsUpRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SThumbsUpResponse>(done));
          break;
        case 60:
          GetRoomHeatInfo(controller, (global::protocol.C2SLobbyGetRoomHeatInfoRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyGetRoomHeatInfoResponse>(done));
          break;
        case 61:
          BuddyUpNtf(controller, (global::protocol.S2CLobbyBuddyUpNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 62:
          ChangeFightScoreLimitNtf(controller, (global::protocol.S2CLobbyChangeFightScoreLimitNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 63:
          MatchStartNtf(controller, (global::protocol.S2CLobbyMatchStartNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 64:
          MatchEndNtf(controller, (global::protocol.S2CLobbyMatchEndNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 65:
          RemindReady(controller, (global::protocol.C2SLobbyRemindReadyRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 66:
          RemindReadyNtf(controller, (global::protocol.S2CLobbyRemindReadyNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 67:
          StartMatch(controller, (global::protocol.C2SLobbyStartMatchRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyStartMatchResponse>(done));
          break;
        case 68:
          CancelMatch(controller, (global::protocol.C2SLobbyCancelMatchRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SLobbyCancelMatchResponse>(done));
          break;
        case 69:
          CancelMatchNtf(controller, (global::protocol.S2CLobbyCancelMatchNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        default:
          // An index outside 0 to 69 throws here, so no handler runs and done is not called. The
          // message is the same in all three switches and does not include the index.
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Returns a newly constructed request object for an index, one allocation per call, so callers
    /// filling it share no state. Example: index 25 returns a C2SBuddyUpRequest, the type
    /// CallMethod casts to in its case 25.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index) {
      // The mapping is purely positional: cases 4, 6, 8, 9, 10, 11 and other S2C-prefixed entries
      // return their own request types, and nothing here derives a type from the method name.
      switch (method_index) {
        case 0:
          return new global::protocol.C2SLobbyRoomInfoListRequest();
        case 1:
          return new global::protocol.C2SLobbyCreateLobbyRoomRequest();
        case 2:
          return new global::protocol.C2SLobbyLeaveLobbyRoomRequest();
        case 3:
          return new global::protocol.C2SLobbyJoinLobbyRoomRequest();
        case 4:
          return new global::protocol.S2CLobbyRoomInfoNtf();
        case 5:
          return new global::protocol.C2SLobbyInviteRequest();
        case 6:
          return new global::protocol.S2CLobbyInvitedNtf();
        case 7:
          return new global::protocol.C2SLobbyReplyInviteRequest();
        case 8:
          return new global::protocol.S2CLobbyRefuseInviteNtf();
        case 9:
          return new global::protocol.S2CLobbyLobbyRoomAddMemberNtf();
        case 10:
          return new global::protocol.S2CLobbyLobbyRoomRemoveMemberNtf();
        case 11:
          return new global::protocol.S2CLobbyEnterLobbyRoomNtf();
        case 12:
          return new global::protocol.C2SLobbyReadyRequest();
        case 13:
          return new global::protocol.C2SLobbyChangeCampRequest();
        case 14:
          return new global::protocol.S2CLobbyChangeCampNtf();
        case 15:
          return new global::protocol.C2SLobbyStartFightRequest();
        case 16:
          return new global::protocol.S2CLobbyStartFightNtf();
        case 17:
          return new global::protocol.C2SLobbyKickRequest();
        case 18:
          return new global::protocol.S2CLobbyKickedNtf();
        case 19:
          return new global::protocol.C2SLobbyChangeMatchRequest();
        case 20:
          return new global::protocol.C2SLobbyQuickJoinLobbyRoomRequest();
        case 21:
          return new global::protocol.C2SLobbyChangeFightScoreLimitRequest();
        case 22:
          return new global::protocol.C2SLobbyChangeLevelRequest();
        case 23:
          return new global::protocol.S2CLobbyChangeLevelNtf();
        case 24:
          return new global::protocol.C2SLobbyBuyTimesRequest();
        case 25:
          return new global::protocol.C2SBuddyUpRequest();
        case 26:
          return new global::protocol.C2SLobbyMoveRequest();
        case 27:
          return new global::protocol.S2CLobbyMoveNtf();
        case 28:
          return new global::protocol.C2SLobbySwitchWatchRequest();
        case 29:
          return new global::protocol.S2CLobbySwitchWatchNtf();
        case 30:
          return new global::protocol.S2CLobbyReadyFightNtf();
        case 31:
          return new global::protocol.C2SLobbyCheckRoomRequest();
        case 32:
          return new global::protocol.C2SLobbyChangeLeaderRequest();
        case 33:
          return new global::protocol.S2CLobbyChangeLeaderNtf();
        case 34:
          return new global::protocol.C2SLobbySwitchCampRequest();
        case 35:
          return new global::protocol.S2CLobbySwitchCampNtf();
        case 36:
          return new global::protocol.C2SLobbySetLockRequest();
        case 37:
          return new global::protocol.S2CLobbySetLockNtf();
        case 38:
          return new global::protocol.C2SLobbyGetRoomInfoRequest();
        case 39:
          return new global::protocol.C2SLobbyWatchEnterRequest();
        case 40:
          return new global::protocol.S2CLobbyAddWatcherNtf();
        case 41:
          return new global::protocol.S2CLobbyRemoveWatcherNtf();
        case 42:
          return new global::protocol.S2CLobbyReadyNtf();
        case 43:
          return new global::protocol.S2CLobbyChangeRoomNameNtf();
        case 44:
          return new global::protocol.C2SLobbyBattleStatusRequest();
        case 45:
          return new global::protocol.S2CLobbyBattleStatusNtf();
        case 46:
          return new global::protocol.S2CLobbyBuddySelectingNtf();
        case 47:
          return new global::protocol.S2CLobbyBuddySelectNtf();
        case 48:
          return new global::protocol.S2CLobbyBuddySelectFocusPosNtf();
        case 49:
          return new global::protocol.S2CLobbyBuddySelectRandomNtf();
        case 50:
          return new global::protocol.S2CLobbyBuddySelectAllConfirmNtf();
        case 51:
          return new global::protocol.S2CLobbyBuddySelectConfirmNtf();
        case 52:
          return new global::protocol.S2CLobbyMapSelectingNtf();
        case 53:
          return new global::protocol.S2CLobbyMapSelectNtf();
        case 54:
          return new global::protocol.S2CLobbyMapSelectFocusPosNtf();
        case 55:
          return new global::protocol.S2CLobbyBuddySelectWaitFinallyNtf();
        case 56:
          return new global::protocol.S2CLobbyMapSelectWaitFinallyNtf();
        case 57:
          return new global::protocol.S2CLobbyStartFightToWatcherNtf();
        case 58:
          return new global::protocol.S2CLobbyLoadingProgressNtf();
        case 59:
          return new global::protocol.C2SThumbsUpRequest();
        case 60:
          return new global::protocol.C2SLobbyGetRoomHeatInfoRequest();
        case 61:
          return new global::protocol.S2CLobbyBuddyUpNtf();
        case 62:
          return new global::protocol.S2CLobbyChangeFightScoreLimitNtf();
        case 63:
          return new global::protocol.S2CLobbyMatchStartNtf();
        case 64:
          return new global::protocol.S2CLobbyMatchEndNtf();
        case 65:
          return new global::protocol.C2SLobbyRemindReadyRequest();
        case 66:
          return new global::protocol.S2CLobbyRemindReadyNtf();
        case 67:
          return new global::protocol.C2SLobbyStartMatchRequest();
        case 68:
          return new global::protocol.C2SLobbyCancelMatchRequest();
        case 69:
          return new global::protocol.S2CLobbyCancelMatchNtf();
        default:
          // Same out-of-range behaviour as CallMethod: an index above 69 throws instead of
          // returning null.
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Returns a newly constructed result object per index. 43 of the 70 indices answer with
    /// protocol.Void and the other 27 with their own response types. Index 17 pairs a C2S-prefixed
    /// request with Void, so code expecting a result must go by this switch, not by the request's
    /// name.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index) {
      switch (method_index) {
        case 0:
          return new global::protocol.C2SLobbyRoomInfoListResponse();
        case 1:
          return new global::protocol.C2SLobbyCreateLobbyRoomResponse();
        case 2:
          return new global::protocol.C2SLobbyLeaveLobbyRoomResponse();
        case 3:
          return new global::protocol.C2SLobbyJoinLobbyRoomResponse();
        case 4:
          // Each Void case constructs its own instance, so no two calls receive the same object.
          return new global::protocol.Void();
        case 5:
          return new global::protocol.C2SLobbyInviteResponse();
        case 6:
          return new global::protocol.Void();
        case 7:
          return new global::protocol.C2SLobbyReplyInviteResponse();
        case 8:
          return new global::protocol.Void();
        case 9:
          return new global::protocol.Void();
        case 10:
          return new global::protocol.Void();
        case 11:
          return new global::protocol.Void();
        case 12:
          return new global::protocol.C2SLobbyReadyResponse();
        case 13:
          return new global::protocol.C2SLobbyChangeCampResponse();
        case 14:
          return new global::protocol.Void();
        case 15:
          return new global::protocol.C2SLobbyStartFightResponse();
        case 16:
          return new global::protocol.Void();
        case 17:
          return new global::protocol.Void();
        case 18:
          return new global::protocol.Void();
        case 19:
          return new global::protocol.C2SLobbyChangeMatchResponse();
        case 20:
          return new global::protocol.C2SLobbyQuickJoinLobbyRoomResponse();
        case 21:
          return new global::protocol.C2SLobbyChangeFightScoreLimitResponse();
        case 22:
          return new global::protocol.C2SLobbyChangeLevelResponse();
        case 23:
          return new global::protocol.Void();
        case 24:
          return new global::protocol.C2SLobbyBuyTimesResponse();
        case 25:
          return new global::protocol.C2SBuddyUpResponse();
        case 26:
          // Indices 26 and 27 both answer Void.
          return new global::protocol.Void();
        case 27:
          return new global::protocol.Void();
        case 28:
          return new global::protocol.C2SLobbySwitchWatchResponse();
        case 29:
          return new global::protocol.Void();
        case 30:
          return new global::protocol.Void();
        case 31:
          return new global::protocol.C2SLobbyCheckRoomResponse();
        case 32:
          return new global::protocol.C2SLobbyChangeLeaderResponse();
        case 33:
          return new global::protocol.Void();
        case 34:
          return new global::protocol.C2SLobbySwitchCampResponse();
        case 35:
          return new global::protocol.Void();
        case 36:
          return new global::protocol.C2SLobbySetLockResponse();
        case 37:
          return new global::protocol.Void();
        case 38:
          return new global::protocol.C2SLobbyGetRoomInfoResponse();
        case 39:
          return new global::protocol.C2SLobbyWatchEnterResponse();
        case 40:
          return new global::protocol.Void();
        case 41:
          return new global::protocol.Void();
        case 42:
          return new global::protocol.Void();
        case 43:
          return new global::protocol.Void();
        case 44:
          return new global::protocol.C2SLobbyBattleStatusResponse();
        case 45:
          return new global::protocol.Void();
        // Cases 46 through 58 form an unbroken run of Void results.
        case 46:
          return new global::protocol.Void();
        case 47:
          return new global::protocol.Void();
        case 48:
          return new global::protocol.Void();
        case 49:
          return new global::protocol.Void();
        case 50:
          return new global::protocol.Void();
        case 51:
          return new global::protocol.Void();
        case 52:
          return new global::protocol.Void();
        case 53:
          return new global::protocol.Void();
        case 54:
          return new global::protocol.Void();
        case 55:
          return new global::protocol.Void();
        case 56:
          return new global::protocol.Void();
        case 57:
          return new global::protocol.Void();
        case 58:
          return new global::protocol.Void();
        case 59:
          return new global::protocol.C2SThumbsUpResponse();
        case 60:
          return new global::protocol.C2SLobbyGetRoomHeatInfoResponse();
        case 61:
          return new global::protocol.Void();
        case 62:
          return new global::protocol.Void();
        case 63:
          return new global::protocol.Void();
        case 64:
          return new global::protocol.Void();
        case 65:
          return new global::protocol.Void();
        case 66:
          return new global::protocol.Void();
        case 67:
          // Cases 67 and 68 are the last typed results; case 69 returns to Void.
          return new global::protocol.C2SLobbyStartMatchResponse();
        case 68:
          return new global::protocol.C2SLobbyCancelMatchResponse();
        case 69:
          return new global::protocol.Void();
        default:
          // The default case throws, matching CallMethod and GetRequestPrototype.
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Static factory that uses only the channel, not the service instance or service_index, so a
    /// stub can be made without constructing a C2SLobbyService.
    /// </summary>
    public static C2SLobbyService_Stub CreateStub(global::protocol.IRpcChannel channel) {
      return new C2SLobbyService_Stub(channel);
    }
  }
}
