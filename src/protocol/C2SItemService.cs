/*
 * Dispatches item, bag, fashion, artifact, card and fight-soul calls by number to typed handler
 * methods, and creates the empty request and reply objects that belong to each number. The three
 * overridden members share one numbering, 0 to 87. CallMethod(i) casts the incoming message to the
 * type GetRequestPrototype(i) creates, and it adapts done to the type GetResponsePrototype(i)
 * creates, so the three switches have to change together. Every handler is a virtual method with
 * an empty body, so only the handlers a subclass overrides do anything. Six slots (2, 21, 38, 55,
 * 56, 69) take S2C notification messages and reply with Void, and CreateStub builds the calling
 * side over a channel.
 */
using ProtoBuf;
using System;

namespace protocol
{
    /// <summary>
    /// CallMethod and the two prototype methods are marked override, so IService is a base class
    /// with virtual or abstract members, not an interface. This class declares no fields of its
    /// own, and the only state it touches is the inherited service_index. To serve a call, subclass
    /// it and override the handler for the index the caller uses. The switches below need no change
    /// for that, because they already call the handler through this, so an override is reached by
    /// virtual dispatch.
    /// </summary>
    public class C2SItemService : IService
    {
    /// <summary>
    /// This is the only constructor and it takes no arguments, so every subclass constructor chains
    /// to it, implicitly or through base(). Each instance therefore starts with service_index set
    /// to 8, whatever handlers the subclass overrides.
    /// </summary>
    public C2SItemService() {
      // The u suffix makes 8 a uint literal. service_index is inherited, not declared in this
      // class. A derived constructor body runs after this base constructor, so a subclass that
      // assigns service_index again would leave its own value in place.
      service_index = 8u;
    }
    /// <summary>
    ///使用道具(物品接口)
    /// </summary>
    public virtual void UseItem(IRpcController controller,  C2SItemUseRequest request, Action<C2SItemUseResponse> done) { }
    /// <summary>
    ///点击道具(物品接口)
    /// </summary>
    public virtual void ClickItem(IRpcController controller,  C2SItemClickRequest request, Action<C2SItemClickResponse> done) { }
    /// <summary>
    ///背包信息(物品接口)
    /// </summary>
    public virtual void BagInfoNtf(IRpcController controller,  S2CBagInfoNtf request, Action<Void> done) { }
    /// <summary>
    ///出售物品(背包接口)
    /// </summary>
    public virtual void SellItem (IRpcController controller,  C2SItemSellRequest request, Action<C2SItemSellResponse> done) { }
    /// <summary>
    ///精灵上阵或替换(物品接口)
    /// </summary>
    public virtual void PutGateOnBattle(IRpcController controller,  C2SItemPutGateOnBattleRequest request, Action<C2SItemPutGateOnBattleResponse> done) { }
    /// <summary>
    ///物品(背包)：合成
    /// </summary>
    public virtual void CombieItem(IRpcController controller,  C2SItemCombieRequest request, Action<C2SItemCombieResponse> done) { }
    /// <summary>
    ///精制玩具
    /// </summary>
    public virtual void RefineJewelry(IRpcController controller,  C2SItemRefineJewelryRequest request, Action<C2SItemRefineJewelryResponse> done) { }
    /// <summary>
    ///背包:分解玩具
    /// </summary>
    public virtual void DecomposeJewelry(IRpcController controller,  C2SItemDecomposeJewelryRequest request, Action<C2SItemDecomposeJewelryResponse> done) { }
    /// <summary>
    ///获取全部锻造信息
    /// </summary>
    public virtual void ForgeInfo(IRpcController controller,  C2SItemForgeAllInfoRequest request, Action<C2SItemForgeAllInfoResponse> done) { }
    /// <summary>
    ///锻造加速
    /// </summary>
    public virtual void ForgeSpeedup(IRpcController controller,  C2SItemSpeedupForgeRequest request, Action<C2SItemSpeedupForgeResponse> done) { }
    /// <summary>
    ///领取锻造奖励
    /// </summary>
    public virtual void DrawForge(IRpcController controller,  C2SItemDrawForgeRewardRequest request, Action<C2SItemDrawForgeRewardResponse> done) { }
    /// <summary>
    ///背包:分解道具
    /// </summary>
    public virtual void ItemDecompose(IRpcController controller,  C2SItemDecomposeRequest request, Action<C2SItemDecomposeResponse> done) { }
    /// <summary>
    ///背包：批量分解
    /// </summary>
    public virtual void ItemMultiDecompose(IRpcController controller,  C2SItemMultiDecomposeRequest request, Action<C2SItemMultiDecomposeResponse> done) { }
    /// <summary>
    ///重塑玩具
    /// </summary>
    public virtual void ResetJewelry(IRpcController controller,  C2SItemResetJewelryRequest request, Action<C2SItemResetJewelryResponse> done) { }
    /// <summary>
    ///精炼  徽章
    /// </summary>
    public virtual void RefineTopstone(IRpcController controller,  C2SItemRefineTopstoneRequest request, Action<C2SItemRefineTopstoneResponse> done) { }
    /// <summary>
    ///重塑  徽章
    /// </summary>
    public virtual void ResetTopstone(IRpcController controller,  C2SItemResetTopstoneRequest request, Action<C2SItemResetTopstoneResponse> done) { }
    /// <summary>
    ///重塑  首饰
    /// </summary>
    public virtual void ResetAccessory(IRpcController controller,  C2SItemResetAccessoryRequest request, Action<C2SItemResetAccessoryResponse> done) { }
    /// <summary>
    ///精炼  首饰
    /// </summary>
    public virtual void RefineAccessory(IRpcController controller,  C2SItemRefineAccessoryRequest request, Action<C2SItemRefineAccessoryResponse> done) { }
    /// <summary>
    ///背包:分解首饰
    /// </summary>
    public virtual void DecomposeAccessory(IRpcController controller,  C2SItemDecomposeAccessoryRequest request, Action<C2SItemDecomposeAccessoryResponse> done) { }
    /// <summary>
    ///强化首饰
    /// </summary>
    public virtual void IntensifyAccessory(IRpcController controller,  C2SItemIntensifyAccessoryRequest request, Action<C2SItemIntensifyAccessoryResponse> done) { }
    /// <summary>
    ///一键强化首饰
    /// </summary>
    public virtual void OneKeyUpgradeAccessory(IRpcController controller,  C2SItemOneKeyUpgradeAccessoryRequest request, Action<C2SItemOneKeyUpgradeAccessoryResponse> done) { }
    /// <summary>
    ///拾取掉落物品的通知，逻辑服通知客户端玩家拾取了掉落物品的数量信息
    /// </summary>
    public virtual void PickDropItemNtf(IRpcController controller,  S2CPickDropItemNtf request, Action<Void> done) { }
    /// <summary>
    ///生成背包翅膀普通合成奖励的拆分信息
    /// </summary>
    public virtual void WingcombInfo(IRpcController controller,  C2SItemWingcombInfoRequest request, Action<C2SItemWingcombInfoResponse> done) { }
    /// <summary>
    ///单个精灵升星(支持批量升星，list里面添加星级)
    /// </summary>
    public virtual void GateItemAddStar(IRpcController controller,  C2SItemGateItemAddStarRequest request, Action<C2SItemGateItemAddStarResponse> done) { }
    /// <summary>
    ///请求带预览效果的物品信息
    /// </summary>
    public virtual void GetPropItem(IRpcController controller,  C2SGetPropInfoRequest request, Action<C2SGetPropInfoResponse> done) { }
    /// <summary>
    ///请求带预览效果的精灵信息
    /// </summary>
    public virtual void GetGateItem(IRpcController controller,  C2SGetGateInfoRequest request, Action<C2SGetGateInfoResponse> done) { }
    /// <summary>
    ///请求带预览效果的时装信息
    /// </summary>
    public virtual void GetFashionItem(IRpcController controller,  C2SGetFashionInfoRequest request, Action<C2SGetFashionInfoResponse> done) { }
    /// <summary>
    ///时装手动激活
    /// </summary>
    public virtual void FashionActive(IRpcController controller,  C2SFashionActiveRequest request, Action<C2SFashionActiveResponse> done) { }
    /// <summary>
    ///时装换洗卡
    /// </summary>
    public virtual void FashionCard(IRpcController controller,  C2SFashionCardRequest request, Action<C2SFashionCardResponse> done) { }
    /// <summary>
    ///绚幻商店查看
    /// </summary>
    public virtual void FashionStore(IRpcController controller,  C2SFashionStoreRequest request, Action<C2SFashionStoreResponse> done) { }
    /// <summary>
    ///绚幻商店兑换
    /// </summary>
    public virtual void FashionStoreExchange(IRpcController controller,  C2SFashionExchangeRequest request, Action<C2SFashionExchangeResponse> done) { }
    /// <summary>
    ///碎片商店查看
    /// </summary>
    public virtual void FashionPieceStore(IRpcController controller,  C2SFashionPieceStoreRequest request, Action<C2SFashionPieceStoreResponse> done) { }
    /// <summary>
    ///碎片商店兑换
    /// </summary>
    public virtual void FashionPieceStoreExchange(IRpcController controller,  C2SFashionPieceExchangeRequest request, Action<C2SFashionPieceExchangeResponse> done) { }
    /// <summary>
    ///获取玩具信息
    /// </summary>
    public virtual void GetJewelryItem(IRpcController controller,  C2SGetJewelryInfoRequest request, Action<C2SGetJewelryInfoResponse> done) { }
    /// <summary>
    ///获取徽章信息
    /// </summary>
    public virtual void GetTopstoneItem(IRpcController controller,  C2SGetTopstoneInfoRequest request, Action<C2SGetTopstoneInfoResponse> done) { }
    /// <summary>
    ///获取首饰信息
    /// </summary>
    public virtual void GetAccessoryItem(IRpcController controller,  C2SGetAccessoryInfoRequest request, Action<C2SGetAccessoryInfoResponse> done) { }
    /// <summary>
    ///获取宠物翅膀信息
    /// </summary>
    public virtual void GetWingItem(IRpcController controller,  C2SGetWingInfoRequest request, Action<C2SGetWingInfoResponse> done) { }
    /// <summary>
    ///宠物升星的资源冻结
    /// </summary>
    public virtual void GateItemAct(IRpcController controller,  C2SGateItemActRequest request, Action<C2SGateItemActResponse> done) { }
    /// <summary>
    ///物品（背包）可见变化通知
    /// </summary>
    public virtual void ItemChgNtf(IRpcController controller,  S2CItemChgNtf request, Action<Void> done) { }
    /// <summary>
    ///精灵升级
    /// </summary>
    public virtual void GateItemLevelUp(IRpcController controller,  C2SGateItemLevelUpRequest request, Action<S2CGateItemLevelUpResponse> done) { }
    /// <summary>
    ///升级效果
    /// </summary>
    public virtual void GateItemEffLevelUp(IRpcController controller,  C2SGateItemEffLevelUpRequest request, Action<S2CGateItemEffLevelUpResponse> done) { }
    /// <summary>
    ///升星
    /// </summary>
    public virtual void GateItemStarUp(IRpcController controller,  C2SGateItemStarUpRequest request, Action<S2CGateItemStarUpResponse> done) { }
    /// <summary>
    ///激活
    /// </summary>
    public virtual void GateItemActive(IRpcController controller,  C2SGateItemActiveRequest request, Action<S2CGateItemActiveResponse> done) { }
    /// <summary>
    ///一键合成所有可合成宝石
    /// </summary>
    public virtual void StoneOneKeyCombie(IRpcController controller,  C2SStoneOneKeyCombieRequest request, Action<S2CStoneOneKeyCombieResponse> done) { }
    /// <summary>
    ///背包(物品转换)
    /// </summary>
    public virtual void ItemTransform(IRpcController controller,  C2SItemTransformRequest request, Action<S2CItemTransformResponse> done) { }
    /// <summary>
    ///神器:获取信息
    /// </summary>
    public virtual void ArtifactInfo(IRpcController controller,  C2SArtifactInfoRequest request, Action<C2SArtifactInfoResponse> done) { }
    /// <summary>
    ///神器:合成
    /// </summary>
    public virtual void ArtifactCombie(IRpcController controller,  C2SArtifactCombieRequest request, Action<C2SArtifactCombieResponse> done) { }
    /// <summary>
    ///神器:升级
    /// </summary>
    public virtual void ArtifactLevelUp(IRpcController controller,  C2SArtifactLevelUpRequest request, Action<C2SArtifactLevelUpResponse> done) { }
    /// <summary>
    ///神器:进阶
    /// </summary>
    public virtual void ArtifactQualityUp(IRpcController controller,  C2SArtifactQualityUpRequest request, Action<C2SArtifactQualityUpResponse> done) { }
    /// <summary>
    ///神器:加星
    /// </summary>
    public virtual void ArtifactGradeUp(IRpcController controller,  C2SArtifactGradeUpRequest request, Action<C2SArtifactGradeUpResponse> done) { }
    /// <summary>
    ///神器:激活
    /// </summary>
    public virtual void ArtifactActive(IRpcController controller,  C2SArtifactActiveRequest request, Action<C2SArtifactActiveResponse> done) { }
    /// <summary>
    ///神器:熔炼
    /// </summary>
    public virtual void ArtifactSlim(IRpcController controller,  C2SArtifactSlimRequest request, Action<C2SArtifactSlimResponse> done) { }
    /// <summary>
    ///神器:替换
    /// </summary>
    public virtual void ArtifactReplace(IRpcController controller,  C2SArtifactReplaceRequest request, Action<C2SArtifactReplaceResponse> done) { }
    /// <summary>
    ///神器:锁定
    /// </summary>
    public virtual void ArtifactLock(IRpcController controller,  C2SArtifactLockRequest request, Action<C2SArtifactLockResponse> done) { }
    /// <summary>
    ///神器:请求购买
    /// </summary>
    public virtual void ArtifactBuy(IRpcController controller,  C2SArtifactBuyRequest request, Action<C2SArtifactBuyResponse> done) { }
    /// <summary>
    ///神器:通知数据变化-如替换
    /// </summary>
    public virtual void ArtifactNtf(IRpcController controller,  S2CArtifactNfy request, Action<Void> done) { }
    /// <summary>
    ///帝释天变更通知(客户端监听此消息添加)如重连，则删除监听
    /// </summary>
    public virtual void InRoomChgArtifactNtf(IRpcController controller,  S2CInRoomChgArtifactNtf request, Action<Void> done) { }
    /// <summary>
    ///新精炼神器
    /// </summary>
    public virtual void NewRefineAccessory(IRpcController controller,  C2SItemNewRefineAccessoryRequest request, Action<C2SItemNewRefineAccessoryResponse> done) { }
    /// <summary>
    ///熔炼神器魂石
    /// </summary>
    public virtual void SmeltAccessory(IRpcController controller,  C2SItemSmeltAccessoryRequest request, Action<C2SItemSmeltAccessoryResponse> done) { }
    /// <summary>
    ///确认或者取消熔炼神器魂石保留的属性
    /// </summary>
    public virtual void ConfirmOrCancelReserveProp(IRpcController controller,  C2SItemConfirmOrCancelReservePropRequest request, Action<C2SItemConfirmOrCancelReservePropResponse> done) { }
    /// <summary>
    ///假想敌传承
    /// </summary>
    public virtual void HeritageAccessory(IRpcController controller,  C2SItemHeritageAccessoryRequest request, Action<C2SItemHeritageAccessoryResponse> done) { }
    /// <summary>
    ///装备精灵(宠物)套装
    /// </summary>
    public virtual void SetupGateItemSuit(IRpcController controller,  C2SItemSetupGateItemSuitRequest request, Action<C2SItemSetupGateItemSuitResponse> done) { }
    /// <summary>
    ///使用精灵(宠物)套装
    /// </summary>
    public virtual void SwitchGateItemSuit(IRpcController controller,  C2SItemSwitchGateItemSuitRequest request, Action<C2SItemSwitchGateItemSuitResponse> done) { }
    /// <summary>
    ///新精炼神器锁定
    /// </summary>
    public virtual void NewRefineAccessoryLock(IRpcController controller,  C2SItemNewRefineAccessoryLockRequest request, Action<C2SItemNewRefineAccessoryLockResponse> done) { }
    /// <summary>
    ///打开卡牌容器(物品接口)
    /// </summary>
    public virtual void DemonGet(IRpcController controller,  C2SDemonGetRequest request, Action<C2SDemonGetResponse> done) { }
    /// <summary>
    ///卡牌强化(物品接口)
    /// </summary>
    public virtual void DemonIntensify(IRpcController controller,  C2SDemonIntensifyRequest request, Action<C2SDemonIntensifyResponse> done) { }
    /// <summary>
    ///卡牌锁定(物品接口)
    /// </summary>
    public virtual void DemonLock(IRpcController controller,  C2SDemonLockRequest request, Action<C2SDemonLockResponse> done) { }
    /// <summary>
    ///卡牌装备和卸载(物品接口)
    /// </summary>
    public virtual void DemonShow(IRpcController controller,  C2SDemonShowRequest request, Action<C2SDemonShowResponse> done) { }
    /// <summary>
    ///卡牌仪轨装备(物品接口)
    /// </summary>
    public virtual void DemonTogether(IRpcController controller,  C2SDemonTogetherRequest request, Action<C2SDemonTogetherResponse> done) { }
    /// <summary>
    ///卡牌光灵升级和升星(客户端通知)
    /// </summary>
    public virtual void DemonUpdate(IRpcController controller,  S2CDemonUpdateNtf request, Action<Void> done) { }
    /// <summary>
    ///一键合成魔卡宝石
    /// </summary>
    public virtual void OnekeyCombineStone(IRpcController controller,  C2SOnekeyCombineStoneRequest request, Action<C2SOnekeyConmbineStoneResponse> done) { }
    /// <summary>
    ///购买某个道具的信息
    /// </summary>
    public virtual void BuyItemInfo (IRpcController controller,  C2SBuyItemInfoRequest request, Action<C2SBuyItemInfoResponse> done) { }
    /// <summary>
    ///购买道具(通用购买接口)
    /// </summary>
    public virtual void BuyItem (IRpcController controller,  C2SBuyItemRequest request, Action<C2SBuyItemResponse> done) { }
    /// <summary>
    ///魔魂相关(支持强化合成)
    /// </summary>
    public virtual void UpgradeFightSoul(IRpcController controller, C2SItemUpgradeFightSoulRequest request, Action<C2SItemUpgradeFightSoulResponse> done) { }
    /// <summary>
    ///魔魂升星
    /// </summary>
    public virtual void FightSoulStarUp(IRpcController controller,  C2SFightSoulStarUpRequest request, Action<C2SFightSoulStarUpResponse> done) { }
    /// <summary>
    ///魔魂属性升星
    /// </summary>
    public virtual void FightSoulScoreStarUp(IRpcController controller,  C2SFightSoulScoreStarUpRequest request, Action<C2SFightSoulScoreStarUpResponse> done) { }
    /// <summary>
    ///魔魂属性升级
    /// </summary>
    public virtual void FightSoulScoreLevelUp(IRpcController controller,  C2SFightSoulScoreLevelUpRequest request, Action<C2SFightSoulScoreLevelUpResponse> done) { }
    /// <summary>
    ///魔魂分解
    /// </summary>
    public virtual void DecomposeFightSoul(IRpcController controller,  C2SItemDecomposeFightSoulRequest request, Action<C2SItemDecomposeFightSoulResponse> done) { }
    /// <summary>
    ///魔魂精练池信息
    /// </summary>
    public virtual void FightSoulRefineInfo(IRpcController controller,  C2SItemFightSoulRefineInfoRequest request, Action<C2SItemFightSoulRefineInfoResponse> done) { }
    /// <summary>
    ///魔魂精练
    /// </summary>
    public virtual void FightSoulRefine(IRpcController controller,  C2SItemFightSoulRefineRequest request, Action<C2SItemFightSoulRefineResponse> done) { }
    /// <summary>
    ///魔魂一键精炼
    /// </summary>
    public virtual void FightSoulOneKeyRefine(IRpcController controller,  C2SItemFightSoulOneKeyRefineRequest request, Action<C2SItemFightSoulOneKeyRefineResponse> done) { }
    /// <summary>
    ///魔芯
    /// </summary>
    public virtual void DemonLevelUp(IRpcController controller,  C2SDemonLevelUpRequest request, Action<C2SDemonLevelUpResponse> done) { }
    /// <summary>
    ///魔芯
    /// </summary>
    public virtual void DemonStarUp(IRpcController controller,  C2SDemonStarUpRequest request, Action<C2SDemonStarUpResponse> done) { }
    /// <summary>
    ///魔芯
    /// </summary>
    public virtual void DemonAttrLock(IRpcController controller,  C2SDemonAttrLockRequest request, Action<C2SDemonAttrLockResponse> done) { }
    /// <summary>
    ///魔芯
    /// </summary>
    public virtual void DemonRefine(IRpcController controller,  C2SDemonRefineRequest request, Action<C2SDemonRefineResponse> done) { }
    /// <summary>
    ///魔芯
    /// </summary>
    public virtual void DemonRefineResult(IRpcController controller,  C2SDemonRefineResuleRequest request, Action<C2SDemonRefineResuleResponse> done) { }
    /// <summary>
    ///魔芯
    /// </summary>
    public virtual void DemonDecompose(IRpcController controller,  C2SDemonDecomposeRequest request, Action<C2SDemonDecomposeResponse> done) { }
    /// <summary>
    ///魔芯一键合成
    /// </summary>
    public virtual void DemonOneKeyCombie(IRpcController controller,  C2SDemonOneKeyCombineRequest request, Action<C2SDemonOneKeyCombineResponse> done) { }
    /// <summary>
    /// Dispatches one incoming call. method_index selects the handler and request is downcast to
    /// that handler's concrete message type. done accepts any ProtoBuf.IExtensible, and
    /// RpcUtil.SpecializeCallback&lt;T&gt;(done) turns it into the Action&lt;T&gt; argument the
    /// handler's signature requires. The method returns nothing, so a reply reaches the caller only
    /// if the handler invokes that specialized callback. Example: method_index 3 with a
    /// C2SItemSellRequest reaches SellItem, whose callback carries C2SItemSellResponse.
    /// </summary>
    public override void CallMethod(uint method_index, IRpcController controller, ProtoBuf.IExtensible request, Action<ProtoBuf.IExtensible> done) {
    // method_index is unsigned, so it has no negative values. Indices 0 through 87 each select
    // exactly one handler, and 88 or higher falls to default. C# evaluates arguments left to
    // right, so a request of the wrong type throws InvalidCastException at the cast. That happens
    // before SpecializeCallback runs and before the handler is entered, so done is not invoked for
    // that call.
    switch (method_index)
    {
      // Slot 0 shows the pattern every case repeats: cast, specialize, call, break. A null request
      // passes the cast, because casting null to a reference type yields null, so the handler
      // itself receives null. The empty base UseItem does nothing with it.
      case 0:
        this.UseItem(controller,  (C2SItemUseRequest)request,   RpcUtil.SpecializeCallback<C2SItemUseResponse>(done));
      break;
      case 1:
        this.ClickItem(controller,  (C2SItemClickRequest)request,   RpcUtil.SpecializeCallback<C2SItemClickResponse>(done));
      break;
      // Slot 2 is the first of six slots that carry an S2C notification instead of a C2S request
      // and specialize done to Void; the other five are 21, 38, 55, 56 and 69.
      // GetResponsePrototype returns Void for exactly these six, so the switches agree that these
      // slots have no typed reply.
      case 2:
        this.BagInfoNtf(controller,  (S2CBagInfoNtf)request,   RpcUtil.SpecializeCallback<Void>(done));
      break;
      // SellItem is written with a space before its parameter list, both here and in its
      // declaration. C# ignores that space, so it names the same method as SellItem without one.
      // BuyItemInfo at 71 and BuyItem at 72 are written the same way.
      case 3:
        this.SellItem (controller,  (C2SItemSellRequest)request,   RpcUtil.SpecializeCallback<C2SItemSellResponse>(done));
      break;
      case 4:
        this.PutGateOnBattle(controller,  (C2SItemPutGateOnBattleRequest)request,   RpcUtil.SpecializeCallback<C2SItemPutGateOnBattleResponse>(done));
      break;
      case 5:
        this.CombieItem(controller,  (C2SItemCombieRequest)request,   RpcUtil.SpecializeCallback<C2SItemCombieResponse>(done));
      break;
      case 6:
        this.RefineJewelry(controller,  (C2SItemRefineJewelryRequest)request,   RpcUtil.SpecializeCallback<C2SItemRefineJewelryResponse>(done));
      break;
      case 7:
        this.DecomposeJewelry(controller,  (C2SItemDecomposeJewelryRequest)request,   RpcUtil.SpecializeCallback<C2SItemDecomposeJewelryResponse>(done));
      break;
      // Slot 8 calls ForgeInfo, but its message types are C2SItemForgeAllInfoRequest and
      // C2SItemForgeAllInfoResponse. DrawForge at 10, with C2SItemDrawForgeRewardRequest, is
      // another case. Handler names and message names do not always match, so locate a slot by its
      // index or by its message type, not by one name alone.
      case 8:
        this.ForgeInfo(controller,  (C2SItemForgeAllInfoRequest)request,   RpcUtil.SpecializeCallback<C2SItemForgeAllInfoResponse>(done));
      break;
      case 9:
        this.ForgeSpeedup(controller,  (C2SItemSpeedupForgeRequest)request,   RpcUtil.SpecializeCallback<C2SItemSpeedupForgeResponse>(done));
      break;
      case 10:
        this.DrawForge(controller,  (C2SItemDrawForgeRewardRequest)request,   RpcUtil.SpecializeCallback<C2SItemDrawForgeRewardResponse>(done));
      break;
      case 11:
        this.ItemDecompose(controller,  (C2SItemDecomposeRequest)request,   RpcUtil.SpecializeCallback<C2SItemDecomposeResponse>(done));
      break;
      // Dispatch never reads any field of a request. Whatever a message holds, such as several
      // entries to process together, is handled entirely inside the handler. Changing a message's
      // contents therefore needs no change in any of the three switches.
      case 12:
        this.ItemMultiDecompose(controller,  (C2SItemMultiDecomposeRequest)request,   RpcUtil.SpecializeCallback<C2SItemMultiDecomposeResponse>(done));
      break;
      case 13:
        this.ResetJewelry(controller,  (C2SItemResetJewelryRequest)request,   RpcUtil.SpecializeCallback<C2SItemResetJewelryResponse>(done));
      break;
      case 14:
        this.RefineTopstone(controller,  (C2SItemRefineTopstoneRequest)request,   RpcUtil.SpecializeCallback<C2SItemRefineTopstoneResponse>(done));
      break;
      case 15:
        this.ResetTopstone(controller,  (C2SItemResetTopstoneRequest)request,   RpcUtil.SpecializeCallback<C2SItemResetTopstoneResponse>(done));
      break;
      case 16:
        this.ResetAccessory(controller,  (C2SItemResetAccessoryRequest)request,   RpcUtil.SpecializeCallback<C2SItemResetAccessoryResponse>(done));
      break;
      case 17:
        this.RefineAccessory(controller,  (C2SItemRefineAccessoryRequest)request,   RpcUtil.SpecializeCallback<C2SItemRefineAccessoryResponse>(done));
      break;
      case 18:
        this.DecomposeAccessory(controller,  (C2SItemDecomposeAccessoryRequest)request,   RpcUtil.SpecializeCallback<C2SItemDecomposeAccessoryResponse>(done));
      break;
      case 19:
        this.IntensifyAccessory(controller,  (C2SItemIntensifyAccessoryRequest)request,   RpcUtil.SpecializeCallback<C2SItemIntensifyAccessoryResponse>(done));
      break;
      case 20:
        this.OneKeyUpgradeAccessory(controller,  (C2SItemOneKeyUpgradeAccessoryRequest)request,   RpcUtil.SpecializeCallback<C2SItemOneKeyUpgradeAccessoryResponse>(done));
      break;
      // PickDropItemNtf also receives an S2C message and replies with Void, as slot 2 does. The
      // Void type argument here has to match the handler's declared Action<Void> parameter.
      case 21:
        this.PickDropItemNtf(controller,  (S2CPickDropItemNtf)request,   RpcUtil.SpecializeCallback<Void>(done));
      break;
      case 22:
        this.WingcombInfo(controller,  (C2SItemWingcombInfoRequest)request,   RpcUtil.SpecializeCallback<C2SItemWingcombInfoResponse>(done));
      break;
      // GateItemAddStar at 23 and GateItemStarUp at 41 are separate slots with separate request
      // types. A request object built for one index fails the cast at the other, so the two cannot
      // be interchanged by sending the same message to a different number.
      case 23:
        this.GateItemAddStar(controller,  (C2SItemGateItemAddStarRequest)request,   RpcUtil.SpecializeCallback<C2SItemGateItemAddStarResponse>(done));
      break;
      case 24:
        this.GetPropItem(controller,  (C2SGetPropInfoRequest)request,   RpcUtil.SpecializeCallback<C2SGetPropInfoResponse>(done));
      break;
      case 25:
        this.GetGateItem(controller,  (C2SGetGateInfoRequest)request,   RpcUtil.SpecializeCallback<C2SGetGateInfoResponse>(done));
      break;
      case 26:
        this.GetFashionItem(controller,  (C2SGetFashionInfoRequest)request,   RpcUtil.SpecializeCallback<C2SGetFashionInfoResponse>(done));
      break;
      case 27:
        this.FashionActive(controller,  (C2SFashionActiveRequest)request,   RpcUtil.SpecializeCallback<C2SFashionActiveResponse>(done));
      break;
      case 28:
        this.FashionCard(controller,  (C2SFashionCardRequest)request,   RpcUtil.SpecializeCallback<C2SFashionCardResponse>(done));
      break;
      case 29:
        this.FashionStore(controller,  (C2SFashionStoreRequest)request,   RpcUtil.SpecializeCallback<C2SFashionStoreResponse>(done));
      break;
      case 30:
        this.FashionStoreExchange(controller,  (C2SFashionExchangeRequest)request,   RpcUtil.SpecializeCallback<C2SFashionExchangeResponse>(done));
      break;
      case 31:
        this.FashionPieceStore(controller,  (C2SFashionPieceStoreRequest)request,   RpcUtil.SpecializeCallback<C2SFashionPieceStoreResponse>(done));
      break;
      case 32:
        this.FashionPieceStoreExchange(controller,  (C2SFashionPieceExchangeRequest)request,   RpcUtil.SpecializeCallback<C2SFashionPieceExchangeResponse>(done));
      break;
      case 33:
        this.GetJewelryItem(controller,  (C2SGetJewelryInfoRequest)request,   RpcUtil.SpecializeCallback<C2SGetJewelryInfoResponse>(done));
      break;
      case 34:
        this.GetTopstoneItem(controller,  (C2SGetTopstoneInfoRequest)request,   RpcUtil.SpecializeCallback<C2SGetTopstoneInfoResponse>(done));
      break;
      case 35:
        this.GetAccessoryItem(controller,  (C2SGetAccessoryInfoRequest)request,   RpcUtil.SpecializeCallback<C2SGetAccessoryInfoResponse>(done));
      break;
      case 36:
        this.GetWingItem(controller,  (C2SGetWingInfoRequest)request,   RpcUtil.SpecializeCallback<C2SGetWingInfoResponse>(done));
      break;
      case 37:
        this.GateItemAct(controller,  (C2SGateItemActRequest)request,   RpcUtil.SpecializeCallback<C2SGateItemActResponse>(done));
      break;
      // ItemChgNtf is the third notification slot. It takes S2CItemChgNtf and replies with Void,
      // and GetResponsePrototype(38) returns Void to match.
      case 38:
        this.ItemChgNtf(controller,  (S2CItemChgNtf)request,   RpcUtil.SpecializeCallback<Void>(done));
      break;
      // Slots 39 to 44 reply with types whose names start with S2C, yet they take C2S requests and
      // return real response types, not Void. In this table the name prefix does not mark a slot
      // as a notification; the Void reply type does.
      case 39:
        this.GateItemLevelUp(controller,  (C2SGateItemLevelUpRequest)request,   RpcUtil.SpecializeCallback<S2CGateItemLevelUpResponse>(done));
      break;
      case 40:
        this.GateItemEffLevelUp(controller,  (C2SGateItemEffLevelUpRequest)request,   RpcUtil.SpecializeCallback<S2CGateItemEffLevelUpResponse>(done));
      break;
      case 41:
        this.GateItemStarUp(controller,  (C2SGateItemStarUpRequest)request,   RpcUtil.SpecializeCallback<S2CGateItemStarUpResponse>(done));
      break;
      case 42:
        this.GateItemActive(controller,  (C2SGateItemActiveRequest)request,   RpcUtil.SpecializeCallback<S2CGateItemActiveResponse>(done));
      break;
      case 43:
        this.StoneOneKeyCombie(controller,  (C2SStoneOneKeyCombieRequest)request,   RpcUtil.SpecializeCallback<S2CStoneOneKeyCombieResponse>(done));
      break;
      case 44:
        this.ItemTransform(controller,  (C2SItemTransformRequest)request,   RpcUtil.SpecializeCallback<S2CItemTransformResponse>(done));
      break;
      // Slots 45 to 56 form one contiguous run of artifact handlers. Inside it, 55 and 56 are
      // notifications that reply with Void, while the other ten have their own response types.
      case 45:
        this.ArtifactInfo(controller,  (C2SArtifactInfoRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactInfoResponse>(done));
      break;
      case 46:
        this.ArtifactCombie(controller,  (C2SArtifactCombieRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactCombieResponse>(done));
      break;
      case 47:
        this.ArtifactLevelUp(controller,  (C2SArtifactLevelUpRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactLevelUpResponse>(done));
      break;
      case 48:
        this.ArtifactQualityUp(controller,  (C2SArtifactQualityUpRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactQualityUpResponse>(done));
      break;
      case 49:
        this.ArtifactGradeUp(controller,  (C2SArtifactGradeUpRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactGradeUpResponse>(done));
      break;
      case 50:
        this.ArtifactActive(controller,  (C2SArtifactActiveRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactActiveResponse>(done));
      break;
      case 51:
        this.ArtifactSlim(controller,  (C2SArtifactSlimRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactSlimResponse>(done));
      break;
      case 52:
        this.ArtifactReplace(controller,  (C2SArtifactReplaceRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactReplaceResponse>(done));
      break;
      case 53:
        this.ArtifactLock(controller,  (C2SArtifactLockRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactLockResponse>(done));
      break;
      case 54:
        this.ArtifactBuy(controller,  (C2SArtifactBuyRequest)request,   RpcUtil.SpecializeCallback<C2SArtifactBuyResponse>(done));
      break;
      // The notification type is spelled S2CArtifactNfy, not Ntf. Both this cast and
      // GetRequestPrototype(55) use that exact name, so renaming the type means changing both
      // places.
      case 55:
        this.ArtifactNtf(controller,  (S2CArtifactNfy)request,   RpcUtil.SpecializeCallback<Void>(done));
      break;
      case 56:
        this.InRoomChgArtifactNtf(controller,  (S2CInRoomChgArtifactNtf)request,   RpcUtil.SpecializeCallback<Void>(done));
      break;
      case 57:
        this.NewRefineAccessory(controller,  (C2SItemNewRefineAccessoryRequest)request,   RpcUtil.SpecializeCallback<C2SItemNewRefineAccessoryResponse>(done));
      break;
      case 58:
        this.SmeltAccessory(controller,  (C2SItemSmeltAccessoryRequest)request,   RpcUtil.SpecializeCallback<C2SItemSmeltAccessoryResponse>(done));
      break;
      // Trace for 59: GetRequestPrototype(59) gives a C2SItemConfirmOrCancelReservePropRequest.
      // CallMethod(59) casts to that same type and calls ConfirmOrCancelReserveProp, and
      // GetResponsePrototype(59) gives C2SItemConfirmOrCancelReservePropResponse. Any mismatch
      // among the three switches shows up only at run time, for example as a cast failure.
      case 59:
        this.ConfirmOrCancelReserveProp(controller,  (C2SItemConfirmOrCancelReservePropRequest)request,   RpcUtil.SpecializeCallback<C2SItemConfirmOrCancelReservePropResponse>(done));
      break;
      case 60:
        this.HeritageAccessory(controller,  (C2SItemHeritageAccessoryRequest)request,   RpcUtil.SpecializeCallback<C2SItemHeritageAccessoryResponse>(done));
      break;
      case 61:
        this.SetupGateItemSuit(controller,  (C2SItemSetupGateItemSuitRequest)request,   RpcUtil.SpecializeCallback<C2SItemSetupGateItemSuitResponse>(done));
      break;
      case 62:
        this.SwitchGateItemSuit(controller,  (C2SItemSwitchGateItemSuitRequest)request,   RpcUtil.SpecializeCallback<C2SItemSwitchGateItemSuitResponse>(done));
      break;
      case 63:
        this.NewRefineAccessoryLock(controller,  (C2SItemNewRefineAccessoryLockRequest)request,   RpcUtil.SpecializeCallback<C2SItemNewRefineAccessoryLockResponse>(done));
      break;
      // Demon handlers appear at 64 to 69 and again at 81 to 87, separated by the stone, purchase
      // and fight-soul slots. Indices follow the order in which the handlers are declared, not
      // their topic. Inserting a slot in the middle would shift every later index, and the old
      // numbers would then reach different handlers.
      case 64:
        this.DemonGet(controller,  (C2SDemonGetRequest)request,   RpcUtil.SpecializeCallback<C2SDemonGetResponse>(done));
      break;
      case 65:
        this.DemonIntensify(controller,  (C2SDemonIntensifyRequest)request,   RpcUtil.SpecializeCallback<C2SDemonIntensifyResponse>(done));
      break;
      case 66:
        this.DemonLock(controller,  (C2SDemonLockRequest)request,   RpcUtil.SpecializeCallback<C2SDemonLockResponse>(done));
      break;
      case 67:
        this.DemonShow(controller,  (C2SDemonShowRequest)request,   RpcUtil.SpecializeCallback<C2SDemonShowResponse>(done));
      break;
      case 68:
        this.DemonTogether(controller,  (C2SDemonTogetherRequest)request,   RpcUtil.SpecializeCallback<C2SDemonTogetherResponse>(done));
      break;
      case 69:
        this.DemonUpdate(controller,  (S2CDemonUpdateNtf)request,   RpcUtil.SpecializeCallback<Void>(done));
      break;
      // The response type is spelled C2SOnekeyConmbineStoneResponse, while the request type is
      // C2SOnekeyCombineStoneRequest. GetResponsePrototype(70) returns that same response type, so
      // both places have to keep the exact names.
      case 70:
        this.OnekeyCombineStone(controller,  (C2SOnekeyCombineStoneRequest)request,   RpcUtil.SpecializeCallback<C2SOnekeyConmbineStoneResponse>(done));
      break;
      case 71:
        this.BuyItemInfo (controller,  (C2SBuyItemInfoRequest)request,   RpcUtil.SpecializeCallback<C2SBuyItemInfoResponse>(done));
      break;
      case 72:
        this.BuyItem (controller,  (C2SBuyItemRequest)request,   RpcUtil.SpecializeCallback<C2SBuyItemResponse>(done));
      break;
      // UpgradeFightSoul at 73 begins the run of fight-soul slots, which ends with
      // FightSoulOneKeyRefine at 80. Each slot in the run has its own request and response pair,
      // even where the operations are closely related.
      case 73:
        this.UpgradeFightSoul(controller,  (C2SItemUpgradeFightSoulRequest)request,   RpcUtil.SpecializeCallback<C2SItemUpgradeFightSoulResponse>(done));
      break;
      case 74:
        this.FightSoulStarUp(controller,  (C2SFightSoulStarUpRequest)request,   RpcUtil.SpecializeCallback<C2SFightSoulStarUpResponse>(done));
      break;
      case 75:
        this.FightSoulScoreStarUp(controller,  (C2SFightSoulScoreStarUpRequest)request,   RpcUtil.SpecializeCallback<C2SFightSoulScoreStarUpResponse>(done));
      break;
      case 76:
        this.FightSoulScoreLevelUp(controller,  (C2SFightSoulScoreLevelUpRequest)request,   RpcUtil.SpecializeCallback<C2SFightSoulScoreLevelUpResponse>(done));
      break;
      case 77:
        this.DecomposeFightSoul(controller,  (C2SItemDecomposeFightSoulRequest)request,   RpcUtil.SpecializeCallback<C2SItemDecomposeFightSoulResponse>(done));
      break;
      case 78:
        this.FightSoulRefineInfo(controller,  (C2SItemFightSoulRefineInfoRequest)request,   RpcUtil.SpecializeCallback<C2SItemFightSoulRefineInfoResponse>(done));
      break;
      case 79:
        this.FightSoulRefine(controller,  (C2SItemFightSoulRefineRequest)request,   RpcUtil.SpecializeCallback<C2SItemFightSoulRefineResponse>(done));
      break;
      case 80:
        this.FightSoulOneKeyRefine(controller,  (C2SItemFightSoulOneKeyRefineRequest)request,   RpcUtil.SpecializeCallback<C2SItemFightSoulOneKeyRefineResponse>(done));
      break;
      case 81:
        this.DemonLevelUp(controller,  (C2SDemonLevelUpRequest)request,   RpcUtil.SpecializeCallback<C2SDemonLevelUpResponse>(done));
      break;
      case 82:
        this.DemonStarUp(controller,  (C2SDemonStarUpRequest)request,   RpcUtil.SpecializeCallback<C2SDemonStarUpResponse>(done));
      break;
      case 83:
        this.DemonAttrLock(controller,  (C2SDemonAttrLockRequest)request,   RpcUtil.SpecializeCallback<C2SDemonAttrLockResponse>(done));
      break;
      case 84:
        this.DemonRefine(controller,  (C2SDemonRefineRequest)request,   RpcUtil.SpecializeCallback<C2SDemonRefineResponse>(done));
      break;
      // Both message types for 85 are spelled Resule, and the handler is DemonRefineResult. As at
      // 8, the handler name and the message names differ, so searching for one name alone will not
      // find all three.
      case 85:
        this.DemonRefineResult(controller,  (C2SDemonRefineResuleRequest)request,   RpcUtil.SpecializeCallback<C2SDemonRefineResuleResponse>(done));
      break;
      case 86:
        this.DemonDecompose(controller,  (C2SDemonDecomposeRequest)request,   RpcUtil.SpecializeCallback<C2SDemonDecomposeResponse>(done));
      break;
      // 87 is the highest index in all three switches. A new slot would take 88 in CallMethod,
      // GetRequestPrototype and GetResponsePrototype alike, together with a new virtual handler
      // declared above.
      case 87:
        this.DemonOneKeyCombie(controller,  (C2SDemonOneKeyCombineRequest)request,   RpcUtil.SpecializeCallback<C2SDemonOneKeyCombineResponse>(done));
      break;
      default:
        // Reached for every index from 88 upward. The throw happens before any cast, callback
        // adaptation or handler call, so no handler sees the request and done is never invoked.
        // The caller receives InvalidOperationException instead.
        throw new System.InvalidOperationException("Can't get here");
    }
    }
    /// <summary>
    /// Returns a new, empty request object of the type CallMethod casts to for the same index, so
    /// an object from GetRequestPrototype(i) always passes the cast in CallMethod(i). Each call
    /// allocates a fresh instance and no object is shared between calls, so filling one cannot
    /// affect another. Example: index 3 yields a new C2SItemSellRequest, the type SellItem takes.
    /// </summary>
    public override IExtensible GetRequestPrototype(uint method_index) {
    // Only the index is read. The method has no other input and no effect beyond creating the
    // object it returns.
    switch (method_index)
    {
      // Each case returns directly, so no break is needed. The return also ends the switch, so no
      // later case can run for the same index.
      case 0:
        return new C2SItemUseRequest();
      case 1:
        return new C2SItemClickRequest();
      // For the six notification slots (2, 21, 38, 55, 56, 69), the request object is an S2C
      // message type. That matches the type CallMethod casts to at the same index.
      case 2:
        return new S2CBagInfoNtf();
      case 3:
        return new C2SItemSellRequest();
      case 4:
        return new C2SItemPutGateOnBattleRequest();
      case 5:
        return new C2SItemCombieRequest();
      case 6:
        return new C2SItemRefineJewelryRequest();
      case 7:
        return new C2SItemDecomposeJewelryRequest();
      case 8:
        return new C2SItemForgeAllInfoRequest();
      case 9:
        return new C2SItemSpeedupForgeRequest();
      case 10:
        return new C2SItemDrawForgeRewardRequest();
      case 11:
        return new C2SItemDecomposeRequest();
      case 12:
        return new C2SItemMultiDecomposeRequest();
      case 13:
        return new C2SItemResetJewelryRequest();
      case 14:
        return new C2SItemRefineTopstoneRequest();
      case 15:
        return new C2SItemResetTopstoneRequest();
      case 16:
        return new C2SItemResetAccessoryRequest();
      case 17:
        return new C2SItemRefineAccessoryRequest();
      case 18:
        return new C2SItemDecomposeAccessoryRequest();
      case 19:
        return new C2SItemIntensifyAccessoryRequest();
      case 20:
        return new C2SItemOneKeyUpgradeAccessoryRequest();
      // Slot 21 builds an S2CPickDropItemNtf, which is the type PickDropItemNtf receives. This
      // keeps the request side of slot 21 consistent with CallMethod.
      case 21:
        return new S2CPickDropItemNtf();
      case 22:
        return new C2SItemWingcombInfoRequest();
      case 23:
        return new C2SItemGateItemAddStarRequest();
      case 24:
        return new C2SGetPropInfoRequest();
      case 25:
        return new C2SGetGateInfoRequest();
      case 26:
        return new C2SGetFashionInfoRequest();
      case 27:
        return new C2SFashionActiveRequest();
      case 28:
        return new C2SFashionCardRequest();
      case 29:
        return new C2SFashionStoreRequest();
      case 30:
        return new C2SFashionExchangeRequest();
      case 31:
        return new C2SFashionPieceStoreRequest();
      case 32:
        return new C2SFashionPieceExchangeRequest();
      case 33:
        return new C2SGetJewelryInfoRequest();
      case 34:
        return new C2SGetTopstoneInfoRequest();
      case 35:
        return new C2SGetAccessoryInfoRequest();
      case 36:
        return new C2SGetWingInfoRequest();
      case 37:
        return new C2SGateItemActRequest();
      case 38:
        return new S2CItemChgNtf();
      case 39:
        return new C2SGateItemLevelUpRequest();
      case 40:
        return new C2SGateItemEffLevelUpRequest();
      case 41:
        return new C2SGateItemStarUpRequest();
      case 42:
        return new C2SGateItemActiveRequest();
      case 43:
        return new C2SStoneOneKeyCombieRequest();
      // Slot 44 returns C2SItemTransformRequest, while its reply type at 44 in
      // GetResponsePrototype is S2CItemTransformResponse. The two prefixes differ, yet both belong
      // to the same ordinary request-and-reply slot.
      case 44:
        return new C2SItemTransformRequest();
      case 45:
        return new C2SArtifactInfoRequest();
      case 46:
        return new C2SArtifactCombieRequest();
      case 47:
        return new C2SArtifactLevelUpRequest();
      case 48:
        return new C2SArtifactQualityUpRequest();
      case 49:
        return new C2SArtifactGradeUpRequest();
      case 50:
        return new C2SArtifactActiveRequest();
      case 51:
        return new C2SArtifactSlimRequest();
      case 52:
        return new C2SArtifactReplaceRequest();
      case 53:
        return new C2SArtifactLockRequest();
      case 54:
        return new C2SArtifactBuyRequest();
      // Slots 55 and 56 are adjacent notifications. Both produce S2C types here and Void in
      // GetResponsePrototype, so they stay in step with CallMethod's casts and its Void callbacks.
      case 55:
        return new S2CArtifactNfy();
      case 56:
        return new S2CInRoomChgArtifactNtf();
      case 57:
        return new C2SItemNewRefineAccessoryRequest();
      case 58:
        return new C2SItemSmeltAccessoryRequest();
      case 59:
        return new C2SItemConfirmOrCancelReservePropRequest();
      case 60:
        return new C2SItemHeritageAccessoryRequest();
      case 61:
        return new C2SItemSetupGateItemSuitRequest();
      case 62:
        return new C2SItemSwitchGateItemSuitRequest();
      case 63:
        return new C2SItemNewRefineAccessoryLockRequest();
      case 64:
        return new C2SDemonGetRequest();
      case 65:
        return new C2SDemonIntensifyRequest();
      case 66:
        return new C2SDemonLockRequest();
      case 67:
        return new C2SDemonShowRequest();
      case 68:
        return new C2SDemonTogetherRequest();
      case 69:
        return new S2CDemonUpdateNtf();
      case 70:
        return new C2SOnekeyCombineStoneRequest();
      case 71:
        return new C2SBuyItemInfoRequest();
      case 72:
        return new C2SBuyItemRequest();
      case 73:
        return new C2SItemUpgradeFightSoulRequest();
      case 74:
        return new C2SFightSoulStarUpRequest();
      case 75:
        return new C2SFightSoulScoreStarUpRequest();
      case 76:
        return new C2SFightSoulScoreLevelUpRequest();
      case 77:
        return new C2SItemDecomposeFightSoulRequest();
      case 78:
        return new C2SItemFightSoulRefineInfoRequest();
      case 79:
        return new C2SItemFightSoulRefineRequest();
      case 80:
        return new C2SItemFightSoulOneKeyRefineRequest();
      case 81:
        return new C2SDemonLevelUpRequest();
      case 82:
        return new C2SDemonStarUpRequest();
      case 83:
        return new C2SDemonAttrLockRequest();
      case 84:
        return new C2SDemonRefineRequest();
      case 85:
        return new C2SDemonRefineResuleRequest();
      case 86:
        return new C2SDemonDecomposeRequest();
      // Last request type in the table. Any index above 87 reaches the default below instead of
      // returning an object.
      case 87:
        return new C2SDemonOneKeyCombineRequest();
      default:
        // Throws for every index from 88 up, before anything is allocated, so a caller never
        // receives null from this method.
        throw new System.InvalidOperationException("Can't get here");
    }
    }
    /// <summary>
    /// Returns a new, empty object of the reply type for an index. It matches the type argument
    /// CallMethod passes to SpecializeCallback at the same index. Example: index 3 yields
    /// C2SItemSellResponse and index 2 yields Void. The same 0 to 87 range applies, and each call
    /// creates a fresh object.
    /// </summary>
    public override IExtensible GetResponsePrototype(uint method_index) {
    switch (method_index)
    {
      case 0:
        return new C2SItemUseResponse();
      case 1:
        return new C2SItemClickResponse();
      // Void is returned as IExtensible and built with new, so it is a message type visible in
      // this namespace, not System.Void, which C# does not allow to be constructed. A new Void is
      // returned for 2, 21, 38, 55, 56 and 69, and a specific response type for every other index.
      case 2:
        return new Void();
      case 3:
        return new C2SItemSellResponse();
      case 4:
        return new C2SItemPutGateOnBattleResponse();
      case 5:
        return new C2SItemCombieResponse();
      case 6:
        return new C2SItemRefineJewelryResponse();
      case 7:
        return new C2SItemDecomposeJewelryResponse();
      case 8:
        return new C2SItemForgeAllInfoResponse();
      case 9:
        return new C2SItemSpeedupForgeResponse();
      case 10:
        return new C2SItemDrawForgeRewardResponse();
      case 11:
        return new C2SItemDecomposeResponse();
      case 12:
        return new C2SItemMultiDecomposeResponse();
      case 13:
        return new C2SItemResetJewelryResponse();
      case 14:
        return new C2SItemRefineTopstoneResponse();
      case 15:
        return new C2SItemResetTopstoneResponse();
      case 16:
        return new C2SItemResetAccessoryResponse();
      case 17:
        return new C2SItemRefineAccessoryResponse();
      case 18:
        return new C2SItemDecomposeAccessoryResponse();
      case 19:
        return new C2SItemIntensifyAccessoryResponse();
      case 20:
        return new C2SItemOneKeyUpgradeAccessoryResponse();
      case 21:
        return new Void();
      case 22:
        return new C2SItemWingcombInfoResponse();
      case 23:
        return new C2SItemGateItemAddStarResponse();
      case 24:
        return new C2SGetPropInfoResponse();
      case 25:
        return new C2SGetGateInfoResponse();
      case 26:
        return new C2SGetFashionInfoResponse();
      case 27:
        return new C2SFashionActiveResponse();
      case 28:
        return new C2SFashionCardResponse();
      case 29:
        return new C2SFashionStoreResponse();
      case 30:
        return new C2SFashionExchangeResponse();
      case 31:
        return new C2SFashionPieceStoreResponse();
      case 32:
        return new C2SFashionPieceExchangeResponse();
      case 33:
        return new C2SGetJewelryInfoResponse();
      case 34:
        return new C2SGetTopstoneInfoResponse();
      case 35:
        return new C2SGetAccessoryInfoResponse();
      case 36:
        return new C2SGetWingInfoResponse();
      case 37:
        return new C2SGateItemActResponse();
      case 38:
        return new Void();
      // Slots 39 to 44 return response types named with S2C. They are still ordinary replies to
      // C2S requests, not notifications, as their non-Void types show.
      case 39:
        return new S2CGateItemLevelUpResponse();
      case 40:
        return new S2CGateItemEffLevelUpResponse();
      case 41:
        return new S2CGateItemStarUpResponse();
      case 42:
        return new S2CGateItemActiveResponse();
      case 43:
        return new S2CStoneOneKeyCombieResponse();
      case 44:
        return new S2CItemTransformResponse();
      case 45:
        return new C2SArtifactInfoResponse();
      case 46:
        return new C2SArtifactCombieResponse();
      case 47:
        return new C2SArtifactLevelUpResponse();
      case 48:
        return new C2SArtifactQualityUpResponse();
      case 49:
        return new C2SArtifactGradeUpResponse();
      case 50:
        return new C2SArtifactActiveResponse();
      case 51:
        return new C2SArtifactSlimResponse();
      case 52:
        return new C2SArtifactReplaceResponse();
      case 53:
        return new C2SArtifactLockResponse();
      case 54:
        return new C2SArtifactBuyResponse();
      // Slots 55 and 56 both reply with Void, matching the Void callbacks CallMethod builds for
      // ArtifactNtf and InRoomChgArtifactNtf.
      case 55:
        return new Void();
      case 56:
        return new Void();
      case 57:
        return new C2SItemNewRefineAccessoryResponse();
      case 58:
        return new C2SItemSmeltAccessoryResponse();
      case 59:
        return new C2SItemConfirmOrCancelReservePropResponse();
      case 60:
        return new C2SItemHeritageAccessoryResponse();
      case 61:
        return new C2SItemSetupGateItemSuitResponse();
      case 62:
        return new C2SItemSwitchGateItemSuitResponse();
      case 63:
        return new C2SItemNewRefineAccessoryLockResponse();
      case 64:
        return new C2SDemonGetResponse();
      case 65:
        return new C2SDemonIntensifyResponse();
      case 66:
        return new C2SDemonLockResponse();
      case 67:
        return new C2SDemonShowResponse();
      case 68:
        return new C2SDemonTogetherResponse();
      // Slot 69 is the last notification. After it, every index up to 87 has a typed response.
      case 69:
        return new Void();
      // Same spelling as in CallMethod at 70. A rename of this type has to touch both switches.
      case 70:
        return new C2SOnekeyConmbineStoneResponse();
      case 71:
        return new C2SBuyItemInfoResponse();
      case 72:
        return new C2SBuyItemResponse();
      case 73:
        return new C2SItemUpgradeFightSoulResponse();
      case 74:
        return new C2SFightSoulStarUpResponse();
      case 75:
        return new C2SFightSoulScoreStarUpResponse();
      case 76:
        return new C2SFightSoulScoreLevelUpResponse();
      case 77:
        return new C2SItemDecomposeFightSoulResponse();
      case 78:
        return new C2SItemFightSoulRefineInfoResponse();
      case 79:
        return new C2SItemFightSoulRefineResponse();
      case 80:
        return new C2SItemFightSoulOneKeyRefineResponse();
      case 81:
        return new C2SDemonLevelUpResponse();
      case 82:
        return new C2SDemonStarUpResponse();
      case 83:
        return new C2SDemonAttrLockResponse();
      case 84:
        return new C2SDemonRefineResponse();
      case 85:
        return new C2SDemonRefineResuleResponse();
      case 86:
        return new C2SDemonDecomposeResponse();
      // Last reply type. Index 87 pairs with C2SDemonOneKeyCombineRequest in GetRequestPrototype
      // and with DemonOneKeyCombie in CallMethod.
      case 87:
        return new C2SDemonOneKeyCombineResponse();
      default:
        // Like the other two defaults, this throws for any index from 88 up, so none of the three
        // methods accepts an index the others reject.
        throw new System.InvalidOperationException("Can't get here");
    }
    }
    /// <summary>
    /// Creates a service stub.
    /// </summary>
    public static C2SItemService_Stub CreateStub(IRpcChannel channel) {
      // Builds the calling-side counterpart over the given channel. The method is static, so it
      // needs no service instance and does not depend on service_index. Every call returns a new
      // C2SItemService_Stub, and this class keeps no reference to the stub or to the channel.
      return new C2SItemService_Stub(channel);
    }
  }
}
