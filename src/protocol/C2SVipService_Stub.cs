/*
 * Client stub for the VIP service. Each of its 26 overrides forwards one call through the stored
 * IRpcChannel, using the service_index from the C2SVipService base and a fixed method index from 0
 * to 25. Every override builds a new empty response of its call's type and passes it, with the
 * request, to channel.CallMethod. It also wraps done with RpcUtil.GeneralizeCallback, bound to
 * that same response object. The calls at indices 5, 17, 19, 23 and 25 take S2C…Ntf messages and
 * use Void as the response. The indices must match the ones the receiving side uses for the same
 * methods, so inserting a method anywhere but the end shifts every index after it.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.IO;
using global::System.Net;
using global::System.Text;
using ProtoBuf;

namespace protocol
{
    public class C2SVipService_Stub : C2SVipService
    {
        /// <summary>
        /// Readonly and set only in the constructor. A null channel is stored and fails with
        /// NullReferenceException at the first forwarded call.
        /// </summary>
        private readonly IRpcChannel channel;

        public C2SVipService_Stub(IRpcChannel channel)
        {
            this.channel = channel;
        }

        /// <summary>
        /// Exposes the channel the stub was built with, so callers can reach it without keeping
        /// their own reference.
        /// </summary>
        public IRpcChannel Channel => channel;

        /// <summary>
        /// Index 0. d is created for each call, so two calls never share a response object.
        /// </summary>
        public override void VipInfo(IRpcController controller, C2SVipInfoRequest request, Action<C2SVipInfoResponse> done)
        {
            uint method_index = 0;
            var d = new C2SVipInfoResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipInfoResponse>(done, d));
        }
        /// <summary>
        /// Index 1. VipPay and ZoneVipPay (index 24) use different request and response types and
        /// are separate calls.
        /// </summary>
        public override void VipPay(IRpcController controller, C2SVipPayRequest request, Action<C2SVipPayResponse> done)
        {
            uint method_index = 1;
            var d = new C2SVipPayResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipPayResponse>(done, d));
        }
        /// <summary>
        /// Index 2. The response object given to the channel and the one the callback is bound to
        /// are the same d.
        /// </summary>
        public override void VipLevelReward(IRpcController controller, C2SVipLevelRewardRequest request, Action<C2SVipLevelRewardResponse> done)
        {
            uint method_index = 2;
            var d = new C2SVipLevelRewardResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipLevelRewardResponse>(done, d));
        }
        /// <summary>
        /// Indices 3 and 4 are the first two Buy calls. BuyFightSoulExp (8), BuyBreakthrough (9)
        /// and BuyVigor (18) follow the same pattern with their own types.
        /// </summary>
        public override void BuyThew(IRpcController controller, C2SVipBuyThewRequest request, Action<C2SVipBuyThewResponse> done)
        {
            uint method_index = 3;
            var d = new C2SVipBuyThewResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipBuyThewResponse>(done, d));
        }
        public override void BuyGold(IRpcController controller, C2SVipBuyGoldRequest request, Action<C2SVipBuyGoldResponse> done)
        {
            uint method_index = 4;
            var d = new C2SVipBuyGoldResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipBuyGoldResponse>(done, d));
        }
        /// <summary>
        /// Index 5 forwards an S2CVipPayProductNtf. The response object is a Void, and done is
        /// typed Action&lt;Void&gt;.
        /// </summary>
        public override void PayProductNtf(IRpcController controller, S2CVipPayProductNtf request, Action<Void> done)
        {
            uint method_index = 5;
            var d = new Void();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<Void>(done, d));
        }
        /// <summary>
        /// Indices 6 and 7 are the two first-time reward calls, each with its own message types.
        /// </summary>
        public override void FirstCostReward(IRpcController controller, C2SVipFirstCostRewardRequest request, Action<C2SVipFirstCostRewardResponse> done)
        {
            uint method_index = 6;
            var d = new C2SVipFirstCostRewardResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipFirstCostRewardResponse>(done, d));
        }
        public override void FirstMonthCardReward(IRpcController controller, C2SVipFirstMonthCardRewardRequest request, Action<C2SVipFirstMonthCardRewardResponse> done)
        {
            uint method_index = 7;
            var d = new C2SVipFirstMonthCardRewardResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipFirstMonthCardRewardResponse>(done, d));
        }
        /// <summary>
        /// Index 8. The request type C2SVipBuyFightSoulExpRequest also determines which response
        /// type is paired with it.
        /// </summary>
        public override void BuyFightSoulExp(IRpcController controller, C2SVipBuyFightSoulExpRequest request, Action<C2SVipBuyFightSoulExpResponse> done)
        {
            uint method_index = 8;
            var d = new C2SVipBuyFightSoulExpResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipBuyFightSoulExpResponse>(done, d));
        }
        public override void BuyBreakthrough(IRpcController controller, C2SVipBuyBreakthroughRequest request, Action<C2SVipBuyBreakthroughResponse> done)
        {
            uint method_index = 9;
            var d = new C2SVipBuyBreakthroughResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipBuyBreakthroughResponse>(done, d));
        }
        /// <summary>
        /// Index 10 is a request/response call. VipCardInfoNtf at index 25 is a separate
        /// notification that uses S2CVipCardInfoNtf.
        /// </summary>
        public override void VipCardInfo(IRpcController controller, C2SVipCardInfoRequest request, Action<C2SVipCardInfoResponse> done)
        {
            uint method_index = 10;
            var d = new C2SVipCardInfoResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipCardInfoResponse>(done, d));
        }
        /// <summary>
        /// Indices 11 to 13 cover pay activity info, pay activity reward and pay rank activity
        /// info, each mapped to its own response type.
        /// </summary>
        public override void VipPayActivityInfo(IRpcController controller, C2SVipPayActivityInfoRequest request, Action<C2SVipPayActivityInfoResponse> done)
        {
            uint method_index = 11;
            var d = new C2SVipPayActivityInfoResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipPayActivityInfoResponse>(done, d));
        }
        public override void VipPayActivityReward(IRpcController controller, C2SVipPayActivityRewardRequest request, Action<C2SVipPayActivityRewardResponse> done)
        {
            uint method_index = 12;
            var d = new C2SVipPayActivityRewardResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipPayActivityRewardResponse>(done, d));
        }
        public override void VipPayRankActivityInfo(IRpcController controller, C2SVipPayRankActivityInfoRequest request, Action<C2SVipPayRankActivityInfoResponse> done)
        {
            uint method_index = 13;
            var d = new C2SVipPayRankActivityInfoResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipPayRankActivityInfoResponse>(done, d));
        }
        /// <summary>
        /// Indices 14 and 15 use message types named C2SDailyCost…, without the Vip that the method
        /// names carry.
        /// </summary>
        public override void VipDailyCostInfo(IRpcController controller, C2SDailyCostInfoRequest request, Action<C2SDailyCostInfoResponse> done)
        {
            uint method_index = 14;
            var d = new C2SDailyCostInfoResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SDailyCostInfoResponse>(done, d));
        }
        public override void VipDailyCostReward(IRpcController controller, C2SDailyCostRewardRequest request, Action<C2SDailyCostRewardResponse> done)
        {
            uint method_index = 15;
            var d = new C2SDailyCostRewardResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SDailyCostRewardResponse>(done, d));
        }
        /// <summary>
        /// Index 16. FirstMonthCardReward at index 7 is a different call with different message
        /// types.
        /// </summary>
        public override void MonthCardReward(IRpcController controller, C2SVipMonthCardRewardRequest request, Action<C2SVipMonthCardRewardResponse> done)
        {
            uint method_index = 16;
            var d = new C2SVipMonthCardRewardResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipMonthCardRewardResponse>(done, d));
        }
        /// <summary>
        /// Notification at index 17: S2CVipPayOrderInfoNtf goes in and a Void is the response
        /// object.
        /// </summary>
        public override void PayOrderInfoNtf(IRpcController controller, S2CVipPayOrderInfoNtf request, Action<Void> done)
        {
            uint method_index = 17;
            var d = new Void();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<Void>(done, d));
        }
        /// <summary>
        /// Index 18, a request/response call that sits between two notifications in the index
        /// order.
        /// </summary>
        public override void BuyVigor(IRpcController controller, C2SVipBuyVigorRequest request, Action<C2SVipBuyVigorResponse> done)
        {
            uint method_index = 18;
            var d = new C2SVipBuyVigorResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipBuyVigorResponse>(done, d));
        }
        /// <summary>
        /// Index 19 takes S2CVipRandPayAskNtf as its message. Match it by that type name when
        /// tracing it elsewhere.
        /// </summary>
        public override void RandPayAckNtf(IRpcController controller, S2CVipRandPayAskNtf request, Action<Void> done)
        {
            uint method_index = 19;
            var d = new Void();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<Void>(done, d));
        }
        /// <summary>
        /// Indices 20 to 22 are the three RandPay requests (GiveUp, Confirm, TurnOver), each sent
        /// with its own response type.
        /// </summary>
        public override void RandPayGiveUp(IRpcController controller, C2SVipRandPayGiveUpRequest request, Action<C2SVipRandPayGiveUpResponse> done)
        {
            uint method_index = 20;
            var d = new C2SVipRandPayGiveUpResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipRandPayGiveUpResponse>(done, d));
        }
        public override void RandPayConfirm(IRpcController controller, C2SVipRandPayConfirmRequest request, Action<C2SVipRandPayConfirmResponse> done)
        {
            uint method_index = 21;
            var d = new C2SVipRandPayConfirmResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipRandPayConfirmResponse>(done, d));
        }
        public override void RandPayTurnOver(IRpcController controller, C2SVipRandPayTurnOverRequest request, Action<C2SVipRandPayTurnOverResponse> done)
        {
            uint method_index = 22;
            var d = new C2SVipRandPayTurnOverResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SVipRandPayTurnOverResponse>(done, d));
        }
        /// <summary>
        /// Index 23 is the second RandPay notification, again with a Void response.
        /// </summary>
        public override void RandPayValNtf(IRpcController controller, S2CVipRandPayValNtf request, Action<Void> done)
        {
            uint method_index = 23;
            var d = new Void();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<Void>(done, d));
        }
        /// <summary>
        /// Index 24. The request type is C2SZoneVipPayRequest, which is distinct from VipPay's
        /// C2SVipPayRequest at index 1.
        /// </summary>
        public override void ZoneVipPay(IRpcController controller, C2SZoneVipPayRequest request, Action<C2SZoneVipPayResponse> done)
        {
            uint method_index = 24;
            var d = new C2SZoneVipPayResponse();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<C2SZoneVipPayResponse>(done, d));
        }
        /// <summary>
        /// Index 25 is the last one here. Appending a method leaves indices 0 to 25 unchanged,
        /// while inserting one earlier would shift them on this side only.
        /// </summary>
        public override void VipCardInfoNtf(IRpcController controller, S2CVipCardInfoNtf request, Action<Void> done)
        {
            uint method_index = 25;
            var d = new Void();
            channel.CallMethod(service_index, method_index, controller, request, d, RpcUtil.GeneralizeCallback<Void>(done, d));
        }
    }
}
