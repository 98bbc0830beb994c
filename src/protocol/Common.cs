/*
 * Defines service number 35 with six calls, in two forms that share one numbering of methods 0 to
 * 5. The base class dispatches: GetRequestPrototype gives an empty request for an index,
 * CallMethod casts a request to that index's type and runs the typed method, and
 * GetResponsePrototype gives the matching empty reply. The stub made by CreateStub overrides every
 * typed method to send the call through an IRpcChannel, tagged with the service number and a fixed
 * method index. Each index must name the same method in all four places.
 */
using System;
using ProtoBuf;

namespace protocol
{
    public class C2SCommonService : IService
    {
        /// <summary>
        /// Stubs reach this constructor through the implicit base call, so they also carry 35; the
        /// services shown use 34 to 39, one number each.
        /// </summary>
        public C2SCommonService()
        {
            service_index = 35u;
        }

        /// <summary>
        /// The base typed methods have empty bodies and never invoke done, so a subclass that
        /// serves calls must override each method it handles for any reply to be produced.
        /// </summary>
        public virtual void HotRule(IRpcController controller, C2SHotRuleRequest request, System.Action<C2SHotRuleResponse> done)
        {
        }

        public virtual void IPPingTestList(IRpcController controller, C2SPingTestListRequest request, System.Action<C2SPingTestListResponse> done)
        {
        }

        public virtual void RecordPlatformUrl(IRpcController controller, C2SPlatformUrlRequest request, System.Action<C2SPlatformUrlResponse> done)
        {
        }

        public virtual void ClientActionLog(IRpcController controller, C2SClientActionLogRequest request, System.Action<C2SClientActionLogResponse> done)
        {
        }

        public virtual void HotMisc(IRpcController controller, C2SHotMiscRequest request, System.Action<C2SHotMiscResponse> done)
        {
        }

        public virtual void AntiAddictionOffline(IRpcController controller, C2SAntiAddictionOfflineRequest request, System.Action<C2SAntiAddictionOfflineResponse> done)
        {
        }

        /// <summary>
        /// The index picks the case, the request is cast to that method's request type, and
        /// RpcUtil.SpecializeCallback turns the untyped done into the Action of the matching
        /// response type. A request of another type throws InvalidCastException at the cast; a null
        /// request passes the cast and arrives as null.
        /// </summary>
        public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch (method_index)
            {
                case 0:
                    HotRule(controller, (C2SHotRuleRequest)request, RpcUtil.SpecializeCallback<C2SHotRuleResponse>(done));
                    break;
                case 1:
                    IPPingTestList(controller, (C2SPingTestListRequest)request, RpcUtil.SpecializeCallback<C2SPingTestListResponse>(done));
                    break;
                case 2:
                    RecordPlatformUrl(controller, (C2SPlatformUrlRequest)request, RpcUtil.SpecializeCallback<C2SPlatformUrlResponse>(done));
                    break;
                case 3:
                    ClientActionLog(controller, (C2SClientActionLogRequest)request, RpcUtil.SpecializeCallback<C2SClientActionLogResponse>(done));
                    break;
                case 4:
                    HotMisc(controller, (C2SHotMiscRequest)request, RpcUtil.SpecializeCallback<C2SHotMiscResponse>(done));
                    break;
                case 5:
                    AntiAddictionOffline(controller, (C2SAntiAddictionOfflineRequest)request, RpcUtil.SpecializeCallback<C2SAntiAddictionOfflineResponse>(done));
                    break;
                // Any index above 5 ends here, so a new method needs a case in this switch and in
                // both prototype switches, at the same index.
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Builds a new empty request on every call, of exactly the type CallMethod casts to for
        /// the same index, so the two switches must stay in step.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0: return new C2SHotRuleRequest();
                case 1: return new C2SPingTestListRequest();
                case 2: return new C2SPlatformUrlRequest();
                case 3: return new C2SClientActionLogRequest();
                case 4: return new C2SHotMiscRequest();
                case 5: return new C2SAntiAddictionOfflineRequest();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// The reply side of the same mapping: index 3, for example, gives a
        /// C2SClientActionLogResponse, the type ClientActionLog's done takes.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0: return new C2SHotRuleResponse();
                case 1: return new C2SPingTestListResponse();
                case 2: return new C2SPlatformUrlResponse();
                case 3: return new C2SClientActionLogResponse();
                case 4: return new C2SHotMiscResponse();
                case 5: return new C2SAntiAddictionOfflineResponse();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }

        public static C2SCommonService_Stub CreateStub(IRpcChannel channel)
        {
            return new C2SCommonService_Stub(channel);
        }
    }

    /// <summary>
    /// Calling a method on this subclass runs no local logic; every override forwards the call
    /// through the stored channel.
    /// </summary>
    public class C2SCommonService_Stub : C2SCommonService
    {
        /// <summary>
        /// Set only in the constructor and never checked, so a null channel shows up as
        /// NullReferenceException on the first method call, not at construction.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2SCommonService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }

        public IRpcChannel Channel
        {
            get { return channel; }
        }

        public override void HotRule(IRpcController controller, C2SHotRuleRequest request, System.Action<C2SHotRuleResponse> done)
        {
            // A fresh response per call keeps overlapping calls from sharing one object. It goes
            // both to the channel and, with done, into GeneralizeCallback, whose result is the
            // callback the channel receives.
            C2SHotRuleResponse response = new C2SHotRuleResponse();
            // The literal 0u must equal HotRule's case in CallMethod and both prototype switches;
            // any other value would pair this request with another method's types.
            channel.CallMethod<C2SHotRuleRequest>(service_index, 0u, controller, request, response, RpcUtil.GeneralizeCallback<C2SHotRuleResponse>(done, response));
        }

        public override void IPPingTestList(IRpcController controller, C2SPingTestListRequest request, System.Action<C2SPingTestListResponse> done)
        {
            C2SPingTestListResponse response = new C2SPingTestListResponse();
            channel.CallMethod<C2SPingTestListRequest>(service_index, 1u, controller, request, response, RpcUtil.GeneralizeCallback<C2SPingTestListResponse>(done, response));
        }

        public override void RecordPlatformUrl(IRpcController controller, C2SPlatformUrlRequest request, System.Action<C2SPlatformUrlResponse> done)
        {
            C2SPlatformUrlResponse response = new C2SPlatformUrlResponse();
            channel.CallMethod<C2SPlatformUrlRequest>(service_index, 2u, controller, request, response, RpcUtil.GeneralizeCallback<C2SPlatformUrlResponse>(done, response));
        }

        public override void ClientActionLog(IRpcController controller, C2SClientActionLogRequest request, System.Action<C2SClientActionLogResponse> done)
        {
            C2SClientActionLogResponse response = new C2SClientActionLogResponse();
            channel.CallMethod<C2SClientActionLogRequest>(service_index, 3u, controller, request, response, RpcUtil.GeneralizeCallback<C2SClientActionLogResponse>(done, response));
        }

        public override void HotMisc(IRpcController controller, C2SHotMiscRequest request, System.Action<C2SHotMiscResponse> done)
        {
            C2SHotMiscResponse response = new C2SHotMiscResponse();
            channel.CallMethod<C2SHotMiscRequest>(service_index, 4u, controller, request, response, RpcUtil.GeneralizeCallback<C2SHotMiscResponse>(done, response));
        }

        public override void AntiAddictionOffline(IRpcController controller, C2SAntiAddictionOfflineRequest request, System.Action<C2SAntiAddictionOfflineResponse> done)
        {
            C2SAntiAddictionOfflineResponse response = new C2SAntiAddictionOfflineResponse();
            // Index 5 is the highest handled anywhere in this class, matching the last case of
            // each switch.
            channel.CallMethod<C2SAntiAddictionOfflineRequest>(service_index, 5u, controller, request, response, RpcUtil.GeneralizeCallback<C2SAntiAddictionOfflineResponse>(done, response));
        }
    }
}
