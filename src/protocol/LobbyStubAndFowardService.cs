#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace protocol
{
#region Services
/// <summary>
/// Client stub for the lobby service. Each method sends one call through the channel with a fixed
/// method number from 0 to 69, and the number is the only thing that tells the server which method
/// is meant. Keep the numbers in step with the server: renumbering, reordering or reusing one sends
/// the request to a different handler. service_index comes from the base class, and its value is
/// set there.
/// </summary>
public class C2SLobbyService_Stub : global::protocol.C2SLobbyService
{
  private readonly IRpcChannel channel;
  /// <summary>
  /// The channel is stored as given and used for every call. A null channel is not rejected here;
  /// it only fails when the first method calls CallMethod.
  /// </summary>
  public C2SLobbyService_Stub(IRpcChannel channel)
  {
    this.channel = channel;
  }

  public IRpcChannel Channel { get { return channel; } }

    #region Methods

      /// <summary>
      ///查询房间信息
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyRoomInfoListRequest </param>
      /// <param name="done"> C2SLobbyRoomInfoListResponse </param>
      public override void RoomInfoList(IRpcController controller, global::protocol.C2SLobbyRoomInfoListRequest request, global::System.Action<global::protocol.C2SLobbyRoomInfoListResponse> done)
      {
        // The method number is the only way the server tells this call apart within the service.
        // Every method that follows uses the next number in order.
        uint method_index = 0u;
        // The response object is created empty before the call. The callback wrapper is built
        // around this same instance, so the channel fills it in and then hands it to done.
        global::protocol.C2SLobbyRoomInfoListResponse output = new global::protocol.C2SLobbyRoomInfoListResponse();
        // GeneralizeCallback adapts the typed done callback to the channel's general signature,
        // bound to the output object created above.
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyRoomInfoListResponse>(done, output));
      }

      /// <summary>
      ///创建大厅房间
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyCreateLobbyRoomRequest </param>
      /// <param name="done"> C2SLobbyCreateLobbyRoomResponse </param>
      public override void CreateLobbyRoom(IRpcController controller, global::protocol.C2SLobbyCreateLobbyRoomRequest request, global::System.Action<global::protocol.C2SLobbyCreateLobbyRoomResponse> done)
      {
        uint method_index = 1u;
        global::protocol.C2SLobbyCreateLobbyRoomResponse output = new global::protocol.C2SLobbyCreateLobbyRoomResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyCreateLobbyRoomResponse>(done, output));
      }

      /// <summary>
      ///退出大厅房间
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyLeaveLobbyRoomRequest </param>
      /// <param name="done"> C2SLobbyLeaveLobbyRoomResponse </param>
      public override void LeaveLobbyRoom(IRpcController controller, global::protocol.C2SLobbyLeaveLobbyRoomRequest request, global::System.Action<global::protocol.C2SLobbyLeaveLobbyRoomResponse> done)
      {
        uint method_index = 2u;
        global::protocol.C2SLobbyLeaveLobbyRoomResponse output = new global::protocol.C2SLobbyLeaveLobbyRoomResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyLeaveLobbyRoomResponse>(done, output));
      }

      /// <summary>
      ///加入大厅房间
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyJoinLobbyRoomRequest </param>
      /// <param name="done"> C2SLobbyJoinLobbyRoomResponse </param>
      public override void JoinLobbyRoom(IRpcController controller, global::protocol.C2SLobbyJoinLobbyRoomRequest request, global::System.Action<global::protocol.C2SLobbyJoinLobbyRoomResponse> done)
      {
        uint method_index = 3u;
        global::protocol.C2SLobbyJoinLobbyRoomResponse output = new global::protocol.C2SLobbyJoinLobbyRoomResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyJoinLobbyRoomResponse>(done, output));
      }

      /// <summary>
      ///大厅房间信息推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyRoomInfoNtf </param>
      /// <param name="done"> Void </param>
      public override void RoomInfoNtf(IRpcController controller, global::protocol.S2CLobbyRoomInfoNtf request, global::System.Action<global::protocol.Void> done)
      {
        // Server notifications like this one still have a client-side stub with its own number.
        // The number must stay reserved even if the client never sends it.
        uint method_index = 4u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///好友邀请接口
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyInviteRequest </param>
      /// <param name="done"> C2SLobbyInviteResponse </param>
      public override void Invite(IRpcController controller, global::protocol.C2SLobbyInviteRequest request, global::System.Action<global::protocol.C2SLobbyInviteResponse> done)
      {
        uint method_index = 5u;
        global::protocol.C2SLobbyInviteResponse output = new global::protocol.C2SLobbyInviteResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyInviteResponse>(done, output));
      }

      /// <summary>
      ///被邀请信息推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyInvitedNtf </param>
      /// <param name="done"> Void </param>
      public override void InvitedNtf(IRpcController controller, global::protocol.S2CLobbyInvitedNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 6u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///回复邀请
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyReplyInviteRequest </param>
      /// <param name="done"> C2SLobbyReplyInviteResponse </param>
      public override void ReplyInvite(IRpcController controller, global::protocol.C2SLobbyReplyInviteRequest request, global::System.Action<global::protocol.C2SLobbyReplyInviteResponse> done)
      {
        uint method_index = 7u;
        global::protocol.C2SLobbyReplyInviteResponse output = new global::protocol.C2SLobbyReplyInviteResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyReplyInviteResponse>(done, output));
      }

      /// <summary>
      ///拒绝邀请推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyRefuseInviteNtf </param>
      /// <param name="done"> Void </param>
      public override void RefuseInviteNtf(IRpcController controller, global::protocol.S2CLobbyRefuseInviteNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 8u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///大厅房间新增玩家通知
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyLobbyRoomAddMemberNtf </param>
      /// <param name="done"> Void </param>
      public override void AddMemberNtf(IRpcController controller, global::protocol.S2CLobbyLobbyRoomAddMemberNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 9u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///大厅房间移除玩家通知
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyLobbyRoomRemoveMemberNtf </param>
      /// <param name="done"> Void </param>
      public override void RemoveMemberNtf(IRpcController controller, global::protocol.S2CLobbyLobbyRoomRemoveMemberNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 10u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///进入大厅房间返回
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyEnterLobbyRoomNtf </param>
      /// <param name="done"> Void </param>
      public override void EnterLobbyRoomNtf(IRpcController controller, global::protocol.S2CLobbyEnterLobbyRoomNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 11u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///准备，不准备请求
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyReadyRequest </param>
      /// <param name="done"> C2SLobbyReadyResponse </param>
      public override void Ready(IRpcController controller, global::protocol.C2SLobbyReadyRequest request, global::System.Action<global::protocol.C2SLobbyReadyResponse> done)
      {
        uint method_index = 12u;
        global::protocol.C2SLobbyReadyResponse output = new global::protocol.C2SLobbyReadyResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyReadyResponse>(done, output));
      }

      /// <summary>
      ///调整阵营，救场与恢复
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyChangeCampRequest </param>
      /// <param name="done"> C2SLobbyChangeCampResponse </param>
      public override void ChangeCamp(IRpcController controller, global::protocol.C2SLobbyChangeCampRequest request, global::System.Action<global::protocol.C2SLobbyChangeCampResponse> done)
      {
        uint method_index = 13u;
        global::protocol.C2SLobbyChangeCampResponse output = new global::protocol.C2SLobbyChangeCampResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyChangeCampResponse>(done, output));
      }

      /// <summary>
      ///调整阵营推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyChangeCampNtf </param>
      /// <param name="done"> Void </param>
      public override void ChangeCampNtf(IRpcController controller, global::protocol.S2CLobbyChangeCampNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 14u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///队长开始战斗
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyStartFightRequest </param>
      /// <param name="done"> C2SLobbyStartFightResponse </param>
      public override void StartFight(IRpcController controller, global::protocol.C2SLobbyStartFightRequest request, global::System.Action<global::protocol.C2SLobbyStartFightResponse> done)
      {
        uint method_index = 15u;
        global::protocol.C2SLobbyStartFightResponse output = new global::protocol.C2SLobbyStartFightResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyStartFightResponse>(done, output));
      }

      /// <summary>
      ///队长开始战斗推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyStartFightNtf </param>
      /// <param name="done"> Void </param>
      public override void StartFightNtf(IRpcController controller, global::protocol.S2CLobbyStartFightNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 16u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///房主踢人
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyKickRequest </param>
      /// <param name="done"> Void </param>
      public override void Kick(IRpcController controller, global::protocol.C2SLobbyKickRequest request, global::System.Action<global::protocol.Void> done)
      {
        // Kick answers with Void rather than a response message of its own, so done receives no
        // result data.
        uint method_index = 17u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///被踢推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyKickedNtf </param>
      /// <param name="done"> Void </param>
      public override void KickedNtf(IRpcController controller, global::protocol.S2CLobbyKickedNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 18u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///切换匹配请求
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyChangeMatchRequest </param>
      /// <param name="done"> C2SLobbyChangeMatchResponse </param>
      public override void ChangeMatch(IRpcController controller, global::protocol.C2SLobbyChangeMatchRequest request, global::System.Action<global::protocol.C2SLobbyChangeMatchResponse> done)
      {
        uint method_index = 19u;
        global::protocol.C2SLobbyChangeMatchResponse output = new global::protocol.C2SLobbyChangeMatchResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyChangeMatchResponse>(done, output));
      }

      /// <summary>
      ///快速匹配
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyQuickJoinLobbyRoomRequest </param>
      /// <param name="done"> C2SLobbyQuickJoinLobbyRoomResponse </param>
      public override void QuickJoinLobbyRoom(IRpcController controller, global::protocol.C2SLobbyQuickJoinLobbyRoomRequest request, global::System.Action<global::protocol.C2SLobbyQuickJoinLobbyRoomResponse> done)
      {
        uint method_index = 20u;
        global::protocol.C2SLobbyQuickJoinLobbyRoomResponse output = new global::protocol.C2SLobbyQuickJoinLobbyRoomResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyQuickJoinLobbyRoomResponse>(done, output));
      }

      /// <summary>
      ///修改击杀限制
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyChangeFightScoreLimitRequest </param>
      /// <param name="done"> C2SLobbyChangeFightScoreLimitResponse </param>
      public override void ChangeFightScoreLimit(IRpcController controller, global::protocol.C2SLobbyChangeFightScoreLimitRequest request, global::System.Action<global::protocol.C2SLobbyChangeFightScoreLimitResponse> done)
      {
        uint method_index = 21u;
        global::protocol.C2SLobbyChangeFightScoreLimitResponse output = new global::protocol.C2SLobbyChangeFightScoreLimitResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyChangeFightScoreLimitResponse>(done, output));
      }

      /// <summary>
      ///修改难度请求
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyChangeLevelRequest </param>
      /// <param name="done"> C2SLobbyChangeLevelResponse </param>
      public override void ChangeLevel(IRpcController controller, global::protocol.C2SLobbyChangeLevelRequest request, global::System.Action<global::protocol.C2SLobbyChangeLevelResponse> done)
      {
        uint method_index = 22u;
        global::protocol.C2SLobbyChangeLevelResponse output = new global::protocol.C2SLobbyChangeLevelResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyChangeLevelResponse>(done, output));
      }

      /// <summary>
      ///修改难度推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyChangeLevelNtf </param>
      /// <param name="done"> Void </param>
      public override void ChangeLevelNtf(IRpcController controller, global::protocol.S2CLobbyChangeLevelNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 23u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///购买战斗次数
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyBuyTimesRequest </param>
      /// <param name="done"> C2SLobbyBuyTimesResponse </param>
      public override void BuyTimes(IRpcController controller, global::protocol.C2SLobbyBuyTimesRequest request, global::System.Action<global::protocol.C2SLobbyBuyTimesResponse> done)
      {
        uint method_index = 24u;
        global::protocol.C2SLobbyBuyTimesResponse output = new global::protocol.C2SLobbyBuyTimesResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyBuyTimesResponse>(done, output));
      }

      /// <summary>
      ///点赞匹配
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SBuddyUpRequest </param>
      /// <param name="done"> C2SBuddyUpResponse </param>
      public override void BuddyUp(IRpcController controller, global::protocol.C2SBuddyUpRequest request, global::System.Action<global::protocol.C2SBuddyUpResponse> done)
      {
        uint method_index = 25u;
        global::protocol.C2SBuddyUpResponse output = new global::protocol.C2SBuddyUpResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SBuddyUpResponse>(done, output));
      }

      /// <summary>
      ///走位请求
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyMoveRequest </param>
      /// <param name="done"> Void </param>
      public override void Move(IRpcController controller, global::protocol.C2SLobbyMoveRequest request, global::System.Action<global::protocol.Void> done)
      {
        // Move answers with Void, like Kick, so done carries no result.
        uint method_index = 26u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///走位推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyMoveNtf </param>
      /// <param name="done"> Void </param>
      public override void MoveNtf(IRpcController controller, global::protocol.S2CLobbyMoveNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 27u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///观战
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbySwitchWatchRequest </param>
      /// <param name="done"> C2SLobbySwitchWatchResponse </param>
      public override void SwitchWatch(IRpcController controller, global::protocol.C2SLobbySwitchWatchRequest request, global::System.Action<global::protocol.C2SLobbySwitchWatchResponse> done)
      {
        uint method_index = 28u;
        global::protocol.C2SLobbySwitchWatchResponse output = new global::protocol.C2SLobbySwitchWatchResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbySwitchWatchResponse>(done, output));
      }

      /// <summary>
      ///观战推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbySwitchWatchNtf </param>
      /// <param name="done"> Void </param>
      public override void SwitchWatchNtf(IRpcController controller, global::protocol.S2CLobbySwitchWatchNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 29u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///战斗开始准备中
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyReadyFightNtf </param>
      /// <param name="done"> Void </param>
      public override void ReadyFightNtf(IRpcController controller, global::protocol.S2CLobbyReadyFightNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 30u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///检查房间存在否
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyCheckRoomRequest </param>
      /// <param name="done"> C2SLobbyCheckRoomResponse </param>
      public override void CheckRoom(IRpcController controller, global::protocol.C2SLobbyCheckRoomRequest request, global::System.Action<global::protocol.C2SLobbyCheckRoomResponse> done)
      {
        uint method_index = 31u;
        global::protocol.C2SLobbyCheckRoomResponse output = new global::protocol.C2SLobbyCheckRoomResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyCheckRoomResponse>(done, output));
      }

      /// <summary>
      ///换队长
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyChangeLeaderRequest </param>
      /// <param name="done"> C2SLobbyChangeLeaderResponse </param>
      public override void ChangeLeader(IRpcController controller, global::protocol.C2SLobbyChangeLeaderRequest request, global::System.Action<global::protocol.C2SLobbyChangeLeaderResponse> done)
      {
        uint method_index = 32u;
        global::protocol.C2SLobbyChangeLeaderResponse output = new global::protocol.C2SLobbyChangeLeaderResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyChangeLeaderResponse>(done, output));
      }

      /// <summary>
      ///换队长推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyChangeLeaderNtf </param>
      /// <param name="done"> Void </param>
      public override void ChangeLeaderNtf(IRpcController controller, global::protocol.S2CLobbyChangeLeaderNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 33u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///转移阵营
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbySwitchCampRequest </param>
      /// <param name="done"> C2SLobbySwitchCampResponse </param>
      public override void SwitchCamp(IRpcController controller, global::protocol.C2SLobbySwitchCampRequest request, global::System.Action<global::protocol.C2SLobbySwitchCampResponse> done)
      {
        uint method_index = 34u;
        global::protocol.C2SLobbySwitchCampResponse output = new global::protocol.C2SLobbySwitchCampResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbySwitchCampResponse>(done, output));
      }

      /// <summary>
      ///转移阵营推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbySwitchCampNtf </param>
      /// <param name="done"> Void </param>
      public override void SwitchCampNtf(IRpcController controller, global::protocol.S2CLobbySwitchCampNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 35u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///锁定房间
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbySetLockRequest </param>
      /// <param name="done"> C2SLobbySetLockResponse </param>
      public override void SetLock(IRpcController controller, global::protocol.C2SLobbySetLockRequest request, global::System.Action<global::protocol.C2SLobbySetLockResponse> done)
      {
        uint method_index = 36u;
        global::protocol.C2SLobbySetLockResponse output = new global::protocol.C2SLobbySetLockResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbySetLockResponse>(done, output));
      }

      /// <summary>
      ///锁定房间推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbySetLockNtf </param>
      /// <param name="done"> Void </param>
      public override void SetLockNtf(IRpcController controller, global::protocol.S2CLobbySetLockNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 37u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///获取房间状态
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyGetRoomInfoRequest </param>
      /// <param name="done"> C2SLobbyGetRoomInfoResponse </param>
      public override void GetRoomInfo(IRpcController controller, global::protocol.C2SLobbyGetRoomInfoRequest request, global::System.Action<global::protocol.C2SLobbyGetRoomInfoResponse> done)
      {
        uint method_index = 38u;
        global::protocol.C2SLobbyGetRoomInfoResponse output = new global::protocol.C2SLobbyGetRoomInfoResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyGetRoomInfoResponse>(done, output));
      }

      /// <summary>
      ///观战进入请求
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyWatchEnterRequest </param>
      /// <param name="done"> C2SLobbyWatchEnterResponse </param>
      public override void WatchEnter(IRpcController controller, global::protocol.C2SLobbyWatchEnterRequest request, global::System.Action<global::protocol.C2SLobbyWatchEnterResponse> done)
      {
        uint method_index = 39u;
        global::protocol.C2SLobbyWatchEnterResponse output = new global::protocol.C2SLobbyWatchEnterResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyWatchEnterResponse>(done, output));
      }

      /// <summary>
      ///添加观战推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyAddWatcherNtf </param>
      /// <param name="done"> Void </param>
      public override void AddWatcherNtf(IRpcController controller, global::protocol.S2CLobbyAddWatcherNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 40u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///移除观战推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyRemoveWatcherNtf </param>
      /// <param name="done"> Void </param>
      public override void RemoveWatcherNtf(IRpcController controller, global::protocol.S2CLobbyRemoveWatcherNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 41u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///准备推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyReadyNtf </param>
      /// <param name="done"> Void </param>
      public override void ReadyNtf(IRpcController controller, global::protocol.S2CLobbyReadyNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 42u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///修改大厅房间名推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyChangeRoomNameNtf </param>
      /// <param name="done"> Void </param>
      public override void ChangeRoomNameNtf(IRpcController controller, global::protocol.S2CLobbyChangeRoomNameNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 43u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///查询大厅房间状态
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyBattleStatusRequest </param>
      /// <param name="done"> C2SLobbyBattleStatusResponse </param>
      public override void GetBattleStatus(IRpcController controller, global::protocol.C2SLobbyBattleStatusRequest request, global::System.Action<global::protocol.C2SLobbyBattleStatusResponse> done)
      {
        uint method_index = 44u;
        global::protocol.C2SLobbyBattleStatusResponse output = new global::protocol.C2SLobbyBattleStatusResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyBattleStatusResponse>(done, output));
      }

      /// <summary>
      ///大厅房间状态推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyBattleStatusNtf </param>
      /// <param name="done"> Void </param>
      public override void BattleStatusNtf(IRpcController controller, global::protocol.S2CLobbyBattleStatusNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 45u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///小队角色选择
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyBuddySelectingNtf </param>
      /// <param name="done"> Void </param>
      public override void BuddySelectingNtf(IRpcController controller, global::protocol.S2CLobbyBuddySelectingNtf request, global::System.Action<global::protocol.Void> done)
      {
        // Method numbers 46 and 47 have the same summary but take different request types. Only
        // the number sent keeps the two calls apart.
        uint method_index = 46u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///小队角色选择
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyBuddySelectNtf </param>
      /// <param name="done"> Void </param>
      public override void BuddySelectNtf(IRpcController controller, global::protocol.S2CLobbyBuddySelectNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 47u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///小队角色选择同步位置
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyBuddySelectFocusPosNtf </param>
      /// <param name="done"> Void </param>
      public override void BuddySelectFocusPosNtf(IRpcController controller, global::protocol.S2CLobbyBuddySelectFocusPosNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 48u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///小队角色随机推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyBuddySelectRandomNtf </param>
      /// <param name="done"> Void </param>
      public override void BuddySelectRandomNtf(IRpcController controller, global::protocol.S2CLobbyBuddySelectRandomNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 49u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///小队角色全员确认
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyBuddySelectAllConfirmNtf </param>
      /// <param name="done"> Void </param>
      public override void BuddySelectAllConfirmNtf(IRpcController controller, global::protocol.S2CLobbyBuddySelectAllConfirmNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 50u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///单人角色选择确认
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyBuddySelectConfirmNtf </param>
      /// <param name="done"> Void </param>
      public override void BuddySelectConfirmNtf(IRpcController controller, global::protocol.S2CLobbyBuddySelectConfirmNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 51u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///关卡选择中推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyMapSelectingNtf </param>
      /// <param name="done"> Void </param>
      public override void MapSelectingNtf(IRpcController controller, global::protocol.S2CLobbyMapSelectingNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 52u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///关卡选择推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyMapSelectNtf </param>
      /// <param name="done"> Void </param>
      public override void MapSelectNtf(IRpcController controller, global::protocol.S2CLobbyMapSelectNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 53u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///关卡选择推送同步位置
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyMapSelectFocusPosNtf </param>
      /// <param name="done"> Void </param>
      public override void MapSelectFocusPosNtf(IRpcController controller, global::protocol.S2CLobbyMapSelectFocusPosNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 54u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///小队角色倒计时
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyBuddySelectWaitFinallyNtf </param>
      /// <param name="done"> Void </param>
      public override void BuddySelectWaitFinally(IRpcController controller, global::protocol.S2CLobbyBuddySelectWaitFinallyNtf request, global::System.Action<global::protocol.Void> done)
      {
        // The method name leaves out the Ntf suffix, but number 55 and the request type
        // S2CLobbyBuddySelectWaitFinallyNtf are what identify this call on the wire.
        uint method_index = 55u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///关卡选择倒计时
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyMapSelectWaitFinallyNtf </param>
      /// <param name="done"> Void </param>
      public override void MapSelectWaitFinally(IRpcController controller, global::protocol.S2CLobbyMapSelectWaitFinallyNtf request, global::System.Action<global::protocol.Void> done)
      {
        // Number 56 sits next to 55 and pairs with it: one countdown is for character selection
        // and the other for map selection.
        uint method_index = 56u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///开始战斗推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyStartFightToWatcherNtf </param>
      /// <param name="done"> Void </param>
      public override void StartFightToWatcherNtf(IRpcController controller, global::protocol.S2CLobbyStartFightToWatcherNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 57u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///加载界面进度推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyLoadingProgressNtf </param>
      /// <param name="done"> Void </param>
      public override void LoadingProgressNtf(IRpcController controller, global::protocol.S2CLobbyLoadingProgressNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 58u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///点赞
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SThumbsUpRequest </param>
      /// <param name="done"> C2SThumbsUpResponse </param>
      public override void ThumbsUp(IRpcController controller, global::protocol.C2SThumbsUpRequest request, global::System.Action<global::protocol.C2SThumbsUpResponse> done)
      {
        uint method_index = 59u;
        global::protocol.C2SThumbsUpResponse output = new global::protocol.C2SThumbsUpResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SThumbsUpResponse>(done, output));
      }

      /// <summary>
      ///获取房间热度值
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyGetRoomHeatInfoRequest </param>
      /// <param name="done"> C2SLobbyGetRoomHeatInfoResponse </param>
      public override void GetRoomHeatInfo(IRpcController controller, global::protocol.C2SLobbyGetRoomHeatInfoRequest request, global::System.Action<global::protocol.C2SLobbyGetRoomHeatInfoResponse> done)
      {
        uint method_index = 60u;
        global::protocol.C2SLobbyGetRoomHeatInfoResponse output = new global::protocol.C2SLobbyGetRoomHeatInfoResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyGetRoomHeatInfoResponse>(done, output));
      }

      /// <summary>
      ///点赞匹配推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyBuddyUpNtf </param>
      /// <param name="done"> Void </param>
      public override void BuddyUpNtf(IRpcController controller, global::protocol.S2CLobbyBuddyUpNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 61u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///修改击杀限制推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyChangeFightScoreLimitNtf </param>
      /// <param name="done"> Void </param>
      public override void ChangeFightScoreLimitNtf(IRpcController controller, global::protocol.S2CLobbyChangeFightScoreLimitNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 62u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///在线匹配通知
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyMatchStartNtf </param>
      /// <param name="done"> Void </param>
      public override void MatchStartNtf(IRpcController controller, global::protocol.S2CLobbyMatchStartNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 63u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///匹配到人通知
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyMatchEndNtf </param>
      /// <param name="done"> Void </param>
      public override void MatchEndNtf(IRpcController controller, global::protocol.S2CLobbyMatchEndNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 64u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///催促房间成员准备
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyRemindReadyRequest </param>
      /// <param name="done"> Void </param>
      public override void RemindReady(IRpcController controller, global::protocol.C2SLobbyRemindReadyRequest request, global::System.Action<global::protocol.Void> done)
      {
        // RemindReady answers with Void, so the caller gets no confirmation data back in done.
        uint method_index = 65u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///催促房间成员准备推送
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyRemindReadyNtf </param>
      /// <param name="done"> Void </param>
      public override void RemindReadyNtf(IRpcController controller, global::protocol.S2CLobbyRemindReadyNtf request, global::System.Action<global::protocol.Void> done)
      {
        uint method_index = 66u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///开始匹配请求
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyStartMatchRequest </param>
      /// <param name="done"> C2SLobbyStartMatchResponse </param>
      public override void StartMatch(IRpcController controller, global::protocol.C2SLobbyStartMatchRequest request, global::System.Action<global::protocol.C2SLobbyStartMatchResponse> done)
      {
        uint method_index = 67u;
        global::protocol.C2SLobbyStartMatchResponse output = new global::protocol.C2SLobbyStartMatchResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyStartMatchResponse>(done, output));
      }

      /// <summary>
      ///取消匹配
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> C2SLobbyCancelMatchRequest </param>
      /// <param name="done"> C2SLobbyCancelMatchResponse </param>
      public override void CancelMatch(IRpcController controller, global::protocol.C2SLobbyCancelMatchRequest request, global::System.Action<global::protocol.C2SLobbyCancelMatchResponse> done)
      {
        uint method_index = 68u;
        global::protocol.C2SLobbyCancelMatchResponse output = new global::protocol.C2SLobbyCancelMatchResponse();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.C2SLobbyCancelMatchResponse>(done, output));
      }

      /// <summary>
      ///取消匹配通知
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CLobbyCancelMatchNtf </param>
      /// <param name="done"> Void </param>
      public override void CancelMatchNtf(IRpcController controller, global::protocol.S2CLobbyCancelMatchNtf request, global::System.Action<global::protocol.Void> done)
      {
        // Number 69 is the last lobby method. A new method would take 70, and the existing numbers
        // stay untouched.
        uint method_index = 69u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

    #endregion
}
/// <summary>
/// Base class for the in-room service. The two virtual handlers do nothing by default, so an
/// incoming call with no override is accepted and then dropped. Subclasses override the handlers to
/// act on incoming notifications. The stub overrides them to send the call out instead.
/// </summary>
public class C2SFowardService : IService
{
  public C2SFowardService()
  {
    // Every call this service makes or receives is addressed by this service number together with
    // a method number. Both stub methods inherit it, so changing it moves the whole service.
    this.service_index = 33u;
  }

  public virtual void InRoomPutOnBuddyNtf(IRpcController controller, global::protocol.S2CInRoomPutBuddyNtf request, global::System.Action<global::protocol.Void> done)
  {
  }
  public virtual void InRoomChgGateItemNtf(IRpcController controller, global::protocol.S2CInRoomChgGateItemNtf request, global::System.Action<global::protocol.Void> done)
  {
  }

  /// <summary>
  /// Routes an incoming call to the handler for its method number: 0 goes to InRoomPutOnBuddyNtf
  /// and 1 to InRoomChgGateItemNtf. The request is cast to that method's message type, so a request
  /// of the wrong type throws InvalidCastException before the handler runs. Any other number throws
  /// InvalidOperationException. The numbers here must match the ones the stub sends and the ones in
  /// both prototype switches.
  /// </summary>
  public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done) {
    switch (method_index) {
      case 0:
        InRoomPutOnBuddyNtf(controller, (global::protocol.S2CInRoomPutBuddyNtf)request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
        break;
      case 1:
        InRoomChgGateItemNtf(controller, (global::protocol.S2CInRoomChgGateItemNtf)request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
        break;
      default:
        // Reached only for a method number outside 0 and 1. The call fails with an exception
        // instead of being ignored.
        throw new global::System.InvalidOperationException("Can't get here");
    }
  }

  /// <summary>
  /// Returns a new, empty request message for a method number, so an incoming payload can be
  /// deserialized into the right type before CallMethod casts it. Cases 0 and 1 must return the
  /// same types that CallMethod casts to, or the cast there fails. An unknown number throws instead
  /// of returning null.
  /// </summary>
  public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index) {
    switch (method_index) {
      case 0:
        return new global::protocol.S2CInRoomPutBuddyNtf();
      case 1:
        return new global::protocol.S2CInRoomChgGateItemNtf();
      default:
        throw new global::System.InvalidOperationException("Can't get here");
    }
  }

  /// <summary>
  /// Returns a new, empty response message for a method number. Both methods here answer with Void,
  /// so the two cases build the same type. An unknown number throws instead of returning null.
  /// </summary>
  public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index) {
    switch (method_index) {
      case 0:
        return new global::protocol.Void();
      case 1:
        return new global::protocol.Void();
      default:
        throw new global::System.InvalidOperationException("Can't get here");
    }
  }

  /// <summary>
  /// Builds a stub bound to the given channel. Each call builds a new stub, and the stub keeps this
  /// channel for its whole life.
  /// </summary>
  public static C2SFowardService_Stub CreateStub(IRpcChannel channel)
  {
    return new C2SFowardService_Stub(channel);
  }
}
/// <summary>
/// Client stub for the in-room service. Each override sends its call to the server through the
/// channel instead of handling it locally. It inherits service number 33 from the base constructor.
/// </summary>
public class C2SFowardService_Stub : global::protocol.C2SFowardService
{
  private readonly IRpcChannel channel;
  /// <summary>
  /// The channel is stored as given, and every call goes through it. A null channel fails only on
  /// the first call.
  /// </summary>
  public C2SFowardService_Stub(IRpcChannel channel)
  {
    this.channel = channel;
  }

  public IRpcChannel Channel { get { return channel; } }

    #region Methods

      /// <summary>
      ///播报一个英雄的上场信息
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CInRoomPutBuddyNtf </param>
      /// <param name="done"> Void </param>
      public override void InRoomPutOnBuddyNtf(IRpcController controller, global::protocol.S2CInRoomPutBuddyNtf request, global::System.Action<global::protocol.Void> done)
      {
        // Number 0 must match case 0 in the base class switches, which cast the request to
        // S2CInRoomPutBuddyNtf.
        uint method_index = 0u;
        global::protocol.Void output = new global::protocol.Void();
        // service_index here is the 33 set in the base constructor, which this stub inherits.
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

      /// <summary>
      ///主场景 通知关卡物品开关状态变化
      /// </summary>
      /// <param name="controller"> controller </param>
      /// <param name="request"> S2CInRoomChgGateItemNtf </param>
      /// <param name="done"> Void </param>
      public override void InRoomChgGateItemNtf(IRpcController controller, global::protocol.S2CInRoomChgGateItemNtf request, global::System.Action<global::protocol.Void> done)
      {
        // Number 1 must match case 1 in the base class switches, which cast the request to
        // S2CInRoomChgGateItemNtf.
        uint method_index = 1u;
        global::protocol.Void output = new global::protocol.Void();
        channel.CallMethod(service_index, method_index, controller, request, output,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, output));
      }

    #endregion
}

#endregion
}
#endregion
