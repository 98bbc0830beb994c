/*
 * Declares service 45, which has two operations, Register at index 0 and FrameNtf at index 1,
 * together with its channel-backed stub. On the service side an index selects the handler, the
 * request prototype and the response prototype, and FrameNtf answers with Void.
 * Wga2SyncService_Stub inherits index 45 and overrides both handlers so they send through its
 * IRpcChannel with the matching method index.
 */
using ProtoBuf;
using System;

#region protocol schema

namespace protocol
{
    public class Wga2SyncService : IService
    {
        public Wga2SyncService()
        {
            this.service_index = 45;
        }

        public virtual void Register(IRpcController controller, Wga2SyncRegisterRequest request, global::System.Action<Wga2SyncRegisterResponse> done)
        {
        }

        public virtual void FrameNtf(IRpcController controller, Wga2SyncFrameNtf request, global::System.Action<Void> done)
        {
        }

        /// <summary>
        /// Only indexes 0 and 1 are valid; any other index throws InvalidOperationException. A
        /// request of the wrong class throws InvalidCastException at the cast, before any handler
        /// runs.
        /// </summary>
        public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            switch(method_index)
            {
            case 0:
                this.Register(controller, (Wga2SyncRegisterRequest)request, RpcUtil.SpecializeCallback<Wga2SyncRegisterResponse>(done));
                break;
            case 1:
                this.FrameNtf(controller, (Wga2SyncFrameNtf)request, RpcUtil.SpecializeCallback<Void>(done));
                break;
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new Wga2SyncRegisterRequest();
            case 1:
                return new Wga2SyncFrameNtf();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Must list the same response classes, in the same index order, as the callbacks in
        /// CallMethod and the stub overrides.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch(method_index)
            {
            case 0:
                return new Wga2SyncRegisterResponse();
            case 1:
                return new Void();
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        public static Wga2SyncService_Stub CreateStub(IRpcChannel channel)
        {
            return new Wga2SyncService_Stub(channel);
        }
    }

    public class Wga2SyncService_Stub : Wga2SyncService
    {
        private readonly IRpcChannel channel;

        /// <summary>
        /// Keeps the channel for the life of the object. The field is readonly, so a stub cannot be
        /// pointed at another channel later.
        /// </summary>
        public Wga2SyncService_Stub(IRpcChannel channel)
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

        public override void Register(IRpcController controller, Wga2SyncRegisterRequest request, global::System.Action<Wga2SyncRegisterResponse> done)
        {
            uint method_index = 0;
            var response = new Wga2SyncRegisterResponse();
            // The same response instance goes to the channel and into the callback built by
            // RpcUtil.GeneralizeCallback.
            this.channel.CallMethod<Wga2SyncRegisterRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Wga2SyncRegisterResponse>(done, response));
        }

        public override void FrameNtf(IRpcController controller, Wga2SyncFrameNtf request, global::System.Action<Void> done)
        {
            // Index 1 matches the FrameNtf case in the base class switch, and a Void response is
            // passed just as for the other notifications.
            uint method_index = 1;
            var response = new Void();
            this.channel.CallMethod<Wga2SyncFrameNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
        }
    }
}

#endregion
