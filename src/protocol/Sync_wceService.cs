/*
 * Declares service 44 and its client proxy. Sync2WceService maps six method indexes, 0 to 5, to
 * virtual handlers, request classes and response classes. Only index 0 has its own response class;
 * the other five answer with Void. Sync2WceService_Stub overrides each handler so that the request
 * is sent over an IRpcChannel under the same service and method index, instead of being handled
 * locally. The stub derives from the service, so it shares service_index 44, and its inherited
 * CallMethod dispatches into the forwarding overrides.
 */
using ProtoBuf;
using System;

#region protocol schema

namespace protocol
{
    public class Sync2WceService : IService
    {
        public Sync2WceService()
        {
            this.service_index = 44;
        }

        /// <summary>
        /// The base handlers have empty bodies and never call done, so a server-side subclass
        /// overrides the ones it serves.
        /// </summary>
        public virtual void Register(IRpcController controller, Sync2WceRegisterRequest request, global::System.Action<Sync2WceRegisterResponse> done)
        {
        }

        public virtual void BattleSeedNtf(IRpcController controller, Wce2SyncBattleSeedNtf request, global::System.Action<Void> done)
        {
        }

        public virtual void VerifyResultNtf(IRpcController controller, Sync2WceVerifyResultNtf request, global::System.Action<Void> done)
        {
        }

        public virtual void BattleSeed(IRpcController controller, Sync2WceBattleSeedRequest request, global::System.Action<Void> done)
        {
        }

        public virtual void StopVerify(IRpcController controller, Wce2SyncStopVerifyRequest request, global::System.Action<Void> done)
        {
        }

        /// <summary>上报存储池统计数值</summary>
        public virtual void PayLoadReport(IRpcController controller, Sync2WcePayLoadReportRequest request, global::System.Action<Void> done)
        {
        }

        /// <summary>
        /// This switch, GetRequestPrototype, GetResponsePrototype and the stub's method_index
        /// constants must agree. For index 3, for example, all four name the BattleSeed request and
        /// a Void response. Each case casts the generic message to its request class, so a message
        /// of the wrong class throws InvalidCastException.
        /// </summary>
        public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch(method_index)
            {
            case 0:
                this.Register(controller, (Sync2WceRegisterRequest)request, RpcUtil.SpecializeCallback<Sync2WceRegisterResponse>(done));
                break;
            case 1:
                this.BattleSeedNtf(controller, (Wce2SyncBattleSeedNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            case 2:
                this.VerifyResultNtf(controller, (Sync2WceVerifyResultNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            case 3:
                this.BattleSeed(controller, (Sync2WceBattleSeedRequest)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            case 4:
                this.StopVerify(controller, (Wce2SyncStopVerifyRequest)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            case 5:
                this.PayLoadReport(controller, (Sync2WcePayLoadReportRequest)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            default:
                // Indexes 6 and up land here and throw InvalidOperationException.
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns a new empty instance of the request class for the index; a fresh one is built on
        /// every call.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new Sync2WceRegisterRequest();
            case 1:
                return new Wce2SyncBattleSeedNtf();
            case 2:
                return new Sync2WceVerifyResultNtf();
            case 3:
                return new Sync2WceBattleSeedRequest();
            case 4:
                return new Wce2SyncStopVerifyRequest();
            case 5:
                return new Sync2WcePayLoadReportRequest();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Indexes 1 to 5 all yield a new Void, matching the Action&lt;Void&gt; callbacks of those
        /// handlers. Only index 0 has a response class with a payload.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new Sync2WceRegisterResponse();
            case 1:
                return new Void();
            case 2:
                return new Void();
            case 3:
                return new Void();
            case 4:
                return new Void();
            case 5:
                return new Void();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public static Sync2WceService_Stub CreateStub(IRpcChannel channel)
        {
            return new Sync2WceService_Stub(channel);
        }
    }

    /// <summary>
    /// Client-side proxy. Every handler override forwards the call through the channel stored at
    /// construction, under this service's index 44, which the base constructor sets.
    /// </summary>
    public class Sync2WceService_Stub : Sync2WceService
    {
        /// <summary>
        /// Set once in the constructor. A null channel is stored as it is and only fails with
        /// NullReferenceException when a method calls into it.
        /// </summary>
        private readonly IRpcChannel channel;

        public Sync2WceService_Stub(IRpcChannel channel)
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

        public override void Register(IRpcController controller, Sync2WceRegisterRequest request, global::System.Action<Sync2WceRegisterResponse> done)
        {
            // Each stub method hard-codes the index that CallMethod in the base class assigns to
            // the same operation. Changing one without the other routes calls to the wrong
            // operation.
            uint method_index = 0;
            // The response object is created before sending and is given both to the channel and
            // to RpcUtil.GeneralizeCallback, so both refer to the same instance.
            var response = new Sync2WceRegisterResponse();
            this.channel.CallMethod<Sync2WceRegisterRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Sync2WceRegisterResponse>(done, response));
        }

        public override void BattleSeedNtf(IRpcController controller, Wce2SyncBattleSeedNtf request, global::System.Action<Void> done)
        {
            uint method_index = 1;
            var response = new Void();
            // For a notification the channel still receives a Void response object and a callback,
            // just as for a request that has a reply.
            this.channel.CallMethod<Wce2SyncBattleSeedNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }

        public override void VerifyResultNtf(IRpcController controller, Sync2WceVerifyResultNtf request, global::System.Action<Void> done)
        {
            uint method_index = 2;
            var response = new Void();
            this.channel.CallMethod<Sync2WceVerifyResultNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }

        public override void BattleSeed(IRpcController controller, Sync2WceBattleSeedRequest request, global::System.Action<Void> done)
        {
            uint method_index = 3;
            var response = new Void();
            this.channel.CallMethod<Sync2WceBattleSeedRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }

        public override void StopVerify(IRpcController controller, Wce2SyncStopVerifyRequest request, global::System.Action<Void> done)
        {
            uint method_index = 4;
            var response = new Void();
            this.channel.CallMethod<Wce2SyncStopVerifyRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }

        /// <summary>上报存储池统计数值</summary>
        public override void PayLoadReport(IRpcController controller, Sync2WcePayLoadReportRequest request, global::System.Action<Void> done)
        {
            uint method_index = 5;
            var response = new Void();
            this.channel.CallMethod<Sync2WcePayLoadReportRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }
    }
}

#endregion
