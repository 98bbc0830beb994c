/*
 * Defines remote service 26 in two forms: a base class whose eight handlers can be overridden on
 * the receiving side, and a stub subclass that sends each call over an IRpcChannel instead. A call
 * is addressed by service_index plus a method index from 0 to 7. The same index must select
 * matching types in CallMethod, GetRequestPrototype, GetResponsePrototype and the stub override.
 * The two prototype methods return a new empty message of the type an index expects. CallMethod
 * casts an incoming request to that type and dispatches it to the handler for that index.
 */
namespace protocol {
  public class C2SAsyncService : IService {
    /// <summary>
    /// The value is set in the constructor. The stub subclass's constructor implicitly runs this
    /// parameterless one, so every stub call is sent with 26 as well.
    /// </summary>
    public C2SAsyncService() {
      service_index = 26;
    }
    
    /// <summary>
    /// Each handler's base body is empty: it ignores its arguments and never calls done. A
    /// receiving subclass must override the handlers it serves; without an override, a caller
    /// waiting on done gets no reply from this class.
    /// </summary>
    public virtual void GetAsyncInfo(IRpcController controller, global::protocol.C2SAsyncInfoRequest request, global::System.Action<global::protocol.C2SAsyncInfoResponse> done) {}

    public virtual void GetAsyncReport(IRpcController controller, global::protocol.C2SAsyncReportRequest request, global::System.Action<global::protocol.C2SAsyncReportResponse> done) {}

    public virtual void AsyncBattle(IRpcController controller, global::protocol.C2SAsyncBattleRequest request, global::System.Action<global::protocol.C2SAsyncBattleResponse> done) {}

    public virtual void GetAsyncScore(IRpcController controller, global::protocol.C2SGetAsyncScoreRequest request, global::System.Action<global::protocol.C2SGetAsyncScoreResponse> done) {}

    public virtual void RefreshAsyncCD(IRpcController controller, global::protocol.C2SRefreshAsyncBattleCDRequest request, global::System.Action<global::protocol.C2SRefreshAsyncBattleCDResponse> done) {}

    public virtual void AsyncBuyTimes(IRpcController controller, global::protocol.C2SAsyncBuyTimesRequest request, global::System.Action<global::protocol.C2SAsyncBuyTimesResponse> done) {}

    public virtual void RefreshAsyncPlayer(IRpcController controller, global::protocol.C2SRefreshAsyncPlayerRequest request, global::System.Action<global::protocol.C2SRefreshAsyncPlayerResponse> done) {}

    public virtual void AsyncRank(IRpcController controller, global::protocol.C2SAsyncRankGetRequest request, global::System.Action<global::protocol.C2SAsyncRankGetResponse> done) {}

    /// <summary>
    /// Dispatches by method index. For example, index 3 casts request to C2SGetAsyncScoreRequest
    /// and calls GetAsyncScore, with done converted by RpcUtil.SpecializeCallback into the typed
    /// Action the handler takes. A request of the wrong type throws InvalidCastException at the
    /// cast, and a null request passes the cast as null.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done) {
      switch (method_index) {
        case 0:
          GetAsyncInfo(controller, (global::protocol.C2SAsyncInfoRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SAsyncInfoResponse>(done));
          break;
        case 1:
          GetAsyncReport(controller, (global::protocol.C2SAsyncReportRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SAsyncReportResponse>(done));
          break;
        case 2:
          AsyncBattle(controller, (global::protocol.C2SAsyncBattleRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SAsyncBattleResponse>(done));
          break;
        case 3:
          GetAsyncScore(controller, (global::protocol.C2SGetAsyncScoreRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SGetAsyncScoreResponse>(done));
          break;
        case 4:
          RefreshAsyncCD(controller, (global::protocol.C2SRefreshAsyncBattleCDRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SRefreshAsyncBattleCDResponse>(done));
          break;
        case 5:
          AsyncBuyTimes(controller, (global::protocol.C2SAsyncBuyTimesRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SAsyncBuyTimesResponse>(done));
          break;
        case 6:
          RefreshAsyncPlayer(controller, (global::protocol.C2SRefreshAsyncPlayerRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SRefreshAsyncPlayerResponse>(done));
          break;
        case 7:
          AsyncRank(controller, (global::protocol.C2SAsyncRankGetRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SAsyncRankGetResponse>(done));
          break;
        // Any index above 7 lands here. Nothing in this method limits the index beforehand, so a
        // value such as 8 raises this InvalidOperationException despite its message.
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Creates a fresh request object on every call, so no two callers share one. The type returned
    /// for each index must match the cast in CallMethod; otherwise the request would fail there
    /// with InvalidCastException.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new global::protocol.C2SAsyncInfoRequest();
        case 1:
          return new global::protocol.C2SAsyncReportRequest();
        case 2:
          return new global::protocol.C2SAsyncBattleRequest();
        case 3:
          return new global::protocol.C2SGetAsyncScoreRequest();
        case 4:
          return new global::protocol.C2SRefreshAsyncBattleCDRequest();
        case 5:
          return new global::protocol.C2SAsyncBuyTimesRequest();
        case 6:
          return new global::protocol.C2SRefreshAsyncPlayerRequest();
        case 7:
          return new global::protocol.C2SAsyncRankGetRequest();
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Mirrors GetRequestPrototype for replies. Index 6 yields a new C2SRefreshAsyncPlayerResponse,
    /// the same type the stub creates for RefreshAsyncPlayer and the type CallMethod tells
    /// SpecializeCallback to expect.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new global::protocol.C2SAsyncInfoResponse();
        case 1:
          return new global::protocol.C2SAsyncReportResponse();
        case 2:
          return new global::protocol.C2SAsyncBattleResponse();
        case 3:
          return new global::protocol.C2SGetAsyncScoreResponse();
        case 4:
          return new global::protocol.C2SRefreshAsyncBattleCDResponse();
        case 5:
          return new global::protocol.C2SAsyncBuyTimesResponse();
        case 6:
          return new global::protocol.C2SRefreshAsyncPlayerResponse();
        case 7:
          return new global::protocol.C2SAsyncRankGetResponse();
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// The method is static, so no service instance is needed. The returned stub already carries
    /// service index 26 through the inherited constructor.
    /// </summary>
    public static C2SAsyncService_Stub CreateStub(IRpcChannel channel) {
      return new C2SAsyncService_Stub(channel);
    }

  }

  /// <summary>
  /// Overrides every handler so that a call goes to the channel given at construction rather than
  /// running locally. Because the stub derives from the service, a variable of type C2SAsyncService
  /// can hold either a local implementation or this proxy.
  /// </summary>
  public class C2SAsyncService_Stub : global::protocol.C2SAsyncService {
    /// <summary>
    /// Assigned only in the constructor and never checked for null. A null channel therefore
    /// surfaces as a NullReferenceException on the first forwarded call.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2SAsyncService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }

    public IRpcChannel Channel { get { return channel; } }

    /// <summary>
    /// Every stub method follows the same pattern. It fixes the method index and creates a new
    /// response for this call. It then passes request and response to the channel, with done
    /// wrapped by GeneralizeCallback around that same response instance, so overlapping calls never
    /// share a response.
    /// </summary>
    public override void GetAsyncInfo(IRpcController controller, global::protocol.C2SAsyncInfoRequest request, global::System.Action<global::protocol.C2SAsyncInfoResponse> done) {
      // This must equal the case number used for GetAsyncInfo in the three switches above.
      // Otherwise the index sent and the message types would no longer correspond.
      uint method_index = 0;
      global::protocol.C2SAsyncInfoResponse response = new global::protocol.C2SAsyncInfoResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SAsyncInfoResponse>(done, response));
    }

    public override void GetAsyncReport(IRpcController controller, global::protocol.C2SAsyncReportRequest request, global::System.Action<global::protocol.C2SAsyncReportResponse> done) {
      uint method_index = 1;
      global::protocol.C2SAsyncReportResponse response = new global::protocol.C2SAsyncReportResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SAsyncReportResponse>(done, response));
    }

    public override void AsyncBattle(IRpcController controller, global::protocol.C2SAsyncBattleRequest request, global::System.Action<global::protocol.C2SAsyncBattleResponse> done) {
      uint method_index = 2;
      global::protocol.C2SAsyncBattleResponse response = new global::protocol.C2SAsyncBattleResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SAsyncBattleResponse>(done, response));
    }

    public override void GetAsyncScore(IRpcController controller, global::protocol.C2SGetAsyncScoreRequest request, global::System.Action<global::protocol.C2SGetAsyncScoreResponse> done) {
      uint method_index = 3;
      global::protocol.C2SGetAsyncScoreResponse response = new global::protocol.C2SGetAsyncScoreResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SGetAsyncScoreResponse>(done, response));
    }

    public override void RefreshAsyncCD(IRpcController controller, global::protocol.C2SRefreshAsyncBattleCDRequest request, global::System.Action<global::protocol.C2SRefreshAsyncBattleCDResponse> done) {
      uint method_index = 4;
      global::protocol.C2SRefreshAsyncBattleCDResponse response = new global::protocol.C2SRefreshAsyncBattleCDResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SRefreshAsyncBattleCDResponse>(done, response));
    }

    public override void AsyncBuyTimes(IRpcController controller, global::protocol.C2SAsyncBuyTimesRequest request, global::System.Action<global::protocol.C2SAsyncBuyTimesResponse> done) {
      uint method_index = 5;
      global::protocol.C2SAsyncBuyTimesResponse response = new global::protocol.C2SAsyncBuyTimesResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SAsyncBuyTimesResponse>(done, response));
    }

    public override void RefreshAsyncPlayer(IRpcController controller, global::protocol.C2SRefreshAsyncPlayerRequest request, global::System.Action<global::protocol.C2SRefreshAsyncPlayerResponse> done) {
      uint method_index = 6;
      global::protocol.C2SRefreshAsyncPlayerResponse response = new global::protocol.C2SRefreshAsyncPlayerResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SRefreshAsyncPlayerResponse>(done, response));
    }

    public override void AsyncRank(IRpcController controller, global::protocol.C2SAsyncRankGetRequest request, global::System.Action<global::protocol.C2SAsyncRankGetResponse> done) {
      uint method_index = 7;
      global::protocol.C2SAsyncRankGetResponse response = new global::protocol.C2SAsyncRankGetResponse();
      // 7 is the last index. A new method needs index 8 here and a matching case 8 in all three
      // switches.
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SAsyncRankGetResponse>(done, response));
    }
  }
}
