/*
 * Routes guild-related RPC calls by a numeric method index. CallMethod takes an untyped request
 * and callback, casts them to the types of one of 62 virtual handlers, and invokes that handler.
 * GetRequestPrototype and GetResponsePrototype return fresh message instances for the same index.
 * The three switches share one numbering, 0 through 61, so a given index selects matching request,
 * handler and response types in each, and any other index throws InvalidOperationException. Every
 * handler body here is empty and never calls done, so working behaviour has to come from a
 * subclass that overrides the handlers. CreateStub wraps a channel in a C2SGuildService_Stub.
 */
using System;
using ProtoBuf;

namespace protocol {

  /// <summary>
  /// Base class for the guild service. Subclass it and override the handlers you need. Handlers
  /// that are not overridden stay silent: they return without touching the request and never
  /// complete the callback.
  /// </summary>
  public class C2SGuildService : IService {
    /// <summary>
    /// Takes no arguments. Its only work is stamping the inherited service_index, so every
    /// instance, including subclasses that chain to this constructor, reports the same value.
    /// </summary>
    public C2SGuildService() {
      // Assigns the inherited service_index field. It is set here and nowhere else in this class,
      // and the per-method index used by CallMethod and the prototype methods is a separate
      // number.
      service_index = 30;
    }

    /**
     * 创建公会
     **/
    public virtual void CreateGuild(IRpcController controller, global::protocol.C2SGuildCreateGuildRequest request, Action<global::protocol.C2SGuildCreateGuildResponse> done) {
    }
    /**
     * 获取公会列表
     **/
    public virtual void GuildList(IRpcController controller, global::protocol.C2SGuildGuildListRequest request, Action<global::protocol.C2SGuildGuildListResponse> done) {
    }
    /**
     * 获取公会信息
     **/
    public virtual void GuildInfo(IRpcController controller, global::protocol.C2SGuildGuildInfoRequest request, Action<global::protocol.C2SGuildGuildInfoResponse> done) {
    }
    /**
     * 获取其他公会信息
     **/
    public virtual void OtherGuildInfo(IRpcController controller, global::protocol.C2SGuildOtherGuildInfoRequest request, Action<global::protocol.C2SGuildOtherGuildInfoResponse> done) {
    }
    /**
     * 搜索公会信息
     **/
    public virtual void SearchGuild(IRpcController controller, global::protocol.C2SGuildSearchGuildRequest request, Action<global::protocol.C2SGuildSearchGuildResponse> done) {
    }
    /**
     * 获取公会成员列表
     **/
    public virtual void MemberList(IRpcController controller, global::protocol.C2SGuildMemberListRequest request, Action<global::protocol.C2SGuildMemberListResponse> done) {
    }
    /**
     * 获取公会申请列表
     **/
    public virtual void ApplyList(IRpcController controller, global::protocol.C2SGuildApplyListRequest request, Action<global::protocol.C2SGuildApplyListResponse> done) {
    }
    /**
     * 获取公会审核列表
     **/
    public virtual void AuditList(IRpcController controller, global::protocol.C2SGuildAuditListRequest request, Action<global::protocol.C2SGuildAuditListResponse> done) {
    }
    /**
     * 获取公会事件信息
     **/
    public virtual void EventInfo(IRpcController controller, global::protocol.C2SGuildEventInfoRequest request, Action<global::protocol.C2SGuildEventInfoResponse> done) {
    }
    /**
     * 公会排行信息
     **/
    public virtual void GetRank(IRpcController controller, global::protocol.C2SGuildGetRankRequest request, Action<global::protocol.C2SGuildGetRankResponse> done) {
    }
    /**
     * 伤害排行信息
     **/
    public virtual void DamageRank(IRpcController controller, global::protocol.C2SGuildDamageRankRequest request, Action<global::protocol.C2SGuildDamageRankResponse> done) {
    }
    /**
     * 公会捐献信息
     **/
    public virtual void DonateInfo(IRpcController controller, global::protocol.C2SGuildDonateInfoRequest request, Action<global::protocol.C2SGuildDonateInfoResponse> done) {
    }
    /**
     * 公会技能信息
     **/
    public virtual void ExerciseSkillInfo(IRpcController controller, global::protocol.C2SGuildExerciseSkillInfoRequest request, Action<global::protocol.C2SGuildExerciseSkillInfoResponse> done) {
    }
    /**
     * 副本进度
     **/
    public virtual void CopyAllInfo(IRpcController controller, global::protocol.C2SGuildCopyAllInfoRequest request, Action<global::protocol.C2SGuildCopyAllInfoResponse> done) {
    }
    /// <summary>
    /// Handler for index 14, paired with C2SGuildCopyInfoRequest and C2SGuildCopyInfoResponse in
    /// all three switches. The base body never invokes done, so an override that is meant to answer
    /// must call done with a C2SGuildCopyInfoResponse itself.
    /// </summary>
    public virtual void CopyInfo(IRpcController controller, global::protocol.C2SGuildCopyInfoRequest request, Action<global::protocol.C2SGuildCopyInfoResponse> done) {
    }
    /**
     * 副本挑战次数
     **/
    public virtual void BattleTimesInfo(IRpcController controller, global::protocol.C2SGuildBattleTimesInfoRequest request, Action<global::protocol.C2SGuildBattleTimesInfoResponse> done) {
    }
    /**
     * 加入公会
     **/
    public virtual void ApplyGuild(IRpcController controller, global::protocol.C2SGuildApplyGuildRequest request, Action<global::protocol.C2SGuildApplyGuildResponse> done) {
    }
    /// <summary>
    /// Handler for index 17. Its request type is the notification S2CApplyGuildNtf, and its
    /// callback takes protocol.Void rather than a dedicated response message, matching the Void
    /// that GetResponsePrototype returns for 17. The base body ignores the notification entirely.
    /// </summary>
    public virtual void ApplyGuildNtf(IRpcController controller, global::protocol.S2CApplyGuildNtf request, Action<global::protocol.Void> done) {
    }
    /**
     * 处理加入申请
     **/
    public virtual void ReplyApply(IRpcController controller, global::protocol.C2SGuildReplyApplyRequest request, Action<global::protocol.C2SGuildReplyApplyResponse> done) {
    }
    /// <summary>
    /// Handler for index 19, receiving an S2CMemberAddNtf with a Void callback. As with the other
    /// handlers here, nothing happens unless a subclass overrides it, and the done callback is left
    /// uncalled by the base.
    /// </summary>
    public virtual void AddMemberNtf(IRpcController controller, global::protocol.S2CMemberAddNtf request, Action<global::protocol.Void> done) {
    }
    /// <summary>
    /// Handler for index 20, receiving an S2CRefuseApplyNtf. Its callback type, Void, must stay in
    /// step with case 20 of GetResponsePrototype, or the cast inside SpecializeCallback and the
    /// prototype would disagree.
    /// </summary>
    public virtual void RefuseApplyNtf(IRpcController controller, global::protocol.S2CRefuseApplyNtf request, Action<global::protocol.Void> done) {
    }
    /**
     * 退出公会
     **/
    public virtual void QuitGuild(IRpcController controller, global::protocol.C2SGuildQuitGuildRequest request, Action<global::protocol.C2SGuildQuitGuildResponse> done) {
    }
    /// <summary>
    /// Handler for index 22, taking an S2CQuitGuildNtf and a Void callback. It sits directly after
    /// QuitGuild (index 21), whose request and response are dedicated C2SGuildQuitGuild message
    /// types instead.
    /// </summary>
    public virtual void QuitGuildNtf(IRpcController controller, global::protocol.S2CQuitGuildNtf request, Action<global::protocol.Void> done) {
    }
    /**
     * 任命成员职位
     **/
    public virtual void AppointMember(IRpcController controller, global::protocol.C2SGuildAppointMemberRequest request, Action<global::protocol.C2SGuildAppointMemberResponse> done) {
    }
    /**
     * 踢出公会
     **/
    public virtual void DismissMember(IRpcController controller, global::protocol.C2SGuildDismissMemberRequest request, Action<global::protocol.C2SGuildDismissMemberResponse> done) {
    }
    /**
     * 弹劾会长
     **/
    public virtual void DelateLeader(IRpcController controller, global::protocol.C2SGuildDelateLeaderRequest request, Action<global::protocol.C2SGuildDelateLeaderResponse> done) {
    }
    /**
     * 禅让
     **/
    public virtual void TransferLeader(IRpcController controller, global::protocol.C2SGuildTransferLeaderRequest request, Action<global::protocol.C2SGuildTransferLeaderResponse> done) {
    }
    /// <summary>
    /// Handler for index 27, carrying an S2CLeaderChangeNtf with a Void callback. The base does
    /// nothing with it, so a subclass must override it for a leader change to have any effect on
    /// local state.
    /// </summary>
    public virtual void ChangeLeaderNtf(IRpcController controller, global::protocol.S2CLeaderChangeNtf request, Action<global::protocol.Void> done) {
    }
    /// <summary>
    /// Handler for index 28, taking an S2CResourceNtf and a Void callback. Its empty base body
    /// means resource updates arriving through CallMethod are dropped unless overridden.
    /// </summary>
    public virtual void GuildResourceNtf(IRpcController controller, global::protocol.S2CResourceNtf request, Action<global::protocol.Void> done) {
    }
    /**
     * 修改宣言
     **/
    public virtual void ChangeAnnouncement(IRpcController controller, global::protocol.C2SGuildChangeAnnouncementRequest request, Action<global::protocol.C2SGuildChangeAnnouncementResponse> done) {
    }
    /**
     * 设置公会旗帜
     **/
    public virtual void GuildSetUp(IRpcController controller, global::protocol.C2SGuildGuildSetUpRequest request, Action<global::protocol.C2SGuildGuildSetUpResponse> done) {
    }
    /**
     * 公会捐献
     **/
    public virtual void Donate(IRpcController controller, global::protocol.C2SGuildDonateRequest request, Action<global::protocol.C2SGuildDonateResponse> done) {
    }
    /**
     * 升级公会技能
     **/
    public virtual void UpgradeExerciseSkill(IRpcController controller, global::protocol.C2SGuildUpgradeExerciseSkillRequest request, Action<global::protocol.C2SGuildUpgradeExerciseSkillResponse> done) {
    }
    /**
     * 公会副本奖励
     **/
    public virtual void ProgressReward(IRpcController controller, global::protocol.C2SGuildProgressRewardRequest request, Action<global::protocol.C2SGuildProgressRewardResponse> done) {
    }
    /**
     * 购买公会副本次数
     **/
    public virtual void BuyBattleTimes(IRpcController controller, global::protocol.C2SGuildBuyBattleTimesRequest request, Action<global::protocol.C2SGuildBuyBattleTimesResponse> done) {
    }
    /// <summary>
    /// Handler for index 35, receiving an S2CCopyProgressNtf with a Void callback. It follows
    /// BuyBattleTimes (34) in the shared numbering, and inserting a method between them would shift
    /// every later index in all three switches.
    /// </summary>
    public virtual void CopyProgressNtf(IRpcController controller, global::protocol.S2CCopyProgressNtf request, Action<global::protocol.Void> done) {
    }
    /**
     * 修改QQ
     **/
    public virtual void GuildChangeQQ(IRpcController controller, global::protocol.C2SGuildChangeQQRequest request, Action<global::protocol.C2SGuildChangeQQResponse> done) {
    }
    /**
     * 修改公会名字
     **/
    public virtual void GuildChangeName(IRpcController controller, global::protocol.C2SGuildChangeNameRequest request, Action<global::protocol.C2SGuildChangeNameResponse> done) {
    }
    /**
     * 同意or审核模式
     **/
    public virtual void GuildSetCheckType(IRpcController controller, global::protocol.C2SGuildSetCheckTypeRequest request, Action<global::protocol.C2SGuildSetCheckTypeResponse> done) {
    }
    /// <summary>
    /// Handler for index 39. The request type is S2CSyncGuildMemberInfoNotify, spelled with Notify
    /// rather than Ntf, and the callback takes Void. The base body is empty.
    /// </summary>
    public virtual void SyncGuildMemberInfoNtf(IRpcController controller, global::protocol.S2CSyncGuildMemberInfoNotify request, Action<global::protocol.Void> done) {
    }
    /**
     * 公会成员通知
     **/
    public virtual void GuildMemberListNtf(IRpcController controller, global::protocol.S2CGuildMemberListNotify request, Action<global::protocol.Void> done) {
    }
    /**
     * 公会挑战 混沌地牢信息接口
     **/
    public virtual void GuildChallengeInfo(IRpcController controller, global::protocol.C2SGuildChallengeInfoRequest request, Action<global::protocol.C2SGuildChallengeInfoResponse> done) {
    }
    /**
     * 公会挑战 地牢开启接口
     **/
    public virtual void GuildChallengeOpen(IRpcController controller, global::protocol.C2SGuildChallengeOpenRequest request, Action<global::protocol.C2SGuildChallengeOpenResponse> done) {
    }
    /**
     * 公会挑战 地牢扫荡次数购买接口
     **/
    public virtual void GuildChallengeBuyTimes(IRpcController controller, global::protocol.C2SGuildChallengeBuyTimesRequest request, Action<global::protocol.C2SGuildChallengeBuyTimesResponse> done) {
    }
    /**
     * 公会挑战 地牢扫荡接口
     **/
    public virtual void GuildChallengeWipeout(IRpcController controller, global::protocol.C2SGuildChallengeWipeoutRequest request, Action<global::protocol.C2SGuildChallengeWipeoutResponse> done) {
    }
    /// <summary>
    /// Handler for index 45, receiving an S2CAgreeApplyNtf with a Void callback. It is separated
    /// from the other application notifications (17 and 20) by position only. Its index is fixed by
    /// where its case sits in each switch.
    /// </summary>
    public virtual void AgreeApplyNtf(IRpcController controller, global::protocol.S2CAgreeApplyNtf request, Action<global::protocol.Void> done) {
    }
    /**
     * 公会建筑信息
     **/
    public virtual void BuildInfo(IRpcController controller, global::protocol.C2SGuildBuildInfoRequest request, Action<global::protocol.C2SGuildBuildInfoResponse> done) {
    }
    /**
     * 领取捐献点数奖励
     **/
    public virtual void ClaimDonateCountReward(IRpcController controller, global::protocol.C2SGuildClaimDonateCountRewardRequest request, Action<global::protocol.C2SGuildClaimDonateCountRewardResponse> done) {
    }
    /**
     * 升级公会科技
     **/
    public virtual void UpgradeTech(IRpcController controller, global::protocol.C2SGuildUpgradeTechRequest request, Action<global::protocol.C2SGuildUpgradeTechResponse> done) {
    }
    /**
     * 升级主动技能
     **/
    public virtual void UpgradeSkill(IRpcController controller, global::protocol.C2SGuildUpgradeSkillRequest request, Action<global::protocol.C2SGuildUpgradeSkillResponse> done) {
    }
    /**
     * 任务信息
     **/
    public virtual void MissionInfo(IRpcController controller, global::protocol.C2SGuildMissionInfoRequest request, Action<global::protocol.C2SGuildMissionInfoResponse> done) {
    }
    /**
     * 开启任务
     **/
    public virtual void SubmitMission(IRpcController controller, global::protocol.C2SGuildSubmitMissionRequest request, Action<global::protocol.C2SGuildSubmitMissionResponse> done) {
    }
    /// <summary>
    /// Handler for index 52, taking an S2CGuildMissionStatusNtf with a Void callback. It is invoked
    /// only when CallMethod receives 52, and the base implementation returns immediately.
    /// </summary>
    public virtual void MissionStatusNtf(IRpcController controller, global::protocol.S2CGuildMissionStatusNtf request, Action<global::protocol.Void> done) {
    }
    /// <summary>
    /// Handler for index 53, taking an S2CGuildMissionListNtf with a Void callback. It is the
    /// neighbour of MissionStatusNtf, and both map to Void in GetResponsePrototype.
    /// </summary>
    public virtual void MissionListNtf(IRpcController controller, global::protocol.S2CGuildMissionListNtf request, Action<global::protocol.Void> done) {
    }
    /**
     * 公会寻宝信息
     **/
    public virtual void GuildTreasure(IRpcController controller, global::protocol.C2SGuildTreasureRequest request, Action<global::protocol.C2SGuildTreasureResponse> done) {
    }
    /**
     * 公会寻宝设置阵容
     **/
    public virtual void GuildTreasureSetUp(IRpcController controller, global::protocol.C2SGuildTreasureSetUpRequest request, Action<global::protocol.C2SGuildTreasureSetUpResponse> done) {
    }
    /**
     * 公会寻宝邀请会员进入
     **/
    public virtual void GuildTreasureDivide(IRpcController controller, global::protocol.C2SGuildTreasureDivideRequest request, Action<global::protocol.C2SGuildTreasureDivideResponse> done) {
    }
    /**
     * 公会寻宝领取队长奖励
     **/
    public virtual void GuildTreasureReward(IRpcController controller, global::protocol.C2SGuildTreasureRewardRequest request, Action<global::protocol.C2SGuildTreasureRewardResponse> done) {
    }
    /**
     * 公会冒险消息
     **/
    public virtual void CopyBattleNtf(IRpcController controller, global::protocol.S2CGuildCopyBattleNtf request, Action<global::protocol.Void> done) {
    }
    /**
     * 标注英雄城市
     **/
    public virtual void MarkHeroesWarCity(IRpcController controller, global::protocol.C2SGuildMarkHeroesWarCityRequest request, Action<global::protocol.C2SGuildMarkHeroesWarCityResponse> done) {
    }
    /// <summary>
    /// Handler for index 60. Its request type carries the C2SGuild prefix yet uses a Void callback,
    /// the only non-S2C request in this class paired with Void. Callers should pass a
    /// C2SGuildMarkHeroesWarCityNtf and expect no response message type beyond Void.
    /// </summary>
    public virtual void MarkHeroesWarCityNtf(IRpcController controller, global::protocol.C2SGuildMarkHeroesWarCityNtf request, Action<global::protocol.Void> done) {
    }
    /**
     * 伤害排行点赞
     **/
    public virtual void DamageRankThumbsUp(IRpcController controller, global::protocol.C2SGuildDamageRankThumbsUpRequest request, Action<global::protocol.C2SGuildDamageRankThumbsUpResponse> done) {
    }
    /// <summary>
    /// Central dispatcher. It picks the handler by method_index, downcasts the untyped request to
    /// that handler's request type, and converts done through RpcUtil.SpecializeCallback into the
    /// Action of the handler's response type. For example, CallMethod(5, c, msg, cb) casts msg to
    /// C2SGuildMemberListRequest and calls MemberList. If msg is some other message type, the cast
    /// throws InvalidCastException before MemberList runs. A null request passes the cast unchanged
    /// and reaches the handler as null.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, IExtensible request, Action<IExtensible> done) {
      // Dispatch is decided only by the number; nothing checks that the request's runtime type
      // matches until the cast in the chosen case.
      switch (method_index) {
        // Index 0 is CreateGuild. Each case is one cast plus one call and then break, so exactly
        // one handler runs per call.
        case 0:
          // The generic argument to SpecializeCallback must name the same response type as
          // GetResponsePrototype's case 0 and the handler's Action parameter. Otherwise this line
          // would not compile against CreateGuild's signature.
          this.CreateGuild(controller, (global::protocol.C2SGuildCreateGuildRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildCreateGuildResponse>(done));
          break;
        case 1:
          this.GuildList(controller, (global::protocol.C2SGuildGuildListRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildGuildListResponse>(done));
          break;
        case 2:
          this.GuildInfo(controller, (global::protocol.C2SGuildGuildInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildGuildInfoResponse>(done));
          break;
        case 3:
          this.OtherGuildInfo(controller, (global::protocol.C2SGuildOtherGuildInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildOtherGuildInfoResponse>(done));
          break;
        case 4:
          this.SearchGuild(controller, (global::protocol.C2SGuildSearchGuildRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildSearchGuildResponse>(done));
          break;
        case 5:
          this.MemberList(controller, (global::protocol.C2SGuildMemberListRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildMemberListResponse>(done));
          break;
        case 6:
          this.ApplyList(controller, (global::protocol.C2SGuildApplyListRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildApplyListResponse>(done));
          break;
        case 7:
          this.AuditList(controller, (global::protocol.C2SGuildAuditListRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildAuditListResponse>(done));
          break;
        case 8:
          this.EventInfo(controller, (global::protocol.C2SGuildEventInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildEventInfoResponse>(done));
          break;
        case 9:
          this.GetRank(controller, (global::protocol.C2SGuildGetRankRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildGetRankResponse>(done));
          break;
        case 10:
          this.DamageRank(controller, (global::protocol.C2SGuildDamageRankRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildDamageRankResponse>(done));
          break;
        case 11:
          this.DonateInfo(controller, (global::protocol.C2SGuildDonateInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildDonateInfoResponse>(done));
          break;
        case 12:
          this.ExerciseSkillInfo(controller, (global::protocol.C2SGuildExerciseSkillInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildExerciseSkillInfoResponse>(done));
          break;
        case 13:
          this.CopyAllInfo(controller, (global::protocol.C2SGuildCopyAllInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildCopyAllInfoResponse>(done));
          break;
        case 14:
          this.CopyInfo(controller, (global::protocol.C2SGuildCopyInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildCopyInfoResponse>(done));
          break;
        case 15:
          this.BattleTimesInfo(controller, (global::protocol.C2SGuildBattleTimesInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildBattleTimesInfoResponse>(done));
          break;
        case 16:
          this.ApplyGuild(controller, (global::protocol.C2SGuildApplyGuildRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildApplyGuildResponse>(done));
          break;
        // Index 17 is the first case whose request is an S2C notification. From here on, any case
        // casting to an S2C type uses SpecializeCallback<Void>.
        case 17:
          // The downcast to S2CApplyGuildNtf means a C2S request sent with index 17 fails with
          // InvalidCastException.
          this.ApplyGuildNtf(controller, (global::protocol.S2CApplyGuildNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 18:
          this.ReplyApply(controller, (global::protocol.C2SGuildReplyApplyRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildReplyApplyResponse>(done));
          break;
        case 19:
          this.AddMemberNtf(controller, (global::protocol.S2CMemberAddNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 20:
          this.RefuseApplyNtf(controller, (global::protocol.S2CRefuseApplyNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 21:
          this.QuitGuild(controller, (global::protocol.C2SGuildQuitGuildRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildQuitGuildResponse>(done));
          break;
        case 22:
          this.QuitGuildNtf(controller, (global::protocol.S2CQuitGuildNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 23:
          this.AppointMember(controller, (global::protocol.C2SGuildAppointMemberRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildAppointMemberResponse>(done));
          break;
        case 24:
          this.DismissMember(controller, (global::protocol.C2SGuildDismissMemberRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildDismissMemberResponse>(done));
          break;
        case 25:
          this.DelateLeader(controller, (global::protocol.C2SGuildDelateLeaderRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildDelateLeaderResponse>(done));
          break;
        case 26:
          this.TransferLeader(controller, (global::protocol.C2SGuildTransferLeaderRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildTransferLeaderResponse>(done));
          break;
        case 27:
          this.ChangeLeaderNtf(controller, (global::protocol.S2CLeaderChangeNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 28:
          this.GuildResourceNtf(controller, (global::protocol.S2CResourceNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 29:
          this.ChangeAnnouncement(controller, (global::protocol.C2SGuildChangeAnnouncementRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildChangeAnnouncementResponse>(done));
          break;
        case 30:
          this.GuildSetUp(controller, (global::protocol.C2SGuildGuildSetUpRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildGuildSetUpResponse>(done));
          break;
        case 31:
          this.Donate(controller, (global::protocol.C2SGuildDonateRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildDonateResponse>(done));
          break;
        case 32:
          this.UpgradeExerciseSkill(controller, (global::protocol.C2SGuildUpgradeExerciseSkillRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildUpgradeExerciseSkillResponse>(done));
          break;
        case 33:
          this.ProgressReward(controller, (global::protocol.C2SGuildProgressRewardRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildProgressRewardResponse>(done));
          break;
        case 34:
          this.BuyBattleTimes(controller, (global::protocol.C2SGuildBuyBattleTimesRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildBuyBattleTimesResponse>(done));
          break;
        case 35:
          // Index 35 casts to S2CCopyProgressNtf. Like every notification case, it wraps done as a
          // Void callback.
          this.CopyProgressNtf(controller, (global::protocol.S2CCopyProgressNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 36:
          this.GuildChangeQQ(controller, (global::protocol.C2SGuildChangeQQRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildChangeQQResponse>(done));
          break;
        case 37:
          this.GuildChangeName(controller, (global::protocol.C2SGuildChangeNameRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildChangeNameResponse>(done));
          break;
        case 38:
          this.GuildSetCheckType(controller, (global::protocol.C2SGuildSetCheckTypeRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildSetCheckTypeResponse>(done));
          break;
        case 39:
          // The cast target here is S2CSyncGuildMemberInfoNotify; a request built from
          // GetRequestPrototype(39) has exactly this type and passes.
          this.SyncGuildMemberInfoNtf(controller, (global::protocol.S2CSyncGuildMemberInfoNotify) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 40:
          this.GuildMemberListNtf(controller, (global::protocol.S2CGuildMemberListNotify) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 41:
          this.GuildChallengeInfo(controller, (global::protocol.C2SGuildChallengeInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildChallengeInfoResponse>(done));
          break;
        case 42:
          this.GuildChallengeOpen(controller, (global::protocol.C2SGuildChallengeOpenRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildChallengeOpenResponse>(done));
          break;
        case 43:
          this.GuildChallengeBuyTimes(controller, (global::protocol.C2SGuildChallengeBuyTimesRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildChallengeBuyTimesResponse>(done));
          break;
        case 44:
          this.GuildChallengeWipeout(controller, (global::protocol.C2SGuildChallengeWipeoutRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildChallengeWipeoutResponse>(done));
          break;
        case 45:
          this.AgreeApplyNtf(controller, (global::protocol.S2CAgreeApplyNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 46:
          this.BuildInfo(controller, (global::protocol.C2SGuildBuildInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildBuildInfoResponse>(done));
          break;
        case 47:
          this.ClaimDonateCountReward(controller, (global::protocol.C2SGuildClaimDonateCountRewardRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildClaimDonateCountRewardResponse>(done));
          break;
        case 48:
          this.UpgradeTech(controller, (global::protocol.C2SGuildUpgradeTechRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildUpgradeTechResponse>(done));
          break;
        case 49:
          this.UpgradeSkill(controller, (global::protocol.C2SGuildUpgradeSkillRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildUpgradeSkillResponse>(done));
          break;
        case 50:
          this.MissionInfo(controller, (global::protocol.C2SGuildMissionInfoRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildMissionInfoResponse>(done));
          break;
        case 51:
          this.SubmitMission(controller, (global::protocol.C2SGuildSubmitMissionRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildSubmitMissionResponse>(done));
          break;
        case 52:
          this.MissionStatusNtf(controller, (global::protocol.S2CGuildMissionStatusNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 53:
          this.MissionListNtf(controller, (global::protocol.S2CGuildMissionListNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 54:
          this.GuildTreasure(controller, (global::protocol.C2SGuildTreasureRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildTreasureResponse>(done));
          break;
        case 55:
          this.GuildTreasureSetUp(controller, (global::protocol.C2SGuildTreasureSetUpRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildTreasureSetUpResponse>(done));
          break;
        case 56:
          this.GuildTreasureDivide(controller, (global::protocol.C2SGuildTreasureDivideRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildTreasureDivideResponse>(done));
          break;
        case 57:
          this.GuildTreasureReward(controller, (global::protocol.C2SGuildTreasureRewardRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildTreasureRewardResponse>(done));
          break;
        case 58:
          this.CopyBattleNtf(controller, (global::protocol.S2CGuildCopyBattleNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        case 59:
          this.MarkHeroesWarCity(controller, (global::protocol.C2SGuildMarkHeroesWarCityRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildMarkHeroesWarCityResponse>(done));
          break;
        // Index 60 pairs a C2SGuildMarkHeroesWarCityNtf request with a Void callback, as declared
        // on the handler.
        case 60:
          this.MarkHeroesWarCityNtf(controller, (global::protocol.C2SGuildMarkHeroesWarCityNtf) request, RpcUtil.SpecializeCallback<global::protocol.Void>(done));
          break;
        // Index 61 is the last valid index. Adding a handler means adding case 62 here and in both
        // prototype switches, with matching types.
        case 61:
          this.DamageRankThumbsUp(controller, (global::protocol.C2SGuildDamageRankThumbsUpRequest) request, RpcUtil.SpecializeCallback<global::protocol.C2SGuildDamageRankThumbsUpResponse>(done));
          break;
        // Any index outside 0 through 61 lands here. It throws InvalidOperationException without
        // calling done or any handler, so the caller sees an exception rather than a reply.
        default:
          throw new InvalidOperationException("Can't get here");
      }
    }
    /// <summary>
    /// Returns a new request object of the type CallMethod casts to for the same index. A decoder
    /// that fills this object can pass it straight into CallMethod without a cast failure. Each
    /// call allocates a fresh instance, so callers do not share state between requests.
    /// </summary>
    public override IExtensible GetRequestPrototype(uint method_index) {
      // The case order must mirror CallMethod exactly: case n here constructs the type that case n
      // there casts to.
      switch (method_index) {
        // Index 0 yields a C2SGuildCreateGuildRequest, matching the cast in CallMethod's case 0.
        case 0:
          return new global::protocol.C2SGuildCreateGuildRequest();
        case 1:
          return new global::protocol.C2SGuildGuildListRequest();
        case 2:
          return new global::protocol.C2SGuildGuildInfoRequest();
        case 3:
          return new global::protocol.C2SGuildOtherGuildInfoRequest();
        case 4:
          return new global::protocol.C2SGuildSearchGuildRequest();
        case 5:
          return new global::protocol.C2SGuildMemberListRequest();
        case 6:
          return new global::protocol.C2SGuildApplyListRequest();
        case 7:
          return new global::protocol.C2SGuildAuditListRequest();
        case 8:
          return new global::protocol.C2SGuildEventInfoRequest();
        case 9:
          return new global::protocol.C2SGuildGetRankRequest();
        case 10:
          return new global::protocol.C2SGuildDamageRankRequest();
        case 11:
          return new global::protocol.C2SGuildDonateInfoRequest();
        case 12:
          return new global::protocol.C2SGuildExerciseSkillInfoRequest();
        case 13:
          return new global::protocol.C2SGuildCopyAllInfoRequest();
        case 14:
          return new global::protocol.C2SGuildCopyInfoRequest();
        case 15:
          return new global::protocol.C2SGuildBattleTimesInfoRequest();
        case 16:
          return new global::protocol.C2SGuildApplyGuildRequest();
        // Index 17 yields an S2CApplyGuildNtf instead of a request type, because that handler
        // consumes a notification.
        case 17:
          return new global::protocol.S2CApplyGuildNtf();
        case 18:
          return new global::protocol.C2SGuildReplyApplyRequest();
        case 19:
          return new global::protocol.S2CMemberAddNtf();
        case 20:
          return new global::protocol.S2CRefuseApplyNtf();
        case 21:
          return new global::protocol.C2SGuildQuitGuildRequest();
        case 22:
          return new global::protocol.S2CQuitGuildNtf();
        case 23:
          return new global::protocol.C2SGuildAppointMemberRequest();
        case 24:
          return new global::protocol.C2SGuildDismissMemberRequest();
        case 25:
          return new global::protocol.C2SGuildDelateLeaderRequest();
        case 26:
          return new global::protocol.C2SGuildTransferLeaderRequest();
        case 27:
          return new global::protocol.S2CLeaderChangeNtf();
        case 28:
          return new global::protocol.S2CResourceNtf();
        case 29:
          return new global::protocol.C2SGuildChangeAnnouncementRequest();
        case 30:
          return new global::protocol.C2SGuildGuildSetUpRequest();
        case 31:
          return new global::protocol.C2SGuildDonateRequest();
        case 32:
          return new global::protocol.C2SGuildUpgradeExerciseSkillRequest();
        case 33:
          return new global::protocol.C2SGuildProgressRewardRequest();
        case 34:
          return new global::protocol.C2SGuildBuyBattleTimesRequest();
        case 35:
          return new global::protocol.S2CCopyProgressNtf();
        case 36:
          return new global::protocol.C2SGuildChangeQQRequest();
        case 37:
          return new global::protocol.C2SGuildChangeNameRequest();
        case 38:
          return new global::protocol.C2SGuildSetCheckTypeRequest();
        case 39:
          // Index 39 constructs S2CSyncGuildMemberInfoNotify, the same type ApplyGuild-style cases
          // would reject, so the index alone decides which message shape is expected.
          return new global::protocol.S2CSyncGuildMemberInfoNotify();
        case 40:
          return new global::protocol.S2CGuildMemberListNotify();
        case 41:
          return new global::protocol.C2SGuildChallengeInfoRequest();
        case 42:
          return new global::protocol.C2SGuildChallengeOpenRequest();
        case 43:
          return new global::protocol.C2SGuildChallengeBuyTimesRequest();
        case 44:
          return new global::protocol.C2SGuildChallengeWipeoutRequest();
        case 45:
          return new global::protocol.S2CAgreeApplyNtf();
        case 46:
          return new global::protocol.C2SGuildBuildInfoRequest();
        case 47:
          return new global::protocol.C2SGuildClaimDonateCountRewardRequest();
        case 48:
          return new global::protocol.C2SGuildUpgradeTechRequest();
        case 49:
          return new global::protocol.C2SGuildUpgradeSkillRequest();
        case 50:
          return new global::protocol.C2SGuildMissionInfoRequest();
        case 51:
          return new global::protocol.C2SGuildSubmitMissionRequest();
        case 52:
          return new global::protocol.S2CGuildMissionStatusNtf();
        case 53:
          return new global::protocol.S2CGuildMissionListNtf();
        case 54:
          return new global::protocol.C2SGuildTreasureRequest();
        case 55:
          return new global::protocol.C2SGuildTreasureSetUpRequest();
        case 56:
          return new global::protocol.C2SGuildTreasureDivideRequest();
        case 57:
          return new global::protocol.C2SGuildTreasureRewardRequest();
        case 58:
          return new global::protocol.S2CGuildCopyBattleNtf();
        case 59:
          return new global::protocol.C2SGuildMarkHeroesWarCityRequest();
        // Index 60 yields C2SGuildMarkHeroesWarCityNtf, the type MarkHeroesWarCityNtf takes.
        case 60:
          return new global::protocol.C2SGuildMarkHeroesWarCityNtf();
        // Index 61, the final case, yields C2SGuildDamageRankThumbsUpRequest.
        case 61:
          return new global::protocol.C2SGuildDamageRankThumbsUpRequest();
        // An index above 61 throws InvalidOperationException instead of returning null, so a
        // caller never receives an object it would then mis-decode.
        default:
          throw new InvalidOperationException("Can't get here");
      }
    }
    /// <summary>
    /// Returns a new response object for the given index. Its type matches the generic argument
    /// CallMethod gives SpecializeCallback for that index. For the 14 indexes whose handlers answer
    /// with Void (17, 19, 20, 22, 27, 28, 35, 39, 40, 45, 52, 53, 58 and 60) this is a new
    /// protocol.Void.
    /// </summary>
    public override IExtensible GetResponsePrototype(uint method_index) {
      // The numbering is shared with the other two switches, so reordering cases here alone would
      // hand out the wrong response type for an index.
      switch (method_index) {
        // Index 0 yields C2SGuildCreateGuildResponse, the type CreateGuild's done callback
        // expects.
        case 0:
          return new global::protocol.C2SGuildCreateGuildResponse();
        case 1:
          return new global::protocol.C2SGuildGuildListResponse();
        case 2:
          return new global::protocol.C2SGuildGuildInfoResponse();
        case 3:
          return new global::protocol.C2SGuildOtherGuildInfoResponse();
        case 4:
          return new global::protocol.C2SGuildSearchGuildResponse();
        case 5:
          return new global::protocol.C2SGuildMemberListResponse();
        case 6:
          return new global::protocol.C2SGuildApplyListResponse();
        case 7:
          return new global::protocol.C2SGuildAuditListResponse();
        case 8:
          return new global::protocol.C2SGuildEventInfoResponse();
        case 9:
          return new global::protocol.C2SGuildGetRankResponse();
        case 10:
          return new global::protocol.C2SGuildDamageRankResponse();
        case 11:
          return new global::protocol.C2SGuildDonateInfoResponse();
        case 12:
          return new global::protocol.C2SGuildExerciseSkillInfoResponse();
        case 13:
          return new global::protocol.C2SGuildCopyAllInfoResponse();
        case 14:
          return new global::protocol.C2SGuildCopyInfoResponse();
        case 15:
          return new global::protocol.C2SGuildBattleTimesInfoResponse();
        case 16:
          return new global::protocol.C2SGuildApplyGuildResponse();
        // Index 17 maps to Void because ApplyGuildNtf's callback is Action of Void. Every S2C
        // notification index follows the same pattern in this switch.
        case 17:
          return new global::protocol.Void();
        // Index 18 returns to a dedicated response type, C2SGuildReplyApplyResponse, since
        // ReplyApply is an ordinary request and response pair.
        case 18:
          return new global::protocol.C2SGuildReplyApplyResponse();
        case 19:
          return new global::protocol.Void();
        case 20:
          return new global::protocol.Void();
        case 21:
          return new global::protocol.C2SGuildQuitGuildResponse();
        case 22:
          return new global::protocol.Void();
        case 23:
          return new global::protocol.C2SGuildAppointMemberResponse();
        case 24:
          return new global::protocol.C2SGuildDismissMemberResponse();
        case 25:
          return new global::protocol.C2SGuildDelateLeaderResponse();
        case 26:
          return new global::protocol.C2SGuildTransferLeaderResponse();
        case 27:
          return new global::protocol.Void();
        case 28:
          return new global::protocol.Void();
        case 29:
          return new global::protocol.C2SGuildChangeAnnouncementResponse();
        case 30:
          return new global::protocol.C2SGuildGuildSetUpResponse();
        case 31:
          return new global::protocol.C2SGuildDonateResponse();
        case 32:
          return new global::protocol.C2SGuildUpgradeExerciseSkillResponse();
        case 33:
          return new global::protocol.C2SGuildProgressRewardResponse();
        case 34:
          return new global::protocol.C2SGuildBuyBattleTimesResponse();
        case 35:
          return new global::protocol.Void();
        case 36:
          return new global::protocol.C2SGuildChangeQQResponse();
        case 37:
          return new global::protocol.C2SGuildChangeNameResponse();
        case 38:
          return new global::protocol.C2SGuildSetCheckTypeResponse();
        case 39:
          return new global::protocol.Void();
        case 40:
          return new global::protocol.Void();
        case 41:
          return new global::protocol.C2SGuildChallengeInfoResponse();
        case 42:
          return new global::protocol.C2SGuildChallengeOpenResponse();
        case 43:
          return new global::protocol.C2SGuildChallengeBuyTimesResponse();
        case 44:
          return new global::protocol.C2SGuildChallengeWipeoutResponse();
        case 45:
          return new global::protocol.Void();
        case 46:
          return new global::protocol.C2SGuildBuildInfoResponse();
        case 47:
          return new global::protocol.C2SGuildClaimDonateCountRewardResponse();
        case 48:
          return new global::protocol.C2SGuildUpgradeTechResponse();
        case 49:
          return new global::protocol.C2SGuildUpgradeSkillResponse();
        case 50:
          return new global::protocol.C2SGuildMissionInfoResponse();
        case 51:
          return new global::protocol.C2SGuildSubmitMissionResponse();
        case 52:
          return new global::protocol.Void();
        case 53:
          return new global::protocol.Void();
        case 54:
          return new global::protocol.C2SGuildTreasureResponse();
        case 55:
          return new global::protocol.C2SGuildTreasureSetUpResponse();
        case 56:
          return new global::protocol.C2SGuildTreasureDivideResponse();
        case 57:
          return new global::protocol.C2SGuildTreasureRewardResponse();
        case 58:
          return new global::protocol.Void();
        case 59:
          return new global::protocol.C2SGuildMarkHeroesWarCityResponse();
        // Index 60 maps to Void even though its request type is a C2S message, mirroring the
        // handler's Action of Void.
        case 60:
          return new global::protocol.Void();
        // Index 61, the last case, yields C2SGuildDamageRankThumbsUpResponse.
        case 61:
          return new global::protocol.C2SGuildDamageRankThumbsUpResponse();
        // Out-of-range indexes throw InvalidOperationException, the same outcome as in CallMethod
        // and GetRequestPrototype.
        default:
          throw new InvalidOperationException("Can't get here");
      }
    }
    /// <summary>
    /// Static factory returning a C2SGuildService_Stub around the supplied channel. It needs no
    /// service instance and keeps no reference to one; each call creates a separate stub.
    /// </summary>
    public static C2SGuildService_Stub CreateStub(IRpcChannel channel) {
      // The channel is passed straight to the stub's constructor, and this method does no null
      // check of its own.
      return new C2SGuildService_Stub(channel);
    }
  }
}
