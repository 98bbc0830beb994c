/*
 * Declares the battle pass RPC service, numbered 55, with eleven handler methods addressed by
 * method index 0 to 10. CallMethod routes an incoming index to the matching virtual method after
 * casting the request and adapting the untyped callback. GetRequestPrototype and
 * GetResponsePrototype hand out empty messages of the types that method takes and answers with.
 * The three switches keep the same order, so inserting or moving a method means renumbering it in
 * all three and in any stub. CreateStub wraps a channel in C2SBattlePassService_Stub for the
 * calling side.
 */
#pragma warning disable CS1591, CS0612, CS3021
using pb = global::protocol;

namespace protocol {
	public class C2SBattlePassService : pb::IService {
	
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public C2SBattlePassService() {
			// Sets the inherited service_index; none of this class's switches read it, because
			// they work on method_index alone.
			service_index = 55;
		}
	
		/// <summary>
		/// Every virtual method here has an empty body and never calls done, so the base class
		/// answers nothing until a subclass overrides it.
		/// </summary>
		public virtual void BattlePassAllInfo(pb::IRpcController controller, protocol.C2SBattlePassAllInfoRequest request,
		    global::System.Action<protocol.C2SBattlePassAllInfoResponse> done)
		{
		}
	
		public virtual void BattlePassInfo(pb::IRpcController controller, protocol.C2SBattlePassInfoRequest request,
		    global::System.Action<protocol.C2SBattlePassInfoResponse> done)
		{
		}
	
		public virtual void BattlePassLevelReward(pb::IRpcController controller, protocol.C2SBattlePassLevelRewardRequest request,
		    global::System.Action<protocol.C2SBattlePassLevelRewardResponse> done)
		{
		}
	
		public virtual void BattlePassTaskReward(pb::IRpcController controller, protocol.C2SBattlePassTaskRewardRequest request,
		    global::System.Action<protocol.C2SBattlePassTaskRewardResponse> done)
		{
		}
	
		public virtual void BattlePassShopBuy(pb::IRpcController controller, protocol.C2SBattlePassShopBuyRequest request,
		    global::System.Action<protocol.C2SBattlePassShopBuyResponse> done)
		{
		}
	
		public virtual void BattlePassBuyLevel(pb::IRpcController controller, protocol.C2SBattlePassBuyLevelRequest request,
		    global::System.Action<protocol.C2SBattlePassBuyLevelResponse> done)
		{
		}
	
		/// <summary>
		/// Index 6 is one of the two methods here whose reply type is Void, so GetResponsePrototype
		/// returns a Void for it.
		/// </summary>
		public virtual void BattlePassInfoNtf(pb::IRpcController controller, protocol.S2CBattlePassInfoNtf request,
		    global::System.Action<protocol.Void> done)
		{
		}
	
		public virtual void BattlePassRefreshTask(pb::IRpcController controller, protocol.C2SBattlePassRefreshTaskRequest request,
		    global::System.Action<protocol.C2SBattlePassRefreshTaskResponse> done)
		{
		}
	
		public virtual void BattlePassLikePlayer(pb::IRpcController controller, protocol.C2SBattlePassLikePlayerRequest request,
		    global::System.Action<protocol.C2SBattlePassLikePlayerResponse> done)
		{
		}
	
		public virtual void BattlePassMissionStatusNtf(pb::IRpcController controller, protocol.S2CBattlePassMissionStatusNtf request,
		    global::System.Action<protocol.Void> done)
		{
		}
	
		public virtual void BattlePassBuy(pb::IRpcController controller, protocol.C2SBattlePassBuyRequest request,
		    global::System.Action<protocol.C2SBattlePassBuyResponse> done)
		{
		}

		/// <summary>
		/// CA1062 is the rule about validating arguments of public methods; the attribute silences
		/// it, and CallMethod checks none of its arguments.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override void CallMethod(uint method_index,
		    pb::IRpcController controller, global::ProtoBuf.IExtensible request,
		    global::System.Action<global::ProtoBuf.IExtensible> done)
		{
			// Example: method_index 3 casts request to C2SBattlePassTaskRewardRequest and calls
			// BattlePassTaskReward with done specialized to C2SBattlePassTaskRewardResponse; a
			// null request passes the cast and reaches the handler as null.
			switch (method_index) {
				case 0:
					this.BattlePassAllInfo(controller, (protocol.C2SBattlePassAllInfoRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattlePassAllInfoResponse>(done));
					break;
				case 1:
					this.BattlePassInfo(controller, (protocol.C2SBattlePassInfoRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattlePassInfoResponse>(done));
					break;
				case 2:
					this.BattlePassLevelReward(controller, (protocol.C2SBattlePassLevelRewardRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattlePassLevelRewardResponse>(done));
					break;
				case 3:
					this.BattlePassTaskReward(controller, (protocol.C2SBattlePassTaskRewardRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattlePassTaskRewardResponse>(done));
					break;
				case 4:
					this.BattlePassShopBuy(controller, (protocol.C2SBattlePassShopBuyRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattlePassShopBuyResponse>(done));
					break;
				case 5:
					this.BattlePassBuyLevel(controller, (protocol.C2SBattlePassBuyLevelRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattlePassBuyLevelResponse>(done));
					break;
				case 6:
					this.BattlePassInfoNtf(controller, (protocol.S2CBattlePassInfoNtf) request,
					  pb::RpcUtil.SpecializeCallback<protocol.Void>(done));
					break;
				case 7:
					this.BattlePassRefreshTask(controller, (protocol.C2SBattlePassRefreshTaskRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattlePassRefreshTaskResponse>(done));
					break;
				case 8:
					this.BattlePassLikePlayer(controller, (protocol.C2SBattlePassLikePlayerRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattlePassLikePlayerResponse>(done));
					break;
				// Index 9 pairs an S2C request type with a Void reply, the same shape as index 6.
				case 9:
					this.BattlePassMissionStatusNtf(controller, (protocol.S2CBattlePassMissionStatusNtf) request,
					  pb::RpcUtil.SpecializeCallback<protocol.Void>(done));
					break;
				case 10:
					this.BattlePassBuy(controller, (protocol.C2SBattlePassBuyRequest) request,
					  pb::RpcUtil.SpecializeCallback<protocol.C2SBattlePassBuyResponse>(done));
					break;
				// Any index above 10 lands here and throws InvalidOperationException; indexes are
				// unsigned, so there is no negative case.
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		/// <summary>
		/// Each call builds a new, empty message, so callers never share an instance; the type for
		/// each index must be the one CallMethod casts to for that index.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
		{
			switch (method_index) {
				case 0:
					return new protocol.C2SBattlePassAllInfoRequest();
				case 1:
					return new protocol.C2SBattlePassInfoRequest();
				case 2:
					return new protocol.C2SBattlePassLevelRewardRequest();
				case 3:
					return new protocol.C2SBattlePassTaskRewardRequest();
				case 4:
					return new protocol.C2SBattlePassShopBuyRequest();
				case 5:
					return new protocol.C2SBattlePassBuyLevelRequest();
				case 6:
					return new protocol.S2CBattlePassInfoNtf();
				case 7:
					return new protocol.C2SBattlePassRefreshTaskRequest();
				case 8:
					return new protocol.C2SBattlePassLikePlayerRequest();
				case 9:
					return new protocol.S2CBattlePassMissionStatusNtf();
				case 10:
					return new protocol.C2SBattlePassBuyRequest();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
		/// <summary>
		/// Uses the same index order as GetRequestPrototype; the type returned for an index must
		/// match the one SpecializeCallback is given for that index in CallMethod.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062", Justification="Service methods are public")]
		public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
		{
			// Indexes 6 and 9 both give Void, and every other index returns the response type
			// named after its request.
			switch (method_index) {
				case 0:
					return new protocol.C2SBattlePassAllInfoResponse();
				case 1:
					return new protocol.C2SBattlePassInfoResponse();
				case 2:
					return new protocol.C2SBattlePassLevelRewardResponse();
				case 3:
					return new protocol.C2SBattlePassTaskRewardResponse();
				case 4:
					return new protocol.C2SBattlePassShopBuyResponse();
				case 5:
					return new protocol.C2SBattlePassBuyLevelResponse();
				case 6:
					return new protocol.Void();
				case 7:
					return new protocol.C2SBattlePassRefreshTaskResponse();
				case 8:
					return new protocol.C2SBattlePassLikePlayerResponse();
				case 9:
					return new protocol.Void();
				case 10:
					return new protocol.C2SBattlePassBuyResponse();
				default:
					throw new global::System.InvalidOperationException("Can't get here");
			}
		}
	
		/// <summary>
		/// Returns a new stub over the given channel on each call; the channel is not checked for
		/// null here.
		/// </summary>
		public static C2SBattlePassService_Stub CreateStub(pb::IRpcChannel channel)
		{
			return new C2SBattlePassService_Stub(channel);
		}
	
	
	}}
#pragma warning restore CS1591, CS0612, CS3021
