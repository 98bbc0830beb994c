/*
 * Declares service 46, which has six town and line operations, and the stub that sends them over
 * an IRpcChannel. The service class turns a method index from 0 to 5 into a cast request, a typed
 * callback and a call to a virtual handler, and it also hands out empty request and response
 * objects for each index. Indexes 2, 3 and 5 carry S2C messages and answer with Void, while 0, 1
 * and 4 have their own response classes. C2STownService_Stub inherits index 46 and replaces every
 * handler with a forward to the channel under the same method index.
 */
using ProtoBuf;
using System;

#region protocol schema

namespace protocol
{
    public class C2STownService : IService
    {
        public C2STownService()
        {
            // Stubs built by CreateStub inherit this value through the base constructor and send
            // it with every call.
            this.service_index = 46;
        }

        /// <summary>
        /// 申请停泊
        /// </summary>
        public virtual void SwitchLine(IRpcController controller, C2SSwitchLineRequest request, global::System.Action<C2SSwitchLineResponse> done)
        {
        }

        /// <summary>
        /// Like the other handlers, the base body is empty and never invokes done; override it to
        /// send a reply.
        /// </summary>
        public virtual void EnterTown(IRpcController controller, C2SEnterTownRequest request, global::System.Action<C2SEnterTownResponse> done)
        {
        }

        /// <summary>
        /// 驶入城镇通知
        /// </summary>
        public virtual void EnterLineNtf(IRpcController controller, S2CEnterLineNtf request, global::System.Action<Void> done)
        {
        }

        /// <summary>
        /// 驶入成功通知
        /// </summary>
        public virtual void EnterLineSuccessNtf(IRpcController controller, S2CEnterLineSuccessNtf request, global::System.Action<Void> done)
        {
        }

        /// <summary>
        /// 获取城镇信息
        /// </summary>
        public virtual void GetTownInfo(IRpcController controller, C2SGetTownInfoRequest request, global::System.Action<C2SGetTownInfoResponse> done)
        {
        }

        /// <summary>
        /// 发现新城镇通知
        /// </summary>
        public virtual void NewVisitedTownNtf(IRpcController controller, S2CNewVisitedTownNtf request, global::System.Action<Void> done)
        {
        }

        /// <summary>
        /// Adding an operation needs a new case here, a new case in both prototype methods and a
        /// new stub override, all using the next index, 6. The case number is what the stub sends
        /// for that operation.
        /// </summary>
        public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch(method_index)
            {
            case 0:
                this.SwitchLine(controller, (C2SSwitchLineRequest)request, RpcUtil.SpecializeCallback<C2SSwitchLineResponse>(done));
                break;
            case 1:
                this.EnterTown(controller, (C2SEnterTownRequest)request, RpcUtil.SpecializeCallback<C2SEnterTownResponse>(done));
                break;
            case 2:
                this.EnterLineNtf(controller, (S2CEnterLineNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            case 3:
                this.EnterLineSuccessNtf(controller, (S2CEnterLineSuccessNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            case 4:
                this.GetTownInfo(controller, (C2SGetTownInfoRequest)request, RpcUtil.SpecializeCallback<C2SGetTownInfoResponse>(done));
                break;
            case 5:
                this.NewVisitedTownNtf(controller, (S2CNewVisitedTownNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            default:
                // Reached for any index from 6 upward.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Each call builds a new empty message, so a caller can fill it without sharing state with
        /// earlier calls.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SSwitchLineRequest();
            case 1:
                return new C2SEnterTownRequest();
            case 2:
                return new S2CEnterLineNtf();
            case 3:
                return new S2CEnterLineSuccessNtf();
            case 4:
                return new C2SGetTownInfoRequest();
            case 5:
                return new S2CNewVisitedTownNtf();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Indexes 2, 3 and 5 return Void. The others return the response class whose callback type
        /// CallMethod uses for the same index.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new C2SSwitchLineResponse();
            case 1:
                return new C2SEnterTownResponse();
            case 2:
                return new Void();
            case 3:
                return new Void();
            case 4:
                return new C2SGetTownInfoResponse();
            case 5:
                return new Void();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public static C2STownService_Stub CreateStub(IRpcChannel channel)
        {
            return new C2STownService_Stub(channel);
        }
    }

    /// <summary>
    /// Calling CallMethod on a stub runs the inherited switch, which lands in these overrides and
    /// so sends over the channel instead of doing local work.
    /// </summary>
    public class C2STownService_Stub : C2STownService
    {
        /// <summary>
        /// Fixed at construction and read by every override, so a null channel only shows up as
        /// NullReferenceException at the first call.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2STownService_Stub(IRpcChannel channel)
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

        /// <summary>
        /// 申请停泊
        /// </summary>
        public override void SwitchLine(IRpcController controller, C2SSwitchLineRequest request, global::System.Action<C2SSwitchLineResponse> done)
        {
            // Index 0 must stay in step with case 0 of the base class switch, or the call reaches
            // a different operation.
            uint method_index = 0;
            // A fresh response is made for each call and passed both to the channel and to
            // RpcUtil.GeneralizeCallback, so separate calls never share a response object.
            var response = new C2SSwitchLineResponse();
            this.channel.CallMethod<C2SSwitchLineRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SSwitchLineResponse>(done, response));
        }

        public override void EnterTown(IRpcController controller, C2SEnterTownRequest request, global::System.Action<C2SEnterTownResponse> done)
        {
            uint method_index = 1;
            var response = new C2SEnterTownResponse();
            this.channel.CallMethod<C2SEnterTownRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SEnterTownResponse>(done, response));
        }

        /// <summary>
        /// 驶入城镇通知
        /// </summary>
        public override void EnterLineNtf(IRpcController controller, S2CEnterLineNtf request, global::System.Action<Void> done)
        {
            uint method_index = 2;
            // Notifications still pass a new Void response and a callback through the channel,
            // like any other call.
            var response = new Void();
            this.channel.CallMethod<S2CEnterLineNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }

        /// <summary>
        /// 驶入成功通知
        /// </summary>
        public override void EnterLineSuccessNtf(IRpcController controller, S2CEnterLineSuccessNtf request, global::System.Action<Void> done)
        {
            uint method_index = 3;
            var response = new Void();
            this.channel.CallMethod<S2CEnterLineSuccessNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }

        /// <summary>
        /// 获取城镇信息
        /// </summary>
        public override void GetTownInfo(IRpcController controller, C2SGetTownInfoRequest request, global::System.Action<C2SGetTownInfoResponse> done)
        {
            uint method_index = 4;
            var response = new C2SGetTownInfoResponse();
            // Same pattern, with index 4. The typed done callback is wrapped by
            // RpcUtil.GeneralizeCallback together with the response instance.
            this.channel.CallMethod<C2SGetTownInfoRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGetTownInfoResponse>(done, response));
        }

        /// <summary>
        /// 发现新城镇通知
        /// </summary>
        public override void NewVisitedTownNtf(IRpcController controller, S2CNewVisitedTownNtf request, global::System.Action<Void> done)
        {
            uint method_index = 5;
            var response = new Void();
            // Index 5 is the last one defined, and it matches the final case in each base class
            // switch.
            this.channel.CallMethod<S2CNewVisitedTownNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }
    }
}

#endregion
