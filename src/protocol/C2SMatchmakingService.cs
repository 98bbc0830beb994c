/*
 * Declares a matchmaking service twice over. C2SMatchmakingService dispatches an incoming call by
 * method index to one of 23 typed virtual handlers. C2SMatchmakingService_Stub overrides all 23
 * handlers so that each one forwards the call through an IRpcChannel instead. Each stub override
 * pairs its fixed index with the inherited service_index and a new response prototype. The index
 * table 0 to 22 is shared by CallMethod, both prototype switches and the stub, and it must stay
 * identical in all four.
 */
using System;
using protocol;

namespace protocol {
  /// <summary>
  /// Serves as the receiving side when used or subclassed directly. As the base of
  /// C2SMatchmakingService_Stub, it also supplies service_index and the handler signatures that the
  /// stub overrides.
  /// </summary>
  public class C2SMatchmakingService : IService {
    public C2SMatchmakingService() {
      // Number 11 identifies this service. The stub inherits this value through the implicit base
      // constructor call and sends it with every outgoing call.
      service_index = 11;
    }
    
    /// <summary>
    /// Handler for index 0. The base bodies here are empty and never call done, so nothing answers
    /// unless a subclass overrides the method; the stub below overrides it to forward the call.
    /// </summary>
    public virtual void RoomInfo(IRpcController controller, global::protocol.C2SMatchmakingRoomInfoRequest request, global::System.Action<global::protocol.C2SMatchmakingRoomInfoResponse> done) {
    }
    public virtual void CreateWaitingRoom(IRpcController controller, global::protocol.C2SMatchmakingCreateWaitingRoomRequest request, global::System.Action<global::protocol.C2SMatchmakingCreateWaitingRoomResponse> done) {
    }
    public virtual void LeaveWaitingRoom(IRpcController controller, global::protocol.C2SMatchmakingLeaveWaitingRoomRequest request, global::System.Action<global::protocol.C2SMatchmakingLeaveWaitingRoomResponse> done) {
    }
    public virtual void JoinWaitingRoom(IRpcController controller, global::protocol.C2SMatchmakingJoinWaitingRoomRequest request, global::System.Action<global::protocol.C2SMatchmakingJoinWaitingRoomResponse> done) {
    }
    public virtual void Invite(IRpcController controller, global::protocol.C2SMatchmakingInviteRequest request, global::System.Action<global::protocol.C2SMatchmakingInviteResponse> done) {
    }
    /// <summary>
    /// Index 5 is the first handler whose request carries the S2C prefix. All of those (indices 5,
    /// 7, 8, 9, 10, 12, 13, 14, 16, 20 and 22) reply with Void.
    /// </summary>
    public virtual void InvitedNtf(IRpcController controller, global::protocol.S2CMatchmakingInvitedNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void ReplyInvite(IRpcController controller, global::protocol.C2SMatchmakingReplyInviteRequest request, global::System.Action<global::protocol.C2SMatchmakingReplyInviteResponse> done) {
    }
    public virtual void RefuseInviteNtf(IRpcController controller, global::protocol.S2CMatchmakingRefuseInviteNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void AddMemberNtf(IRpcController controller, global::protocol.S2CMatchmakingWaitingRoomAddMemberNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void RemoveMemberNtf(IRpcController controller, global::protocol.S2CMatchmakingWaitingRoomRemoveMemberNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void EnterWaitingRoomNtf(IRpcController controller, global::protocol.S2CMatchmakingEnterWaitingRoomNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void StartMatch(IRpcController controller, global::protocol.C2SMatchmakingStartMatchRequest request, global::System.Action<global::protocol.C2SMatchmakingStartMatchResponse> done) {
    }
    public virtual void CancelMatchNtf(IRpcController controller, global::protocol.S2CMatchmakingCancelMatchNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void MatchResultNtf(IRpcController controller, global::protocol.S2CMatchmakingMatchResultNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void StartMatchNtf(IRpcController controller, global::protocol.S2CMatchmakingStartMatchNtf request, global::System.Action<global::protocol.Void> done) {
    }
    /// <summary>
    /// Kick, at index 15, is the only C2S-prefixed request whose reply type is Void rather than a
    /// dedicated response message.
    /// </summary>
    public virtual void Kick(IRpcController controller, global::protocol.C2SMatchmakingKickRequest request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void KickedNtf(IRpcController controller, global::protocol.S2CMatchmakingKickedNtf request, global::System.Action<global::protocol.Void> done) {
    }
    /// <summary>
    /// From index 17 on, the response types carry an S2C prefix, whereas the earlier responses use
    /// C2S.
    /// </summary>
    public virtual void RecentTeamers(IRpcController controller, global::protocol.C2SRecentTeamersRequest request, global::System.Action<global::protocol.S2CRecentTeamersResponse> done) {
    }
    public virtual void CancelMatch(IRpcController controller, global::protocol.C2SMatchmakingCancelMatchRequest request, global::System.Action<global::protocol.S2CMatchmakingCancelMatchResponse> done) {
    }
    public virtual void Ready(IRpcController controller, global::protocol.C2SMatchmakingReadyRequest request, global::System.Action<global::protocol.S2CMatchmakingReadyResponse> done) {
    }
    public virtual void ReadyNtf(IRpcController controller, global::protocol.S2CMatchmakingReadyNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void Assist(IRpcController controller, global::protocol.C2SMatchmakingAssistRequest request, global::System.Action<global::protocol.S2CMatchmakingAssistResponse> done) {
    }
    public virtual void AssistNtf(IRpcController controller, global::protocol.S2CMatchmakingAssistNtf request, global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Dispatches an incoming call by index. For example, index 19 casts request to
    /// C2SMatchmakingReadyRequest, wraps done for an S2CMatchmakingReadyResponse, and calls Ready.
    /// A request of the wrong type makes the cast throw InvalidCastException, and a null request
    /// reaches the handler as null. On a stub instance, virtual dispatch sends each case to the
    /// stub's override, which forwards the call over its channel.
    /// </summary>
    public override void CallMethod(
        uint method_index,
        IRpcController controller,
        ProtoBuf.IExtensible request,
        global::System.Action<ProtoBuf.IExtensible> done) {
      // Case numbers here must agree with both prototype switches and with the method_index
      // constants in the stub. A shift in any one of them would route a message to the handler for
      // a different index and fail the cast.
      switch (method_index) {
        case 0:
          RoomInfo(controller,
              (global::protocol.C2SMatchmakingRoomInfoRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SMatchmakingRoomInfoResponse>(done));
          break;
        case 1:
          CreateWaitingRoom(controller,
              (global::protocol.C2SMatchmakingCreateWaitingRoomRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SMatchmakingCreateWaitingRoomResponse>(done));
          break;
        case 2:
          LeaveWaitingRoom(controller,
              (global::protocol.C2SMatchmakingLeaveWaitingRoomRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SMatchmakingLeaveWaitingRoomResponse>(done));
          break;
        case 3:
          JoinWaitingRoom(controller,
              (global::protocol.C2SMatchmakingJoinWaitingRoomRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SMatchmakingJoinWaitingRoomResponse>(done));
          break;
        case 4:
          Invite(controller,
              (global::protocol.C2SMatchmakingInviteRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SMatchmakingInviteResponse>(done));
          break;
        case 5:
          InvitedNtf(controller,
              (global::protocol.S2CMatchmakingInvitedNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 6:
          ReplyInvite(controller,
              (global::protocol.C2SMatchmakingReplyInviteRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SMatchmakingReplyInviteResponse>(done));
          break;
        case 7:
          RefuseInviteNtf(controller,
              (global::protocol.S2CMatchmakingRefuseInviteNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 8:
          AddMemberNtf(controller,
              (global::protocol.S2CMatchmakingWaitingRoomAddMemberNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 9:
          RemoveMemberNtf(controller,
              (global::protocol.S2CMatchmakingWaitingRoomRemoveMemberNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 10:
          EnterWaitingRoomNtf(controller,
              (global::protocol.S2CMatchmakingEnterWaitingRoomNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 11:
          StartMatch(controller,
              (global::protocol.C2SMatchmakingStartMatchRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SMatchmakingStartMatchResponse>(done));
          break;
        case 12:
          CancelMatchNtf(controller,
              (global::protocol.S2CMatchmakingCancelMatchNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 13:
          MatchResultNtf(controller,
              (global::protocol.S2CMatchmakingMatchResultNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 14:
          StartMatchNtf(controller,
              (global::protocol.S2CMatchmakingStartMatchNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 15:
          // Kick's callback is typed to Void even though its request is a C2S message, consistent
          // with GetResponsePrototype case 15.
          Kick(controller,
              (global::protocol.C2SMatchmakingKickRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 16:
          KickedNtf(controller,
              (global::protocol.S2CMatchmakingKickedNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 17:
          RecentTeamers(controller,
              (global::protocol.C2SRecentTeamersRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.S2CRecentTeamersResponse>(done));
          break;
        case 18:
          CancelMatch(controller,
              (global::protocol.C2SMatchmakingCancelMatchRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.S2CMatchmakingCancelMatchResponse>(done));
          break;
        case 19:
          Ready(controller,
              (global::protocol.C2SMatchmakingReadyRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.S2CMatchmakingReadyResponse>(done));
          break;
        case 20:
          ReadyNtf(controller,
              (global::protocol.S2CMatchmakingReadyNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 21:
          Assist(controller,
              (global::protocol.C2SMatchmakingAssistRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.S2CMatchmakingAssistResponse>(done));
          break;
        case 22:
          AssistNtf(controller,
              (global::protocol.S2CMatchmakingAssistNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        // Indices above 22 throw InvalidOperationException instead of being ignored.
        default:
          throw new InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Returns a fresh, empty request of exactly the type CallMethod casts to for the same index;
    /// for example, index 8 gives S2CMatchmakingWaitingRoomAddMemberNtf. A new object is created on
    /// each call.
    /// </summary>
    public override ProtoBuf.IExtensible GetRequestPrototype(uint method_index) {
      switch (method_index) {
        case 0: 
          return new global::protocol.C2SMatchmakingRoomInfoRequest();
        case 1: 
          return new global::protocol.C2SMatchmakingCreateWaitingRoomRequest();
        case 2: 
          return new global::protocol.C2SMatchmakingLeaveWaitingRoomRequest();
        case 3: 
          return new global::protocol.C2SMatchmakingJoinWaitingRoomRequest();
        case 4: 
          return new global::protocol.C2SMatchmakingInviteRequest();
        case 5: 
          return new global::protocol.S2CMatchmakingInvitedNtf();
        case 6: 
          return new global::protocol.C2SMatchmakingReplyInviteRequest();
        case 7: 
          return new global::protocol.S2CMatchmakingRefuseInviteNtf();
        case 8: 
          return new global::protocol.S2CMatchmakingWaitingRoomAddMemberNtf();
        case 9: 
          return new global::protocol.S2CMatchmakingWaitingRoomRemoveMemberNtf();
        case 10: 
          return new global::protocol.S2CMatchmakingEnterWaitingRoomNtf();
        case 11: 
          return new global::protocol.C2SMatchmakingStartMatchRequest();
        case 12: 
          return new global::protocol.S2CMatchmakingCancelMatchNtf();
        case 13: 
          return new global::protocol.S2CMatchmakingMatchResultNtf();
        case 14: 
          return new global::protocol.S2CMatchmakingStartMatchNtf();
        case 15: 
          return new global::protocol.C2SMatchmakingKickRequest();
        case 16: 
          return new global::protocol.S2CMatchmakingKickedNtf();
        case 17: 
          return new global::protocol.C2SRecentTeamersRequest();
        case 18: 
          return new global::protocol.C2SMatchmakingCancelMatchRequest();
        case 19: 
          return new global::protocol.C2SMatchmakingReadyRequest();
        case 20: 
          return new global::protocol.S2CMatchmakingReadyNtf();
        case 21: 
          return new global::protocol.C2SMatchmakingAssistRequest();
        case 22: 
          return new global::protocol.S2CMatchmakingAssistNtf();
        default:
          throw new InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// For each index, the returned type is the same type that the stub override creates as its
    /// response prototype. For example, index 18 gives S2CMatchmakingCancelMatchResponse in both
    /// places.
    /// </summary>
    public override ProtoBuf.IExtensible GetResponsePrototype(uint method_index) {
      switch (method_index) {
        case 0: 
          return new global::protocol.C2SMatchmakingRoomInfoResponse();
        case 1: 
          return new global::protocol.C2SMatchmakingCreateWaitingRoomResponse();
        case 2: 
          return new global::protocol.C2SMatchmakingLeaveWaitingRoomResponse();
        case 3: 
          return new global::protocol.C2SMatchmakingJoinWaitingRoomResponse();
        case 4: 
          return new global::protocol.C2SMatchmakingInviteResponse();
        case 5: 
          return new global::protocol.Void();
        case 6: 
          return new global::protocol.C2SMatchmakingReplyInviteResponse();
        case 7: 
          return new global::protocol.Void();
        case 8: 
          return new global::protocol.Void();
        case 9: 
          return new global::protocol.Void();
        case 10: 
          return new global::protocol.Void();
        case 11: 
          return new global::protocol.C2SMatchmakingStartMatchResponse();
        case 12: 
          return new global::protocol.Void();
        case 13: 
          return new global::protocol.Void();
        case 14: 
          return new global::protocol.Void();
        case 15: 
          return new global::protocol.Void();
        case 16: 
          return new global::protocol.Void();
        case 17: 
          return new global::protocol.S2CRecentTeamersResponse();
        case 18: 
          return new global::protocol.S2CMatchmakingCancelMatchResponse();
        case 19: 
          return new global::protocol.S2CMatchmakingReadyResponse();
        case 20: 
          return new global::protocol.Void();
        case 21: 
          return new global::protocol.S2CMatchmakingAssistResponse();
        case 22: 
          return new global::protocol.Void();
        default:
          throw new InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Builds a C2SMatchmakingService_Stub over channel. The stub's constructor stores the channel
    /// without checking it.
    /// </summary>
    public static C2SMatchmakingService_Stub CreateStub(IRpcChannel channel) {
      return new C2SMatchmakingService_Stub(channel);
    }
  }

  /// <summary>
  /// Overrides every handler so that calling one sends it over the channel; for example, Invite
  /// goes out as service 11, method 4, with no local logic. It does not override CallMethod or the
  /// prototype switches, which it inherits unchanged.
  /// </summary>
  public class C2SMatchmakingService_Stub : C2SMatchmakingService {
    /// <summary>
    /// Set once in the constructor and read by all 23 overrides. A null value is not rejected, so
    /// the first call would throw NullReferenceException.
    /// </summary>
    private readonly IRpcChannel channel;
    
    /// <summary>
    /// The implicit base constructor runs first, so service_index is already 11 before any override
    /// can read it.
    /// </summary>
    public C2SMatchmakingService_Stub(IRpcChannel channel)
    {
      this.channel = channel;
    }
    
    /// <summary>
    /// Read-only access to the channel that this stub sends through.
    /// </summary>
    public IRpcChannel Channel {
      get { return channel; }
    }
    
    /// <summary>
    /// Every override follows the same three steps. It fixes the method index, creates a new
    /// response prototype of the declared reply type, and passes service_index, the index,
    /// controller, request, the prototype and a wrapped done to channel.CallMethod.
    /// </summary>
    public override void RoomInfo(IRpcController controller,
        global::protocol.C2SMatchmakingRoomInfoRequest request,
        global::System.Action<global::protocol.C2SMatchmakingRoomInfoResponse> done) {
      // Must equal RoomInfo's case number, 0, in the base CallMethod and both prototype switches.
      uint method_index = 0;
      // A new prototype is created per call, so concurrent calls never share a response object.
      // The same instance goes both to the channel and into GeneralizeCallback.
      var responsePrototype = new global::protocol.C2SMatchmakingRoomInfoResponse();
      // GeneralizeCallback receives the typed done together with the prototype, and its result is
      // passed to the channel as the completion callback. The stub itself never calls done
      // directly.
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.C2SMatchmakingRoomInfoResponse>(done, responsePrototype));
    }
    /// <summary>
    /// Index 1 follows the same pattern as RoomInfo, with a CreateWaitingRoom response prototype.
    /// </summary>
    public override void CreateWaitingRoom(IRpcController controller,
        global::protocol.C2SMatchmakingCreateWaitingRoomRequest request,
        global::System.Action<global::protocol.C2SMatchmakingCreateWaitingRoomResponse> done) {
      uint method_index = 1;
      var responsePrototype = new global::protocol.C2SMatchmakingCreateWaitingRoomResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.C2SMatchmakingCreateWaitingRoomResponse>(done, responsePrototype));
    }
    public override void LeaveWaitingRoom(IRpcController controller,
        global::protocol.C2SMatchmakingLeaveWaitingRoomRequest request,
        global::System.Action<global::protocol.C2SMatchmakingLeaveWaitingRoomResponse> done) {
      uint method_index = 2;
      var responsePrototype = new global::protocol.C2SMatchmakingLeaveWaitingRoomResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.C2SMatchmakingLeaveWaitingRoomResponse>(done, responsePrototype));
    }
    public override void JoinWaitingRoom(IRpcController controller,
        global::protocol.C2SMatchmakingJoinWaitingRoomRequest request,
        global::System.Action<global::protocol.C2SMatchmakingJoinWaitingRoomResponse> done) {
      uint method_index = 3;
      var responsePrototype = new global::protocol.C2SMatchmakingJoinWaitingRoomResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.C2SMatchmakingJoinWaitingRoomResponse>(done, responsePrototype));
    }
    public override void Invite(IRpcController controller,
        global::protocol.C2SMatchmakingInviteRequest request,
        global::System.Action<global::protocol.C2SMatchmakingInviteResponse> done) {
      uint method_index = 4;
      var responsePrototype = new global::protocol.C2SMatchmakingInviteResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.C2SMatchmakingInviteResponse>(done, responsePrototype));
    }
    /// <summary>
    /// Notifications are forwarded like any other call: here index 5 with a Void prototype. The
    /// stub handles an S2C-prefixed message exactly as it handles a C2S request.
    /// </summary>
    public override void InvitedNtf(IRpcController controller,
        global::protocol.S2CMatchmakingInvitedNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 5;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    public override void ReplyInvite(IRpcController controller,
        global::protocol.C2SMatchmakingReplyInviteRequest request,
        global::System.Action<global::protocol.C2SMatchmakingReplyInviteResponse> done) {
      uint method_index = 6;
      var responsePrototype = new global::protocol.C2SMatchmakingReplyInviteResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.C2SMatchmakingReplyInviteResponse>(done, responsePrototype));
    }
    /// <summary>
    /// Index 7 is another notification with a Void prototype, the counterpart of ReplyInvite at
    /// index 6.
    /// </summary>
    public override void RefuseInviteNtf(IRpcController controller,
        global::protocol.S2CMatchmakingRefuseInviteNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 7;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    public override void AddMemberNtf(IRpcController controller,
        global::protocol.S2CMatchmakingWaitingRoomAddMemberNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 8;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    public override void RemoveMemberNtf(IRpcController controller,
        global::protocol.S2CMatchmakingWaitingRoomRemoveMemberNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 9;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    public override void EnterWaitingRoomNtf(IRpcController controller,
        global::protocol.S2CMatchmakingEnterWaitingRoomNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 10;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    /// <summary>
    /// StartMatch is index 11, while the related StartMatchNtf and CancelMatchNtf are 14 and 12.
    /// The numbers follow declaration order, not grouping by feature.
    /// </summary>
    public override void StartMatch(IRpcController controller,
        global::protocol.C2SMatchmakingStartMatchRequest request,
        global::System.Action<global::protocol.C2SMatchmakingStartMatchResponse> done) {
      uint method_index = 11;
      var responsePrototype = new global::protocol.C2SMatchmakingStartMatchResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.C2SMatchmakingStartMatchResponse>(done, responsePrototype));
    }
    public override void CancelMatchNtf(IRpcController controller,
        global::protocol.S2CMatchmakingCancelMatchNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 12;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    /// <summary>
    /// Index 13 sends a Void prototype like the other notifications.
    /// </summary>
    public override void MatchResultNtf(IRpcController controller,
        global::protocol.S2CMatchmakingMatchResultNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 13;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    public override void StartMatchNtf(IRpcController controller,
        global::protocol.S2CMatchmakingStartMatchNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 14;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    /// <summary>
    /// Kick sends a C2S request but, like the notifications, expects only Void back, at index 15.
    /// </summary>
    public override void Kick(IRpcController controller,
        global::protocol.C2SMatchmakingKickRequest request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 15;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    public override void KickedNtf(IRpcController controller,
        global::protocol.S2CMatchmakingKickedNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 16;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    /// <summary>
    /// At index 17, the done type, the prototype type and GeneralizeCallback's type argument are
    /// all S2CRecentTeamersResponse. Changing one means changing all three, along with
    /// GetResponsePrototype case 17.
    /// </summary>
    public override void RecentTeamers(IRpcController controller,
        global::protocol.C2SRecentTeamersRequest request,
        global::System.Action<global::protocol.S2CRecentTeamersResponse> done) {
      uint method_index = 17;
      var responsePrototype = new global::protocol.S2CRecentTeamersResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.S2CRecentTeamersResponse>(done, responsePrototype));
    }
    public override void CancelMatch(IRpcController controller,
        global::protocol.C2SMatchmakingCancelMatchRequest request,
        global::System.Action<global::protocol.S2CMatchmakingCancelMatchResponse> done) {
      uint method_index = 18;
      var responsePrototype = new global::protocol.S2CMatchmakingCancelMatchResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.S2CMatchmakingCancelMatchResponse>(done, responsePrototype));
    }
    /// <summary>
    /// Ready (19) and ReadyNtf (20) use separate indices: Ready expects an
    /// S2CMatchmakingReadyResponse, and ReadyNtf expects Void.
    /// </summary>
    public override void Ready(IRpcController controller,
        global::protocol.C2SMatchmakingReadyRequest request,
        global::System.Action<global::protocol.S2CMatchmakingReadyResponse> done) {
      uint method_index = 19;
      var responsePrototype = new global::protocol.S2CMatchmakingReadyResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.S2CMatchmakingReadyResponse>(done, responsePrototype));
    }
    public override void ReadyNtf(IRpcController controller,
        global::protocol.S2CMatchmakingReadyNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 20;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
    /// <summary>
    /// Assist (21) pairs with AssistNtf (22) the same way Ready pairs with ReadyNtf.
    /// </summary>
    public override void Assist(IRpcController controller,
        global::protocol.C2SMatchmakingAssistRequest request,
        global::System.Action<global::protocol.S2CMatchmakingAssistResponse> done) {
      uint method_index = 21;
      var responsePrototype = new global::protocol.S2CMatchmakingAssistResponse();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.S2CMatchmakingAssistResponse>(done, responsePrototype));
    }
    /// <summary>
    /// 22 is the last index. A new method would take 23 and need a matching case in CallMethod, a
    /// case in each prototype switch, and a new override here.
    /// </summary>
    public override void AssistNtf(IRpcController controller,
        global::protocol.S2CMatchmakingAssistNtf request,
        global::System.Action<global::protocol.Void> done) {
      uint method_index = 22;
      var responsePrototype = new global::protocol.Void();
      channel.CallMethod(service_index, method_index,
          controller,
          request,
          responsePrototype,
          RpcUtil.GeneralizeCallback<global::protocol.Void>(done, responsePrototype));
    }
  }}
