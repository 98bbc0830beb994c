/*
 * Client-side proxy for the promotion service that forwards every call to an injected IRpcChannel.
 * Each method builds an empty response object of the expected type and calls channel.CallMethod
 * with service_index, its own method index, the controller and the request. The same response
 * instance goes both to the channel and into RpcUtil.GeneralizeCallback with done, so done
 * receives the object the channel was given. The channel from the constructor is the only state
 * and is shared by all calls.
 */
#region Designer generated code
namespace protocol {
  public class C2SPromotionService_Stub : C2SPromotionService {
    /// <summary>
    /// Set once in the constructor and never replaced; it is not checked for null, so a null
    /// channel fails only when the first call is made.
    /// </summary>
    private readonly IRpcChannel channel;
    
    public C2SPromotionService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }
    
    /// <summary>
    /// Exposes the channel this stub was built with, so callers can reach the same transport.
    /// </summary>
    public IRpcChannel Channel {
      get { return channel; }
    }
    
    public override void InviteIDInfo(
        IRpcController controller,
        global::protocol.C2SInviteIDInfoRequest request,
        System.Action<global::protocol.C2SInviteIDInfoResponse> done) {
      // The indexes run 0 to 6 in declaration order; changing one sends the request under a
      // different index to the channel.
      uint method_index = 0;
      // This fresh instance is the only result object done will see, since GeneralizeCallback is
      // bound to this exact reference.
      global::protocol.C2SInviteIDInfoResponse response = new global::protocol.C2SInviteIDInfoResponse();
      channel.CallMethod(
        service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback(done, response));
    }
    
    public override void BindInviteID(
        IRpcController controller,
        global::protocol.C2SBindInviteIDRequest request,
        System.Action<global::protocol.Void> done) {
      uint method_index = 1;
      // A Void response means done is told only that the call finished, with no data besides the
      // empty instance.
      global::protocol.Void response = new global::protocol.Void();
      channel.CallMethod(
        service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback(done, response));
    }
    
    public override void BindInviteResultNtf(
        IRpcController controller,
        global::protocol.S2CBindInviteResultNtf request,
        System.Action<global::protocol.Void> done) {
      // This call takes an S2C notification type as its request but is still sent outbound through
      // the same channel, with index 2.
      uint method_index = 2;
      global::protocol.Void response = new global::protocol.Void();
      channel.CallMethod(
        service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback(done, response));
    }
    
    public override void DrawBindInviteLevelUpReward(
        IRpcController controller,
        global::protocol.C2SDrawBindInviteLevelUpRewardRequest request,
        System.Action<global::protocol.C2SDrawBindInviteLevelUpRewardResponse> done) {
      uint method_index = 3;
      global::protocol.C2SDrawBindInviteLevelUpRewardResponse response = new global::protocol.C2SDrawBindInviteLevelUpRewardResponse();
      channel.CallMethod(
        service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback(done, response));
    }
    
    public override void ShareInfo(
        IRpcController controller,
        global::protocol.C2SShareInfoRequest request,
        System.Action<global::protocol.C2SShareInfoResponse> done) {
      uint method_index = 4;
      global::protocol.C2SShareInfoResponse response = new global::protocol.C2SShareInfoResponse();
      channel.CallMethod(
        service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback(done, response));
    }
    
    public override void ShareReward(
        IRpcController controller,
        global::protocol.C2SShareRewardRequest request,
        System.Action<global::protocol.C2SShareRewardResponse> done) {
      uint method_index = 5;
      global::protocol.C2SShareRewardResponse response = new global::protocol.C2SShareRewardResponse();
      channel.CallMethod(
        service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback(done, response));
    }

    public override void PlatformInfo(
        IRpcController controller,
        global::protocol.C2SPlatformInfoRequest request,
        System.Action<global::protocol.C2SPlatformInfoResponse> done) {
      // Index 6 is the highest one this stub uses.
      uint method_index = 6;
      global::protocol.C2SPlatformInfoResponse response = new global::protocol.C2SPlatformInfoResponse();
      channel.CallMethod(
        service_index,
        method_index,
        controller,
        request,
        response,
        RpcUtil.GeneralizeCallback(done, response));
    }
  }
}
#endregion
