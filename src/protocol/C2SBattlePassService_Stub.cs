/*
 * Client-side stub for the battle pass service. Each of its eleven overrides turns a typed call
 * into a single channel.CallMethod. That call carries the service index, a fixed method number
 * from 0 to 10, the caller's controller and request, and a newly created empty response object.
 * The caller's done callback goes to the channel wrapped by RpcUtil.GeneralizeCallback together
 * with that same response object. service_index is not declared here and comes from the
 * C2SBattlePassService base class. The methods return nothing, so the reply is delivered through
 * done.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
namespace protocol {
  //  C2SBattlePassService implement
  public class C2SBattlePassService_Stub : C2SBattlePassService
  {
    /// <summary>
    /// Channel that every call goes through. It is readonly and set once in the constructor, so a
    /// stub instance uses the same channel for its whole life.
    /// </summary>
    private readonly IRpcChannel channel;

    /// <summary>
    /// Stores the channel as given, without checking it. A null channel is accepted here and shows
    /// up only as a NullReferenceException when a method reaches channel.CallMethod.
    /// </summary>
    public C2SBattlePassService_Stub(IRpcChannel channel)
    {
      this.channel = channel;
    }

    public IRpcChannel Channel { get { return channel; } }

      
    public override void BattlePassAllInfo(IRpcController controller, C2SBattlePassAllInfoRequest request, global::System.Action<C2SBattlePassAllInfoResponse> done)
    {
      // The method number is the only thing telling the channel which battle pass call this is. It
      // must match the index the receiving dispatcher uses, so renumbering these values would send
      // requests to a different handler.
      uint service_method = 0;
      // A new empty response is made on every call, so repeated calls never share a reply object.
      // It goes to the channel and to GeneralizeCallback alongside done.
      C2SBattlePassAllInfoResponse response = new C2SBattlePassAllInfoResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SBattlePassAllInfoResponse>(done, response));
    }
    public override void BattlePassInfo(IRpcController controller, C2SBattlePassInfoRequest request, global::System.Action<C2SBattlePassInfoResponse> done)
    {
      uint service_method = 1;
      C2SBattlePassInfoResponse response = new C2SBattlePassInfoResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SBattlePassInfoResponse>(done, response));
    }
    public override void BattlePassLevelReward(IRpcController controller, C2SBattlePassLevelRewardRequest request, global::System.Action<C2SBattlePassLevelRewardResponse> done)
    {
      uint service_method = 2;
      C2SBattlePassLevelRewardResponse response = new C2SBattlePassLevelRewardResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SBattlePassLevelRewardResponse>(done, response));
    }
    public override void BattlePassTaskReward(IRpcController controller, C2SBattlePassTaskRewardRequest request, global::System.Action<C2SBattlePassTaskRewardResponse> done)
    {
      uint service_method = 3;
      C2SBattlePassTaskRewardResponse response = new C2SBattlePassTaskRewardResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SBattlePassTaskRewardResponse>(done, response));
    }
    public override void BattlePassShopBuy(IRpcController controller, C2SBattlePassShopBuyRequest request, global::System.Action<C2SBattlePassShopBuyResponse> done)
    {
      uint service_method = 4;
      C2SBattlePassShopBuyResponse response = new C2SBattlePassShopBuyResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SBattlePassShopBuyResponse>(done, response));
    }
    public override void BattlePassBuyLevel(IRpcController controller, C2SBattlePassBuyLevelRequest request, global::System.Action<C2SBattlePassBuyLevelResponse> done)
    {
      uint service_method = 5;
      C2SBattlePassBuyLevelResponse response = new C2SBattlePassBuyLevelResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SBattlePassBuyLevelResponse>(done, response));
    }
    /// <summary>
    /// Notification entry: the request is an S2C message and the reply type is Void. The same
    /// CallMethod shape therefore serves a call that has nothing to return.
    /// </summary>
    public override void BattlePassInfoNtf(IRpcController controller, S2CBattlePassInfoNtf request, global::System.Action<Void> done)
    {
      uint service_method = 6;
      Void response = new Void();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<Void>(done, response));
    }
    public override void BattlePassRefreshTask(IRpcController controller, C2SBattlePassRefreshTaskRequest request, global::System.Action<C2SBattlePassRefreshTaskResponse> done)
    {
      uint service_method = 7;
      C2SBattlePassRefreshTaskResponse response = new C2SBattlePassRefreshTaskResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SBattlePassRefreshTaskResponse>(done, response));
    }
    public override void BattlePassLikePlayer(IRpcController controller, C2SBattlePassLikePlayerRequest request, global::System.Action<C2SBattlePassLikePlayerResponse> done)
    {
      uint service_method = 8;
      C2SBattlePassLikePlayerResponse response = new C2SBattlePassLikePlayerResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SBattlePassLikePlayerResponse>(done, response));
    }
    /// <summary>
    /// Second notification, number 9; like number 6 it allocates a Void response rather than a
    /// message of its own.
    /// </summary>
    public override void BattlePassMissionStatusNtf(IRpcController controller, S2CBattlePassMissionStatusNtf request, global::System.Action<Void> done)
    {
      uint service_method = 9;
      Void response = new Void();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<Void>(done, response));
    }
    /// <summary>
    /// Number 10 is the highest used here, so this stub covers 0 through 10 with no gaps.
    /// </summary>
    public override void BattlePassBuy(IRpcController controller, C2SBattlePassBuyRequest request, global::System.Action<C2SBattlePassBuyResponse> done)
    {
      uint service_method = 10;
      C2SBattlePassBuyResponse response = new C2SBattlePassBuyResponse();
      channel.CallMethod(service_index, service_method, controller, request, response,
          RpcUtil.GeneralizeCallback<C2SBattlePassBuyResponse>(done, response));
    }
  }
}
#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
