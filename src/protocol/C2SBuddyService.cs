/*
 * Routes forty numbered buddy-related remote calls, indices 0 through 39, from untyped
 * protobuf-net messages to typed virtual handlers. CallMethod takes an index, casts the incoming
 * IExtensible to that index's request type, passes the untyped done callback through
 * RpcUtil.SpecializeCallback to get one typed for the matching response, and calls the handler.
 * GetRequestPrototype and GetResponsePrototype return a new empty message of the request or
 * response type for the same index. The three switches share one numbering, so index N must name
 * the same handler, request type and response type in all three. The handler bodies here are
 * empty, so the real work comes from subclasses that override them, and CreateStub builds the
 * calling side over an IRpcChannel.
 */
using pb = global::ProtoBuf;

namespace protocol {
  #region Service
  // ====================================================================
  // ====================== SERVICE DEFINITIONS =========================
  // ====================================================================
  /// <summary>
  /// Represents a service of type protocol.C2SBuddyService.
  /// Not necessaryly asynchronous.
  /// </summary>
  public class C2SBuddyService : IService {
    /// <summary>
    /// Sets the inherited service_index field to 9 for every instance, and that is all the
    /// constructor does. This service-level number is separate from the per-method indices 0 to 39
    /// that the three switches below use.
    /// </summary>
    public C2SBuddyService() {
      service_index = 9;
    }

    /// <summary>
    /// Signature: void BuddyList(C2SBuddyListRequest request,
    ///     Action&lt;C2SBuddyListResponse&gt; done)
    /// </summary>
    public virtual void BuddyList(IRpcController controller,
        global::protocol.C2SBuddyListRequest request,
        global::System.Action<global::protocol.C2SBuddyListResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddySkillList(C2SBuddySkillListRequest request,
    ///     Action&lt;C2SBuddySkillListResponse&gt; done)
    /// </summary>
    public virtual void BuddySkillList(IRpcController controller,
        global::protocol.C2SBuddySkillListRequest request,
        global::System.Action<global::protocol.C2SBuddySkillListResponse> done) {
    }

    /// <summary>
    /// Signature: void BuyBuddy(C2SBuddyBuyRequest request,
    ///     Action&lt;C2SBuddyBuyResponse&gt; done)
    /// </summary>
    public virtual void BuyBuddy(IRpcController controller,
        global::protocol.C2SBuddyBuyRequest request,
        global::System.Action<global::protocol.C2SBuddyBuyResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyRecruit(C2SBuddyRecruitRequest request,
    ///     Action&lt;C2SBuddyRecruitResponse&gt; done)
    /// </summary>
    public virtual void BuddyRecruit(IRpcController controller,
        global::protocol.C2SBuddyRecruitRequest request,
        global::System.Action<global::protocol.C2SBuddyRecruitResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddySkillLevelup(C2SBuddySkillLevelUpRequest request,
    ///     Action&lt;C2SBuddySkillLevelUpResponse&gt; done)
    /// </summary>
    public virtual void BuddySkillLevelup(IRpcController controller,
        global::protocol.C2SBuddySkillLevelUpRequest request,
        global::System.Action<global::protocol.C2SBuddySkillLevelUpResponse> done) {
    }

    /// <summary>
    /// Signature: void BuySkillPoint(C2SBuddyBuySkillPointRequest request,
    ///     Action&lt;C2SBuddyBuySkillPointResponse&gt; done)
    /// </summary>
    public virtual void BuySkillPoint(IRpcController controller,
        global::protocol.C2SBuddyBuySkillPointRequest request,
        global::System.Action<global::protocol.C2SBuddyBuySkillPointResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyDressFashion(C2SBuddyDressFashionRequest request,
    ///     Action&lt;C2SBuddyDressFashionResponse&gt; done)
    /// </summary>
    public virtual void BuddyDressFashion(IRpcController controller,
        global::protocol.C2SBuddyDressFashionRequest request,
        global::System.Action<global::protocol.C2SBuddyDressFashionResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyFashionShowHide(C2SBuddyFashionShowHideRequest request,
    ///     Action&lt;C2SBuddyFashionShowHideResponse&gt; done)
    /// </summary>
    public virtual void BuddyFashionShowHide(IRpcController controller,
        global::protocol.C2SBuddyFashionShowHideRequest request,
        global::System.Action<global::protocol.C2SBuddyFashionShowHideResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyAddStar(C2SBuddyAddStarRequest request,
    ///     Action&lt;C2SBuddyAddStarResponse&gt; done)
    /// </summary>
    public virtual void BuddyAddStar(IRpcController controller,
        global::protocol.C2SBuddyAddStarRequest request,
        global::System.Action<global::protocol.C2SBuddyAddStarResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyBreakthrough(C2SBuddyBreakthroughRequest request,
    ///     Action&lt;C2SBuddyBreakthroughResponse&gt; done)
    /// </summary>
    public virtual void BuddyBreakthrough(IRpcController controller,
        global::protocol.C2SBuddyBreakthroughRequest request,
        global::System.Action<global::protocol.C2SBuddyBreakthroughResponse> done) {
    }

    /// <summary>
    /// Signature: void AssistanceInfo(C2SBuddyAssistanceInfoRequest request,
    ///     Action&lt;C2SBuddyAssistanceInfoResponse&gt; done)
    /// </summary>
    public virtual void AssistanceInfo(IRpcController controller,
        global::protocol.C2SBuddyAssistanceInfoRequest request,
        global::System.Action<global::protocol.C2SBuddyAssistanceInfoResponse> done) {
    }

    /// <summary>
    /// Signature: void AssistanceActive(C2SBuddyAssistanceActiveRequest request,
    ///     Action&lt;C2SBuddyAssistanceActiveResponse&gt; done)
    /// </summary>
    public virtual void AssistanceActive(IRpcController controller,
        global::protocol.C2SBuddyAssistanceActiveRequest request,
        global::System.Action<global::protocol.C2SBuddyAssistanceActiveResponse> done) {
    }

    /// <summary>
    /// Signature: void AssistanceOn(C2SBuddyAssistanceOnRequest request,
    ///     Action&lt;C2SBuddyAssistanceOnResponse&gt; done)
    /// </summary>
    public virtual void AssistanceOn(IRpcController controller,
        global::protocol.C2SBuddyAssistanceOnRequest request,
        global::System.Action<global::protocol.C2SBuddyAssistanceOnResponse> done) {
    }

    /// <summary>
    /// Signature: void AssistanceDown(C2SBuddyAssistanceDownRequest request,
    ///     Action&lt;C2SBuddyAssistanceDownResponse&gt; done)
    /// </summary>
    public virtual void AssistanceDown(IRpcController controller,
        global::protocol.C2SBuddyAssistanceDownRequest request,
        global::System.Action<global::protocol.C2SBuddyAssistanceDownResponse> done) {
    }

    /// <summary>
    /// Signature: void WingPutOn(C2SBuddyPutOnWingRequest request,
    ///     Action&lt;C2SBuddyPutOnWingResponse&gt; done)
    /// </summary>
    public virtual void WingPutOn(IRpcController controller,
        global::protocol.C2SBuddyPutOnWingRequest request,
        global::System.Action<global::protocol.C2SBuddyPutOnWingResponse> done) {
    }

    /// <summary>
    /// Signature: void WingPutDown(C2SBuddyPutDownWingRequest request,
    ///     Action&lt;C2SBuddyPutDownWingResponse&gt; done)
    /// </summary>
    public virtual void WingPutDown(IRpcController controller,
        global::protocol.C2SBuddyPutDownWingRequest request,
        global::System.Action<global::protocol.C2SBuddyPutDownWingResponse> done) {
    }

    /// <summary>
    /// Signature: void WingAddStar(C2SBuddyWingAddStarRequest request,
    ///     Action&lt;C2SBuddyWingAddStarResponse&gt; done)
    /// </summary>
    public virtual void WingAddStar(IRpcController controller,
        global::protocol.C2SBuddyWingAddStarRequest request,
        global::System.Action<global::protocol.C2SBuddyWingAddStarResponse> done) {
    }

    /// <summary>
    /// Signature: void WingUpImprove(C2SBuddyWingUpImproveRequest request,
    ///     Action&lt;C2SBuddyWingUpImproveResponse&gt; done)
    /// </summary>
    public virtual void WingUpImprove(IRpcController controller,
        global::protocol.C2SBuddyWingUpImproveRequest request,
        global::System.Action<global::protocol.C2SBuddyWingUpImproveResponse> done) {
    }

    /// <summary>
    /// Signature: void HideWing(C2SBuddyHideWingRequest request,
    ///     Action&lt;C2SBuddyHideWingResponse&gt; done)
    /// </summary>
    public virtual void HideWing(IRpcController controller,
        global::protocol.C2SBuddyHideWingRequest request,
        global::System.Action<global::protocol.C2SBuddyHideWingResponse> done) {
    }

    /// <summary>
    /// Signature: void DecomposeWing(C2SBuddyDecomposeWingRequest request,
    ///     Action&lt;C2SBuddyDecomposeWingResponse&gt; done)
    /// </summary>
    public virtual void DecomposeWing(IRpcController controller,
        global::protocol.C2SBuddyDecomposeWingRequest request,
        global::System.Action<global::protocol.C2SBuddyDecomposeWingResponse> done) {
    }

    /// <summary>
    /// Signature: void ResetWing(C2SBuddyResetWingRequest request,
    ///     Action&lt;C2SBuddyResetWingResponse&gt; done)
    /// </summary>
    public virtual void ResetWing(IRpcController controller,
        global::protocol.C2SBuddyResetWingRequest request,
        global::System.Action<global::protocol.C2SBuddyResetWingResponse> done) {
    }

    /// <summary>
    /// Signature: void WingSkillLevelup(C2SWingSkillLevelupRequest request,
    ///     Action&lt;C2SWingSkillLevelupResponse&gt; done)
    /// </summary>
    public virtual void WingSkillLevelup(IRpcController controller,
        global::protocol.C2SWingSkillLevelupRequest request,
        global::System.Action<global::protocol.C2SWingSkillLevelupResponse> done) {
    }

    /// <summary>
    /// Signature: void CampBookInfo(C2SCampBookInfoRequest request,
    ///     Action&lt;C2SCampBookInfoResponse&gt; done)
    /// </summary>
    public virtual void CampBookInfo(IRpcController controller,
        global::protocol.C2SCampBookInfoRequest request,
        global::System.Action<global::protocol.C2SCampBookInfoResponse> done) {
    }

    /// <summary>
    /// Signature: void CampBookActive(C2SCampBookActiveRequest request,
    ///     Action&lt;C2SCampBookActiveResponse&gt; done)
    /// </summary>
    public virtual void CampBookActive(IRpcController controller,
        global::protocol.C2SCampBookActiveRequest request,
        global::System.Action<global::protocol.C2SCampBookActiveResponse> done) {
    }

    /// <summary>
    /// Signature: void CampBookUpGrade(C2SCampBookUpGradeRequest request,
    ///     Action&lt;C2SCampBookUpGradeResponse&gt; done)
    /// </summary>
    public virtual void CampBookUpGrade(IRpcController controller,
        global::protocol.C2SCampBookUpGradeRequest request,
        global::System.Action<global::protocol.C2SCampBookUpGradeResponse> done) {
    }

    /// <summary>
    /// Signature: void CampBookNtf(S2CCampBookNtf request,
    ///     Action&lt;Void&gt; done)
    /// </summary>
    public virtual void CampBookNtf(IRpcController controller,
        global::protocol.S2CCampBookNtf request,
        global::System.Action<global::protocol.Void> done) {
    }

    /// <summary>
    /// Signature: void SelectBuddyTalentSkill(C2SSelectBuddyTalentSkillRequest request,
    ///     Action&lt;C2SSelectBuddyTalentSkillResponse&gt; done)
    /// </summary>
    public virtual void SelectBuddyTalentSkill(IRpcController controller,
        global::protocol.C2SSelectBuddyTalentSkillRequest request,
        global::System.Action<global::protocol.C2SSelectBuddyTalentSkillResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyTalentSkillData(C2SBuddyTalentSkillDataRequest request,
    ///     Action&lt;C2SBuddyTalentSkillDataResponse&gt; done)
    /// </summary>
    public virtual void BuddyTalentSkillData(IRpcController controller,
        global::protocol.C2SBuddyTalentSkillDataRequest request,
        global::System.Action<global::protocol.C2SBuddyTalentSkillDataResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyLevelUp(C2SBuddyLevelUpRequest request,
    ///     Action&lt;C2SBuddyLevelUpResponse&gt; done)
    /// </summary>
    public virtual void BuddyLevelUp(IRpcController controller,
        global::protocol.C2SBuddyLevelUpRequest request,
        global::System.Action<global::protocol.C2SBuddyLevelUpResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyTierUp(C2SBuddyTierUpRequest request,
    ///     Action&lt;C2SBuddyTierUpResponse&gt; done)
    /// </summary>
    public virtual void BuddyTierUp(IRpcController controller,
        global::protocol.C2SBuddyTierUpRequest request,
        global::System.Action<global::protocol.C2SBuddyTierUpResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyInfo(C2SBuddyInfoRequest request,
    ///     Action&lt;C2SBuddyInfoResponse&gt; done)
    /// </summary>
    public virtual void BuddyInfo(IRpcController controller,
        global::protocol.C2SBuddyInfoRequest request,
        global::System.Action<global::protocol.C2SBuddyInfoResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyInfoNtf(S2CBuddyInfoNtf request,
    ///     Action&lt;Void&gt; done)
    /// </summary>
    public virtual void BuddyInfoNtf(IRpcController controller,
        global::protocol.S2CBuddyInfoNtf request,
        global::System.Action<global::protocol.Void> done) {
    }

    /// <summary>
    /// Signature: void ClickBuddy(C2SClickBuddyRequest request,
    ///     Action&lt;C2SClickBuddyResponse&gt; done)
    /// </summary>
    public virtual void ClickBuddy(IRpcController controller,
        global::protocol.C2SClickBuddyRequest request,
        global::System.Action<global::protocol.C2SClickBuddyResponse> done) {
    }

    /// <summary>
    /// Signature: void ClickBuddyLiLian(C2SBuddyClickLiLianRequest request,
    ///     Action&lt;C2SBuddyClickLiLianResponse&gt; done)
    /// </summary>
    public virtual void ClickBuddyLiLian(IRpcController controller,
        global::protocol.C2SBuddyClickLiLianRequest request,
        global::System.Action<global::protocol.C2SBuddyClickLiLianResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyOneKeySkillLevelUp(C2SBuddyOneKeySkillLevelUpRequest request,
    ///     Action&lt;C2SBuddyOneKeySkillLevelUpResponse&gt; done)
    /// </summary>
    public virtual void BuddyOneKeySkillLevelUp(IRpcController controller,
        global::protocol.C2SBuddyOneKeySkillLevelUpRequest request,
        global::System.Action<global::protocol.C2SBuddyOneKeySkillLevelUpResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyGetBreakStateTaskReward(C2SBuddyGetBreakStateTaskRewardRequest request,
    ///     Action&lt;C2SBuddyGetBreakStateTaskRewardResponse&gt; done)
    /// </summary>
    public virtual void BuddyGetBreakStateTaskReward(IRpcController controller,
        global::protocol.C2SBuddyGetBreakStateTaskRewardRequest request,
        global::System.Action<global::protocol.C2SBuddyGetBreakStateTaskRewardResponse> done) {
    }

    /// <summary>
    /// Signature: void DemonPutOn(C2SBuddyDemonPutOnRequest request,
    ///     Action&lt;C2SBuddyDemonPutOnResponse&gt; done)
    /// </summary>
    public virtual void DemonPutOn(IRpcController controller,
        global::protocol.C2SBuddyDemonPutOnRequest request,
        global::System.Action<global::protocol.C2SBuddyDemonPutOnResponse> done) {
    }

    /// <summary>
    /// Signature: void DemonPutDown(C2SBuddyDemonPutDownRequest request,
    ///     Action&lt;C2SBuddyDemonPutDownResponse&gt; done)
    /// </summary>
    public virtual void DemonPutDown(IRpcController controller,
        global::protocol.C2SBuddyDemonPutDownRequest request,
        global::System.Action<global::protocol.C2SBuddyDemonPutDownResponse> done) {
    }

    /// <summary>
    /// Signature: void AssistanceUpdate(C2SBuddyAssistanceUpdateRequest request,
    ///     Action&lt;C2SBuddyAssistanceUpdateResponse&gt; done)
    /// </summary>
    public virtual void AssistanceUpdate(IRpcController controller,
        global::protocol.C2SBuddyAssistanceUpdateRequest request,
        global::System.Action<global::protocol.C2SBuddyAssistanceUpdateResponse> done) {
    }

    /// <summary>
    /// Signature: void BuddyPutOnInfo(C2SBuddyPutOnInfoRequest request,
    ///     Action&lt;C2SBuddyPutOnInfoResponse&gt; done)
    /// </summary>
    public virtual void BuddyPutOnInfo(IRpcController controller,
        global::protocol.C2SBuddyPutOnInfoRequest request,
        global::System.Action<global::protocol.C2SBuddyPutOnInfoResponse> done) {
    }

    /// <summary>
    /// Runs one incoming call by method_index. Each case uses an explicit C# reference cast on
    /// request, so a message of the wrong type throws InvalidCastException before any handler code
    /// runs, while a null request passes through as null. The untyped done goes through
    /// RpcUtil.SpecializeCallback with the handler's response type, so each handler receives a
    /// callback typed for its own response message. Which handler runs depends only on the index,
    /// not on the runtime type of request.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller,
        pb::IExtensible request, global::System.Action<pb::IExtensible> done) {
      // method_index is a uint, so there is no negative case. The valid values are 0 to 39, and
      // every case ends in break, so exactly one handler runs per call.
      switch(method_index) {
        // Worked example: CallMethod(0, c, msg, d) casts msg to C2SBuddyListRequest and calls
        // BuddyList(c, request, typed d), where typed d is the result of SpecializeCallback for
        // C2SBuddyListResponse. GetRequestPrototype(0) and GetResponsePrototype(0) name these same
        // two types, which keeps the three switches in step.
        case 0:
          BuddyList(controller,
              (global::protocol.C2SBuddyListRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyListResponse>(done));
          break;
        // Index 1 pairs C2SBuddySkillListRequest with C2SBuddySkillListResponse. The same request
        // type is created for index 1 in GetRequestPrototype, so a message built from that
        // prototype always passes this cast.
        case 1:
          BuddySkillList(controller,
              (global::protocol.C2SBuddySkillListRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddySkillListResponse>(done));
          break;
        // Index 2 goes to BuyBuddy. The method name differs from the message names
        // (C2SBuddyBuyRequest and Response), so match cases by the types in the cast, not by the
        // handler name.
        case 2:
          BuyBuddy(controller,
              (global::protocol.C2SBuddyBuyRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyBuyResponse>(done));
          break;
        // Index 3 sends C2SBuddyRecruitRequest to BuddyRecruit. Recruiting and buying are separate
        // indices, 3 and 2, each with its own request and response types.
        case 3:
          BuddyRecruit(controller,
              (global::protocol.C2SBuddyRecruitRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyRecruitResponse>(done));
          break;
        // Index 4 is the single-skill level-up, distinct from the one-key variant at index 34. The
        // two cast to different request types, so passing the wrong one throws at the cast.
        case 4:
          BuddySkillLevelup(controller,
              (global::protocol.C2SBuddySkillLevelUpRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddySkillLevelUpResponse>(done));
          break;
        // Index 5 casts to C2SBuddyBuySkillPointRequest and calls BuySkillPoint. The index and the
        // types must line up with case 5 in both prototype switches.
        case 5:
          BuySkillPoint(controller,
              (global::protocol.C2SBuddyBuySkillPointRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyBuySkillPointResponse>(done));
          break;
        // Indices 6 and 7 both concern fashion but take different request types, DressFashion and
        // FashionShowHide. A request built for index 6 would fail the cast at index 7.
        case 6:
          BuddyDressFashion(controller,
              (global::protocol.C2SBuddyDressFashionRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyDressFashionResponse>(done));
          break;
        case 7:
          BuddyFashionShowHide(controller,
              (global::protocol.C2SBuddyFashionShowHideRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyFashionShowHideResponse>(done));
          break;
        // Indices 8 and 9 call BuddyAddStar and BuddyBreakthrough. GetRequestPrototype(9) returns
        // C2SBuddyBreakthroughRequest, the exact type cast here, so an index-9 message built from
        // that prototype always passes the cast.
        case 8:
          BuddyAddStar(controller,
              (global::protocol.C2SBuddyAddStarRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyAddStarResponse>(done));
          break;
        case 9:
          BuddyBreakthrough(controller,
              (global::protocol.C2SBuddyBreakthroughRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyBreakthroughResponse>(done));
          break;
        // Indices 10 to 13 are the first assistance group: Info, Active, On and Down. A fifth
        // assistance call, AssistanceUpdate, sits at index 38, so the group is not contiguous in
        // the numbering.
        case 10:
          AssistanceInfo(controller,
              (global::protocol.C2SBuddyAssistanceInfoRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyAssistanceInfoResponse>(done));
          break;
        case 11:
          AssistanceActive(controller,
              (global::protocol.C2SBuddyAssistanceActiveRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyAssistanceActiveResponse>(done));
          break;
        // Index 12 calls AssistanceOn with C2SBuddyAssistanceOnRequest. Index 13 takes a different
        // request type, so the two are not interchangeable even though they look like a pair.
        case 12:
          AssistanceOn(controller,
              (global::protocol.C2SBuddyAssistanceOnRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyAssistanceOnResponse>(done));
          break;
        case 13:
          AssistanceDown(controller,
              (global::protocol.C2SBuddyAssistanceDownRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyAssistanceDownResponse>(done));
          break;
        // Indices 14 to 21 form the wing group. Worked example: method_index 14 casts to
        // C2SBuddyPutOnWingRequest and calls WingPutOn. Note that the handler name puts Wing first
        // while the message name puts it last.
        case 14:
          WingPutOn(controller,
              (global::protocol.C2SBuddyPutOnWingRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyPutOnWingResponse>(done));
          break;
        case 15:
          WingPutDown(controller,
              (global::protocol.C2SBuddyPutDownWingRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyPutDownWingResponse>(done));
          break;
        // Index 16 adds a star to a wing and is a separate call from BuddyAddStar at index 8, with
        // its own C2SBuddyWingAddStarRequest type.
        case 16:
          WingAddStar(controller,
              (global::protocol.C2SBuddyWingAddStarRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyWingAddStarResponse>(done));
          break;
        case 17:
          WingUpImprove(controller,
              (global::protocol.C2SBuddyWingUpImproveRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyWingUpImproveResponse>(done));
          break;
        // Indices 18 to 20 call HideWing, DecomposeWing and ResetWing. Each has its own request
        // and response types, so a handler override must take exactly the type cast here.
        case 18:
          HideWing(controller,
              (global::protocol.C2SBuddyHideWingRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyHideWingResponse>(done));
          break;
        case 19:
          DecomposeWing(controller,
              (global::protocol.C2SBuddyDecomposeWingRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyDecomposeWingResponse>(done));
          break;
        case 20:
          ResetWing(controller,
              (global::protocol.C2SBuddyResetWingRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyResetWingResponse>(done));
          break;
        // Index 21's request type is C2SWingSkillLevelupRequest, without the Buddy prefix the
        // other wing messages carry. The cast and both prototype switches use that exact name.
        case 21:
          WingSkillLevelup(controller,
              (global::protocol.C2SWingSkillLevelupRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SWingSkillLevelupResponse>(done));
          break;
        // Indices 22 to 25 form the camp book group. Indices 22 to 24 are ordinary request and
        // response pairs, while index 25 differs, as noted below.
        case 22:
          CampBookInfo(controller,
              (global::protocol.C2SCampBookInfoRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SCampBookInfoResponse>(done));
          break;
        case 23:
          CampBookActive(controller,
              (global::protocol.C2SCampBookActiveRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SCampBookActiveResponse>(done));
          break;
        case 24:
          CampBookUpGrade(controller,
              (global::protocol.C2SCampBookUpGradeRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SCampBookUpGradeResponse>(done));
          break;
        // Index 25 takes an S2CCampBookNtf instead of a C2S request. Its callback is specialized
        // to protocol.Void, matching the Void that GetResponsePrototype returns for 25, so it
        // carries no payload fields back.
        case 25:
          CampBookNtf(controller,
              (global::protocol.S2CCampBookNtf) request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        // Index 26 calls SelectBuddyTalentSkill, and index 27 calls BuddyTalentSkillData. The
        // request type for 26 starts with C2SSelectBuddy, not C2SBuddy, and the cast must use that
        // exact name.
        case 26:
          SelectBuddyTalentSkill(controller,
              (global::protocol.C2SSelectBuddyTalentSkillRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SSelectBuddyTalentSkillResponse>(done));
          break;
        case 27:
          BuddyTalentSkillData(controller,
              (global::protocol.C2SBuddyTalentSkillDataRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyTalentSkillDataResponse>(done));
          break;
        // Indices 28 and 29 call BuddyLevelUp and BuddyTierUp. Each has its own request and
        // response pair in all three switches.
        case 28:
          BuddyLevelUp(controller,
              (global::protocol.C2SBuddyLevelUpRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyLevelUpResponse>(done));
          break;
        case 29:
          BuddyTierUp(controller,
              (global::protocol.C2SBuddyTierUpRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyTierUpResponse>(done));
          break;
        // Index 30 requests buddy info through C2SBuddyInfoRequest, and index 31 next to it is the
        // notification form of the same data.
        case 30:
          BuddyInfo(controller,
              (global::protocol.C2SBuddyInfoRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyInfoResponse>(done));
          break;
        // Index 31 is the second and last notification case. It casts to S2CBuddyInfoNtf and
        // specializes done to protocol.Void, as index 25 does, so only 25 and 31 break the C2S
        // request and response pattern.
        case 31:
          BuddyInfoNtf(controller,
              (global::protocol.S2CBuddyInfoNtf) request,
              RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        // Indices 32 and 33 call ClickBuddy and ClickBuddyLiLian. The request type for 33 is
        // C2SBuddyClickLiLianRequest, with the words in a different order from the handler name.
        case 32:
          ClickBuddy(controller,
              (global::protocol.C2SClickBuddyRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SClickBuddyResponse>(done));
          break;
        case 33:
          ClickBuddyLiLian(controller,
              (global::protocol.C2SBuddyClickLiLianRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyClickLiLianResponse>(done));
          break;
        // Index 34 is the one-key skill level-up. It has request and response types separate from
        // index 4, so the two handlers can be overridden independently.
        case 34:
          BuddyOneKeySkillLevelUp(controller,
              (global::protocol.C2SBuddyOneKeySkillLevelUpRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyOneKeySkillLevelUpResponse>(done));
          break;
        // Index 35 calls BuddyGetBreakStateTaskReward with the request type of the same name.
        case 35:
          BuddyGetBreakStateTaskReward(controller,
              (global::protocol.C2SBuddyGetBreakStateTaskRewardRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyGetBreakStateTaskRewardResponse>(done));
          break;
        // Indices 36 and 37 call DemonPutOn and DemonPutDown, parallel to the wing put-on and
        // put-down calls at 14 and 15 but with their own Demon message types.
        case 36:
          DemonPutOn(controller,
              (global::protocol.C2SBuddyDemonPutOnRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyDemonPutOnResponse>(done));
          break;
        case 37:
          DemonPutDown(controller,
              (global::protocol.C2SBuddyDemonPutDownRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyDemonPutDownResponse>(done));
          break;
        // Index 38 calls AssistanceUpdate. It belongs with the assistance calls at 10 to 13 but
        // has its own index at the end of the numbering.
        case 38:
          AssistanceUpdate(controller,
              (global::protocol.C2SBuddyAssistanceUpdateRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyAssistanceUpdateResponse>(done));
          break;
        // Index 39 is the highest valid index. Adding a method means adding a case 40 here and in
        // both prototype switches, or the default branch will throw for it.
        case 39:
          BuddyPutOnInfo(controller,
              (global::protocol.C2SBuddyPutOnInfoRequest) request,
              RpcUtil.SpecializeCallback<global::protocol.C2SBuddyPutOnInfoResponse>(done));
          break;
        // Any index above 39 ends up here. No handler runs and done is never passed on, so the
        // caller gets an exception and no callback.
        default:
          // The InvalidOperationException is thrown to the caller of CallMethod. Nothing in this
          // method catches it.
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Returns a new, empty request message for method_index, using the same numbering as
    /// CallMethod. Each call creates a fresh object, so callers can fill or deserialize into it
    /// without affecting other calls. The type returned for index N is the type that CallMethod
    /// casts to for N, which is what lets a message built from this prototype pass that cast.
    /// </summary>
    public override pb::IExtensible GetRequestPrototype(uint method_index) {
      // Valid indices run 0 to 39, and every case returns directly, so no case falls through to
      // the next.
      switch(method_index) {
        // Worked example: index 0 returns new C2SBuddyListRequest(), the type CallMethod's case 0
        // casts to before calling BuddyList.
        case 0:
          return new global::protocol.C2SBuddyListRequest();
        case 1:
          return new global::protocol.C2SBuddySkillListRequest();
        case 2:
          return new global::protocol.C2SBuddyBuyRequest();
        case 3:
          return new global::protocol.C2SBuddyRecruitRequest();
        case 4:
          return new global::protocol.C2SBuddySkillLevelUpRequest();
        case 5:
          return new global::protocol.C2SBuddyBuySkillPointRequest();
        // Index 6 returns C2SBuddyDressFashionRequest and index 7 returns
        // C2SBuddyFashionShowHideRequest, matching the casts at the same indices in CallMethod.
        case 6:
          return new global::protocol.C2SBuddyDressFashionRequest();
        case 7:
          return new global::protocol.C2SBuddyFashionShowHideRequest();
        case 8:
          return new global::protocol.C2SBuddyAddStarRequest();
        case 9:
          return new global::protocol.C2SBuddyBreakthroughRequest();
        case 10:
          return new global::protocol.C2SBuddyAssistanceInfoRequest();
        case 11:
          return new global::protocol.C2SBuddyAssistanceActiveRequest();
        case 12:
          return new global::protocol.C2SBuddyAssistanceOnRequest();
        // Index 13 closes the first assistance group. The assistance update request is created at
        // index 38, not here.
        case 13:
          return new global::protocol.C2SBuddyAssistanceDownRequest();
        // The wing put-on request type is C2SBuddyPutOnWingRequest, matching CallMethod's case 14
        // and the response created at case 14 in GetResponsePrototype.
        case 14:
          return new global::protocol.C2SBuddyPutOnWingRequest();
        case 15:
          return new global::protocol.C2SBuddyPutDownWingRequest();
        case 16:
          return new global::protocol.C2SBuddyWingAddStarRequest();
        case 17:
          return new global::protocol.C2SBuddyWingUpImproveRequest();
        case 18:
          return new global::protocol.C2SBuddyHideWingRequest();
        case 19:
          return new global::protocol.C2SBuddyDecomposeWingRequest();
        case 20:
          return new global::protocol.C2SBuddyResetWingRequest();
        // Index 21 returns C2SWingSkillLevelupRequest, without the Buddy prefix, so it matches
        // CallMethod's cast for 21 exactly.
        case 21:
          return new global::protocol.C2SWingSkillLevelupRequest();
        case 22:
          return new global::protocol.C2SCampBookInfoRequest();
        case 23:
          return new global::protocol.C2SCampBookActiveRequest();
        case 24:
          return new global::protocol.C2SCampBookUpGradeRequest();
        // Index 25 returns the notification type S2CCampBookNtf, not a C2S request, so an index-25
        // message is read as a notification and passes to CampBookNtf.
        case 25:
          return new global::protocol.S2CCampBookNtf();
        case 26:
          return new global::protocol.C2SSelectBuddyTalentSkillRequest();
        case 27:
          return new global::protocol.C2SBuddyTalentSkillDataRequest();
        case 28:
          return new global::protocol.C2SBuddyLevelUpRequest();
        case 29:
          return new global::protocol.C2SBuddyTierUpRequest();
        case 30:
          return new global::protocol.C2SBuddyInfoRequest();
        // Index 31 likewise returns S2CBuddyInfoNtf. Together with 25, these are the only two
        // request prototypes that are not C2S messages.
        case 31:
          return new global::protocol.S2CBuddyInfoNtf();
        case 32:
          return new global::protocol.C2SClickBuddyRequest();
        case 33:
          return new global::protocol.C2SBuddyClickLiLianRequest();
        case 34:
          return new global::protocol.C2SBuddyOneKeySkillLevelUpRequest();
        case 35:
          return new global::protocol.C2SBuddyGetBreakStateTaskRewardRequest();
        case 36:
          return new global::protocol.C2SBuddyDemonPutOnRequest();
        case 37:
          return new global::protocol.C2SBuddyDemonPutDownRequest();
        case 38:
          return new global::protocol.C2SBuddyAssistanceUpdateRequest();
        // Index 39 is the last valid case. A new method needs a new case here with the same index
        // as in CallMethod and GetResponsePrototype.
        case 39:
          return new global::protocol.C2SBuddyPutOnInfoRequest();
        // An index above 39 throws here rather than returning null, so a caller never receives a
        // missing prototype for an unknown index.
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Returns a new, empty response message for method_index. The type matches the one CallMethod
    /// specializes done to for the same index, so a response built from this prototype has the type
    /// that index's handler callback takes. Each call builds a new object, so no prototype is
    /// shared between calls.
    /// </summary>
    public override pb::IExtensible GetResponsePrototype(uint method_index) {
      // This switch uses the same 0 to 39 numbering and the same default throw as the two switches
      // above.
      switch(method_index) {
        // Worked example: index 0 gives C2SBuddyListResponse, the type BuddyList's done callback
        // takes after SpecializeCallback in CallMethod's case 0.
        case 0:
          return new global::protocol.C2SBuddyListResponse();
        case 1:
          return new global::protocol.C2SBuddySkillListResponse();
        case 2:
          return new global::protocol.C2SBuddyBuyResponse();
        case 3:
          return new global::protocol.C2SBuddyRecruitResponse();
        case 4:
          return new global::protocol.C2SBuddySkillLevelUpResponse();
        case 5:
          return new global::protocol.C2SBuddyBuySkillPointResponse();
        case 6:
          return new global::protocol.C2SBuddyDressFashionResponse();
        case 7:
          return new global::protocol.C2SBuddyFashionShowHideResponse();
        case 8:
          return new global::protocol.C2SBuddyAddStarResponse();
        case 9:
          // Index 9 returns C2SBuddyBreakthroughResponse, paired with the
          // C2SBuddyBreakthroughRequest at index 9 in GetRequestPrototype.
          return new global::protocol.C2SBuddyBreakthroughResponse();
        case 10:
          return new global::protocol.C2SBuddyAssistanceInfoResponse();
        case 11:
          return new global::protocol.C2SBuddyAssistanceActiveResponse();
        case 12:
          return new global::protocol.C2SBuddyAssistanceOnResponse();
        case 13:
          return new global::protocol.C2SBuddyAssistanceDownResponse();
        case 14:
          // The wing group runs from here (14) to 21, each response pairing one to one with the
          // request at the same index in GetRequestPrototype.
          return new global::protocol.C2SBuddyPutOnWingResponse();
        case 15:
          return new global::protocol.C2SBuddyPutDownWingResponse();
        case 16:
          return new global::protocol.C2SBuddyWingAddStarResponse();
        case 17:
          return new global::protocol.C2SBuddyWingUpImproveResponse();
        case 18:
          return new global::protocol.C2SBuddyHideWingResponse();
        case 19:
          return new global::protocol.C2SBuddyDecomposeWingResponse();
        case 20:
          // Index 20 returns C2SBuddyResetWingResponse, the type ResetWing's callback is
          // specialized to in CallMethod.
          return new global::protocol.C2SBuddyResetWingResponse();
        case 21:
          return new global::protocol.C2SWingSkillLevelupResponse();
        case 22:
          return new global::protocol.C2SCampBookInfoResponse();
        case 23:
          return new global::protocol.C2SCampBookActiveResponse();
        case 24:
          return new global::protocol.C2SCampBookUpGradeResponse();
        // The notification at index 25 answers with protocol.Void, the type CallMethod specializes
        // done to for CampBookNtf.
        case 25:
          return new global::protocol.Void();
        case 26:
          return new global::protocol.C2SSelectBuddyTalentSkillResponse();
        case 27:
          return new global::protocol.C2SBuddyTalentSkillDataResponse();
        case 28:
          return new global::protocol.C2SBuddyLevelUpResponse();
        case 29:
          return new global::protocol.C2SBuddyTierUpResponse();
        case 30:
          return new global::protocol.C2SBuddyInfoResponse();
        // Index 31 also answers with protocol.Void, so a caller that reads the response type
        // cannot tell 25 and 31 apart by it.
        case 31:
          return new global::protocol.Void();
        case 32:
          return new global::protocol.C2SClickBuddyResponse();
        case 33:
          return new global::protocol.C2SBuddyClickLiLianResponse();
        case 34:
          return new global::protocol.C2SBuddyOneKeySkillLevelUpResponse();
        case 35:
          return new global::protocol.C2SBuddyGetBreakStateTaskRewardResponse();
        case 36:
          return new global::protocol.C2SBuddyDemonPutOnResponse();
        case 37:
          return new global::protocol.C2SBuddyDemonPutDownResponse();
        case 38:
          return new global::protocol.C2SBuddyAssistanceUpdateResponse();
        // Index 39 returns C2SBuddyPutOnInfoResponse, the last valid case, matching case 39 in the
        // other two switches.
        case 39:
          return new global::protocol.C2SBuddyPutOnInfoResponse();
        // Throws for any index above 39, like the other two switches, so an unknown index fails
        // the same way whether the request, the response or the call is looked up.
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }
    /// <summary>
    /// Builds the calling-side counterpart of this service over the given channel. Each call
    /// returns a new stub, so stubs over different channels do not share state through this method.
    /// </summary>
    public static C2SBuddyService_Stub CreateStub(
        IRpcChannel channel) {
      // The channel is handed straight to the stub's constructor, with no check here. A null
      // channel goes through unchanged.
      return new C2SBuddyService_Stub(channel);
    }
  }
  #endregion
}
