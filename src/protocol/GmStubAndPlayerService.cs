/*
 * Client-side proxies and a dispatch base for two RPC services, with each call addressed by a
 * service index plus a per-method index. Each stub method creates an empty response of the
 * method's type and passes the request, that response and a wrapped callback to an IRpcChannel.
 * The caller gets any result only through the done callback. C2SPlayerService works the other way:
 * its CallMethod takes an index and an untyped request, casts the request to the matching message
 * type and calls the matching virtual method. GetRequestPrototype and GetResponsePrototype return
 * fresh empty messages for each index. Each method must carry the same number in the stubs, the
 * dispatch switch and both prototype switches, or a call reaches the wrong handler or fails a
 * cast.
 */
namespace protocol {
  #region Services
  /// <summary>
  /// Forwards every GM operation over the held channel instead of running it locally. The service
  /// index sent is the inherited service_index, which this class never sets, and the method indexes
  /// run from 0 to 16 in the order the methods appear here.
  /// </summary>
  public class C2SGmService_Stub : global::protocol.C2SGmService {
    /// <summary>
    /// Set once in the constructor and read by every call. The stub holds no other state between
    /// calls, so all traffic, and any ordering between calls, is left to this channel.
    /// </summary>
    private readonly IRpcChannel channel;

    /// <summary>
    /// No null check is made here, so a null channel only shows up as a NullReferenceException on
    /// the first method call.
    /// </summary>
    public C2SGmService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }
    
    /// <summary>
    /// Read-only view of the channel passed to the constructor; it cannot be replaced after
    /// construction.
    /// </summary>
    public IRpcChannel Channel {
      get {
        return channel;
      }
    }
    
    /// <summary>
    /// Index 0 on the GM service. The response object is built before the call so the channel has a
    /// typed target, and the same instance is given to GeneralizeCallback together with done.
    /// </summary>
    public override void AddExp(IRpcController controller,
        global::protocol.C2SGmAddExpRequest request, global::System.Action<global::protocol.C2SGmAddExpResponse> done) {
      // This number must match the method's position on the receiving side; changing it sends the
      // request to another handler, whose cast will usually fail.
      uint method_index = 0;
      global::protocol.C2SGmAddExpResponse response = new global::protocol.C2SGmAddExpResponse();
      // The stub returns nothing itself, so any result reaches the caller only through done.
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmAddExpResponse>(done, response));
    }
    
    /// <summary>
    /// Index 1. The shape is the same as AddExp: only the index and the message types differ.
    /// </summary>
    public override void AddItem(IRpcController controller,
        global::protocol.C2SGmAddItemRequest request, global::System.Action<global::protocol.C2SGmAddItemResponse> done) {
      uint method_index = 1;
      global::protocol.C2SGmAddItemResponse response = new global::protocol.C2SGmAddItemResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmAddItemResponse>(done, response));
    }
    
    /// <summary>
    /// Index 2. Each request type is paired with its own response type, and both must agree with
    /// what the receiver expects at this index.
    /// </summary>
    public override void AddGrade(IRpcController controller,
        global::protocol.C2SGmAddGradeRequest request, global::System.Action<global::protocol.C2SGmAddGradeResponse> done) {
      uint method_index = 2;
      global::protocol.C2SGmAddGradeResponse response = new global::protocol.C2SGmAddGradeResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmAddGradeResponse>(done, response));
    }
    
    /// <summary>
    /// Index 3. SendMail and SendCommonMail use different message types and separate indexes, so
    /// one cannot stand in for the other.
    /// </summary>
    public override void SendMail(IRpcController controller,
        global::protocol.C2SGmSendMailRequest request, global::System.Action<global::protocol.C2SGmSendMailResponse> done) {
      uint method_index = 3;
      global::protocol.C2SGmSendMailResponse response = new global::protocol.C2SGmSendMailResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmSendMailResponse>(done, response));
    }
    
    /// <summary>
    /// Index 4, next to SendMail at 3. Reordering these two methods without renumbering would swap
    /// their indexes on the wire.
    /// </summary>
    public override void SendCommonMail(IRpcController controller,
        global::protocol.C2SGmSendCommonMailRequest request, global::System.Action<global::protocol.C2SGmSendCommonMailResponse> done) {
      uint method_index = 4;
      global::protocol.C2SGmSendCommonMailResponse response = new global::protocol.C2SGmSendCommonMailResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmSendCommonMailResponse>(done, response));
    }
    
    /// <summary>
    /// Index 5. Like every method here, it sends through the shared channel with the inherited
    /// service_index.
    /// </summary>
    public override void SendNotice(IRpcController controller,
        global::protocol.C2SGmSendNoticeRequest request, global::System.Action<global::protocol.C2SGmSendNoticeResponse> done) {
      uint method_index = 5;
      global::protocol.C2SGmSendNoticeResponse response = new global::protocol.C2SGmSendNoticeResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmSendNoticeResponse>(done, response));
    }
    
    /// <summary>
    /// Index 6. The request is passed to the channel as given; the stub neither checks nor changes
    /// its fields.
    /// </summary>
    public override void GoMap(IRpcController controller,
        global::protocol.C2SGmGoMapRequest request, global::System.Action<global::protocol.C2SGmGoMapResponse> done) {
      uint method_index = 6;
      global::protocol.C2SGmGoMapResponse response = new global::protocol.C2SGmGoMapResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmGoMapResponse>(done, response));
    }
    
    /// <summary>
    /// Index 7. A fresh response is made on every call, so two overlapping calls never share a
    /// response object.
    /// </summary>
    public override void FinishCopy(IRpcController controller,
        global::protocol.C2SGmFinishCopyRequest request, global::System.Action<global::protocol.C2SGmFinishCopyResponse> done) {
      uint method_index = 7;
      global::protocol.C2SGmFinishCopyResponse response = new global::protocol.C2SGmFinishCopyResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmFinishCopyResponse>(done, response));
    }
    
    /// <summary>
    /// Index 8. The buddy level-up request travels with its own response type under this index.
    /// </summary>
    public override void BuddyLevelUp(IRpcController controller,
        global::protocol.C2SGmBuddyLevelUpRequest request, global::System.Action<global::protocol.C2SGmBuddyLevelUpResponse> done) {
      uint method_index = 8;
      global::protocol.C2SGmBuddyLevelUpResponse response = new global::protocol.C2SGmBuddyLevelUpResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmBuddyLevelUpResponse>(done, response));
    }
    
    /// <summary>
    /// Index 9. The method name says ClearParkour while its message types say ClearParkourCooling,
    /// so match it to the receiver by index or type rather than by name.
    /// </summary>
    public override void ClearParkour(IRpcController controller,
        global::protocol.C2SGmClearParkourCoolingRequest request, global::System.Action<global::protocol.C2SGmClearParkourCoolingResponse> done) {
      uint method_index = 9;
      global::protocol.C2SGmClearParkourCoolingResponse response = new global::protocol.C2SGmClearParkourCoolingResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmClearParkourCoolingResponse>(done, response));
    }
    
    /// <summary>
    /// Index 10. The method is named DressEquip but its messages are C2SGmDressSuperEquipRequest
    /// and Response.
    /// </summary>
    public override void DressEquip(IRpcController controller,
        global::protocol.C2SGmDressSuperEquipRequest request, global::System.Action<global::protocol.C2SGmDressSuperEquipResponse> done) {
      uint method_index = 10;
      global::protocol.C2SGmDressSuperEquipResponse response = new global::protocol.C2SGmDressSuperEquipResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmDressSuperEquipResponse>(done, response));
    }
    
    /// <summary>
    /// Index 11. It is the first of three guild operations numbered in sequence, 11 to 13.
    /// </summary>
    public override void GuildPreRank(IRpcController controller,
        global::protocol.C2SGmGuildPreRankRequest request, global::System.Action<global::protocol.C2SGmGuildPreRankResponse> done) {
      uint method_index = 11;
      global::protocol.C2SGmGuildPreRankResponse response = new global::protocol.C2SGmGuildPreRankResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmGuildPreRankResponse>(done, response));
    }
    
    /// <summary>
    /// Index 12. OnBoard and OffBoard are separate methods with distinct indexes and message types.
    /// </summary>
    public override void GuildTopEightMemberOnBoard(IRpcController controller,
        global::protocol.C2SGmGuildTopEightMemberOnBoardRequest request, global::System.Action<global::protocol.C2SGmGuildTopEightMemberOnBoardResponse> done) {
      uint method_index = 12;
      global::protocol.C2SGmGuildTopEightMemberOnBoardResponse response = new global::protocol.C2SGmGuildTopEightMemberOnBoardResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmGuildTopEightMemberOnBoardResponse>(done, response));
    }
    
    /// <summary>
    /// Index 13, the OffBoard counterpart of index 12.
    /// </summary>
    public override void GuildTopEightMemberOffBoard(IRpcController controller,
        global::protocol.C2SGmGuildTopEightMemberOffBoardRequest request, global::System.Action<global::protocol.C2SGmGuildTopEightMemberOffBoardResponse> done) {
      uint method_index = 13;
      global::protocol.C2SGmGuildTopEightMemberOffBoardResponse response = new global::protocol.C2SGmGuildTopEightMemberOffBoardResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmGuildTopEightMemberOffBoardResponse>(done, response));
    }
    
    /// <summary>
    /// Index 14. Like the others, this call only forwards; no work is done on this side.
    /// </summary>
    public override void OnekeyDevelop(IRpcController controller,
        global::protocol.C2SGmOnekeyDevelopRequest request, global::System.Action<global::protocol.C2SGmOnekeyDevelopResponse> done) {
      uint method_index = 14;
      global::protocol.C2SGmOnekeyDevelopResponse response = new global::protocol.C2SGmOnekeyDevelopResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmOnekeyDevelopResponse>(done, response));
    }
    
    /// <summary>
    /// Index 15. The message types are C2SGmChangeRequest and Response, without a separate Gm
    /// prefix on Change.
    /// </summary>
    public override void GmChange(IRpcController controller,
        global::protocol.C2SGmChangeRequest request, global::System.Action<global::protocol.C2SGmChangeResponse> done) {
      uint method_index = 15;
      global::protocol.C2SGmChangeResponse response = new global::protocol.C2SGmChangeResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmChangeResponse>(done, response));
    }
    
    /// <summary>
    /// Index 16, the highest on this stub. A GM method added after it would take 17 and needs that
    /// same number on the receiving side.
    /// </summary>
    public override void GmCmd(IRpcController controller,
        global::protocol.C2SGmCmdRequest request, global::System.Action<global::protocol.C2SGmCmdResponse> done) {
      uint method_index = 16;
      global::protocol.C2SGmCmdResponse response = new global::protocol.C2SGmCmdResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SGmCmdResponse>(done, response));
    }
  }

  /// <summary>
  /// Base class for the player service. A receiver subclasses it, overrides the methods it supports
  /// and routes incoming calls through CallMethod. The same class is also the base of
  /// C2SPlayerService_Stub, whose overrides forward calls instead of handling them.
  /// </summary>
  public class C2SPlayerService : IService {
    public C2SPlayerService() {
      // Every instance reports service 7, including stubs made by CreateStub, because the stub's
      // constructor runs this one first. The stub sends this same field, so both ends agree as
      // long as they share the class.
      service_index = 7;
    }

    /// <summary>
    /// The base handlers have empty bodies. Unless a subclass overrides one, a dispatched call does
    /// nothing and its done callback is never invoked.
    /// </summary>
    public virtual void Profile(IRpcController controller,
        global::protocol.C2SPlayerProfileRequest request, global::System.Action<global::protocol.C2SPlayerProfileResponse> done) {
    }
    
    public virtual void RandName(IRpcController controller,
        global::protocol.C2SPlayerRandNameRequest request, global::System.Action<global::protocol.C2SPlayerRandNameResponse> done) {
    }
    
    public virtual void ChangeName(IRpcController controller,
        global::protocol.C2SPlayerChangeNameRequest request, global::System.Action<global::protocol.C2SPlayerChangeNameResponse> done) {
    }
    
    public virtual void BattleAddr(IRpcController controller,
        global::protocol.C2SPlayerBattleAddrRequest request, global::System.Action<global::protocol.C2SPlayerBattleAddrResponse> done) {
    }
    
    /// <summary>
    /// Takes an S2CNoticeNtf rather than a C2S request and answers with Void; it sits at index 4 in
    /// every switch below.
    /// </summary>
    public virtual void NoticeNtf(IRpcController controller,
        global::protocol.S2CNoticeNtf request, global::System.Action<global::protocol.Void> done) {
    }
    
    public virtual void ReportData(IRpcController controller,
        global::protocol.C2SPlayerReportDataRequest request, global::System.Action<global::protocol.C2SPlayerReportDataResponse> done) {
    }
    
    public virtual void TipsInfo(IRpcController controller,
        global::protocol.C2SPlayerTipsInfoRequest request, global::System.Action<global::protocol.C2SPlayerTipsInfoResponse> done) {
    }
    
    public virtual void ClientLog(IRpcController controller,
        global::protocol.C2SClientLogRequest request, global::System.Action<global::protocol.C2SClientLogResponse> done) {
    }
    
    /// <summary>
    /// Index 8 also takes an S2C message with a Void reply, the same pattern as NoticeNtf at index
    /// 4.
    /// </summary>
    public virtual void GameNoticeNtf(IRpcController controller,
        global::protocol.S2CGameNoticeNtf request, global::System.Action<global::protocol.Void> done) {
    }
    
    public virtual void CheckStatus(IRpcController controller,
        global::protocol.C2SPlayerCheckStatusRequest request, global::System.Action<global::protocol.C2SPlayerCheckStatusResponse> done) {
    }
    
    public virtual void ReportPing(IRpcController controller,
        global::protocol.C2SPlayerReportPingRequest request, global::System.Action<global::protocol.C2SPlayerReportPingResponse> done) {
    }
    
    public virtual void GetOthersPing(IRpcController controller,
        global::protocol.C2SPlayerGetOthersPingRequest request, global::System.Action<global::protocol.C2SPlayerGetOthersPingResponse> done) {
    }
    
    public virtual void ClientParam(IRpcController controller,
        global::protocol.C2SPlayerClientParamRequest request, global::System.Action<global::protocol.C2SPlayerClientParamResponse> done) {
    }
    
    public virtual void ClientLanguage(IRpcController controller,
        global::protocol.C2SPlayerClientLanguageRequest request, global::System.Action<global::protocol.C2SPlayerClientLanguageResponse> done) {
    }
    
    public virtual void Region(IRpcController controller,
        global::protocol.C2SRegionRequest request, global::System.Action<global::protocol.C2SRegionResponse> done) {
    }
    
    public virtual void HeadIconChange(IRpcController controller,
        global::protocol.C2SHeadIconRequest request, global::System.Action<global::protocol.C2SHeadIconResponse> done) {
    }
    
    public virtual void ImageChange(IRpcController controller,
        global::protocol.C2SImageRequest request, global::System.Action<global::protocol.C2SImageResponse> done) {
    }
    
    /// <summary>
    /// Index 17. It is distinct from Profile at index 0: it has a different request type and a Void
    /// reply.
    /// </summary>
    public virtual void ProfileNtf(IRpcController controller,
        global::protocol.S2CPlayerProfileNtf request, global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Unlike the other C2S requests here, its reply type is Void; GetResponsePrototype returns
    /// Void at index 18 to match.
    /// </summary>
    public virtual void GetAccountBindReward(IRpcController controller,
        global::protocol.C2SGetAccountBindRewardRequest request, global::System.Action<global::protocol.Void> done) {
    }
    
    /// <summary>
    /// Routes one incoming call. method_index picks the handler, the request is cast to that
    /// handler's message type, and SpecializeCallback turns done into the handler's typed callback.
    /// For example, index 2 casts to C2SPlayerChangeNameRequest and calls ChangeName. A request of
    /// the wrong type for its index throws InvalidCastException at the cast, before any handler
    /// runs.
    /// </summary>
    public override void CallMethod(uint method_index,
        IRpcController controller,
        global::ProtoBuf.IExtensible request,
        global::System.Action<global::ProtoBuf.IExtensible> done) {
      // These calls go through virtual methods, so on a C2SPlayerService_Stub instance this
      // dispatch reaches the stub's overrides and forwards the call back out over the channel
      // instead of handling it.
      switch(method_index) {
        case 0:
          this.Profile(controller, (global::protocol.C2SPlayerProfileRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerProfileResponse>(done));
          break;
        case 1:
          this.RandName(controller, (global::protocol.C2SPlayerRandNameRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerRandNameResponse>(done));
          break;
        case 2:
          this.ChangeName(controller, (global::protocol.C2SPlayerChangeNameRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerChangeNameResponse>(done));
          break;
        case 3:
          this.BattleAddr(controller, (global::protocol.C2SPlayerBattleAddrRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerBattleAddrResponse>(done));
          break;
        case 4:
          // Index 4, along with 8, 17 and 18, uses a Void callback; the type here must match what
          // GetResponsePrototype returns for the same index.
          this.NoticeNtf(controller, (global::protocol.S2CNoticeNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 5:
          this.ReportData(controller, (global::protocol.C2SPlayerReportDataRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerReportDataResponse>(done));
          break;
        case 6:
          this.TipsInfo(controller, (global::protocol.C2SPlayerTipsInfoRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerTipsInfoResponse>(done));
          break;
        case 7:
          this.ClientLog(controller, (global::protocol.C2SClientLogRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SClientLogResponse>(done));
          break;
        case 8:
          this.GameNoticeNtf(controller, (global::protocol.S2CGameNoticeNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 9:
          this.CheckStatus(controller, (global::protocol.C2SPlayerCheckStatusRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerCheckStatusResponse>(done));
          break;
        case 10:
          this.ReportPing(controller, (global::protocol.C2SPlayerReportPingRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerReportPingResponse>(done));
          break;
        case 11:
          this.GetOthersPing(controller, (global::protocol.C2SPlayerGetOthersPingRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerGetOthersPingResponse>(done));
          break;
        case 12:
          this.ClientParam(controller, (global::protocol.C2SPlayerClientParamRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerClientParamResponse>(done));
          break;
        case 13:
          this.ClientLanguage(controller, (global::protocol.C2SPlayerClientLanguageRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SPlayerClientLanguageResponse>(done));
          break;
        case 14:
          this.Region(controller, (global::protocol.C2SRegionRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SRegionResponse>(done));
          break;
        case 15:
          this.HeadIconChange(controller, (global::protocol.C2SHeadIconRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SHeadIconResponse>(done));
          break;
        case 16:
          this.ImageChange(controller, (global::protocol.C2SImageRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.C2SImageResponse>(done));
          break;
        case 17:
          this.ProfileNtf(controller, (global::protocol.S2CPlayerProfileNtf)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 18:
          this.GetAccountBindReward(controller, (global::protocol.C2SGetAccountBindRewardRequest)request,
            RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        // Any index above 18 lands here, since uint cannot be negative. The exception message is
        // fixed text and does not include the index.
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Returns a new, empty request message for an index, built on each call, so callers never
    /// share an instance. Its cases must list the same types that CallMethod casts to; for example,
    /// index 14 gives C2SRegionRequest here and in the cast.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new global::protocol.C2SPlayerProfileRequest();
        case 1:
          return new global::protocol.C2SPlayerRandNameRequest();
        case 2:
          return new global::protocol.C2SPlayerChangeNameRequest();
        case 3:
          return new global::protocol.C2SPlayerBattleAddrRequest();
        case 4:
          // Index 4's request is the S2CNoticeNtf message, matching the NoticeNtf parameter type.
          return new global::protocol.S2CNoticeNtf();
        case 5:
          return new global::protocol.C2SPlayerReportDataRequest();
        case 6:
          return new global::protocol.C2SPlayerTipsInfoRequest();
        case 7:
          return new global::protocol.C2SClientLogRequest();
        case 8:
          return new global::protocol.S2CGameNoticeNtf();
        case 9:
          return new global::protocol.C2SPlayerCheckStatusRequest();
        case 10:
          return new global::protocol.C2SPlayerReportPingRequest();
        case 11:
          return new global::protocol.C2SPlayerGetOthersPingRequest();
        case 12:
          return new global::protocol.C2SPlayerClientParamRequest();
        case 13:
          return new global::protocol.C2SPlayerClientLanguageRequest();
        case 14:
          return new global::protocol.C2SRegionRequest();
        case 15:
          return new global::protocol.C2SHeadIconRequest();
        case 16:
          return new global::protocol.C2SImageRequest();
        case 17:
          return new global::protocol.S2CPlayerProfileNtf();
        case 18:
          return new global::protocol.C2SGetAccountBindRewardRequest();
        default:
          // Indexes outside 0 to 18 throw InvalidOperationException here, as they do in
          // CallMethod.
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// The same index table for replies. Indexes 4, 8, 17 and 18 give Void, matching the Void
    /// callbacks in CallMethod and in the stub. The other indexes give the response type paired
    /// with that index's request.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new global::protocol.C2SPlayerProfileResponse();
        case 1:
          return new global::protocol.C2SPlayerRandNameResponse();
        case 2:
          return new global::protocol.C2SPlayerChangeNameResponse();
        case 3:
          return new global::protocol.C2SPlayerBattleAddrResponse();
        case 4:
          // Void for the notice at index 4; callers still receive a message object rather than
          // null.
          return new global::protocol.Void();
        case 5:
          return new global::protocol.C2SPlayerReportDataResponse();
        case 6:
          return new global::protocol.C2SPlayerTipsInfoResponse();
        case 7:
          return new global::protocol.C2SClientLogResponse();
        case 8:
          return new global::protocol.Void();
        case 9:
          return new global::protocol.C2SPlayerCheckStatusResponse();
        case 10:
          return new global::protocol.C2SPlayerReportPingResponse();
        case 11:
          return new global::protocol.C2SPlayerGetOthersPingResponse();
        case 12:
          return new global::protocol.C2SPlayerClientParamResponse();
        case 13:
          return new global::protocol.C2SPlayerClientLanguageResponse();
        case 14:
          return new global::protocol.C2SRegionResponse();
        case 15:
          return new global::protocol.C2SHeadIconResponse();
        case 16:
          return new global::protocol.C2SImageResponse();
        case 17:
          return new global::protocol.Void();
        case 18:
          // Index 18 gives Void even though its request is a C2S type, so do not infer the reply
          // type from the request's name.
          return new global::protocol.Void();
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Factory for the calling side. The returned stub gets service index 7 from this class's
    /// constructor and forwards each method through the given channel.
    /// </summary>
    public static C2SPlayerService_Stub CreateStub(IRpcChannel channel) {
      return new C2SPlayerService_Stub(channel);
    }
  }
  
  /// <summary>
  /// Each override sends the call instead of handling it. Because the stub also inherits
  /// CallMethod, calling CallMethod on a stub with index n reaches the override with the same
  /// number and so goes back out over the channel.
  /// </summary>
  public class C2SPlayerService_Stub : global::protocol.C2SPlayerService {
    /// <summary>
    /// Fixed at construction; every override below sends through it together with the inherited
    /// service_index of 7.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2SPlayerService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }
    
    /// <summary>
    /// Read-only access to the channel the stub was built with.
    /// </summary>
    public IRpcChannel Channel {
      get {
        return channel;
      }
    }
    
    /// <summary>
    /// Index 0, matching case 0 of CallMethod and both prototype tables, so this call is sent as
    /// service 7, method 0.
    /// </summary>
    public override void Profile(IRpcController controller,
        global::protocol.C2SPlayerProfileRequest request, global::System.Action<global::protocol.C2SPlayerProfileResponse> done) {
      uint method_index = 0;
      global::protocol.C2SPlayerProfileResponse response = new global::protocol.C2SPlayerProfileResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerProfileResponse>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 1). The request goes through unchanged, and a new C2SPlayerRandNameResponse is
    /// handed to the channel together with the wrapped callback.
    /// </summary>
    public override void RandName(IRpcController controller,
        global::protocol.C2SPlayerRandNameRequest request, global::System.Action<global::protocol.C2SPlayerRandNameResponse> done) {
      uint method_index = 1;
      global::protocol.C2SPlayerRandNameResponse response = new global::protocol.C2SPlayerRandNameResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerRandNameResponse>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 2). The receiver casts the request to C2SPlayerChangeNameRequest, so the type
    /// must not change on one side only.
    /// </summary>
    public override void ChangeName(IRpcController controller,
        global::protocol.C2SPlayerChangeNameRequest request, global::System.Action<global::protocol.C2SPlayerChangeNameResponse> done) {
      uint method_index = 2;
      global::protocol.C2SPlayerChangeNameResponse response = new global::protocol.C2SPlayerChangeNameResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerChangeNameResponse>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 3); its reply is C2SPlayerBattleAddrResponse, as listed at index 3 of
    /// GetResponsePrototype.
    /// </summary>
    public override void BattleAddr(IRpcController controller,
        global::protocol.C2SPlayerBattleAddrRequest request, global::System.Action<global::protocol.C2SPlayerBattleAddrResponse> done) {
      uint method_index = 3;
      global::protocol.C2SPlayerBattleAddrResponse response = new global::protocol.C2SPlayerBattleAddrResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerBattleAddrResponse>(done, response));
    }
    
    /// <summary>
    /// Index 4 with a Void response. The stub still creates and passes a Void instance, so the
    /// channel gets a response object for every method, including those without a payload.
    /// </summary>
    public override void NoticeNtf(IRpcController controller,
        global::protocol.S2CNoticeNtf request, global::System.Action<global::protocol.Void> done) {
      uint method_index = 4;
      global::protocol.Void response = new global::protocol.Void();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.Void>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 5), carrying C2SPlayerReportDataRequest.
    /// </summary>
    public override void ReportData(IRpcController controller,
        global::protocol.C2SPlayerReportDataRequest request, global::System.Action<global::protocol.C2SPlayerReportDataResponse> done) {
      uint method_index = 5;
      global::protocol.C2SPlayerReportDataResponse response = new global::protocol.C2SPlayerReportDataResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerReportDataResponse>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 6); it pairs with case 6 in CallMethod.
    /// </summary>
    public override void TipsInfo(IRpcController controller,
        global::protocol.C2SPlayerTipsInfoRequest request, global::System.Action<global::protocol.C2SPlayerTipsInfoResponse> done) {
      uint method_index = 6;
      global::protocol.C2SPlayerTipsInfoResponse response = new global::protocol.C2SPlayerTipsInfoResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerTipsInfoResponse>(done, response));
    }
    
    /// <summary>
    /// Its message names drop the Player prefix that most others here use; the index, not the name,
    /// ties it to case 7.
    /// </summary>
    public override void ClientLog(IRpcController controller,
        global::protocol.C2SClientLogRequest request, global::System.Action<global::protocol.C2SClientLogResponse> done) {
      uint method_index = 7;
      global::protocol.C2SClientLogResponse response = new global::protocol.C2SClientLogResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SClientLogResponse>(done, response));
    }
    
    /// <summary>
    /// Index 8 with a Void reply, the second S2C message this stub sends.
    /// </summary>
    public override void GameNoticeNtf(IRpcController controller,
        global::protocol.S2CGameNoticeNtf request, global::System.Action<global::protocol.Void> done) {
      uint method_index = 8;
      global::protocol.Void response = new global::protocol.Void();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.Void>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 9), with C2SPlayerCheckStatusResponse as the typed result.
    /// </summary>
    public override void CheckStatus(IRpcController controller,
        global::protocol.C2SPlayerCheckStatusRequest request, global::System.Action<global::protocol.C2SPlayerCheckStatusResponse> done) {
      uint method_index = 9;
      global::protocol.C2SPlayerCheckStatusResponse response = new global::protocol.C2SPlayerCheckStatusResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerCheckStatusResponse>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 10). ReportPing and GetOthersPing are separate indexes with separate message
    /// types.
    /// </summary>
    public override void ReportPing(IRpcController controller,
        global::protocol.C2SPlayerReportPingRequest request, global::System.Action<global::protocol.C2SPlayerReportPingResponse> done) {
      uint method_index = 10;
      global::protocol.C2SPlayerReportPingResponse response = new global::protocol.C2SPlayerReportPingResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerReportPingResponse>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 11), with C2SPlayerGetOthersPingResponse as the reply.
    /// </summary>
    public override void GetOthersPing(IRpcController controller,
        global::protocol.C2SPlayerGetOthersPingRequest request, global::System.Action<global::protocol.C2SPlayerGetOthersPingResponse> done) {
      uint method_index = 11;
      global::protocol.C2SPlayerGetOthersPingResponse response = new global::protocol.C2SPlayerGetOthersPingResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerGetOthersPingResponse>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 12), one index below ClientLanguage.
    /// </summary>
    public override void ClientParam(IRpcController controller,
        global::protocol.C2SPlayerClientParamRequest request, global::System.Action<global::protocol.C2SPlayerClientParamResponse> done) {
      uint method_index = 12;
      global::protocol.C2SPlayerClientParamResponse response = new global::protocol.C2SPlayerClientParamResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerClientParamResponse>(done, response));
    }
    
    /// <summary>
    /// Sent as (7, 13), matching case 13 in both prototype switches.
    /// </summary>
    public override void ClientLanguage(IRpcController controller,
        global::protocol.C2SPlayerClientLanguageRequest request, global::System.Action<global::protocol.C2SPlayerClientLanguageResponse> done) {
      uint method_index = 13;
      global::protocol.C2SPlayerClientLanguageResponse response = new global::protocol.C2SPlayerClientLanguageResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SPlayerClientLanguageResponse>(done, response));
    }
    
    /// <summary>
    /// Index 14. Its messages are C2SRegionRequest and C2SRegionResponse, without the Player
    /// prefix.
    /// </summary>
    public override void Region(IRpcController controller,
        global::protocol.C2SRegionRequest request, global::System.Action<global::protocol.C2SRegionResponse> done) {
      uint method_index = 14;
      global::protocol.C2SRegionResponse response = new global::protocol.C2SRegionResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SRegionResponse>(done, response));
    }
    
    /// <summary>
    /// Index 15. The method is named HeadIconChange while its messages are C2SHeadIconRequest and
    /// Response.
    /// </summary>
    public override void HeadIconChange(IRpcController controller,
        global::protocol.C2SHeadIconRequest request, global::System.Action<global::protocol.C2SHeadIconResponse> done) {
      uint method_index = 15;
      global::protocol.C2SHeadIconResponse response = new global::protocol.C2SHeadIconResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SHeadIconResponse>(done, response));
    }
    
    /// <summary>
    /// Index 16. The method is named ImageChange while its messages are C2SImageRequest and
    /// Response.
    /// </summary>
    public override void ImageChange(IRpcController controller,
        global::protocol.C2SImageRequest request, global::System.Action<global::protocol.C2SImageResponse> done) {
      uint method_index = 16;
      global::protocol.C2SImageResponse response = new global::protocol.C2SImageResponse();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.C2SImageResponse>(done, response));
    }
    
    /// <summary>
    /// Index 17 with a Void response. It shares no index or message type with Profile at 0.
    /// </summary>
    public override void ProfileNtf(IRpcController controller,
        global::protocol.S2CPlayerProfileNtf request, global::System.Action<global::protocol.Void> done) {
      uint method_index = 17;
      global::protocol.Void response = new global::protocol.Void();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.Void>(done, response));
    }
    
    /// <summary>
    /// Index 18, the highest. A new method would take 19 here and needs a case 19 in CallMethod and
    /// in both prototype switches, or the receiver throws InvalidOperationException.
    /// </summary>
    public override void GetAccountBindReward(IRpcController controller,
        global::protocol.C2SGetAccountBindRewardRequest request, global::System.Action<global::protocol.Void> done) {
      uint method_index = 18;
      global::protocol.Void response = new global::protocol.Void();
      channel.CallMethod(service_index, method_index, controller, request, response,
                         RpcUtil.GeneralizeCallback<global::protocol.Void>(done, response));
    }
  }

  #endregion

}
