/*
 * Defines a protocol-buffer RPC service whose 71 battle messages are each identified by a method
 * index from 0 to 70. Every message has a virtual handler with an empty body, so a subclass
 * overrides the handlers it needs and the rest do nothing. CallMethod turns an index plus a
 * generic request into a call on the matching handler, casting the request and typing the done
 * callback to suit that index. GetRequestPrototype and GetResponsePrototype return fresh, empty
 * messages of the types the same index uses, so the three switches must stay in step index for
 * index. CreateStub builds a client-side stub over a channel.
 */
namespace protocol {
	
  /// <summary>
  /// Derives from IService and overrides its dispatch and prototype lookups, so code that holds
  /// only the base type can drive any handler by number. The handlers are the extension points: an
  /// override receives the controller, the typed request and a done callback. No base body ever
  /// calls done, so for an index with a non-Void response any reply has to come from the override.
  /// </summary>
  public class C2GBattleService : global::protocol.IService {

	/// <summary>
	/// 构造函数,需要指定该服务的服务索引
	/// </summary>
	public C2GBattleService() {
		// Sets the inherited service_index field to 1 for every instance, and nothing in this
		// class changes it afterwards. The method indexes in the switches below count from 0
		// independently of this value.
		this.service_index = 1;
	}

	/// <summary>
	/// 关于 C/S 的心跳协议(Login、PvP、HeroesWar、Copy通用)
	/// </summary>
	public virtual void PingServer(global::protocol.IRpcController controller, global::protocol.C2GPingServerRequest request, global::System.Action<global::protocol.C2GPingServerResponse> done) {
	}
	/// <summary>
	/// Index 1 receives a C2GPingRequest and replies with Void, which is the type both CallMethod
	/// and GetResponsePrototype use for this slot. Because the body is empty, an instance that does
	/// not override it ignores the message and never calls done.
	/// </summary>
	public virtual void PingReq(global::protocol.IRpcController controller, global::protocol.C2GPingRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 2 takes a G2CPingNtf. It is the first of several handlers whose request type starts
	/// with G2C rather than C2G, but the dispatch tables treat both kinds the same way: they cast
	/// by index and pair the request with Void as the reply.
	/// </summary>
	public virtual void PingNtf(global::protocol.IRpcController controller, global::protocol.G2CPingNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 3 takes a C2GPongRequest and replies with Void. Renumbering this method, or any other,
	/// needs the same change in all three switches; otherwise a request built from one table's type
	/// will fail the cast in another.
	/// </summary>
	public virtual void PongReq(global::protocol.IRpcController controller, global::protocol.C2GPongRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 4 takes a G2CPongNtf and replies with Void. Like every handler here, it does nothing
	/// until a subclass overrides it.
	/// </summary>
	public virtual void PongNtf(global::protocol.IRpcController controller, global::protocol.G2CPongNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 停止游戏
	/// </summary>
	public virtual void StopGame(global::protocol.IRpcController controller, global::protocol.C2GStopGameRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 启动游戏
	/// </summary>
	public virtual void StartGame(global::protocol.IRpcController controller, global::protocol.C2GStartGameRequest request, global::System.Action<global::protocol.C2GStartGameResponse> done) {
	}
	/// <summary>
	/// Index 7 takes a C2GScenarioStartRequest. Indexes 7, 8 and 9 cover the scenario messages, and
	/// all three reply with Void.
	/// </summary>
	public virtual void ScenarioStartReq(global::protocol.IRpcController controller, global::protocol.C2GScenarioStartRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 8 takes a C2GScenarioFinishRequest and replies with Void.
	/// </summary>
	public virtual void ScenarioFinishReq(global::protocol.IRpcController controller, global::protocol.C2GScenarioFinishRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 9 takes the G2CScenarioFinishNtf counterpart of index 8 and also replies with Void.
	/// </summary>
	public virtual void ScenarioFinishNtf(global::protocol.IRpcController controller, global::protocol.G2CScenarioFinishNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 玩家副本信息
	/// </summary>
	public virtual void CopyBattleInfo(global::protocol.IRpcController controller, global::protocol.C2GBattleInfoRequest request, global::System.Action<global::protocol.C2GBattleInfoResponse> done) {
	}
	/// <summary>
	/// 获得的副本积分　
	/// </summary>
	public virtual void GetScoreNtf(global::protocol.IRpcController controller, global::protocol.G2CGetScoreNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 12 takes a G2CGuildPkResult2ObserverNtf and replies with Void.
	/// </summary>
	public virtual void GuildPkResult2ObserverNtf(global::protocol.IRpcController controller, global::protocol.G2CGuildPkResult2ObserverNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 怪或者玩家自杀
	/// </summary>
	public virtual void CopyEntityDead(global::protocol.IRpcController controller, global::protocol.C2GEntityDeadRequest request, global::System.Action<global::protocol.C2GEntityDeadResponse> done) {
	}
	/// <summary>
	/// C2G 玩家复活请求
	/// </summary>
	public virtual void ReviveReq(global::protocol.IRpcController controller, global::protocol.C2GReviveRequest request, global::System.Action<global::protocol.C2GReviveResponse> done) {
	}
	/// <summary>
	/// 捡物
	/// </summary>
	public virtual void CopyPickDropItem(global::protocol.IRpcController controller, global::protocol.C2GPickDropItemRequest request, global::System.Action<global::protocol.C2GPickDropItemResponse> done) {
	}
	/// <summary>
	/// 使用物品
	/// </summary>
	public virtual void CopyUseDropItem(global::protocol.IRpcController controller, global::protocol.C2GUseDropItemRequest request, global::System.Action<global::protocol.C2GUseDropItemResponse> done) {
	}
	/// <summary>
	/// Index 17 takes a G2CPickDropNtf and replies with Void. It comes after the two item handlers
	/// at 15 and 16, and each of those has its own response type.
	/// </summary>
	public virtual void CopyPickDropNtf(global::protocol.IRpcController controller, global::protocol.G2CPickDropNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 攻击伤害
	/// </summary>
	public virtual void AttackHurtReq(global::protocol.IRpcController controller, global::protocol.C2GAttackHurtRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 19 pairs with AttackHurtReq at 18. Each of the two takes its own message type, and
	/// both reply with Void.
	/// </summary>
	public virtual void AttackHurtNtf(global::protocol.IRpcController controller, global::protocol.G2CAttackHurtNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 游戏通用逻辑
	/// </summary>
	public virtual void PlayerHurtInfoReq(global::protocol.IRpcController controller, global::protocol.C2GPlayerHurtInfoRequest request, global::System.Action<global::protocol.C2GPlayerHurtInfoResponse> done) {
	}
	/// <summary>
	/// Index 21 takes a C2GEnterBattleRequest and replies with a C2GEnterBattleResponse. Indexes 21
	/// to 25 are the enter and leave calls, and each has a dedicated response type rather than
	/// Void, so an override is the only source of their replies.
	/// </summary>
	public virtual void EnterBattle(global::protocol.IRpcController controller, global::protocol.C2GEnterBattleRequest request, global::System.Action<global::protocol.C2GEnterBattleResponse> done) {
	}
	/// <summary>
	/// Index 22 takes a C2GEnterAsyncBattleRequest and replies with a C2GEnterAsyncBattleResponse.
	/// </summary>
	public virtual void EnterAsyncBattle(global::protocol.IRpcController controller, global::protocol.C2GEnterAsyncBattleRequest request, global::System.Action<global::protocol.C2GEnterAsyncBattleResponse> done) {
	}
	/// <summary>
	/// Index 23 uses the HeroesWar enter messages for both its request and its reply.
	/// </summary>
	public virtual void EnterHeroesWarBattle(global::protocol.IRpcController controller, global::protocol.C2GEnterHeroesWarBattleRequest request, global::System.Action<global::protocol.C2GEnterHeroesWarBattleResponse> done) {
	}
	/// <summary>
	/// Index 24 pairs with LeaveDynamicBattle at 25, and both have dedicated response types.
	/// </summary>
	public virtual void EnterDynamicBattle(global::protocol.IRpcController controller, global::protocol.C2GEnterDynamicBattleRequest request, global::System.Action<global::protocol.C2GEnterDynamicBattleResponse> done) {
	}
	/// <summary>
	/// Index 25 takes a C2GLeaveDynamicBattleRequest and replies with a
	/// C2GLeaveDynamicBattleResponse.
	/// </summary>
	public virtual void LeaveDynamicBattle(global::protocol.IRpcController controller, global::protocol.C2GLeaveDynamicBattleRequest request, global::System.Action<global::protocol.C2GLeaveDynamicBattleResponse> done) {
	}
	/// <summary>
	/// Index 26 takes a C2GLoadingProgressRequest and replies with Void. Index 27 below carries the
	/// G2C loading message.
	/// </summary>
	public virtual void LoadingProgressReq(global::protocol.IRpcController controller, global::protocol.C2GLoadingProgressRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 27 takes a G2CLoadingProgressNtf and replies with Void.
	/// </summary>
	public virtual void LoadingProgressNtf(global::protocol.IRpcController controller, global::protocol.G2CLoadingProgressNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 28 has the request type G2CEnterBattleNtf even though the method is named EnterGame.
	/// The cast in CallMethod follows the type, not the name, and the reply is Void.
	/// </summary>
	public virtual void EnterGame(global::protocol.IRpcController controller, global::protocol.G2CEnterBattleNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 29 takes a G2CLeaveBattleNtf under the name LeaveGame and replies with Void.
	/// </summary>
	public virtual void LeaveGame(global::protocol.IRpcController controller, global::protocol.G2CLeaveBattleNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 30 takes a G2CPlayerOffLineNtf and replies with Void.
	/// </summary>
	public virtual void PlayerOffLineNtf(global::protocol.IRpcController controller, global::protocol.G2CPlayerOffLineNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 31 takes a G2CPlayerOnLineNtf and replies with Void.
	/// </summary>
	public virtual void PlayerOnLineNtf(global::protocol.IRpcController controller, global::protocol.G2CPlayerOnLineNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 32 is named KickOutPlayer but is typed on G2CKickOutPlayerNtf, and it replies with
	/// Void.
	/// </summary>
	public virtual void KickOutPlayer(global::protocol.IRpcController controller, global::protocol.G2CKickOutPlayerNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 33 takes a C2GReconnectRequest and replies with a C2GReconnectResponse.
	/// </summary>
	public virtual void Reconnect(global::protocol.IRpcController controller, global::protocol.C2GReconnectRequest request, global::System.Action<global::protocol.C2GReconnectResponse> done) {
	}
	/// <summary>
	/// Index 34 takes a C2GCanReconnectRequest and replies with a C2GCanReconnectResponse. It is a
	/// separate slot from Reconnect at 33, so overriding one leaves the other empty.
	/// </summary>
	public virtual void CanReconnect(global::protocol.IRpcController controller, global::protocol.C2GCanReconnectRequest request, global::System.Action<global::protocol.C2GCanReconnectResponse> done) {
	}
	/// <summary>
	/// 团队击杀得分提醒
	/// </summary>
	public virtual void TeamKillScoreNtf(global::protocol.IRpcController controller, global::protocol.G2CTeamKillScoreNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 积分更新
	/// </summary>
	public virtual void BattleScoreRequest(global::protocol.IRpcController controller, global::protocol.G2CBattleScoreRequest request, global::System.Action<global::protocol.G2CBattleScoreResponse> done) {
	}
	/// <summary>
	/// 积分排名
	/// </summary>
	public virtual void BossDamageNtf(global::protocol.IRpcController controller, global::protocol.G2CBossDamageNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 玩家上报pingValue
	/// </summary>
	public virtual void ReportPing(global::protocol.IRpcController controller, global::protocol.C2GPlayerReportPingRequest request, global::System.Action<global::protocol.C2GPlayerReportPingResponse> done) {
	}
	/// <summary>
	/// 获得副本积分(暂用在newbie副本)
	/// </summary>
	public virtual void GetScore(global::protocol.IRpcController controller, global::protocol.C2GGetScoreRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 上报校验和
	/// </summary>
	public virtual void ReportValidationData(global::protocol.IRpcController controller, global::protocol.C2GReportValidationDataRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 上报重连数据
	/// </summary>
	public virtual void ReportReconnectData(global::protocol.IRpcController controller, global::protocol.C2GReportReconnectDataRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 通过关卡－更新进度
	/// </summary>
	public virtual void PassStage(global::protocol.IRpcController controller, global::protocol.C2GPassStageRequest request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 43 takes a C2GMyBuddyKill and replies with Void. The request type has no Request
	/// suffix, so anyone matching names across the three switches has to search for it as spelled.
	/// </summary>
	public virtual void MyBuddyKill(global::protocol.IRpcController controller, global::protocol.C2GMyBuddyKill request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 聊天
	/// </summary>
	public virtual void BattleChat(global::protocol.IRpcController controller, global::protocol.C2GBattleChat request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// Index 45 follows BattleChat at 44, and both reply with Void.
	/// </summary>
	public virtual void BattleChatNtf(global::protocol.IRpcController controller, global::protocol.G2CBattleChatNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 通知服务器准备buddy选择
	/// </summary>
	public virtual void BuddySelectingNtf(global::protocol.IRpcController controller, global::protocol.G2CBuddySelectingNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// buddy选择请求
	/// </summary>
	public virtual void BuddySelect(global::protocol.IRpcController controller, global::protocol.C2GBuddySelectRequest request, global::System.Action<global::protocol.G2CBuddySelectResponse> done) {
	}
	/// <summary>
	/// buddy选择通知
	/// </summary>
	public virtual void BuddySelectNtf(global::protocol.IRpcController controller, global::protocol.G2CBuddySelectNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// buddy焦点改变
	/// </summary>
	public virtual void BuddySelectFocusPos(global::protocol.IRpcController controller, global::protocol.C2GBuddySelectFocusPosRequest request, global::System.Action<global::protocol.G2CBuddySelectFocusPosResponse> done) {
	}
	/// <summary>
	/// buddy焦点改变-通知
	/// </summary>
	public virtual void BuddySelectFocusPosNtf(global::protocol.IRpcController controller, global::protocol.G2CBuddySelectFocusPosNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// buddy随机
	/// </summary>
	public virtual void BuddySelectRandom(global::protocol.IRpcController controller, global::protocol.C2GBuddySelectRandomRequest request, global::System.Action<global::protocol.G2CBuddySelectRandomResponse> done) {
	}
	/// <summary>
	/// buddy随机通知
	/// </summary>
	public virtual void BuddySelectRandomNtf(global::protocol.IRpcController controller, global::protocol.G2CBuddySelectRandomNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 全员buddy确认完成/不完成
	/// </summary>
	public virtual void BuddySelectAllConfirmNtf(global::protocol.IRpcController controller, global::protocol.G2CBuddySelectAllConfirmNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// buddy确认
	/// </summary>
	public virtual void BuddySelectConfirm(global::protocol.IRpcController controller, global::protocol.C2GBuddySelectConfirmReqest request, global::System.Action<global::protocol.G2CBuddySelectConfirmResponse> done) {
	}
	/// <summary>
	/// buddy确认通知
	/// </summary>
	public virtual void BuddySelectConfirmNtf(global::protocol.IRpcController controller, global::protocol.G2CBuddySelectConfirmNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// gate选择
	/// </summary>
	public virtual void GateSelect(global::protocol.IRpcController controller, global::protocol.C2GSelectGateRequest request, global::System.Action<global::protocol.G2CSelectGateResponse> done) {
	}
	/// <summary>
	/// 武器buff选择
	/// </summary>
	public virtual void ArtifactSelect(global::protocol.IRpcController controller, global::protocol.C2GSelectArtifactRequest request, global::System.Action<global::protocol.G2CSelectArtifactResponse> done) {
	}
	/// <summary>
	/// 武器buff选择 通知
	/// </summary>
	public virtual void ArtifactSelectNtf(global::protocol.IRpcController controller, global::protocol.G2CArtifactSelectNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 通知服务器准备map选择
	/// </summary>
	public virtual void MapSelectingNtf(global::protocol.IRpcController controller, global::protocol.G2CMapSelectingNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// map选择请求
	/// </summary>
	public virtual void MapSelect(global::protocol.IRpcController controller, global::protocol.C2GMapSelectRequest request, global::System.Action<global::protocol.C2GMapSelectResponse> done) {
	}
	/// <summary>
	/// map选择通知
	/// </summary>
	public virtual void MapSelectNtf(global::protocol.IRpcController controller, global::protocol.G2CMapSelectNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// map焦点改变
	/// </summary>
	public virtual void MapSelectFocusPos(global::protocol.IRpcController controller, global::protocol.C2GMapSelectFocusPosRequest request, global::System.Action<global::protocol.C2GMapSelectFocusPosResponse> done) {
	}
	/// <summary>
	/// map焦点改变-通知
	/// </summary>
	public virtual void MapSelectFocusPosNtf(global::protocol.IRpcController controller, global::protocol.G2CMapSelectFocusPosNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 通知服务器buddy选择还未完成请继续等待
	/// </summary>
	public virtual void BuddySelectWaitFinaly(global::protocol.IRpcController controller, global::protocol.G2CBuddySelectWaitFinalyNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 通知服务器map选择还未完成请继续等待
	/// </summary>
	public virtual void MapSelectWaitFinaly(global::protocol.IRpcController controller, global::protocol.G2CMapSelectWaitFinalyNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 逻辑日志
	/// </summary>
	public virtual void FrameLog(global::protocol.IRpcController controller, global::protocol.C2GFrameLogRequest request, global::System.Action<global::protocol.C2GFrameLogResponse> done) {
	}
	/// <summary>
	/// 上报逻辑校验ID
	/// </summary>
	public virtual void FrameCheckReport(global::protocol.IRpcController controller, global::protocol.C2GFrameCheckReportRequest request, global::System.Action<global::protocol.C2GFrameCheckReportResponse> done) {
	}
	/// <summary>
	/// 放弃PK
	/// </summary>
	public virtual void GiveUpNtf(global::protocol.IRpcController controller, global::protocol.G2CGiveUpNtf request, global::System.Action<global::protocol.Void> done) {
	}
	/// <summary>
	/// 战斗结果报告
	/// </summary>
	public virtual void ReportBattleEnd(global::protocol.IRpcController controller, global::protocol.C2GReportBattleEndRequest request, global::System.Action<global::protocol.C2GReportBattleEndResponse> done) {
	}
	/// <summary>
	/// 逻辑不同步/同步恢复
	/// </summary>
	public virtual void FrameUnSyncNtf(global::protocol.IRpcController controller, global::protocol.G2CFrameUnSyncNtf request, global::System.Action<global::protocol.Void> done) {
	}

    /// <summary>
    /// Routes one incoming call by method_index. The generic request is downcast to the type that
    /// index expects, done is passed through RpcUtil.SpecializeCallback with that index's response
    /// type, and then the handler runs on this instance. A request of the wrong type makes the cast
    /// throw InvalidCastException before any handler runs. For example, index 6 casts to
    /// C2GStartGameRequest and gives StartGame a callback typed for C2GStartGameResponse, which
    /// matches what both prototype switches return for 6.
    /// </summary>
    public override void CallMethod(
        uint method_index, 
        global::protocol.IRpcController controller,
        global::ProtoBuf.IExtensible request,
        global::System.Action<global::ProtoBuf.IExtensible> done) {
      // method_index is a uint, so negative values cannot reach this switch. Each value from 0 to
      // 70 has its own case, and anything larger falls to the default.
      switch(method_index) {
		// Index 0 is the only ping slot with a dedicated response type; the ping and pong slots 1
		// to 4 all reply with Void.
		case 0:
			this.PingServer(controller, (global::protocol.C2GPingServerRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GPingServerResponse>(done));
			break;
		case 1:
			this.PingReq(controller, (global::protocol.C2GPingRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 2:
			this.PingNtf(controller, (global::protocol.G2CPingNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 3:
			this.PongReq(controller, (global::protocol.C2GPongRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 4:
			this.PongNtf(controller, (global::protocol.G2CPongNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 5:
			this.StopGame(controller, (global::protocol.C2GStopGameRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		// Index 6 is the traced example: the request is cast to C2GStartGameRequest and the
		// callback is specialized to C2GStartGameResponse.
		case 6:
			this.StartGame(controller, (global::protocol.C2GStartGameRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GStartGameResponse>(done));
			break;
		case 7:
			this.ScenarioStartReq(controller, (global::protocol.C2GScenarioStartRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 8:
			this.ScenarioFinishReq(controller, (global::protocol.C2GScenarioFinishRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 9:
			this.ScenarioFinishNtf(controller, (global::protocol.G2CScenarioFinishNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		// Index 10 dispatches to CopyBattleInfo, whose request and response types are named
		// BattleInfo without the Copy prefix.
		case 10:
			this.CopyBattleInfo(controller, (global::protocol.C2GBattleInfoRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GBattleInfoResponse>(done));
			break;
		case 11:
			this.GetScoreNtf(controller, (global::protocol.G2CGetScoreNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 12:
			this.GuildPkResult2ObserverNtf(controller, (global::protocol.G2CGuildPkResult2ObserverNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		// Indexes 13 to 16 each specialize done to their own response type rather than Void.
		case 13:
			this.CopyEntityDead(controller, (global::protocol.C2GEntityDeadRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GEntityDeadResponse>(done));
			break;
		case 14:
			this.ReviveReq(controller, (global::protocol.C2GReviveRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GReviveResponse>(done));
			break;
		case 15:
			this.CopyPickDropItem(controller, (global::protocol.C2GPickDropItemRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GPickDropItemResponse>(done));
			break;
		case 16:
			this.CopyUseDropItem(controller, (global::protocol.C2GUseDropItemRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GUseDropItemResponse>(done));
			break;
		case 17:
			this.CopyPickDropNtf(controller, (global::protocol.G2CPickDropNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 18:
			this.AttackHurtReq(controller, (global::protocol.C2GAttackHurtRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 19:
			this.AttackHurtNtf(controller, (global::protocol.G2CAttackHurtNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 20:
			this.PlayerHurtInfoReq(controller, (global::protocol.C2GPlayerHurtInfoRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GPlayerHurtInfoResponse>(done));
			break;
		case 21:
			this.EnterBattle(controller, (global::protocol.C2GEnterBattleRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GEnterBattleResponse>(done));
			break;
		case 22:
			this.EnterAsyncBattle(controller, (global::protocol.C2GEnterAsyncBattleRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GEnterAsyncBattleResponse>(done));
			break;
		case 23:
			this.EnterHeroesWarBattle(controller, (global::protocol.C2GEnterHeroesWarBattleRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GEnterHeroesWarBattleResponse>(done));
			break;
		case 24:
			this.EnterDynamicBattle(controller, (global::protocol.C2GEnterDynamicBattleRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GEnterDynamicBattleResponse>(done));
			break;
		case 25:
			this.LeaveDynamicBattle(controller, (global::protocol.C2GLeaveDynamicBattleRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GLeaveDynamicBattleResponse>(done));
			break;
		case 26:
			this.LoadingProgressReq(controller, (global::protocol.C2GLoadingProgressRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 27:
			this.LoadingProgressNtf(controller, (global::protocol.G2CLoadingProgressNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 28:
			this.EnterGame(controller, (global::protocol.G2CEnterBattleNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 29:
			this.LeaveGame(controller, (global::protocol.G2CLeaveBattleNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 30:
			this.PlayerOffLineNtf(controller, (global::protocol.G2CPlayerOffLineNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 31:
			this.PlayerOnLineNtf(controller, (global::protocol.G2CPlayerOnLineNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 32:
			this.KickOutPlayer(controller, (global::protocol.G2CKickOutPlayerNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 33:
			this.Reconnect(controller, (global::protocol.C2GReconnectRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GReconnectResponse>(done));
			break;
		case 34:
			this.CanReconnect(controller, (global::protocol.C2GCanReconnectRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GCanReconnectResponse>(done));
			break;
		case 35:
			this.TeamKillScoreNtf(controller, (global::protocol.G2CTeamKillScoreNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		// Index 36 is typed on G2CBattleScoreRequest and G2CBattleScoreResponse, so its callback
		// carries a real response even though the request has the G2C prefix.
		case 36:
			this.BattleScoreRequest(controller, (global::protocol.G2CBattleScoreRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.G2CBattleScoreResponse>(done));
			break;
		case 37:
			this.BossDamageNtf(controller, (global::protocol.G2CBossDamageNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 38:
			this.ReportPing(controller, (global::protocol.C2GPlayerReportPingRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GPlayerReportPingResponse>(done));
			break;
		case 39:
			this.GetScore(controller, (global::protocol.C2GGetScoreRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 40:
			this.ReportValidationData(controller, (global::protocol.C2GReportValidationDataRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 41:
			this.ReportReconnectData(controller, (global::protocol.C2GReportReconnectDataRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 42:
			this.PassStage(controller, (global::protocol.C2GPassStageRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 43:
			this.MyBuddyKill(controller, (global::protocol.C2GMyBuddyKill)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 44:
			this.BattleChat(controller, (global::protocol.C2GBattleChat)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 45:
			this.BattleChatNtf(controller, (global::protocol.G2CBattleChatNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 46:
			this.BuddySelectingNtf(controller, (global::protocol.G2CBuddySelectingNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		// Index 47 takes a C2G request, but its callback is specialized to the G2C response type
		// G2CBuddySelectResponse. The same mix appears at 49, 51, 54, 56 and 57.
		case 47:
			this.BuddySelect(controller, (global::protocol.C2GBuddySelectRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.G2CBuddySelectResponse>(done));
			break;
		case 48:
			this.BuddySelectNtf(controller, (global::protocol.G2CBuddySelectNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 49:
			this.BuddySelectFocusPos(controller, (global::protocol.C2GBuddySelectFocusPosRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.G2CBuddySelectFocusPosResponse>(done));
			break;
		case 50:
			this.BuddySelectFocusPosNtf(controller, (global::protocol.G2CBuddySelectFocusPosNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 51:
			this.BuddySelectRandom(controller, (global::protocol.C2GBuddySelectRandomRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.G2CBuddySelectRandomResponse>(done));
			break;
		case 52:
			this.BuddySelectRandomNtf(controller, (global::protocol.G2CBuddySelectRandomNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 53:
			this.BuddySelectAllConfirmNtf(controller, (global::protocol.G2CBuddySelectAllConfirmNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		// Index 54 casts to C2GBuddySelectConfirmReqest, which is spelled that way in the type
		// name, and GetRequestPrototype has to build that same type.
		case 54:
			this.BuddySelectConfirm(controller, (global::protocol.C2GBuddySelectConfirmReqest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.G2CBuddySelectConfirmResponse>(done));
			break;
		case 55:
			this.BuddySelectConfirmNtf(controller, (global::protocol.G2CBuddySelectConfirmNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 56:
			this.GateSelect(controller, (global::protocol.C2GSelectGateRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.G2CSelectGateResponse>(done));
			break;
		case 57:
			this.ArtifactSelect(controller, (global::protocol.C2GSelectArtifactRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.G2CSelectArtifactResponse>(done));
			break;
		case 58:
			this.ArtifactSelectNtf(controller, (global::protocol.G2CArtifactSelectNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 59:
			this.MapSelectingNtf(controller, (global::protocol.G2CMapSelectingNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		// Indexes 60 and 62 specialize to C2G response types, unlike the buddy slots, which use
		// G2C response types.
		case 60:
			this.MapSelect(controller, (global::protocol.C2GMapSelectRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GMapSelectResponse>(done));
			break;
		case 61:
			this.MapSelectNtf(controller, (global::protocol.G2CMapSelectNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 62:
			this.MapSelectFocusPos(controller, (global::protocol.C2GMapSelectFocusPosRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GMapSelectFocusPosResponse>(done));
			break;
		case 63:
			this.MapSelectFocusPosNtf(controller, (global::protocol.G2CMapSelectFocusPosNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 64:
			this.BuddySelectWaitFinaly(controller, (global::protocol.G2CBuddySelectWaitFinalyNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 65:
			this.MapSelectWaitFinaly(controller, (global::protocol.G2CMapSelectWaitFinalyNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 66:
			this.FrameLog(controller, (global::protocol.C2GFrameLogRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GFrameLogResponse>(done));
			break;
		case 67:
			this.FrameCheckReport(controller, (global::protocol.C2GFrameCheckReportRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GFrameCheckReportResponse>(done));
			break;
		case 68:
			this.GiveUpNtf(controller, (global::protocol.G2CGiveUpNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
		case 69:
			this.ReportBattleEnd(controller, (global::protocol.C2GReportBattleEndRequest)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.C2GReportBattleEndResponse>(done));
			break;
		// Index 70 is the last case. Adding a method means adding a new case here at 71 plus
		// matching cases in both prototype switches; otherwise the default throws for the new
		// index.
		case 70:
			this.FrameUnSyncNtf(controller, (global::protocol.G2CFrameUnSyncNtf)request, 
				global::protocol.RpcUtil.SpecializeCallback<global::protocol.Void>(done));
			break;
        // Any index above 70 throws InvalidOperationException, so an unknown index fails loudly
        // instead of being dropped. done is not called on this path.
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Returns a new, empty request message of the type that CallMethod casts to for the same
    /// index. A caller can populate it and pass it to CallMethod without the cast failing. Each
    /// call allocates a fresh object, so no prototype instance is shared between calls.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index) {
      // For example, index 43 yields a C2GMyBuddyKill, which is exactly the type that case 43 of
      // CallMethod casts to.
      switch(method_index) {
		case 0:
			return new global::protocol.C2GPingServerRequest();
		case 1:
			return new global::protocol.C2GPingRequest();
		case 2:
			return new global::protocol.G2CPingNtf();
		case 3:
			return new global::protocol.C2GPongRequest();
		case 4:
			return new global::protocol.G2CPongNtf();
		case 5:
			return new global::protocol.C2GStopGameRequest();
		case 6:
			return new global::protocol.C2GStartGameRequest();
		case 7:
			return new global::protocol.C2GScenarioStartRequest();
		case 8:
			return new global::protocol.C2GScenarioFinishRequest();
		case 9:
			return new global::protocol.G2CScenarioFinishNtf();
		case 10:
			return new global::protocol.C2GBattleInfoRequest();
		case 11:
			return new global::protocol.G2CGetScoreNtf();
		case 12:
			return new global::protocol.G2CGuildPkResult2ObserverNtf();
		case 13:
			return new global::protocol.C2GEntityDeadRequest();
		case 14:
			return new global::protocol.C2GReviveRequest();
		case 15:
			return new global::protocol.C2GPickDropItemRequest();
		case 16:
			return new global::protocol.C2GUseDropItemRequest();
		case 17:
			return new global::protocol.G2CPickDropNtf();
		case 18:
			return new global::protocol.C2GAttackHurtRequest();
		case 19:
			return new global::protocol.G2CAttackHurtNtf();
		case 20:
			return new global::protocol.C2GPlayerHurtInfoRequest();
		case 21:
			return new global::protocol.C2GEnterBattleRequest();
		case 22:
			return new global::protocol.C2GEnterAsyncBattleRequest();
		case 23:
			return new global::protocol.C2GEnterHeroesWarBattleRequest();
		case 24:
			return new global::protocol.C2GEnterDynamicBattleRequest();
		case 25:
			return new global::protocol.C2GLeaveDynamicBattleRequest();
		case 26:
			return new global::protocol.C2GLoadingProgressRequest();
		case 27:
			return new global::protocol.G2CLoadingProgressNtf();
		// Index 28 yields a G2CEnterBattleNtf, the type EnterGame takes.
		case 28:
			return new global::protocol.G2CEnterBattleNtf();
		case 29:
			return new global::protocol.G2CLeaveBattleNtf();
		case 30:
			return new global::protocol.G2CPlayerOffLineNtf();
		case 31:
			return new global::protocol.G2CPlayerOnLineNtf();
		case 32:
			return new global::protocol.G2CKickOutPlayerNtf();
		case 33:
			return new global::protocol.C2GReconnectRequest();
		case 34:
			return new global::protocol.C2GCanReconnectRequest();
		case 35:
			return new global::protocol.G2CTeamKillScoreNtf();
		// Index 36 yields a G2CBattleScoreRequest, the only G2C type here with Request in its
		// name.
		case 36:
			return new global::protocol.G2CBattleScoreRequest();
		case 37:
			return new global::protocol.G2CBossDamageNtf();
		case 38:
			return new global::protocol.C2GPlayerReportPingRequest();
		case 39:
			return new global::protocol.C2GGetScoreRequest();
		case 40:
			return new global::protocol.C2GReportValidationDataRequest();
		case 41:
			return new global::protocol.C2GReportReconnectDataRequest();
		case 42:
			return new global::protocol.C2GPassStageRequest();
		case 43:
			return new global::protocol.C2GMyBuddyKill();
		case 44:
			return new global::protocol.C2GBattleChat();
		case 45:
			return new global::protocol.G2CBattleChatNtf();
		case 46:
			return new global::protocol.G2CBuddySelectingNtf();
		case 47:
			return new global::protocol.C2GBuddySelectRequest();
		case 48:
			return new global::protocol.G2CBuddySelectNtf();
		case 49:
			return new global::protocol.C2GBuddySelectFocusPosRequest();
		case 50:
			return new global::protocol.G2CBuddySelectFocusPosNtf();
		case 51:
			return new global::protocol.C2GBuddySelectRandomRequest();
		case 52:
			return new global::protocol.G2CBuddySelectRandomNtf();
		case 53:
			return new global::protocol.G2CBuddySelectAllConfirmNtf();
		// Index 54 yields a C2GBuddySelectConfirmReqest and keeps the type name's spelling.
		case 54:
			return new global::protocol.C2GBuddySelectConfirmReqest();
		case 55:
			return new global::protocol.G2CBuddySelectConfirmNtf();
		case 56:
			return new global::protocol.C2GSelectGateRequest();
		case 57:
			return new global::protocol.C2GSelectArtifactRequest();
		case 58:
			return new global::protocol.G2CArtifactSelectNtf();
		case 59:
			return new global::protocol.G2CMapSelectingNtf();
		case 60:
			return new global::protocol.C2GMapSelectRequest();
		case 61:
			return new global::protocol.G2CMapSelectNtf();
		case 62:
			return new global::protocol.C2GMapSelectFocusPosRequest();
		case 63:
			return new global::protocol.G2CMapSelectFocusPosNtf();
		case 64:
			return new global::protocol.G2CBuddySelectWaitFinalyNtf();
		case 65:
			return new global::protocol.G2CMapSelectWaitFinalyNtf();
		case 66:
			return new global::protocol.C2GFrameLogRequest();
		case 67:
			return new global::protocol.C2GFrameCheckReportRequest();
		case 68:
			return new global::protocol.G2CGiveUpNtf();
		case 69:
			return new global::protocol.C2GReportBattleEndRequest();
		// Index 70 is the last entry, and this upper bound has to match the one in CallMethod.
		case 70:
			return new global::protocol.G2CFrameUnSyncNtf();
        // An index above 70 throws the same InvalidOperationException as CallMethod.
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// Returns a new, empty message of the response type for an index. This is a dedicated response
    /// class when the handler's callback has one, and Void otherwise. It mirrors the type argument
    /// given to SpecializeCallback in CallMethod, so the two must change together. For example,
    /// index 6 returns C2GStartGameResponse, while index 5 returns Void because StopGame's callback
    /// is typed on Void.
    /// </summary>
    public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index) {
      switch(method_index) {
		case 0:
			return new global::protocol.C2GPingServerResponse();
		// Indexes 1 to 5 all return Void. A new Void is built on each call rather than one being
		// reused.
		case 1:
			return new global::protocol.Void();
		case 2:
			return new global::protocol.Void();
		case 3:
			return new global::protocol.Void();
		case 4:
			return new global::protocol.Void();
		case 5:
			return new global::protocol.Void();
		case 6:
			return new global::protocol.C2GStartGameResponse();
		case 7:
			return new global::protocol.Void();
		case 8:
			return new global::protocol.Void();
		case 9:
			return new global::protocol.Void();
		// Index 10 returns a C2GBattleInfoResponse, matching CopyBattleInfo's callback.
		case 10:
			return new global::protocol.C2GBattleInfoResponse();
		case 11:
			return new global::protocol.Void();
		case 12:
			return new global::protocol.Void();
		case 13:
			return new global::protocol.C2GEntityDeadResponse();
		case 14:
			return new global::protocol.C2GReviveResponse();
		case 15:
			return new global::protocol.C2GPickDropItemResponse();
		case 16:
			return new global::protocol.C2GUseDropItemResponse();
		case 17:
			return new global::protocol.Void();
		case 18:
			return new global::protocol.Void();
		case 19:
			return new global::protocol.Void();
		case 20:
			return new global::protocol.C2GPlayerHurtInfoResponse();
		case 21:
			return new global::protocol.C2GEnterBattleResponse();
		case 22:
			return new global::protocol.C2GEnterAsyncBattleResponse();
		case 23:
			return new global::protocol.C2GEnterHeroesWarBattleResponse();
		case 24:
			return new global::protocol.C2GEnterDynamicBattleResponse();
		case 25:
			return new global::protocol.C2GLeaveDynamicBattleResponse();
		case 26:
			return new global::protocol.Void();
		case 27:
			return new global::protocol.Void();
		case 28:
			return new global::protocol.Void();
		case 29:
			return new global::protocol.Void();
		case 30:
			return new global::protocol.Void();
		case 31:
			return new global::protocol.Void();
		case 32:
			return new global::protocol.Void();
		case 33:
			return new global::protocol.C2GReconnectResponse();
		case 34:
			return new global::protocol.C2GCanReconnectResponse();
		case 35:
			return new global::protocol.Void();
		// Index 36 returns a G2CBattleScoreResponse, the type its handler's callback is
		// specialized to.
		case 36:
			return new global::protocol.G2CBattleScoreResponse();
		case 37:
			return new global::protocol.Void();
		case 38:
			return new global::protocol.C2GPlayerReportPingResponse();
		case 39:
			return new global::protocol.Void();
		case 40:
			return new global::protocol.Void();
		case 41:
			return new global::protocol.Void();
		case 42:
			return new global::protocol.Void();
		case 43:
			return new global::protocol.Void();
		case 44:
			return new global::protocol.Void();
		case 45:
			return new global::protocol.Void();
		case 46:
			return new global::protocol.Void();
		// Index 47 returns a G2C response for a C2G request, as do indexes 49, 51, 54, 56 and 57,
		// while indexes 60 and 62 return C2G responses.
		case 47:
			return new global::protocol.G2CBuddySelectResponse();
		case 48:
			return new global::protocol.Void();
		case 49:
			return new global::protocol.G2CBuddySelectFocusPosResponse();
		case 50:
			return new global::protocol.Void();
		case 51:
			return new global::protocol.G2CBuddySelectRandomResponse();
		case 52:
			return new global::protocol.Void();
		case 53:
			return new global::protocol.Void();
		case 54:
			return new global::protocol.G2CBuddySelectConfirmResponse();
		case 55:
			return new global::protocol.Void();
		case 56:
			return new global::protocol.G2CSelectGateResponse();
		case 57:
			return new global::protocol.G2CSelectArtifactResponse();
		case 58:
			return new global::protocol.Void();
		case 59:
			return new global::protocol.Void();
		case 60:
			return new global::protocol.C2GMapSelectResponse();
		case 61:
			return new global::protocol.Void();
		case 62:
			return new global::protocol.C2GMapSelectFocusPosResponse();
		case 63:
			return new global::protocol.Void();
		case 64:
			return new global::protocol.Void();
		case 65:
			return new global::protocol.Void();
		case 66:
			return new global::protocol.C2GFrameLogResponse();
		case 67:
			return new global::protocol.C2GFrameCheckReportResponse();
		case 68:
			return new global::protocol.Void();
		case 69:
			return new global::protocol.C2GReportBattleEndResponse();
		// Index 70 returns Void, matching the callback type of FrameUnSyncNtf.
		case 70:
			return new global::protocol.Void();
        // Out-of-range indexes throw here as well, so all three switches reject the same values.
        default:
          throw new global::System.InvalidOperationException("Can't get here");
      }
    }

    /// <summary>
    /// A static factory for the client side. It uses no service instance and wraps the given
    /// channel in a new C2GBattleService_Stub, creating a new stub on each call.
    /// </summary>
    public static C2GBattleService_Stub CreateStub(global::protocol.IRpcChannel channel) {
      return new C2GBattleService_Stub(channel);
    }
  } // end class C2GBattleService
  
}
