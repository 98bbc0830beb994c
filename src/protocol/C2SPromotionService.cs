/*
 * Server-side base for the promotion service, fixed at service index 31. CallMethod routes a
 * generic request by method index 0 to 6 to one of seven virtual handlers, casting the request and
 * narrowing done with RpcUtil.SpecializeCallback. GetRequestPrototype and GetResponsePrototype
 * return a fresh empty message for the same index, so all three switches must stay in the same
 * order. CreateStub builds the client-side counterpart over a channel.
 */
namespace protocol {

    #region Services
	public class C2SPromotionService : IService {
		public C2SPromotionService ()
		{
		// Fixed at 31 for every instance; this value plus the method index is how a call is
		// addressed.
		service_index = 31;
		}
		/// <summary>
		/// Each handler here has an empty body and never calls done, so a subclass must override a
		/// method for its callers to receive any reply.
		/// </summary>
		public virtual void InviteIDInfo(IRpcController controller, global::protocol.C2SInviteIDInfoRequest request, global::System.Action<global::protocol.C2SInviteIDInfoResponse> done)
		{
		}
		
		public virtual void BindInviteID(IRpcController controller, global::protocol.C2SBindInviteIDRequest request, global::System.Action<global::protocol.Void> done)
		{
		}
		
		public virtual void BindInviteResultNtf(IRpcController controller, global::protocol.S2CBindInviteResultNtf request, global::System.Action<global::protocol.Void> done)
		{
		}
		
		public virtual void DrawBindInviteLevelUpReward(IRpcController controller, global::protocol.C2SDrawBindInviteLevelUpRewardRequest request, global::System.Action<global::protocol.C2SDrawBindInviteLevelUpRewardResponse> done)
		{
		}
		
		public virtual void ShareInfo(IRpcController controller, global::protocol.C2SShareInfoRequest request, global::System.Action<global::protocol.C2SShareInfoResponse> done)
		{
		}
		
		public virtual void ShareReward(IRpcController controller, global::protocol.C2SShareRewardRequest request, global::System.Action<global::protocol.C2SShareRewardResponse> done)
		{
		}
		
		public virtual void PlatformInfo(IRpcController controller, global::protocol.C2SPlatformInfoRequest request, global::System.Action<global::protocol.C2SPlatformInfoResponse> done)
		{
		}
		
		public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
		{
			// For example, index 3 casts the request to C2SDrawBindInviteLevelUpRewardRequest and
			// narrows done to its response type; a request of the wrong type throws
			// InvalidCastException.
			switch (method_index) {
				case 0:
				this.InviteIDInfo(controller, (C2SInviteIDInfoRequest) request, RpcUtil.SpecializeCallback<C2SInviteIDInfoResponse>(done));
				break;
				case 1:
				this.BindInviteID(controller, (C2SBindInviteIDRequest) request, RpcUtil.SpecializeCallback<Void>(done));
				break;
				case 2:
				this.BindInviteResultNtf(controller, (S2CBindInviteResultNtf) request, RpcUtil.SpecializeCallback<Void>(done));
				break;
				case 3:
				this.DrawBindInviteLevelUpReward(controller, (C2SDrawBindInviteLevelUpRewardRequest) request, RpcUtil.SpecializeCallback<C2SDrawBindInviteLevelUpRewardResponse>(done));
				break;
				case 4:
				this.ShareInfo(controller, (C2SShareInfoRequest) request, RpcUtil.SpecializeCallback<C2SShareInfoResponse>(done));
				break;
				case 5:
				this.ShareReward(controller, (C2SShareRewardRequest) request, RpcUtil.SpecializeCallback<C2SShareRewardResponse>(done));
				break;
				case 6:
				this.PlatformInfo(controller, (C2SPlatformInfoRequest) request, RpcUtil.SpecializeCallback<C2SPlatformInfoResponse>(done));
				break;
				default:
				// Any index above 6 throws, so indices outside 0 to 6 are rejected.
				throw new System.InvalidOperationException("Can\'t get here");
			}
		}
		
		public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
				return new C2SInviteIDInfoRequest();
				case 1:
				return new C2SBindInviteIDRequest();
				case 2:
				return new S2CBindInviteResultNtf();
				case 3:
				return new C2SDrawBindInviteLevelUpRewardRequest();
				case 4:
				return new C2SShareInfoRequest();
				case 5:
				return new C2SShareRewardRequest();
				case 6:
				return new C2SPlatformInfoRequest();
				default:
				throw new System.InvalidOperationException("Can\'t get here");
			}
		}
		
		public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
				return new C2SInviteIDInfoResponse();
				// Indices 1 and 2 both answer with Void, matching their handlers' Action<Void>
				// callbacks.
				case 1:
				return new Void();
				case 2:
				return new Void();
				case 3:
				return new C2SDrawBindInviteLevelUpRewardResponse();
				case 4:
				return new C2SShareInfoResponse();
				case 5:
				return new C2SShareRewardResponse();
				case 6:
				return new C2SPlatformInfoResponse();
				default:
				throw new System.InvalidOperationException("Can\'t get here");
			}
		}
		
		/// <summary>
		/// Returns a C2SPromotionService_Stub over the given channel.
		/// </summary>
		public static C2SPromotionService_Stub CreateStub(IRpcChannel channel)
		{
		return new C2SPromotionService_Stub(channel);
		}
	}
	#endregion
        
}
