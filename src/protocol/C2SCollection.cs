/*
 * Collection service number 56, split into a receiving class and a sending class that share one
 * numbering of ten methods. C2SCollectionService receives: CallMethod takes a method index and a
 * generic request, casts the request to that method's type and forwards it to a virtual handler.
 * The generic done goes along wrapped by SpecializeCallback, and the handler does nothing unless a
 * subclass overrides it. GetRequestPrototype and GetResponsePrototype return empty messages of the
 * types for an index. C2SCollectionService_Stub, made by CreateStub, sends: each override passes
 * its index, request and a new empty response into one channel.CallMethod. Index n must mean the
 * same method in all four places.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
namespace protocol {
  // Service interface Methods and Callbacks.
  // For handle method conveniently, these methods and callbacks are generated separately
  public class C2SCollectionService : IService {

    /// <summary>
    /// Sets the inherited service_index to 56. The stub subclass runs this constructor implicitly
    /// too, so both sides carry the same service number with every call.
    /// </summary>
    public C2SCollectionService() {
      service_index = 56;
    }

    /// <summary>
    /// The default handler bodies are empty and never invoke done, so an index whose method is not
    /// overridden leaves the caller's callback uncalled. The stub overrides all ten to send over
    /// the channel instead.
    /// </summary>
    public virtual void CollectionInfo(IRpcController controller, C2SCollectionInfoRequest request, global::System.Action<C2SCollectionInfoResponse> done) 
      
    {
    }
    public virtual void ActivateBuddy(IRpcController controller, C2SCollectionActivateBuddyRequest request, global::System.Action<C2SCollectionActivateBuddyResponse> done) 
      
    {
    }
    public virtual void ActivateRelic(IRpcController controller, C2SCollectionActivateRelicRequest request, global::System.Action<C2SCollectionActivateRelicResponse> done) 
      
    {
    }
    public virtual void RelicReward(IRpcController controller, C2SCollectionRelicRewardRequest request, global::System.Action<C2SCollectionRelicRewardResponse> done) 
      
    {
    }
    public virtual void ActivateTies(IRpcController controller, C2SCollectionActivateTiesRequest request, global::System.Action<C2SCollectionActivateTiesResponse> done) 
      
    {
    }
    public virtual void CollectionTaskReward(IRpcController controller, C2SCollectionTaskRewardRequest request, global::System.Action<C2SCollectionTaskRewardResponse> done) 
      
    {
    }
    public virtual void GetCollectionPoint(IRpcController controller, C2SGetCollectionPointRequest request, global::System.Action<C2SGetCollectionPointResponse> done) 
      
    {
    }
    /// <summary>
    /// Notification handler: the incoming message is an S2C type and the reply type is Void, so
    /// done carries no data.
    /// </summary>
    public virtual void CollectionTaskStatusNtf(IRpcController controller, S2CCollectionTaskStatusNtf request, global::System.Action<Void> done) 
      
    {
    }
    public virtual void LevelUp(IRpcController controller, C2SCollectionLevelUpRequest request, global::System.Action<C2SCollectionLevelUpResponse> done) 
      
    {
    }
    public virtual void CollectionPointNtf(IRpcController controller, S2CCollectionPointNtf request, global::System.Action<Void> done) 
      
    {
    }
    /// <summary>
    /// Dispatches by index. Each case casts the generic request to its method's message type and
    /// adapts done to that method's response type with SpecializeCallback. A request of the wrong
    /// type throws InvalidCastException at the cast, before any handler runs; a null request passes
    /// the cast as null. For example, index 8 casts to C2SCollectionLevelUpRequest and calls
    /// LevelUp.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, pb::IExtensible request,
        global::System.Action<pb::IExtensible> done)
    {
      switch(method_index) {
        case 0:
          this.CollectionInfo(controller, (C2SCollectionInfoRequest)request, 
            RpcUtil.SpecializeCallback<C2SCollectionInfoResponse>(done));
          break;
        case 1:
          this.ActivateBuddy(controller, (C2SCollectionActivateBuddyRequest)request, 
            RpcUtil.SpecializeCallback<C2SCollectionActivateBuddyResponse>(done));
          break;
        case 2:
          this.ActivateRelic(controller, (C2SCollectionActivateRelicRequest)request, 
            RpcUtil.SpecializeCallback<C2SCollectionActivateRelicResponse>(done));
          break;
        case 3:
          this.RelicReward(controller, (C2SCollectionRelicRewardRequest)request, 
            RpcUtil.SpecializeCallback<C2SCollectionRelicRewardResponse>(done));
          break;
        case 4:
          this.ActivateTies(controller, (C2SCollectionActivateTiesRequest)request, 
            RpcUtil.SpecializeCallback<C2SCollectionActivateTiesResponse>(done));
          break;
        case 5:
          this.CollectionTaskReward(controller, (C2SCollectionTaskRewardRequest)request, 
            RpcUtil.SpecializeCallback<C2SCollectionTaskRewardResponse>(done));
          break;
        case 6:
          this.GetCollectionPoint(controller, (C2SGetCollectionPointRequest)request, 
            RpcUtil.SpecializeCallback<C2SGetCollectionPointResponse>(done));
          break;
        // Index 7 is the task-status notification. Its done is specialized to Void, matching the
        // Void that GetResponsePrototype returns for 7.
        case 7:
          this.CollectionTaskStatusNtf(controller, (S2CCollectionTaskStatusNtf)request, 
            RpcUtil.SpecializeCallback<Void>(done));
          break;
        case 8:
          this.LevelUp(controller, (C2SCollectionLevelUpRequest)request, 
            RpcUtil.SpecializeCallback<C2SCollectionLevelUpResponse>(done));
          break;
        case 9:
          this.CollectionPointNtf(controller, (S2CCollectionPointNtf)request, 
            RpcUtil.SpecializeCallback<Void>(done));
          break;
        // Any index outside 0 to 9 throws InvalidOperationException rather than dropping the call
        // quietly. Because the index is a uint, negatives cannot occur.
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Returns a new empty request message for an index, in the same 0 to 9 order as CallMethod. A
    /// caller holding only the index thereby gets an object of exactly the type the matching case
    /// will cast to. Each call allocates a fresh instance, so filling one never affects another.
    /// </summary>
    public override pb::IExtensible GetRequestPrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new C2SCollectionInfoRequest();
        case 1:
          return new C2SCollectionActivateBuddyRequest();
        case 2:
          return new C2SCollectionActivateRelicRequest();
        case 3:
          return new C2SCollectionRelicRewardRequest();
        case 4:
          return new C2SCollectionActivateTiesRequest();
        case 5:
          return new C2SCollectionTaskRewardRequest();
        case 6:
          return new C2SGetCollectionPointRequest();
        // For the notification indexes the request prototype is the S2C notification message
        // itself, as in CallMethod.
        case 7:
          return new S2CCollectionTaskStatusNtf();
        case 8:
          return new C2SCollectionLevelUpRequest();
        case 9:
          return new S2CCollectionPointNtf();
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Response counterpart of the table above. Indexes 7 and 9, the two notifications, return
    /// Void; every other index returns its method's own response type, the same type each stub
    /// method allocates before calling the channel.
    /// </summary>
    public override pb::IExtensible GetResponsePrototype(uint method_index) {
      switch(method_index) {
        case 0:
          return new C2SCollectionInfoResponse();
        case 1:
          return new C2SCollectionActivateBuddyResponse();
        case 2:
          return new C2SCollectionActivateRelicResponse();
        case 3:
          return new C2SCollectionRelicRewardResponse();
        case 4:
          return new C2SCollectionActivateTiesResponse();
        case 5:
          return new C2SCollectionTaskRewardResponse();
        case 6:
          return new C2SGetCollectionPointResponse();
        case 7:
          return new Void();
        case 8:
          return new C2SCollectionLevelUpResponse();
        case 9:
          return new Void();
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Builds the sending side. The returned stub keeps channel for every call it makes and
    /// inherits service index 56 through the constructor above.
    /// </summary>
    public static C2SCollectionService_Stub CreateStub(IRpcChannel channel)
    {
      return new C2SCollectionService_Stub(channel);
    }
    
  }

  // Stub implement
  public class C2SCollectionService_Stub : C2SCollectionService
  {
    /// <summary>
    /// Readonly channel for all outgoing calls, fixed at construction.
    /// </summary>
    private readonly IRpcChannel channel;

    /// <summary>
    /// Stores the channel unchecked; a null channel fails only when a method first calls it.
    /// </summary>
    public C2SCollectionService_Stub(IRpcChannel channel)
    {
      this.channel = channel;
    }

    public IRpcChannel Channel { get { return channel; } }

      
    public override void CollectionInfo(IRpcController controller, C2SCollectionInfoRequest request, global::System.Action<C2SCollectionInfoResponse> done)
    {
      // Number 0 must equal the CollectionInfo case in CallMethod. Service index 56 together with
      // method 0 is what this call passes to the channel to name the method.
      uint service_method = 0;
      // A fresh response is made per call. It is handed both to the channel and to
      // GeneralizeCallback alongside done, so repeated calls never share a reply object.
      C2SCollectionInfoResponse response = new C2SCollectionInfoResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SCollectionInfoResponse>(done, response));
    }
    public override void ActivateBuddy(IRpcController controller, C2SCollectionActivateBuddyRequest request, global::System.Action<C2SCollectionActivateBuddyResponse> done)
    {
      uint service_method = 1;
      C2SCollectionActivateBuddyResponse response = new C2SCollectionActivateBuddyResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SCollectionActivateBuddyResponse>(done, response));
    }
    public override void ActivateRelic(IRpcController controller, C2SCollectionActivateRelicRequest request, global::System.Action<C2SCollectionActivateRelicResponse> done)
    {
      uint service_method = 2;
      C2SCollectionActivateRelicResponse response = new C2SCollectionActivateRelicResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SCollectionActivateRelicResponse>(done, response));
    }
    public override void RelicReward(IRpcController controller, C2SCollectionRelicRewardRequest request, global::System.Action<C2SCollectionRelicRewardResponse> done)
    {
      uint service_method = 3;
      C2SCollectionRelicRewardResponse response = new C2SCollectionRelicRewardResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SCollectionRelicRewardResponse>(done, response));
    }
    public override void ActivateTies(IRpcController controller, C2SCollectionActivateTiesRequest request, global::System.Action<C2SCollectionActivateTiesResponse> done)
    {
      uint service_method = 4;
      C2SCollectionActivateTiesResponse response = new C2SCollectionActivateTiesResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SCollectionActivateTiesResponse>(done, response));
    }
    public override void CollectionTaskReward(IRpcController controller, C2SCollectionTaskRewardRequest request, global::System.Action<C2SCollectionTaskRewardResponse> done)
    {
      uint service_method = 5;
      C2SCollectionTaskRewardResponse response = new C2SCollectionTaskRewardResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SCollectionTaskRewardResponse>(done, response));
    }
    public override void GetCollectionPoint(IRpcController controller, C2SGetCollectionPointRequest request, global::System.Action<C2SGetCollectionPointResponse> done)
    {
      uint service_method = 6;
      C2SGetCollectionPointResponse response = new C2SGetCollectionPointResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SGetCollectionPointResponse>(done, response));
    }
    /// <summary>
    /// Notification sent through the stub: the request is S2CCollectionTaskStatusNtf and the
    /// response is an empty Void, the same pairing as index 7 in both prototype tables.
    /// </summary>
    public override void CollectionTaskStatusNtf(IRpcController controller, S2CCollectionTaskStatusNtf request, global::System.Action<Void> done)
    {
      uint service_method = 7;
      Void response = new Void();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<Void>(done, response));
    }
    public override void LevelUp(IRpcController controller, C2SCollectionLevelUpRequest request, global::System.Action<C2SCollectionLevelUpResponse> done)
    {
      uint service_method = 8;
      C2SCollectionLevelUpResponse response = new C2SCollectionLevelUpResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SCollectionLevelUpResponse>(done, response));
    }
    public override void CollectionPointNtf(IRpcController controller, S2CCollectionPointNtf request, global::System.Action<Void> done)
    {
      // Number 9, the last index the dispatcher accepts; it also uses a Void response.
      uint service_method = 9;
      Void response = new Void();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<Void>(done, response));
    }
  }

}
#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
