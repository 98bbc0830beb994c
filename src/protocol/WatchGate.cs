/*
 * Defines service number 37 with a single call, GetFrame at index 0. The base class dispatches
 * that index to the typed method and gives its empty request and reply prototypes. The stub from
 * CreateStub sends the call over an IRpcChannel.
 */
using System;
using ProtoBuf;
namespace protocol
{
  public class C2WWatchGateService : IService
  {
    public C2WWatchGateService()
    {
      // Stubs reach this constructor too, so their calls go out as service 37.
      service_index = 37u;
    }

    /// <summary>
    /// An empty body that never calls done, so only an override has any effect.
    /// </summary>
    public virtual void GetFrame(IRpcController controller, C2WGetFrameRequest request, System.Action<C2WGetFrameResponse> done)
    {
    }

    /// <summary>
    /// Only index 0 is valid; any other throws, and a request that is not a C2WGetFrameRequest
    /// throws InvalidCastException at the cast.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, System.Action<global::ProtoBuf.IExtensible> done)
    {
      switch (method_index)
      {
        case 0:
          GetFrame(controller, (C2WGetFrameRequest)request, RpcUtil.SpecializeCallback<C2WGetFrameResponse>(done));
          break;
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2WGetFrameRequest();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2WGetFrameResponse();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public static C2WWatchGateService_Stub CreateStub(IRpcChannel channel)
    {
      return new C2WWatchGateService_Stub(channel);
    }
  }

  public class C2WWatchGateService_Stub : C2WWatchGateService
  {
    /// <summary>
    /// Unchecked for null; a null channel throws only when GetFrame is called.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2WWatchGateService_Stub(IRpcChannel channel)
    {
      this.channel = channel;
    }

    public IRpcChannel Channel
    {
      get { return channel; }
    }

    public override void GetFrame(IRpcController controller, C2WGetFrameRequest request, System.Action<C2WGetFrameResponse> done)
    {
      // A new response object per call, handed to both the channel and GeneralizeCallback; its
      // index 0u must match the case in each switch above.
      C2WGetFrameResponse response = new C2WGetFrameResponse();
      channel.CallMethod<C2WGetFrameRequest>(service_index, 0u, controller, request, response, RpcUtil.GeneralizeCallback<C2WGetFrameResponse>(done, response));
    }
  }
}
