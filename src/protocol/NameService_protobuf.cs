/*
 * Relay-service contract for three calls, numbered 0 to 2, with an incoming dispatcher and a
 * client stub. The receiving side maps a method index to a typed handler through CallMethod. It
 * gets empty request and response messages from the prototype methods. The stub sends the same
 * indices through an IRpcChannel, so the numbers in all four places must stay equal.
 */
namespace protocol {

  #region Service Interfaces

  #region Stub interfaces
  #endregion

  #region Services
  public class C2RService : IService {
    /// <summary>
    /// The stub's constructor calls this parameterless one, so stub calls also carry service index
    /// 2.
    /// </summary>
    public C2RService() { this.service_index = 2; }

    /// <summary>
    /// The default body does nothing and never invokes done; a subclass must override it to produce
    /// a reply.
    /// </summary>
    public virtual void GetPingTarget(
      IRpcController controller,
      C2RGetPingTargetRequest request,
      global::System.Action<C2RGetPingTargetResponse> done) {
    }
    public virtual void ReportPing(
      IRpcController controller,
      C2RReportPingRequest request,
      global::System.Action<C2RReportPingResponse> done) {
    }
    public virtual void GetRelay(
      IRpcController controller,
      C2RGetRelayRequest request,
      global::System.Action<C2RGetRelayResponse> done) {
    }

    /// <summary>
    /// Casts the untyped request to the type for the index. A mismatched type throws
    /// InvalidCastException. Index 1, for example, reaches ReportPing with a C2RReportPingRequest.
    /// </summary>
    public override void CallMethod(
      uint method_index,
      IRpcController controller,
      ProtoBuf.IExtensible request,
      global::System.Action<ProtoBuf.IExtensible> done) {
      switch(method_index) {
        case 0: {
          this.GetPingTarget(controller, (C2RGetPingTargetRequest)request, RpcUtil.SpecializeCallback<C2RGetPingTargetResponse>(done));
          break;
        }
        case 1: {
          this.ReportPing(controller, (C2RReportPingRequest)request, RpcUtil.SpecializeCallback<C2RReportPingResponse>(done));
          break;
        }
        case 2: {
          this.GetRelay(controller, (C2RGetRelayRequest)request, RpcUtil.SpecializeCallback<C2RGetRelayResponse>(done));
          break;
        }
        // Any index above 2 throws InvalidOperationException instead of being ignored.
        default: {
          throw new global::System.InvalidOperationException("Can't get here");
        }
      }
    }

    /// <summary>
    /// Returns a new empty message each time, so callers may fill it without affecting later calls.
    /// </summary>
    public override ProtoBuf.IExtensible GetRequestPrototype(
      uint method_index) {
      switch(method_index) {
        case 0: return new C2RGetPingTargetRequest();
        case 1: return new C2RReportPingRequest();
        case 2: return new C2RGetRelayRequest();
        default: {
          throw new global::System.InvalidOperationException("Can't get here");
        }
      }
    }

    public override ProtoBuf.IExtensible GetResponsePrototype(
      uint method_index) {
      switch(method_index) {
        case 0: return new C2RGetPingTargetResponse();
        case 1: return new C2RReportPingResponse();
        case 2: return new C2RGetRelayResponse();
        default: {
          throw new global::System.InvalidOperationException("Can't get here");
        }
      }
    }

    /// <summary>
    /// Wraps the given channel without checking it for null.
    /// </summary>
    public static C2RService_Stub CreateStub(
        IRpcChannel channel) {
      return new C2RService_Stub(channel);
    }
  }
  #endregion

  #region Stubs
  public class C2RService_Stub : C2RService {
    private readonly IRpcChannel channel;
    public C2RService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }
    public IRpcChannel Channel {
      get { return channel; }
    }
    public override void
      GetPingTarget(
        IRpcController controller,
        protocol.C2RGetPingTargetRequest request,
        global::System.Action<protocol.C2RGetPingTargetResponse> done) {
      // Sends index 0, the same number CallMethod and both prototype methods use for
      // GetPingTarget.
      uint method_index = 0;
      protocol.C2RGetPingTargetResponse response = new protocol.C2RGetPingTargetResponse();
      channel.CallMethod<protocol.C2RGetPingTargetRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2RGetPingTargetResponse>(done, response));
    }
    public override void
      ReportPing(
        IRpcController controller,
        protocol.C2RReportPingRequest request,
        global::System.Action<protocol.C2RReportPingResponse> done) {
      uint method_index = 1;
      protocol.C2RReportPingResponse response = new protocol.C2RReportPingResponse();
      channel.CallMethod<protocol.C2RReportPingRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2RReportPingResponse>(done, response));
    }
    public override void
      GetRelay(
        IRpcController controller,
        protocol.C2RGetRelayRequest request,
        global::System.Action<protocol.C2RGetRelayResponse> done) {
      uint method_index = 2;
      protocol.C2RGetRelayResponse response = new protocol.C2RGetRelayResponse();
      channel.CallMethod<protocol.C2RGetRelayRequest>(
        this.service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback<protocol.C2RGetRelayResponse>(done, response));
    }
  }
  #endregion

  #endregion

}
