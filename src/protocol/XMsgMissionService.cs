/*
 * Declares three mission services, numbered 47, 48 and 49, each paired with a stub that forwards
 * calls over an IRpcChannel. Every service maps a method index to a virtual handler, a request
 * prototype and a response prototype through three parallel switches, and operations whose request
 * class starts with S2C answer with Void. Each stub inherits the service index from its base
 * constructor, overrides every handler to call the channel with a fixed method index, and is
 * created through the service's static CreateStub. The three pairs share no state and differ only
 * in their lists of operations.
 */
using ProtoBuf;
using System;

#region protocol schema

namespace protocol
{
    public class C2SCommonMissionService : IService
    {
        public C2SCommonMissionService()
        {
            // No other service in this document uses 47. The stub sends this number with each
            // call, together with the method index.
            this.service_index = 47;
        }

        /// <summary>
        /// The base handlers in this class do nothing and never call done, so a subclass overrides
        /// them to serve the request.
        /// </summary>
        public virtual void GetCommonMissionList(IRpcController controller, C2SGetCommonMissionListRequest request, global::System.Action<C2SGetCommonMissionListResponse> done)
        {
        }

        public virtual void SubmitCommonMission(IRpcController controller, C2SSubmitCommonMissionRequest request, global::System.Action<C2SSubmitCommonMissionResponse> done)
        {
        }

        public virtual void FinishCommonMission(IRpcController controller, C2SFinishCommonMissionRequest request, global::System.Action<C2SFinishCommonMissionResponse> done)
        {
        }

        public virtual void CommonMissionStatusNtf(IRpcController controller, S2CCommonMissionStatusNtf request, global::System.Action<Void> done)
        {
        }

        /// <summary>
        /// Four operations sit at indexes 0 to 3; the last is a notification whose callback is
        /// typed to Void. A request of the wrong class fails at the cast with InvalidCastException
        /// before any handler runs. For example, index 1 casts to C2SSubmitCommonMissionRequest and
        /// wraps done for C2SSubmitCommonMissionResponse.
        /// </summary>
        public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch(method_index)
            {
            case 0:
                this.GetCommonMissionList(controller, (C2SGetCommonMissionListRequest)request, RpcUtil.SpecializeCallback<C2SGetCommonMissionListResponse>(done));
                break;
            case 1:
                this.SubmitCommonMission(controller, (C2SSubmitCommonMissionRequest)request, RpcUtil.SpecializeCallback<C2SSubmitCommonMissionResponse>(done));
                break;
            case 2:
                this.FinishCommonMission(controller, (C2SFinishCommonMissionRequest)request, RpcUtil.SpecializeCallback<C2SFinishCommonMissionResponse>(done));
                break;
            case 3:
                this.CommonMissionStatusNtf(controller, (S2CCommonMissionStatusNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            default:
                // Index 4 and above throw InvalidOperationException instead of being ignored.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns a new empty request for the index. The order must match CallMethod, so index 2
        /// yields C2SFinishCommonMissionRequest in both places.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SGetCommonMissionListRequest();
            case 1:
                return new C2SSubmitCommonMissionRequest();
            case 2:
                return new C2SFinishCommonMissionRequest();
            case 3:
                return new S2CCommonMissionStatusNtf();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Index 3 answers with Void, matching the Action&lt;Void&gt; callback of
        /// CommonMissionStatusNtf.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SGetCommonMissionListResponse();
            case 1:
                return new C2SSubmitCommonMissionResponse();
            case 2:
                return new C2SFinishCommonMissionResponse();
            case 3:
                return new Void();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public static C2SCommonMissionService_Stub CreateStub(IRpcChannel channel)
        {
            return new C2SCommonMissionService_Stub(channel);
        }
    }

    /// <summary>
    /// Client proxy for service 47. The inherited CallMethod dispatches to these overrides, so
    /// every path through a stub ends in a channel call.
    /// </summary>
    public class C2SCommonMissionService_Stub : C2SCommonMissionService
    {
        /// <summary>
        /// Assigned once in the constructor and never changed. A null channel is only noticed as
        /// NullReferenceException when a method runs.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2SCommonMissionService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }

        public IRpcChannel Channel
        {
            get
            {
                return this.channel;
            }
        }

        public override void GetCommonMissionList(IRpcController controller, C2SGetCommonMissionListRequest request, global::System.Action<C2SGetCommonMissionListResponse> done)
        {
            // Must equal this operation's case number in the base switch, or the call reaches
            // another handler.
            uint method_index = 0;
            // A new response is made for each call and given to both the channel and
            // RpcUtil.GeneralizeCallback, so the two share that instance.
            var response = new C2SGetCommonMissionListResponse();
            this.channel.CallMethod<C2SGetCommonMissionListRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGetCommonMissionListResponse>(done, response));
        }

        public override void SubmitCommonMission(IRpcController controller, C2SSubmitCommonMissionRequest request, global::System.Action<C2SSubmitCommonMissionResponse> done)
        {
            // Index 1, the same as the SubmitCommonMission case in CallMethod and
            // GetRequestPrototype.
            uint method_index = 1;
            var response = new C2SSubmitCommonMissionResponse();
            this.channel.CallMethod<C2SSubmitCommonMissionRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SSubmitCommonMissionResponse>(done, response));
        }

        public override void FinishCommonMission(IRpcController controller, C2SFinishCommonMissionRequest request, global::System.Action<C2SFinishCommonMissionResponse> done)
        {
            uint method_index = 2;
            var response = new C2SFinishCommonMissionResponse();
            this.channel.CallMethod<C2SFinishCommonMissionRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SFinishCommonMissionResponse>(done, response));
        }

        public override void CommonMissionStatusNtf(IRpcController controller, S2CCommonMissionStatusNtf request, global::System.Action<Void> done)
        {
            // A notification still sends a Void response object and a callback through the
            // channel, like a request that has a reply.
            uint method_index = 3;
            var response = new Void();
            this.channel.CallMethod<S2CCommonMissionStatusNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }
    }

    /// <summary>
    /// Service 48, with six operations. Indexes 2 and 3 are notifications that answer with Void,
    /// and the others have their own response classes.
    /// </summary>
    public class C2SPeriodMissionService : IService
    {
        public C2SPeriodMissionService()
        {
            // C2SPeriodMissionService_Stub inherits this through the base constructor, so stubs
            // address service 48 without setting it themselves.
            this.service_index = 48;
        }

        /// <summary>
        /// Empty base body: nothing calls done until a subclass overrides this handler.
        /// </summary>
        public virtual void GetPeriodMissionList(IRpcController controller, C2SGetPeriodMissionListRequest request, global::System.Action<C2SGetPeriodMissionListResponse> done)
        {
        }

        public virtual void SubmitPeriodMission(IRpcController controller, C2SSubmitPeriodMissionRequest request, global::System.Action<C2SSubmitPeriodMissionResponse> done)
        {
        }

        /// <summary>
        /// This handler and PeriodMissionListNtf take S2C request classes but dispatch exactly like
        /// the C2S ones, through the same switch and the same Void-or-typed callback.
        /// </summary>
        public virtual void PeriodMissionStatusNtf(IRpcController controller, S2CPeriodMissionStatusNtf request, global::System.Action<Void> done)
        {
        }

        public virtual void PeriodMissionListNtf(IRpcController controller, S2CPeriodMissionListNtf request, global::System.Action<Void> done)
        {
        }

        /// <summary>
        /// [testing]领取未接任务的红点活力
        /// </summary>
        public virtual void ActivationReward(IRpcController controller, C2SPeriodMissionActivationRewardRequest request, global::System.Action<C2SPeriodMissionActivationRewardResponse> done)
        {
        }

        /// <summary>
        /// DailyTaskHub is index 5, the last case in each switch below and in the stub.
        /// </summary>
        public virtual void DailyTaskHub(IRpcController controller, C2SDailyTaskHubRequest request, global::System.Action<C2SDailyTaskHubResponse> done)
        {
        }

        /// <summary>
        /// The case order is the numbering that every part shares: CallMethod, both prototype
        /// methods and the stub constants all map index 4 to ActivationReward, for example. Moving
        /// one case without the others sends requests to the wrong handler with a mismatched cast,
        /// which throws InvalidCastException.
        /// </summary>
        public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch(method_index)
            {
            case 0:
                this.GetPeriodMissionList(controller, (C2SGetPeriodMissionListRequest)request, RpcUtil.SpecializeCallback<C2SGetPeriodMissionListResponse>(done));
                break;
            case 1:
                this.SubmitPeriodMission(controller, (C2SSubmitPeriodMissionRequest)request, RpcUtil.SpecializeCallback<C2SSubmitPeriodMissionResponse>(done));
                break;
            case 2:
                this.PeriodMissionStatusNtf(controller, (S2CPeriodMissionStatusNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            case 3:
                this.PeriodMissionListNtf(controller, (S2CPeriodMissionListNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            case 4:
                this.ActivationReward(controller, (C2SPeriodMissionActivationRewardRequest)request, RpcUtil.SpecializeCallback<C2SPeriodMissionActivationRewardResponse>(done));
                break;
            case 5:
                this.DailyTaskHub(controller, (C2SDailyTaskHubRequest)request, RpcUtil.SpecializeCallback<C2SDailyTaskHubResponse>(done));
                break;
            default:
                // Indexes 6 and above throw InvalidOperationException.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// A new object is built on every call, so the returned object is never shared with an
        /// earlier caller.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SGetPeriodMissionListRequest();
            case 1:
                return new C2SSubmitPeriodMissionRequest();
            case 2:
                return new S2CPeriodMissionStatusNtf();
            case 3:
                return new S2CPeriodMissionListNtf();
            case 4:
                return new C2SPeriodMissionActivationRewardRequest();
            case 5:
                return new C2SDailyTaskHubRequest();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Indexes 2 and 3 return Void. The others return the response class used for the same
        /// index in CallMethod.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SGetPeriodMissionListResponse();
            case 1:
                return new C2SSubmitPeriodMissionResponse();
            case 2:
                return new Void();
            case 3:
                return new Void();
            case 4:
                return new C2SPeriodMissionActivationRewardResponse();
            case 5:
                return new C2SDailyTaskHubResponse();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public static C2SPeriodMissionService_Stub CreateStub(IRpcChannel channel)
        {
            return new C2SPeriodMissionService_Stub(channel);
        }
    }

    /// <summary>
    /// Proxy for service 48. Each override below builds a response, wraps done, and hands both to
    /// the channel together with its method index.
    /// </summary>
    public class C2SPeriodMissionService_Stub : C2SPeriodMissionService
    {
        /// <summary>
        /// Readonly, so a stub stays bound to the channel passed to its constructor.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2SPeriodMissionService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }

        public IRpcChannel Channel
        {
            get
            {
                return this.channel;
            }
        }

        public override void GetPeriodMissionList(IRpcController controller, C2SGetPeriodMissionListRequest request, global::System.Action<C2SGetPeriodMissionListResponse> done)
        {
            uint method_index = 0;
            var response = new C2SGetPeriodMissionListResponse();
            // The channel call receives the service index set by the base constructor, 48, and
            // method index 0.
            this.channel.CallMethod<C2SGetPeriodMissionListRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGetPeriodMissionListResponse>(done, response));
        }

        public override void SubmitPeriodMission(IRpcController controller, C2SSubmitPeriodMissionRequest request, global::System.Action<C2SSubmitPeriodMissionResponse> done)
        {
            uint method_index = 1;
            var response = new C2SSubmitPeriodMissionResponse();
            this.channel.CallMethod<C2SSubmitPeriodMissionRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SSubmitPeriodMissionResponse>(done, response));
        }

        public override void PeriodMissionStatusNtf(IRpcController controller, S2CPeriodMissionStatusNtf request, global::System.Action<Void> done)
        {
            uint method_index = 2;
            var response = new Void();
            this.channel.CallMethod<S2CPeriodMissionStatusNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }

        public override void PeriodMissionListNtf(IRpcController controller, S2CPeriodMissionListNtf request, global::System.Action<Void> done)
        {
            uint method_index = 3;
            var response = new Void();
            // Index 3 with a Void response, matching the PeriodMissionListNtf case in the base
            // switch.
            this.channel.CallMethod<S2CPeriodMissionListNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }

        /// <summary>
        /// [testing]领取未接任务的红点活力
        /// </summary>
        public override void ActivationReward(IRpcController controller, C2SPeriodMissionActivationRewardRequest request, global::System.Action<C2SPeriodMissionActivationRewardResponse> done)
        {
            uint method_index = 4;
            // The response instance made here is the one passed to both the channel and the
            // generalized callback.
            var response = new C2SPeriodMissionActivationRewardResponse();
            this.channel.CallMethod<C2SPeriodMissionActivationRewardRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SPeriodMissionActivationRewardResponse>(done, response));
        }

        public override void DailyTaskHub(IRpcController controller, C2SDailyTaskHubRequest request, global::System.Action<C2SDailyTaskHubResponse> done)
        {
            uint method_index = 5;
            var response = new C2SDailyTaskHubResponse();
            // Index 5 is the highest in this service. Adding an operation needs index 6 here and
            // in all three base switches.
            this.channel.CallMethod<C2SDailyTaskHubRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SDailyTaskHubResponse>(done, response));
        }
    }

    /// <summary>
    /// Service 49, with three operations: two have their own response classes, and one is a
    /// notification answered with Void.
    /// </summary>
    public class C2SAchievementMissionService : IService
    {
        public C2SAchievementMissionService()
        {
            // The highest of the three mission service numbers; stubs pick it up from this
            // constructor.
            this.service_index = 49;
        }

        /// <summary>
        /// The base handler is empty and never calls done, so override it on the serving side.
        /// </summary>
        public virtual void GetAchievementMissionList(IRpcController controller, C2SGetAchievementMissionListRequest request, global::System.Action<C2SGetAchievementMissionListResponse> done)
        {
        }

        public virtual void SubmitAchievementMission(IRpcController controller, C2SSubmitAchievementMissionRequest request, global::System.Action<C2SSubmitAchievementMissionResponse> done)
        {
        }

        public virtual void AchievementMissionStatusNtf(IRpcController controller, S2CAchievementMissionStatusNtf request, global::System.Action<Void> done)
        {
        }

        /// <summary>
        /// Only indexes 0 to 2 are valid. The plain casts throw InvalidCastException if the message
        /// class does not match the index.
        /// </summary>
        public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch(method_index)
            {
            case 0:
                this.GetAchievementMissionList(controller, (C2SGetAchievementMissionListRequest)request, RpcUtil.SpecializeCallback<C2SGetAchievementMissionListResponse>(done));
                break;
            case 1:
                this.SubmitAchievementMission(controller, (C2SSubmitAchievementMissionRequest)request, RpcUtil.SpecializeCallback<C2SSubmitAchievementMissionResponse>(done));
                break;
            case 2:
                this.AchievementMissionStatusNtf(controller, (S2CAchievementMissionStatusNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            default:
                // Index 3 and above throw InvalidOperationException.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Same order as CallMethod, so index 1 yields C2SSubmitAchievementMissionRequest in both
        /// places.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SGetAchievementMissionListRequest();
            case 1:
                return new C2SSubmitAchievementMissionRequest();
            case 2:
                return new S2CAchievementMissionStatusNtf();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Index 2 gives Void, matching the Action&lt;Void&gt; callback of
        /// AchievementMissionStatusNtf.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SGetAchievementMissionListResponse();
            case 1:
                return new C2SSubmitAchievementMissionResponse();
            case 2:
                return new Void();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public static C2SAchievementMissionService_Stub CreateStub(IRpcChannel channel)
        {
            return new C2SAchievementMissionService_Stub(channel);
        }
    }

    /// <summary>
    /// Channel-backed proxy for service 49, built through the CreateStub method of the base class.
    /// </summary>
    public class C2SAchievementMissionService_Stub : C2SAchievementMissionService
    {
        /// <summary>
        /// Set once. A null channel surfaces as NullReferenceException at the first forwarded call.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2SAchievementMissionService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }

        public IRpcChannel Channel
        {
            get
            {
                return this.channel;
            }
        }

        public override void GetAchievementMissionList(IRpcController controller, C2SGetAchievementMissionListRequest request, global::System.Action<C2SGetAchievementMissionListResponse> done)
        {
            uint method_index = 0;
            var response = new C2SGetAchievementMissionListResponse();
            // Index 0 here and case 0 in the base switch must name the same operation.
            this.channel.CallMethod<C2SGetAchievementMissionListRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGetAchievementMissionListResponse>(done, response));
        }

        public override void SubmitAchievementMission(IRpcController controller, C2SSubmitAchievementMissionRequest request, global::System.Action<C2SSubmitAchievementMissionResponse> done)
        {
            uint method_index = 1;
            var response = new C2SSubmitAchievementMissionResponse();
            // A new response is made for each call and shared between the channel call and the
            // callback built by RpcUtil.GeneralizeCallback.
            this.channel.CallMethod<C2SSubmitAchievementMissionRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SSubmitAchievementMissionResponse>(done, response));
        }

        public override void AchievementMissionStatusNtf(IRpcController controller, S2CAchievementMissionStatusNtf request, global::System.Action<Void> done)
        {
            uint method_index = 2;
            var response = new Void();
            // Index 2, the last in this service, sends a Void response like the other
            // notifications in this file.
            this.channel.CallMethod<S2CAchievementMissionStatusNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }
    }
}

#endregion
