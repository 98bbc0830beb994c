/*
 * Defines the achievement RPC service, identified by service index 20, and a client stub for it.
 * The base class dispatches an incoming call by method index. CallMethod casts the untyped request
 * to that index's type and runs a virtual handler, while GetRequestPrototype and
 * GetResponsePrototype return empty messages of the matching types. The stub overrides each of the
 * seven handlers so that it sends the request over an IRpcChannel with the same service and method
 * index. Indices 0 to 6 must map to the same request and response types in the three switches and
 * in the stub, or a message gets cast to or built as the wrong type.
 */
namespace protocol
{
    /// <summary>
    /// 成就
    /// </summary>
    public class C2SAchievementService : global::protocol.IService
    {
        /// <summary>
        /// The stub derives from this class, and its constructor implicitly calls this one. So a
        /// stub also carries service_index 20, which it sends with each call.
        /// </summary>
        public C2SAchievementService()
        {
            // service_index is inherited from IService and is not declared here. Each stub call
            // sends it to the channel together with a per-method index.
            service_index = 20;
        }
        
        /// <summary>
        /// 成就列表
        /// </summary>
        public virtual void AchievementList (
            global::protocol.IRpcController controller,
            global::protocol.C2SAchievementListRequest request, 
            global::System.Action<global::protocol.C2SAchievementListResponse> done)
        {
        }
        
        /// <summary>
        /// Method index 1. These request and response types must match case 1 of CallMethod and of
        /// both prototype switches, as every handler's types match its own case.
        /// </summary>
        public virtual void Draw (
            global::protocol.IRpcController controller,
            global::protocol.C2SAchievementDrawRequest request, 
            global::System.Action<global::protocol.C2SAchievementDrawResponse> done)
        {
        }
        
        /// <summary>
        /// 活跃度信息
        /// </summary>
        public virtual void ActiveDegreeInfo (
            global::protocol.IRpcController controller,
            global::protocol.C2SAchievementActiveDegreeInfoRequest request, 
            global::System.Action<global::protocol.C2SAchievementActiveDegreeInfoResponse> done)
        {
        }
        
        /// <summary>
        /// 领取活跃度
        /// </summary>
        public virtual void ActiveDegree (
            global::protocol.IRpcController controller,
            global::protocol.C2SDrawActiveDegreeRewardRequest request, 
            global::System.Action<global::protocol.C2SDrawActiveDegreeRewardResponse> done)
        {
        }
        
        /// <summary>
        /// 成就变化通知
        /// </summary>
        public virtual void AchievementChangeNtf (
            global::protocol.IRpcController controller,
            global::protocol.S2CAchievementChangeNtf request, 
            global::System.Action<global::protocol.Void> done)
        {
        }
        
            /// <summary>
        /// 完成成就
        /// </summary>
            public virtual void FinishAchievement (
                global::protocol.IRpcController controller,
                global::protocol.C2SFinishAchievementRequest request,
                global::System.Action<global::protocol.C2SFinishAchievementResponse> done)
            {
            }

                /// <summary>
                /// 成就移除通知
                /// </summary>
            public virtual void RemoveAchievementNtf(
                global::protocol.IRpcController controller,
                global::protocol.S2CRemoveAchievementNtf request,
                global::System.Action<global::protocol.Void> done)
            {

            }
        
        /// <summary>
        /// Runs the handler for method_index, passing the request cast to that method's type.
        /// SpecializeCallback&lt;T&gt; turns the untyped done into the typed callback the handler
        /// takes. Example: index 3 casts to C2SDrawActiveDegreeRewardRequest and calls
        /// ActiveDegree. A request of any other type throws InvalidCastException at the cast. On a
        /// stub instance the handlers are the overrides, so the call is forwarded over the channel.
        /// </summary>
        public override void CallMethod(
            uint method_index, 
            global::protocol.IRpcController controller, 
            global::ProtoBuf.IExtensible request,
            global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            // method_index is unsigned, so only the listed values 0 to 6 reach a handler, and any
            // other value falls to default.
            switch(method_index) {
                case 0:
                    this.AchievementList(controller, (global::protocol.C2SAchievementListRequest) request,
                        global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SAchievementListResponse>(
                            done));
                    break;
                case 1:
                    this.Draw(controller, (global::protocol.C2SAchievementDrawRequest) request,
                        global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SAchievementDrawResponse>(
                            done));
                    break;
                case 2:
                    this.ActiveDegreeInfo(controller, (global::protocol.C2SAchievementActiveDegreeInfoRequest) request,
                        global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SAchievementActiveDegreeInfoResponse>(
                            done));
                    break;
                case 3:
                    this.ActiveDegree(controller, (global::protocol.C2SDrawActiveDegreeRewardRequest) request,
                        global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2SDrawActiveDegreeRewardResponse>(
                            done));
                    break;
                case 4:
                    // Indices 4 and 6 are the notification methods. Their callbacks are typed to
                    // Void rather than a response message of their own.
                    this.AchievementChangeNtf(controller, (global::protocol.S2CAchievementChangeNtf) request,
                        global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(
                            done));
                    break;

                // Cases 5 and 6 omit the this. prefix, which does not change the call. They still
                // reach the virtual methods, so overrides run here as in the cases above.
                case 5:
                    FinishAchievement(controller, (global::protocol.C2SFinishAchievementRequest)request, global::protocol.RpcUtil.SpecializeCallback<C2SFinishAchievementResponse>(done));
                    break;
                case 6:
                    RemoveAchievementNtf(controller, (global::protocol.S2CRemoveAchievementNtf)request, global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
                    break;

                // Any index above 6 throws InvalidOperationException, as in the two prototype
                // switches below. A new method needs a case in all three switches and a stub
                // override with the same index.
                default:
                    throw new global::System.InvalidOperationException("Can't get here");
            }
        }
        
        /// <summary>
        /// Returns a new, empty request of the type CallMethod casts to for the same index. For
        /// example, index 4 yields an S2CAchievementChangeNtf and index 0 a
        /// C2SAchievementListRequest.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch(method_index) {
                case 0:
                    return new global::protocol.C2SAchievementListRequest();
                case 1:
                    return new global::protocol.C2SAchievementDrawRequest();
                case 2:
                    return new global::protocol.C2SAchievementActiveDegreeInfoRequest();
                case 3:
                    return new global::protocol.C2SDrawActiveDegreeRewardRequest();
                case 4:
                    return new global::protocol.S2CAchievementChangeNtf();
                case 5:
                    return new global::protocol.C2SFinishAchievementRequest();
                case 6:
                    return new global::protocol.S2CRemoveAchievementNtf();
                default:
                    throw new global::System.InvalidOperationException("Can't get here");
            }
        }
        
        /// <summary>
        /// Returns a new, empty response of the type that index's handler reports through done.
        /// Indices 4 and 6 both yield Void, matching their notification handlers.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch(method_index) {
                case 0:
                    return new global::protocol.C2SAchievementListResponse();
                case 1:
                    return new global::protocol.C2SAchievementDrawResponse();
                case 2:
                    return new global::protocol.C2SAchievementActiveDegreeInfoResponse();
                case 3:
                    return new global::protocol.C2SDrawActiveDegreeRewardResponse();
                case 4:
                    return new global::protocol.Void();

                case 5:
                    return new global::protocol.C2SFinishAchievementResponse();
                case 6:
                    return new global::protocol.Void();
                default:
                    throw new global::System.InvalidOperationException("Can't get here");
            }
        }
        
        /// <summary>
        /// Builds a stub bound to channel. The stub is itself a C2SAchievementService, so it can be
        /// passed wherever the base type is expected.
        /// </summary>
        public static C2SAchievementService_Stub CreateStub(global::protocol.IRpcChannel channel)
        {
            return new C2SAchievementService_Stub(channel);
        }
    }
    
    /// <summary>
    /// Client-side proxy. Each override drops local handling and instead sends the request through
    /// the channel, using service_index and a fixed method index for that method.
    /// </summary>
    public class C2SAchievementService_Stub : global::protocol.C2SAchievementService
    {
        /// <summary>
        /// Assigned only in the constructor and read by each override. A null channel is stored as
        /// is and fails with NullReferenceException at the first call.
        /// </summary>
        private readonly global::protocol.IRpcChannel channel;
        
        public C2SAchievementService_Stub(global::protocol.IRpcChannel channel)
        {
            // No null check is made here, so the failure surfaces at the first call, not at
            // construction.
            this.channel = channel;
        }
        
        public global::protocol.IRpcChannel Channel
        {
            get {
                // Read-only access: the field is readonly and there is no setter, so a stub never
                // changes channel.
                return this.channel;
            }
        }
        
        public override void AchievementList(
            global::protocol.IRpcController controller, 
            global::protocol.C2SAchievementListRequest request, 
            global::System.Action<global::protocol.C2SAchievementListResponse> done)
        {
            // Index 0 must equal case 0 in the base switches, so that dispatch and prototypes on
            // that index use the same message types.
            uint method_index = 0;
            // A new response per call, so concurrent calls never share one. The same instance goes
            // to the channel and into GeneralizeCallback.
            global::protocol.C2SAchievementListResponse response = new global::protocol.C2SAchievementListResponse();
            // GeneralizeCallback<T> pairs done with this response into the untyped callback the
            // channel takes. The request type is the generic argument of CallMethod.
            channel.CallMethod<global::protocol.C2SAchievementListRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SAchievementListResponse>(
                    done, response));
        }
        
        public override void Draw(
            global::protocol.IRpcController controller, 
            global::protocol.C2SAchievementDrawRequest request, 
            global::System.Action<global::protocol.C2SAchievementDrawResponse> done)
        {
            // Index 1 for Draw, matching case 1 of CallMethod and both prototype switches.
            uint method_index = 1;
            global::protocol.C2SAchievementDrawResponse response = new global::protocol.C2SAchievementDrawResponse();
            channel.CallMethod<global::protocol.C2SAchievementDrawRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SAchievementDrawResponse>(
                    done, response));
        }
        
        public override void ActiveDegreeInfo(
            global::protocol.IRpcController controller, 
            global::protocol.C2SAchievementActiveDegreeInfoRequest request, 
            global::System.Action<global::protocol.C2SAchievementActiveDegreeInfoResponse> done)
        {
            // Index 2, for the ActiveDegreeInfo request and response pair.
            uint method_index = 2;
            global::protocol.C2SAchievementActiveDegreeInfoResponse response = new global::protocol.C2SAchievementActiveDegreeInfoResponse();
            channel.CallMethod<global::protocol.C2SAchievementActiveDegreeInfoRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SAchievementActiveDegreeInfoResponse>(
                    done, response));
        }
        
        public override void ActiveDegree(
            global::protocol.IRpcController controller, 
            global::protocol.C2SDrawActiveDegreeRewardRequest request, 
            global::System.Action<global::protocol.C2SDrawActiveDegreeRewardResponse> done)
        {
            // Index 3 sends C2SDrawActiveDegreeRewardRequest, the type case 3 of CallMethod casts
            // to.
            uint method_index = 3;
            global::protocol.C2SDrawActiveDegreeRewardResponse response = new global::protocol.C2SDrawActiveDegreeRewardResponse();
            channel.CallMethod<global::protocol.C2SDrawActiveDegreeRewardRequest>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SDrawActiveDegreeRewardResponse>(
                    done, response));
        }
        
        public override void AchievementChangeNtf(
            global::protocol.IRpcController controller, 
            global::protocol.S2CAchievementChangeNtf request, 
            global::System.Action<global::protocol.Void> done)
        {
            // Index 4 sends a notification message as the request and expects only Void back.
            uint method_index = 4;
            // Void matches case 4 of GetResponsePrototype, so both sides of this index use the
            // same response type.
            global::protocol.Void response = new global::protocol.Void();
            channel.CallMethod<global::protocol.S2CAchievementChangeNtf>(service_index, method_index, controller, request, response, 
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.Void>(
                    done, response));
        }

        public override void FinishAchievement(
                global::protocol.IRpcController controller,
                global::protocol.C2SFinishAchievementRequest request,
                global::System.Action<global::protocol.C2SFinishAchievementResponse> done)
        {
            // Index 5; FinishAchievement has a response type of its own, unlike the notification
            // methods.
            uint method_index = 5;
            global::protocol.C2SFinishAchievementResponse response = new global::protocol.C2SFinishAchievementResponse();
            channel.CallMethod<global::protocol.C2SFinishAchievementRequest>(service_index, method_index, controller, request, response,
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.C2SFinishAchievementResponse>(
                    done, response));
        }
            public override void RemoveAchievementNtf(
            global::protocol.IRpcController controller,
            global::protocol.S2CRemoveAchievementNtf request,
            global::System.Action<global::protocol.Void> done)
        {
            // Index 6, the last index; a seventh method would take 7 in the stub and in all three
            // base switches.
            uint method_index = 6;
            global::protocol.Void response = new global::protocol.Void();
            // The generic argument is the notification type and GeneralizeCallback is typed to
            // Void, matching done.
            channel.CallMethod<global::protocol.S2CRemoveAchievementNtf>(service_index, method_index, controller, request, response,
                global::protocol.RpcUtil.GeneralizeCallback<global::protocol.Void>(
                    done, response));
        }
    }
}
