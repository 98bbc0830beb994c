/*
 * Client-side proxy for the guild RPC service. Each of its sixty-two overrides turns a typed call
 * into one generic CallMethod on the shared IRpcChannel, addressed by the inherited service_index
 * and a fixed method index from 0 to 61. Every override follows the same steps: pick its constant
 * index, allocate an empty response of the matching type, and pass the channel the request, that
 * response and a callback that RpcUtil.GeneralizeCallback builds from done and the response.
 * Nothing comes back as a return value, so results reach the caller only through done. Every
 * method whose name ends in Ntf pairs its request with an empty Void response instead of a typed
 * one.
 */
namespace protocol {
	/// <summary>
	/// Overrides every guild call so that it is forwarded instead of handled locally; the only
	/// per-instance state is the channel, and the service_index used in every call comes from the
	/// C2SGuildService base.
	/// </summary>
	public class C2SGuildService_Stub : C2SGuildService {
		/// <summary>
		/// Set once in the constructor and shared by all sixty-two methods, so every guild call
		/// made through one stub goes out on the same channel.
		/// </summary>
		private readonly IRpcChannel channel;

		/// <summary>
		/// The channel is stored without a null check, so passing null only shows up on the first
		/// forwarded call, as a NullReferenceException from this.channel.CallMethod.
		/// </summary>
		public C2SGuildService_Stub(IRpcChannel channel) {
			this.channel = channel;
		}

		/// <summary>
		/// Read-only view of the channel given to the constructor, so callers can reach the
		/// transport this stub forwards over; there is no setter, so a stub cannot be moved to
		/// another channel.
		/// </summary>
		public IRpcChannel Channel {
			get { return channel; }
		}

		/// <summary>
		/// First of the forwarding methods, and the pattern for every other one: the typed request
		/// is passed through unchanged, and done is wrapped together with a freshly allocated
		/// response.
		/// </summary>
		public override void CreateGuild(IRpcController controller, global::protocol.C2SGuildCreateGuildRequest request, global::System.Action<C2SGuildCreateGuildResponse> done) {
			// The index is the method's identity on the wire; together with service_index it is
			// how the receiving side picks which handler to run, so it must match that side's
			// dispatch order, as the promotion service's CallMethod switch maps 0 to its first
			// method.
			const uint method_index = 0;
			// A new response is allocated per call, so two calls in flight never share one
			// response instance; the same object is handed to both CallMethod and the callback
			// wrapper.
			C2SGuildCreateGuildResponse response = new C2SGuildCreateGuildResponse();
			// GeneralizeCallback adapts the typed Action<C2SGuildCreateGuildResponse> to the
			// channel's generic callback, using the response created just above; the method
			// returns as soon as CallMethod returns, and any result arrives through done.
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildCreateGuildResponse>(done, response));
		}

		/// <summary>
		/// Index 1; the stub adds no paging or filtering of its own, so whatever the request
		/// carries is what the remote side sees.
		/// </summary>
		public override void GuildList(IRpcController controller, global::protocol.C2SGuildGuildListRequest request, global::System.Action<C2SGuildGuildListResponse> done) {
			const uint method_index = 1;
			C2SGuildGuildListResponse response = new C2SGuildGuildListResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildGuildListResponse>(done, response));
		}

		/// <summary>
		/// Index 2; same forwarding as CreateGuild with only the index and message types changed,
		/// which is the sole difference across every method in this class.
		/// </summary>
		public override void GuildInfo(IRpcController controller, global::protocol.C2SGuildGuildInfoRequest request, global::System.Action<C2SGuildGuildInfoResponse> done) {
			const uint method_index = 2;
			C2SGuildGuildInfoResponse response = new C2SGuildGuildInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildGuildInfoResponse>(done, response));
		}

		/// <summary>
		/// Index 3; a request and response type distinct from GuildInfo, so the two calls cannot be
		/// confused on the wire even though both return guild details.
		/// </summary>
		public override void OtherGuildInfo(IRpcController controller, global::protocol.C2SGuildOtherGuildInfoRequest request, global::System.Action<C2SGuildOtherGuildInfoResponse> done) {
			const uint method_index = 3;
			C2SGuildOtherGuildInfoResponse response = new C2SGuildOtherGuildInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildOtherGuildInfoResponse>(done, response));
		}

		/// <summary>
		/// Index 4; because each method hard-codes its own constant, inserting a method in the
		/// middle would shift nothing here, but every later index must still line up with the
		/// receiver.
		/// </summary>
		public override void SearchGuild(IRpcController controller, global::protocol.C2SGuildSearchGuildRequest request, global::System.Action<C2SGuildSearchGuildResponse> done) {
			const uint method_index = 4;
			C2SGuildSearchGuildResponse response = new C2SGuildSearchGuildResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildSearchGuildResponse>(done, response));
		}

		public override void MemberList(IRpcController controller, global::protocol.C2SGuildMemberListRequest request, global::System.Action<C2SGuildMemberListResponse> done) {
			const uint method_index = 5;
			C2SGuildMemberListResponse response = new C2SGuildMemberListResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildMemberListResponse>(done, response));
		}

		/// <summary>
		/// Index 6, ApplyList, is separate from ApplyGuild at index 16; one reads the list, the
		/// other submits an application, and they travel under different indices.
		/// </summary>
		public override void ApplyList(IRpcController controller, global::protocol.C2SGuildApplyListRequest request, global::System.Action<C2SGuildApplyListResponse> done) {
			const uint method_index = 6;
			C2SGuildApplyListResponse response = new C2SGuildApplyListResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildApplyListResponse>(done, response));
		}

		public override void AuditList(IRpcController controller, global::protocol.C2SGuildAuditListRequest request, global::System.Action<C2SGuildAuditListResponse> done) {
			const uint method_index = 7;
			C2SGuildAuditListResponse response = new C2SGuildAuditListResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildAuditListResponse>(done, response));
		}

		/// <summary>
		/// Index 8; as with every method, the controller is passed through untouched, so
		/// cancellation or error reporting is left to whatever the channel does with it.
		/// </summary>
		public override void EventInfo(IRpcController controller, global::protocol.C2SGuildEventInfoRequest request, global::System.Action<C2SGuildEventInfoResponse> done) {
			const uint method_index = 8;
			C2SGuildEventInfoResponse response = new C2SGuildEventInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildEventInfoResponse>(done, response));
		}

		public override void GetRank(IRpcController controller, global::protocol.C2SGuildGetRankRequest request, global::System.Action<C2SGuildGetRankResponse> done) {
			const uint method_index = 9;
			C2SGuildGetRankResponse response = new C2SGuildGetRankResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildGetRankResponse>(done, response));
		}

		/// <summary>
		/// Index 10; DamageRankThumbsUp near the end of the class uses index 61, so the two
		/// damage-rank calls are addressed far apart despite the shared name.
		/// </summary>
		public override void DamageRank(IRpcController controller, global::protocol.C2SGuildDamageRankRequest request, global::System.Action<C2SGuildDamageRankResponse> done) {
			const uint method_index = 10;
			C2SGuildDamageRankResponse response = new C2SGuildDamageRankResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildDamageRankResponse>(done, response));
		}

		public override void DonateInfo(IRpcController controller, global::protocol.C2SGuildDonateInfoRequest request, global::System.Action<C2SGuildDonateInfoResponse> done) {
			const uint method_index = 11;
			C2SGuildDonateInfoResponse response = new C2SGuildDonateInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildDonateInfoResponse>(done, response));
		}

		public override void ExerciseSkillInfo(IRpcController controller, global::protocol.C2SGuildExerciseSkillInfoRequest request, global::System.Action<C2SGuildExerciseSkillInfoResponse> done) {
			const uint method_index = 12;
			C2SGuildExerciseSkillInfoResponse response = new C2SGuildExerciseSkillInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildExerciseSkillInfoResponse>(done, response));
		}

		/// <summary>
		/// Index 13 fetches all copy data and CopyInfo at 14 a single one; both use their own
		/// response type, so the callback for one can never receive the other's message.
		/// </summary>
		public override void CopyAllInfo(IRpcController controller, global::protocol.C2SGuildCopyAllInfoRequest request, global::System.Action<C2SGuildCopyAllInfoResponse> done) {
			const uint method_index = 13;
			C2SGuildCopyAllInfoResponse response = new C2SGuildCopyAllInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildCopyAllInfoResponse>(done, response));
		}

		public override void CopyInfo(IRpcController controller, global::protocol.C2SGuildCopyInfoRequest request, global::System.Action<C2SGuildCopyInfoResponse> done) {
			const uint method_index = 14;
			C2SGuildCopyInfoResponse response = new C2SGuildCopyInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildCopyInfoResponse>(done, response));
		}

		/// <summary>
		/// Index 15 reads battle times and BuyBattleTimes at 34 changes them; the stub treats reads
		/// and changes identically.
		/// </summary>
		public override void BattleTimesInfo(IRpcController controller, global::protocol.C2SGuildBattleTimesInfoRequest request, global::System.Action<C2SGuildBattleTimesInfoResponse> done) {
			const uint method_index = 15;
			C2SGuildBattleTimesInfoResponse response = new C2SGuildBattleTimesInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildBattleTimesInfoResponse>(done, response));
		}

		public override void ApplyGuild(IRpcController controller, global::protocol.C2SGuildApplyGuildRequest request, global::System.Action<C2SGuildApplyGuildResponse> done) {
			const uint method_index = 16;
			C2SGuildApplyGuildResponse response = new C2SGuildApplyGuildResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildApplyGuildResponse>(done, response));
		}

		/// <summary>
		/// Index 17 is the first notification: the request is an S2C message and the response is an
		/// empty Void, so done receives no payload, only the signal that the call completed.
		/// </summary>
		public override void ApplyGuildNtf(IRpcController controller, global::protocol.S2CApplyGuildNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 17;
			// Void is allocated per call just like typed responses, keeping the three-step pattern
			// identical for notifications.
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Index 18; replying to an application is a request with a typed response, unlike the
		/// AddMemberNtf, RefuseApplyNtf and AgreeApplyNtf notifications at 19, 20 and 45.
		/// </summary>
		public override void ReplyApply(IRpcController controller, global::protocol.C2SGuildReplyApplyRequest request, global::System.Action<C2SGuildReplyApplyResponse> done) {
			const uint method_index = 18;
			C2SGuildReplyApplyResponse response = new C2SGuildReplyApplyResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildReplyApplyResponse>(done, response));
		}

		/// <summary>
		/// Index 19; forwarded with a Void response like every other Ntf method here.
		/// </summary>
		public override void AddMemberNtf(IRpcController controller, global::protocol.S2CMemberAddNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 19;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		public override void RefuseApplyNtf(IRpcController controller, global::protocol.S2CRefuseApplyNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 20;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Index 21 is the request and QuitGuildNtf at 22 the matching notification; the two sit
		/// next to each other but use different message and response types.
		/// </summary>
		public override void QuitGuild(IRpcController controller, global::protocol.C2SGuildQuitGuildRequest request, global::System.Action<C2SGuildQuitGuildResponse> done) {
			const uint method_index = 21;
			C2SGuildQuitGuildResponse response = new C2SGuildQuitGuildResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildQuitGuildResponse>(done, response));
		}

		public override void QuitGuildNtf(IRpcController controller, global::protocol.S2CQuitGuildNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 22;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Indices 23 to 26 cover appointing, dismissing and leader changes; each is a separate
		/// method index, so the receiving side cannot mix them up even if the request bodies look
		/// alike.
		/// </summary>
		public override void AppointMember(IRpcController controller, global::protocol.C2SGuildAppointMemberRequest request, global::System.Action<C2SGuildAppointMemberResponse> done) {
			const uint method_index = 23;
			C2SGuildAppointMemberResponse response = new C2SGuildAppointMemberResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildAppointMemberResponse>(done, response));
		}

		public override void DismissMember(IRpcController controller, global::protocol.C2SGuildDismissMemberRequest request, global::System.Action<C2SGuildDismissMemberResponse> done) {
			const uint method_index = 24;
			C2SGuildDismissMemberResponse response = new C2SGuildDismissMemberResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildDismissMemberResponse>(done, response));
		}

		public override void DelateLeader(IRpcController controller, global::protocol.C2SGuildDelateLeaderRequest request, global::System.Action<C2SGuildDelateLeaderResponse> done) {
			const uint method_index = 25;
			C2SGuildDelateLeaderResponse response = new C2SGuildDelateLeaderResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildDelateLeaderResponse>(done, response));
		}

		public override void TransferLeader(IRpcController controller, global::protocol.C2SGuildTransferLeaderRequest request, global::System.Action<C2SGuildTransferLeaderResponse> done) {
			const uint method_index = 26;
			C2SGuildTransferLeaderResponse response = new C2SGuildTransferLeaderResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildTransferLeaderResponse>(done, response));
		}

		/// <summary>
		/// Index 27; a notification about a leader change, with a Void response, distinct from the
		/// TransferLeader and DelateLeader requests at 26 and 25.
		/// </summary>
		public override void ChangeLeaderNtf(IRpcController controller, global::protocol.S2CLeaderChangeNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 27;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Index 28; S2CResourceNtf goes out with a Void response, so any result from it can only
		/// be observed through done completing.
		/// </summary>
		public override void GuildResourceNtf(IRpcController controller, global::protocol.S2CResourceNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 28;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		public override void ChangeAnnouncement(IRpcController controller, global::protocol.C2SGuildChangeAnnouncementRequest request, global::System.Action<C2SGuildChangeAnnouncementResponse> done) {
			const uint method_index = 29;
			C2SGuildChangeAnnouncementResponse response = new C2SGuildChangeAnnouncementResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildChangeAnnouncementResponse>(done, response));
		}

		public override void GuildSetUp(IRpcController controller, global::protocol.C2SGuildGuildSetUpRequest request, global::System.Action<C2SGuildGuildSetUpResponse> done) {
			const uint method_index = 30;
			C2SGuildGuildSetUpResponse response = new C2SGuildGuildSetUpResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildGuildSetUpResponse>(done, response));
		}

		/// <summary>
		/// Index 31; Donate is the action and DonateInfo at 11 the read, and ClaimDonateCountReward
		/// at 47 is a third separate call.
		/// </summary>
		public override void Donate(IRpcController controller, global::protocol.C2SGuildDonateRequest request, global::System.Action<C2SGuildDonateResponse> done) {
			const uint method_index = 31;
			C2SGuildDonateResponse response = new C2SGuildDonateResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildDonateResponse>(done, response));
		}

		public override void UpgradeExerciseSkill(IRpcController controller, global::protocol.C2SGuildUpgradeExerciseSkillRequest request, global::System.Action<C2SGuildUpgradeExerciseSkillResponse> done) {
			const uint method_index = 32;
			C2SGuildUpgradeExerciseSkillResponse response = new C2SGuildUpgradeExerciseSkillResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildUpgradeExerciseSkillResponse>(done, response));
		}

		public override void ProgressReward(IRpcController controller, global::protocol.C2SGuildProgressRewardRequest request, global::System.Action<C2SGuildProgressRewardResponse> done) {
			const uint method_index = 33;
			C2SGuildProgressRewardResponse response = new C2SGuildProgressRewardResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildProgressRewardResponse>(done, response));
		}

		public override void BuyBattleTimes(IRpcController controller, global::protocol.C2SGuildBuyBattleTimesRequest request, global::System.Action<C2SGuildBuyBattleTimesResponse> done) {
			const uint method_index = 34;
			C2SGuildBuyBattleTimesResponse response = new C2SGuildBuyBattleTimesResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildBuyBattleTimesResponse>(done, response));
		}

		/// <summary>
		/// Index 35; the copy progress notification, again carrying Void as its response.
		/// </summary>
		public override void CopyProgressNtf(IRpcController controller, global::protocol.S2CCopyProgressNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 35;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Index 36; changing the QQ setting is forwarded the same way as GuildChangeName at 37 and
		/// GuildSetCheckType at 38.
		/// </summary>
		public override void GuildChangeQQ(IRpcController controller, global::protocol.C2SGuildChangeQQRequest request, global::System.Action<C2SGuildChangeQQResponse> done) {
			const uint method_index = 36;
			C2SGuildChangeQQResponse response = new C2SGuildChangeQQResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildChangeQQResponse>(done, response));
		}

		public override void GuildChangeName(IRpcController controller, global::protocol.C2SGuildChangeNameRequest request, global::System.Action<C2SGuildChangeNameResponse> done) {
			const uint method_index = 37;
			C2SGuildChangeNameResponse response = new C2SGuildChangeNameResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildChangeNameResponse>(done, response));
		}

		public override void GuildSetCheckType(IRpcController controller, global::protocol.C2SGuildSetCheckTypeRequest request, global::System.Action<C2SGuildSetCheckTypeResponse> done) {
			const uint method_index = 38;
			C2SGuildSetCheckTypeResponse response = new C2SGuildSetCheckTypeResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildSetCheckTypeResponse>(done, response));
		}

		/// <summary>
		/// Index 39; the request type is named Notify rather than Ntf, but it is still paired with
		/// a Void response like the other notifications.
		/// </summary>
		public override void SyncGuildMemberInfoNtf(IRpcController controller, global::protocol.S2CSyncGuildMemberInfoNotify request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 39;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Index 40; same as index 39, a member-list notification with a Void response.
		/// </summary>
		public override void GuildMemberListNtf(IRpcController controller, global::protocol.S2CGuildMemberListNotify request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 40;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Indices 41 to 44 form the challenge group: info, open, buy times and wipeout, each with
		/// its own request and response pair.
		/// </summary>
		public override void GuildChallengeInfo(IRpcController controller, global::protocol.C2SGuildChallengeInfoRequest request, global::System.Action<C2SGuildChallengeInfoResponse> done) {
			const uint method_index = 41;
			C2SGuildChallengeInfoResponse response = new C2SGuildChallengeInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildChallengeInfoResponse>(done, response));
		}

		public override void GuildChallengeOpen(IRpcController controller, global::protocol.C2SGuildChallengeOpenRequest request, global::System.Action<C2SGuildChallengeOpenResponse> done) {
			const uint method_index = 42;
			C2SGuildChallengeOpenResponse response = new C2SGuildChallengeOpenResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildChallengeOpenResponse>(done, response));
		}

		public override void GuildChallengeBuyTimes(IRpcController controller, global::protocol.C2SGuildChallengeBuyTimesRequest request, global::System.Action<C2SGuildChallengeBuyTimesResponse> done) {
			const uint method_index = 43;
			C2SGuildChallengeBuyTimesResponse response = new C2SGuildChallengeBuyTimesResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildChallengeBuyTimesResponse>(done, response));
		}

		public override void GuildChallengeWipeout(IRpcController controller, global::protocol.C2SGuildChallengeWipeoutRequest request, global::System.Action<C2SGuildChallengeWipeoutResponse> done) {
			const uint method_index = 44;
			C2SGuildChallengeWipeoutResponse response = new C2SGuildChallengeWipeoutResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildChallengeWipeoutResponse>(done, response));
		}

		/// <summary>
		/// Index 45; the agree notification carries S2CAgreeApplyNtf and a Void response.
		/// </summary>
		public override void AgreeApplyNtf(IRpcController controller, global::protocol.S2CAgreeApplyNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 45;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Index 46; the building read sits between the challenge group and the donate reward claim
		/// at 47.
		/// </summary>
		public override void BuildInfo(IRpcController controller, global::protocol.C2SGuildBuildInfoRequest request, global::System.Action<C2SGuildBuildInfoResponse> done) {
			const uint method_index = 46;
			C2SGuildBuildInfoResponse response = new C2SGuildBuildInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildBuildInfoResponse>(done, response));
		}

		public override void ClaimDonateCountReward(IRpcController controller, global::protocol.C2SGuildClaimDonateCountRewardRequest request, global::System.Action<C2SGuildClaimDonateCountRewardResponse> done) {
			const uint method_index = 47;
			C2SGuildClaimDonateCountRewardResponse response = new C2SGuildClaimDonateCountRewardResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildClaimDonateCountRewardResponse>(done, response));
		}

		/// <summary>
		/// Index 48 upgrades tech and UpgradeSkill at 49 upgrades skill; UpgradeExerciseSkill at 32
		/// is a third, separate upgrade call.
		/// </summary>
		public override void UpgradeTech(IRpcController controller, global::protocol.C2SGuildUpgradeTechRequest request, global::System.Action<C2SGuildUpgradeTechResponse> done) {
			const uint method_index = 48;
			C2SGuildUpgradeTechResponse response = new C2SGuildUpgradeTechResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildUpgradeTechResponse>(done, response));
		}

		public override void UpgradeSkill(IRpcController controller, global::protocol.C2SGuildUpgradeSkillRequest request, global::System.Action<C2SGuildUpgradeSkillResponse> done) {
			const uint method_index = 49;
			C2SGuildUpgradeSkillResponse response = new C2SGuildUpgradeSkillResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildUpgradeSkillResponse>(done, response));
		}

		/// <summary>
		/// Index 50 reads missions, SubmitMission at 51 acts on one, and indices 52 and 53 are
		/// their Void-response notifications.
		/// </summary>
		public override void MissionInfo(IRpcController controller, global::protocol.C2SGuildMissionInfoRequest request, global::System.Action<C2SGuildMissionInfoResponse> done) {
			const uint method_index = 50;
			C2SGuildMissionInfoResponse response = new C2SGuildMissionInfoResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildMissionInfoResponse>(done, response));
		}

		public override void SubmitMission(IRpcController controller, global::protocol.C2SGuildSubmitMissionRequest request, global::System.Action<C2SGuildSubmitMissionResponse> done) {
			const uint method_index = 51;
			C2SGuildSubmitMissionResponse response = new C2SGuildSubmitMissionResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildSubmitMissionResponse>(done, response));
		}

		public override void MissionStatusNtf(IRpcController controller, global::protocol.S2CGuildMissionStatusNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 52;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		public override void MissionListNtf(IRpcController controller, global::protocol.S2CGuildMissionListNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 53;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Indices 54 to 57 form the treasure group: read, set up, divide and reward, forwarded in
		/// that order.
		/// </summary>
		public override void GuildTreasure(IRpcController controller, global::protocol.C2SGuildTreasureRequest request, global::System.Action<C2SGuildTreasureResponse> done) {
			const uint method_index = 54;
			C2SGuildTreasureResponse response = new C2SGuildTreasureResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildTreasureResponse>(done, response));
		}

		public override void GuildTreasureSetUp(IRpcController controller, global::protocol.C2SGuildTreasureSetUpRequest request, global::System.Action<C2SGuildTreasureSetUpResponse> done) {
			const uint method_index = 55;
			C2SGuildTreasureSetUpResponse response = new C2SGuildTreasureSetUpResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildTreasureSetUpResponse>(done, response));
		}

		public override void GuildTreasureDivide(IRpcController controller, global::protocol.C2SGuildTreasureDivideRequest request, global::System.Action<C2SGuildTreasureDivideResponse> done) {
			const uint method_index = 56;
			C2SGuildTreasureDivideResponse response = new C2SGuildTreasureDivideResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildTreasureDivideResponse>(done, response));
		}

		public override void GuildTreasureReward(IRpcController controller, global::protocol.C2SGuildTreasureRewardRequest request, global::System.Action<C2SGuildTreasureRewardResponse> done) {
			const uint method_index = 57;
			C2SGuildTreasureRewardResponse response = new C2SGuildTreasureRewardResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildTreasureRewardResponse>(done, response));
		}

		/// <summary>
		/// Index 58; the copy battle notification with a Void response.
		/// </summary>
		public override void CopyBattleNtf(IRpcController controller, global::protocol.S2CGuildCopyBattleNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 58;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Index 59 sends the mark as a request with a typed response.
		/// </summary>
		public override void MarkHeroesWarCity(IRpcController controller, global::protocol.C2SGuildMarkHeroesWarCityRequest request, global::System.Action<C2SGuildMarkHeroesWarCityResponse> done) {
			const uint method_index = 59;
			C2SGuildMarkHeroesWarCityResponse response = new C2SGuildMarkHeroesWarCityResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildMarkHeroesWarCityResponse>(done, response));
		}

		/// <summary>
		/// Index 60; unlike the other notifications, this request type has a C2S prefix, yet it is
		/// still sent with a Void response as the stub's pattern requires.
		/// </summary>
		public override void MarkHeroesWarCityNtf(IRpcController controller, global::protocol.C2SGuildMarkHeroesWarCityNtf request, global::System.Action<global::protocol.Void> done) {
			const uint method_index = 60;
			Void response = new Void();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<Void>(done, response));
		}

		/// <summary>
		/// Index 61 is the highest index in this class; a new guild method added to the service
		/// would take 62 here and in the matching receiver dispatch.
		/// </summary>
		public override void DamageRankThumbsUp(IRpcController controller, global::protocol.C2SGuildDamageRankThumbsUpRequest request, global::System.Action<C2SGuildDamageRankThumbsUpResponse> done) {
			const uint method_index = 61;
			C2SGuildDamageRankThumbsUpResponse response = new C2SGuildDamageRankThumbsUpResponse();
			this.channel.CallMethod(this.service_index, method_index, controller, request, response, RpcUtil.GeneralizeCallback<C2SGuildDamageRankThumbsUpResponse>(done, response));
		}
	}
}
