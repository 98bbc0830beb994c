/*
 * Defines RPC service 28 with five buddy-task operations, as an overridable service and a client
 * stub. On the receiving side, CallMethod takes a numeric method index and a loosely typed
 * request, casts the request and routes it to one of five virtual methods. For the same index,
 * GetRequestPrototype and GetResponsePrototype supply empty messages of the matching types. The
 * stub subclass turns each typed call back into an index-based call on an IRpcChannel. Indexes 0
 * to 4 must name the same operation in every switch and stub method.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace protocol
{

    /// <summary>
    /// Base service whose five operation methods are empty virtual hooks; subclasses override them,
    /// and CallMethod dispatches into whatever override is present.
    /// </summary>
    public class C2SBuddyTaskService : global::protocol.IService
    {
        public C2SBuddyTaskService()
        {
            // Identifies this service to the channel; the stub inherits it because its constructor
            // implicitly runs this parameterless base constructor, so stub calls are tagged 28.
            this.service_index = 28;
        }

        /// <summary>
        /// Index 0 in every switch below; the base body does nothing and leaves done uncalled, so
        /// real handling comes from an override.
        /// </summary>
        public virtual void GetBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SBuddyTaskRequest request, global::System.Action<global::protocol.C2SBuddyTaskResponse> done)
        {
        }

        public virtual void PickBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SPickBuddyTaskRequest request, global::System.Action<global::protocol.C2SPickBuddyTaskResponse> done)
        {
        }

        public virtual void RefreshBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SRefreshBuddyTaskRequest request, global::System.Action<global::protocol.C2SRefreshBuddyTaskResponse> done)
        {
        }

        /// <summary>
        /// Index 3; its request and response types carry the Reward suffix and must stay paired
        /// with this index in both prototype methods.
        /// </summary>
        public virtual void DrawBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SDrawBuddyTaskRewardRequest request, global::System.Action<global::protocol.C2SDrawBuddyTaskRewardResponse> done)
        {
        }

        public virtual void QuickBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SQuickBuddyTaskRequest request, global::System.Action<global::protocol.C2SQuickBuddyTaskResponse> done)
        {
        }

        /// <summary>
        /// Routes a generic call to a typed method: for index 2 the request is cast to
        /// C2SRefreshBuddyTaskRequest and done is wrapped by SpecializeCallback for
        /// C2SRefreshBuddyTaskResponse before RefreshBuddyTask runs. A request of the wrong runtime
        /// type makes the cast throw InvalidCastException before any handler runs.
        /// </summary>
        public override void CallMethod(uint method_index, global::protocol.IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch (method_index)
            {
                case 0:
                {
                    this.GetBuddyTask(controller, (global::protocol.C2SBuddyTaskRequest)request, global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SBuddyTaskResponse>(done));
                    break;
                }
                case 1:
                {
                    this.PickBuddyTask(controller, (global::protocol.C2SPickBuddyTaskRequest)request, global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SPickBuddyTaskResponse>(done));
                    break;
                }
                case 2:
                {
                    this.RefreshBuddyTask(controller, (global::protocol.C2SRefreshBuddyTaskRequest)request, global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SRefreshBuddyTaskResponse>(done));
                    break;
                }
                case 3:
                {
                    this.DrawBuddyTask(controller, (global::protocol.C2SDrawBuddyTaskRewardRequest)request, global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SDrawBuddyTaskRewardResponse>(done));
                    break;
                }
                case 4:
                {
                    this.QuickBuddyTask(controller, (global::protocol.C2SQuickBuddyTaskRequest)request, global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SQuickBuddyTaskResponse>(done));
                    break;
                }
                default:
                    // Any index above 4 ends here, and both prototype methods throw the same
                    // exception type.
                    throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns a new empty request message on each call, so callers share no state; index 3
        /// yields C2SDrawBuddyTaskRewardRequest, the same type CallMethod casts to.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new global::protocol.C2SBuddyTaskRequest();
                case 1:
                    return new global::protocol.C2SPickBuddyTaskRequest();
                case 2:
                    return new global::protocol.C2SRefreshBuddyTaskRequest();
                case 3:
                    return new global::protocol.C2SDrawBuddyTaskRewardRequest();
                case 4:
                    return new global::protocol.C2SQuickBuddyTaskRequest();
                default:
                    throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Mirrors GetRequestPrototype for response types, again creating a fresh instance per
        /// call.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new global::protocol.C2SBuddyTaskResponse();
                case 1:
                    return new global::protocol.C2SPickBuddyTaskResponse();
                case 2:
                    return new global::protocol.C2SRefreshBuddyTaskResponse();
                case 3:
                    return new global::protocol.C2SDrawBuddyTaskRewardResponse();
                case 4:
                    return new global::protocol.C2SQuickBuddyTaskResponse();
                default:
                    throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// The returned stub sends every operation through the given channel.
        /// </summary>
        public static global::protocol.C2SBuddyTaskService_Stub CreateStub(global::protocol.IRpcChannel channel)
        {
            return new global::protocol.C2SBuddyTaskService_Stub(channel);
        }

    }
    
    /// <summary>
    /// Client-side form that overrides each operation to forward it over a channel instead of
    /// handling it locally, while still usable wherever the base service type is expected.
    /// </summary>
    public class C2SBuddyTaskService_Stub : global::protocol.C2SBuddyTaskService
    {

        /// <summary>
        /// Set once in the constructor and never replaced; no null check is made, so a null channel
        /// fails only when an operation dereferences it.
        /// </summary>
        private readonly global::protocol.IRpcChannel channel;

        public C2SBuddyTaskService_Stub(protocol.IRpcChannel channel)
        {
            this.channel = channel;
        }

        public global::protocol.IRpcChannel Channel
        {
            get
            {
                return channel;
            }
        }
        
        /// <summary>
        /// Each override follows the same steps: fix the index that matches the base switch, create
        /// a fresh response, and hand the channel the service index, method index, request,
        /// response and a callback built from done and that same response.
        /// </summary>
        public override void GetBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SBuddyTaskRequest request, global::System.Action<global::protocol.C2SBuddyTaskResponse> done)
        {
            uint method_index = 0;
            global::protocol.C2SBuddyTaskResponse response = new global::protocol.C2SBuddyTaskResponse();
            // The identical response instance goes to both CallMethod and GeneralizeCallback,
            // which ties the callback to this call's result object.
            this.channel.CallMethod<global::protocol.C2SBuddyTaskRequest>(this.service_index, method_index, controller, request, response, global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SBuddyTaskResponse>(done, response));
        }
        
        public override void PickBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SPickBuddyTaskRequest request, global::System.Action<global::protocol.C2SPickBuddyTaskResponse> done)
        {
            uint method_index = 1;
            global::protocol.C2SPickBuddyTaskResponse response = new global::protocol.C2SPickBuddyTaskResponse();
            this.channel.CallMethod<global::protocol.C2SPickBuddyTaskRequest>(this.service_index, method_index, controller, request, response, global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SPickBuddyTaskResponse>(done, response));
        }
        
        public override void RefreshBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SRefreshBuddyTaskRequest request, global::System.Action<global::protocol.C2SRefreshBuddyTaskResponse> done)
        {
            uint method_index = 2;
            global::protocol.C2SRefreshBuddyTaskResponse response = new global::protocol.C2SRefreshBuddyTaskResponse();
            this.channel.CallMethod<global::protocol.C2SRefreshBuddyTaskRequest>(this.service_index, method_index, controller, request, response, global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SRefreshBuddyTaskResponse>(done, response));
        }
        
        public override void DrawBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SDrawBuddyTaskRewardRequest request, global::System.Action<global::protocol.C2SDrawBuddyTaskRewardResponse> done)
        {
            uint method_index = 3;
            global::protocol.C2SDrawBuddyTaskRewardResponse response = new global::protocol.C2SDrawBuddyTaskRewardResponse();
            this.channel.CallMethod<global::protocol.C2SDrawBuddyTaskRewardRequest>(this.service_index, method_index, controller, request, response, global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SDrawBuddyTaskRewardResponse>(done, response));
        }
        
        public override void QuickBuddyTask(global::protocol.IRpcController controller, global::protocol.C2SQuickBuddyTaskRequest request, global::System.Action<global::protocol.C2SQuickBuddyTaskResponse> done)
        {
            // Must stay 4 to match case 4 in CallMethod and the prototype switches; a mismatch
            // would send the request under a different operation.
            uint method_index = 4;
            global::protocol.C2SQuickBuddyTaskResponse response = new global::protocol.C2SQuickBuddyTaskResponse();
            this.channel.CallMethod<global::protocol.C2SQuickBuddyTaskRequest>(this.service_index, method_index, controller, request, response, global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SQuickBuddyTaskResponse>(done, response));
        }
    }
    
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
