/*
 * Declares the card RPC service, under service index 14, with three calls, and a client stub that
 * forwards those calls over a channel. On the receiving side, CallMethod takes a numeric method
 * index and an untyped protobuf request, casts the request to the matching concrete type and calls
 * the virtual handler. That handler does nothing unless a subclass overrides it.
 * GetRequestPrototype and GetResponsePrototype map the same indices to new, empty message objects.
 * On the sending side, the stub overrides each handler so that it passes the service index, its
 * own method index, the request and a new empty response to IRpcChannel.CallMethod. Indices 0, 1
 * and 2 must mean the same call in all four places.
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
    public class C2SCardService : IService
    {
        public C2SCardService()
        {
            // service_index is inherited from IService. The stub passes it on every channel call,
            // so it must match the index the other end uses for this service.
            service_index = 14;
        }

        /// <summary>
        /// Handler for method index 0. Its body is empty, so done is not called unless a subclass
        /// overrides this method.
        /// </summary>
        public virtual void CardInfo(IRpcController controller, C2SCardInfoRequest request, Action<C2SCardInfoResponse> done)
        {
        }
        public virtual void BuyCard(IRpcController controller, C2SCardBuyRequest request, Action<C2SCardBuyResponse> done)
        {
        }
        public virtual void CardReward(IRpcController controller, C2SCardRewardRequest request, Action<C2SCardRewardResponse> done)
        {
        }

        public override void CallMethod(uint method_index, IRpcController controller, ProtoBuf.IExtensible request, Action<ProtoBuf.IExtensible> done)
        {
            // Example: method_index 1 with a C2SCardBuyRequest reaches BuyCard. The same index
            // with any other message type fails at the cast with InvalidCastException.
            switch (method_index)
            {
                case 0:
                    // SpecializeCallback turns the untyped Action<IExtensible> into the
                    // Action<C2SCardInfoResponse> that the handler signature requires.
                    CardInfo(controller, (C2SCardInfoRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCardInfoResponse>(done));
                    break;
                case 1:
                    BuyCard(controller, (C2SCardBuyRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCardBuyResponse>(done));
                    break;
                case 2:
                    CardReward(controller, (C2SCardRewardRequest)request, 
                        RpcUtil.SpecializeCallback<C2SCardRewardResponse>(done));
                    break;
                default:
                    // Any index above 2 ends up here. method_index is unsigned, so a negative
                    // value can't occur.
                    throw new System.InvalidOperationException("Can't get here");
            }
        }
        /// <summary>
        /// Returns a new object on each call, so two callers never share one prototype. The order
        /// of the cases must match CallMethod.
        /// </summary>
        public override ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new C2SCardInfoRequest();
                case 1:
                    return new C2SCardBuyRequest();
                case 2:
                    return new C2SCardRewardRequest();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }
        public override ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            switch (method_index)
            {
                case 0:
                    return new C2SCardInfoResponse();
                case 1:
                    return new C2SCardBuyResponse();
                case 2:
                    return new C2SCardRewardResponse();
                default:
                    throw new System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// The stub's base constructor runs first and sets service_index to 14, so every stub call
        /// made through this instance carries that index.
        /// </summary>
        public static C2SCardService_Stub CreateStub(IRpcChannel channel)
        {
            return new C2SCardService_Stub(channel);
        }
    }

    public class C2SCardService_Stub : C2SCardService
    {
        /// <summary>
        /// Set only in the constructor. A null channel is stored as given and fails only when a
        /// forwarded method first uses it.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2SCardService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }

        public IRpcChannel Channel => channel;

        public override void CardInfo(IRpcController controller, C2SCardInfoRequest request, Action<C2SCardInfoResponse> done)
        {
            uint method_index = 0;
            // d is a new, empty response for this call. It is passed both to the channel and to
            // GeneralizeCallback, so the wrapped done is bound to the same object the channel
            // receives.
            var d = new C2SCardInfoResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SCardInfoResponse>(done, d));
        }

        public override void BuyCard(IRpcController controller, C2SCardBuyRequest request, Action<C2SCardBuyResponse> done)
        {
            // Index 1 must stay equal to the BuyCard case in the base class's CallMethod and
            // prototype switches.
            uint method_index = 1;
            var d = new C2SCardBuyResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SCardBuyResponse>(done, d));
        }

        public override void CardReward(IRpcController controller, C2SCardRewardRequest request, Action<C2SCardRewardResponse> done)
        {
            uint method_index = 2;
            var d = new C2SCardRewardResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SCardRewardResponse>(done, d));
        }
    }

}
