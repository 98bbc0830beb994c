/*
 * Declares the card-draw RPC service, under service index 15, with six calls, and a stub that
 * forwards each call over a channel. Four calls pair a C2S request with its own response type. The
 * calls at indices 4 and 5 take S2C…Ntf messages and reply with Void. CallMethod casts the untyped
 * request according to the index and calls the virtual handler. The two prototype methods return a
 * new, empty request or response for the same index. The stub passes the service index, the method
 * index, the request and an empty response to the channel. Adding or reordering a method means
 * changing the handler switch, both prototype switches and the stub's indices together.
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
    public class C2SCardDrawService : IService
    {
        public C2SCardDrawService()
        {
            // The stub sends index 15 with every call. It is what separates this service from card
            // (14) and store (16) in the same namespace.
            service_index = 15;
        }

        /// <summary>
        /// Virtual handler for index 0 with an empty body: nothing runs, and done is not invoked
        /// unless a subclass overrides this method.
        /// </summary>
        public virtual void CardDrawInfo(IRpcController controller, C2SCardDrawInfoRequest request, Action<C2SCardDrawInfoResponse> done)
        {
        }
        public virtual void DrawCard(IRpcController controller, C2SDrawCardRequest request, Action<C2SDrawCardResponse> done)
        {
        }
        public virtual void SetWishList(IRpcController controller, C2SSetWishListRequest request, Action<C2SSetWishListResponse> done)
        {
        }
        public virtual void CardDrawTaskReward(IRpcController controller, C2SCardDrawTaskRewardRequest request, Action<C2SCardDrawTaskRewardResponse> done)
        {
        }
        /// <summary>
        /// Notification handler at index 4. Its message type is S2CCardDrawTaskStatusNtf and its
        /// reply type is Void, so done is typed Action&lt;Void&gt;.
        /// </summary>
        public virtual void CardDrawTaskStatusNtf(IRpcController controller, S2CCardDrawTaskStatusNtf request, Action<Void> done)
        {
        }
        public virtual void CardDrawInfoNtf(IRpcController controller, S2CCardDrawInfoNtf request, Action<Void> done)
        {
        }

        public override void CallMethod(uint method_index, IRpcController controller, ProtoBuf.IExtensible request, Action<ProtoBuf.IExtensible> done)
        {
            // Example: method_index 2 with a C2SSetWishListRequest reaches SetWishList. The same
            // index with any other message type throws InvalidCastException at the cast.
            switch (method_index)
            {
                case 0:
                    CardDrawInfo(controller, (C2SCardDrawInfoRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCardDrawInfoResponse>(done));
                    break;
                case 1:
                    DrawCard(controller, (C2SDrawCardRequest)request, 
                        RpcUtil.SpecializeCallback<C2SDrawCardResponse>(done));
                    break;
                case 2:
                    SetWishList(controller, (C2SSetWishListRequest)request, 
                        RpcUtil.SpecializeCallback<C2SSetWishListResponse>(done));
                    break;
                case 3:
                    CardDrawTaskReward(controller, (C2SCardDrawTaskRewardRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCardDrawTaskRewardResponse>(done));
                    break;
                case 4:
                    // SpecializeCallback<Void> adapts done for the two notification handlers in
                    // the same way it does for the typed responses.
                    CardDrawTaskStatusNtf(controller, (S2CCardDrawTaskStatusNtf)request, 
                        RpcUtil.SpecializeCallback<Void>(done));
                    break;
                case 5:
                    CardDrawInfoNtf(controller, (S2CCardDrawInfoNtf)request, 
                        RpcUtil.SpecializeCallback<Void>(done));
                    break;
                default:
                    // Reached for any index of 6 or higher.
                    throw new System.InvalidOperationException("Can't get here");
            }
        }
        /// <summary>
        /// Returns a new instance for each call. The case order must match CallMethod, or a request
        /// would be built with the wrong message type.
        /// </summary>
        public override ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new C2SCardDrawInfoRequest();
                case 1:
                    return new C2SDrawCardRequest();
                case 2:
                    return new C2SSetWishListRequest();
                case 3:
                    return new C2SCardDrawTaskRewardRequest();
                case 4:
                    // At indices 4 and 5 the request prototype is the notification message itself,
                    // not a C2S request type.
                    return new S2CCardDrawTaskStatusNtf();
                case 5:
                    return new S2CCardDrawInfoNtf();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }
        /// <summary>
        /// Indices 4 and 5 both map to Void, which matches the Action&lt;Void&gt; callbacks of the
        /// two notification handlers.
        /// </summary>
        public override ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new C2SCardDrawInfoResponse();
                case 1:
                    return new C2SDrawCardResponse();
                case 2:
                    return new C2SSetWishListResponse();
                case 3:
                    return new C2SCardDrawTaskRewardResponse();
                case 4:
                    return new Void();
                case 5:
                    return new Void();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }

        public static C2SCardDrawService_Stub CreateStub(IRpcChannel channel)
        {
            // Returns a stub bound to channel. The base constructor runs before the stub's own
            // constructor, so the stub carries service index 15.
            return new C2SCardDrawService_Stub(channel);
        }
    }

    public class C2SCardDrawService_Stub : C2SCardDrawService
    {
        /// <summary>
        /// Stored once in the constructor and used by every forwarded call. A null channel is
        /// accepted here and fails only when a method is called.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2SCardDrawService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }

        public IRpcChannel Channel => channel;

        public override void CardDrawInfo(IRpcController controller, C2SCardDrawInfoRequest request, Action<C2SCardDrawInfoResponse> done)
        {
            uint method_index = 0;
            var d = new C2SCardDrawInfoResponse();
            // GeneralizeCallback receives both done and d, so the wrapper is tied to the same
            // response object that is handed to the channel.
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SCardDrawInfoResponse>(done, d));
        }

        public override void DrawCard(IRpcController controller, C2SDrawCardRequest request, Action<C2SDrawCardResponse> done)
        {
            uint method_index = 1;
            var d = new C2SDrawCardResponse();
            // The index 1 here must equal the DrawCard case in the base switches. A mismatch would
            // send this request under another call's index.
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SDrawCardResponse>(done, d));
        }

        public override void SetWishList(IRpcController controller, C2SSetWishListRequest request, Action<C2SSetWishListResponse> done)
        {
            uint method_index = 2;
            var d = new C2SSetWishListResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SSetWishListResponse>(done, d));
        }

        public override void CardDrawTaskReward(IRpcController controller, C2SCardDrawTaskRewardRequest request, Action<C2SCardDrawTaskRewardResponse> done)
        {
            uint method_index = 3;
            var d = new C2SCardDrawTaskRewardResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SCardDrawTaskRewardResponse>(done, d));
        }

        public override void CardDrawTaskStatusNtf(IRpcController controller, S2CCardDrawTaskStatusNtf request, Action<Void> done)
        {
            uint method_index = 4;
            var d = new Void();
            // The notification at index 4 is forwarded like any other call, with a new Void as its
            // response object.
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<Void>(done, d));
        }

        public override void CardDrawInfoNtf(IRpcController controller, S2CCardDrawInfoNtf request, Action<Void> done)
        {
            uint method_index = 5;
            var d = new Void();
            // Index 5 is the last method of this service. It is forwarded like index 4, with its
            // own S2CCardDrawInfoNtf message.
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<Void>(done, d));
        }
    }

}
