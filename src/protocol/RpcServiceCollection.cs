/*
 * Client-side proxies and a server-side dispatch base for numbered RPC services that exchange
 * protobuf messages over an IRpcChannel. Each stub method builds an empty response of the matching
 * type and passes it to channel.CallMethod, together with the inherited service_index, a fixed
 * method index and a callback adapted by RpcUtil.GeneralizeCallback. C2SMatrixService works in the
 * other direction. Its CallMethod takes a method index, casts the untyped request to the concrete
 * type and calls the matching virtual method, and its two prototype methods return empty request
 * and response messages for the same index. The method index of each operation must be identical
 * in the stub, in the dispatch switch and in both prototype switches, or a call will reach the
 * wrong handler or fail its cast. C2SMatrixService.CreateStub is how callers obtain a matrix proxy
 * bound to a channel.
 */
using System;
using ProtoBuf;

namespace protocol
{
	/// <summary>
	/// Proxy that overrides each operation of C2SBuddyService so that it is sent through the
	/// channel instead of handled locally. The methods use the contiguous indices 0 to 39, in
	/// declaration order, and the receiving side must use the same numbering under the same
	/// service_index.
	/// </summary>
	public class C2SBuddyService_Stub : C2SBuddyService
	{
		/// <summary>
		/// Set once by the constructor and used by every call, so each request from this stub goes
		/// out on the same channel.
		/// </summary>
		private readonly IRpcChannel channel;
		/// <summary>
		/// The channel is stored without a check; if it is null, the constructor succeeds and the
		/// first method call throws NullReferenceException.
		/// </summary>
		public C2SBuddyService_Stub (IRpcChannel channel)
		{
			this.channel = channel;
		}
		/// <summary>
		/// Returns the same instance the stub sends through, so code holding only the stub can
		/// reach its channel.
		/// </summary>
		public IRpcChannel Channel {
			get {
				return this.channel;
			}
		}
		/// <summary>
		/// Pattern shared by every stub method: a hard-coded index selects the operation, and a
		/// response object is created for this call only. That object is given to the channel and
		/// also bound into the callback, so done receives the same typed instance.
		/// </summary>
		public override void BuddyList (IRpcController controller, C2SBuddyListRequest request, global::System.Action<global::protocol.C2SBuddyListResponse> done)
		{
			// Index 0 is the position of BuddyList on the receiving side; changing it sends the
			// request to a different handler.
			uint method_index = 0;
			// A new response for each call means two calls made in parallel never write into the
			// same object.
			C2SBuddyListResponse response = new C2SBuddyListResponse ();
			// The generic argument is the concrete request type; the response type reaches the
			// channel only through the response object and the callback built from it.
			channel.CallMethod<protocol.C2SBuddyListRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 1; same sequence as BuddyList, with skill-list message types.
		/// </summary>
		public override void BuddySkillList (IRpcController controller, C2SBuddySkillListRequest request, global::System.Action<global::protocol.C2SBuddySkillListResponse> done)
		{
			uint method_index = 1;
			C2SBuddySkillListResponse response = new C2SBuddySkillListResponse ();
			channel.CallMethod<protocol.C2SBuddySkillListRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 2; the request type C2SBuddyBuyRequest differs from the method name BuyBuddy, so
		/// the message pairing has to be checked by type and not by name.
		/// </summary>
		public override void BuyBuddy (IRpcController controller, C2SBuddyBuyRequest request, global::System.Action<global::protocol.C2SBuddyBuyResponse> done)
		{
			uint method_index = 2;
			C2SBuddyBuyResponse response = new C2SBuddyBuyResponse ();
			channel.CallMethod<protocol.C2SBuddyBuyRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuddyRecruit (IRpcController controller, C2SBuddyRecruitRequest request, global::System.Action<global::protocol.C2SBuddyRecruitResponse> done)
		{
			uint method_index = 3;
			C2SBuddyRecruitResponse response = new C2SBuddyRecruitResponse ();
			channel.CallMethod<protocol.C2SBuddyRecruitRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 4; the method name writes "Levelup" while the message types write "LevelUp".
		/// </summary>
		public override void BuddySkillLevelup (IRpcController controller, C2SBuddySkillLevelUpRequest request, global::System.Action<global::protocol.C2SBuddySkillLevelUpResponse> done)
		{
			uint method_index = 4;
			C2SBuddySkillLevelUpResponse response = new C2SBuddySkillLevelUpResponse ();
			channel.CallMethod<protocol.C2SBuddySkillLevelUpRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuySkillPoint (IRpcController controller, C2SBuddyBuySkillPointRequest request, global::System.Action<global::protocol.C2SBuddyBuySkillPointResponse> done)
		{
			uint method_index = 5;
			C2SBuddyBuySkillPointResponse response = new C2SBuddyBuySkillPointResponse ();
			channel.CallMethod<protocol.C2SBuddyBuySkillPointRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 6 begins a group of display-related calls (6 and 7) that follow the same
		/// forwarding pattern.
		/// </summary>
		public override void BuddyDressFashion (IRpcController controller, C2SBuddyDressFashionRequest request, global::System.Action<global::protocol.C2SBuddyDressFashionResponse> done)
		{
			uint method_index = 6;
			C2SBuddyDressFashionResponse response = new C2SBuddyDressFashionResponse ();
			channel.CallMethod<protocol.C2SBuddyDressFashionRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuddyFashionShowHide (IRpcController controller, C2SBuddyFashionShowHideRequest request, global::System.Action<global::protocol.C2SBuddyFashionShowHideResponse> done)
		{
			uint method_index = 7;
			C2SBuddyFashionShowHideResponse response = new C2SBuddyFashionShowHideResponse ();
			channel.CallMethod<protocol.C2SBuddyFashionShowHideRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuddyAddStar (IRpcController controller, C2SBuddyAddStarRequest request, global::System.Action<global::protocol.C2SBuddyAddStarResponse> done)
		{
			uint method_index = 8;
			C2SBuddyAddStarResponse response = new C2SBuddyAddStarResponse ();
			channel.CallMethod<protocol.C2SBuddyAddStarRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuddyBreakthrough (IRpcController controller, C2SBuddyBreakthroughRequest request, global::System.Action<global::protocol.C2SBuddyBreakthroughResponse> done)
		{
			uint method_index = 9;
			C2SBuddyBreakthroughResponse response = new C2SBuddyBreakthroughResponse ();
			channel.CallMethod<protocol.C2SBuddyBreakthroughRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Indices 10 to 13 are the assistance operations; index 38, AssistanceUpdate, belongs with
		/// them but comes much later in the numbering.
		/// </summary>
		public override void AssistanceInfo (IRpcController controller, C2SBuddyAssistanceInfoRequest request, global::System.Action<global::protocol.C2SBuddyAssistanceInfoResponse> done)
		{
			uint method_index = 10;
			C2SBuddyAssistanceInfoResponse response = new C2SBuddyAssistanceInfoResponse ();
			channel.CallMethod<protocol.C2SBuddyAssistanceInfoRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void AssistanceActive (IRpcController controller, C2SBuddyAssistanceActiveRequest request, global::System.Action<global::protocol.C2SBuddyAssistanceActiveResponse> done)
		{
			uint method_index = 11;
			C2SBuddyAssistanceActiveResponse response = new C2SBuddyAssistanceActiveResponse ();
			channel.CallMethod<protocol.C2SBuddyAssistanceActiveRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void AssistanceOn (IRpcController controller, C2SBuddyAssistanceOnRequest request, global::System.Action<global::protocol.C2SBuddyAssistanceOnResponse> done)
		{
			uint method_index = 12;
			C2SBuddyAssistanceOnResponse response = new C2SBuddyAssistanceOnResponse ();
			channel.CallMethod<protocol.C2SBuddyAssistanceOnRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void AssistanceDown (IRpcController controller, C2SBuddyAssistanceDownRequest request, global::System.Action<global::protocol.C2SBuddyAssistanceDownResponse> done)
		{
			uint method_index = 13;
			C2SBuddyAssistanceDownResponse response = new C2SBuddyAssistanceDownResponse ();
			channel.CallMethod<protocol.C2SBuddyAssistanceDownRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Indices 14 to 21 cover the wing operations. Index 21 uses C2SWingSkillLevelup types,
		/// without the Buddy prefix that the other wing messages have.
		/// </summary>
		public override void WingPutOn (IRpcController controller, C2SBuddyPutOnWingRequest request, global::System.Action<global::protocol.C2SBuddyPutOnWingResponse> done)
		{
			uint method_index = 14;
			C2SBuddyPutOnWingResponse response = new C2SBuddyPutOnWingResponse ();
			channel.CallMethod<protocol.C2SBuddyPutOnWingRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void WingPutDown (IRpcController controller, C2SBuddyPutDownWingRequest request, global::System.Action<global::protocol.C2SBuddyPutDownWingResponse> done)
		{
			uint method_index = 15;
			C2SBuddyPutDownWingResponse response = new C2SBuddyPutDownWingResponse ();
			channel.CallMethod<protocol.C2SBuddyPutDownWingRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void WingAddStar (IRpcController controller, C2SBuddyWingAddStarRequest request, global::System.Action<global::protocol.C2SBuddyWingAddStarResponse> done)
		{
			uint method_index = 16;
			C2SBuddyWingAddStarResponse response = new C2SBuddyWingAddStarResponse ();
			channel.CallMethod<protocol.C2SBuddyWingAddStarRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void WingUpImprove (IRpcController controller, C2SBuddyWingUpImproveRequest request, global::System.Action<global::protocol.C2SBuddyWingUpImproveResponse> done)
		{
			uint method_index = 17;
			C2SBuddyWingUpImproveResponse response = new C2SBuddyWingUpImproveResponse ();
			channel.CallMethod<protocol.C2SBuddyWingUpImproveRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void HideWing (IRpcController controller, C2SBuddyHideWingRequest request, global::System.Action<global::protocol.C2SBuddyHideWingResponse> done)
		{
			uint method_index = 18;
			C2SBuddyHideWingResponse response = new C2SBuddyHideWingResponse ();
			channel.CallMethod<protocol.C2SBuddyHideWingRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void DecomposeWing (IRpcController controller, C2SBuddyDecomposeWingRequest request, global::System.Action<global::protocol.C2SBuddyDecomposeWingResponse> done)
		{
			uint method_index = 19;
			C2SBuddyDecomposeWingResponse response = new C2SBuddyDecomposeWingResponse ();
			channel.CallMethod<protocol.C2SBuddyDecomposeWingRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void ResetWing (IRpcController controller, C2SBuddyResetWingRequest request, global::System.Action<global::protocol.C2SBuddyResetWingResponse> done)
		{
			uint method_index = 20;
			C2SBuddyResetWingResponse response = new C2SBuddyResetWingResponse ();
			channel.CallMethod<protocol.C2SBuddyResetWingRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void WingSkillLevelup (IRpcController controller, C2SWingSkillLevelupRequest request, global::System.Action<global::protocol.C2SWingSkillLevelupResponse> done)
		{
			uint method_index = 21;
			C2SWingSkillLevelupResponse response = new C2SWingSkillLevelupResponse ();
			channel.CallMethod<protocol.C2SWingSkillLevelupRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Indices 22 to 25 cover the camp book operations.
		/// </summary>
		public override void CampBookInfo (IRpcController controller, C2SCampBookInfoRequest request, global::System.Action<global::protocol.C2SCampBookInfoResponse> done)
		{
			uint method_index = 22;
			C2SCampBookInfoResponse response = new C2SCampBookInfoResponse ();
			channel.CallMethod<protocol.C2SCampBookInfoRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void CampBookActive (IRpcController controller, C2SCampBookActiveRequest request, global::System.Action<global::protocol.C2SCampBookActiveResponse> done)
		{
			uint method_index = 23;
			C2SCampBookActiveResponse response = new C2SCampBookActiveResponse ();
			channel.CallMethod<protocol.C2SCampBookActiveRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void CampBookUpGrade (IRpcController controller, C2SCampBookUpGradeRequest request, global::System.Action<global::protocol.C2SCampBookUpGradeResponse> done)
		{
			uint method_index = 24;
			C2SCampBookUpGradeResponse response = new C2SCampBookUpGradeResponse ();
			channel.CallMethod<protocol.C2SCampBookUpGradeRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 25 sends a message of the S2C notification type through this C2S stub and expects
		/// a protocol.Void reply. The reply is still created and bound to done as it is for any
		/// other call.
		/// </summary>
		public override void CampBookNtf (IRpcController controller, S2CCampBookNtf request, global::System.Action<global::protocol.Void> done)
		{
			uint method_index = 25;
			Void response = new Void ();
			channel.CallMethod<protocol.S2CCampBookNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Indices 26 and 27 are the talent-skill operations; 26 uses the C2SSelectBuddyTalentSkill
		/// message types.
		/// </summary>
		public override void SelectBuddyTalentSkill (IRpcController controller, C2SSelectBuddyTalentSkillRequest request, global::System.Action<global::protocol.C2SSelectBuddyTalentSkillResponse> done)
		{
			uint method_index = 26;
			C2SSelectBuddyTalentSkillResponse response = new C2SSelectBuddyTalentSkillResponse ();
			channel.CallMethod<protocol.C2SSelectBuddyTalentSkillRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuddyTalentSkillData (IRpcController controller, C2SBuddyTalentSkillDataRequest request, global::System.Action<global::protocol.C2SBuddyTalentSkillDataResponse> done)
		{
			uint method_index = 27;
			C2SBuddyTalentSkillDataResponse response = new C2SBuddyTalentSkillDataResponse ();
			channel.CallMethod<protocol.C2SBuddyTalentSkillDataRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Indices 28 and 29 are the level and tier operations, each with its own request and
		/// response pair.
		/// </summary>
		public override void BuddyLevelUp (IRpcController controller, C2SBuddyLevelUpRequest request, global::System.Action<global::protocol.C2SBuddyLevelUpResponse> done)
		{
			uint method_index = 28;
			C2SBuddyLevelUpResponse response = new C2SBuddyLevelUpResponse ();
			channel.CallMethod<protocol.C2SBuddyLevelUpRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuddyTierUp (IRpcController controller, C2SBuddyTierUpRequest request, global::System.Action<global::protocol.C2SBuddyTierUpResponse> done)
		{
			uint method_index = 29;
			C2SBuddyTierUpResponse response = new C2SBuddyTierUpResponse ();
			channel.CallMethod<protocol.C2SBuddyTierUpRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuddyInfo (IRpcController controller, C2SBuddyInfoRequest request, global::System.Action<global::protocol.C2SBuddyInfoResponse> done)
		{
			uint method_index = 30;
			C2SBuddyInfoResponse response = new C2SBuddyInfoResponse ();
			channel.CallMethod<protocol.C2SBuddyInfoRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 31 carries the S2CBuddyInfoNtf notification with a Void reply, like index 25. It
		/// has its own index and does not share one with the BuddyInfo query at index 30.
		/// </summary>
		public override void BuddyInfoNtf (IRpcController controller, S2CBuddyInfoNtf request, global::System.Action<global::protocol.Void> done)
		{
			uint method_index = 31;
			Void response = new Void ();
			channel.CallMethod<protocol.S2CBuddyInfoNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void ClickBuddy (IRpcController controller, C2SClickBuddyRequest request, global::System.Action<global::protocol.C2SClickBuddyResponse> done)
		{
			uint method_index = 32;
			C2SClickBuddyResponse response = new C2SClickBuddyResponse ();
			channel.CallMethod<protocol.C2SClickBuddyRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 33; the request type is C2SBuddyClickLiLianRequest while the method is
		/// ClickBuddyLiLian, so the word order in the two names differs.
		/// </summary>
		public override void ClickBuddyLiLian (IRpcController controller, C2SBuddyClickLiLianRequest request, global::System.Action<global::protocol.C2SBuddyClickLiLianResponse> done)
		{
			uint method_index = 33;
			C2SBuddyClickLiLianResponse response = new C2SBuddyClickLiLianResponse ();
			channel.CallMethod<protocol.C2SBuddyClickLiLianRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuddyOneKeySkillLevelUp (IRpcController controller, C2SBuddyOneKeySkillLevelUpRequest request, global::System.Action<global::protocol.C2SBuddyOneKeySkillLevelUpResponse> done)
		{
			uint method_index = 34;
			C2SBuddyOneKeySkillLevelUpResponse response = new C2SBuddyOneKeySkillLevelUpResponse ();
			channel.CallMethod<protocol.C2SBuddyOneKeySkillLevelUpRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void BuddyGetBreakStateTaskReward (IRpcController controller, C2SBuddyGetBreakStateTaskRewardRequest request, global::System.Action<global::protocol.C2SBuddyGetBreakStateTaskRewardResponse> done)
		{
			uint method_index = 35;
			C2SBuddyGetBreakStateTaskRewardResponse response = new C2SBuddyGetBreakStateTaskRewardResponse ();
			channel.CallMethod<protocol.C2SBuddyGetBreakStateTaskRewardRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Indices 36 and 37 are a put-on and put-down pair, the same shape as the wing pair at 14
		/// and 15.
		/// </summary>
		public override void DemonPutOn (IRpcController controller, C2SBuddyDemonPutOnRequest request, global::System.Action<global::protocol.C2SBuddyDemonPutOnResponse> done)
		{
			uint method_index = 36;
			C2SBuddyDemonPutOnResponse response = new C2SBuddyDemonPutOnResponse ();
			channel.CallMethod<protocol.C2SBuddyDemonPutOnRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void DemonPutDown (IRpcController controller, C2SBuddyDemonPutDownRequest request, global::System.Action<global::protocol.C2SBuddyDemonPutDownResponse> done)
		{
			uint method_index = 37;
			C2SBuddyDemonPutDownResponse response = new C2SBuddyDemonPutDownResponse ();
			channel.CallMethod<protocol.C2SBuddyDemonPutDownRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void AssistanceUpdate (IRpcController controller, C2SBuddyAssistanceUpdateRequest request, global::System.Action<global::protocol.C2SBuddyAssistanceUpdateResponse> done)
		{
			uint method_index = 38;
			C2SBuddyAssistanceUpdateResponse response = new C2SBuddyAssistanceUpdateResponse ();
			channel.CallMethod<protocol.C2SBuddyAssistanceUpdateRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 39 is the last buddy index; a new operation added to this service would take index
		/// 40 here and on the receiving side.
		/// </summary>
		public override void BuddyPutOnInfo (IRpcController controller, C2SBuddyPutOnInfoRequest request, global::System.Action<global::protocol.C2SBuddyPutOnInfoResponse> done)
		{
			uint method_index = 39;
			C2SBuddyPutOnInfoResponse response = new C2SBuddyPutOnInfoResponse ();
			channel.CallMethod<protocol.C2SBuddyPutOnInfoRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
	}
	/// <summary>
	/// Base for the receiving side of service 10. Its virtual handlers have empty bodies, so a
	/// handler that is not overridden returns without calling done. The dispatch and prototype
	/// methods below map each method index, 0 to 8, to a handler and its message types.
	/// </summary>
	public class C2SMatrixService : IService
	{
		public C2SMatrixService ()
		{
			// Every instance gets service index 10. C2SMatrixService_Stub calls this constructor
			// implicitly, so its calls are also sent under index 10.
			this.service_index = 10;
		}
		/// <summary>
		/// Index 0 in CallMethod and in both prototype tables; a subclass overrides this method to
		/// handle the request and reply through done.
		/// </summary>
		public virtual void GetMatrix (IRpcController controller, C2SMatrixGetRequest request, global::System.Action<global::protocol.C2SMatrixGetResponse> done)
		{
		}	
		public virtual void GetMatrixFight (IRpcController controller, C2SMatrixGetFightRequest request, global::System.Action<global::protocol.C2SMatrixGetFightResponse> done)
		{
		}	
		public virtual void Select (IRpcController controller, C2SMatrixSelectRequest request, global::System.Action<global::protocol.C2SMatrixSelectResponse> done)
		{
		}	
		public virtual void PutOnBuddy (IRpcController controller, C2SMatrixPutOnBuddyRequest request, global::System.Action<global::protocol.C2SMatrixPutOnBuddyResponse> done)
		{
		}	
		public virtual void ChangeMatrixName (IRpcController controller, C2SMatrixChangeNameRequest request, global::System.Action<global::protocol.C2SMatrixChangeNameResponse> done)
		{
		}	
		public virtual void ChangeCopyTypeMatrix (IRpcController controller, C2SChangeCopyTypeMatrixRequest request, global::System.Action<global::protocol.C2SChangeCopyTypeMatrixResponse> done)
		{
		}	
		/// <summary>
		/// Index 6; the message types UpdateMatrixRequest and UpdateMatrixResponse have no C2S
		/// prefix, and CallMethod and the prototypes use them exactly as written.
		/// </summary>
		public virtual void UpdateMatrix (IRpcController controller, UpdateMatrixRequest request, global::System.Action<global::protocol.UpdateMatrixResponse> done)
		{
		}
		public virtual void EnableMatrix(IRpcController controller, EnableMatrixRequest request, global::System.Action<global::protocol.EnableMatrixResponse> done)
		{
		}
		/// <summary>
		/// Index 8 receives an S2C fight-score notification and replies with protocol.Void, the
		/// same pattern the buddy notifications use.
		/// </summary>
		public virtual void MatrixFightScoreChange (IRpcController controller, S2CMatrixFightScoreNtf request, global::System.Action<global::protocol.Void> done)
		{
		}	
		
		/// <summary>
		/// Routes an incoming call to the handler for method_index. For example, index 4 casts
		/// request to C2SMatrixChangeNameRequest and calls ChangeMatrixName with a callback
		/// specialized to C2SMatrixChangeNameResponse. A request whose runtime type does not match
		/// the cast throws InvalidCastException before any handler runs.
		/// </summary>
		public override void CallMethod (uint method_index, IRpcController controller, IExtensible request, Action<IExtensible> done)
		{
			// The cases must stay in step with GetRequestPrototype, GetResponsePrototype and the
			// stub's method_index values; all four use 0 to 8.
			switch (method_index) {
			case 0:
				// SpecializeCallback<T> adapts the untyped done to the typed Action that the
				// handler expects, with T being the response type for this index.
				this.GetMatrix (controller, (C2SMatrixGetRequest)request, RpcUtil.SpecializeCallback<C2SMatrixGetResponse>(done));
				break;
			case 1:
				this.GetMatrixFight (controller, (C2SMatrixGetFightRequest)request, RpcUtil.SpecializeCallback<C2SMatrixGetFightResponse>(done));
				break;
			case 2:
				this.Select (controller, (C2SMatrixSelectRequest)request, RpcUtil.SpecializeCallback<C2SMatrixSelectResponse>(done));
				break;
			case 3:
				this.PutOnBuddy (controller, (C2SMatrixPutOnBuddyRequest)request, RpcUtil.SpecializeCallback<C2SMatrixPutOnBuddyResponse>(done));
				break;
			case 4:
				this.ChangeMatrixName (controller, (C2SMatrixChangeNameRequest)request, RpcUtil.SpecializeCallback<C2SMatrixChangeNameResponse>(done));
				break;
			case 5:
				this.ChangeCopyTypeMatrix (controller, (C2SChangeCopyTypeMatrixRequest)request, RpcUtil.SpecializeCallback<C2SChangeCopyTypeMatrixResponse>(done));
				break;
			case 6:
				this.UpdateMatrix (controller, (UpdateMatrixRequest)request, RpcUtil.SpecializeCallback<UpdateMatrixResponse>(done));
				break;
			case 7:
				this.EnableMatrix (controller, (EnableMatrixRequest)request, RpcUtil.SpecializeCallback<EnableMatrixResponse>(done));
				break;
			case 8:
				// The notification handler is given a Void-typed callback, which matches index 8
				// in GetResponsePrototype.
				this.MatrixFightScoreChange (controller, (S2CMatrixFightScoreNtf)request, RpcUtil.SpecializeCallback<Void>(done));
				break;
			default:
				// Any index outside 0 to 8 throws InvalidOperationException instead of returning
				// silently, so an index mismatch between the two sides shows up at once.
				throw new InvalidOperationException ("Can't get here");
			}
		}
		/// <summary>
		/// Returns a new empty message of the type that CallMethod casts to at the same index. A
		/// caller can therefore fill it before dispatch, and no instance is shared between calls.
		/// </summary>
		public override IExtensible GetRequestPrototype (uint method_index)
		{
			switch (method_index) {
			case 0:
				return new C2SMatrixGetRequest();
			case 1:
				return new C2SMatrixGetFightRequest();
			case 2:
				return new C2SMatrixSelectRequest();
			case 3:
				return new C2SMatrixPutOnBuddyRequest();
			case 4:
				return new C2SMatrixChangeNameRequest();
			case 5:
				return new C2SChangeCopyTypeMatrixRequest();
			case 6:
				return new UpdateMatrixRequest();
			case 7:
				return new EnableMatrixRequest();
			case 8:
				// Index 8's request prototype is the S2C notification type, which matches the cast
				// in CallMethod case 8.
				return new S2CMatrixFightScoreNtf();
			default:
				// Unknown indices throw here, just as they do in CallMethod.
				throw new InvalidOperationException ("Can't get here");
			}
		}
		/// <summary>
		/// Returns a new empty reply of the type the handler at the same index produces; for
		/// example, index 7 gives EnableMatrixResponse.
		/// </summary>
		public override IExtensible GetResponsePrototype (uint method_index)
		{
			switch (method_index) {
			case 0:
				return new C2SMatrixGetResponse();
			case 1:
				return new C2SMatrixGetFightResponse();
			case 2:
				return new C2SMatrixSelectResponse();
			case 3:
				return new C2SMatrixPutOnBuddyResponse();
			case 4:
				return new C2SMatrixChangeNameResponse();
			case 5:
				return new C2SChangeCopyTypeMatrixResponse();
			case 6:
				return new UpdateMatrixResponse();
			case 7:
				return new EnableMatrixResponse();
			case 8:
				// Notifications have an empty Void reply, which matches the Void response the stub
				// creates for index 8.
				return new Void();
			default:
				throw new InvalidOperationException ("Can't get here");
			}
		}
		/// <summary>
		/// Static factory that wraps the channel in a matrix proxy. The stub's implicit base
		/// constructor sets service_index to 10 before the channel is stored.
		/// </summary>
		public static C2SMatrixService_Stub CreateStub (IRpcChannel channel)
		{
			return new C2SMatrixService_Stub (channel);
		}
	}
	/// <summary>
	/// Matrix proxy; it inherits the dispatch and prototype methods but overrides all nine
	/// operations so that they are forwarded over the channel with indices 0 to 8.
	/// </summary>
	public class C2SMatrixService_Stub : C2SMatrixService
	{
		/// <summary>
		/// Set only by the constructor and read by every forwarded call.
		/// </summary>
		private readonly IRpcChannel channel;
		/// <summary>
		/// As in the buddy stub, a null channel is stored without complaint and fails only at the
		/// first call.
		/// </summary>
		public C2SMatrixService_Stub (IRpcChannel channel)
		{
			this.channel = channel;
		}
		public IRpcChannel Channel {
			get {
				return this.channel;
			}
		}
		/// <summary>
		/// Sends index 0 under service_index 10 with a new C2SMatrixGetResponse. That response is
		/// also bound into the callback given to done.
		/// </summary>
		public override void GetMatrix (IRpcController controller, C2SMatrixGetRequest request, global::System.Action<global::protocol.C2SMatrixGetResponse> done)
		{
			uint method_index = 0;
			C2SMatrixGetResponse response = new C2SMatrixGetResponse ();
			channel.CallMethod<protocol.C2SMatrixGetRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void GetMatrixFight (IRpcController controller, C2SMatrixGetFightRequest request, global::System.Action<global::protocol.C2SMatrixGetFightResponse> done)
		{
			uint method_index = 1;
			C2SMatrixGetFightResponse response = new C2SMatrixGetFightResponse ();
			channel.CallMethod<protocol.C2SMatrixGetFightRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 2 must match case 2 in CallMethod, where the request is cast to
		/// C2SMatrixSelectRequest.
		/// </summary>
		public override void Select (IRpcController controller, C2SMatrixSelectRequest request, global::System.Action<global::protocol.C2SMatrixSelectResponse> done)
		{
			uint method_index = 2;
			C2SMatrixSelectResponse response = new C2SMatrixSelectResponse ();
			channel.CallMethod<protocol.C2SMatrixSelectRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void PutOnBuddy (IRpcController controller, C2SMatrixPutOnBuddyRequest request, global::System.Action<global::protocol.C2SMatrixPutOnBuddyResponse> done)
		{
			uint method_index = 3;
			C2SMatrixPutOnBuddyResponse response = new C2SMatrixPutOnBuddyResponse ();
			channel.CallMethod<protocol.C2SMatrixPutOnBuddyRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void ChangeMatrixName (IRpcController controller, C2SMatrixChangeNameRequest request, global::System.Action<global::protocol.C2SMatrixChangeNameResponse> done)
		{
			uint method_index = 4;
			C2SMatrixChangeNameResponse response = new C2SMatrixChangeNameResponse ();
			channel.CallMethod<protocol.C2SMatrixChangeNameRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		public override void ChangeCopyTypeMatrix (IRpcController controller, C2SChangeCopyTypeMatrixRequest request, global::System.Action<global::protocol.C2SChangeCopyTypeMatrixResponse> done)
		{
			uint method_index = 5;
			C2SChangeCopyTypeMatrixResponse response = new C2SChangeCopyTypeMatrixResponse ();
			channel.CallMethod<protocol.C2SChangeCopyTypeMatrixRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 6; the request and response types are the same prefix-less ones used by the
		/// dispatch switch.
		/// </summary>
		public override void UpdateMatrix (IRpcController controller, UpdateMatrixRequest request, global::System.Action<global::protocol.UpdateMatrixResponse> done)
		{
			uint method_index = 6;
			UpdateMatrixResponse response = new UpdateMatrixResponse ();
			channel.CallMethod<protocol.UpdateMatrixRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 7 matches the EnableMatrix case in all three switches of the base class.
		/// </summary>
		public override void EnableMatrix(IRpcController controller, EnableMatrixRequest request, global::System.Action<global::protocol.EnableMatrixResponse> done)
		{
			uint method_index = 7;
			EnableMatrixResponse response = new EnableMatrixResponse();
			channel.CallMethod<protocol.EnableMatrixRequest>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
		/// <summary>
		/// Index 8 sends the fight-score notification through the stub and waits for a Void reply,
		/// the same as buddy indices 25 and 31.
		/// </summary>
		public override void MatrixFightScoreChange (IRpcController controller, S2CMatrixFightScoreNtf request, global::System.Action<global::protocol.Void> done)
		{
			uint method_index = 8;
			Void response = new Void ();
			// This is the highest matrix index; a new operation would need case 9 added to
			// CallMethod and both prototype switches, in addition to a stub override.
			channel.CallMethod<protocol.S2CMatrixFightScoreNtf>(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback(done, response));
		}
	}
}
