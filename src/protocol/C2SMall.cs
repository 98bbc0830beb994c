/*
 * Mall service number 57, laid out like the collection service. A receiving class maps indexes 0
 * to 4 in CallMethod onto five empty virtual handlers and keeps matching request and response
 * prototype tables. A stub subclass sends each typed call through a channel using the same index.
 * None of the five methods is a notification, so each index has its own response type and none
 * uses Void.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
namespace protocol {
  // Service interface Methods and Callbacks.
  // For handle method conveniently, these methods and callbacks are generated separately
  public class C2SMallService : IService {

    /// <summary>
    /// Sets the inherited service index to 57. The stub picks it up through the implicit base
    /// constructor call, so both sides agree on the number.
    /// </summary>
    public C2SMallService() {
      service_index = 57;
    }

    /// <summary>
    /// Like every handler in this class, the body is empty and never calls done unless overridden.
    /// </summary>
    public virtual void MallShowInfo(IRpcController controller, C2SMallShowInfoRequest request, global::System.Action<C2SMallShowInfoResponse> done) 
      
    {
    }
    public virtual void MallList(IRpcController controller, C2SMallListRequest request, global::System.Action<C2SMallListResponse> done) 
      
    {
    }
    public virtual void MallInfo(IRpcController controller, C2SMallInfoRequest request, global::System.Action<C2SMallInfoResponse> done) 
      
    {
    }
    public virtual void MallBuy(IRpcController controller, C2SMallBuyRequest request, global::System.Action<C2SMallBuyResponse> done) 
      
    {
    }
    public virtual void MallBuyGift(IRpcController controller, C2SMallBuyGiftRequest request, global::System.Action<C2SMallBuyGiftResponse> done) 
      
    {
    }
    /// <summary>
    /// Casts and forwards by index. For example, index 3 casts to C2SMallBuyRequest and calls
    /// MallBuy with done specialized to C2SMallBuyResponse. A request of another type throws
    /// InvalidCastException at the cast.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, pb::IExtensible request,
        global::System.Action<pb::IExtensible> done)
    {
      switch(method_index) {
        case 0:
          this.MallShowInfo(controller, (C2SMallShowInfoRequest)request, 
            RpcUtil.SpecializeCallback<C2SMallShowInfoResponse>(done));
          break;
        case 1:
          this.MallList(controller, (C2SMallListRequest)request, 
            RpcUtil.SpecializeCallback<C2SMallListResponse>(done));
          break;
        case 2:
          this.MallInfo(controller, (C2SMallInfoRequest)request, 
            RpcUtil.SpecializeCallback<C2SMallInfoResponse>(done));
          break;
        case 3:
          this.MallBuy(controller, (C2SMallBuyRequest)request, 
            RpcUtil.SpecializeCallback<C2SMallBuyResponse>(done));
          break;
        case 4:
          this.MallBuyGift(controller, (C2SMallBuyGiftRequest)request, 
            RpcUtil.SpecializeCallback<C2SMallBuyGiftResponse>(done));
          break;
        // Indexes above 4 throw; since the index is a uint, 0 to 4 is the whole valid range.
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Follows the same index order as CallMethod and returns a new empty request on each call.
    /// </summary>
    public override pb::IExtensible GetRequestPrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new C2SMallShowInfoRequest();
        case 1:
          return new C2SMallListRequest();
        case 2:
          return new C2SMallInfoRequest();
        case 3:
          return new C2SMallBuyRequest();
        case 4:
          return new C2SMallBuyGiftRequest();
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Response types in the same order; the stub allocates these same types before each call.
    /// </summary>
    public override pb::IExtensible GetResponsePrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new C2SMallShowInfoResponse();
        case 1:
          return new C2SMallListResponse();
        case 2:
          return new C2SMallInfoResponse();
        case 3:
          return new C2SMallBuyResponse();
        case 4:
          return new C2SMallBuyGiftResponse();
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Builds the sending side bound to channel, with service index 57 already set by the base
    /// constructor.
    /// </summary>
    public static C2SMallService_Stub CreateStub(IRpcChannel channel)
    {
      return new C2SMallService_Stub(channel);
    }
    
  }

  // Stub implement
  public class C2SMallService_Stub : C2SMallService
  {
    /// <summary>
    /// Readonly channel for all outgoing mall calls, fixed at construction.
    /// </summary>
    private readonly IRpcChannel channel;

    public C2SMallService_Stub(IRpcChannel channel)
    {
      this.channel = channel;
    }

    public IRpcChannel Channel { get { return channel; } }

      
    public override void MallShowInfo(IRpcController controller, C2SMallShowInfoRequest request, global::System.Action<C2SMallShowInfoResponse> done)
    {
      // Number 0 here must match case 0 in CallMethod, both meaning MallShowInfo.
      uint service_method = 0;
      // A new response per call, handed to the channel and to GeneralizeCallback with done.
      C2SMallShowInfoResponse response = new C2SMallShowInfoResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SMallShowInfoResponse>(done, response));
    }
    public override void MallList(IRpcController controller, C2SMallListRequest request, global::System.Action<C2SMallListResponse> done)
    {
      uint service_method = 1;
      C2SMallListResponse response = new C2SMallListResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SMallListResponse>(done, response));
    }
    public override void MallInfo(IRpcController controller, C2SMallInfoRequest request, global::System.Action<C2SMallInfoResponse> done)
    {
      uint service_method = 2;
      C2SMallInfoResponse response = new C2SMallInfoResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SMallInfoResponse>(done, response));
    }
    public override void MallBuy(IRpcController controller, C2SMallBuyRequest request, global::System.Action<C2SMallBuyResponse> done)
    {
      uint service_method = 3;
      C2SMallBuyResponse response = new C2SMallBuyResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SMallBuyResponse>(done, response));
    }
    /// <summary>
    /// Index 4 is the last one the dispatcher handles. A new method needs a new case in all three
    /// switches and a stub override using the next number, 5.
    /// </summary>
    public override void MallBuyGift(IRpcController controller, C2SMallBuyGiftRequest request, global::System.Action<C2SMallBuyGiftResponse> done)
    {
      uint service_method = 4;
      C2SMallBuyGiftResponse response = new C2SMallBuyGiftResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SMallBuyGiftResponse>(done, response));
    }
  }

  
}
#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
