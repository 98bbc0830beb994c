/*
 * Dispatch table for the VIP service, registered under service index 13. CallMethod takes a method
 * index from 0 to 25, casts the generic request to that method's concrete message type, adapts
 * done with RpcUtil.SpecializeCallback and calls the matching virtual handler. GetRequestPrototype
 * and GetResponsePrototype return new empty messages of the request and response types for the
 * same indices. CreateStub builds the client-side counterpart over a channel. The default handlers
 * have empty bodies, so a subclass overrides the ones it serves.
 */
using System;
using ProtoBuf;

namespace protocol
{
	/// <summary>
	/// 服务
	/// </summary>
	public class C2SVipService : IService
	{
		/// <summary>
		/// Stores 13 in service_index, a field inherited from IService rather than declared here.
		/// This class sets it only in the constructor and never changes it afterwards.
		/// </summary>
		public C2SVipService()
		{
            service_index = 13;
        }
		
		/// <summary>
		/// Every handler below has an empty body and never invokes done, so a method a subclass
		/// does not override completes nothing for its caller. Each handler's method index is its
		/// case number in the CallMethod switch, starting with 0 for this one.
		/// </summary>
		public virtual void VipInfo(IRpcController controller, C2SVipInfoRequest request, Action<C2SVipInfoResponse> done)
		{
		} 

		public virtual void VipPay(IRpcController controller, C2SVipPayRequest request, Action<C2SVipPayResponse> done)
		{
		} 

		public virtual void VipLevelReward(IRpcController controller, C2SVipLevelRewardRequest request, Action<C2SVipLevelRewardResponse> done)
		{
		} 

		public virtual void BuyThew(IRpcController controller, C2SVipBuyThewRequest request, Action<C2SVipBuyThewResponse> done)
		{
		} 

		public virtual void BuyGold(IRpcController controller, C2SVipBuyGoldRequest request, Action<C2SVipBuyGoldResponse> done)
		{
		} 

		/// <summary>
		/// Index 5 receives a server-to-client notification type and replies with Void, as do
		/// indices 17, 19, 23 and 25.
		/// </summary>
		public virtual void PayProductNtf(IRpcController controller, S2CVipPayProductNtf request, Action<Void> done)
		{
		} 

		public virtual void FirstCostReward(IRpcController controller, C2SVipFirstCostRewardRequest request, Action<C2SVipFirstCostRewardResponse> done)
		{
		} 

		public virtual void FirstMonthCardReward(IRpcController controller, C2SVipFirstMonthCardRewardRequest request, Action<C2SVipFirstMonthCardRewardResponse> done)
		{
		} 

		public virtual void BuyFightSoulExp(IRpcController controller, C2SVipBuyFightSoulExpRequest request, Action<C2SVipBuyFightSoulExpResponse> done)
		{
		} 

		public virtual void BuyBreakthrough(IRpcController controller, C2SVipBuyBreakthroughRequest request, Action<C2SVipBuyBreakthroughResponse> done)
		{
		} 

		public virtual void VipCardInfo(IRpcController controller, C2SVipCardInfoRequest request, Action<C2SVipCardInfoResponse> done)
		{
		} 

		public virtual void VipPayActivityInfo(IRpcController controller, C2SVipPayActivityInfoRequest request, Action<C2SVipPayActivityInfoResponse> done)
		{
		} 

		public virtual void VipPayActivityReward(IRpcController controller, C2SVipPayActivityRewardRequest request, Action<C2SVipPayActivityRewardResponse> done)
		{
		} 

		public virtual void VipPayRankActivityInfo(IRpcController controller, C2SVipPayRankActivityInfoRequest request, Action<C2SVipPayRankActivityInfoResponse> done)
		{
		} 

		public virtual void VipDailyCostInfo(IRpcController controller, C2SDailyCostInfoRequest request, Action<C2SDailyCostInfoResponse> done)
		{
		} 

		public virtual void VipDailyCostReward(IRpcController controller, C2SDailyCostRewardRequest request, Action<C2SDailyCostRewardResponse> done)
		{
		} 

		public virtual void MonthCardReward(IRpcController controller, C2SVipMonthCardRewardRequest request, Action<C2SVipMonthCardRewardResponse> done)
		{
		} 

		public virtual void PayOrderInfoNtf(IRpcController controller, S2CVipPayOrderInfoNtf request, Action<Void> done)
		{
		} 

		public virtual void BuyVigor(IRpcController controller, C2SVipBuyVigorRequest request, Action<C2SVipBuyVigorResponse> done)
		{
		} 

		/// <summary>
		/// At index 19 this handler takes S2CVipRandPayAskNtf, and both the CallMethod cast and
		/// GetRequestPrototype use that exact type.
		/// </summary>
		public virtual void RandPayAckNtf(IRpcController controller, S2CVipRandPayAskNtf request, Action<Void> done)
		{
		} 

		public virtual void RandPayGiveUp(IRpcController controller, C2SVipRandPayGiveUpRequest request, Action<C2SVipRandPayGiveUpResponse> done)
		{
		} 

		public virtual void RandPayConfirm(IRpcController controller, C2SVipRandPayConfirmRequest request, Action<C2SVipRandPayConfirmResponse> done)
		{
		} 

		public virtual void RandPayTurnOver(IRpcController controller, C2SVipRandPayTurnOverRequest request, Action<C2SVipRandPayTurnOverResponse> done)
		{
		} 

		public virtual void RandPayValNtf(IRpcController controller, S2CVipRandPayValNtf request, Action<Void> done)
		{
		} 

		public virtual void ZoneVipPay(IRpcController controller, C2SZoneVipPayRequest request, Action<C2SZoneVipPayResponse> done)
		{
		} 

		public virtual void VipCardInfoNtf(IRpcController controller, S2CVipCardInfoNtf request, Action<Void> done)
		{
		} 

		/// <summary>
		/// Dispatches by method index. If the request's runtime type does not match the index, the
		/// cast throws InvalidCastException before any handler runs, while a null request passes
		/// the cast and reaches the handler as null. For example, index 14 casts to
		/// C2SDailyCostInfoRequest and calls VipDailyCostInfo with done specialized to
		/// C2SDailyCostInfoResponse.
		/// </summary>
		public override void CallMethod(uint method_index, IRpcController controller, IExtensible request, Action<IExtensible> done)
		{
			switch(method_index)
			{
				case 0:
					// The type argument to SpecializeCallback is the response type this handler's
					// done parameter expects. It must also be the type GetResponsePrototype
					// returns for the same index.
					VipInfo(controller, (C2SVipInfoRequest)request, RpcUtil.SpecializeCallback<C2SVipInfoResponse>(done));
					break;
				case 1:
					VipPay(controller, (C2SVipPayRequest)request, RpcUtil.SpecializeCallback<C2SVipPayResponse>(done));
					break;
				case 2:
					VipLevelReward(controller, (C2SVipLevelRewardRequest)request, RpcUtil.SpecializeCallback<C2SVipLevelRewardResponse>(done));
					break;
				case 3:
					BuyThew(controller, (C2SVipBuyThewRequest)request, RpcUtil.SpecializeCallback<C2SVipBuyThewResponse>(done));
					break;
				case 4:
					BuyGold(controller, (C2SVipBuyGoldRequest)request, RpcUtil.SpecializeCallback<C2SVipBuyGoldResponse>(done));
					break;
				case 5:
					PayProductNtf(controller, (S2CVipPayProductNtf)request, RpcUtil.SpecializeCallback<Void>(done));
					break;
				case 6:
					FirstCostReward(controller, (C2SVipFirstCostRewardRequest)request, RpcUtil.SpecializeCallback<C2SVipFirstCostRewardResponse>(done));
					break;
				case 7:
					FirstMonthCardReward(controller, (C2SVipFirstMonthCardRewardRequest)request, RpcUtil.SpecializeCallback<C2SVipFirstMonthCardRewardResponse>(done));
					break;
				case 8:
					BuyFightSoulExp(controller, (C2SVipBuyFightSoulExpRequest)request, RpcUtil.SpecializeCallback<C2SVipBuyFightSoulExpResponse>(done));
					break;
				case 9:
					BuyBreakthrough(controller, (C2SVipBuyBreakthroughRequest)request, RpcUtil.SpecializeCallback<C2SVipBuyBreakthroughResponse>(done));
					break;
				case 10:
					VipCardInfo(controller, (C2SVipCardInfoRequest)request, RpcUtil.SpecializeCallback<C2SVipCardInfoResponse>(done));
					break;
				case 11:
					VipPayActivityInfo(controller, (C2SVipPayActivityInfoRequest)request, RpcUtil.SpecializeCallback<C2SVipPayActivityInfoResponse>(done));
					break;
				case 12:
					VipPayActivityReward(controller, (C2SVipPayActivityRewardRequest)request, RpcUtil.SpecializeCallback<C2SVipPayActivityRewardResponse>(done));
					break;
				case 13:
					VipPayRankActivityInfo(controller, (C2SVipPayRankActivityInfoRequest)request, RpcUtil.SpecializeCallback<C2SVipPayRankActivityInfoResponse>(done));
					break;
				case 14:
					VipDailyCostInfo(controller, (C2SDailyCostInfoRequest)request, RpcUtil.SpecializeCallback<C2SDailyCostInfoResponse>(done));
					break;
				case 15:
					VipDailyCostReward(controller, (C2SDailyCostRewardRequest)request, RpcUtil.SpecializeCallback<C2SDailyCostRewardResponse>(done));
					break;
				case 16:
					MonthCardReward(controller, (C2SVipMonthCardRewardRequest)request, RpcUtil.SpecializeCallback<C2SVipMonthCardRewardResponse>(done));
					break;
				case 17:
					PayOrderInfoNtf(controller, (S2CVipPayOrderInfoNtf)request, RpcUtil.SpecializeCallback<Void>(done));
					break;
				case 18:
					BuyVigor(controller, (C2SVipBuyVigorRequest)request, RpcUtil.SpecializeCallback<C2SVipBuyVigorResponse>(done));
					break;
				case 19:
					RandPayAckNtf(controller, (S2CVipRandPayAskNtf)request, RpcUtil.SpecializeCallback<Void>(done));
					break;
				case 20:
					RandPayGiveUp(controller, (C2SVipRandPayGiveUpRequest)request, RpcUtil.SpecializeCallback<C2SVipRandPayGiveUpResponse>(done));
					break;
				case 21:
					RandPayConfirm(controller, (C2SVipRandPayConfirmRequest)request, RpcUtil.SpecializeCallback<C2SVipRandPayConfirmResponse>(done));
					break;
				case 22:
					RandPayTurnOver(controller, (C2SVipRandPayTurnOverRequest)request, RpcUtil.SpecializeCallback<C2SVipRandPayTurnOverResponse>(done));
					break;
				case 23:
					RandPayValNtf(controller, (S2CVipRandPayValNtf)request, RpcUtil.SpecializeCallback<Void>(done));
					break;
				case 24:
					ZoneVipPay(controller, (C2SZoneVipPayRequest)request, RpcUtil.SpecializeCallback<C2SZoneVipPayResponse>(done));
					break;
				case 25:
					VipCardInfoNtf(controller, (S2CVipCardInfoNtf)request, RpcUtil.SpecializeCallback<Void>(done));
					break;
				default:
					// Any method_index outside 0 to 25 ends here. The two prototype lookups throw
					// the same exception, so an unknown index fails the same way in all three
					// methods.
					throw new InvalidOperationException("Can't get here");
			}
		}
		
		/// <summary>
		/// Returns a new empty request message for the index, one object per call, so a caller can
		/// fill it without affecting any other. Its type must match the cast in CallMethod for that
		/// index; for example, 21 gives C2SVipRandPayConfirmRequest, which is the type
		/// RandPayConfirm expects.
		/// </summary>
		public override IExtensible GetRequestPrototype(uint method_index)
		{
			switch(method_index)
			{
				case 0:
					return new C2SVipInfoRequest();
				case 1:
					return new C2SVipPayRequest();
				case 2:
					return new C2SVipLevelRewardRequest();
				case 3:
					return new C2SVipBuyThewRequest();
				case 4:
					return new C2SVipBuyGoldRequest();
				case 5:
					return new S2CVipPayProductNtf();
				case 6:
					return new C2SVipFirstCostRewardRequest();
				case 7:
					return new C2SVipFirstMonthCardRewardRequest();
				case 8:
					return new C2SVipBuyFightSoulExpRequest();
				case 9:
					return new C2SVipBuyBreakthroughRequest();
				case 10:
					return new C2SVipCardInfoRequest();
				case 11:
					return new C2SVipPayActivityInfoRequest();
				case 12:
					return new C2SVipPayActivityRewardRequest();
				case 13:
					return new C2SVipPayRankActivityInfoRequest();
				case 14:
					return new C2SDailyCostInfoRequest();
				case 15:
					return new C2SDailyCostRewardRequest();
				case 16:
					return new C2SVipMonthCardRewardRequest();
				case 17:
					return new S2CVipPayOrderInfoNtf();
				case 18:
					return new C2SVipBuyVigorRequest();
				case 19:
					return new S2CVipRandPayAskNtf();
				case 20:
					return new C2SVipRandPayGiveUpRequest();
				case 21:
					return new C2SVipRandPayConfirmRequest();
				case 22:
					return new C2SVipRandPayTurnOverRequest();
				case 23:
					return new S2CVipRandPayValNtf();
				case 24:
					return new C2SZoneVipPayRequest();
				case 25:
					return new S2CVipCardInfoNtf();
				default:
					throw new InvalidOperationException("Can't get here");
			}
		}
		
		/// <summary>
		/// Uses the same index table for responses. Indices 5, 17, 19, 23 and 25 give Void,
		/// matching the SpecializeCallback&lt;Void&gt; cases in CallMethod. Adding a method means
		/// adding the next index, 26, to all three switches.
		/// </summary>
		public override IExtensible GetResponsePrototype(uint method_index)
		{
			switch(method_index)
			{
				case 0:
					return new C2SVipInfoResponse();
				case 1:
					return new C2SVipPayResponse();
				case 2:
					return new C2SVipLevelRewardResponse();
				case 3:
					return new C2SVipBuyThewResponse();
				case 4:
					return new C2SVipBuyGoldResponse();
				case 5:
					// Void is the reply type for the notification handled at this index,
					// PayProductNtf, whose done callback is specialized to Void.
					return new Void();
				case 6:
					return new C2SVipFirstCostRewardResponse();
				case 7:
					return new C2SVipFirstMonthCardRewardResponse();
				case 8:
					return new C2SVipBuyFightSoulExpResponse();
				case 9:
					return new C2SVipBuyBreakthroughResponse();
				case 10:
					return new C2SVipCardInfoResponse();
				case 11:
					return new C2SVipPayActivityInfoResponse();
				case 12:
					return new C2SVipPayActivityRewardResponse();
				case 13:
					return new C2SVipPayRankActivityInfoResponse();
				case 14:
					return new C2SDailyCostInfoResponse();
				case 15:
					return new C2SDailyCostRewardResponse();
				case 16:
					return new C2SVipMonthCardRewardResponse();
				case 17:
					return new Void();
				case 18:
					return new C2SVipBuyVigorResponse();
				case 19:
					return new Void();
				case 20:
					return new C2SVipRandPayGiveUpResponse();
				case 21:
					return new C2SVipRandPayConfirmResponse();
				case 22:
					return new C2SVipRandPayTurnOverResponse();
				case 23:
					return new Void();
				case 24:
					return new C2SZoneVipPayResponse();
				case 25:
					return new Void();
				default:
					throw new InvalidOperationException("Can't get here");
			}
		}
		
		/// <summary>
		/// Builds a C2SVipService_Stub bound to the given channel. The method is static and uses no
		/// state from any instance, so it can be called without creating the service.
		/// </summary>
		public static C2SVipService_Stub CreateStub(IRpcChannel channel)
		{
			return new C2SVipService_Stub(channel);
		}
	}
}
