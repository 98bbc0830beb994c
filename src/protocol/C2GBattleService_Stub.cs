/*
 * Client-side proxy for the battle service, which sends every call through one IRpcChannel instead
 * of running it locally. Each override allocates a new, empty response object of the method's
 * response type. It then calls channel.CallMethod with the inherited service_index, a fixed
 * per-method index from 0 to 70, the caller's controller and request, and that response. The same
 * response instance and the caller's done callback go into RpcUtil.GeneralizeCallback, whose
 * result is the channel's completion argument. The stub keeps no state besides the channel, so
 * calls share only that channel.
 */
namespace protocol {

  #region Service Interfaces

  #region Stub interfaces
  #endregion

  #region Stubs
  /// <summary>
  /// Overrides the base service's methods so none of them run locally; each only forwards to the
  /// channel, and service_index comes from the base class rather than being set here.
  /// </summary>
  public class C2GBattleService_Stub : C2GBattleService {
    /// <summary>
    /// Set once in the constructor and read by every forwarding method, so all calls made through
    /// one stub instance go through the same channel.
    /// </summary>
    private readonly IRpcChannel channel;
    /// <summary>
    /// No null check is made: a null channel is stored as is and only fails with a
    /// NullReferenceException when a forwarding method first calls channel.CallMethod.
    /// </summary>
    public C2GBattleService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }
    /// <summary>
    /// Returns the exact instance given to the constructor, so callers can reach the transport this
    /// stub forwards through.
    /// </summary>
    public IRpcChannel Channel {
      get { return channel; }
    }
    /// <summary>
    /// Index 0 with a method-specific C2GPingServerResponse; a new response is built on every call,
    /// so two calls never share one response object.
    /// </summary>
    public override void
      PingServer(
        IRpcController controller,
        protocol.C2GPingServerRequest request,
        global::System.Action<protocol.C2GPingServerResponse> done) {
      // Together with service_index, this number is all that tells the channel which method is
      // meant. Indices in this stub run 0 through 70 with no gaps or repeats, and two methods
      // sharing a number would look the same to the channel.
      uint method_index = 0;
      protocol.C2GPingServerResponse response = new protocol.C2GPingServerResponse();
      // The generic argument is the request type, while the response travels as its own argument.
      // The object handed to the channel and the one bound into the callback are the same
      // reference.
      channel.CallMethod<protocol.C2GPingServerRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GPingServerResponse>(done, response));
    }
    /// <summary>
    /// Index 1; unlike PingServer, the response slot is a protocol.Void, so done is typed on Void
    /// rather than on a method-specific message.
    /// </summary>
    public override void
      PingReq(
        IRpcController controller,
        protocol.C2GPingRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 1;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GPingRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 2. The request here is a G2C-prefixed message, yet the stub forwards it exactly like
    /// the C2G requests, with the same Void response handling.
    /// </summary>
    public override void
      PingNtf(
        IRpcController controller,
        protocol.G2CPingNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 2;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CPingNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 3, shaped like PingReq: a C2GPongRequest goes out and a fresh protocol.Void fills the
    /// response slot.
    /// </summary>
    public override void
      PongReq(
        IRpcController controller,
        protocol.C2GPongRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 3;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GPongRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 4; like index 2, a G2C-prefixed message forwarded through the client stub with a Void
    /// response.
    /// </summary>
    public override void
      PongNtf(
        IRpcController controller,
        protocol.G2CPongNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 4;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CPongNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 5. Only a protocol.Void is allocated, so done receives no method-specific result type
    /// for StopGame.
    /// </summary>
    public override void
      StopGame(
        IRpcController controller,
        protocol.C2GStopGameRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 5;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GStopGameRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 6, and the first method after PingServer with its own response type,
    /// C2GStartGameResponse, built empty before the call.
    /// </summary>
    public override void
      StartGame(
        IRpcController controller,
        protocol.C2GStartGameRequest request,
        global::System.Action<protocol.C2GStartGameResponse> done) {
      uint method_index = 6;
      protocol.C2GStartGameResponse response = new protocol.C2GStartGameResponse();
      channel.CallMethod<protocol.C2GStartGameRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GStartGameResponse>(done, response));
    }
    /// <summary>
    /// Index 7. ScenarioStartReq and ScenarioFinishReq at 8 take different request types but share
    /// the Void response path.
    /// </summary>
    public override void
      ScenarioStartReq(
        IRpcController controller,
        protocol.C2GScenarioStartRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 7;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GScenarioStartRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 8; the request type C2GScenarioFinishRequest is both the parameter type and the
    /// generic argument, and the two must agree for the call to compile.
    /// </summary>
    public override void
      ScenarioFinishReq(
        IRpcController controller,
        protocol.C2GScenarioFinishRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 8;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GScenarioFinishRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 9, the G2C counterpart name of index 8, forwarded with a Void response like every
    /// other Ntf-suffixed method here.
    /// </summary>
    public override void
      ScenarioFinishNtf(
        IRpcController controller,
        protocol.G2CScenarioFinishNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 9;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CScenarioFinishNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 10. The method name starts with Copy but its messages are C2GBattleInfoRequest and
    /// C2GBattleInfoResponse, so the message names do not follow the method name.
    /// </summary>
    public override void
      CopyBattleInfo(
        IRpcController controller,
        protocol.C2GBattleInfoRequest request,
        global::System.Action<protocol.C2GBattleInfoResponse> done) {
      uint method_index = 10;
      protocol.C2GBattleInfoResponse response = new protocol.C2GBattleInfoResponse();
      channel.CallMethod<protocol.C2GBattleInfoRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GBattleInfoResponse>(done, response));
    }
    /// <summary>
    /// Index 11 with a Void response; GetScore at index 39 is a separate method with its own
    /// request type.
    /// </summary>
    public override void
      GetScoreNtf(
        IRpcController controller,
        protocol.G2CGetScoreNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 11;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CGetScoreNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 12, forwarding a G2CGuildPkResult2ObserverNtf with no typed reply.
    /// </summary>
    public override void
      GuildPkResult2ObserverNtf(
        IRpcController controller,
        protocol.G2CGuildPkResult2ObserverNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 12;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CGuildPkResult2ObserverNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 13 with a typed C2GEntityDeadResponse, allocated fresh for each call before the
    /// channel sees it.
    /// </summary>
    public override void
      CopyEntityDead(
        IRpcController controller,
        protocol.C2GEntityDeadRequest request,
        global::System.Action<protocol.C2GEntityDeadResponse> done) {
      uint method_index = 13;
      protocol.C2GEntityDeadResponse response = new protocol.C2GEntityDeadResponse();
      channel.CallMethod<protocol.C2GEntityDeadRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GEntityDeadResponse>(done, response));
    }
    /// <summary>
    /// Index 14. Despite the Req suffix, ReviveReq has a typed C2GReviveResponse, while PingReq and
    /// AttackHurtReq use Void, so the suffix alone does not decide the response type.
    /// </summary>
    public override void
      ReviveReq(
        IRpcController controller,
        protocol.C2GReviveRequest request,
        global::System.Action<protocol.C2GReviveResponse> done) {
      uint method_index = 14;
      protocol.C2GReviveResponse response = new protocol.C2GReviveResponse();
      channel.CallMethod<protocol.C2GReviveRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GReviveResponse>(done, response));
    }
    /// <summary>
    /// Index 15 with a typed C2GPickDropItemResponse.
    /// </summary>
    public override void
      CopyPickDropItem(
        IRpcController controller,
        protocol.C2GPickDropItemRequest request,
        global::System.Action<protocol.C2GPickDropItemResponse> done) {
      uint method_index = 15;
      protocol.C2GPickDropItemResponse response = new protocol.C2GPickDropItemResponse();
      channel.CallMethod<protocol.C2GPickDropItemRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GPickDropItemResponse>(done, response));
    }
    /// <summary>
    /// Index 16 with a typed C2GUseDropItemResponse; like index 15, its message names drop the Copy
    /// prefix.
    /// </summary>
    public override void
      CopyUseDropItem(
        IRpcController controller,
        protocol.C2GUseDropItemRequest request,
        global::System.Action<protocol.C2GUseDropItemResponse> done) {
      uint method_index = 16;
      protocol.C2GUseDropItemResponse response = new protocol.C2GUseDropItemResponse();
      channel.CallMethod<protocol.C2GUseDropItemRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GUseDropItemResponse>(done, response));
    }
    /// <summary>
    /// Index 17, with a Void response rather than the typed responses of the neighbouring Copy
    /// methods at 15 and 16.
    /// </summary>
    public override void
      CopyPickDropNtf(
        IRpcController controller,
        protocol.G2CPickDropNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 17;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CPickDropNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 18 with a Void response, so done carries no attack-specific result.
    /// </summary>
    public override void
      AttackHurtReq(
        IRpcController controller,
        protocol.C2GAttackHurtRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 18;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GAttackHurtRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 19; G2CAttackHurtNtf is forwarded the same way as the request at index 18.
    /// </summary>
    public override void
      AttackHurtNtf(
        IRpcController controller,
        protocol.G2CAttackHurtNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 19;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CAttackHurtNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 20 with a typed C2GPlayerHurtInfoResponse.
    /// </summary>
    public override void
      PlayerHurtInfoReq(
        IRpcController controller,
        protocol.C2GPlayerHurtInfoRequest request,
        global::System.Action<protocol.C2GPlayerHurtInfoResponse> done) {
      uint method_index = 20;
      protocol.C2GPlayerHurtInfoResponse response = new protocol.C2GPlayerHurtInfoResponse();
      channel.CallMethod<protocol.C2GPlayerHurtInfoRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GPlayerHurtInfoResponse>(done, response));
    }
    /// <summary>
    /// Index 21 with a typed C2GEnterBattleResponse; each Enter variant from 21 to 24 has its own
    /// request and response types.
    /// </summary>
    public override void
      EnterBattle(
        IRpcController controller,
        protocol.C2GEnterBattleRequest request,
        global::System.Action<protocol.C2GEnterBattleResponse> done) {
      uint method_index = 21;
      protocol.C2GEnterBattleResponse response = new protocol.C2GEnterBattleResponse();
      channel.CallMethod<protocol.C2GEnterBattleRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GEnterBattleResponse>(done, response));
    }
    /// <summary>
    /// Index 22 with C2GEnterAsyncBattleRequest and C2GEnterAsyncBattleResponse.
    /// </summary>
    public override void
      EnterAsyncBattle(
        IRpcController controller,
        protocol.C2GEnterAsyncBattleRequest request,
        global::System.Action<protocol.C2GEnterAsyncBattleResponse> done) {
      uint method_index = 22;
      protocol.C2GEnterAsyncBattleResponse response = new protocol.C2GEnterAsyncBattleResponse();
      channel.CallMethod<protocol.C2GEnterAsyncBattleRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GEnterAsyncBattleResponse>(done, response));
    }
    /// <summary>
    /// Index 23 with C2GEnterHeroesWarBattleRequest and its matching typed response.
    /// </summary>
    public override void
      EnterHeroesWarBattle(
        IRpcController controller,
        protocol.C2GEnterHeroesWarBattleRequest request,
        global::System.Action<protocol.C2GEnterHeroesWarBattleResponse> done) {
      uint method_index = 23;
      protocol.C2GEnterHeroesWarBattleResponse response = new protocol.C2GEnterHeroesWarBattleResponse();
      channel.CallMethod<protocol.C2GEnterHeroesWarBattleRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GEnterHeroesWarBattleResponse>(done, response));
    }
    /// <summary>
    /// Index 24 with C2GEnterDynamicBattleRequest and its matching typed response.
    /// </summary>
    public override void
      EnterDynamicBattle(
        IRpcController controller,
        protocol.C2GEnterDynamicBattleRequest request,
        global::System.Action<protocol.C2GEnterDynamicBattleResponse> done) {
      uint method_index = 24;
      protocol.C2GEnterDynamicBattleResponse response = new protocol.C2GEnterDynamicBattleResponse();
      channel.CallMethod<protocol.C2GEnterDynamicBattleRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GEnterDynamicBattleResponse>(done, response));
    }
    /// <summary>
    /// Index 25, and unlike the Void-typed LeaveGame at 29, it returns a typed
    /// C2GLeaveDynamicBattleResponse.
    /// </summary>
    public override void
      LeaveDynamicBattle(
        IRpcController controller,
        protocol.C2GLeaveDynamicBattleRequest request,
        global::System.Action<protocol.C2GLeaveDynamicBattleResponse> done) {
      uint method_index = 25;
      protocol.C2GLeaveDynamicBattleResponse response = new protocol.C2GLeaveDynamicBattleResponse();
      channel.CallMethod<protocol.C2GLeaveDynamicBattleRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GLeaveDynamicBattleResponse>(done, response));
    }
    /// <summary>
    /// Index 26 with a Void response.
    /// </summary>
    public override void
      LoadingProgressReq(
        IRpcController controller,
        protocol.C2GLoadingProgressRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 26;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GLoadingProgressRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 27 with a G2CLoadingProgressNtf request and a Void response.
    /// </summary>
    public override void
      LoadingProgressNtf(
        IRpcController controller,
        protocol.G2CLoadingProgressNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 27;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CLoadingProgressNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 28. The method is named EnterGame but its request type is G2CEnterBattleNtf, so
    /// searching by one name will not find the other.
    /// </summary>
    public override void
      EnterGame(
        IRpcController controller,
        protocol.G2CEnterBattleNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 28;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CEnterBattleNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 29. LeaveGame forwards a G2CLeaveBattleNtf, another case where method and message
    /// names differ.
    /// </summary>
    public override void
      LeaveGame(
        IRpcController controller,
        protocol.G2CLeaveBattleNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 29;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CLeaveBattleNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 30 with a Void response.
    /// </summary>
    public override void
      PlayerOffLineNtf(
        IRpcController controller,
        protocol.G2CPlayerOffLineNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 30;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CPlayerOffLineNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 31; the online notice at 31 and the offline notice at 30 use distinct message types.
    /// </summary>
    public override void
      PlayerOnLineNtf(
        IRpcController controller,
        protocol.G2CPlayerOnLineNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 31;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CPlayerOnLineNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 32. KickOutPlayer has no Ntf suffix, though its request type G2CKickOutPlayerNtf does.
    /// </summary>
    public override void
      KickOutPlayer(
        IRpcController controller,
        protocol.G2CKickOutPlayerNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 32;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CKickOutPlayerNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 33 with a typed C2GReconnectResponse.
    /// </summary>
    public override void
      Reconnect(
        IRpcController controller,
        protocol.C2GReconnectRequest request,
        global::System.Action<protocol.C2GReconnectResponse> done) {
      uint method_index = 33;
      protocol.C2GReconnectResponse response = new protocol.C2GReconnectResponse();
      channel.CallMethod<protocol.C2GReconnectRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GReconnectResponse>(done, response));
    }
    /// <summary>
    /// Index 34 with a typed C2GCanReconnectResponse, separate from Reconnect at index 33.
    /// </summary>
    public override void
      CanReconnect(
        IRpcController controller,
        protocol.C2GCanReconnectRequest request,
        global::System.Action<protocol.C2GCanReconnectResponse> done) {
      uint method_index = 34;
      protocol.C2GCanReconnectResponse response = new protocol.C2GCanReconnectResponse();
      channel.CallMethod<protocol.C2GCanReconnectRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GCanReconnectResponse>(done, response));
    }
    /// <summary>
    /// Index 35 with a Void response.
    /// </summary>
    public override void
      TeamKillScoreNtf(
        IRpcController controller,
        protocol.G2CTeamKillScoreNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 35;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CTeamKillScoreNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 36. Both the request and response types carry the G2C prefix, and the method name is
    /// itself a message-style name.
    /// </summary>
    public override void
      BattleScoreRequest(
        IRpcController controller,
        protocol.G2CBattleScoreRequest request,
        global::System.Action<protocol.G2CBattleScoreResponse> done) {
      uint method_index = 36;
      protocol.G2CBattleScoreResponse response = new protocol.G2CBattleScoreResponse();
      channel.CallMethod<protocol.G2CBattleScoreRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.G2CBattleScoreResponse>(done, response));
    }
    /// <summary>
    /// Index 37 with a Void response.
    /// </summary>
    public override void
      BossDamageNtf(
        IRpcController controller,
        protocol.G2CBossDamageNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 37;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CBossDamageNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 38. Same name as the ReportPing in the relay service stub, but that one uses different
    /// request and response types and its own service and method indices.
    /// </summary>
    public override void
      ReportPing(
        IRpcController controller,
        protocol.C2GPlayerReportPingRequest request,
        global::System.Action<protocol.C2GPlayerReportPingResponse> done) {
      uint method_index = 38;
      protocol.C2GPlayerReportPingResponse response = new protocol.C2GPlayerReportPingResponse();
      channel.CallMethod<protocol.C2GPlayerReportPingRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GPlayerReportPingResponse>(done, response));
    }
    /// <summary>
    /// Index 39. Despite the Get prefix, the response slot is protocol.Void, not a score-bearing
    /// message.
    /// </summary>
    public override void
      GetScore(
        IRpcController controller,
        protocol.C2GGetScoreRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 39;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GGetScoreRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 40 with a Void response.
    /// </summary>
    public override void
      ReportValidationData(
        IRpcController controller,
        protocol.C2GReportValidationDataRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 40;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GReportValidationDataRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 41 with a Void response; it is not tied to Reconnect at 33 by anything in this stub.
    /// </summary>
    public override void
      ReportReconnectData(
        IRpcController controller,
        protocol.C2GReportReconnectDataRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 41;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GReportReconnectDataRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 42 with a Void response.
    /// </summary>
    public override void
      PassStage(
        IRpcController controller,
        protocol.C2GPassStageRequest request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 42;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GPassStageRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 43. The request type C2GMyBuddyKill has no Request suffix and is used as is in both
    /// places.
    /// </summary>
    public override void
      MyBuddyKill(
        IRpcController controller,
        protocol.C2GMyBuddyKill request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 43;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GMyBuddyKill>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 44. BattleChat also uses a message type without a Request suffix, C2GBattleChat.
    /// </summary>
    public override void
      BattleChat(
        IRpcController controller,
        protocol.C2GBattleChat request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 44;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.C2GBattleChat>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 45 with a Void response.
    /// </summary>
    public override void
      BattleChatNtf(
        IRpcController controller,
        protocol.G2CBattleChatNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 45;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CBattleChatNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 46 with a Void response.
    /// </summary>
    public override void
      BuddySelectingNtf(
        IRpcController controller,
        protocol.G2CBuddySelectingNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 46;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CBuddySelectingNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 47. A C2G request is paired with a G2C-prefixed response type, G2CBuddySelectResponse.
    /// </summary>
    public override void
      BuddySelect(
        IRpcController controller,
        protocol.C2GBuddySelectRequest request,
        global::System.Action<protocol.G2CBuddySelectResponse> done) {
      uint method_index = 47;
      protocol.G2CBuddySelectResponse response = new protocol.G2CBuddySelectResponse();
      channel.CallMethod<protocol.C2GBuddySelectRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.G2CBuddySelectResponse>(done, response));
    }
    /// <summary>
    /// Index 48 with a Void response.
    /// </summary>
    public override void
      BuddySelectNtf(
        IRpcController controller,
        protocol.G2CBuddySelectNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 48;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CBuddySelectNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 49, again pairing a C2G request with a G2C-prefixed typed response.
    /// </summary>
    public override void
      BuddySelectFocusPos(
        IRpcController controller,
        protocol.C2GBuddySelectFocusPosRequest request,
        global::System.Action<protocol.G2CBuddySelectFocusPosResponse> done) {
      uint method_index = 49;
      protocol.G2CBuddySelectFocusPosResponse response = new protocol.G2CBuddySelectFocusPosResponse();
      channel.CallMethod<protocol.C2GBuddySelectFocusPosRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.G2CBuddySelectFocusPosResponse>(done, response));
    }
    /// <summary>
    /// Index 50 with a Void response.
    /// </summary>
    public override void
      BuddySelectFocusPosNtf(
        IRpcController controller,
        protocol.G2CBuddySelectFocusPosNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 50;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CBuddySelectFocusPosNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 51 with a typed G2CBuddySelectRandomResponse.
    /// </summary>
    public override void
      BuddySelectRandom(
        IRpcController controller,
        protocol.C2GBuddySelectRandomRequest request,
        global::System.Action<protocol.G2CBuddySelectRandomResponse> done) {
      uint method_index = 51;
      protocol.G2CBuddySelectRandomResponse response = new protocol.G2CBuddySelectRandomResponse();
      channel.CallMethod<protocol.C2GBuddySelectRandomRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.G2CBuddySelectRandomResponse>(done, response));
    }
    /// <summary>
    /// Index 52 with a Void response.
    /// </summary>
    public override void
      BuddySelectRandomNtf(
        IRpcController controller,
        protocol.G2CBuddySelectRandomNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 52;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CBuddySelectRandomNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 53 with a Void response.
    /// </summary>
    public override void
      BuddySelectAllConfirmNtf(
        IRpcController controller,
        protocol.G2CBuddySelectAllConfirmNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 53;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CBuddySelectAllConfirmNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 54. The request type is named C2GBuddySelectConfirmReqest, and that exact spelling is
    /// needed in both the parameter and the generic argument.
    /// </summary>
    public override void
      BuddySelectConfirm(
        IRpcController controller,
        protocol.C2GBuddySelectConfirmReqest request,
        global::System.Action<protocol.G2CBuddySelectConfirmResponse> done) {
      uint method_index = 54;
      protocol.G2CBuddySelectConfirmResponse response = new protocol.G2CBuddySelectConfirmResponse();
      channel.CallMethod<protocol.C2GBuddySelectConfirmReqest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.G2CBuddySelectConfirmResponse>(done, response));
    }
    /// <summary>
    /// Index 55 with a Void response.
    /// </summary>
    public override void
      BuddySelectConfirmNtf(
        IRpcController controller,
        protocol.G2CBuddySelectConfirmNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 55;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CBuddySelectConfirmNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 56. The method name is GateSelect while its messages are C2GSelectGateRequest and
    /// G2CSelectGateResponse.
    /// </summary>
    public override void
      GateSelect(
        IRpcController controller,
        protocol.C2GSelectGateRequest request,
        global::System.Action<protocol.G2CSelectGateResponse> done) {
      uint method_index = 56;
      protocol.G2CSelectGateResponse response = new protocol.G2CSelectGateResponse();
      channel.CallMethod<protocol.C2GSelectGateRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.G2CSelectGateResponse>(done, response));
    }
    /// <summary>
    /// Index 57. As with GateSelect, the message names reverse the word order of the method name.
    /// </summary>
    public override void
      ArtifactSelect(
        IRpcController controller,
        protocol.C2GSelectArtifactRequest request,
        global::System.Action<protocol.G2CSelectArtifactResponse> done) {
      uint method_index = 57;
      protocol.G2CSelectArtifactResponse response = new protocol.G2CSelectArtifactResponse();
      channel.CallMethod<protocol.C2GSelectArtifactRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.G2CSelectArtifactResponse>(done, response));
    }
    /// <summary>
    /// Index 58 with a Void response.
    /// </summary>
    public override void
      ArtifactSelectNtf(
        IRpcController controller,
        protocol.G2CArtifactSelectNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 58;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CArtifactSelectNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 59 with a Void response.
    /// </summary>
    public override void
      MapSelectingNtf(
        IRpcController controller,
        protocol.G2CMapSelectingNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 59;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CMapSelectingNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 60. MapSelect's response type is C2G-prefixed, unlike the G2C-prefixed response of
    /// BuddySelect at 47.
    /// </summary>
    public override void
      MapSelect(
        IRpcController controller,
        protocol.C2GMapSelectRequest request,
        global::System.Action<protocol.C2GMapSelectResponse> done) {
      uint method_index = 60;
      protocol.C2GMapSelectResponse response = new protocol.C2GMapSelectResponse();
      channel.CallMethod<protocol.C2GMapSelectRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GMapSelectResponse>(done, response));
    }
    /// <summary>
    /// Index 61 with a Void response.
    /// </summary>
    public override void
      MapSelectNtf(
        IRpcController controller,
        protocol.G2CMapSelectNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 61;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CMapSelectNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 62 with a typed C2GMapSelectFocusPosResponse.
    /// </summary>
    public override void
      MapSelectFocusPos(
        IRpcController controller,
        protocol.C2GMapSelectFocusPosRequest request,
        global::System.Action<protocol.C2GMapSelectFocusPosResponse> done) {
      uint method_index = 62;
      protocol.C2GMapSelectFocusPosResponse response = new protocol.C2GMapSelectFocusPosResponse();
      channel.CallMethod<protocol.C2GMapSelectFocusPosRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GMapSelectFocusPosResponse>(done, response));
    }
    /// <summary>
    /// Index 63 with a Void response.
    /// </summary>
    public override void
      MapSelectFocusPosNtf(
        IRpcController controller,
        protocol.G2CMapSelectFocusPosNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 63;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CMapSelectFocusPosNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 64. The spelling Finaly is part of both the method and message names and is used as it
    /// stands.
    /// </summary>
    public override void
      BuddySelectWaitFinaly(
        IRpcController controller,
        protocol.G2CBuddySelectWaitFinalyNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 64;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CBuddySelectWaitFinalyNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 65, forwarding G2CMapSelectWaitFinalyNtf with a Void response.
    /// </summary>
    public override void
      MapSelectWaitFinaly(
        IRpcController controller,
        protocol.G2CMapSelectWaitFinalyNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 65;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CMapSelectWaitFinalyNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 66 with a typed C2GFrameLogResponse.
    /// </summary>
    public override void
      FrameLog(
        IRpcController controller,
        protocol.C2GFrameLogRequest request,
        global::System.Action<protocol.C2GFrameLogResponse> done) {
      uint method_index = 66;
      protocol.C2GFrameLogResponse response = new protocol.C2GFrameLogResponse();
      channel.CallMethod<protocol.C2GFrameLogRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GFrameLogResponse>(done, response));
    }
    /// <summary>
    /// Index 67 with a typed C2GFrameCheckReportResponse.
    /// </summary>
    public override void
      FrameCheckReport(
        IRpcController controller,
        protocol.C2GFrameCheckReportRequest request,
        global::System.Action<protocol.C2GFrameCheckReportResponse> done) {
      uint method_index = 67;
      protocol.C2GFrameCheckReportResponse response = new protocol.C2GFrameCheckReportResponse();
      channel.CallMethod<protocol.C2GFrameCheckReportRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GFrameCheckReportResponse>(done, response));
    }
    /// <summary>
    /// Index 68 with a Void response.
    /// </summary>
    public override void
      GiveUpNtf(
        IRpcController controller,
        protocol.G2CGiveUpNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 68;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CGiveUpNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
    /// <summary>
    /// Index 69 with a typed C2GReportBattleEndResponse.
    /// </summary>
    public override void
      ReportBattleEnd(
        IRpcController controller,
        protocol.C2GReportBattleEndRequest request,
        global::System.Action<protocol.C2GReportBattleEndResponse> done) {
      uint method_index = 69;
      protocol.C2GReportBattleEndResponse response = new protocol.C2GReportBattleEndResponse();
      channel.CallMethod<protocol.C2GReportBattleEndRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2GReportBattleEndResponse>(done, response));
    }
    /// <summary>
    /// Index 70, the highest method index in this stub, forwarding G2CFrameUnSyncNtf with a Void
    /// response.
    /// </summary>
    public override void
      FrameUnSyncNtf(
        IRpcController controller,
        protocol.G2CFrameUnSyncNtf request,
        global::System.Action<protocol.Void> done) {
      uint method_index = 70;
      protocol.Void response = new protocol.Void();
      channel.CallMethod<protocol.G2CFrameUnSyncNtf>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.Void>(done, response));
    }
  }
  #endregion

  #endregion

}
