/*
 * Client-side proxy for the heroes-war RPC service. Each override builds an empty response of its
 * matching type and forwards the request through the channel given at construction, tagged with
 * the inherited service_index and a fixed method index from 0 to 15. The response and done are
 * bound together by RpcUtil.GeneralizeCallback, so the channel gets one untyped callback. No
 * method returns a result; anything produced arrives through done.
 */
#pragma warning disable 1591, 0612, 3021

namespace protocol
{
	#region Services
	
	public class C2SHeroesWarService_Stub : C2SHeroesWarService
	{
		/// <summary>
		/// Every call goes through this channel. It is set once in the constructor and never
		/// replaced.
		/// </summary>
		private readonly IRpcChannel channel;
		
		public C2SHeroesWarService_Stub(IRpcChannel channel)
		{
			this.channel = channel;
		}
		
		public IRpcChannel Channel { get { return channel; } }
		
		public override void GetHeroesWarInfo(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarInfoRequest request, global::System.Action<global::protocol.C2SHeroesWarInfoResponse> done)
		{
			// The number, not the method name, identifies the call on the channel. Indices run 0
			// to 15 in declaration order, and changing one redirects the call for any peer using
			// the old numbering.
			uint _method_index = 0;
			// A new response object is made per call, so two calls in flight never share one.
			var _response = new global::protocol.C2SHeroesWarInfoResponse();
			// The controller passes through untouched, so per-call control state lives in it, not
			// in the stub.
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarInfoResponse>(done, _response));
		}
		
		public override void HeroesWarBattle(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarBattleRequest request, global::System.Action<global::protocol.C2SHeroesWarBattleResponse> done)
		{
			// Index 1. The generic argument ties done to C2SHeroesWarBattleResponse, so a callback
			// expecting another type does not compile.
			uint _method_index = 1;
			var _response = new global::protocol.C2SHeroesWarBattleResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarBattleResponse>(done, _response));
		}
		
		public override void GetHeroesWarScore(global::protocol.IRpcController controller, global::protocol.C2SGetHeroesWarScoreRequest request, global::System.Action<global::protocol.C2SGetHeroesWarScoreResponse> done)
		{
			// Index 2. The request type is C2SGetHeroesWarScoreRequest, named with Get unlike its
			// method.
			uint _method_index = 2;
			var _response = new global::protocol.C2SGetHeroesWarScoreResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SGetHeroesWarScoreResponse>(done, _response));
		}
		
		public override void HeroesWarBuyTimes(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarBuyTimesRequest request, global::System.Action<global::protocol.C2SHeroesWarBuyTimesResponse> done)
		{
			// Index 3. Like every call here, it returns before any reply, so callers must act on
			// the purchase only in done.
			uint _method_index = 3;
			var _response = new global::protocol.C2SHeroesWarBuyTimesResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarBuyTimesResponse>(done, _response));
		}
		
		public override void HeroesWarRank(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarRankGetRequest request, global::System.Action<global::protocol.C2SHeroesWarRankGetResponse> done)
		{
			// Index 4. The response type C2SHeroesWarRankGetResponse pairs with the
			// C2SHeroesWarRankGetRequest in the signature.
			uint _method_index = 4;
			var _response = new global::protocol.C2SHeroesWarRankGetResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarRankGetResponse>(done, _response));
		}
		
		public override void HeroesWarChangeBuddy(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarChangeBuddyRequest request, global::System.Action<global::protocol.C2SHeroesWarChangeBuddyResponse> done)
		{
			// Index 5. A fresh C2SHeroesWarChangeBuddyResponse is what done later receives.
			uint _method_index = 5;
			var _response = new global::protocol.C2SHeroesWarChangeBuddyResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarChangeBuddyResponse>(done, _response));
		}
		
		public override void HeroesWarClearCityCD(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarClearCityCdRequest request, global::System.Action<global::protocol.C2SHeroesWarClearCityCdResponse> done)
		{
			// Index 6. The type names use Cd in lowercase while the method uses CD; both must stay
			// as declared.
			uint _method_index = 6;
			var _response = new global::protocol.C2SHeroesWarClearCityCdResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarClearCityCdResponse>(done, _response));
		}
		
		public override void HeroesWarCityInfo(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarCityInfoRequest request, global::System.Action<global::protocol.C2SHeroesWarCityInfoResponse> done)
		{
			// Index 7. Same forwarding as the rest, with C2SHeroesWarCityInfoResponse as the reply
			// type.
			uint _method_index = 7;
			var _response = new global::protocol.C2SHeroesWarCityInfoResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarCityInfoResponse>(done, _response));
		}
		
		public override void HeroesWarRewardInfo(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarRewardInfoRequest request, global::System.Action<global::protocol.C2SHeroesWarRewardInfoResponse> done)
		{
			// Index 8. C2SHeroesWarRewardInfoResponse is bound with done for the reply.
			uint _method_index = 8;
			var _response = new global::protocol.C2SHeroesWarRewardInfoResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarRewardInfoResponse>(done, _response));
		}
		
		public override void HeroesWarBattleRecord(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarBattleRecordRequest request, global::System.Action<global::protocol.C2SHeroesWarBattleRecordResponse> done)
		{
			// Index 9. Compare index 14, which uses a separate player-specific record request and
			// response.
			uint _method_index = 9;
			var _response = new global::protocol.C2SHeroesWarBattleRecordResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarBattleRecordResponse>(done, _response));
		}
		
		public override void HeroesWarTroopFight(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarTroopFightRequest request, global::System.Action<global::protocol.C2SHeroesWarTroopFightResponse> done)
		{
			// Index 10. C2SHeroesWarTroopFightResponse is the reply type given to done.
			uint _method_index = 10;
			var _response = new global::protocol.C2SHeroesWarTroopFightResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarTroopFightResponse>(done, _response));
		}
		
		public override void HeroesWarRankChangeNtf(global::protocol.IRpcController controller, global::protocol.S2CHeroesWarRankChangeNtf request, global::System.Action<global::protocol.Void> done)
		{
			// Index 11 sends a server-to-client notification type as its request and expects only
			// an empty Void reply.
			uint _method_index = 11;
			var _response = new global::protocol.Void();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.Void>(done, _response));
		}
		
		public override void HeroesWarCompareFight(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarCompareFightRequest request, global::System.Action<global::protocol.C2SHeroesWarCompareFightResponse> done)
		{
			// Index 12. The reply is bound as C2SHeroesWarCompareFightResponse.
			uint _method_index = 12;
			var _response = new global::protocol.C2SHeroesWarCompareFightResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarCompareFightResponse>(done, _response));
		}
		
		public override void HeroesWarIgnoreBattle(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarIgnoreBattleRequest request, global::System.Action<global::protocol.C2SHeroesWarIgnoreBattleResponse> done)
		{
			// Index 13. Same pattern, with C2SHeroesWarIgnoreBattleResponse as the reply.
			uint _method_index = 13;
			var _response = new global::protocol.C2SHeroesWarIgnoreBattleResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarIgnoreBattleResponse>(done, _response));
		}
		
		public override void HeroesWarPlayerBattleRecord(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarPlayerBattleRecordRequest request, global::System.Action<global::protocol.C2SHeroesWarPlayerBattleRecordResponse> done)
		{
			// Index 14. It differs from index 9 only in its request and response types.
			uint _method_index = 14;
			var _response = new global::protocol.C2SHeroesWarPlayerBattleRecordResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarPlayerBattleRecordResponse>(done, _response));
		}
		
		public override void HeroesWarCheckLock(global::protocol.IRpcController controller, global::protocol.C2SHeroesWarCheckLockRequest request, global::System.Action<global::protocol.C2SHeroesWarCheckLockResponse> done)
		{
			// Index 15, the highest index. A new call would need a number not used above.
			uint _method_index = 15;
			var _response = new global::protocol.C2SHeroesWarCheckLockResponse();
			channel.CallMethod(service_index, _method_index, controller, request, _response, RpcUtil.GeneralizeCallback<global::protocol.C2SHeroesWarCheckLockResponse>(done, _response));
		}
		
	}
	#endregion
	
}

#pragma warning restore 1591, 0612, 3021
