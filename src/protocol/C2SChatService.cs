/*
 * Defines remote service 27, a three-method contract, as an overridable base class plus a stub
 * that forwards calls over an IRpcChannel. Method indices 0 to 2 select the handler in CallMethod,
 * the message types in the two prototype switches, and the index each stub method sends. Index 1
 * differs from the other two: it takes an S2CChatAuthNtf and answers with Void.
 */
namespace protocol {
  public class C2SChatService : IService {
    /// <summary>
    /// The stub inherits this assignment through the implicit base-constructor call, so it
    /// addresses service 27 as well.
    /// </summary>
    public C2SChatService() {
      service_index = 27;
    }
    
    public virtual void ChatMessage(IRpcController controller, global::protocol.C2SChatMessageRequest request, global::System.Action<global::protocol.C2SChatMessageResponse> done) {}

    /// <summary>
    /// Like the other two handlers, this body is empty and never calls done; only an override does
    /// any work. Its request type is S2CChatAuthNtf and its reply type is Void, unlike the request
    /// and response pairs of indices 0 and 2.
    /// </summary>
    public virtual void ChatAuthNtf(IRpcController controller, global::protocol.S2CChatAuthNtf request, global::System.Action<global::protocol.Void> done) {}

    public virtual void GetTopMessage(IRpcController controller, global::protocol.C2SGetTopMessageRequest request, global::System.Action<global::protocol.C2SGetTopMessageResponse> done) {}

    public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done) {
      switch (method_index) {
        case 0:
          ChatMessage(controller, (global::protocol.C2SChatMessageRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SChatMessageResponse>(done));
          break;
        case 1:
          // A request that is not an S2CChatAuthNtf throws InvalidCastException here. Any index of
          // 3 or higher falls to the default case and throws InvalidOperationException.
          ChatAuthNtf(controller, (global::protocol.S2CChatAuthNtf)request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 2:
          GetTopMessage(controller, (global::protocol.C2SGetTopMessageRequest)request, RpcUtil.SpecializeCallback<global::protocol.C2SGetTopMessageResponse>(done));
          break;
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new global::protocol.C2SChatMessageRequest();
        case 1:
          return new global::protocol.S2CChatAuthNtf();
        case 2:
          return new global::protocol.C2SGetTopMessageRequest();
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    
    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new global::protocol.C2SChatMessageResponse();
        case 1:
          // Even the Void reply gets a new instance per call, matching what the stub creates for
          // index 1.
          return new global::protocol.Void();
        case 2:
          return new global::protocol.C2SGetTopMessageResponse();
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    
    public static C2SChatService_Stub CreateStub(IRpcChannel channel) {
      return new C2SChatService_Stub(channel);
    }

  }

  public class C2SChatService_Stub : global::protocol.C2SChatService {
    /// <summary>
    /// Set only by the constructor, with no null check. A null channel fails only when a method is
    /// first called.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2SChatService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }

    public IRpcChannel Channel { get { return channel; } }

    public override void ChatMessage(IRpcController controller, global::protocol.C2SChatMessageRequest request, global::System.Action<global::protocol.C2SChatMessageResponse> done) {
      uint method_index = 0;
      global::protocol.C2SChatMessageResponse response = new global::protocol.C2SChatMessageResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SChatMessageResponse>(done, response));
    }
    
    /// <summary>
    /// Follows the same pattern as its neighbours: fixed index 1 and a new Void for the reply. done
    /// is wrapped by GeneralizeCallback around that same Void, so the channel and the callback
    /// share one object.
    /// </summary>
    public override void ChatAuthNtf(IRpcController controller, global::protocol.S2CChatAuthNtf request, global::System.Action<global::protocol.Void> done) {
      uint method_index = 1;
      global::protocol.Void response = new global::protocol.Void();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.Void>(done, response));
    }
    
    public override void GetTopMessage(IRpcController controller, global::protocol.C2SGetTopMessageRequest request, global::System.Action<global::protocol.C2SGetTopMessageResponse> done) {
      uint method_index = 2;
      global::protocol.C2SGetTopMessageResponse response = new global::protocol.C2SGetTopMessageResponse();
      channel.CallMethod(service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<global::protocol.C2SGetTopMessageResponse>(done, response));
    }
  }
}
