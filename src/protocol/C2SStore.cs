/*
 * Declares the store RPC service, under service index 16, with four calls, and a stub that sends
 * them through an IRpcChannel. Indices 0 to 2 are request/response calls. Index 3 carries an
 * S2CBlackStoreInfoNtf message and replies with Void. CallMethod dispatches by index to the
 * virtual handlers, and the prototype methods return matching empty messages. The stub forwards
 * each handler with its index and a new response object. The index assigned to each call must be
 * the same in the handler switch, both prototype switches and the stub.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.IO;
using global::System.Net;
using global::System.Text;
using ProtoBuf;

namespace protocol
{
    public class C2SStoreService : IService
    {
        public C2SStoreService()
        {
            // Every stub call passes this 16 as its service index.
            service_index = 16;
        }

        /// <summary>
        /// Index 0. The base handlers are empty, so done is not invoked unless a subclass overrides
        /// them.
        /// </summary>
        public virtual void BuyItem(IRpcController controller, C2SStoreBuyItemRequest request, Action<C2SStoreBuyItemResponse> done)
        {
        }
        public virtual void StoreInfo(IRpcController controller, C2SStoreInfoRequest request, Action<C2SStoreInfoResponse> done)
        {
        }
        public virtual void Refresh(IRpcController controller, C2SStoreRefreshRequest request, Action<C2SStoreRefreshResponse> done)
        {
        }
        /// <summary>
        /// Index 3 takes the notification message as its request and Void as its reply.
        /// </summary>
        public virtual void BlackStoreNtf(IRpcController controller, S2CBlackStoreInfoNtf request, Action<Void> done)
        {
        }

        public override void CallMethod(uint method_index, IRpcController controller, ProtoBuf.IExtensible request, Action<ProtoBuf.IExtensible> done)
        {
            // Example: index 3 casts the request to S2CBlackStoreInfoNtf and calls BlackStoreNtf.
            // Index 4 or higher throws InvalidOperationException.
            switch (method_index)
            {
                case 0:
                    BuyItem(controller, (C2SStoreBuyItemRequest)request, 
                        RpcUtil.SpecializeCallback<C2SStoreBuyItemResponse>(done));
                    break;
                case 1:
                    StoreInfo(controller, (C2SStoreInfoRequest)request, 
                        RpcUtil.SpecializeCallback<C2SStoreInfoResponse>(done));
                    break;
                case 2:
                    Refresh(controller, (C2SStoreRefreshRequest)request, 
                        RpcUtil.SpecializeCallback<C2SStoreRefreshResponse>(done));
                    break;
                case 3:
                    BlackStoreNtf(controller, (S2CBlackStoreInfoNtf)request, 
                        RpcUtil.SpecializeCallback<Void>(done));
                    break;
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }
        /// <summary>
        /// Returns a new message for each call. Case 3 returns the notification type itself rather
        /// than a C2S request.
        /// </summary>
        public override ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new C2SStoreBuyItemRequest();
                case 1:
                    return new C2SStoreInfoRequest();
                case 2:
                    return new C2SStoreRefreshRequest();
                case 3:
                    return new S2CBlackStoreInfoNtf();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }
        public override ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new C2SStoreBuyItemResponse();
                case 1:
                    return new C2SStoreInfoResponse();
                case 2:
                    return new C2SStoreRefreshResponse();
                case 3:
                    // Void here matches the Action<Void> that BlackStoreNtf takes.
                    return new Void();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }

        public static C2SStoreService_Stub CreateStub(IRpcChannel channel)
        {
            // The returned stub inherits service_index 16 from this class's constructor.
            return new C2SStoreService_Stub(channel);
        }
    }

    public class C2SStoreService_Stub : C2SStoreService
    {
        /// <summary>
        /// Set once in the constructor, and every override sends through it. A null channel is
        /// stored and fails only when the first call is forwarded.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2SStoreService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }

        public IRpcChannel Channel => channel;

        public override void BuyItem(IRpcController controller, C2SStoreBuyItemRequest request, Action<C2SStoreBuyItemResponse> done)
        {
            uint method_index = 0;
            // A new, empty response is made for each call, so concurrent calls don't share a
            // response object.
            var d = new C2SStoreBuyItemResponse();
            // GeneralizeCallback is bound to d, the same object handed to the channel, and adapts
            // done to the channel's untyped callback.
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SStoreBuyItemResponse>(done, d));
        }

        public override void StoreInfo(IRpcController controller, C2SStoreInfoRequest request, Action<C2SStoreInfoResponse> done)
        {
            uint method_index = 1;
            var d = new C2SStoreInfoResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SStoreInfoResponse>(done, d));
        }

        public override void Refresh(IRpcController controller, C2SStoreRefreshRequest request, Action<C2SStoreRefreshResponse> done)
        {
            uint method_index = 2;
            var d = new C2SStoreRefreshResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SStoreRefreshResponse>(done, d));
        }

        public override void BlackStoreNtf(IRpcController controller, S2CBlackStoreInfoNtf request, Action<Void> done)
        {
            uint method_index = 3;
            var d = new Void();
            // Forwarded the same way as the other three, with index 3 and a Void response object.
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<Void>(done, d));
        }
    }

}
