/*
 * Dispatches remote calls for one service: CallMethod receives a numeric method index, a protobuf
 * request and a callback, and the index picks one of 41 virtual handler methods.
 * GetRequestPrototype and GetResponsePrototype map the same indices, 0 through 40, to new empty
 * request and response messages of the matching types. The three switches share one numbering that
 * must stay in step, because a mismatch makes the cast in CallMethod fail for that index. Handler
 * bodies are empty here, so any real work comes from overrides, and CreateStub builds a stub over
 * an IRpcChannel.
 */
using System;
using ProtoBuf;

namespace protocol
{
	/// <summary>
	/// Derives from IService and overrides CallMethod and the two prototype lookups. Each handler
	/// receives the controller unchanged, a request of one concrete message type, and a done
	/// callback typed for the matching response.
	/// </summary>
	public class C2SChallengeService : IService
	{
		/// <summary>
		/// Because this is the only constructor, every instance, including one built through a
		/// derived type, carries service_index 24 from construction on. The method indices used in
		/// the switches below are a separate numbering that starts at 0.
		/// </summary>
		public C2SChallengeService()
		{
			service_index = 24u;
		}

		/// <summary>
		/// Index 0 in all three switches, with ChallengeScore at 1. Like every handler here it is
		/// virtual with an empty body, so in this class the call returns without invoking done, and
		/// any response has to come from an override.
		/// </summary>
		public virtual void ChallengeBattle(IRpcController controller, C2SChallengeBattleRequest request, Action<C2SChallengeBattleResponse> done)
		{
		}

		public virtual void ChallengeScore(IRpcController controller, C2SChallengeScoreRequest request, Action<C2SChallengeScoreResponse> done)
		{
		}

		/// <summary>
		/// Indices 2 through 5 cover this handler and the next three, each pairing an AllInfo
		/// request with the AllInfo response of the same prefix.
		/// </summary>
		public virtual void ChallengeInfo(IRpcController controller, C2SChallengeAllInfoRequest request, Action<C2SChallengeAllInfoResponse> done)
		{
		}

		public virtual void ParkourInfo(IRpcController controller, C2SParkourAllInfoRequest request, Action<C2SParkourAllInfoResponse> done)
		{
		}

		public virtual void TreasureInfo(IRpcController controller, C2STreasureAllInfoRequest request, Action<C2STreasureAllInfoResponse> done)
		{
		}

		public virtual void FairylandInfo(IRpcController controller, C2SFairylandAllInfoRequest request, Action<C2SFairylandAllInfoResponse> done)
		{
		}

		/// <summary>
		/// Indices 6 through 13 belong to the eight RunningHero handlers that follow, in
		/// declaration order. The wipe-out handler at 11 uses C2SWipeoutRunningHeroRequest, whose
		/// name doesn't start with the RunningHero prefix, so a search by that prefix will miss it.
		/// </summary>
		public virtual void RunningHeroInfo(IRpcController controller, C2SRunningHeroAllInfoRequest request, Action<C2SRunningHeroAllInfoResponse> done)
		{
		}

		public virtual void RunningHeroSetBuddy(IRpcController controller, C2SRunningHeroSetBuddyRequest request, Action<C2SRunningHeroSetBuddyResponse> done)
		{
		}

		public virtual void RunningHeroReviveBuddy(IRpcController controller, C2SRunningHeroReviveBuddyRequest request, Action<C2SRunningHeroReviveBuddyResponse> done)
		{
		}

		public virtual void RunningHeroResetCopy(IRpcController controller, C2SRunningHeroResetCopyRequest request, Action<C2SRunningHeroResetCopyResponse> done)
		{
		}

		public virtual void RunningHeroCopyReward(IRpcController controller, C2SRunningHeroCopyRewardRequest request, Action<C2SRunningHeroCopyRewardResponse> done)
		{
		}

		public virtual void RunningHeroCopyWipeOut(IRpcController controller, C2SWipeoutRunningHeroRequest request, Action<C2SWipeoutRunningHeroResponse> done)
		{
		}

		public virtual void RunningHeroSelectAbility(IRpcController controller, C2SRunningHeroSelectAbilityRequest request, Action<C2SRunningHeroSelectAbilityResponse> done)
		{
		}

		public virtual void RunningHeroPerfectAreaReward(IRpcController controller, C2SRunningHeroPerfectAreaRewardRequest request, Action<C2SRunningHeroPerfectAreaRewardResponse> done)
		{
		}

		/// <summary>
		/// Index 14. Dispatch indices follow declaration order throughout the class, so BuyTimes
		/// sits between the RunningHero group and MysticCanyonInfo at 15.
		/// </summary>
		public virtual void BuyTimes(IRpcController controller, C2SChallengeBuyTimesRequest request, Action<C2SChallengeBuyTimesResponse> done)
		{
		}

		public virtual void MysticCanyonInfo(IRpcController controller, C2SMysticCanyonAllInfoRequest request, Action<C2SMysticCanyonAllInfoResponse> done)
		{
		}

		/// <summary>
		/// Index 16, separate from RunningHeroCopyWipeOut at 11 and FiveTrialWipeout at 34. Each
		/// wipe-out has its own request and response types, so they can't share a handler without
		/// changing the casts in CallMethod.
		/// </summary>
		public virtual void WipeOut(IRpcController controller, C2SChallengeWipeoutRequest request, Action<C2SChallengeWipeoutResponse> done)
		{
		}

		public virtual void ContestInfo(IRpcController controller, C2SContestAllInfoRequest request, Action<C2SContestAllInfoResponse> done)
		{
		}

		/// <summary>
		/// Indices 18 through 22 hold the five handlers with Invade in their names, in declaration
		/// order. OnekeyInvade at 21 takes C2SOneKeyInvadeRequest, whose capitalisation differs
		/// from the method name.
		/// </summary>
		public virtual void InvadeInfo(IRpcController controller, C2SInvadeAllInfoRequest request, Action<C2SInvadeAllInfoResponse> done)
		{
		}

		public virtual void GetInvadeReward(IRpcController controller, C2SInvadeGetRewardRequest request, Action<C2SInvadeGetRewardResponse> done)
		{
		}

		public virtual void Invade(IRpcController controller, C2SInvadeRequest request, Action<C2SInvadeResponse> done)
		{
		}

		public virtual void OnekeyInvade(IRpcController controller, C2SOneKeyInvadeRequest request, Action<C2SOneKeyInvadeResponse> done)
		{
		}

		public virtual void GetInvadingBuddies(IRpcController controller, C2SInvadeGetBuddiesRequest request, Action<C2SInvadeGetBuddiesResponse> done)
		{
		}

		/// <summary>
		/// Indices 23 to 25 are the HeroFarm handlers, 26 is HeroFriendInfo, and 27 to 31 are the
		/// five HeroAssist handlers.
		/// </summary>
		public virtual void HeroFarmInfo(IRpcController controller, C2SHeroFarmInfoRequest request, Action<C2SHeroFarmInfoResponse> done)
		{
		}

		public virtual void HeroFarmCamp(IRpcController controller, C2SHeroFarmCampRequest request, Action<C2SHeroFarmCampResponse> done)
		{
		}

		public virtual void HeroFarmReward(IRpcController controller, C2SHeroFarmRewardRequest request, Action<C2SHeroFarmRewardResponse> done)
		{
		}

		public virtual void HeroFriendInfo(IRpcController controller, C2SHeroFriendInfoRequest request, Action<C2SHeroFriendInfoResponse> done)
		{
		}

		public virtual void HeroAssistInfo(IRpcController controller, C2SHeroAssistInfoRequest request, Action<C2SHeroAssistInfoResponse> done)
		{
		}

		public virtual void HeroAssistChange(IRpcController controller, C2SHeroAssistChangeRequest request, Action<C2SHeroAssistChangeResponse> done)
		{
		}

		public virtual void HeroAssistInvite(IRpcController controller, C2SHeroAssistInviteRequest request, Action<C2SHeroAssistInviteResponse> done)
		{
		}

		public virtual void HeroAssistFriend(IRpcController controller, C2SHeroAssistFriendRequest request, Action<C2SHeroAssistFriendResponse> done)
		{
		}

		public virtual void HeroAssistReward(IRpcController controller, C2SHeroAssistRewardRequest request, Action<C2SHeroAssistRewardResponse> done)
		{
		}

		/// <summary>
		/// Indices 32 to 34 are the FiveTrial handlers, followed by AbyssInfo at 35.
		/// </summary>
		public virtual void FiveTrialInfo(IRpcController controller, C2SFiveTrialInfoRequest request, Action<C2SFiveTrialInfoResponse> done)
		{
		}

		public virtual void FiveTrialReward(IRpcController controller, C2SFiveTrialRewardRequest request, Action<C2SFiveTrialRewardResponse> done)
		{
		}

		public virtual void FiveTrialWipeout(IRpcController controller, C2SFiveTrialWipeoutRequest request, Action<C2SFiveTrialWipeoutResponse> done)
		{
		}

		public virtual void AbyssInfo(IRpcController controller, C2SAbyssAllInfoRequest request, Action<C2SAbyssAllInfoResponse> done)
		{
		}

		/// <summary>
		/// TowerGet and TowerReward take indices 36 and 37, and WorldBossInfo takes 38.
		/// </summary>
		public virtual void TowerGet(IRpcController controller, C2STowerGetRequest request, Action<C2STowerGetResponse> done)
		{
		}

		public virtual void TowerReward(IRpcController controller, C2STowerRewardRequest request, Action<C2STowerRewardResponse> done)
		{
		}

		public virtual void WorldBossInfo(IRpcController controller, C2SWorldBossInfoRequest request, Action<C2SWorldBossInfoResponse> done)
		{
		}

		/// <summary>
		/// Index 39.
		/// </summary>
		public virtual void Visit(IRpcController controller, C2SChallengeVisitRequest request, Action<C2SChallengeVisitResponse> done)
		{
		}

		/// <summary>
		/// Index 40, the highest. Adding a handler means adding index 41 to all three switches,
		/// since any index missing from a switch reaches its default and throws.
		/// </summary>
		public virtual void ChallengePerfectReward(IRpcController controller, C2SChallengePerfectRewardRequest request, Action<C2SChallengePerfectRewardResponse> done)
		{
		}

		/// <summary>
		/// Chooses the handler by method_index, casts the untyped request to that handler's request
		/// type, and passes done through RpcUtil.SpecializeCallback with the matching response
		/// type, so the handler gets a typed callback. For example, index 20 casts to
		/// C2SInvadeRequest and calls Invade with a callback for C2SInvadeResponse.
		/// </summary>
		public override void CallMethod(uint method_index, IRpcController controller, IExtensible request, Action<IExtensible> done)
		{
			switch (method_index)
			{
			case 0u:
				// This is an explicit reference cast. A request of another message type throws
				// InvalidCastException here before the handler runs, while a null request passes
				// the cast and reaches the handler as null.
				ChallengeBattle(controller, (C2SChallengeBattleRequest)request, RpcUtil.SpecializeCallback<C2SChallengeBattleResponse>(done));
				break;
			case 1u:
				ChallengeScore(controller, (C2SChallengeScoreRequest)request, RpcUtil.SpecializeCallback<C2SChallengeScoreResponse>(done));
				break;
			case 2u:
				ChallengeInfo(controller, (C2SChallengeAllInfoRequest)request, RpcUtil.SpecializeCallback<C2SChallengeAllInfoResponse>(done));
				break;
			case 3u:
				ParkourInfo(controller, (C2SParkourAllInfoRequest)request, RpcUtil.SpecializeCallback<C2SParkourAllInfoResponse>(done));
				break;
			case 4u:
				TreasureInfo(controller, (C2STreasureAllInfoRequest)request, RpcUtil.SpecializeCallback<C2STreasureAllInfoResponse>(done));
				break;
			case 5u:
				FairylandInfo(controller, (C2SFairylandAllInfoRequest)request, RpcUtil.SpecializeCallback<C2SFairylandAllInfoResponse>(done));
				break;
			case 6u:
				RunningHeroInfo(controller, (C2SRunningHeroAllInfoRequest)request, RpcUtil.SpecializeCallback<C2SRunningHeroAllInfoResponse>(done));
				break;
			case 7u:
				RunningHeroSetBuddy(controller, (C2SRunningHeroSetBuddyRequest)request, RpcUtil.SpecializeCallback<C2SRunningHeroSetBuddyResponse>(done));
				break;
			case 8u:
				RunningHeroReviveBuddy(controller, (C2SRunningHeroReviveBuddyRequest)request, RpcUtil.SpecializeCallback<C2SRunningHeroReviveBuddyResponse>(done));
				break;
			case 9u:
				RunningHeroResetCopy(controller, (C2SRunningHeroResetCopyRequest)request, RpcUtil.SpecializeCallback<C2SRunningHeroResetCopyResponse>(done));
				break;
			case 10u:
				RunningHeroCopyReward(controller, (C2SRunningHeroCopyRewardRequest)request, RpcUtil.SpecializeCallback<C2SRunningHeroCopyRewardResponse>(done));
				break;
			case 11u:
				RunningHeroCopyWipeOut(controller, (C2SWipeoutRunningHeroRequest)request, RpcUtil.SpecializeCallback<C2SWipeoutRunningHeroResponse>(done));
				break;
			case 12u:
				RunningHeroSelectAbility(controller, (C2SRunningHeroSelectAbilityRequest)request, RpcUtil.SpecializeCallback<C2SRunningHeroSelectAbilityResponse>(done));
				break;
			case 13u:
				RunningHeroPerfectAreaReward(controller, (C2SRunningHeroPerfectAreaRewardRequest)request, RpcUtil.SpecializeCallback<C2SRunningHeroPerfectAreaRewardResponse>(done));
				break;
			case 14u:
				BuyTimes(controller, (C2SChallengeBuyTimesRequest)request, RpcUtil.SpecializeCallback<C2SChallengeBuyTimesResponse>(done));
				break;
			case 15u:
				MysticCanyonInfo(controller, (C2SMysticCanyonAllInfoRequest)request, RpcUtil.SpecializeCallback<C2SMysticCanyonAllInfoResponse>(done));
				break;
			case 16u:
				WipeOut(controller, (C2SChallengeWipeoutRequest)request, RpcUtil.SpecializeCallback<C2SChallengeWipeoutResponse>(done));
				break;
			case 17u:
				ContestInfo(controller, (C2SContestAllInfoRequest)request, RpcUtil.SpecializeCallback<C2SContestAllInfoResponse>(done));
				break;
			case 18u:
				InvadeInfo(controller, (C2SInvadeAllInfoRequest)request, RpcUtil.SpecializeCallback<C2SInvadeAllInfoResponse>(done));
				break;
			case 19u:
				GetInvadeReward(controller, (C2SInvadeGetRewardRequest)request, RpcUtil.SpecializeCallback<C2SInvadeGetRewardResponse>(done));
				break;
			case 20u:
				Invade(controller, (C2SInvadeRequest)request, RpcUtil.SpecializeCallback<C2SInvadeResponse>(done));
				break;
			case 21u:
				OnekeyInvade(controller, (C2SOneKeyInvadeRequest)request, RpcUtil.SpecializeCallback<C2SOneKeyInvadeResponse>(done));
				break;
			case 22u:
				GetInvadingBuddies(controller, (C2SInvadeGetBuddiesRequest)request, RpcUtil.SpecializeCallback<C2SInvadeGetBuddiesResponse>(done));
				break;
			case 23u:
				HeroFarmInfo(controller, (C2SHeroFarmInfoRequest)request, RpcUtil.SpecializeCallback<C2SHeroFarmInfoResponse>(done));
				break;
			case 24u:
				HeroFarmCamp(controller, (C2SHeroFarmCampRequest)request, RpcUtil.SpecializeCallback<C2SHeroFarmCampResponse>(done));
				break;
			case 25u:
				HeroFarmReward(controller, (C2SHeroFarmRewardRequest)request, RpcUtil.SpecializeCallback<C2SHeroFarmRewardResponse>(done));
				break;
			case 26u:
				HeroFriendInfo(controller, (C2SHeroFriendInfoRequest)request, RpcUtil.SpecializeCallback<C2SHeroFriendInfoResponse>(done));
				break;
			case 27u:
				HeroAssistInfo(controller, (C2SHeroAssistInfoRequest)request, RpcUtil.SpecializeCallback<C2SHeroAssistInfoResponse>(done));
				break;
			case 28u:
				HeroAssistChange(controller, (C2SHeroAssistChangeRequest)request, RpcUtil.SpecializeCallback<C2SHeroAssistChangeResponse>(done));
				break;
			case 29u:
				HeroAssistInvite(controller, (C2SHeroAssistInviteRequest)request, RpcUtil.SpecializeCallback<C2SHeroAssistInviteResponse>(done));
				break;
			case 30u:
				HeroAssistFriend(controller, (C2SHeroAssistFriendRequest)request, RpcUtil.SpecializeCallback<C2SHeroAssistFriendResponse>(done));
				break;
			case 31u:
				HeroAssistReward(controller, (C2SHeroAssistRewardRequest)request, RpcUtil.SpecializeCallback<C2SHeroAssistRewardResponse>(done));
				break;
			case 32u:
				FiveTrialInfo(controller, (C2SFiveTrialInfoRequest)request, RpcUtil.SpecializeCallback<C2SFiveTrialInfoResponse>(done));
				break;
			case 33u:
				FiveTrialReward(controller, (C2SFiveTrialRewardRequest)request, RpcUtil.SpecializeCallback<C2SFiveTrialRewardResponse>(done));
				break;
			case 34u:
				FiveTrialWipeout(controller, (C2SFiveTrialWipeoutRequest)request, RpcUtil.SpecializeCallback<C2SFiveTrialWipeoutResponse>(done));
				break;
			case 35u:
				AbyssInfo(controller, (C2SAbyssAllInfoRequest)request, RpcUtil.SpecializeCallback<C2SAbyssAllInfoResponse>(done));
				break;
			case 36u:
				TowerGet(controller, (C2STowerGetRequest)request, RpcUtil.SpecializeCallback<C2STowerGetResponse>(done));
				break;
			case 37u:
				TowerReward(controller, (C2STowerRewardRequest)request, RpcUtil.SpecializeCallback<C2STowerRewardResponse>(done));
				break;
			case 38u:
				WorldBossInfo(controller, (C2SWorldBossInfoRequest)request, RpcUtil.SpecializeCallback<C2SWorldBossInfoResponse>(done));
				break;
			case 39u:
				Visit(controller, (C2SChallengeVisitRequest)request, RpcUtil.SpecializeCallback<C2SChallengeVisitResponse>(done));
				break;
			case 40u:
				ChallengePerfectReward(controller, (C2SChallengePerfectRewardRequest)request, RpcUtil.SpecializeCallback<C2SChallengePerfectRewardResponse>(done));
				break;
			default:
				// Indices above 40 land here. The exception goes back to the caller, and no
				// handler or callback is invoked.
				throw new InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Returns a new, empty request message whose type is exactly the one the same index casts
		/// to in CallMethod. A fresh object is created on each call, so filling one does not affect
		/// the next.
		/// </summary>
		public override IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index)
			{
			case 0u:
				return new C2SChallengeBattleRequest();
			case 1u:
				return new C2SChallengeScoreRequest();
			case 2u:
				return new C2SChallengeAllInfoRequest();
			case 3u:
				return new C2SParkourAllInfoRequest();
			case 4u:
				return new C2STreasureAllInfoRequest();
			case 5u:
				return new C2SFairylandAllInfoRequest();
			case 6u:
				return new C2SRunningHeroAllInfoRequest();
			case 7u:
				return new C2SRunningHeroSetBuddyRequest();
			case 8u:
				return new C2SRunningHeroReviveBuddyRequest();
			case 9u:
				return new C2SRunningHeroResetCopyRequest();
			case 10u:
				return new C2SRunningHeroCopyRewardRequest();
			case 11u:
				return new C2SWipeoutRunningHeroRequest();
			case 12u:
				return new C2SRunningHeroSelectAbilityRequest();
			case 13u:
				return new C2SRunningHeroPerfectAreaRewardRequest();
			case 14u:
				return new C2SChallengeBuyTimesRequest();
			case 15u:
				return new C2SMysticCanyonAllInfoRequest();
			case 16u:
				return new C2SChallengeWipeoutRequest();
			case 17u:
				return new C2SContestAllInfoRequest();
			case 18u:
				return new C2SInvadeAllInfoRequest();
			case 19u:
				return new C2SInvadeGetRewardRequest();
			case 20u:
				return new C2SInvadeRequest();
			case 21u:
				return new C2SOneKeyInvadeRequest();
			case 22u:
				return new C2SInvadeGetBuddiesRequest();
			case 23u:
				return new C2SHeroFarmInfoRequest();
			case 24u:
				return new C2SHeroFarmCampRequest();
			case 25u:
				return new C2SHeroFarmRewardRequest();
			case 26u:
				return new C2SHeroFriendInfoRequest();
			case 27u:
				return new C2SHeroAssistInfoRequest();
			case 28u:
				return new C2SHeroAssistChangeRequest();
			case 29u:
				return new C2SHeroAssistInviteRequest();
			case 30u:
				return new C2SHeroAssistFriendRequest();
			case 31u:
				return new C2SHeroAssistRewardRequest();
			case 32u:
				return new C2SFiveTrialInfoRequest();
			case 33u:
				return new C2SFiveTrialRewardRequest();
			case 34u:
				return new C2SFiveTrialWipeoutRequest();
			case 35u:
				return new C2SAbyssAllInfoRequest();
			case 36u:
				return new C2STowerGetRequest();
			case 37u:
				return new C2STowerRewardRequest();
			case 38u:
				return new C2SWorldBossInfoRequest();
			case 39u:
				return new C2SChallengeVisitRequest();
			case 40u:
				return new C2SChallengePerfectRewardRequest();
			default:
				// Uses the same range as CallMethod: any index above 40 throws instead of
				// returning a message.
				throw new InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Mirrors GetRequestPrototype for responses, giving for each index a new instance of the
		/// type that CallMethod's specialised callback expects. For index 0 that is
		/// C2SChallengeBattleResponse, the type ChallengeBattle's done accepts.
		/// </summary>
		public override IExtensible GetResponsePrototype(uint method_index)
		{
			switch (method_index)
			{
			case 0u:
				return new C2SChallengeBattleResponse();
			case 1u:
				return new C2SChallengeScoreResponse();
			case 2u:
				return new C2SChallengeAllInfoResponse();
			case 3u:
				return new C2SParkourAllInfoResponse();
			case 4u:
				return new C2STreasureAllInfoResponse();
			case 5u:
				return new C2SFairylandAllInfoResponse();
			case 6u:
				return new C2SRunningHeroAllInfoResponse();
			case 7u:
				return new C2SRunningHeroSetBuddyResponse();
			case 8u:
				return new C2SRunningHeroReviveBuddyResponse();
			case 9u:
				return new C2SRunningHeroResetCopyResponse();
			case 10u:
				return new C2SRunningHeroCopyRewardResponse();
			case 11u:
				return new C2SWipeoutRunningHeroResponse();
			case 12u:
				return new C2SRunningHeroSelectAbilityResponse();
			case 13u:
				return new C2SRunningHeroPerfectAreaRewardResponse();
			case 14u:
				return new C2SChallengeBuyTimesResponse();
			case 15u:
				return new C2SMysticCanyonAllInfoResponse();
			case 16u:
				return new C2SChallengeWipeoutResponse();
			case 17u:
				return new C2SContestAllInfoResponse();
			case 18u:
				return new C2SInvadeAllInfoResponse();
			case 19u:
				return new C2SInvadeGetRewardResponse();
			case 20u:
				return new C2SInvadeResponse();
			case 21u:
				return new C2SOneKeyInvadeResponse();
			case 22u:
				return new C2SInvadeGetBuddiesResponse();
			case 23u:
				return new C2SHeroFarmInfoResponse();
			case 24u:
				return new C2SHeroFarmCampResponse();
			case 25u:
				return new C2SHeroFarmRewardResponse();
			case 26u:
				return new C2SHeroFriendInfoResponse();
			case 27u:
				return new C2SHeroAssistInfoResponse();
			case 28u:
				return new C2SHeroAssistChangeResponse();
			case 29u:
				return new C2SHeroAssistInviteResponse();
			case 30u:
				return new C2SHeroAssistFriendResponse();
			case 31u:
				return new C2SHeroAssistRewardResponse();
			case 32u:
				return new C2SFiveTrialInfoResponse();
			case 33u:
				return new C2SFiveTrialRewardResponse();
			case 34u:
				return new C2SFiveTrialWipeoutResponse();
			case 35u:
				return new C2SAbyssAllInfoResponse();
			case 36u:
				return new C2STowerGetResponse();
			case 37u:
				return new C2STowerRewardResponse();
			case 38u:
				return new C2SWorldBossInfoResponse();
			case 39u:
				return new C2SChallengeVisitResponse();
			case 40u:
				return new C2SChallengePerfectRewardResponse();
			default:
				// Rejects the same indices as the other two switches, so all three lookups fail
				// alike for an unknown index.
				throw new InvalidOperationException("Can't get here");
			}
		}

		/// <summary>
		/// Builds a new C2SChallengeService_Stub on each call and hands it the channel as given.
		/// This class caches nothing.
		/// </summary>
		public static C2SChallengeService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2SChallengeService_Stub(channel);
		}
	}
}
