/*
 * Client-side proxy that turns each call on the challenge service into a call on an injected
 * IRpcChannel, so callers use typed methods and never build channel messages themselves. Every
 * override follows one path: pick a fixed method index, create an empty response of the matching
 * type, and hand the service index, method index, controller, request, response and an adapted
 * callback to channel.CallMethod. The only shared state is the channel passed to the constructor
 * and the service_index value that every call sends. The indices run 0 through 40 with no gaps,
 * one per override, and their order must match the order the receiving side dispatches on.
 */
namespace protocol {
    using scg = global::System.Collections.Generic;
    /// <summary>Client stub that forwards service calls over an RPC channel.</summary>
    public class C2SChallengeService_Stub : C2SChallengeService {
    #region IService Implementation
    
    /// <summary>
    /// Set once in the constructor and never reassigned, so every call made through this stub goes
    /// over the same channel; it holds whatever reference the caller passed in.
    /// </summary>
    private readonly IRpcChannel channel;
    /// <summary> Construct a client stub using the specified RPC channel </summary>
    public C2SChallengeService_Stub(IRpcChannel channel) {
        // There is no null check, so a null channel is accepted here and only fails later, with a
        // NullReferenceException at the first CallMethod.
        this.channel = channel;
    }
    
    /// <summary> Gets the channel this client stub was constructed with </summary>
    public IRpcChannel Channel {
        // Returns the exact reference given to the constructor, so callers can reuse or inspect
        // the channel this stub sends through.
        get { return channel; }
    }
    
      /// <summary>
      /// Sends a C2SChallengeBattleRequest as method 0 of this service; done receives a
      /// C2SChallengeBattleResponse once the channel invokes the callback built below.
      /// </summary>
      public override void ChallengeBattle(IRpcController controller, 
          global::protocol.C2SChallengeBattleRequest request, 
          global::System.Action<global::protocol.C2SChallengeBattleResponse> done) {
        // The index, together with service_index, is the only thing that tells the channel which
        // remote method to run; renumbering any method in this class sends its requests to a
        // different handler.
        uint methodIndex = 0u;
        // A fresh response is made for every call, so two calls in flight never share a response
        // object created by this stub.
        global::protocol.C2SChallengeBattleResponse response = new global::protocol.C2SChallengeBattleResponse();
        // The generic argument fixes the request type; GeneralizeCallback receives done and the
        // same response object, so the object filled for this call is the one passed back to the
        // caller's callback.
        channel.CallMethod<global::protocol.C2SChallengeBattleRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SChallengeBattleResponse>(
            done, response));
      }

      /// <summary>
      /// Method 1: sends a C2SChallengeScoreRequest and reports through done with a
      /// C2SChallengeScoreResponse, using the same path as ChallengeBattle.
      /// </summary>
      public override void ChallengeScore(IRpcController controller, 
          global::protocol.C2SChallengeScoreRequest request, 
          global::System.Action<global::protocol.C2SChallengeScoreResponse> done) {
        uint methodIndex = 1u;
        global::protocol.C2SChallengeScoreResponse response = new global::protocol.C2SChallengeScoreResponse();
        channel.CallMethod<global::protocol.C2SChallengeScoreRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SChallengeScoreResponse>(
            done, response));
      }

      /// <summary>
      /// Method 2: the method is named ChallengeInfo but carries the AllInfo message pair,
      /// C2SChallengeAllInfoRequest in and C2SChallengeAllInfoResponse out.
      /// </summary>
      public override void ChallengeInfo(IRpcController controller, 
          global::protocol.C2SChallengeAllInfoRequest request, 
          global::System.Action<global::protocol.C2SChallengeAllInfoResponse> done) {
        uint methodIndex = 2u;
        global::protocol.C2SChallengeAllInfoResponse response = new global::protocol.C2SChallengeAllInfoResponse();
        channel.CallMethod<global::protocol.C2SChallengeAllInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SChallengeAllInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 3: sends the C2SParkourAllInfoRequest/Response pair; like every override here it
      /// returns as soon as CallMethod returns, before done necessarily runs.
      /// </summary>
      public override void ParkourInfo(IRpcController controller, 
          global::protocol.C2SParkourAllInfoRequest request, 
          global::System.Action<global::protocol.C2SParkourAllInfoResponse> done) {
        uint methodIndex = 3u;
        global::protocol.C2SParkourAllInfoResponse response = new global::protocol.C2SParkourAllInfoResponse();
        channel.CallMethod<global::protocol.C2SParkourAllInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SParkourAllInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 4: forwards a C2STreasureAllInfoRequest and delivers a C2STreasureAllInfoResponse
      /// to done.
      /// </summary>
      public override void TreasureInfo(IRpcController controller, 
          global::protocol.C2STreasureAllInfoRequest request, 
          global::System.Action<global::protocol.C2STreasureAllInfoResponse> done) {
        uint methodIndex = 4u;
        global::protocol.C2STreasureAllInfoResponse response = new global::protocol.C2STreasureAllInfoResponse();
        channel.CallMethod<global::protocol.C2STreasureAllInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2STreasureAllInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 5: forwards a C2SFairylandAllInfoRequest; the response type passed to
      /// GeneralizeCallback must match the Action type of done, or the call does not compile.
      /// </summary>
      public override void FairylandInfo(IRpcController controller, 
          global::protocol.C2SFairylandAllInfoRequest request, 
          global::System.Action<global::protocol.C2SFairylandAllInfoResponse> done) {
        uint methodIndex = 5u;
        global::protocol.C2SFairylandAllInfoResponse response = new global::protocol.C2SFairylandAllInfoResponse();
        channel.CallMethod<global::protocol.C2SFairylandAllInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SFairylandAllInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 6 opens a run of RunningHero calls at indices 6 through 13; this one uses the
      /// C2SRunningHeroAllInfo message pair.
      /// </summary>
      public override void RunningHeroInfo(IRpcController controller, 
          global::protocol.C2SRunningHeroAllInfoRequest request, 
          global::System.Action<global::protocol.C2SRunningHeroAllInfoResponse> done) {
        uint methodIndex = 6u;
        global::protocol.C2SRunningHeroAllInfoResponse response = new global::protocol.C2SRunningHeroAllInfoResponse();
        channel.CallMethod<global::protocol.C2SRunningHeroAllInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SRunningHeroAllInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 7: sends a C2SRunningHeroSetBuddyRequest and reports through done with a
      /// C2SRunningHeroSetBuddyResponse.
      /// </summary>
      public override void RunningHeroSetBuddy(IRpcController controller, 
          global::protocol.C2SRunningHeroSetBuddyRequest request, 
          global::System.Action<global::protocol.C2SRunningHeroSetBuddyResponse> done) {
        uint methodIndex = 7u;
        global::protocol.C2SRunningHeroSetBuddyResponse response = new global::protocol.C2SRunningHeroSetBuddyResponse();
        channel.CallMethod<global::protocol.C2SRunningHeroSetBuddyRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SRunningHeroSetBuddyResponse>(
            done, response));
      }

      /// <summary>
      /// Method 8: sends a C2SRunningHeroReviveBuddyRequest; the stub adds nothing to the request,
      /// so any field the server needs must already be set by the caller.
      /// </summary>
      public override void RunningHeroReviveBuddy(IRpcController controller, 
          global::protocol.C2SRunningHeroReviveBuddyRequest request, 
          global::System.Action<global::protocol.C2SRunningHeroReviveBuddyResponse> done) {
        uint methodIndex = 8u;
        global::protocol.C2SRunningHeroReviveBuddyResponse response = new global::protocol.C2SRunningHeroReviveBuddyResponse();
        channel.CallMethod<global::protocol.C2SRunningHeroReviveBuddyRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SRunningHeroReviveBuddyResponse>(
            done, response));
      }

      /// <summary>
      /// Method 9: forwards a C2SRunningHeroResetCopyRequest and returns a
      /// C2SRunningHeroResetCopyResponse through done.
      /// </summary>
      public override void RunningHeroResetCopy(IRpcController controller, 
          global::protocol.C2SRunningHeroResetCopyRequest request, 
          global::System.Action<global::protocol.C2SRunningHeroResetCopyResponse> done) {
        uint methodIndex = 9u;
        global::protocol.C2SRunningHeroResetCopyResponse response = new global::protocol.C2SRunningHeroResetCopyResponse();
        channel.CallMethod<global::protocol.C2SRunningHeroResetCopyRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SRunningHeroResetCopyResponse>(
            done, response));
      }

      /// <summary>
      /// Method 10: forwards a C2SRunningHeroCopyRewardRequest; the reply arrives only through
      /// done, never as a return value.
      /// </summary>
      public override void RunningHeroCopyReward(IRpcController controller, 
          global::protocol.C2SRunningHeroCopyRewardRequest request, 
          global::System.Action<global::protocol.C2SRunningHeroCopyRewardResponse> done) {
        uint methodIndex = 10u;
        global::protocol.C2SRunningHeroCopyRewardResponse response = new global::protocol.C2SRunningHeroCopyRewardResponse();
        channel.CallMethod<global::protocol.C2SRunningHeroCopyRewardRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SRunningHeroCopyRewardResponse>(
            done, response));
      }

      /// <summary>
      /// Method 11: the message type names put the words in a different order from the method name,
      /// C2SWipeoutRunningHeroRequest and C2SWipeoutRunningHeroResponse, so search by these names
      /// when tracing this call.
      /// </summary>
      public override void RunningHeroCopyWipeOut(IRpcController controller, 
          global::protocol.C2SWipeoutRunningHeroRequest request, 
          global::System.Action<global::protocol.C2SWipeoutRunningHeroResponse> done) {
        uint methodIndex = 11u;
        global::protocol.C2SWipeoutRunningHeroResponse response = new global::protocol.C2SWipeoutRunningHeroResponse();
        channel.CallMethod<global::protocol.C2SWipeoutRunningHeroRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SWipeoutRunningHeroResponse>(
            done, response));
      }

      /// <summary>
      /// Method 12: sends a C2SRunningHeroSelectAbilityRequest and gives done a
      /// C2SRunningHeroSelectAbilityResponse.
      /// </summary>
      public override void RunningHeroSelectAbility(IRpcController controller, 
          global::protocol.C2SRunningHeroSelectAbilityRequest request, 
          global::System.Action<global::protocol.C2SRunningHeroSelectAbilityResponse> done) {
        uint methodIndex = 12u;
        global::protocol.C2SRunningHeroSelectAbilityResponse response = new global::protocol.C2SRunningHeroSelectAbilityResponse();
        channel.CallMethod<global::protocol.C2SRunningHeroSelectAbilityRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SRunningHeroSelectAbilityResponse>(
            done, response));
      }

      /// <summary>
      /// Method 13, the last RunningHero call: sends the C2SRunningHeroPerfectAreaReward message
      /// pair.
      /// </summary>
      public override void RunningHeroPerfectAreaReward(IRpcController controller, 
          global::protocol.C2SRunningHeroPerfectAreaRewardRequest request, 
          global::System.Action<global::protocol.C2SRunningHeroPerfectAreaRewardResponse> done) {
        uint methodIndex = 13u;
        global::protocol.C2SRunningHeroPerfectAreaRewardResponse response = new global::protocol.C2SRunningHeroPerfectAreaRewardResponse();
        channel.CallMethod<global::protocol.C2SRunningHeroPerfectAreaRewardRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SRunningHeroPerfectAreaRewardResponse>(
            done, response));
      }

      /// <summary>
      /// Method 14: sends a C2SChallengeBuyTimesRequest; the controller is passed through
      /// unchanged, so per-call options or status live with the caller's controller.
      /// </summary>
      public override void BuyTimes(IRpcController controller, 
          global::protocol.C2SChallengeBuyTimesRequest request, 
          global::System.Action<global::protocol.C2SChallengeBuyTimesResponse> done) {
        uint methodIndex = 14u;
        global::protocol.C2SChallengeBuyTimesResponse response = new global::protocol.C2SChallengeBuyTimesResponse();
        channel.CallMethod<global::protocol.C2SChallengeBuyTimesRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SChallengeBuyTimesResponse>(
            done, response));
      }

      /// <summary>
      /// Method 15: forwards a C2SMysticCanyonAllInfoRequest and reports with a
      /// C2SMysticCanyonAllInfoResponse.
      /// </summary>
      public override void MysticCanyonInfo(IRpcController controller, 
          global::protocol.C2SMysticCanyonAllInfoRequest request, 
          global::System.Action<global::protocol.C2SMysticCanyonAllInfoResponse> done) {
        uint methodIndex = 15u;
        global::protocol.C2SMysticCanyonAllInfoResponse response = new global::protocol.C2SMysticCanyonAllInfoResponse();
        channel.CallMethod<global::protocol.C2SMysticCanyonAllInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SMysticCanyonAllInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 16: the general wipe-out call, using C2SChallengeWipeoutRequest/Response; it is
      /// separate from the RunningHero wipe-out at index 11 and the FiveTrial one at index 34.
      /// </summary>
      public override void WipeOut(IRpcController controller, 
          global::protocol.C2SChallengeWipeoutRequest request, 
          global::System.Action<global::protocol.C2SChallengeWipeoutResponse> done) {
        uint methodIndex = 16u;
        global::protocol.C2SChallengeWipeoutResponse response = new global::protocol.C2SChallengeWipeoutResponse();
        channel.CallMethod<global::protocol.C2SChallengeWipeoutRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SChallengeWipeoutResponse>(
            done, response));
      }

      /// <summary>
      /// Method 17: forwards a C2SContestAllInfoRequest and delivers a C2SContestAllInfoResponse to
      /// done.
      /// </summary>
      public override void ContestInfo(IRpcController controller, 
          global::protocol.C2SContestAllInfoRequest request, 
          global::System.Action<global::protocol.C2SContestAllInfoResponse> done) {
        uint methodIndex = 17u;
        global::protocol.C2SContestAllInfoResponse response = new global::protocol.C2SContestAllInfoResponse();
        channel.CallMethod<global::protocol.C2SContestAllInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SContestAllInfoResponse>(
            done, response));
      }
      
      /// <summary>
      /// Method 18 opens the Invade calls at indices 18 through 22; this one uses the
      /// C2SInvadeAllInfo message pair.
      /// </summary>
      public override void InvadeInfo(IRpcController controller, 
          global::protocol.C2SInvadeAllInfoRequest request, 
          global::System.Action<global::protocol.C2SInvadeAllInfoResponse> done) {
        uint methodIndex = 18u;
        global::protocol.C2SInvadeAllInfoResponse response = new global::protocol.C2SInvadeAllInfoResponse();
        channel.CallMethod<global::protocol.C2SInvadeAllInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SInvadeAllInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 19: sends a C2SInvadeGetRewardRequest and reports with a
      /// C2SInvadeGetRewardResponse.
      /// </summary>
      public override void GetInvadeReward(IRpcController controller, 
          global::protocol.C2SInvadeGetRewardRequest request, 
          global::System.Action<global::protocol.C2SInvadeGetRewardResponse> done) {
        uint methodIndex = 19u;
        global::protocol.C2SInvadeGetRewardResponse response = new global::protocol.C2SInvadeGetRewardResponse();
        channel.CallMethod<global::protocol.C2SInvadeGetRewardRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SInvadeGetRewardResponse>(
            done, response));
      }

      /// <summary>
      /// Method 20: sends a C2SInvadeRequest; the response is created empty and is filled in only
      /// if the channel writes to it before calling back.
      /// </summary>
      public override void Invade(IRpcController controller, 
          global::protocol.C2SInvadeRequest request, 
          global::System.Action<global::protocol.C2SInvadeResponse> done) {
        uint methodIndex = 20u;
        global::protocol.C2SInvadeResponse response = new global::protocol.C2SInvadeResponse();
        channel.CallMethod<global::protocol.C2SInvadeRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SInvadeResponse>(
            done, response));
      }

      /// <summary>
      /// Method 21: forwards the C2SOneKeyInvade message pair; the method name spells it Onekey
      /// while the types spell it OneKey.
      /// </summary>
      public override void OnekeyInvade(IRpcController controller, 
          global::protocol.C2SOneKeyInvadeRequest request, 
          global::System.Action<global::protocol.C2SOneKeyInvadeResponse> done) {
        uint methodIndex = 21u;
        global::protocol.C2SOneKeyInvadeResponse response = new global::protocol.C2SOneKeyInvadeResponse();
        channel.CallMethod<global::protocol.C2SOneKeyInvadeRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SOneKeyInvadeResponse>(
            done, response));
      }

      /// <summary>
      /// Method 22: sends a C2SInvadeGetBuddiesRequest and gives done a
      /// C2SInvadeGetBuddiesResponse.
      /// </summary>
      public override void GetInvadingBuddies(IRpcController controller, 
          global::protocol.C2SInvadeGetBuddiesRequest request, 
          global::System.Action<global::protocol.C2SInvadeGetBuddiesResponse> done) {
        uint methodIndex = 22u;
        global::protocol.C2SInvadeGetBuddiesResponse response = new global::protocol.C2SInvadeGetBuddiesResponse();
        channel.CallMethod<global::protocol.C2SInvadeGetBuddiesRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SInvadeGetBuddiesResponse>(
            done, response));
      }

      /// <summary>
      /// Method 23 opens the HeroFarm calls at indices 23 through 25; this one uses the
      /// C2SHeroFarmInfo message pair.
      /// </summary>
      public override void HeroFarmInfo(IRpcController controller, 
          global::protocol.C2SHeroFarmInfoRequest request, 
          global::System.Action<global::protocol.C2SHeroFarmInfoResponse> done) {
        uint methodIndex = 23u;
        global::protocol.C2SHeroFarmInfoResponse response = new global::protocol.C2SHeroFarmInfoResponse();
        channel.CallMethod<global::protocol.C2SHeroFarmInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SHeroFarmInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 24: forwards a C2SHeroFarmCampRequest and returns a C2SHeroFarmCampResponse through
      /// done.
      /// </summary>
      public override void HeroFarmCamp(IRpcController controller, 
          global::protocol.C2SHeroFarmCampRequest request, 
          global::System.Action<global::protocol.C2SHeroFarmCampResponse> done) {
        uint methodIndex = 24u;
        global::protocol.C2SHeroFarmCampResponse response = new global::protocol.C2SHeroFarmCampResponse();
        channel.CallMethod<global::protocol.C2SHeroFarmCampRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SHeroFarmCampResponse>(
            done, response));
      }

      /// <summary>
      /// Method 25: sends a C2SHeroFarmRewardRequest and reports with a C2SHeroFarmRewardResponse.
      /// </summary>
      public override void HeroFarmReward(IRpcController controller, 
          global::protocol.C2SHeroFarmRewardRequest request, 
          global::System.Action<global::protocol.C2SHeroFarmRewardResponse> done) {
        uint methodIndex = 25u;
        global::protocol.C2SHeroFarmRewardResponse response = new global::protocol.C2SHeroFarmRewardResponse();
        channel.CallMethod<global::protocol.C2SHeroFarmRewardRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SHeroFarmRewardResponse>(
            done, response));
      }

      /// <summary>
      /// Method 26: forwards a C2SHeroFriendInfoRequest; it sits between the HeroFarm and
      /// HeroAssist groups in the index order.
      /// </summary>
      public override void HeroFriendInfo(IRpcController controller, 
          global::protocol.C2SHeroFriendInfoRequest request, 
          global::System.Action<global::protocol.C2SHeroFriendInfoResponse> done) {
        uint methodIndex = 26u;
        global::protocol.C2SHeroFriendInfoResponse response = new global::protocol.C2SHeroFriendInfoResponse();
        channel.CallMethod<global::protocol.C2SHeroFriendInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SHeroFriendInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 27 opens the HeroAssist calls at indices 27 through 31; this one uses the
      /// C2SHeroAssistInfo message pair.
      /// </summary>
      public override void HeroAssistInfo(IRpcController controller, 
          global::protocol.C2SHeroAssistInfoRequest request, 
          global::System.Action<global::protocol.C2SHeroAssistInfoResponse> done) {
        uint methodIndex = 27u;
        global::protocol.C2SHeroAssistInfoResponse response = new global::protocol.C2SHeroAssistInfoResponse();
        channel.CallMethod<global::protocol.C2SHeroAssistInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SHeroAssistInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 28: sends a C2SHeroAssistChangeRequest and gives done a
      /// C2SHeroAssistChangeResponse.
      /// </summary>
      public override void HeroAssistChange(IRpcController controller, 
          global::protocol.C2SHeroAssistChangeRequest request, 
          global::System.Action<global::protocol.C2SHeroAssistChangeResponse> done) {
        uint methodIndex = 28u;
        global::protocol.C2SHeroAssistChangeResponse response = new global::protocol.C2SHeroAssistChangeResponse();
        channel.CallMethod<global::protocol.C2SHeroAssistChangeRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SHeroAssistChangeResponse>(
            done, response));
      }

      /// <summary>
      /// Method 29: forwards a C2SHeroAssistInviteRequest and reports through done with a
      /// C2SHeroAssistInviteResponse.
      /// </summary>
      public override void HeroAssistInvite(IRpcController controller, 
          global::protocol.C2SHeroAssistInviteRequest request, 
          global::System.Action<global::protocol.C2SHeroAssistInviteResponse> done) {
        uint methodIndex = 29u;
        global::protocol.C2SHeroAssistInviteResponse response = new global::protocol.C2SHeroAssistInviteResponse();
        channel.CallMethod<global::protocol.C2SHeroAssistInviteRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SHeroAssistInviteResponse>(
            done, response));
      }

      /// <summary>
      /// Method 30: sends a C2SHeroAssistFriendRequest; like the rest, it neither checks request
      /// for null nor copies it before handing it to the channel.
      /// </summary>
      public override void HeroAssistFriend(IRpcController controller, 
          global::protocol.C2SHeroAssistFriendRequest request, 
          global::System.Action<global::protocol.C2SHeroAssistFriendResponse> done) {
        uint methodIndex = 30u;
        global::protocol.C2SHeroAssistFriendResponse response = new global::protocol.C2SHeroAssistFriendResponse();
        channel.CallMethod<global::protocol.C2SHeroAssistFriendRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SHeroAssistFriendResponse>(
            done, response));
      }

      /// <summary>
      /// Method 31: forwards a C2SHeroAssistRewardRequest and delivers a
      /// C2SHeroAssistRewardResponse.
      /// </summary>
      public override void HeroAssistReward(IRpcController controller, 
          global::protocol.C2SHeroAssistRewardRequest request, 
          global::System.Action<global::protocol.C2SHeroAssistRewardResponse> done) {
        uint methodIndex = 31u;
        global::protocol.C2SHeroAssistRewardResponse response = new global::protocol.C2SHeroAssistRewardResponse();
        channel.CallMethod<global::protocol.C2SHeroAssistRewardRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SHeroAssistRewardResponse>(
            done, response));
      }

      /// <summary>
      /// Method 32 opens the FiveTrial calls at indices 32 through 34; this one uses the
      /// C2SFiveTrialInfo message pair.
      /// </summary>
      public override void FiveTrialInfo(IRpcController controller, 
          global::protocol.C2SFiveTrialInfoRequest request, 
          global::System.Action<global::protocol.C2SFiveTrialInfoResponse> done) {
        uint methodIndex = 32u;
        global::protocol.C2SFiveTrialInfoResponse response = new global::protocol.C2SFiveTrialInfoResponse();
        channel.CallMethod<global::protocol.C2SFiveTrialInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SFiveTrialInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 33: sends a C2SFiveTrialRewardRequest and reports with a
      /// C2SFiveTrialRewardResponse.
      /// </summary>
      public override void FiveTrialReward(IRpcController controller, 
          global::protocol.C2SFiveTrialRewardRequest request, 
          global::System.Action<global::protocol.C2SFiveTrialRewardResponse> done) {
        uint methodIndex = 33u;
        global::protocol.C2SFiveTrialRewardResponse response = new global::protocol.C2SFiveTrialRewardResponse();
        channel.CallMethod<global::protocol.C2SFiveTrialRewardRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SFiveTrialRewardResponse>(
            done, response));
      }

      /// <summary>
      /// Method 34: forwards a C2SFiveTrialWipeoutRequest and returns a C2SFiveTrialWipeoutResponse
      /// through done.
      /// </summary>
      public override void FiveTrialWipeout(IRpcController controller, 
          global::protocol.C2SFiveTrialWipeoutRequest request, 
          global::System.Action<global::protocol.C2SFiveTrialWipeoutResponse> done) {
        uint methodIndex = 34u;
        global::protocol.C2SFiveTrialWipeoutResponse response = new global::protocol.C2SFiveTrialWipeoutResponse();
        channel.CallMethod<global::protocol.C2SFiveTrialWipeoutRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SFiveTrialWipeoutResponse>(
            done, response));
      }

      /// <summary>
      /// Method 35: sends a C2SAbyssAllInfoRequest and gives done a C2SAbyssAllInfoResponse.
      /// </summary>
      public override void AbyssInfo(IRpcController controller, 
          global::protocol.C2SAbyssAllInfoRequest request, 
          global::System.Action<global::protocol.C2SAbyssAllInfoResponse> done) {
        uint methodIndex = 35u;
        global::protocol.C2SAbyssAllInfoResponse response = new global::protocol.C2SAbyssAllInfoResponse();
        channel.CallMethod<global::protocol.C2SAbyssAllInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SAbyssAllInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 36: forwards a C2STowerGetRequest; it and TowerReward at index 37 form the Tower
      /// pair.
      /// </summary>
      public override void TowerGet(IRpcController controller, 
          global::protocol.C2STowerGetRequest request, 
          global::System.Action<global::protocol.C2STowerGetResponse> done) {
        uint methodIndex = 36u;
        global::protocol.C2STowerGetResponse response = new global::protocol.C2STowerGetResponse();
        channel.CallMethod<global::protocol.C2STowerGetRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2STowerGetResponse>(
            done, response));
      }

      /// <summary>
      /// Method 37: sends a C2STowerRewardRequest and reports with a C2STowerRewardResponse.
      /// </summary>
      public override void TowerReward(IRpcController controller, 
          global::protocol.C2STowerRewardRequest request, 
          global::System.Action<global::protocol.C2STowerRewardResponse> done) {
        uint methodIndex = 37u;
        global::protocol.C2STowerRewardResponse response = new global::protocol.C2STowerRewardResponse();
        channel.CallMethod<global::protocol.C2STowerRewardRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2STowerRewardResponse>(
            done, response));
      }

      /// <summary>
      /// Method 38: forwards a C2SWorldBossInfoRequest and delivers a C2SWorldBossInfoResponse to
      /// done.
      /// </summary>
      public override void WorldBossInfo(IRpcController controller, 
          global::protocol.C2SWorldBossInfoRequest request, 
          global::System.Action<global::protocol.C2SWorldBossInfoResponse> done) {
        uint methodIndex = 38u;
        global::protocol.C2SWorldBossInfoResponse response = new global::protocol.C2SWorldBossInfoResponse();
        channel.CallMethod<global::protocol.C2SWorldBossInfoRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SWorldBossInfoResponse>(
            done, response));
      }

      /// <summary>
      /// Method 39: sends a C2SChallengeVisitRequest and gives done a C2SChallengeVisitResponse.
      /// </summary>
      public override void Visit(IRpcController controller, 
          global::protocol.C2SChallengeVisitRequest request, 
          global::System.Action<global::protocol.C2SChallengeVisitResponse> done) {
        uint methodIndex = 39u;
        global::protocol.C2SChallengeVisitResponse response = new global::protocol.C2SChallengeVisitResponse();
        channel.CallMethod<global::protocol.C2SChallengeVisitRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SChallengeVisitResponse>(
            done, response));
      }

      /// <summary>
      /// Method 40, the highest index, so the service has 41 methods in all; a new method added to
      /// this stub would take index 41 unless the receiving side numbers it differently.
      /// </summary>
      public override void ChallengePerfectReward(IRpcController controller, 
          global::protocol.C2SChallengePerfectRewardRequest request, 
          global::System.Action<global::protocol.C2SChallengePerfectRewardResponse> done) {
        uint methodIndex = 40u;
        global::protocol.C2SChallengePerfectRewardResponse response = new global::protocol.C2SChallengePerfectRewardResponse();
        channel.CallMethod<global::protocol.C2SChallengePerfectRewardRequest>(service_index, methodIndex, controller, request, response,
          RpcUtil.GeneralizeCallback<global::protocol.C2SChallengePerfectRewardResponse>(
            done, response));
      }

    #endregion
    }
}
