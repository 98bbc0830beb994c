/*
 * Defines service number 38 with four calls, as a dispatching base class and a stub that forwards
 * over an IRpcChannel. CallMethod maps indices 0 to 3 to the typed methods by casting the request
 * and specializing done, and the two prototype methods give empty request and reply objects for
 * the same indices. Each stub override sends its request with service 38 and its own fixed index,
 * so the numbering must stay the same in all four places.
 */
using System;
using ProtoBuf;
namespace protocol
{
  public class C2WWatchCenterService : IService
  {
    public C2WWatchCenterService()
    {
      // The stub subclass gets 38 through its implicit base constructor call.
      service_index = 38u;
    }

    /// <summary>
    /// Every typed method here has an empty body and never calls done; a serving subclass must
    /// override the ones it answers.
    /// </summary>
    public virtual void GetWatchGate(IRpcController controller, C2WGetWatchGateRequest request, System.Action<C2WGetWatchGateResponse> done)
    {
    }

    /// <summary>
    /// The method name and its message type names are spelled differently; index 1 is what ties
    /// this method to C2WGetReplayListRequest and C2WGetReplayListResponse in every switch.
    /// </summary>
    public virtual void GetReplyList(IRpcController controller, C2WGetReplayListRequest request, System.Action<C2WGetReplayListResponse> done)
    {
    }

    public virtual void ThumbsUp(IRpcController controller, C2WThumbsUpRequest request, System.Action<C2WThumbsUpResponse> done)
    {
    }

    public virtual void ReportScore(IRpcController controller, C2WReportScoreRequest request, System.Action<C2WReportScoreResponse> done)
    {
    }

    /// <summary>
    /// Casts request to the type for method_index and passes done through
    /// RpcUtil.SpecializeCallback. A wrong request type throws InvalidCastException, and a null
    /// request reaches the typed method as null.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, System.Action<global::ProtoBuf.IExtensible> done)
    {
      switch (method_index)
      {
        case 0:
          GetWatchGate(controller, (C2WGetWatchGateRequest)request, RpcUtil.SpecializeCallback<C2WGetWatchGateResponse>(done));
          break;
        case 1:
          GetReplyList(controller, (C2WGetReplayListRequest)request, RpcUtil.SpecializeCallback<C2WGetReplayListResponse>(done));
          break;
        case 2:
          ThumbsUp(controller, (C2WThumbsUpRequest)request, RpcUtil.SpecializeCallback<C2WThumbsUpResponse>(done));
          break;
        case 3:
          ReportScore(controller, (C2WReportScoreRequest)request, RpcUtil.SpecializeCallback<C2WReportScoreResponse>(done));
          break;
        // Any index above 3 lands here; a new method needs a case here and in both prototype
        // switches, at the same index.
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Returns a new empty request per call, matching the cast CallMethod makes for that index.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2WGetWatchGateRequest();
        case 1: return new C2WGetReplayListRequest();
        case 2: return new C2WThumbsUpRequest();
        case 3: return new C2WReportScoreRequest();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// For example, index 2 gives a C2WThumbsUpResponse, the type ThumbsUp's done takes.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2WGetWatchGateResponse();
        case 1: return new C2WGetReplayListResponse();
        case 2: return new C2WThumbsUpResponse();
        case 3: return new C2WReportScoreResponse();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public static C2WWatchCenterService_Stub CreateStub(IRpcChannel channel)
    {
      return new C2WWatchCenterService_Stub(channel);
    }
  }

  /// <summary>
  /// Each override sends its call through the stored channel rather than running local logic.
  /// </summary>
  public class C2WWatchCenterService_Stub : C2WWatchCenterService
  {
    /// <summary>
    /// Never null-checked; a null channel throws NullReferenceException at the first call, not in
    /// the constructor.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2WWatchCenterService_Stub(IRpcChannel channel)
    {
      this.channel = channel;
    }

    public IRpcChannel Channel
    {
      get { return channel; }
    }

    public override void GetWatchGate(IRpcController controller, C2WGetWatchGateRequest request, System.Action<C2WGetWatchGateResponse> done)
    {
      C2WGetWatchGateResponse response = new C2WGetWatchGateResponse();
      channel.CallMethod<C2WGetWatchGateRequest>(service_index, 0u, controller, request, response, RpcUtil.GeneralizeCallback<C2WGetWatchGateResponse>(done, response));
    }

    public override void GetReplyList(IRpcController controller, C2WGetReplayListRequest request, System.Action<C2WGetReplayListResponse> done)
    {
      C2WGetReplayListResponse response = new C2WGetReplayListResponse();
      channel.CallMethod<C2WGetReplayListRequest>(service_index, 1u, controller, request, response, RpcUtil.GeneralizeCallback<C2WGetReplayListResponse>(done, response));
    }

    public override void ThumbsUp(IRpcController controller, C2WThumbsUpRequest request, System.Action<C2WThumbsUpResponse> done)
    {
      C2WThumbsUpResponse response = new C2WThumbsUpResponse();
      channel.CallMethod<C2WThumbsUpRequest>(service_index, 2u, controller, request, response, RpcUtil.GeneralizeCallback<C2WThumbsUpResponse>(done, response));
    }

    public override void ReportScore(IRpcController controller, C2WReportScoreRequest request, System.Action<C2WReportScoreResponse> done)
    {
      // A new reply per call, given to the channel and, with done, to GeneralizeCallback, whose
      // result is the callback the channel receives.
      C2WReportScoreResponse response = new C2WReportScoreResponse();
      // Index 3 must match ReportScore's case in CallMethod and in both prototype switches.
      channel.CallMethod<C2WReportScoreRequest>(service_index, 3u, controller, request, response, RpcUtil.GeneralizeCallback<C2WReportScoreResponse>(done, response));
    }
  }
}
