/*
 * Defines service number 34, which covers six honor calls, as a dispatching base class and a stub
 * that forwards over an IRpcChannel. Serving code gets an empty request from GetRequestPrototype,
 * then passes it to CallMethod, which casts it by method index and calls the typed method;
 * GetResponsePrototype gives the reply type for the same index. CreateStub wraps a channel, and
 * each stub override sends its request with service 34 and its own fixed index. Index 4 differs
 * from the rest: its request type is S2CNewHonorNtf and its reply is the Void message.
 */
using System;
using ProtoBuf;
namespace protocol
{
  public class C2SHonorService : IService
  {
    public C2SHonorService()
    {
      // The stub subclass inherits this value through its implicit base constructor call, so stub
      // calls are sent as service 34.
      service_index = 34u;
    }

    /// <summary>
    /// Like every typed method in this base class, the body is empty and never invokes done, so it
    /// has an effect only when a subclass overrides it.
    /// </summary>
    public virtual void AllHonorInfo(IRpcController controller, C2SAllHonorInfoRequest request, System.Action<C2SAllHonorInfoResponse> done)
    {
    }

    public virtual void HonorDraw(IRpcController controller, C2SHonorDrawRequest request, System.Action<C2SHonorDrawResponse> done)
    {
    }

    public virtual void HonorShowHide(IRpcController controller, C2SHonorShowHideHonorRequest request, System.Action<C2SHonorShowHideHonorResponse> done)
    {
    }

    public virtual void HonorLevelDraw(IRpcController controller, C2SHonorLevelDrawRequest request, System.Action<C2SHonorLevelDrawResponse> done)
    {
    }

    /// <summary>
    /// The only method here whose reply type is Void and whose request type starts with S2C; the
    /// index 4 case of every switch and the stub keep that pairing.
    /// </summary>
    public virtual void NewHonorNtf(IRpcController controller, S2CNewHonorNtf request, System.Action<Void> done)
    {
    }

    public virtual void HonorChange(IRpcController controller, C2SHonorChangeRequest request, System.Action<C2SHonorChangeResponse> done)
    {
    }

    /// <summary>
    /// Casts request to the type for method_index and adapts done with RpcUtil.SpecializeCallback
    /// for the typed method. A request of the wrong type throws InvalidCastException; a null
    /// request passes the cast unchanged.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, System.Action<global::ProtoBuf.IExtensible> done)
    {
      switch (method_index)
      {
        case 0:
          AllHonorInfo(controller, (C2SAllHonorInfoRequest)request, RpcUtil.SpecializeCallback<C2SAllHonorInfoResponse>(done));
          break;
        case 1:
          HonorDraw(controller, (C2SHonorDrawRequest)request, RpcUtil.SpecializeCallback<C2SHonorDrawResponse>(done));
          break;
        case 2:
          HonorShowHide(controller, (C2SHonorShowHideHonorRequest)request, RpcUtil.SpecializeCallback<C2SHonorShowHideHonorResponse>(done));
          break;
        case 3:
          HonorLevelDraw(controller, (C2SHonorLevelDrawRequest)request, RpcUtil.SpecializeCallback<C2SHonorLevelDrawResponse>(done));
          break;
        case 4:
          // For the notification call, done is specialized to Void, so a handler's callback takes
          // a Void rather than a response message.
          NewHonorNtf(controller, (S2CNewHonorNtf)request, RpcUtil.SpecializeCallback<Void>(done));
          break;
        case 5:
          HonorChange(controller, (C2SHonorChangeRequest)request, RpcUtil.SpecializeCallback<C2SHonorChangeResponse>(done));
          break;
        // Reached for any index above 5; each switch in this class must list the same six indices.
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Returns a new empty request on each call, typed to match the cast CallMethod makes for the
    /// same index.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2SAllHonorInfoRequest();
        case 1: return new C2SHonorDrawRequest();
        case 2: return new C2SHonorShowHideHonorRequest();
        case 3: return new C2SHonorLevelDrawRequest();
        case 4: return new S2CNewHonorNtf();
        case 5: return new C2SHonorChangeRequest();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2SAllHonorInfoResponse();
        case 1: return new C2SHonorDrawResponse();
        case 2: return new C2SHonorShowHideHonorResponse();
        case 3: return new C2SHonorLevelDrawResponse();
        // Index 4's reply is an empty Void message, in keeping with NewHonorNtf's done type.
        case 4: return new Void();
        case 5: return new C2SHonorChangeResponse();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public static C2SHonorService_Stub CreateStub(IRpcChannel channel)
    {
      return new C2SHonorService_Stub(channel);
    }
  }

  /// <summary>
  /// Overrides all six typed methods so that calling one sends it through the channel given at
  /// construction.
  /// </summary>
  public class C2SHonorService_Stub : C2SHonorService
  {
    /// <summary>
    /// Never null-checked; a null channel throws NullReferenceException only once a method is
    /// called.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2SHonorService_Stub(IRpcChannel channel)
    {
      this.channel = channel;
    }

    public IRpcChannel Channel
    {
      get { return channel; }
    }

    public override void AllHonorInfo(IRpcController controller, C2SAllHonorInfoRequest request, System.Action<C2SAllHonorInfoResponse> done)
    {
      C2SAllHonorInfoResponse response = new C2SAllHonorInfoResponse();
      channel.CallMethod<C2SAllHonorInfoRequest>(service_index, 0u, controller, request, response, RpcUtil.GeneralizeCallback<C2SAllHonorInfoResponse>(done, response));
    }

    public override void HonorDraw(IRpcController controller, C2SHonorDrawRequest request, System.Action<C2SHonorDrawResponse> done)
    {
      C2SHonorDrawResponse response = new C2SHonorDrawResponse();
      channel.CallMethod<C2SHonorDrawRequest>(service_index, 1u, controller, request, response, RpcUtil.GeneralizeCallback<C2SHonorDrawResponse>(done, response));
    }

    public override void HonorShowHide(IRpcController controller, C2SHonorShowHideHonorRequest request, System.Action<C2SHonorShowHideHonorResponse> done)
    {
      C2SHonorShowHideHonorResponse response = new C2SHonorShowHideHonorResponse();
      channel.CallMethod<C2SHonorShowHideHonorRequest>(service_index, 2u, controller, request, response, RpcUtil.GeneralizeCallback<C2SHonorShowHideHonorResponse>(done, response));
    }

    public override void HonorLevelDraw(IRpcController controller, C2SHonorLevelDrawRequest request, System.Action<C2SHonorLevelDrawResponse> done)
    {
      C2SHonorLevelDrawResponse response = new C2SHonorLevelDrawResponse();
      channel.CallMethod<C2SHonorLevelDrawRequest>(service_index, 3u, controller, request, response, RpcUtil.GeneralizeCallback<C2SHonorLevelDrawResponse>(done, response));
    }

    public override void NewHonorNtf(IRpcController controller, S2CNewHonorNtf request, System.Action<Void> done)
    {
      // Even the Void reply is allocated per call and handed both to the channel and, with done,
      // to GeneralizeCallback, as for the other methods.
      Void response = new Void();
      channel.CallMethod<S2CNewHonorNtf>(service_index, 4u, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
    }

    public override void HonorChange(IRpcController controller, C2SHonorChangeRequest request, System.Action<C2SHonorChangeResponse> done)
    {
      C2SHonorChangeResponse response = new C2SHonorChangeResponse();
      // Index 5 must match HonorChange's case in CallMethod and in both prototype switches.
      channel.CallMethod<C2SHonorChangeRequest>(service_index, 5u, controller, request, response, RpcUtil.GeneralizeCallback<C2SHonorChangeResponse>(done, response));
    }
  }
}
