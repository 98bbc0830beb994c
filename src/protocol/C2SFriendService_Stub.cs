/*
 * Client-side proxy for the friend service: each of the 18 overrides turns one typed call into a
 * single generic channel.CallMethod invocation. A call passes the inherited service_index and a
 * fixed per-method index from 0 to 17. It also passes the caller's controller and request, a newly
 * created empty response object, and the done callback wrapped by RpcUtil.GeneralizeCallback
 * together with that same response. The stub holds no state of its own besides the channel given
 * at construction, so its methods need no particular call order.
 */
using System;
using ProtoBuf;

namespace protocol
{
	public class C2SFriendService_Stub : C2SFriendService
    {
        /// <summary>
        /// Set once in the constructor and used by every method. The constructor does not check it,
        /// so a null channel only shows up as a NullReferenceException when a method is first
        /// called.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2SFriendService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }

        /// <summary>
        /// Exposes the channel this stub sends through. There is no setter, so sending over a
        /// different channel means creating a new stub.
        /// </summary>
        public IRpcChannel Channel
        {
            get { return this.channel; }
        }

        /// <summary>
        /// Method index 0. The same pattern repeats in every method: besides service_index, the
        /// number in __i is the only value in the call that tells methods apart. Each number must
        /// stay with its method, because swapping two would send one method's request under the
        /// other's index.
        /// </summary>
        public override void RecommendFriend(IRpcController controller, C2SFriendRecommendRequest request, Action<C2SFriendRecommendResponse> done)
        {
            uint __i = 0;
			// A new response is created for each call, so concurrent calls never share one. The
			// same instance goes to both CallMethod and GeneralizeCallback, pairing the object
			// handed to the channel with the wrapped callback.
			C2SFriendRecommendResponse __output = new C2SFriendRecommendResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void FriendList(IRpcController controller, C2SFriendListRequest request, Action<C2SFriendListResponse> done)
        {
            uint __i = 1;
			C2SFriendListResponse __output = new C2SFriendListResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void InvitedList(IRpcController controller, C2SFriendInvitedListRequest request, Action<C2SFriendInvitedListResponse> done)
        {
            uint __i = 2;
			C2SFriendInvitedListResponse __output = new C2SFriendInvitedListResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void AddFriend(IRpcController controller, C2SFriendAddRequest request, Action<C2SFriendAddResponse> done)
        {
            uint __i = 3;
			C2SFriendAddResponse __output = new C2SFriendAddResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        /// <summary>
        /// Index 4 takes a server-to-client notification type as its request and expects Void in
        /// return, as do indices 6, 7 and 9. The stub still sends these through exactly the same
        /// path as the ordinary request methods.
        /// </summary>
        public override void InvitedNtf(IRpcController controller, S2CFriendInvitedNtf request, Action<Void> done)
        {
            uint __i = 4;
			Void __output = new Void();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void ReplyInvite(IRpcController controller, C2SFriendReplyInviteRequest request, Action<C2SFriendReplyInviteResponse> done)
        {
            uint __i = 5;
			C2SFriendReplyInviteResponse __output = new C2SFriendReplyInviteResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void RefuseInviteNtf(IRpcController controller, S2CFriendRefuseInviteNtf request, Action<Void> done)
        {
            uint __i = 6;
			Void __output = new Void();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void AddFriendNtf(IRpcController controller, S2CFriendAddNtf request, Action<Void> done)
        {
            uint __i = 7;
			Void __output = new Void();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void RemoveFriend(IRpcController controller, C2SFriendRemoveRequest request, Action<C2SFriendRemoveResponse> done)
        {
            uint __i = 8;
			C2SFriendRemoveResponse __output = new C2SFriendRemoveResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void RemoveFriendNtf(IRpcController controller, S2CFriendRemoveNtf request, Action<Void> done)
        {
            uint __i = 9;
			Void __output = new Void();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void SendGift(IRpcController controller, C2SFriendSendGiftRequest request, Action<C2SFriendSendGiftResponse> done)
        {
            // The numbering continues without gaps from 10 through 17, in the same order as the
            // methods are declared.
            uint __i = 10;
			C2SFriendSendGiftResponse __output = new C2SFriendSendGiftResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void GiftList(IRpcController controller, C2SGiftListRequest request, Action<C2SGiftListResponse> done)
        {
            uint __i = 11;
			C2SGiftListResponse __output = new C2SGiftListResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void GetGift(IRpcController controller, C2SGetFriendGiftRequest request, Action<C2SGetFriendGiftResponse> done)
        {
            uint __i = 12;
			C2SGetFriendGiftResponse __output = new C2SGetFriendGiftResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void SetRejection(IRpcController controller, C2SFriendSetRejectionRequest request, Action<C2SFriendSetRejectionResponse> done)
        {
            uint __i = 13;
			C2SFriendSetRejectionResponse __output = new C2SFriendSetRejectionResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void SearchFriend(IRpcController controller, C2SFriendSearchRequest request, Action<C2SFriendSearchResponse> done)
        {
            uint __i = 14;
			C2SFriendSearchResponse __output = new C2SFriendSearchResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void AddBlack(IRpcController controller, C2SFriendAddBlackRequest request, Action<C2SFriendAddBlackResponse> done)
        {
            uint __i = 15;
			C2SFriendAddBlackResponse __output = new C2SFriendAddBlackResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        public override void RemoveBlack(IRpcController controller, C2SFriendRemoveBlackRequest request, Action<C2SFriendRemoveBlackResponse> done)
        {
            uint __i = 16;
			C2SFriendRemoveBlackResponse __output = new C2SFriendRemoveBlackResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

        /// <summary>
        /// Index 17 is the highest used here. A new method would take 18, leaving every existing
        /// index unchanged.
        /// </summary>
        public override void FriendMessage(IRpcController controller, C2SFriendMessageRequest request, Action<C2SFriendMessageResponse> done)
        {
            uint __i = 17;
			C2SFriendMessageResponse __output = new C2SFriendMessageResponse();
            channel.CallMethod(this.service_index, __i, controller, request, __output, RpcUtil.GeneralizeCallback(done, __output));
        }

	}
}
