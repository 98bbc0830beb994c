/*
 * Routes numbered remote calls for one RPC service to typed handler methods. C2SActivityService
 * declares one empty virtual handler per call. CallMethod takes a method index, casts the incoming
 * ProtoBuf message to that handler's request type, and turns the generic done callback into a
 * typed one through RpcUtil.SpecializeCallback before calling the handler. GetRequestPrototype and
 * GetResponsePrototype return fresh, empty message objects for the same index, so the three
 * switches form one table that must agree, index by index, from 0 to 85. CreateStub builds a
 * separate stub object around an IRpcChannel.
 */
namespace protocol
{
    /// <summary>
    /// Each of the 86 handlers takes (controller, request, done) and has an empty body, so this
    /// class on its own never produces a reply: it never calls done and never touches the
    /// controller. A reply comes only from a subclass that overrides the handler for that call. A
    /// handler left without an override accepts the call and does nothing. CallMethod,
    /// GetRequestPrototype and GetResponsePrototype are marked override, so they fill slots
    /// declared by IService. Their signatures, using ProtoBuf.IExtensible, are fixed by that
    /// declaration.
    /// </summary>
    public class C2SActivityService : IService
    {
        /// <summary>
        /// service_index is set only here in this class. A subclass constructor calls this one,
        /// explicitly or implicitly, so every subclass instance starts with the same value unless
        /// its own constructor assigns service_index again afterwards.
        /// </summary>
        public C2SActivityService()
        {
            // service_index is not declared in this class, so it is an inherited member. Because
            // it is assigned during construction, the value is in place before any handler,
            // dispatcher or prototype method can run on the instance.
            service_index = 29;
        }

///<summary>
///等级礼包
///</summary>
public virtual void LevelGiftInfo(IRpcController controller, C2SActivityLevelGiftInfoRequest request, global::System.Action<C2SActivityLevelGiftInfoResponse> done)
{
}

///<summary>
///领取等级礼包
///</summary>
public virtual void DrawLevelGift(IRpcController controller, C2SActivityDrawLevelGiftRequest request, global::System.Action<C2SActivityDrawLevelGiftResponse> done)
{
}

///<summary>
///购买等级礼包
///</summary>
public virtual void BuyLevelGift(IRpcController controller, C2SActivityBuyLevelGiftRequest request, global::System.Action<C2SActivityBuyLevelGiftResponse> done)
{
}

///<summary>
///开服基金
///</summary>
public virtual void OpenServerFundInfo(IRpcController controller, C2SOpenServerFundInfoRequest request, global::System.Action<C2SOpenServerFundInfoResponse> done)
{
}

///<summary>
///购买开服基金
///</summary>
public virtual void OpenServerFundBuy(IRpcController controller, C2SOpenServerFundBuyRequest request, global::System.Action<C2SOpenServerFundBuyResponse> done)
{
}

///<summary>
///领取投资收益
///</summary>
public virtual void OpenServerFundReward(IRpcController controller, C2SOpenServerFundRewardRequest request, global::System.Action<C2SOpenServerFundRewardResponse> done)
{
}

///<summary>
///开服基金直购通知
///</summary>
public virtual void OpenServerFundDirectBuy(IRpcController controller, S2COpenServerFundDirectBuyNtf request, global::System.Action<Void> done)
{
}

///<summary>
///客服活动
///</summary>
public virtual void ServiceActivityInfo(IRpcController controller, C2SActivityServiceInfoRequest request, global::System.Action<C2SActivityServiceInfoResponse> done)
{
}

///<summary>
///领取客服活动奖励
///</summary>
public virtual void DrawServiceReward(IRpcController controller, C2SActivityDrawServiceRewardRequest request, global::System.Action<C2SActivityDrawServiceRewardResponse> done)
{
}

///<summary>
///礼包礼金变化通知
///</summary>
public virtual void ChangeRewardNtf(IRpcController controller, S2CChangeRewardNtf request, global::System.Action<Void> done)
{
}

///<summary>
///欢乐转盘
///</summary>
public virtual void TurnTableInfo(IRpcController controller, C2SActivityTurnTableInfoRequest request, global::System.Action<C2SActivityTurnTableInfoResponse> done)
{
}

///<summary>
///转盘
///</summary>
public virtual void TurnTableDraw(IRpcController controller, C2SActivityTurnTableDrawRequest request, global::System.Action<C2SActivityTurnTableDrawResponse> done)
{
}

///<summary>
///转盘10连
///</summary>
public virtual void TurnTableMultiDraw(IRpcController controller, C2SActivityTurnTableMultiDrawRequest request, global::System.Action<C2SActivityTurnTableMultiDrawResponse> done)
{
}

///<summary>
///转盘配置
///</summary>
public virtual void TurnTableConfig(IRpcController controller, C2SActivityTurnTableConfigInfoRequest request, global::System.Action<C2SActivityTurnTableConfigInfoResponse> done)
{
}

///<summary>
///转盘排行
///</summary>
public virtual void TurnTableRank(IRpcController controller, C2SActivityTurnTableRankInfoRequest request, global::System.Action<C2SActivityTurnTableRankInfoResponse> done)
{
}

///<summary>
///资源保护
///</summary>
public virtual void ResourceKeepInfo(IRpcController controller, C2SResourceKeepInfoRequest request, global::System.Action<C2SResourceKeepInfoResponse> done)
{
}

///<summary>
///领取资源保护
///</summary>
public virtual void DrawResourceKeep(IRpcController controller, C2SDrawResourceKeepRequest request, global::System.Action<C2SDrawResourceKeepResponse> done)
{
}

///<summary>
///节日活动
///</summary>
public virtual void FestivalActivityInfo(IRpcController controller, C2SFestivalActivityInfoRequest request, global::System.Action<C2SFestivalActivityInfoResponse> done)
{
}

///<summary>
///领取节日活动
///</summary>
public virtual void FestivalActivityReward(IRpcController controller, C2SFestivalActivityRewardRequest request, global::System.Action<C2SFestivalActivityRewardResponse> done)
{
}

///<summary>
///我要换钱
///</summary>
public virtual void DirectBuyTableInfo(IRpcController controller, C2SDirectBuyTableInfoRequest request, global::System.Action<C2SDirectBuyTableInfoResponse> done)
{
}

///<summary>
///礼包以旧换新
///</summary>
public virtual void GiftPackInfo(IRpcController controller, C2SGiftPackInfoRequest request, global::System.Action<C2SGiftPackInfoResponse> done)
{
}

///<summary>
///领取礼包返利
///</summary>
public virtual void GiftPackReward(IRpcController controller, C2SGiftPackRewardRequest request, global::System.Action<C2SGiftPackRewardResponse> done)
{
}

///<summary>
///礼包派系转换
///</summary>
public virtual void GiftSpecInfo(IRpcController controller, C2SGiftSpecInfoRequest request, global::System.Action<C2SGiftSpecInfoResponse> done)
{
}

///<summary>
///领取礼包转换
///</summary>
public virtual void GiftSpecReward(IRpcController controller, C2SGiftSpecRewardRequest request, global::System.Action<C2SGiftSpecRewardResponse> done)
{
}

///<summary>
///月卡
///</summary>
public virtual void MonthCardInfo(IRpcController controller, C2SMonthCardInfoRequest request, global::System.Action<C2SMonthCardInfoResponse> done)
{
}

///<summary>
///领取月卡奖励
///</summary>
public virtual void MonthCardReward(IRpcController controller, C2SMonthCardRewardRequest request, global::System.Action<C2SMonthCardRewardResponse> done)
{
}

///<summary>
///时段定制
///</summary>
public virtual void PlayPeriodActivityInfo(IRpcController controller, C2SPlayPeriodActivityInfoRequest request, global::System.Action<C2SPlayPeriodActivityInfoResponse> done)
{
}

///<summary>
///时段定制购买物品
///</summary>
public virtual void PlayPeriodActivityBuyItem(IRpcController controller, C2SPlayPeriodActivityBuyItemRequest request, global::System.Action<C2SPlayPeriodActivityBuyItemResponse> done)
{
}

///<summary>
///限时日常活动信息
///</summary>
public virtual void ProductionActivityInfo(IRpcController controller, C2SProductionActivityInfoRequest request, global::System.Action<C2SProductionActivityInfoResponse> done)
{
}

///<summary>
///合服活动
///</summary>
public virtual void MergeServerActivityInfo(IRpcController controller, C2SMergeServerActivityInfoRequest request, global::System.Action<C2SMergeServerActivityInfoResponse> done)
{
}

///<summary>
///领取合服活动奖励
///</summary>
public virtual void MergeServerActivityReward(IRpcController controller, C2SMergeServerActivityRewardRequest request, global::System.Action<C2SMergeServerActivityRewardResponse> done)
{
}

///<summary>
///团购活动
///</summary>
public virtual void GroupBuyingActivityInfo(IRpcController controller, C2SGroupBuyingActivityInfoRequest request, global::System.Action<C2SGroupBuyingActivityInfoResponse> done)
{
}

///<summary>
///购买商品
///</summary>
public virtual void GroupBuyingActivityBuy(IRpcController controller, C2SGroupBuyingActivityBuyRequest request, global::System.Action<C2SGroupBuyingActivityBuyResponse> done)
{
}

///<summary>
///领取积分奖励
///</summary>
public virtual void GroupBuyingActivityScoreReward(IRpcController controller, C2SGroupBuyingActivityScoreRewardRequest request, global::System.Action<C2SGroupBuyingActivityScoreRewardResponse> done)
{
}

///<summary>
///VIP福利
///</summary>
public virtual void VIPWealInfo(IRpcController controller, C2SVIPWealInfoRequest request, global::System.Action<C2SVIPWealInfoResponse> done)
{
}

///<summary>
///VIP福利
///</summary>
public virtual void VIPWeal(IRpcController controller, C2SVIPWealRequest request, global::System.Action<C2SVIPWealResponse> done)
{
}

///<summary>
///神秘大奖活动
///</summary>
public virtual void SlotMachineActivityInfo(IRpcController controller, C2SSlotMachineActivityInfoRequest request, global::System.Action<C2SSlotMachineActivityInfoResponse> done)
{
}

///<summary>
///神秘大奖排行
///</summary>
public virtual void SlotMachineRank(IRpcController controller, C2SSlotMachineRankRequest request, global::System.Action<C2SSlotMachineRankResponse> done)
{
}

///<summary>
///抽奖
///</summary>
public virtual void SlotMachineActivityDraw(IRpcController controller, C2SSlotMachineActivityDrawRequest request, global::System.Action<C2SSlotMachineActivityDrawResponse> done)
{
}

///<summary>
///换一批
///</summary>
public virtual void SlotMachineActivityChange(IRpcController controller, C2SSlotMachineActivityChangeRequest request, global::System.Action<C2SSlotMachineActivityChangeResponse> done)
{
}

///<summary>
///领取分数奖励
///</summary>
public virtual void SlotMachineActivityReward(IRpcController controller, C2SSlotMachineActivityRewardRequest request, global::System.Action<C2SSlotMachineActivityRewardResponse> done)
{
}

///<summary>
///活动开放列表
///</summary>
public virtual void ActivityOpenList(IRpcController controller, C2SActivityOpenListRequest request, global::System.Action<C2SActivityOpenListResponse> done)
{
}

///<summary>
///推广大使
///</summary>
public virtual void SharePromotionActivityInfo(IRpcController controller, C2SSharePromotionActivityInfoRequest request, global::System.Action<C2SSharePromotionActivityInfoResponse> done)
{
}

///<summary>
///活动分享
///</summary>
public virtual void ShareActivity(IRpcController controller, C2SSharePromotionActivityRequest request, global::System.Action<C2SSharePromotionActivityResponse> done)
{
}

///<summary>
///分享奖励
///</summary>
public virtual void SharePromotionActivityReward(IRpcController controller, C2SSharePromotionActivityRewardRequest request, global::System.Action<C2SSharePromotionActivityRewardResponse> done)
{
}

///<summary>
///兑换活动
///</summary>
public virtual void ExchangeActivityInfo(IRpcController controller, C2SExchangeActivityInfoRequest request, global::System.Action<C2SExchangeActivityInfoResponse> done)
{
}

///<summary>
///兑换活动消息确认
///</summary>
public virtual void ExchangeActivityCheckNotify(IRpcController controller, C2SExchangeActivityCheckNotifyRequest request, global::System.Action<Void> done)
{
}

///<summary>
///兑换
///</summary>
public virtual void Exchange(IRpcController controller, C2SExchangeRequest request, global::System.Action<C2SExchangeResponse> done)
{
}

///<summary>
///领取转盘积分奖励
///</summary>
public virtual void GetTurnTableScoreReward(IRpcController controller, C2SGetTurnTableScoreRewardRequest request, global::System.Action<C2SGetTurnTableScoreRewardResponse> done)
{
}

///<summary>
///新用户提升
///</summary>
public virtual void WelcomePlayerActivityInfo(IRpcController controller, C2SWelcomePlayerActivityInfoRequest request, global::System.Action<C2SWelcomePlayerActivityInfoResponse> done)
{
}

///<summary>
///领取新用户提升奖励
///</summary>
public virtual void WelcomePlayerActivityReward(IRpcController controller, C2SWelcomePlayerActivityRewardRequest request, global::System.Action<C2SWelcomePlayerActivityRewardResponse> done)
{
}

///<summary>
///领取新用户活跃奖励
///</summary>
public virtual void WelcomePlayerActiveReward(IRpcController controller, C2SWelcomePlayerActiveRewardRequest request, global::System.Action<C2SWelcomePlayerActiveRewardResponse> done)
{
}

///<summary>
///限生转盘
///</summary>
public virtual void LimitingTableInfo(IRpcController controller, C2SActivityLimitingTableInfoRequest request, global::System.Action<C2SActivityLimitingTableInfoResponse> done)
{
}

///<summary>
///限生转盘补天
///</summary>
public virtual void LimitingTableDraw(IRpcController controller, C2SActivityLimitingTableDrawRequest request, global::System.Action<C2SActivityLimitingTableDrawResponse> done)
{
}

///<summary>
///限生转盘排行
///</summary>
public virtual void LimitingTableRank(IRpcController controller, C2SActivityLimitingTableRankRequest request, global::System.Action<C2SActivityLimitingTableRankResponse> done)
{
}

///<summary>
///限生转盘历史数据
///</summary>
public virtual void LimitingTableData(IRpcController controller, C2SActivityLimitingTableDataRequest request, global::System.Action<C2SActivityLimitingTableDataResponse> done)
{
}

///<summary>
///限生转盘奖励
///</summary>
public virtual void LimitingTableReward(IRpcController controller, C2SActivityLimitingTableRewardRequest request, global::System.Action<C2SActivityLimitingTableRewardResponse> done)
{
}

///<summary>
///登录活动预览列表
///</summary>
public virtual void ActivitysPreNoticeInfo(IRpcController controller, C2SActivitysPreNoticeRequest request, global::System.Action<C2SActivitysPreNoticeResponse> done)
{
}

///<summary>
///分享送免费次数（活动）
///</summary>
public virtual void LimitShareActivity(IRpcController controller, C2SLimitShareActivityInfoRequest request, global::System.Action<C2SLimitShareActivityInfoResponse> done)
{
}

///<summary>
///分享免费次数（功能）
///</summary>
public virtual void LimitShare(IRpcController controller, C2SLimitShareActivityShareRequest request, global::System.Action<C2SLimitShareActivityShareResponse> done)
{
}

///<summary>
///领取限时道具
///</summary>
public virtual void LimitShareDraw(IRpcController controller, C2SLimitShareActivityDrawRewardRequest request, global::System.Action<C2SLimitShareActivityDrawRewardResponse> done)
{
}

///<summary>
///必得好礼活动信息
///</summary>
public virtual void LuckTableInfo(IRpcController controller, C2SLuckTableInfoRequest request, global::System.Action<C2SLuckTableInfoResponse> done)
{
}

///<summary>
///必得好礼补天
///</summary>
public virtual void LuckTableDraw(IRpcController controller, C2SLuckTableDrawRequest request, global::System.Action<C2SLuckTableDrawResponse> done)
{
}

///<summary>
///必得好礼可选好礼
///</summary>
public virtual void LuckTableOptional(IRpcController controller, C2SLuckTableOptionalRequest request, global::System.Action<C2SLuckTableOptionalResponse> done)
{
}

///<summary>
///必得好礼历史数据
///</summary>
public virtual void LuckTableData(IRpcController controller, C2SLuckTableDataRequest request, global::System.Action<C2SLuckTableDataResponse> done)
{
}

///<summary>
///五日连冲
///</summary>
public virtual void FiveDayPayInfo(IRpcController controller, C2SFiveDayPayInfoRequest request, global::System.Action<C2SFiveDayPayInfoResponse> done)
{
}

///<summary>
///五日连冲邀请新玩家注册
///</summary>
public virtual void FiveDayPayData(IRpcController controller, C2SFiveDayPayDataRequest request, global::System.Action<C2SFiveDayPayDataResponse> done)
{
}

///<summary>
///五日连冲领取奖励
///</summary>
public virtual void FiveDayPayReward(IRpcController controller, C2SFiveDayPayRewardRequest request, global::System.Action<C2SFiveDayPayRewardResponse> done)
{
}

///<summary>
///每日随机礼包
///</summary>
public virtual void RandPayActivityInfo(IRpcController controller, C2SRandPayActivityInfoRequest request, global::System.Action<C2SRandPayActivityInfoResponse> done)
{
}

///<summary>
///社群关注活动
///</summary>
public virtual void CommunityFollowInfo(IRpcController controller, C2SActivityCommunityFollowInfoRequest request, global::System.Action<C2SActivityCommunityFollowInfoResponse> done)
{
}

///<summary>
///社群关注活动配置信息
///</summary>
public virtual void CommunityFollowConfig(IRpcController controller, C2SActivityCommunityFollowConfigRequest request, global::System.Action<C2SActivityCommunityFollowConfigResponse> done)
{
}

///<summary>
///社群关注 点击激活
///</summary>
public virtual void CommunityFollowActive(IRpcController controller, C2SActivityCommunityFollowActiveRequest request, global::System.Action<C2SActivityCommunityFollowActiveResponse> done)
{
}

///<summary>
///社群关注奖励领取
///</summary>
public virtual void CommunityFollowReward(IRpcController controller, C2SActivityCommunityFollowRewardRequest request, global::System.Action<C2SActivityCommunityFollowRewardResponse> done)
{
}

///<summary>
///玩法大赛获取题目
///</summary>
public virtual void AnswerQuestionInfo(IRpcController controller, C2SAnswerQuestionRequest request, global::System.Action<C2SAnswerQuestionResponse> done)
{
}

///<summary>
///玩法大赛提交题目
///</summary>
public virtual void AnswerQuestionReward(IRpcController controller, C2SAnswerRewardRequest request, global::System.Action<C2SAnswerRewardResponse> done)
{
}

///<summary>
///宣传员
///</summary>
public virtual void RecruitRebateInfo(IRpcController controller, C2SRecruitRebateInfoRequest request, global::System.Action<C2SRecruitRebateInfoResponse> done)
{
}

///<summary>
///宣传员领取
///</summary>
public virtual void RecruitRebateReward(IRpcController controller, C2SRecruitRebateRewardRequest request, global::System.Action<C2SRecruitRebateRewardResponse> done)
{
}

///<summary>
///获取活动开始结束时间
///</summary>
public virtual void GetAllActOpenTime(IRpcController controller, C2SGetAllActOpenTimeRequest request, global::System.Action<C2SGetAllActOpenTimeResponse> done)
{
}

///<summary>
///活动开始结束时间变动
///</summary>
public virtual void AllActOpenTimeNtf(IRpcController controller, S2CActOpenTimeNtf request, global::System.Action<Void> done)
{
}

///<summary>
///简约日常
///</summary>
public virtual void AdvanceRoutineActivityInfo(IRpcController controller, C2SAdvanceRoutineActivityInfoRequest request, global::System.Action<C2SAdvanceRoutineActivityInfoResponse> done)
{
}

///<summary>
///简约日常领取
///</summary>
public virtual void AdvanceRoutineActivityReward(IRpcController controller, C2SAdvanceRoutineActivityRewardRequest request, global::System.Action<C2SAdvanceRoutineActivityRewardResponse> done)
{
}

///<summary>
///新版简约日常
///</summary>
public virtual void NewAdvanceRoutineActivityInfo(IRpcController controller, C2SNewAdvanceRoutineActivityInfoRequest request, global::System.Action<C2SNewAdvanceRoutineActivityInfoResponse> done)
{
}

///<summary>
///新版简约日常领取
///</summary>
public virtual void NewAdvanceRoutineActivityReward(IRpcController controller, C2SNewAdvanceRoutineActivityRewardRequest request, global::System.Action<C2SNewAdvanceRoutineActivityRewardResponse> done)
{
}

///<summary>
///精力SALE
///</summary>
public virtual void DailyThewActivityInfo(IRpcController controller, C2SDailyThewActivityInfoRequest request, global::System.Action<C2SDailyThewActivityInfoResponse> done)
{
}

///<summary>
///精力SALE领取
///</summary>
public virtual void DailyThewActivityReward(IRpcController controller, C2SDailyThewActivityRewardRequest request, global::System.Action<C2SDailyThewActivityRewardResponse> done)
{
}

///<summary>
///购买月卡
///</summary>
public virtual void BuyMonthCard(IRpcController controller, C2SBuyMonthCardRequest request, global::System.Action<C2SBuyMonthCardResponse> done)
{
}

        /// <summary>
        /// Dispatches one incoming call. method_index selects the handler, and request is downcast
        /// to that handler's request type. done accepts any IExtensible, so it goes through
        /// RpcUtil.SpecializeCallback&lt;T&gt; to get the Action&lt;T&gt; the handler's signature
        /// requires. For example, index 11 casts request to C2SActivityTurnTableDrawRequest and
        /// calls TurnTableDraw with an Action&lt;C2SActivityTurnTableDrawResponse&gt;. The handlers
        /// are virtual, so the call lands in a subclass override when one exists and otherwise in
        /// the empty base body, which ignores all three arguments.
        /// </summary>
        public override void CallMethod(uint method_index, IRpcController controller, global::ProtoBuf.IExtensible request, global::System.Action<global::ProtoBuf.IExtensible> done)
        {
            // Every case calls exactly one handler and then returns, so there is no fall-through
            // and nothing in CallMethod runs after the handler. If a handler calls done later,
            // CallMethod does not see it. Each cast is a C# explicit reference conversion: a
            // request of any other type throws InvalidCastException before the handler is entered,
            // and a null request passes through the cast as null.
            switch (method_index)
            {
            // Indexes are positional and follow the order in which the handlers are declared
            // above: 0 is LevelGiftInfo, the first, and 85 is BuyMonthCard, the last. The same
            // number must pick matching types in the two prototype methods. For index 0 those are
            // C2SActivityLevelGiftInfoRequest and C2SActivityLevelGiftInfoResponse, the types cast
            // and specialized here. If a number pointed at a different method in one switch than
            // in the others, the cast or the callback type would no longer match the message built
            // for it.
            case 0:
                LevelGiftInfo(controller, (C2SActivityLevelGiftInfoRequest) request, RpcUtil.SpecializeCallback<C2SActivityLevelGiftInfoResponse>(done));
                return;
            case 1:
                DrawLevelGift(controller, (C2SActivityDrawLevelGiftRequest) request, RpcUtil.SpecializeCallback<C2SActivityDrawLevelGiftResponse>(done));
                return;
            case 2:
                BuyLevelGift(controller, (C2SActivityBuyLevelGiftRequest) request, RpcUtil.SpecializeCallback<C2SActivityBuyLevelGiftResponse>(done));
                return;
            case 3:
                OpenServerFundInfo(controller, (C2SOpenServerFundInfoRequest) request, RpcUtil.SpecializeCallback<C2SOpenServerFundInfoResponse>(done));
                return;
            case 4:
                OpenServerFundBuy(controller, (C2SOpenServerFundBuyRequest) request, RpcUtil.SpecializeCallback<C2SOpenServerFundBuyResponse>(done));
                return;
            case 5:
                OpenServerFundReward(controller, (C2SOpenServerFundRewardRequest) request, RpcUtil.SpecializeCallback<C2SOpenServerFundRewardResponse>(done));
                return;
            // This is one of four indexes (6, 9, 46 and 78) whose handler receives an Action<Void>
            // instead of a dedicated response callback. GetResponsePrototype returns new Void()
            // for exactly these four. The request type here is S2COpenServerFundDirectBuyNtf,
            // which does not end in Request, but the switch handles it like any other case: cast,
            // specialize, call, return.
            case 6:
                OpenServerFundDirectBuy(controller, (S2COpenServerFundDirectBuyNtf) request, RpcUtil.SpecializeCallback<Void>(done));
                return;
            case 7:
                ServiceActivityInfo(controller, (C2SActivityServiceInfoRequest) request, RpcUtil.SpecializeCallback<C2SActivityServiceInfoResponse>(done));
                return;
            case 8:
                DrawServiceReward(controller, (C2SActivityDrawServiceRewardRequest) request, RpcUtil.SpecializeCallback<C2SActivityDrawServiceRewardResponse>(done));
                return;
            // This is the second Void case. The request is cast to S2CChangeRewardNtf, and
            // ChangeRewardNtf gets the Action<Void> built from done. The handler reaches the
            // original done only through that adapter, because done itself is not passed on.
            case 9:
                ChangeRewardNtf(controller, (S2CChangeRewardNtf) request, RpcUtil.SpecializeCallback<Void>(done));
                return;
            // Indexes 10 to 14 call the TurnTable handlers. Index 48, GetTurnTableScoreReward,
            // shares the name but is not next to them, because numbers follow declaration order
            // rather than names. A handler's number is whatever these switches assign it, not
            // something worked out from its name.
            case 10:
                TurnTableInfo(controller, (C2SActivityTurnTableInfoRequest) request, RpcUtil.SpecializeCallback<C2SActivityTurnTableInfoResponse>(done));
                return;
            case 11:
                TurnTableDraw(controller, (C2SActivityTurnTableDrawRequest) request, RpcUtil.SpecializeCallback<C2SActivityTurnTableDrawResponse>(done));
                return;
            case 12:
                TurnTableMultiDraw(controller, (C2SActivityTurnTableMultiDrawRequest) request, RpcUtil.SpecializeCallback<C2SActivityTurnTableMultiDrawResponse>(done));
                return;
            case 13:
                TurnTableConfig(controller, (C2SActivityTurnTableConfigInfoRequest) request, RpcUtil.SpecializeCallback<C2SActivityTurnTableConfigInfoResponse>(done));
                return;
            case 14:
                TurnTableRank(controller, (C2SActivityTurnTableRankInfoRequest) request, RpcUtil.SpecializeCallback<C2SActivityTurnTableRankInfoResponse>(done));
                return;
            case 15:
                ResourceKeepInfo(controller, (C2SResourceKeepInfoRequest) request, RpcUtil.SpecializeCallback<C2SResourceKeepInfoResponse>(done));
                return;
            case 16:
                DrawResourceKeep(controller, (C2SDrawResourceKeepRequest) request, RpcUtil.SpecializeCallback<C2SDrawResourceKeepResponse>(done));
                return;
            case 17:
                FestivalActivityInfo(controller, (C2SFestivalActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SFestivalActivityInfoResponse>(done));
                return;
            case 18:
                FestivalActivityReward(controller, (C2SFestivalActivityRewardRequest) request, RpcUtil.SpecializeCallback<C2SFestivalActivityRewardResponse>(done));
                return;
            case 19:
                DirectBuyTableInfo(controller, (C2SDirectBuyTableInfoRequest) request, RpcUtil.SpecializeCallback<C2SDirectBuyTableInfoResponse>(done));
                return;
            case 20:
                GiftPackInfo(controller, (C2SGiftPackInfoRequest) request, RpcUtil.SpecializeCallback<C2SGiftPackInfoResponse>(done));
                return;
            case 21:
                GiftPackReward(controller, (C2SGiftPackRewardRequest) request, RpcUtil.SpecializeCallback<C2SGiftPackRewardResponse>(done));
                return;
            case 22:
                GiftSpecInfo(controller, (C2SGiftSpecInfoRequest) request, RpcUtil.SpecializeCallback<C2SGiftSpecInfoResponse>(done));
                return;
            case 23:
                GiftSpecReward(controller, (C2SGiftSpecRewardRequest) request, RpcUtil.SpecializeCallback<C2SGiftSpecRewardResponse>(done));
                return;
            case 24:
                MonthCardInfo(controller, (C2SMonthCardInfoRequest) request, RpcUtil.SpecializeCallback<C2SMonthCardInfoResponse>(done));
                return;
            case 25:
                MonthCardReward(controller, (C2SMonthCardRewardRequest) request, RpcUtil.SpecializeCallback<C2SMonthCardRewardResponse>(done));
                return;
            case 26:
                PlayPeriodActivityInfo(controller, (C2SPlayPeriodActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SPlayPeriodActivityInfoResponse>(done));
                return;
            case 27:
                PlayPeriodActivityBuyItem(controller, (C2SPlayPeriodActivityBuyItemRequest) request, RpcUtil.SpecializeCallback<C2SPlayPeriodActivityBuyItemResponse>(done));
                return;
            case 28:
                ProductionActivityInfo(controller, (C2SProductionActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SProductionActivityInfoResponse>(done));
                return;
            // 29 is also the value the constructor gives service_index, but the two are read from
            // different places. method_index arrives as an argument here, while service_index is a
            // field. Nothing in this class links the two numbers.
            case 29:
                MergeServerActivityInfo(controller, (C2SMergeServerActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SMergeServerActivityInfoResponse>(done));
                return;
            case 30:
                MergeServerActivityReward(controller, (C2SMergeServerActivityRewardRequest) request, RpcUtil.SpecializeCallback<C2SMergeServerActivityRewardResponse>(done));
                return;
            case 31:
                GroupBuyingActivityInfo(controller, (C2SGroupBuyingActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SGroupBuyingActivityInfoResponse>(done));
                return;
            case 32:
                GroupBuyingActivityBuy(controller, (C2SGroupBuyingActivityBuyRequest) request, RpcUtil.SpecializeCallback<C2SGroupBuyingActivityBuyResponse>(done));
                return;
            case 33:
                GroupBuyingActivityScoreReward(controller, (C2SGroupBuyingActivityScoreRewardRequest) request, RpcUtil.SpecializeCallback<C2SGroupBuyingActivityScoreRewardResponse>(done));
                return;
            case 34:
                VIPWealInfo(controller, (C2SVIPWealInfoRequest) request, RpcUtil.SpecializeCallback<C2SVIPWealInfoResponse>(done));
                return;
            case 35:
                VIPWeal(controller, (C2SVIPWealRequest) request, RpcUtil.SpecializeCallback<C2SVIPWealResponse>(done));
                return;
            // Indexes 36 to 40 are the SlotMachine handlers. At 37, SlotMachineRank uses
            // C2SSlotMachineRankRequest and C2SSlotMachineRankResponse, which lack the word
            // Activity found in its neighbours' type names. Request and response types therefore
            // cannot be derived from the method name and must be read from each case as written.
            case 36:
                SlotMachineActivityInfo(controller, (C2SSlotMachineActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SSlotMachineActivityInfoResponse>(done));
                return;
            case 37:
                SlotMachineRank(controller, (C2SSlotMachineRankRequest) request, RpcUtil.SpecializeCallback<C2SSlotMachineRankResponse>(done));
                return;
            case 38:
                SlotMachineActivityDraw(controller, (C2SSlotMachineActivityDrawRequest) request, RpcUtil.SpecializeCallback<C2SSlotMachineActivityDrawResponse>(done));
                return;
            case 39:
                SlotMachineActivityChange(controller, (C2SSlotMachineActivityChangeRequest) request, RpcUtil.SpecializeCallback<C2SSlotMachineActivityChangeResponse>(done));
                return;
            case 40:
                SlotMachineActivityReward(controller, (C2SSlotMachineActivityRewardRequest) request, RpcUtil.SpecializeCallback<C2SSlotMachineActivityRewardResponse>(done));
                return;
            case 41:
                ActivityOpenList(controller, (C2SActivityOpenListRequest) request, RpcUtil.SpecializeCallback<C2SActivityOpenListResponse>(done));
                return;
            case 42:
                SharePromotionActivityInfo(controller, (C2SSharePromotionActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SSharePromotionActivityInfoResponse>(done));
                return;
            case 43:
                ShareActivity(controller, (C2SSharePromotionActivityRequest) request, RpcUtil.SpecializeCallback<C2SSharePromotionActivityResponse>(done));
                return;
            case 44:
                SharePromotionActivityReward(controller, (C2SSharePromotionActivityRewardRequest) request, RpcUtil.SpecializeCallback<C2SSharePromotionActivityRewardResponse>(done));
                return;
            case 45:
                ExchangeActivityInfo(controller, (C2SExchangeActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SExchangeActivityInfoResponse>(done));
                return;
            // This is the third Void case. Unlike 6, 9 and 78, its request type starts with C2S,
            // so a Void response does not follow from the request's prefix. Only this table
            // decides which handlers receive Action<Void>.
            case 46:
                ExchangeActivityCheckNotify(controller, (C2SExchangeActivityCheckNotifyRequest) request, RpcUtil.SpecializeCallback<Void>(done));
                return;
            case 47:
                Exchange(controller, (C2SExchangeRequest) request, RpcUtil.SpecializeCallback<C2SExchangeResponse>(done));
                return;
            case 48:
                GetTurnTableScoreReward(controller, (C2SGetTurnTableScoreRewardRequest) request, RpcUtil.SpecializeCallback<C2SGetTurnTableScoreRewardResponse>(done));
                return;
            case 49:
                WelcomePlayerActivityInfo(controller, (C2SWelcomePlayerActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SWelcomePlayerActivityInfoResponse>(done));
                return;
            case 50:
                WelcomePlayerActivityReward(controller, (C2SWelcomePlayerActivityRewardRequest) request, RpcUtil.SpecializeCallback<C2SWelcomePlayerActivityRewardResponse>(done));
                return;
            case 51:
                WelcomePlayerActiveReward(controller, (C2SWelcomePlayerActiveRewardRequest) request, RpcUtil.SpecializeCallback<C2SWelcomePlayerActiveRewardResponse>(done));
                return;
            // Indexes 52 to 56 go to the LimitingTable handlers, whose message types carry a
            // C2SActivity prefix. The LuckTable handlers at 61 to 64 use types without Activity.
            // This is another place where the type cannot be inferred from the handler's name.
            case 52:
                LimitingTableInfo(controller, (C2SActivityLimitingTableInfoRequest) request, RpcUtil.SpecializeCallback<C2SActivityLimitingTableInfoResponse>(done));
                return;
            case 53:
                LimitingTableDraw(controller, (C2SActivityLimitingTableDrawRequest) request, RpcUtil.SpecializeCallback<C2SActivityLimitingTableDrawResponse>(done));
                return;
            case 54:
                LimitingTableRank(controller, (C2SActivityLimitingTableRankRequest) request, RpcUtil.SpecializeCallback<C2SActivityLimitingTableRankResponse>(done));
                return;
            case 55:
                LimitingTableData(controller, (C2SActivityLimitingTableDataRequest) request, RpcUtil.SpecializeCallback<C2SActivityLimitingTableDataResponse>(done));
                return;
            case 56:
                LimitingTableReward(controller, (C2SActivityLimitingTableRewardRequest) request, RpcUtil.SpecializeCallback<C2SActivityLimitingTableRewardResponse>(done));
                return;
            case 57:
                ActivitysPreNoticeInfo(controller, (C2SActivitysPreNoticeRequest) request, RpcUtil.SpecializeCallback<C2SActivitysPreNoticeResponse>(done));
                return;
            case 58:
                LimitShareActivity(controller, (C2SLimitShareActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SLimitShareActivityInfoResponse>(done));
                return;
            case 59:
                LimitShare(controller, (C2SLimitShareActivityShareRequest) request, RpcUtil.SpecializeCallback<C2SLimitShareActivityShareResponse>(done));
                return;
            case 60:
                LimitShareDraw(controller, (C2SLimitShareActivityDrawRewardRequest) request, RpcUtil.SpecializeCallback<C2SLimitShareActivityDrawRewardResponse>(done));
                return;
            case 61:
                LuckTableInfo(controller, (C2SLuckTableInfoRequest) request, RpcUtil.SpecializeCallback<C2SLuckTableInfoResponse>(done));
                return;
            case 62:
                LuckTableDraw(controller, (C2SLuckTableDrawRequest) request, RpcUtil.SpecializeCallback<C2SLuckTableDrawResponse>(done));
                return;
            case 63:
                LuckTableOptional(controller, (C2SLuckTableOptionalRequest) request, RpcUtil.SpecializeCallback<C2SLuckTableOptionalResponse>(done));
                return;
            case 64:
                LuckTableData(controller, (C2SLuckTableDataRequest) request, RpcUtil.SpecializeCallback<C2SLuckTableDataResponse>(done));
                return;
            // Indexes 65 to 67 are the three FiveDayPay handlers, and 68 stands alone. Each case
            // still has its own request and response types, so sending a request of one of these
            // types with a neighbouring index fails the cast.
            case 65:
                FiveDayPayInfo(controller, (C2SFiveDayPayInfoRequest) request, RpcUtil.SpecializeCallback<C2SFiveDayPayInfoResponse>(done));
                return;
            case 66:
                FiveDayPayData(controller, (C2SFiveDayPayDataRequest) request, RpcUtil.SpecializeCallback<C2SFiveDayPayDataResponse>(done));
                return;
            case 67:
                FiveDayPayReward(controller, (C2SFiveDayPayRewardRequest) request, RpcUtil.SpecializeCallback<C2SFiveDayPayRewardResponse>(done));
                return;
            case 68:
                RandPayActivityInfo(controller, (C2SRandPayActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SRandPayActivityInfoResponse>(done));
                return;
            case 69:
                CommunityFollowInfo(controller, (C2SActivityCommunityFollowInfoRequest) request, RpcUtil.SpecializeCallback<C2SActivityCommunityFollowInfoResponse>(done));
                return;
            case 70:
                CommunityFollowConfig(controller, (C2SActivityCommunityFollowConfigRequest) request, RpcUtil.SpecializeCallback<C2SActivityCommunityFollowConfigResponse>(done));
                return;
            case 71:
                CommunityFollowActive(controller, (C2SActivityCommunityFollowActiveRequest) request, RpcUtil.SpecializeCallback<C2SActivityCommunityFollowActiveResponse>(done));
                return;
            case 72:
                CommunityFollowReward(controller, (C2SActivityCommunityFollowRewardRequest) request, RpcUtil.SpecializeCallback<C2SActivityCommunityFollowRewardResponse>(done));
                return;
            case 73:
                AnswerQuestionInfo(controller, (C2SAnswerQuestionRequest) request, RpcUtil.SpecializeCallback<C2SAnswerQuestionResponse>(done));
                return;
            case 74:
                AnswerQuestionReward(controller, (C2SAnswerRewardRequest) request, RpcUtil.SpecializeCallback<C2SAnswerRewardResponse>(done));
                return;
            case 75:
                RecruitRebateInfo(controller, (C2SRecruitRebateInfoRequest) request, RpcUtil.SpecializeCallback<C2SRecruitRebateInfoResponse>(done));
                return;
            case 76:
                RecruitRebateReward(controller, (C2SRecruitRebateRewardRequest) request, RpcUtil.SpecializeCallback<C2SRecruitRebateRewardResponse>(done));
                return;
            case 77:
                GetAllActOpenTime(controller, (C2SGetAllActOpenTimeRequest) request, RpcUtil.SpecializeCallback<C2SGetAllActOpenTimeResponse>(done));
                return;
            // This is the fourth and last Void case and the last request type with the S2C prefix.
            // It sits between GetAllActOpenTime at 77, which has a normal response type, and the
            // AdvanceRoutine handlers at 79 and 80.
            case 78:
                AllActOpenTimeNtf(controller, (S2CActOpenTimeNtf) request, RpcUtil.SpecializeCallback<Void>(done));
                return;
            case 79:
                AdvanceRoutineActivityInfo(controller, (C2SAdvanceRoutineActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SAdvanceRoutineActivityInfoResponse>(done));
                return;
            case 80:
                AdvanceRoutineActivityReward(controller, (C2SAdvanceRoutineActivityRewardRequest) request, RpcUtil.SpecializeCallback<C2SAdvanceRoutineActivityRewardResponse>(done));
                return;
            // NewAdvanceRoutine (81, 82) and AdvanceRoutine (79, 80) are separate handlers with
            // separate message types. A request of one pair's type sent with the other pair's
            // index throws InvalidCastException here instead of reaching either handler.
            case 81:
                NewAdvanceRoutineActivityInfo(controller, (C2SNewAdvanceRoutineActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SNewAdvanceRoutineActivityInfoResponse>(done));
                return;
            case 82:
                NewAdvanceRoutineActivityReward(controller, (C2SNewAdvanceRoutineActivityRewardRequest) request, RpcUtil.SpecializeCallback<C2SNewAdvanceRoutineActivityRewardResponse>(done));
                return;
            case 83:
                DailyThewActivityInfo(controller, (C2SDailyThewActivityInfoRequest) request, RpcUtil.SpecializeCallback<C2SDailyThewActivityInfoResponse>(done));
                return;
            case 84:
                DailyThewActivityReward(controller, (C2SDailyThewActivityRewardRequest) request, RpcUtil.SpecializeCallback<C2SDailyThewActivityRewardResponse>(done));
                return;
            // 85 is the highest index handled. Counting 0, that makes 86 cases, one for each
            // virtual handler declared above.
            case 85:
                BuyMonthCard(controller, (C2SBuyMonthCardRequest) request, RpcUtil.SpecializeCallback<C2SBuyMonthCardResponse>(done));
                return;
            // Any method_index above 85 ends here, so an out-of-range number raises
            // InvalidOperationException and cannot reach a handler. method_index is a uint, so
            // negative values cannot occur. On this path no handler runs and done is never called.
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns a newly built, empty request message of the type CallMethod casts to for the
        /// same index. For example, index 11 returns a C2SActivityTurnTableDrawRequest, which the
        /// cast in CallMethod's case 11 accepts. A fresh object is created on every call, so two
        /// calls never share an instance and nothing carries over between them. The return type is
        /// ProtoBuf.IExtensible, the same type as CallMethod's request parameter, so the result can
        /// be passed to CallMethod with the same index without failing the cast.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetRequestPrototype(uint method_index)
        {
            // Uses the same 0 to 85 numbering as CallMethod. If a case here named a different type
            // from the cast there, CallMethod would throw InvalidCastException whenever it was
            // given the object built here for that index.
            switch (method_index)
            {
            // Each case only constructs and returns an object. It reads nothing beyond the switch
            // value and calls no handler, so asking for a prototype has no effect on the service.
            case 0:
                return new C2SActivityLevelGiftInfoRequest();
            case 1:
                return new C2SActivityDrawLevelGiftRequest();
            case 2:
                return new C2SActivityBuyLevelGiftRequest();
            case 3:
                return new C2SOpenServerFundInfoRequest();
            case 4:
                return new C2SOpenServerFundBuyRequest();
            case 5:
                return new C2SOpenServerFundRewardRequest();
            // The message types at 6, 9 and 78, prefixed S2C, are built here like any other
            // request, because CallMethod passes them to their handlers as the request argument.
            case 6:
                return new S2COpenServerFundDirectBuyNtf();
            case 7:
                return new C2SActivityServiceInfoRequest();
            case 8:
                return new C2SActivityDrawServiceRewardRequest();
            case 9:
                return new S2CChangeRewardNtf();
            case 10:
                return new C2SActivityTurnTableInfoRequest();
            case 11:
                return new C2SActivityTurnTableDrawRequest();
            case 12:
                return new C2SActivityTurnTableMultiDrawRequest();
            case 13:
                return new C2SActivityTurnTableConfigInfoRequest();
            case 14:
                return new C2SActivityTurnTableRankInfoRequest();
            case 15:
                return new C2SResourceKeepInfoRequest();
            case 16:
                return new C2SDrawResourceKeepRequest();
            case 17:
                return new C2SFestivalActivityInfoRequest();
            case 18:
                return new C2SFestivalActivityRewardRequest();
            case 19:
                return new C2SDirectBuyTableInfoRequest();
            case 20:
                return new C2SGiftPackInfoRequest();
            case 21:
                return new C2SGiftPackRewardRequest();
            case 22:
                return new C2SGiftSpecInfoRequest();
            case 23:
                return new C2SGiftSpecRewardRequest();
            case 24:
                return new C2SMonthCardInfoRequest();
            case 25:
                return new C2SMonthCardRewardRequest();
            case 26:
                return new C2SPlayPeriodActivityInfoRequest();
            case 27:
                return new C2SPlayPeriodActivityBuyItemRequest();
            case 28:
                return new C2SProductionActivityInfoRequest();
            case 29:
                return new C2SMergeServerActivityInfoRequest();
            case 30:
                return new C2SMergeServerActivityRewardRequest();
            case 31:
                return new C2SGroupBuyingActivityInfoRequest();
            case 32:
                return new C2SGroupBuyingActivityBuyRequest();
            case 33:
                return new C2SGroupBuyingActivityScoreRewardRequest();
            case 34:
                return new C2SVIPWealInfoRequest();
            case 35:
                return new C2SVIPWealRequest();
            case 36:
                return new C2SSlotMachineActivityInfoRequest();
            case 37:
                return new C2SSlotMachineRankRequest();
            case 38:
                return new C2SSlotMachineActivityDrawRequest();
            case 39:
                return new C2SSlotMachineActivityChangeRequest();
            case 40:
                return new C2SSlotMachineActivityRewardRequest();
            case 41:
                return new C2SActivityOpenListRequest();
            case 42:
                return new C2SSharePromotionActivityInfoRequest();
            case 43:
                return new C2SSharePromotionActivityRequest();
            case 44:
                return new C2SSharePromotionActivityRewardRequest();
            case 45:
                return new C2SExchangeActivityInfoRequest();
            // Index 46 returns an ordinary C2S request object. That its reply is Void shows only
            // in GetResponsePrototype and in CallMethod's Action<Void>, not here.
            case 46:
                return new C2SExchangeActivityCheckNotifyRequest();
            case 47:
                return new C2SExchangeRequest();
            case 48:
                return new C2SGetTurnTableScoreRewardRequest();
            case 49:
                return new C2SWelcomePlayerActivityInfoRequest();
            case 50:
                return new C2SWelcomePlayerActivityRewardRequest();
            case 51:
                return new C2SWelcomePlayerActiveRewardRequest();
            case 52:
                return new C2SActivityLimitingTableInfoRequest();
            case 53:
                return new C2SActivityLimitingTableDrawRequest();
            case 54:
                return new C2SActivityLimitingTableRankRequest();
            case 55:
                return new C2SActivityLimitingTableDataRequest();
            case 56:
                return new C2SActivityLimitingTableRewardRequest();
            case 57:
                return new C2SActivitysPreNoticeRequest();
            case 58:
                return new C2SLimitShareActivityInfoRequest();
            case 59:
                return new C2SLimitShareActivityShareRequest();
            case 60:
                return new C2SLimitShareActivityDrawRewardRequest();
            case 61:
                return new C2SLuckTableInfoRequest();
            case 62:
                return new C2SLuckTableDrawRequest();
            case 63:
                return new C2SLuckTableOptionalRequest();
            case 64:
                return new C2SLuckTableDataRequest();
            case 65:
                return new C2SFiveDayPayInfoRequest();
            case 66:
                return new C2SFiveDayPayDataRequest();
            case 67:
                return new C2SFiveDayPayRewardRequest();
            case 68:
                return new C2SRandPayActivityInfoRequest();
            case 69:
                return new C2SActivityCommunityFollowInfoRequest();
            case 70:
                return new C2SActivityCommunityFollowConfigRequest();
            case 71:
                return new C2SActivityCommunityFollowActiveRequest();
            case 72:
                return new C2SActivityCommunityFollowRewardRequest();
            case 73:
                return new C2SAnswerQuestionRequest();
            case 74:
                return new C2SAnswerRewardRequest();
            case 75:
                return new C2SRecruitRebateInfoRequest();
            case 76:
                return new C2SRecruitRebateRewardRequest();
            case 77:
                return new C2SGetAllActOpenTimeRequest();
            // The last of the S2C-prefixed request types. It pairs with new Void() at the same
            // index in GetResponsePrototype.
            case 78:
                return new S2CActOpenTimeNtf();
            case 79:
                return new C2SAdvanceRoutineActivityInfoRequest();
            case 80:
                return new C2SAdvanceRoutineActivityRewardRequest();
            case 81:
                return new C2SNewAdvanceRoutineActivityInfoRequest();
            case 82:
                return new C2SNewAdvanceRoutineActivityRewardRequest();
            case 83:
                return new C2SDailyThewActivityInfoRequest();
            case 84:
                return new C2SDailyThewActivityRewardRequest();
            case 85:
                return new C2SBuyMonthCardRequest();
            // Follows the same out-of-range rule as CallMethod: any index above 85 throws
            // InvalidOperationException, so there is no prototype for an index that CallMethod
            // would also reject.
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// Returns a fresh, empty message of the type the handler for that index sends through
        /// done. For index 11 that is a C2SActivityTurnTableDrawResponse, matching the
        /// Action&lt;C2SActivityTurnTableDrawResponse&gt; that CallMethod's case 11 builds. The
        /// four indexes with a Void callback return new Void(), which shows Void here is a message
        /// class that can be constructed, not System.Void.
        /// </summary>
        public override global::ProtoBuf.IExtensible GetResponsePrototype(uint method_index)
        {
            // Uses the same numbering as the other two switches. The type returned for each index
            // must be the T that CallMethod passes to SpecializeCallback for that index, or the
            // prototype and the callback would describe different messages.
            switch (method_index)
            {
            // Index 0 returns C2SActivityLevelGiftInfoResponse, the T used with SpecializeCallback
            // in CallMethod's case 0.
            case 0:
                return new C2SActivityLevelGiftInfoResponse();
            case 1:
                return new C2SActivityDrawLevelGiftResponse();
            case 2:
                return new C2SActivityBuyLevelGiftResponse();
            case 3:
                return new C2SOpenServerFundInfoResponse();
            case 4:
                return new C2SOpenServerFundBuyResponse();
            case 5:
                return new C2SOpenServerFundRewardResponse();
            // Returns Void instead of a named response. The same holds at 9, 46 and 78, and at no
            // other index.
            case 6:
                return new Void();
            case 7:
                return new C2SActivityServiceInfoResponse();
            case 8:
                return new C2SActivityDrawServiceRewardResponse();
            // The second Void response, paired with the S2CChangeRewardNtf request at the same
            // index.
            case 9:
                return new Void();
            case 10:
                return new C2SActivityTurnTableInfoResponse();
            case 11:
                return new C2SActivityTurnTableDrawResponse();
            case 12:
                return new C2SActivityTurnTableMultiDrawResponse();
            case 13:
                return new C2SActivityTurnTableConfigInfoResponse();
            case 14:
                return new C2SActivityTurnTableRankInfoResponse();
            case 15:
                return new C2SResourceKeepInfoResponse();
            case 16:
                return new C2SDrawResourceKeepResponse();
            case 17:
                return new C2SFestivalActivityInfoResponse();
            case 18:
                return new C2SFestivalActivityRewardResponse();
            case 19:
                return new C2SDirectBuyTableInfoResponse();
            case 20:
                return new C2SGiftPackInfoResponse();
            case 21:
                return new C2SGiftPackRewardResponse();
            case 22:
                return new C2SGiftSpecInfoResponse();
            case 23:
                return new C2SGiftSpecRewardResponse();
            case 24:
                return new C2SMonthCardInfoResponse();
            case 25:
                return new C2SMonthCardRewardResponse();
            case 26:
                return new C2SPlayPeriodActivityInfoResponse();
            case 27:
                return new C2SPlayPeriodActivityBuyItemResponse();
            case 28:
                return new C2SProductionActivityInfoResponse();
            case 29:
                return new C2SMergeServerActivityInfoResponse();
            case 30:
                return new C2SMergeServerActivityRewardResponse();
            case 31:
                return new C2SGroupBuyingActivityInfoResponse();
            case 32:
                return new C2SGroupBuyingActivityBuyResponse();
            case 33:
                return new C2SGroupBuyingActivityScoreRewardResponse();
            case 34:
                return new C2SVIPWealInfoResponse();
            case 35:
                return new C2SVIPWealResponse();
            case 36:
                return new C2SSlotMachineActivityInfoResponse();
            case 37:
                return new C2SSlotMachineRankResponse();
            case 38:
                return new C2SSlotMachineActivityDrawResponse();
            case 39:
                return new C2SSlotMachineActivityChangeResponse();
            case 40:
                return new C2SSlotMachineActivityRewardResponse();
            case 41:
                return new C2SActivityOpenListResponse();
            case 42:
                return new C2SSharePromotionActivityInfoResponse();
            case 43:
                return new C2SSharePromotionActivityResponse();
            case 44:
                return new C2SSharePromotionActivityRewardResponse();
            case 45:
                return new C2SExchangeActivityInfoResponse();
            // The third Void response. It pairs with a request type that starts with C2S, unlike
            // the other three Void indexes.
            case 46:
                return new Void();
            case 47:
                return new C2SExchangeResponse();
            case 48:
                return new C2SGetTurnTableScoreRewardResponse();
            case 49:
                return new C2SWelcomePlayerActivityInfoResponse();
            case 50:
                return new C2SWelcomePlayerActivityRewardResponse();
            case 51:
                return new C2SWelcomePlayerActiveRewardResponse();
            case 52:
                return new C2SActivityLimitingTableInfoResponse();
            case 53:
                return new C2SActivityLimitingTableDrawResponse();
            case 54:
                return new C2SActivityLimitingTableRankResponse();
            case 55:
                return new C2SActivityLimitingTableDataResponse();
            case 56:
                return new C2SActivityLimitingTableRewardResponse();
            case 57:
                return new C2SActivitysPreNoticeResponse();
            case 58:
                return new C2SLimitShareActivityInfoResponse();
            case 59:
                return new C2SLimitShareActivityShareResponse();
            case 60:
                return new C2SLimitShareActivityDrawRewardResponse();
            case 61:
                return new C2SLuckTableInfoResponse();
            case 62:
                return new C2SLuckTableDrawResponse();
            case 63:
                return new C2SLuckTableOptionalResponse();
            case 64:
                return new C2SLuckTableDataResponse();
            case 65:
                return new C2SFiveDayPayInfoResponse();
            case 66:
                return new C2SFiveDayPayDataResponse();
            case 67:
                return new C2SFiveDayPayRewardResponse();
            case 68:
                return new C2SRandPayActivityInfoResponse();
            case 69:
                return new C2SActivityCommunityFollowInfoResponse();
            case 70:
                return new C2SActivityCommunityFollowConfigResponse();
            case 71:
                return new C2SActivityCommunityFollowActiveResponse();
            case 72:
                return new C2SActivityCommunityFollowRewardResponse();
            case 73:
                return new C2SAnswerQuestionResponse();
            case 74:
                return new C2SAnswerRewardResponse();
            case 75:
                return new C2SRecruitRebateInfoResponse();
            case 76:
                return new C2SRecruitRebateRewardResponse();
            case 77:
                return new C2SGetAllActOpenTimeResponse();
            // The last Void response, paired with S2CActOpenTimeNtf in GetRequestPrototype.
            case 78:
                return new Void();
            case 79:
                return new C2SAdvanceRoutineActivityInfoResponse();
            case 80:
                return new C2SAdvanceRoutineActivityRewardResponse();
            case 81:
                return new C2SNewAdvanceRoutineActivityInfoResponse();
            case 82:
                return new C2SNewAdvanceRoutineActivityRewardResponse();
            case 83:
                return new C2SDailyThewActivityInfoResponse();
            case 84:
                return new C2SDailyThewActivityRewardResponse();
            // The last valid index. Its response type C2SBuyMonthCardResponse matches the callback
            // type in CallMethod's case 85.
            case 85:
                return new C2SBuyMonthCardResponse();
            // Any index above 85 throws here too, so all three switches reject exactly the same
            // numbers.
            default:
                throw new global::System.InvalidOperationException("Can't get here");
            }
        }

        /// <summary>
        /// This is a static factory, so it needs no C2SActivityService instance. It keeps no
        /// reference to the channel; it passes channel to a new C2SActivityService_Stub and returns
        /// that object. Each call creates a new stub, so stubs built from the same channel are
        /// separate objects.
        /// </summary>
        public static C2SActivityService_Stub CreateStub(IRpcChannel channel)
        {
            // The stub is a separate type from this class. Nothing in this method connects it to
            // the handlers above or to service_index.
            return new C2SActivityService_Stub(channel);
        }
    }

}
