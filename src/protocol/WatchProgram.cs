/*
 * Defines service number 39 with a single call, AskGate, at index 0. The base class casts an
 * incoming request for that index and runs the typed method, and also supplies empty prototypes
 * for it. The stub made by CreateStub forwards AskGate over an IRpcChannel.
 */
using System;
using ProtoBuf;
namespace protocol
{
  public class C2PService : IService
  {
    public C2PService()
    {
      // Inherited by the stub through the implicit base constructor call, so stub calls carry 39.
      service_index = 39u;
    }

    /// <summary>
    /// The base body does nothing and never invokes done unless overridden.
    /// </summary>
    public virtual void AskGate(IRpcController controller, C2PAskGateRequest request, System.Action<C2PAskGateResponse> done)
    {
    }

    /// <summary>
    /// Any index but 0 throws InvalidOperationException; a request of another type throws
    /// InvalidCastException.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, System.Action<global::ProtoBuf.IExtensible> done)
    {
      switch (method_index)
      {
        case 0:
          AskGate(controller, (C2PAskGateRequest)request, RpcUtil.SpecializeCallback<C2PAskGateResponse>(done));
          break;
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2PAskGateRequest();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
    {
      switch (method_index)
      {
        case 0: return new C2PAskGateResponse();
        default:
          throw new System.InvalidOperationException("Can't get here");
      }
    }

    public static C2PService_Stub CreateStub(IRpcChannel channel)
    {
      return new C2PService_Stub(channel);
    }
  }

  public class C2PService_Stub : C2PService
  {
    /// <summary>
    /// No null check; a null channel surfaces only when AskGate is called.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2PService_Stub(IRpcChannel channel)
    {
      this.channel = channel;
    }

    public IRpcChannel Channel
    {
      get { return channel; }
    }

    public override void AskGate(IRpcController controller, C2PAskGateRequest request, System.Action<C2PAskGateResponse> done)
    {
      // A fresh reply per call goes both to the channel and, with done, into GeneralizeCallback;
      // the index 0u must agree with every switch above.
      C2PAskGateResponse response = new C2PAskGateResponse();
      channel.CallMethod<C2PAskGateRequest>(service_index, 0u, controller, request, response, RpcUtil.GeneralizeCallback<C2PAskGateResponse>(done, response));
    }
  }
}
