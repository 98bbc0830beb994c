/*
 * Client-side proxy for an activity service. Each override creates an empty response of the type
 * its signature names. It then hands the service index, a fixed numeric method id, the caller's
 * controller, the request, that response and a wrapped form of the caller's done callback to the
 * IRpcChannel supplied at construction. The stub holds no state except the channel and does no
 * encoding, validation or error handling of its own; whatever happens to the request and response
 * happens inside CallMethod and the wrapper. Method ids run from 0 to 85 in declaration order,
 * four methods expect a Void response, and results reach callers only through done, because every
 * method returns void.
 */
namespace protocol {
  /// <summary>
  /// Every method here overrides a member of C2SActivityService. service_index is read unqualified
  /// and is not declared in this class, so by C# name lookup it is a member of C2SActivityService
  /// or one of its bases. Nothing in this class assigns it, and every call passes the same value.
  /// </summary>
  public class C2SActivityService_Stub : C2SActivityService {
    /// <summary>
    /// This is the only instance field. Because it is readonly, the channel given to the
    /// constructor serves every call for the stub's whole lifetime and cannot be swapped
    /// afterwards.
    /// </summary>
    private readonly IRpcChannel channel;

    /// <summary>
    /// Stores the argument as given. A null channel is accepted here and only fails later, as a
    /// NullReferenceException, when some method first reaches this.channel.CallMethod.
    /// </summary>
    public C2SActivityService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }

    /// <summary>
    /// Exposes the exact instance that every method forwards through. There is no setter, which
    /// matches the readonly field.
    /// </summary>
    public IRpcChannel Channel {
      get { return channel; }
    }

    /// <summary>
    /// This method shows the shape every method in this class repeats: fix an id, create a
    /// response, then make one CallMethod call with six arguments. Nothing follows the call, so the
    /// method returns once CallMethod returns. Whether done has run by then depends on the channel
    /// and the wrapper, not on this code.
    /// </summary>
    public override void LevelGiftInfo(IRpcController controller,
        global::protocol.C2SActivityLevelGiftInfoRequest request,
        global::System.Action<global::protocol.C2SActivityLevelGiftInfoResponse> done) {
      // Method number 0 in this service. The channel receives only this number and service_index
      // to identify the operation, never the method name. Renaming LevelGiftInfo therefore changes
      // nothing passed to the channel, while editing this literal does.
      uint id = 0;
      // A fresh response per call means two overlapping LevelGiftInfo calls never share a response
      // object. It starts with whatever defaults its constructor sets.
      C2SActivityLevelGiftInfoResponse response = new C2SActivityLevelGiftInfoResponse();
      // The same response reference is passed both to CallMethod and into GeneralizeCallback, so
      // the object the channel is handed is the one bound to the wrapped done. The caller's done
      // is typed to C2SActivityLevelGiftInfoResponse; the wrapper built from it is what the
      // channel receives.
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void DrawLevelGift(IRpcController controller,
        global::protocol.C2SActivityDrawLevelGiftRequest request,
        global::System.Action<global::protocol.C2SActivityDrawLevelGiftResponse> done) {
      // Id 1, one above LevelGiftInfo. Ids step by one in declaration order, so counting methods
      // from zero, the Nth method sends N; for example, the eleventh method, TurnTableDraw, sends
      // 11.
      uint id = 1;
      C2SActivityDrawLevelGiftResponse response = new C2SActivityDrawLevelGiftResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void BuyLevelGift(IRpcController controller,
        global::protocol.C2SActivityBuyLevelGiftRequest request,
        global::System.Action<global::protocol.C2SActivityBuyLevelGiftResponse> done) {
      // Id 2. The request object is passed through untouched, so any field the caller leaves unset
      // reaches CallMethod unset.
      uint id = 2;
      C2SActivityBuyLevelGiftResponse response = new C2SActivityBuyLevelGiftResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void OpenServerFundInfo(IRpcController controller,
        global::protocol.C2SOpenServerFundInfoRequest request,
        global::System.Action<global::protocol.C2SOpenServerFundInfoResponse> done) {
      // Id 3 begins the OpenServerFund group, which covers ids 3 through 6.
      uint id = 3;
      C2SOpenServerFundInfoResponse response = new C2SOpenServerFundInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void OpenServerFundBuy(IRpcController controller,
        global::protocol.C2SOpenServerFundBuyRequest request,
        global::System.Action<global::protocol.C2SOpenServerFundBuyResponse> done) {
      // Id 4. The controller is forwarded exactly as received, as in every method here, so a null
      // controller reaches CallMethod unchanged.
      uint id = 4;
      C2SOpenServerFundBuyResponse response = new C2SOpenServerFundBuyResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void OpenServerFundReward(IRpcController controller,
        global::protocol.C2SOpenServerFundRewardRequest request,
        global::System.Action<global::protocol.C2SOpenServerFundRewardResponse> done) {
      // Id 5. done must accept C2SOpenServerFundRewardResponse, the type created on the next line.
      uint id = 5;
      C2SOpenServerFundRewardResponse response = new C2SOpenServerFundRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// Unlike its neighbours, this override takes an S2COpenServerFundDirectBuyNtf as its request
    /// and expects protocol.Void, so done receives a Void instead of a payload type.
    /// </summary>
    public override void OpenServerFundDirectBuy(IRpcController controller,
        global::protocol.S2COpenServerFundDirectBuyNtf request,
        global::System.Action<global::protocol.Void> done) {
      // Id 6 closes the OpenServerFund group.
      uint id = 6;
      // A new Void is still built per call, because every method in this class gives CallMethod
      // and GeneralizeCallback a response object.
      Void response = new Void();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// The request type is C2SActivityServiceInfoRequest, with Activity and Service in the reverse
    /// order from the method name. Search by that type name when tracing this call.
    /// </summary>
    public override void ServiceActivityInfo(IRpcController controller,
        global::protocol.C2SActivityServiceInfoRequest request,
        global::System.Action<global::protocol.C2SActivityServiceInfoResponse> done) {
      // Id 7.
      uint id = 7;
      C2SActivityServiceInfoResponse response = new C2SActivityServiceInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void DrawServiceReward(IRpcController controller,
        global::protocol.C2SActivityDrawServiceRewardRequest request,
        global::System.Action<global::protocol.C2SActivityDrawServiceRewardResponse> done) {
      // Id 8, paired with ServiceActivityInfo at 7.
      uint id = 8;
      C2SActivityDrawServiceRewardResponse response = new C2SActivityDrawServiceRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// This is the second of the four Void-response methods. Its request is an S2CChangeRewardNtf,
    /// and done receives a Void.
    /// </summary>
    public override void ChangeRewardNtf(IRpcController controller,
        global::protocol.S2CChangeRewardNtf request,
        global::System.Action<global::protocol.Void> done) {
      // Id 9.
      uint id = 9;
      Void response = new Void();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void TurnTableInfo(IRpcController controller,
        global::protocol.C2SActivityTurnTableInfoRequest request,
        global::System.Action<global::protocol.C2SActivityTurnTableInfoResponse> done) {
      // Id 10 starts the TurnTable ids 10 to 14. GetTurnTableScoreReward, at 48, shares the name
      // but is numbered apart from this run.
      uint id = 10;
      C2SActivityTurnTableInfoResponse response = new C2SActivityTurnTableInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void TurnTableDraw(IRpcController controller,
        global::protocol.C2SActivityTurnTableDrawRequest request,
        global::System.Action<global::protocol.C2SActivityTurnTableDrawResponse> done) {
      // Id 11.
      uint id = 11;
      C2SActivityTurnTableDrawResponse response = new C2SActivityTurnTableDrawResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void TurnTableMultiDraw(IRpcController controller,
        global::protocol.C2SActivityTurnTableMultiDrawRequest request,
        global::System.Action<global::protocol.C2SActivityTurnTableMultiDrawResponse> done) {
      // Id 12. Single and multiple draws reach the channel as separate ids with separate request
      // and response types, not as one id.
      uint id = 12;
      C2SActivityTurnTableMultiDrawResponse response = new C2SActivityTurnTableMultiDrawResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// The request type carries an extra Info, C2SActivityTurnTableConfigInfoRequest, which the
    /// method name does not.
    /// </summary>
    public override void TurnTableConfig(IRpcController controller,
        global::protocol.C2SActivityTurnTableConfigInfoRequest request,
        global::System.Action<global::protocol.C2SActivityTurnTableConfigInfoResponse> done) {
      // Id 13.
      uint id = 13;
      C2SActivityTurnTableConfigInfoResponse response = new C2SActivityTurnTableConfigInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// The request type is C2SActivityTurnTableRankInfoRequest, again with an Info that the method
    /// name omits.
    /// </summary>
    public override void TurnTableRank(IRpcController controller,
        global::protocol.C2SActivityTurnTableRankInfoRequest request,
        global::System.Action<global::protocol.C2SActivityTurnTableRankInfoResponse> done) {
      // Id 14 ends the contiguous TurnTable run.
      uint id = 14;
      C2SActivityTurnTableRankInfoResponse response = new C2SActivityTurnTableRankInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void ResourceKeepInfo(IRpcController controller,
        global::protocol.C2SResourceKeepInfoRequest request,
        global::System.Action<global::protocol.C2SResourceKeepInfoResponse> done) {
      // Id 15, the info half of the ResourceKeep pair.
      uint id = 15;
      C2SResourceKeepInfoResponse response = new C2SResourceKeepInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void DrawResourceKeep(IRpcController controller,
        global::protocol.C2SDrawResourceKeepRequest request,
        global::System.Action<global::protocol.C2SDrawResourceKeepResponse> done) {
      // Id 16, directly after ResourceKeepInfo.
      uint id = 16;
      C2SDrawResourceKeepResponse response = new C2SDrawResourceKeepResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void FestivalActivityInfo(IRpcController controller,
        global::protocol.C2SFestivalActivityInfoRequest request,
        global::System.Action<global::protocol.C2SFestivalActivityInfoResponse> done) {
      // Id 17, FestivalActivity info.
      uint id = 17;
      C2SFestivalActivityInfoResponse response = new C2SFestivalActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void FestivalActivityReward(IRpcController controller,
        global::protocol.C2SFestivalActivityRewardRequest request,
        global::System.Action<global::protocol.C2SFestivalActivityRewardResponse> done) {
      // Id 18, FestivalActivity reward.
      uint id = 18;
      C2SFestivalActivityRewardResponse response = new C2SFestivalActivityRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void DirectBuyTableInfo(IRpcController controller,
        global::protocol.C2SDirectBuyTableInfoRequest request,
        global::System.Action<global::protocol.C2SDirectBuyTableInfoResponse> done) {
      // Id 19. It is the only DirectBuyTable operation in this service, and it is separate from
      // OpenServerFundDirectBuy at 6.
      uint id = 19;
      C2SDirectBuyTableInfoResponse response = new C2SDirectBuyTableInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void GiftPackInfo(IRpcController controller,
        global::protocol.C2SGiftPackInfoRequest request,
        global::System.Action<global::protocol.C2SGiftPackInfoResponse> done) {
      // Id 20, first of the GiftPack pair.
      uint id = 20;
      C2SGiftPackInfoResponse response = new C2SGiftPackInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void GiftPackReward(IRpcController controller,
        global::protocol.C2SGiftPackRewardRequest request,
        global::System.Action<global::protocol.C2SGiftPackRewardResponse> done) {
      // Id 21.
      uint id = 21;
      C2SGiftPackRewardResponse response = new C2SGiftPackRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void GiftSpecInfo(IRpcController controller,
        global::protocol.C2SGiftSpecInfoRequest request,
        global::System.Action<global::protocol.C2SGiftSpecInfoResponse> done) {
      // Id 22, first of the GiftSpec pair. Its types are distinct from GiftPack's, so the two
      // cannot be swapped in done.
      uint id = 22;
      C2SGiftSpecInfoResponse response = new C2SGiftSpecInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void GiftSpecReward(IRpcController controller,
        global::protocol.C2SGiftSpecRewardRequest request,
        global::System.Action<global::protocol.C2SGiftSpecRewardResponse> done) {
      // Id 23.
      uint id = 23;
      C2SGiftSpecRewardResponse response = new C2SGiftSpecRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void MonthCardInfo(IRpcController controller,
        global::protocol.C2SMonthCardInfoRequest request,
        global::System.Action<global::protocol.C2SMonthCardInfoResponse> done) {
      // Id 24. The MonthCard info and reward ids sit here, while BuyMonthCard is numbered 85, at
      // the end of the class.
      uint id = 24;
      C2SMonthCardInfoResponse response = new C2SMonthCardInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void MonthCardReward(IRpcController controller,
        global::protocol.C2SMonthCardRewardRequest request,
        global::System.Action<global::protocol.C2SMonthCardRewardResponse> done) {
      // Id 25.
      uint id = 25;
      C2SMonthCardRewardResponse response = new C2SMonthCardRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void PlayPeriodActivityInfo(IRpcController controller,
        global::protocol.C2SPlayPeriodActivityInfoRequest request,
        global::System.Action<global::protocol.C2SPlayPeriodActivityInfoResponse> done) {
      // Id 26, PlayPeriodActivity info.
      uint id = 26;
      C2SPlayPeriodActivityInfoResponse response = new C2SPlayPeriodActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void PlayPeriodActivityBuyItem(IRpcController controller,
        global::protocol.C2SPlayPeriodActivityBuyItemRequest request,
        global::System.Action<global::protocol.C2SPlayPeriodActivityBuyItemResponse> done) {
      // Id 27, PlayPeriodActivity item purchase.
      uint id = 27;
      C2SPlayPeriodActivityBuyItemResponse response = new C2SPlayPeriodActivityBuyItemResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void ProductionActivityInfo(IRpcController controller,
        global::protocol.C2SProductionActivityInfoRequest request,
        global::System.Action<global::protocol.C2SProductionActivityInfoResponse> done) {
      // Id 28. ProductionActivity has only this one operation in the service.
      uint id = 28;
      C2SProductionActivityInfoResponse response = new C2SProductionActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void MergeServerActivityInfo(IRpcController controller,
        global::protocol.C2SMergeServerActivityInfoRequest request,
        global::System.Action<global::protocol.C2SMergeServerActivityInfoResponse> done) {
      // Id 29, MergeServerActivity info.
      uint id = 29;
      C2SMergeServerActivityInfoResponse response = new C2SMergeServerActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void MergeServerActivityReward(IRpcController controller,
        global::protocol.C2SMergeServerActivityRewardRequest request,
        global::System.Action<global::protocol.C2SMergeServerActivityRewardResponse> done) {
      // Id 30.
      uint id = 30;
      C2SMergeServerActivityRewardResponse response = new C2SMergeServerActivityRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void GroupBuyingActivityInfo(IRpcController controller,
        global::protocol.C2SGroupBuyingActivityInfoRequest request,
        global::System.Action<global::protocol.C2SGroupBuyingActivityInfoResponse> done) {
      // Id 31 opens the three GroupBuying ids, 31 to 33.
      uint id = 31;
      C2SGroupBuyingActivityInfoResponse response = new C2SGroupBuyingActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void GroupBuyingActivityBuy(IRpcController controller,
        global::protocol.C2SGroupBuyingActivityBuyRequest request,
        global::System.Action<global::protocol.C2SGroupBuyingActivityBuyResponse> done) {
      // Id 32.
      uint id = 32;
      C2SGroupBuyingActivityBuyResponse response = new C2SGroupBuyingActivityBuyResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void GroupBuyingActivityScoreReward(IRpcController controller,
        global::protocol.C2SGroupBuyingActivityScoreRewardRequest request,
        global::System.Action<global::protocol.C2SGroupBuyingActivityScoreRewardResponse> done) {
      // Id 33. Score rewards for group buying have their own request and response types, separate
      // from the buy call at 32.
      uint id = 33;
      C2SGroupBuyingActivityScoreRewardResponse response = new C2SGroupBuyingActivityScoreRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void VIPWealInfo(IRpcController controller,
        global::protocol.C2SVIPWealInfoRequest request,
        global::System.Action<global::protocol.C2SVIPWealInfoResponse> done) {
      // Id 34, VIPWeal info.
      uint id = 34;
      C2SVIPWealInfoResponse response = new C2SVIPWealInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void VIPWeal(IRpcController controller,
        global::protocol.C2SVIPWealRequest request,
        global::System.Action<global::protocol.C2SVIPWealResponse> done) {
      // Id 35. The method name and types drop the Info suffix, which is how this call differs from
      // VIPWealInfo.
      uint id = 35;
      C2SVIPWealResponse response = new C2SVIPWealResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void SlotMachineActivityInfo(IRpcController controller,
        global::protocol.C2SSlotMachineActivityInfoRequest request,
        global::System.Action<global::protocol.C2SSlotMachineActivityInfoResponse> done) {
      // Id 36 opens the five SlotMachine ids, 36 to 40.
      uint id = 36;
      C2SSlotMachineActivityInfoResponse response = new C2SSlotMachineActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void SlotMachineRank(IRpcController controller,
        global::protocol.C2SSlotMachineRankRequest request,
        global::System.Action<global::protocol.C2SSlotMachineRankResponse> done) {
      // Id 37. The rank type has no Activity in its name, unlike its SlotMachine neighbours.
      uint id = 37;
      C2SSlotMachineRankResponse response = new C2SSlotMachineRankResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void SlotMachineActivityDraw(IRpcController controller,
        global::protocol.C2SSlotMachineActivityDrawRequest request,
        global::System.Action<global::protocol.C2SSlotMachineActivityDrawResponse> done) {
      // Id 38.
      uint id = 38;
      C2SSlotMachineActivityDrawResponse response = new C2SSlotMachineActivityDrawResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void SlotMachineActivityChange(IRpcController controller,
        global::protocol.C2SSlotMachineActivityChangeRequest request,
        global::System.Action<global::protocol.C2SSlotMachineActivityChangeResponse> done) {
      // Id 39.
      uint id = 39;
      C2SSlotMachineActivityChangeResponse response = new C2SSlotMachineActivityChangeResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void SlotMachineActivityReward(IRpcController controller,
        global::protocol.C2SSlotMachineActivityRewardRequest request,
        global::System.Action<global::protocol.C2SSlotMachineActivityRewardResponse> done) {
      // Id 40 closes the SlotMachine run.
      uint id = 40;
      C2SSlotMachineActivityRewardResponse response = new C2SSlotMachineActivityRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void ActivityOpenList(IRpcController controller,
        global::protocol.C2SActivityOpenListRequest request,
        global::System.Action<global::protocol.C2SActivityOpenListResponse> done) {
      // Id 41. Its request type follows the C2SActivity prefix pattern used by the level gift and
      // turn table calls.
      uint id = 41;
      C2SActivityOpenListResponse response = new C2SActivityOpenListResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void SharePromotionActivityInfo(IRpcController controller,
        global::protocol.C2SSharePromotionActivityInfoRequest request,
        global::System.Action<global::protocol.C2SSharePromotionActivityInfoResponse> done) {
      // Id 42, SharePromotionActivity info.
      uint id = 42;
      C2SSharePromotionActivityInfoResponse response = new C2SSharePromotionActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// The method is named ShareActivity, but it sends C2SSharePromotionActivityRequest, so it
    /// belongs with the SharePromotion calls on either side.
    /// </summary>
    public override void ShareActivity(IRpcController controller,
        global::protocol.C2SSharePromotionActivityRequest request,
        global::System.Action<global::protocol.C2SSharePromotionActivityResponse> done) {
      // Id 43.
      uint id = 43;
      C2SSharePromotionActivityResponse response = new C2SSharePromotionActivityResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void SharePromotionActivityReward(IRpcController controller,
        global::protocol.C2SSharePromotionActivityRewardRequest request,
        global::System.Action<global::protocol.C2SSharePromotionActivityRewardResponse> done) {
      // Id 44.
      uint id = 44;
      C2SSharePromotionActivityRewardResponse response = new C2SSharePromotionActivityRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void ExchangeActivityInfo(IRpcController controller,
        global::protocol.C2SExchangeActivityInfoRequest request,
        global::System.Action<global::protocol.C2SExchangeActivityInfoResponse> done) {
      // Id 45, ExchangeActivity info.
      uint id = 45;
      C2SExchangeActivityInfoResponse response = new C2SExchangeActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// This is the only Void-response method whose request type has the C2S prefix; the other three
    /// take S2C-prefixed types.
    /// </summary>
    public override void ExchangeActivityCheckNotify(IRpcController controller,
        global::protocol.C2SExchangeActivityCheckNotifyRequest request,
        global::System.Action<global::protocol.Void> done) {
      // Id 46.
      uint id = 46;
      Void response = new Void();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void Exchange(IRpcController controller,
        global::protocol.C2SExchangeRequest request,
        global::System.Action<global::protocol.C2SExchangeResponse> done) {
      // Id 47. The exchange operation itself sits after the check call, not before it.
      uint id = 47;
      C2SExchangeResponse response = new C2SExchangeResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void GetTurnTableScoreReward(IRpcController controller,
        global::protocol.C2SGetTurnTableScoreRewardRequest request,
        global::System.Action<global::protocol.C2SGetTurnTableScoreRewardResponse> done) {
      // Id 48. This turn table method sits far from ids 10 to 14, so ordering by name does not
      // follow ordering by id.
      uint id = 48;
      C2SGetTurnTableScoreRewardResponse response = new C2SGetTurnTableScoreRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void WelcomePlayerActivityInfo(IRpcController controller,
        global::protocol.C2SWelcomePlayerActivityInfoRequest request,
        global::System.Action<global::protocol.C2SWelcomePlayerActivityInfoResponse> done) {
      // Id 49, WelcomePlayerActivity info.
      uint id = 49;
      C2SWelcomePlayerActivityInfoResponse response = new C2SWelcomePlayerActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void WelcomePlayerActivityReward(IRpcController controller,
        global::protocol.C2SWelcomePlayerActivityRewardRequest request,
        global::System.Action<global::protocol.C2SWelcomePlayerActivityRewardResponse> done) {
      // Id 50, WelcomePlayerActivity reward.
      uint id = 50;
      C2SWelcomePlayerActivityRewardResponse response = new C2SWelcomePlayerActivityRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void WelcomePlayerActiveReward(IRpcController controller,
        global::protocol.C2SWelcomePlayerActiveRewardRequest request,
        global::System.Action<global::protocol.C2SWelcomePlayerActiveRewardResponse> done) {
      // Id 51. Note ActiveReward, not ActivityReward: this method has its own types and cannot
      // share a done handler with the one at 50.
      uint id = 51;
      C2SWelcomePlayerActiveRewardResponse response = new C2SWelcomePlayerActiveRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void LimitingTableInfo(IRpcController controller,
        global::protocol.C2SActivityLimitingTableInfoRequest request,
        global::System.Action<global::protocol.C2SActivityLimitingTableInfoResponse> done) {
      // Id 52 opens the LimitingTable ids, 52 to 56.
      uint id = 52;
      C2SActivityLimitingTableInfoResponse response = new C2SActivityLimitingTableInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void LimitingTableDraw(IRpcController controller,
        global::protocol.C2SActivityLimitingTableDrawRequest request,
        global::System.Action<global::protocol.C2SActivityLimitingTableDrawResponse> done) {
      // Id 53.
      uint id = 53;
      C2SActivityLimitingTableDrawResponse response = new C2SActivityLimitingTableDrawResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void LimitingTableRank(IRpcController controller,
        global::protocol.C2SActivityLimitingTableRankRequest request,
        global::System.Action<global::protocol.C2SActivityLimitingTableRankResponse> done) {
      // Id 54.
      uint id = 54;
      C2SActivityLimitingTableRankResponse response = new C2SActivityLimitingTableRankResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void LimitingTableData(IRpcController controller,
        global::protocol.C2SActivityLimitingTableDataRequest request,
        global::System.Action<global::protocol.C2SActivityLimitingTableDataResponse> done) {
      // Id 55.
      uint id = 55;
      C2SActivityLimitingTableDataResponse response = new C2SActivityLimitingTableDataResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void LimitingTableReward(IRpcController controller,
        global::protocol.C2SActivityLimitingTableRewardRequest request,
        global::System.Action<global::protocol.C2SActivityLimitingTableRewardResponse> done) {
      // Id 56 closes the LimitingTable run.
      uint id = 56;
      C2SActivityLimitingTableRewardResponse response = new C2SActivityLimitingTableRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// The request type is C2SActivitysPreNoticeRequest, without the Info in the method name.
    /// </summary>
    public override void ActivitysPreNoticeInfo(IRpcController controller,
        global::protocol.C2SActivitysPreNoticeRequest request,
        global::System.Action<global::protocol.C2SActivitysPreNoticeResponse> done) {
      // Id 57.
      uint id = 57;
      C2SActivitysPreNoticeResponse response = new C2SActivitysPreNoticeResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// This method is named LimitShareActivity, but its types are C2SLimitShareActivityInfoRequest
    /// and C2SLimitShareActivityInfoResponse.
    /// </summary>
    public override void LimitShareActivity(IRpcController controller,
        global::protocol.C2SLimitShareActivityInfoRequest request,
        global::System.Action<global::protocol.C2SLimitShareActivityInfoResponse> done) {
      // Id 58.
      uint id = 58;
      C2SLimitShareActivityInfoResponse response = new C2SLimitShareActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// The method is named LimitShare and sends C2SLimitShareActivityShareRequest.
    /// </summary>
    public override void LimitShare(IRpcController controller,
        global::protocol.C2SLimitShareActivityShareRequest request,
        global::System.Action<global::protocol.C2SLimitShareActivityShareResponse> done) {
      // Id 59.
      uint id = 59;
      C2SLimitShareActivityShareResponse response = new C2SLimitShareActivityShareResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// The method is named LimitShareDraw and sends C2SLimitShareActivityDrawRewardRequest.
    /// </summary>
    public override void LimitShareDraw(IRpcController controller,
        global::protocol.C2SLimitShareActivityDrawRewardRequest request,
        global::System.Action<global::protocol.C2SLimitShareActivityDrawRewardResponse> done) {
      // Id 60.
      uint id = 60;
      C2SLimitShareActivityDrawRewardResponse response = new C2SLimitShareActivityDrawRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void LuckTableInfo(IRpcController controller,
        global::protocol.C2SLuckTableInfoRequest request,
        global::System.Action<global::protocol.C2SLuckTableInfoResponse> done) {
      // Id 61 opens the four LuckTable ids, 61 to 64.
      uint id = 61;
      C2SLuckTableInfoResponse response = new C2SLuckTableInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void LuckTableDraw(IRpcController controller,
        global::protocol.C2SLuckTableDrawRequest request,
        global::System.Action<global::protocol.C2SLuckTableDrawResponse> done) {
      // Id 62.
      uint id = 62;
      C2SLuckTableDrawResponse response = new C2SLuckTableDrawResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void LuckTableOptional(IRpcController controller,
        global::protocol.C2SLuckTableOptionalRequest request,
        global::System.Action<global::protocol.C2SLuckTableOptionalResponse> done) {
      // Id 63.
      uint id = 63;
      C2SLuckTableOptionalResponse response = new C2SLuckTableOptionalResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void LuckTableData(IRpcController controller,
        global::protocol.C2SLuckTableDataRequest request,
        global::System.Action<global::protocol.C2SLuckTableDataResponse> done) {
      // Id 64.
      uint id = 64;
      C2SLuckTableDataResponse response = new C2SLuckTableDataResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void FiveDayPayInfo(IRpcController controller,
        global::protocol.C2SFiveDayPayInfoRequest request,
        global::System.Action<global::protocol.C2SFiveDayPayInfoResponse> done) {
      // Id 65 opens the FiveDayPay ids, 65 to 67.
      uint id = 65;
      C2SFiveDayPayInfoResponse response = new C2SFiveDayPayInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void FiveDayPayData(IRpcController controller,
        global::protocol.C2SFiveDayPayDataRequest request,
        global::System.Action<global::protocol.C2SFiveDayPayDataResponse> done) {
      // Id 66.
      uint id = 66;
      C2SFiveDayPayDataResponse response = new C2SFiveDayPayDataResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void FiveDayPayReward(IRpcController controller,
        global::protocol.C2SFiveDayPayRewardRequest request,
        global::System.Action<global::protocol.C2SFiveDayPayRewardResponse> done) {
      // Id 67.
      uint id = 67;
      C2SFiveDayPayRewardResponse response = new C2SFiveDayPayRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void RandPayActivityInfo(IRpcController controller,
        global::protocol.C2SRandPayActivityInfoRequest request,
        global::System.Action<global::protocol.C2SRandPayActivityInfoResponse> done) {
      // Id 68. RandPayActivity has only this info operation here.
      uint id = 68;
      C2SRandPayActivityInfoResponse response = new C2SRandPayActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// Each CommunityFollow type carries an Activity prefix that the method names omit, for example
    /// C2SActivityCommunityFollowInfoRequest here.
    /// </summary>
    public override void CommunityFollowInfo(IRpcController controller,
        global::protocol.C2SActivityCommunityFollowInfoRequest request,
        global::System.Action<global::protocol.C2SActivityCommunityFollowInfoResponse> done) {
      // Id 69 opens the CommunityFollow ids, 69 to 72.
      uint id = 69;
      C2SActivityCommunityFollowInfoResponse response = new C2SActivityCommunityFollowInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void CommunityFollowConfig(IRpcController controller,
        global::protocol.C2SActivityCommunityFollowConfigRequest request,
        global::System.Action<global::protocol.C2SActivityCommunityFollowConfigResponse> done) {
      // Id 70.
      uint id = 70;
      C2SActivityCommunityFollowConfigResponse response = new C2SActivityCommunityFollowConfigResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void CommunityFollowActive(IRpcController controller,
        global::protocol.C2SActivityCommunityFollowActiveRequest request,
        global::System.Action<global::protocol.C2SActivityCommunityFollowActiveResponse> done) {
      // Id 71.
      uint id = 71;
      C2SActivityCommunityFollowActiveResponse response = new C2SActivityCommunityFollowActiveResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void CommunityFollowReward(IRpcController controller,
        global::protocol.C2SActivityCommunityFollowRewardRequest request,
        global::System.Action<global::protocol.C2SActivityCommunityFollowRewardResponse> done) {
      // Id 72.
      uint id = 72;
      C2SActivityCommunityFollowRewardResponse response = new C2SActivityCommunityFollowRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// The method is named AnswerQuestionInfo, but its types are C2SAnswerQuestionRequest and
    /// C2SAnswerQuestionResponse, with no Info.
    /// </summary>
    public override void AnswerQuestionInfo(IRpcController controller,
        global::protocol.C2SAnswerQuestionRequest request,
        global::System.Action<global::protocol.C2SAnswerQuestionResponse> done) {
      // Id 73.
      uint id = 73;
      C2SAnswerQuestionResponse response = new C2SAnswerQuestionResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// The request type is C2SAnswerRewardRequest, without Question.
    /// </summary>
    public override void AnswerQuestionReward(IRpcController controller,
        global::protocol.C2SAnswerRewardRequest request,
        global::System.Action<global::protocol.C2SAnswerRewardResponse> done) {
      // Id 74.
      uint id = 74;
      C2SAnswerRewardResponse response = new C2SAnswerRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void RecruitRebateInfo(IRpcController controller,
        global::protocol.C2SRecruitRebateInfoRequest request,
        global::System.Action<global::protocol.C2SRecruitRebateInfoResponse> done) {
      // Id 75, RecruitRebate info.
      uint id = 75;
      C2SRecruitRebateInfoResponse response = new C2SRecruitRebateInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void RecruitRebateReward(IRpcController controller,
        global::protocol.C2SRecruitRebateRewardRequest request,
        global::System.Action<global::protocol.C2SRecruitRebateRewardResponse> done) {
      // Id 76.
      uint id = 76;
      C2SRecruitRebateRewardResponse response = new C2SRecruitRebateRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void GetAllActOpenTime(IRpcController controller,
        global::protocol.C2SGetAllActOpenTimeRequest request,
        global::System.Action<global::protocol.C2SGetAllActOpenTimeResponse> done) {
      // Id 77. This query returns C2SGetAllActOpenTimeResponse; the Void-response
      // S2CActOpenTimeNtf call follows it at 78.
      uint id = 77;
      C2SGetAllActOpenTimeResponse response = new C2SGetAllActOpenTimeResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    /// <summary>
    /// This is the last Void-response method. It takes S2CActOpenTimeNtf, a type name without All,
    /// while the method name has it.
    /// </summary>
    public override void AllActOpenTimeNtf(IRpcController controller,
        global::protocol.S2CActOpenTimeNtf request,
        global::System.Action<global::protocol.Void> done) {
      // Id 78.
      uint id = 78;
      Void response = new Void();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void AdvanceRoutineActivityInfo(IRpcController controller,
        global::protocol.C2SAdvanceRoutineActivityInfoRequest request,
        global::System.Action<global::protocol.C2SAdvanceRoutineActivityInfoResponse> done) {
      // Id 79, AdvanceRoutineActivity info.
      uint id = 79;
      C2SAdvanceRoutineActivityInfoResponse response = new C2SAdvanceRoutineActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void AdvanceRoutineActivityReward(IRpcController controller,
        global::protocol.C2SAdvanceRoutineActivityRewardRequest request,
        global::System.Action<global::protocol.C2SAdvanceRoutineActivityRewardResponse> done) {
      // Id 80.
      uint id = 80;
      C2SAdvanceRoutineActivityRewardResponse response = new C2SAdvanceRoutineActivityRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void NewAdvanceRoutineActivityInfo(IRpcController controller,
        global::protocol.C2SNewAdvanceRoutineActivityInfoRequest request,
        global::System.Action<global::protocol.C2SNewAdvanceRoutineActivityInfoResponse> done) {
      // Id 81. The New pair has its own ids and types, so it is a separate operation from 79 and
      // 80.
      uint id = 81;
      C2SNewAdvanceRoutineActivityInfoResponse response = new C2SNewAdvanceRoutineActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void NewAdvanceRoutineActivityReward(IRpcController controller,
        global::protocol.C2SNewAdvanceRoutineActivityRewardRequest request,
        global::System.Action<global::protocol.C2SNewAdvanceRoutineActivityRewardResponse> done) {
      // Id 82.
      uint id = 82;
      C2SNewAdvanceRoutineActivityRewardResponse response = new C2SNewAdvanceRoutineActivityRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void DailyThewActivityInfo(IRpcController controller,
        global::protocol.C2SDailyThewActivityInfoRequest request,
        global::System.Action<global::protocol.C2SDailyThewActivityInfoResponse> done) {
      // Id 83, DailyThewActivity info.
      uint id = 83;
      C2SDailyThewActivityInfoResponse response = new C2SDailyThewActivityInfoResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void DailyThewActivityReward(IRpcController controller,
        global::protocol.C2SDailyThewActivityRewardRequest request,
        global::System.Action<global::protocol.C2SDailyThewActivityRewardResponse> done) {
      // Id 84.
      uint id = 84;
      C2SDailyThewActivityRewardResponse response = new C2SDailyThewActivityRewardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }

    public override void BuyMonthCard(IRpcController controller,
        global::protocol.C2SBuyMonthCardRequest request,
        global::System.Action<global::protocol.C2SBuyMonthCardResponse> done) {
      // Id 85 is the highest id in the class, and 86 is the first number unused here. Reusing an
      // existing number would make two methods pass the same service_index and id pair to
      // CallMethod.
      uint id = 85;
      C2SBuyMonthCardResponse response = new C2SBuyMonthCardResponse();
      this.channel.CallMethod(service_index, id, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
    }
  }
}
