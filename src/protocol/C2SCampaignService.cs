/*
 * Dispatches calls for service number 58. A call arrives as a method index, a request typed only
 * as ProtoBuf.IExtensible and a generic done callback. CallMethod picks one of twenty-one typed
 * virtual handlers by that index, casts the request to the handler's type and adapts done to the
 * handler's response type. GetRequestPrototype and GetResponsePrototype map the same indices 0 to
 * 20 to fresh, empty message objects of the matching types. The handlers here do nothing and never
 * call done, so behaviour comes from subclasses that override them, such as the stub CreateStub
 * returns. The numbering must agree across all three switches and the stub.
 */
namespace protocol {
	/// <summary>
	/// It overrides CallMethod and both prototype lookups from IService. The service_index it
	/// assigns is not declared here, so it comes from that base class.
	/// </summary>
	public class C2SCampaignService : IService {

		public C2SCampaignService () {
			// Every instance carries service index 58, including a C2SCampaignService_Stub, whose
			// constructor runs this one first. The stub sends this value with every outgoing call,
			// so changing it changes the service index all campaign calls carry.
			this.service_index = 58U;
		}

		/// <summary>
		/// This is the default handler for method index 0. It returns at once without calling done,
		/// so a request routed here gets no response unless a subclass overrides it. Every handler
		/// below has the same empty body and differs only in its request and response types.
		/// </summary>
		public virtual void CampaignSchedule (IRpcController controller, C2SCampaignScheduleRequest request, System.Action<C2SCampaignScheduleResponse> done)
		{
			return;
		}

		public virtual void CampaignLoginInfo (IRpcController controller, C2SCampaignLoginInfoRequest request, System.Action<C2SCampaignLoginInfoResponse> done)
		{
			return;
		}

		public virtual void CampaignLoginReward (IRpcController controller, C2SCampaignLoginRewardRequest request, System.Action<C2SCampaignLoginRewardResponse> done)
		{
			return;
		}

		public virtual void CampaignFundInfo (IRpcController controller, C2SCampaignFundInfoRequest request, System.Action<C2SCampaignFundInfoResponse> done)
		{
			return;
		}

		public virtual void CampaignFundReward (IRpcController controller, C2SCampaignFundRewardRequest request, System.Action<C2SCampaignFundRewardResponse> done)
		{
			return;
		}

		/// <summary>
		/// Index 5 takes CampaignFundBuyDeluxeRequest, whose name lacks the C2S prefix the other
		/// requests carry. This signature, the cast in case 5 of CallMethod, case 5 of
		/// GetRequestPrototype and the stub override must all name that same type.
		/// </summary>
		public virtual void CampaignFundBuyDeluxe (IRpcController controller, CampaignFundBuyDeluxeRequest request, System.Action<C2SCampaignFundBuyDeluxeResponse> done)
		{
			return;
		}

		public virtual void CampaignChallengeInfo (IRpcController controller, C2SCampaignChallengeInfoRequest request, System.Action<C2SCampaignChallengeInfoResponse> done)
		{
			return;
		}

		public virtual void CampaignChallengeMissionReward (IRpcController controller, C2SCampaignChallengeMissionRewardRequest request, System.Action<C2SCampaignChallengeMissionRewardResponse> done)
		{
			return;
		}

		public virtual void CampaignChallengeLevelReward (IRpcController controller, C2SCampaignChallengeLevelRewardRequest request, System.Action<C2SCampaignChallengeLevelRewardResponse> done)
		{
			return;
		}

		public virtual void CampaignOnlineInfo (IRpcController controller, C2SCampaignOnlineInfoRequest request, System.Action<C2SCampaignOnlineInfoResponse> done)
		{
			return;
		}

		public virtual void CampaignOnlineReward (IRpcController controller, C2SCampaignOnlineRewardRequest request, System.Action<C2SCampaignOnlineRewardResponse> done)
		{
			return;
		}

		public virtual void CampaignStoreConf (IRpcController controller, C2SCampaignStoreConfRequest request, System.Action<C2SCampaignStoreConfResponse> done)
		{
			return;
		}

		public virtual void CampaignTaskInfo (IRpcController controller, C2SCampaignTaskInfoRequest request, System.Action<C2SCampaignTaskInfoResponse> done)
		{
			return;
		}

		public virtual void CampaignTaskReward (IRpcController controller, C2SCampaignTaskRewardRequest request, System.Action<C2SCampaignTaskRewardResponse> done)
		{
			return;
		}

		public virtual void CampaignRankInfo (IRpcController controller, C2SCampaignRankInfoRequest request, System.Action<C2SCampaignRankInfoResponse> done)
		{
			return;
		}

		public virtual void CampaignRankReward (IRpcController controller, C2SCampaignRankRewardRequest request, System.Action<C2SCampaignRankRewardResponse> done)
		{
			return;
		}

		public virtual void CampaignRankTopInfo (IRpcController controller, C2SCampaignRankTopInfoRequest request, System.Action<C2SCampaignRankTopInfoResponse> done)
		{
			return;
		}

		public virtual void CampaignTurnInfo (IRpcController controller, C2SCampaignTurnInfoRequest request, System.Action<C2SCampaignTurnInfoResponse> done)
		{
			return;
		}

		public virtual void CampaignTurnDraw (IRpcController controller, C2SCampaignTurnDrawRequest request, System.Action<C2SCampaignTurnDrawResponse> done)
		{
			return;
		}

		public virtual void CampaignTurnReward (IRpcController controller, C2SCampaignTurnRewardRequest request, System.Action<C2SCampaignTurnRewardResponse> done)
		{
			return;
		}

		/// <summary>
		/// Index 20 is the highest index. Adding a method means adding a case with index 21 to
		/// CallMethod and to both prototype switches, plus a matching override in the stub.
		/// </summary>
		public virtual void GetCampaignNum (IRpcController controller, C2SGetCampaignNumRequest request, System.Action<C2SGetCampaignNumResponse> done)
		{
			return;
		}

		/// <summary>
		/// Routes a call by method_index. Each case casts request to that method's request type,
		/// wraps done with SpecializeCallback into an Action of the response type, and calls the
		/// virtual handler. Because the handlers are virtual, running this switch on a
		/// C2SCampaignService_Stub forwards the call over the channel instead of handling it. A
		/// request of the wrong class makes the cast throw InvalidCastException, while a null
		/// request passes the cast as null. Example: method_index 14 casts to
		/// C2SCampaignRankInfoRequest and calls CampaignRankInfo with an
		/// Action&lt;C2SCampaignRankInfoResponse&gt;.
		/// </summary>
		public override void CallMethod (uint method_index,
		                       IRpcController controller,
		                       ProtoBuf.IExtensible request,
		                       System.Action<ProtoBuf.IExtensible> done)
		{
			switch (method_index) {
			
				case 0U:
					this.CampaignSchedule (controller,
						 (C2SCampaignScheduleRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignScheduleResponse>(done)
					);
					break;

				case 1U:
					this.CampaignLoginInfo (controller,
						 (C2SCampaignLoginInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignLoginInfoResponse>(done)
					);
					break;

				case 2U:
					this.CampaignLoginReward (controller,
						 (C2SCampaignLoginRewardRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignLoginRewardResponse>(done)
					);
					break;

				case 3U:
					this.CampaignFundInfo (controller,
						 (C2SCampaignFundInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignFundInfoResponse>(done)
					);
					break;

				case 4U:
					this.CampaignFundReward (controller,
						 (C2SCampaignFundRewardRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignFundRewardResponse>(done)
					);
					break;

				case 5U:
					// Case 5 casts to CampaignFundBuyDeluxeRequest, so a C2S-prefixed message of
					// any other class fails here with InvalidCastException.
					this.CampaignFundBuyDeluxe (controller,
						 (CampaignFundBuyDeluxeRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignFundBuyDeluxeResponse>(done)
					);
					break;

				case 6U:
					this.CampaignChallengeInfo (controller,
						 (C2SCampaignChallengeInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignChallengeInfoResponse>(done)
					);
					break;

				case 7U:
					this.CampaignChallengeMissionReward (controller,
						 (C2SCampaignChallengeMissionRewardRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignChallengeMissionRewardResponse>(done)
					);
					break;

				case 8U:
					this.CampaignChallengeLevelReward (controller,
						 (C2SCampaignChallengeLevelRewardRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignChallengeLevelRewardResponse>(done)
					);
					break;

				case 9U:
					this.CampaignOnlineInfo (controller,
						 (C2SCampaignOnlineInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignOnlineInfoResponse>(done)
					);
					break;

				case 10U:
					this.CampaignOnlineReward (controller,
						 (C2SCampaignOnlineRewardRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignOnlineRewardResponse>(done)
					);
					break;

				case 11U:
					this.CampaignStoreConf (controller,
						 (C2SCampaignStoreConfRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignStoreConfResponse>(done)
					);
					break;

				case 12U:
					this.CampaignTaskInfo (controller,
						 (C2SCampaignTaskInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignTaskInfoResponse>(done)
					);
					break;

				case 13U:
					this.CampaignTaskReward (controller,
						 (C2SCampaignTaskRewardRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignTaskRewardResponse>(done)
					);
					break;

				case 14U:
					this.CampaignRankInfo (controller,
						 (C2SCampaignRankInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignRankInfoResponse>(done)
					);
					break;

				case 15U:
					this.CampaignRankReward (controller,
						 (C2SCampaignRankRewardRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignRankRewardResponse>(done)
					);
					break;

				case 16U:
					this.CampaignRankTopInfo (controller,
						 (C2SCampaignRankTopInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignRankTopInfoResponse>(done)
					);
					break;

				case 17U:
					this.CampaignTurnInfo (controller,
						 (C2SCampaignTurnInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignTurnInfoResponse>(done)
					);
					break;

				case 18U:
					this.CampaignTurnDraw (controller,
						 (C2SCampaignTurnDrawRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignTurnDrawResponse>(done)
					);
					break;

				case 19U:
					this.CampaignTurnReward (controller,
						 (C2SCampaignTurnRewardRequest)request,
						 RpcUtil.SpecializeCallback<C2SCampaignTurnRewardResponse>(done)
					);
					break;

				case 20U:
					this.GetCampaignNum (controller,
						 (C2SGetCampaignNumRequest)request,
						 RpcUtil.SpecializeCallback<C2SGetCampaignNumResponse>(done)
					);
					break;

				default:
					// method_index is unsigned, so every value outside the cases is above 20. Such
					// a value throws InvalidOperationException before any handler runs, and done
					// is never called.
					throw new System.InvalidOperationException ("Can't get here");
			}
		}
		
		/// <summary>
		/// Returns a fresh, empty request object of the type CallMethod casts to for the same
		/// index. A new instance is built on every call, so one caller filling it cannot affect
		/// another. Example: index 5 yields a CampaignFundBuyDeluxeRequest, matching the cast in
		/// case 5.
		/// </summary>
		public override ProtoBuf.IExtensible GetRequestPrototype (uint method_index)
		{
			switch (method_index) {
			
				case 0U:
					return new C2SCampaignScheduleRequest();

				case 1U:
					return new C2SCampaignLoginInfoRequest();

				case 2U:
					return new C2SCampaignLoginRewardRequest();

				case 3U:
					return new C2SCampaignFundInfoRequest();

				case 4U:
					return new C2SCampaignFundRewardRequest();

				case 5U:
					return new CampaignFundBuyDeluxeRequest();

				case 6U:
					return new C2SCampaignChallengeInfoRequest();

				case 7U:
					return new C2SCampaignChallengeMissionRewardRequest();

				case 8U:
					return new C2SCampaignChallengeLevelRewardRequest();

				case 9U:
					return new C2SCampaignOnlineInfoRequest();

				case 10U:
					return new C2SCampaignOnlineRewardRequest();

				case 11U:
					return new C2SCampaignStoreConfRequest();

				case 12U:
					return new C2SCampaignTaskInfoRequest();

				case 13U:
					return new C2SCampaignTaskRewardRequest();

				case 14U:
					return new C2SCampaignRankInfoRequest();

				case 15U:
					return new C2SCampaignRankRewardRequest();

				case 16U:
					return new C2SCampaignRankTopInfoRequest();

				case 17U:
					return new C2SCampaignTurnInfoRequest();

				case 18U:
					return new C2SCampaignTurnDrawRequest();

				case 19U:
					return new C2SCampaignTurnRewardRequest();

				case 20U:
					return new C2SGetCampaignNumRequest();

				default:
					// Indices above 20 throw here just as they do in CallMethod, so the three
					// switches accept exactly the same range.
					throw new System.InvalidOperationException ("Can't get here");
			}
		}

		/// <summary>
		/// Counterpart for responses. For each index it builds an empty object of the type that the
		/// matching handler's done callback takes and that the stub creates before sending. The
		/// response types here must match those in CallMethod and the stub, index by index.
		/// </summary>
		public override ProtoBuf.IExtensible GetResponsePrototype (uint method_index)
		{
			switch (method_index) {
			
				case 0U:
					return new C2SCampaignScheduleResponse();

				case 1U:
					return new C2SCampaignLoginInfoResponse();

				case 2U:
					return new C2SCampaignLoginRewardResponse();

				case 3U:
					return new C2SCampaignFundInfoResponse();

				case 4U:
					return new C2SCampaignFundRewardResponse();

				case 5U:
					return new C2SCampaignFundBuyDeluxeResponse();

				case 6U:
					return new C2SCampaignChallengeInfoResponse();

				case 7U:
					return new C2SCampaignChallengeMissionRewardResponse();

				case 8U:
					return new C2SCampaignChallengeLevelRewardResponse();

				case 9U:
					return new C2SCampaignOnlineInfoResponse();

				case 10U:
					return new C2SCampaignOnlineRewardResponse();

				case 11U:
					return new C2SCampaignStoreConfResponse();

				case 12U:
					return new C2SCampaignTaskInfoResponse();

				case 13U:
					return new C2SCampaignTaskRewardResponse();

				case 14U:
					return new C2SCampaignRankInfoResponse();

				case 15U:
					return new C2SCampaignRankRewardResponse();

				case 16U:
					return new C2SCampaignRankTopInfoResponse();

				case 17U:
					return new C2SCampaignTurnInfoResponse();

				case 18U:
					return new C2SCampaignTurnDrawResponse();

				case 19U:
					return new C2SCampaignTurnRewardResponse();

				case 20U:
					return new C2SGetCampaignNumResponse();

				default:
					throw new System.InvalidOperationException ("Can't get here");
			}
		}

		/// <summary>
		/// Builds a C2SCampaignService_Stub bound to channel. The stub's overrides send each call
		/// through that channel instead of running the empty handlers. The channel is passed on as
		/// given, with no null check, and every call returns a new stub.
		/// </summary>
		public static C2SCampaignService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2SCampaignService_Stub (channel);
		}
	}
}
