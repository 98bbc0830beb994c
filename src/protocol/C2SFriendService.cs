/*
 * Maps the numeric method indices of a friend service onto typed handler methods, empty message
 * prototypes and a stub factory. An incoming call reaches CallMethod with an index and an untyped
 * request. The switch casts the request to the type that index expects, wraps the untyped done
 * callback with RpcUtil.SpecializeCallback, and invokes the matching virtual handler.
 * GetRequestPrototype and GetResponsePrototype return fresh messages for the same indices 0 to 17,
 * so all three switches must keep the same index-to-method table.
 */
using System;
using protocol;

namespace protocol {
  /// <summary>
  /// The handlers are indexed 0 to 17 in declaration order. That position, not the name, is what
  /// CallMethod and both prototype switches key on.
  /// </summary>
  public class C2SFriendService : IService {
    public C2SFriendService() {
      // Identifies this service as number 12. The matchmaking service in this document uses 11.
      service_index = 12;
    }
    
    /// <summary>
    /// Handler for index 0; done expects a C2SFriendRecommendResponse. Like every handler here, the
    /// base body is empty and never invokes done, so only an override produces any reply.
    /// </summary>
    public virtual void RecommendFriend(IRpcController controller, global::protocol.C2SFriendRecommendRequest request, global::System.Action<global::protocol.C2SFriendRecommendResponse> done) {
    }
    public virtual void FriendList(IRpcController controller, global::protocol.C2SFriendListRequest request, global::System.Action<global::protocol.C2SFriendListResponse> done) {
    }
    public virtual void InvitedList(IRpcController controller, global::protocol.C2SFriendInvitedListRequest request, global::System.Action<global::protocol.C2SFriendInvitedListResponse> done) {
    }
    public virtual void AddFriend(IRpcController controller, global::protocol.C2SFriendAddRequest request, global::System.Action<global::protocol.C2SFriendAddResponse> done) {
    }
    /// <summary>
    /// At index 4 the request type carries the S2C prefix instead of C2S, and the reply type is
    /// Void. The handlers at indices 6, 7 and 9 follow the same pattern.
    /// </summary>
    public virtual void InvitedNtf(IRpcController controller, global::protocol.S2CFriendInvitedNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void ReplyInvite(IRpcController controller, global::protocol.C2SFriendReplyInviteRequest request, global::System.Action<global::protocol.C2SFriendReplyInviteResponse> done) {
    }
    public virtual void RefuseInviteNtf(IRpcController controller, global::protocol.S2CFriendRefuseInviteNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void AddFriendNtf(IRpcController controller, global::protocol.S2CFriendAddNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void RemoveFriend(IRpcController controller, global::protocol.C2SFriendRemoveRequest request, global::System.Action<global::protocol.C2SFriendRemoveResponse> done) {
    }
    public virtual void RemoveFriendNtf(IRpcController controller, global::protocol.S2CFriendRemoveNtf request, global::System.Action<global::protocol.Void> done) {
    }
    public virtual void SendGift(IRpcController controller, global::protocol.C2SFriendSendGiftRequest request, global::System.Action<global::protocol.C2SFriendSendGiftResponse> done) {
    }
    public virtual void GiftList(IRpcController controller, global::protocol.C2SGiftListRequest request, global::System.Action<global::protocol.C2SGiftListResponse> done) {
    }
    public virtual void GetGift(IRpcController controller, global::protocol.C2SGetFriendGiftRequest request, global::System.Action<global::protocol.C2SGetFriendGiftResponse> done) {
    }
    public virtual void SetRejection(IRpcController controller, global::protocol.C2SFriendSetRejectionRequest request, global::System.Action<global::protocol.C2SFriendSetRejectionResponse> done) {
    }
    public virtual void SearchFriend(IRpcController controller, global::protocol.C2SFriendSearchRequest request, global::System.Action<global::protocol.C2SFriendSearchResponse> done) {
    }
    public virtual void AddBlack(IRpcController controller, global::protocol.C2SFriendAddBlackRequest request, global::System.Action<global::protocol.C2SFriendAddBlackResponse> done) {
    }
    public virtual void RemoveBlack(IRpcController controller, global::protocol.C2SFriendRemoveBlackRequest request, global::System.Action<global::protocol.C2SFriendRemoveBlackResponse> done) {
    }
    public virtual void FriendMessage(IRpcController controller, global::protocol.C2SFriendMessageRequest request, global::System.Action<global::protocol.C2SFriendMessageResponse> done) {
    }
    
    /// <summary>
    /// Dispatches one incoming call by index. For example, index 3 casts request to
    /// C2SFriendAddRequest, wraps done for a C2SFriendAddResponse, and calls AddFriend. A request
    /// of another type makes the cast throw InvalidCastException, while a null request reaches the
    /// handler as null.
    /// </summary>
    public override void CallMethod(
        uint method_index,
        IRpcController controller,
        ProtoBuf.IExtensible request,
        global::System.Action<ProtoBuf.IExtensible> done) {
      // Each case number must agree with GetRequestPrototype and GetResponsePrototype below.
      // Otherwise a message built for one index would reach the handler of another, and the cast
      // would fail.
      switch (method_index) {
        case 0:
          // SpecializeCallback produces the Action<C2SFriendRecommendResponse> that
          // RecommendFriend's signature requires from the untyped done.
          RecommendFriend(controller,
              (global::protocol.C2SFriendRecommendRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendRecommendResponse>(done));
          break;
        case 1:
          FriendList(controller,
              (global::protocol.C2SFriendListRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendListResponse>(done));
          break;
        case 2:
          InvitedList(controller,
              (global::protocol.C2SFriendInvitedListRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendInvitedListResponse>(done));
          break;
        case 3:
          AddFriend(controller,
              (global::protocol.C2SFriendAddRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendAddResponse>(done));
          break;
        case 4:
          // Index 4 is the first notification. Its callback is typed to Void, matching
          // GetResponsePrototype case 4.
          InvitedNtf(controller,
              (global::protocol.S2CFriendInvitedNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 5:
          ReplyInvite(controller,
              (global::protocol.C2SFriendReplyInviteRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendReplyInviteResponse>(done));
          break;
        case 6:
          RefuseInviteNtf(controller,
              (global::protocol.S2CFriendRefuseInviteNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 7:
          AddFriendNtf(controller,
              (global::protocol.S2CFriendAddNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 8:
          RemoveFriend(controller,
              (global::protocol.C2SFriendRemoveRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendRemoveResponse>(done));
          break;
        case 9:
          RemoveFriendNtf(controller,
              (global::protocol.S2CFriendRemoveNtf)request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 10:
          SendGift(controller,
              (global::protocol.C2SFriendSendGiftRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendSendGiftResponse>(done));
          break;
        case 11:
          GiftList(controller,
              (global::protocol.C2SGiftListRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SGiftListResponse>(done));
          break;
        case 12:
          GetGift(controller,
              (global::protocol.C2SGetFriendGiftRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SGetFriendGiftResponse>(done));
          break;
        case 13:
          SetRejection(controller,
              (global::protocol.C2SFriendSetRejectionRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendSetRejectionResponse>(done));
          break;
        case 14:
          SearchFriend(controller,
              (global::protocol.C2SFriendSearchRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendSearchResponse>(done));
          break;
        case 15:
          AddBlack(controller,
              (global::protocol.C2SFriendAddBlackRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendAddBlackResponse>(done));
          break;
        case 16:
          RemoveBlack(controller,
              (global::protocol.C2SFriendRemoveBlackRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendRemoveBlackResponse>(done));
          break;
        case 17:
          FriendMessage(controller,
              (global::protocol.C2SFriendMessageRequest)request,
              RpcUtil.SpecializeCallback<global::protocol.C2SFriendMessageResponse>(done));
          break;
        // Any index above 17 fails with InvalidOperationException instead of being ignored.
        default:
          throw new InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Returns a new, empty request of exactly the type that CallMethod casts to for the same
    /// index. For example, index 10 gives C2SFriendSendGiftRequest, and case 10 of CallMethod casts
    /// to that same type.
    /// </summary>
    public override ProtoBuf.IExtensible GetRequestPrototype(uint method_index) {
      switch (method_index) {
        case 0: 
          return new global::protocol.C2SFriendRecommendRequest();
        case 1: 
          return new global::protocol.C2SFriendListRequest();
        case 2: 
          return new global::protocol.C2SFriendInvitedListRequest();
        case 3: 
          return new global::protocol.C2SFriendAddRequest();
        case 4: 
          return new global::protocol.S2CFriendInvitedNtf();
        case 5: 
          return new global::protocol.C2SFriendReplyInviteRequest();
        case 6: 
          return new global::protocol.S2CFriendRefuseInviteNtf();
        case 7: 
          return new global::protocol.S2CFriendAddNtf();
        case 8: 
          return new global::protocol.C2SFriendRemoveRequest();
        case 9: 
          return new global::protocol.S2CFriendRemoveNtf();
        case 10: 
          return new global::protocol.C2SFriendSendGiftRequest();
        case 11: 
          return new global::protocol.C2SGiftListRequest();
        case 12: 
          return new global::protocol.C2SGetFriendGiftRequest();
        case 13: 
          return new global::protocol.C2SFriendSetRejectionRequest();
        case 14: 
          return new global::protocol.C2SFriendSearchRequest();
        case 15: 
          return new global::protocol.C2SFriendAddBlackRequest();
        case 16: 
          return new global::protocol.C2SFriendRemoveBlackRequest();
        case 17: 
          return new global::protocol.C2SFriendMessageRequest();
        // Indices above 17 have no request type and throw here, as in CallMethod.
        default:
          throw new InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Response counterpart of GetRequestPrototype; each call creates a new object, so callers
    /// never share one instance.
    /// </summary>
    public override ProtoBuf.IExtensible GetResponsePrototype(uint method_index) {
      switch (method_index) {
        case 0: 
          return new global::protocol.C2SFriendRecommendResponse();
        case 1: 
          return new global::protocol.C2SFriendListResponse();
        case 2: 
          return new global::protocol.C2SFriendInvitedListResponse();
        case 3: 
          return new global::protocol.C2SFriendAddResponse();
        case 4: 
          // The notification indices 4, 6, 7 and 9 all return Void, matching the Action<Void>
          // their handlers receive.
          return new global::protocol.Void();
        case 5: 
          return new global::protocol.C2SFriendReplyInviteResponse();
        case 6: 
          return new global::protocol.Void();
        case 7: 
          return new global::protocol.Void();
        case 8: 
          return new global::protocol.C2SFriendRemoveResponse();
        case 9: 
          return new global::protocol.Void();
        case 10: 
          return new global::protocol.C2SFriendSendGiftResponse();
        case 11: 
          return new global::protocol.C2SGiftListResponse();
        case 12: 
          return new global::protocol.C2SGetFriendGiftResponse();
        case 13: 
          return new global::protocol.C2SFriendSetRejectionResponse();
        case 14: 
          return new global::protocol.C2SFriendSearchResponse();
        case 15: 
          return new global::protocol.C2SFriendAddBlackResponse();
        case 16: 
          return new global::protocol.C2SFriendRemoveBlackResponse();
        case 17: 
          return new global::protocol.C2SFriendMessageResponse();
        default:
          throw new InvalidOperationException("Can't get here");
      }
    }
    
    /// <summary>
    /// Builds a C2SFriendService_Stub bound to channel. This method does no checking of its own, so
    /// a null channel is passed on unchanged.
    /// </summary>
    public static C2SFriendService_Stub CreateStub(IRpcChannel channel) {
      return new C2SFriendService_Stub(channel);
    }
  }}
