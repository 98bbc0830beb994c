/*
 * Acts as the client side of service 58. Each of the twenty-one overrides creates an empty
 * response object of its method's type. It then hands the inherited service index, its own fixed
 * method index, the request, that response and a callback built from done and the response to the
 * channel's CallMethod. The methods return no reply themselves, so a caller hears back only
 * through done, via the callback given to the channel. CallMethod, GetRequestPrototype and
 * GetResponsePrototype are inherited unchanged, so calling CallMethod on a stub also sends over
 * the channel, through the overridden handlers.
 */
namespace protocol {
	
	/// <summary>
	/// Because it inherits from C2SCampaignService, its constructor implicitly runs the base
	/// constructor first. That sets service_index to 58 before the channel field is assigned.
	/// </summary>
	public class C2SCampaignService_Stub : C2SCampaignService {
		
		/// <summary>
		/// Set once in the constructor and readonly afterwards, and every override sends through
		/// it. A null stored here is not rejected at construction and only surfaces as a
		/// NullReferenceException on the first call.
		/// </summary>
		private readonly IRpcChannel channel;
		
		public C2SCampaignService_Stub (IRpcChannel channel)
		{
			this.channel = channel;
		}
		
		/// <summary>
		/// Gives read-only access to the channel passed to the constructor. There is no setter, so
		/// a stub stays bound to one channel for its whole life.
		/// </summary>
		public IRpcChannel Channel
		{
			get
			{
				return channel;
			}
		}
		
		/// <summary>
		/// Sends method 0 of service 58. The method_index literal must equal the case number the
		/// base class uses for this method in CallMethod and both prototype switches. Otherwise the
		/// index sent would not match the request and response types used here.
		/// </summary>
		public override void CampaignSchedule (IRpcController controller, C2SCampaignScheduleRequest request, System.Action<C2SCampaignScheduleResponse> done)
		{
			uint method_index = 0U;
			// Each call gets a new response instance, so repeated calls never share one object.
			// The same instance goes to the channel and into GeneralizeCallback, tying the
			// callback to the object the channel was given.
			C2SCampaignScheduleResponse response = new C2SCampaignScheduleResponse();
			// The type argument is this method's request type, and service_index is the 58 set by
			// the base constructor. The method returns as soon as channel.CallMethod returns, with
			// no value of its own.
			channel.CallMethod<C2SCampaignScheduleRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignScheduleResponse>(done, response)
			);
		}
		
		/// <summary>
		/// Every override below repeats the same three steps with its own index and types. When
		/// copying one to add a method, the index literal, the response type in all three places
		/// and the request type argument must all be changed together.
		/// </summary>
		public override void CampaignLoginInfo (IRpcController controller, C2SCampaignLoginInfoRequest request, System.Action<C2SCampaignLoginInfoResponse> done)
		{
			uint method_index = 1U;
			C2SCampaignLoginInfoResponse response = new C2SCampaignLoginInfoResponse();
			channel.CallMethod<C2SCampaignLoginInfoRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignLoginInfoResponse>(done, response)
			);
		}
		
		public override void CampaignLoginReward (IRpcController controller, C2SCampaignLoginRewardRequest request, System.Action<C2SCampaignLoginRewardResponse> done)
		{
			uint method_index = 2U;
			C2SCampaignLoginRewardResponse response = new C2SCampaignLoginRewardResponse();
			channel.CallMethod<C2SCampaignLoginRewardRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignLoginRewardResponse>(done, response)
			);
		}
		
		public override void CampaignFundInfo (IRpcController controller, C2SCampaignFundInfoRequest request, System.Action<C2SCampaignFundInfoResponse> done)
		{
			uint method_index = 3U;
			C2SCampaignFundInfoResponse response = new C2SCampaignFundInfoResponse();
			channel.CallMethod<C2SCampaignFundInfoRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignFundInfoResponse>(done, response)
			);
		}
		
		public override void CampaignFundReward (IRpcController controller, C2SCampaignFundRewardRequest request, System.Action<C2SCampaignFundRewardResponse> done)
		{
			uint method_index = 4U;
			C2SCampaignFundRewardResponse response = new C2SCampaignFundRewardResponse();
			channel.CallMethod<C2SCampaignFundRewardRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignFundRewardResponse>(done, response)
			);
		}
		
		/// <summary>
		/// Index 5 sends CampaignFundBuyDeluxeRequest, the one request type here without the C2S
		/// prefix. It must stay the type the base class casts to in case 5 of CallMethod.
		/// </summary>
		public override void CampaignFundBuyDeluxe (IRpcController controller, CampaignFundBuyDeluxeRequest request, System.Action<C2SCampaignFundBuyDeluxeResponse> done)
		{
			uint method_index = 5U;
			// Unlike the request, the response type for index 5 does carry the C2S prefix. It
			// matches case 5 of GetResponsePrototype.
			C2SCampaignFundBuyDeluxeResponse response = new C2SCampaignFundBuyDeluxeResponse();
			channel.CallMethod<CampaignFundBuyDeluxeRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignFundBuyDeluxeResponse>(done, response)
			);
		}
		
		public override void CampaignChallengeInfo (IRpcController controller, C2SCampaignChallengeInfoRequest request, System.Action<C2SCampaignChallengeInfoResponse> done)
		{
			uint method_index = 6U;
			C2SCampaignChallengeInfoResponse response = new C2SCampaignChallengeInfoResponse();
			channel.CallMethod<C2SCampaignChallengeInfoRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignChallengeInfoResponse>(done, response)
			);
		}
		
		public override void CampaignChallengeMissionReward (IRpcController controller, C2SCampaignChallengeMissionRewardRequest request, System.Action<C2SCampaignChallengeMissionRewardResponse> done)
		{
			uint method_index = 7U;
			C2SCampaignChallengeMissionRewardResponse response = new C2SCampaignChallengeMissionRewardResponse();
			channel.CallMethod<C2SCampaignChallengeMissionRewardRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignChallengeMissionRewardResponse>(done, response)
			);
		}
		
		public override void CampaignChallengeLevelReward (IRpcController controller, C2SCampaignChallengeLevelRewardRequest request, System.Action<C2SCampaignChallengeLevelRewardResponse> done)
		{
			uint method_index = 8U;
			C2SCampaignChallengeLevelRewardResponse response = new C2SCampaignChallengeLevelRewardResponse();
			channel.CallMethod<C2SCampaignChallengeLevelRewardRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignChallengeLevelRewardResponse>(done, response)
			);
		}
		
		public override void CampaignOnlineInfo (IRpcController controller, C2SCampaignOnlineInfoRequest request, System.Action<C2SCampaignOnlineInfoResponse> done)
		{
			uint method_index = 9U;
			C2SCampaignOnlineInfoResponse response = new C2SCampaignOnlineInfoResponse();
			channel.CallMethod<C2SCampaignOnlineInfoRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignOnlineInfoResponse>(done, response)
			);
		}
		
		public override void CampaignOnlineReward (IRpcController controller, C2SCampaignOnlineRewardRequest request, System.Action<C2SCampaignOnlineRewardResponse> done)
		{
			uint method_index = 10U;
			C2SCampaignOnlineRewardResponse response = new C2SCampaignOnlineRewardResponse();
			channel.CallMethod<C2SCampaignOnlineRewardRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignOnlineRewardResponse>(done, response)
			);
		}
		
		public override void CampaignStoreConf (IRpcController controller, C2SCampaignStoreConfRequest request, System.Action<C2SCampaignStoreConfResponse> done)
		{
			// Example: store configuration goes out as service 58 with method 11, the same pair
			// under which the base CallMethod routes a C2SCampaignStoreConfRequest.
			uint method_index = 11U;
			C2SCampaignStoreConfResponse response = new C2SCampaignStoreConfResponse();
			channel.CallMethod<C2SCampaignStoreConfRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignStoreConfResponse>(done, response)
			);
		}
		
		public override void CampaignTaskInfo (IRpcController controller, C2SCampaignTaskInfoRequest request, System.Action<C2SCampaignTaskInfoResponse> done)
		{
			uint method_index = 12U;
			C2SCampaignTaskInfoResponse response = new C2SCampaignTaskInfoResponse();
			channel.CallMethod<C2SCampaignTaskInfoRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignTaskInfoResponse>(done, response)
			);
		}
		
		public override void CampaignTaskReward (IRpcController controller, C2SCampaignTaskRewardRequest request, System.Action<C2SCampaignTaskRewardResponse> done)
		{
			uint method_index = 13U;
			C2SCampaignTaskRewardResponse response = new C2SCampaignTaskRewardResponse();
			channel.CallMethod<C2SCampaignTaskRewardRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignTaskRewardResponse>(done, response)
			);
		}
		
		public override void CampaignRankInfo (IRpcController controller, C2SCampaignRankInfoRequest request, System.Action<C2SCampaignRankInfoResponse> done)
		{
			uint method_index = 14U;
			C2SCampaignRankInfoResponse response = new C2SCampaignRankInfoResponse();
			channel.CallMethod<C2SCampaignRankInfoRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignRankInfoResponse>(done, response)
			);
		}
		
		public override void CampaignRankReward (IRpcController controller, C2SCampaignRankRewardRequest request, System.Action<C2SCampaignRankRewardResponse> done)
		{
			uint method_index = 15U;
			C2SCampaignRankRewardResponse response = new C2SCampaignRankRewardResponse();
			channel.CallMethod<C2SCampaignRankRewardRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignRankRewardResponse>(done, response)
			);
		}
		
		public override void CampaignRankTopInfo (IRpcController controller, C2SCampaignRankTopInfoRequest request, System.Action<C2SCampaignRankTopInfoResponse> done)
		{
			uint method_index = 16U;
			C2SCampaignRankTopInfoResponse response = new C2SCampaignRankTopInfoResponse();
			channel.CallMethod<C2SCampaignRankTopInfoRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignRankTopInfoResponse>(done, response)
			);
		}
		
		public override void CampaignTurnInfo (IRpcController controller, C2SCampaignTurnInfoRequest request, System.Action<C2SCampaignTurnInfoResponse> done)
		{
			uint method_index = 17U;
			C2SCampaignTurnInfoResponse response = new C2SCampaignTurnInfoResponse();
			// Indices 17 to 19 form one consecutive group. Reordering any of them here without
			// reordering the base switches would pair an index with another method's types.
			channel.CallMethod<C2SCampaignTurnInfoRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignTurnInfoResponse>(done, response)
			);
		}
		
		public override void CampaignTurnDraw (IRpcController controller, C2SCampaignTurnDrawRequest request, System.Action<C2SCampaignTurnDrawResponse> done)
		{
			uint method_index = 18U;
			C2SCampaignTurnDrawResponse response = new C2SCampaignTurnDrawResponse();
			channel.CallMethod<C2SCampaignTurnDrawRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignTurnDrawResponse>(done, response)
			);
		}
		
		public override void CampaignTurnReward (IRpcController controller, C2SCampaignTurnRewardRequest request, System.Action<C2SCampaignTurnRewardResponse> done)
		{
			uint method_index = 19U;
			C2SCampaignTurnRewardResponse response = new C2SCampaignTurnRewardResponse();
			channel.CallMethod<C2SCampaignTurnRewardRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SCampaignTurnRewardResponse>(done, response)
			);
		}
		
		/// <summary>
		/// Index 20 is the last method. A method added after it would use 21 and needs matching
		/// cases in all three base switches.
		/// </summary>
		public override void GetCampaignNum (IRpcController controller, C2SGetCampaignNumRequest request, System.Action<C2SGetCampaignNumResponse> done)
		{
			uint method_index = 20U;
			C2SGetCampaignNumResponse response = new C2SGetCampaignNumResponse();
			// As in the other overrides, the generic argument C2SGetCampaignNumRequest must be the
			// same class as the request parameter.
			channel.CallMethod<C2SGetCampaignNumRequest>(
				 this.service_index,
				 method_index,
				 controller,
				 request,
				 response,
				 RpcUtil.GeneralizeCallback<C2SGetCampaignNumResponse>(done, response)
			);
		}
	}
}
