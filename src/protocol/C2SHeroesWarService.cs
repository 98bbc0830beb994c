/*
 * Dispatches calls for service number 59, built the same way as the campaign service. CallMethod
 * maps method indices 0 to 15 to sixteen typed virtual handlers, casting the request and adapting
 * done to each handler's response type. The two prototype methods map the same indices to fresh,
 * empty request and response objects. The handlers here do nothing and never call done, so
 * subclasses supply behaviour. Index 11 differs from the rest: its request is
 * S2CHeroesWarRankChangeNtf and its response type is Void.
 */
namespace protocol {
	public class C2SHeroesWarService : IService {

		public C2SHeroesWarService () {
			// Every instance of this class, and of any subclass, carries service index 59, one
			// above the campaign service's 58.
			this.service_index = 59U;
		}

		/// <summary>
		/// This is the default handler for index 0. Like every handler below, it returns without
		/// calling done, so a call that no subclass overrides never gets a response.
		/// </summary>
		public virtual void GetHeroesWarInfo (IRpcController controller, C2SHeroesWarInfoRequest request, System.Action<C2SHeroesWarInfoResponse> done)
		{
			return;
		}

		public virtual void HeroesWarBattle (IRpcController controller, C2SHeroesWarBattleRequest request, System.Action<C2SHeroesWarBattleResponse> done)
		{
			return;
		}

		public virtual void GetHeroesWarScore (IRpcController controller, C2SGetHeroesWarScoreRequest request, System.Action<C2SGetHeroesWarScoreResponse> done)
		{
			return;
		}

		public virtual void HeroesWarBuyTimes (IRpcController controller, C2SHeroesWarBuyTimesRequest request, System.Action<C2SHeroesWarBuyTimesResponse> done)
		{
			return;
		}

		/// <summary>
		/// The method is named HeroesWarRank but is typed with C2SHeroesWarRankGetRequest and
		/// C2SHeroesWarRankGetResponse. Case 4 in all three switches uses those same types.
		/// </summary>
		public virtual void HeroesWarRank (IRpcController controller, C2SHeroesWarRankGetRequest request, System.Action<C2SHeroesWarRankGetResponse> done)
		{
			return;
		}

		public virtual void HeroesWarChangeBuddy (IRpcController controller, C2SHeroesWarChangeBuddyRequest request, System.Action<C2SHeroesWarChangeBuddyResponse> done)
		{
			return;
		}

		/// <summary>
		/// The method name ends in CD while its types end in Cd. The types, not the name, are what
		/// the cast and prototypes at index 6 must match.
		/// </summary>
		public virtual void HeroesWarClearCityCD (IRpcController controller, C2SHeroesWarClearCityCdRequest request, System.Action<C2SHeroesWarClearCityCdResponse> done)
		{
			return;
		}

		public virtual void HeroesWarCityInfo (IRpcController controller, C2SHeroesWarCityInfoRequest request, System.Action<C2SHeroesWarCityInfoResponse> done)
		{
			return;
		}

		public virtual void HeroesWarRewardInfo (IRpcController controller, C2SHeroesWarRewardInfoRequest request, System.Action<C2SHeroesWarRewardInfoResponse> done)
		{
			return;
		}

		public virtual void HeroesWarBattleRecord (IRpcController controller, C2SHeroesWarBattleRecordRequest request, System.Action<C2SHeroesWarBattleRecordResponse> done)
		{
			return;
		}

		public virtual void HeroesWarTroopFight (IRpcController controller, C2SHeroesWarTroopFightRequest request, System.Action<C2SHeroesWarTroopFightResponse> done)
		{
			return;
		}

		/// <summary>
		/// Index 11 takes S2CHeroesWarRankChangeNtf and a done of Action&lt;Void&gt;. It is the
		/// only handler here whose callback type is Void rather than a dedicated response message.
		/// </summary>
		public virtual void HeroesWarRankChangeNtf (IRpcController controller, S2CHeroesWarRankChangeNtf request, System.Action<Void> done)
		{
			return;
		}

		public virtual void HeroesWarCompareFight (IRpcController controller, C2SHeroesWarCompareFightRequest request, System.Action<C2SHeroesWarCompareFightResponse> done)
		{
			return;
		}

		public virtual void HeroesWarIgnoreBattle (IRpcController controller, C2SHeroesWarIgnoreBattleRequest request, System.Action<C2SHeroesWarIgnoreBattleResponse> done)
		{
			return;
		}

		public virtual void HeroesWarPlayerBattleRecord (IRpcController controller, C2SHeroesWarPlayerBattleRecordRequest request, System.Action<C2SHeroesWarPlayerBattleRecordResponse> done)
		{
			return;
		}

		public virtual void HeroesWarCheckLock (IRpcController controller, C2SHeroesWarCheckLockRequest request, System.Action<C2SHeroesWarCheckLockResponse> done)
		{
			return;
		}

		/// <summary>
		/// Routes calls over indices 0 to 15 the same way as the campaign service: cast the
		/// request, specialise done to the response type, then call the virtual handler. A request
		/// of the wrong class makes the cast throw InvalidCastException. Example: method_index 11
		/// casts to S2CHeroesWarRankChangeNtf and passes an Action&lt;Void&gt; built from done to
		/// HeroesWarRankChangeNtf.
		/// </summary>
		public override void CallMethod (uint method_index,
		                       IRpcController controller,
		                       ProtoBuf.IExtensible request,
		                       System.Action<ProtoBuf.IExtensible> done)
		{
			switch (method_index) {
			
				case 0U:
					this.GetHeroesWarInfo (controller,
						 (C2SHeroesWarInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarInfoResponse>(done)
					);
					break;

				case 1U:
					this.HeroesWarBattle (controller,
						 (C2SHeroesWarBattleRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarBattleResponse>(done)
					);
					break;

				case 2U:
					this.GetHeroesWarScore (controller,
						 (C2SGetHeroesWarScoreRequest)request,
						 RpcUtil.SpecializeCallback<C2SGetHeroesWarScoreResponse>(done)
					);
					break;

				case 3U:
					this.HeroesWarBuyTimes (controller,
						 (C2SHeroesWarBuyTimesRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarBuyTimesResponse>(done)
					);
					break;

				case 4U:
					this.HeroesWarRank (controller,
						 (C2SHeroesWarRankGetRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarRankGetResponse>(done)
					);
					break;

				case 5U:
					this.HeroesWarChangeBuddy (controller,
						 (C2SHeroesWarChangeBuddyRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarChangeBuddyResponse>(done)
					);
					break;

				case 6U:
					this.HeroesWarClearCityCD (controller,
						 (C2SHeroesWarClearCityCdRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarClearCityCdResponse>(done)
					);
					break;

				case 7U:
					this.HeroesWarCityInfo (controller,
						 (C2SHeroesWarCityInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarCityInfoResponse>(done)
					);
					break;

				case 8U:
					this.HeroesWarRewardInfo (controller,
						 (C2SHeroesWarRewardInfoRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarRewardInfoResponse>(done)
					);
					break;

				case 9U:
					this.HeroesWarBattleRecord (controller,
						 (C2SHeroesWarBattleRecordRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarBattleRecordResponse>(done)
					);
					break;

				case 10U:
					this.HeroesWarTroopFight (controller,
						 (C2SHeroesWarTroopFightRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarTroopFightResponse>(done)
					);
					break;

				case 11U:
					this.HeroesWarRankChangeNtf (controller,
						 (S2CHeroesWarRankChangeNtf)request,
						 RpcUtil.SpecializeCallback<Void>(done)
					);
					break;

				case 12U:
					this.HeroesWarCompareFight (controller,
						 (C2SHeroesWarCompareFightRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarCompareFightResponse>(done)
					);
					break;

				case 13U:
					this.HeroesWarIgnoreBattle (controller,
						 (C2SHeroesWarIgnoreBattleRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarIgnoreBattleResponse>(done)
					);
					break;

				case 14U:
					this.HeroesWarPlayerBattleRecord (controller,
						 (C2SHeroesWarPlayerBattleRecordRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarPlayerBattleRecordResponse>(done)
					);
					break;

				case 15U:
					this.HeroesWarCheckLock (controller,
						 (C2SHeroesWarCheckLockRequest)request,
						 RpcUtil.SpecializeCallback<C2SHeroesWarCheckLockResponse>(done)
					);
					break;

				default:
					// method_index is unsigned, so there is no negative case, and any index of 16
					// or more throws InvalidOperationException without calling done.
					throw new System.InvalidOperationException ("Can't get here");
			}
		}
		
		/// <summary>
		/// Returns a new, empty request of the type CallMethod casts to for the same index. Index
		/// 11 gives S2CHeroesWarRankChangeNtf rather than a C2S-prefixed request.
		/// </summary>
		public override ProtoBuf.IExtensible GetRequestPrototype (uint method_index)
		{
			switch (method_index) {
			
				case 0U:
					return new C2SHeroesWarInfoRequest();

				case 1U:
					return new C2SHeroesWarBattleRequest();

				case 2U:
					return new C2SGetHeroesWarScoreRequest();

				case 3U:
					return new C2SHeroesWarBuyTimesRequest();

				case 4U:
					return new C2SHeroesWarRankGetRequest();

				case 5U:
					return new C2SHeroesWarChangeBuddyRequest();

				case 6U:
					return new C2SHeroesWarClearCityCdRequest();

				case 7U:
					return new C2SHeroesWarCityInfoRequest();

				case 8U:
					return new C2SHeroesWarRewardInfoRequest();

				case 9U:
					return new C2SHeroesWarBattleRecordRequest();

				case 10U:
					return new C2SHeroesWarTroopFightRequest();

				case 11U:
					return new S2CHeroesWarRankChangeNtf();

				case 12U:
					return new C2SHeroesWarCompareFightRequest();

				case 13U:
					return new C2SHeroesWarIgnoreBattleRequest();

				case 14U:
					return new C2SHeroesWarPlayerBattleRecordRequest();

				case 15U:
					return new C2SHeroesWarCheckLockRequest();

				default:
					// This accepts the same range, 0 to 15, as CallMethod and
					// GetResponsePrototype.
					throw new System.InvalidOperationException ("Can't get here");
			}
		}

		/// <summary>
		/// Returns a new, empty response object for each index. Index 11 returns Void, matching the
		/// Action&lt;Void&gt; that CallMethod builds for that case.
		/// </summary>
		public override ProtoBuf.IExtensible GetResponsePrototype (uint method_index)
		{
			switch (method_index) {
			
				case 0U:
					return new C2SHeroesWarInfoResponse();

				case 1U:
					return new C2SHeroesWarBattleResponse();

				case 2U:
					return new C2SGetHeroesWarScoreResponse();

				case 3U:
					return new C2SHeroesWarBuyTimesResponse();

				case 4U:
					return new C2SHeroesWarRankGetResponse();

				case 5U:
					return new C2SHeroesWarChangeBuddyResponse();

				case 6U:
					return new C2SHeroesWarClearCityCdResponse();

				case 7U:
					return new C2SHeroesWarCityInfoResponse();

				case 8U:
					return new C2SHeroesWarRewardInfoResponse();

				case 9U:
					return new C2SHeroesWarBattleRecordResponse();

				case 10U:
					return new C2SHeroesWarTroopFightResponse();

				case 11U:
					// Void is the only response prototype here that does not follow the
					// C2S...Response naming.
					return new Void();

				case 12U:
					return new C2SHeroesWarCompareFightResponse();

				case 13U:
					return new C2SHeroesWarIgnoreBattleResponse();

				case 14U:
					return new C2SHeroesWarPlayerBattleRecordResponse();

				case 15U:
					return new C2SHeroesWarCheckLockResponse();

				default:
					throw new System.InvalidOperationException ("Can't get here");
			}
		}

		/// <summary>
		/// Returns a new C2SHeroesWarService_Stub constructed with channel. A separate stub is
		/// built on each call, and channel is passed on as given with no null check.
		/// </summary>
		public static C2SHeroesWarService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2SHeroesWarService_Stub (channel);
		}
	}
}
