/*
 * Defines service number 36 with three watch calls, in a dispatching base class and a channel
 * stub. CallMethod maps indices 0 to 2 to the typed methods by casting the request and adapting
 * done, while the two prototype methods return empty request and reply objects for the same
 * indices. CreateStub wraps an IRpcChannel, and each stub override sends its request with service
 * 36 and its fixed index.
 */
using System;
using ProtoBuf;
namespace protocol
{
  public class C2SWatchService : IService
  {
    public C2SWatchService()
    {
      // Stubs inherit 36 through the implicit base constructor call.
      service_index = 36u;
    }

    /// <summary>
    /// The base body is empty and never calls done; only an override gives this method an effect.
    /// </summary>
    public virtual void FriendWatchInfo(IRpcController controller, C2SFriendWatchInfoRequest request, System.Action<C2SFriendWatchInfoResponse> done)
    {
    }

    public virtual void WatchSeed(IRpcController controller, C2SGetWatchSeedRequest request, System.Action<C2SGetWatchSeedResponse> done)
    {
    }

    public virtual void SingleWatchInfo(IRpcController controller, C2SSingleWatchInfoRequest request, System.Action<C2SSingleWatchInfoResponse> done)
    {
    }

    /// <summary>
    /// Casts the untyped request by index and specializes done through RpcUtil; a mismatched
    /// request type throws InvalidCastException, and a null request reaches the typed method as
    /// null.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, System.Action<global::ProtoBuf.IExtensible> done)
    {
      switch (method_index)
      {
        case 0:
          FriendWatchInfo(controller, (C2SFriendWatchInfoRequest)request, RpcUtil.SpecializeCallback<C2SFriendWatchInfoResponse>(done));
          break;
        case 1:
          WatchSeed(controller, (C2SGetWatchSeedRequest)request, RpcUtil.SpecializeCallback<C2SGetWatchSeedResponse>(done));
          break;
        case 2:
          SingleWatchInfo(controller, (C2SSingleWatchInfoRequest)request, RpcUtil.SpecializeCallback<C2SSingleWatchInfoResponse>(done));
          break;
        // Any index other than 0, 1 or 2 throws; a new watch call needs a case here and in both
        // prototype switches.
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// A new empty request per call, of the type CallMethod casts to for that index.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2SFriendWatchInfoRequest();
        case 1: return new C2SGetWatchSeedRequest();
        case 2: return new C2SSingleWatchInfoRequest();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2SFriendWatchInfoResponse();
        case 1: return new C2SGetWatchSeedResponse();
        case 2: return new C2SSingleWatchInfoResponse();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public static C2SWatchService_Stub CreateStub(IRpcChannel channel)
    {
      return new C2SWatchService_Stub(channel);
    }
  }

  /// <summary>
  /// Each override forwards its call through the channel instead of running local code.
  /// </summary>
  public class C2SWatchService_Stub : C2SWatchService
  {
    /// <summary>
    /// Not checked for null; a null channel fails only when a method runs.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2SWatchService_Stub(IRpcChannel channel)
    {
      this.channel = channel;
    }

    public IRpcChannel Channel
    {
      get { return channel; }
    }

    public override void FriendWatchInfo(IRpcController controller, C2SFriendWatchInfoRequest request, System.Action<C2SFriendWatchInfoResponse> done)
    {
      // A new reply object per call, passed both to the channel and, with done, into
      // GeneralizeCallback, whose result becomes the channel's callback.
      C2SFriendWatchInfoResponse response = new C2SFriendWatchInfoResponse();
      channel.CallMethod<C2SFriendWatchInfoRequest>(service_index, 0u, controller, request, response, RpcUtil.GeneralizeCallback<C2SFriendWatchInfoResponse>(done, response));
    }

    public override void WatchSeed(IRpcController controller, C2SGetWatchSeedRequest request, System.Action<C2SGetWatchSeedResponse> done)
    {
      C2SGetWatchSeedResponse response = new C2SGetWatchSeedResponse();
      // Index 1 pairs C2SGetWatchSeedRequest with C2SGetWatchSeedResponse here and in every switch
      // above.
      channel.CallMethod<C2SGetWatchSeedRequest>(service_index, 1u, controller, request, response, RpcUtil.GeneralizeCallback<C2SGetWatchSeedResponse>(done, response));
    }

    public override void SingleWatchInfo(IRpcController controller, C2SSingleWatchInfoRequest request, System.Action<C2SSingleWatchInfoResponse> done)
    {
      C2SSingleWatchInfoResponse response = new C2SSingleWatchInfoResponse();
      channel.CallMethod<C2SSingleWatchInfoRequest>(service_index, 2u, controller, request, response, RpcUtil.GeneralizeCallback<C2SSingleWatchInfoResponse>(done, response));
    }
  }
}
