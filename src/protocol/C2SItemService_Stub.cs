/*
 * Client-side proxy that forwards each of 88 item-service operations as one call on an
 * IRpcChannel, without handling any of them locally. Every override follows the same three steps:
 * it fixes a method index from 0 to 87, creates a new response object of that operation's type,
 * and passes the inherited service_index, that index, the caller's controller and request, the
 * response object and a callback built by RpcUtil.GeneralizeCallback to channel.CallMethod. The
 * only state shared between calls is the channel given to the constructor. Every method returns
 * void, so any result can only reach the caller through the wrapped done callback.
 */
#region Designer generated code

using System;

namespace protocol {
  /// <summary>
  /// Each method here overrides C2SItemService with the same signature. Code holding a
  /// C2SItemService reference can therefore use this stub like any other implementation, and every
  /// call it makes is forwarded over the channel.
  /// </summary>
  public class C2SItemService_Stub : C2SItemService {
    /// <summary>
    /// The channel is stored without a null check. A null argument is only noticed when the first
    /// method call uses channel, which then throws NullReferenceException.
    /// </summary>
    public C2SItemService_Stub(IRpcChannel channel) {
      this.channel = channel;
    }
    
    /// <summary>
    /// Exposes the channel every call goes through. There is no setter and the field is readonly,
    /// so a stub always talks over the channel it was constructed with.
    /// </summary>
    public IRpcChannel Channel { get { return channel; } }
    
    /// <summary>
    /// Assigned only in the constructor and read by all 88 methods, none of which writes it. It is
    /// the stub's only instance state, so calls do not affect one another through the stub.
    /// </summary>
    private readonly IRpcChannel channel;
    
    
    /// <summary>
    /// Index 0 opens a run of literals from 0 to 87 in declaration order, with each number used
    /// exactly once. Together with service_index, this number is all CallMethod is given to tell
    /// the operations apart. The method name is never passed, so renaming a method changes nothing
    /// for the channel, but two methods with the same literal would be indistinguishable to it.
    /// </summary>
    public override void UseItem(IRpcController controller, C2SItemUseRequest request, System.Action<C2SItemUseResponse> done) {
      // Declared as UInt32 so the literal is passed as an unsigned value. All 88 methods use this
      // same local name and type, which keeps their bodies identical apart from the number and the
      // message types.
      System.UInt32 methodIndex = 0;
      // A new response object is created on every call and is never kept on the stub. Overlapping
      // calls, even to the same method, therefore each get their own instance instead of sharing
      // one.
      C2SItemUseResponse outValue = new C2SItemUseResponse();
      // The same outValue instance goes both to CallMethod and to GeneralizeCallback, which ties
      // the wrapped callback to the exact object the channel receives. done is never invoked
      // directly in this method.
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 1. Apart from the number and the message types, the body matches UseItem line for
    /// line, so any change to the calling pattern has to be repeated in every method to keep them
    /// consistent.
    /// </summary>
    public override void ClickItem(IRpcController controller, C2SItemClickRequest request, System.Action<C2SItemClickResponse> done) {
      System.UInt32 methodIndex = 1;
      C2SItemClickResponse outValue = new C2SItemClickResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 2. The request type is S2CBagInfoNtf and the callback is typed Action&lt;Void&gt;, yet
    /// the call takes the same CallMethod path as the request/response pairs, with a new Void
    /// object as the response instance.
    /// </summary>
    public override void BagInfoNtf(IRpcController controller, S2CBagInfoNtf request, System.Action<Void> done) {
      System.UInt32 methodIndex = 2;
      Void outValue = new Void();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 3. None of these methods checks its arguments, so a null controller or request is
    /// handed to CallMethod unchanged.
    /// </summary>
    public override void SellItem(IRpcController controller, C2SItemSellRequest request, System.Action<C2SItemSellResponse> done) {
      System.UInt32 methodIndex = 3;
      C2SItemSellResponse outValue = new C2SItemSellResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 4. done is wrapped without being checked, so the behaviour with a null callback is
    /// decided inside RpcUtil.GeneralizeCallback and the channel, not here.
    /// </summary>
    public override void PutGateOnBattle(IRpcController controller, C2SItemPutGateOnBattleRequest request, System.Action<C2SItemPutGateOnBattleResponse> done) {
      System.UInt32 methodIndex = 4;
      C2SItemPutGateOnBattleResponse outValue = new C2SItemPutGateOnBattleResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 5. Only the number and the two message objects identify this call, so the method name
    /// plays no part in what CallMethod receives.
    /// </summary>
    public override void CombieItem(IRpcController controller, C2SItemCombieRequest request, System.Action<C2SItemCombieResponse> done) {
      System.UInt32 methodIndex = 5;
      C2SItemCombieResponse outValue = new C2SItemCombieResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 6. The jewelry methods sit at 6, 7, 13 and 33, so the numbering follows declaration
    /// order rather than grouping by name.
    /// </summary>
    public override void RefineJewelry(IRpcController controller, C2SItemRefineJewelryRequest request, System.Action<C2SItemRefineJewelryResponse> done) {
      System.UInt32 methodIndex = 6;
      C2SItemRefineJewelryResponse outValue = new C2SItemRefineJewelryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 7, the slot right after RefineJewelry. The two calls differ only in number and message
    /// types.
    /// </summary>
    public override void DecomposeJewelry(IRpcController controller, C2SItemDecomposeJewelryRequest request, System.Action<C2SItemDecomposeJewelryResponse> done) {
      System.UInt32 methodIndex = 7;
      C2SItemDecomposeJewelryResponse outValue = new C2SItemDecomposeJewelryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 8. The method name differs from its message types, since it sends
    /// C2SItemForgeAllInfoRequest. Because the override must keep the base signature, those types
    /// are fixed by C2SItemService and not by this name.
    /// </summary>
    public override void ForgeInfo(IRpcController controller, C2SItemForgeAllInfoRequest request, System.Action<C2SItemForgeAllInfoResponse> done) {
      System.UInt32 methodIndex = 8;
      C2SItemForgeAllInfoResponse outValue = new C2SItemForgeAllInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 9. Its response object is created fresh here, like every other, so the callback for
    /// one speed-up call never sees another call's response instance.
    /// </summary>
    public override void ForgeSpeedup(IRpcController controller, C2SItemSpeedupForgeRequest request, System.Action<C2SItemSpeedupForgeResponse> done) {
      System.UInt32 methodIndex = 9;
      C2SItemSpeedupForgeResponse outValue = new C2SItemSpeedupForgeResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 10 completes the run 8 to 10 of forge-related names. Each of the three has its own
    /// request and response types.
    /// </summary>
    public override void DrawForge(IRpcController controller, C2SItemDrawForgeRewardRequest request, System.Action<C2SItemDrawForgeRewardResponse> done) {
      System.UInt32 methodIndex = 10;
      C2SItemDrawForgeRewardResponse outValue = new C2SItemDrawForgeRewardResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 11. A single-item and a multi-item decompose follow as 11 and 12, each with its own
    /// message types.
    /// </summary>
    public override void ItemDecompose(IRpcController controller, C2SItemDecomposeRequest request, System.Action<C2SItemDecomposeResponse> done) {
      System.UInt32 methodIndex = 11;
      C2SItemDecomposeResponse outValue = new C2SItemDecomposeResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 12, right after ItemDecompose. The two have separate request and response types and
    /// separate numbers, so the channel sees them as unrelated operations.
    /// </summary>
    public override void ItemMultiDecompose(IRpcController controller, C2SItemMultiDecomposeRequest request, System.Action<C2SItemMultiDecomposeResponse> done) {
      System.UInt32 methodIndex = 12;
      C2SItemMultiDecomposeResponse outValue = new C2SItemMultiDecomposeResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 13. ResetJewelry is numbered well apart from RefineJewelry at 6, which again shows
    /// that the numbers come from declaration order.
    /// </summary>
    public override void ResetJewelry(IRpcController controller, C2SItemResetJewelryRequest request, System.Action<C2SItemResetJewelryResponse> done) {
      System.UInt32 methodIndex = 13;
      C2SItemResetJewelryResponse outValue = new C2SItemResetJewelryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 14. Topstone refine and reset take 14 and 15, and GetTopstoneItem takes 34.
    /// </summary>
    public override void RefineTopstone(IRpcController controller, C2SItemRefineTopstoneRequest request, System.Action<C2SItemRefineTopstoneResponse> done) {
      System.UInt32 methodIndex = 14;
      C2SItemRefineTopstoneResponse outValue = new C2SItemRefineTopstoneResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 15. The body is the same forwarding pattern, with C2SItemResetTopstoneResponse as the
    /// response instance.
    /// </summary>
    public override void ResetTopstone(IRpcController controller, C2SItemResetTopstoneRequest request, System.Action<C2SItemResetTopstoneResponse> done) {
      System.UInt32 methodIndex = 15;
      C2SItemResetTopstoneResponse outValue = new C2SItemResetTopstoneResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Indexes 16 to 20 form the first block of accessory operations. NewRefineAccessory at 57,
    /// SmeltAccessory at 58, HeritageAccessory at 60 and NewRefineAccessoryLock at 63 come much
    /// later.
    /// </summary>
    public override void ResetAccessory(IRpcController controller, C2SItemResetAccessoryRequest request, System.Action<C2SItemResetAccessoryResponse> done) {
      System.UInt32 methodIndex = 16;
      C2SItemResetAccessoryResponse outValue = new C2SItemResetAccessoryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 17. RefineAccessory and NewRefineAccessory (57) are distinct operations with distinct
    /// message types and numbers.
    /// </summary>
    public override void RefineAccessory(IRpcController controller, C2SItemRefineAccessoryRequest request, System.Action<C2SItemRefineAccessoryResponse> done) {
      System.UInt32 methodIndex = 17;
      C2SItemRefineAccessoryResponse outValue = new C2SItemRefineAccessoryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 18. Decompose operations for items, jewelry, accessories, fight souls and demons each
    /// have their own number and message types. None of them shares an index with another.
    /// </summary>
    public override void DecomposeAccessory(IRpcController controller, C2SItemDecomposeAccessoryRequest request, System.Action<C2SItemDecomposeAccessoryResponse> done) {
      System.UInt32 methodIndex = 18;
      C2SItemDecomposeAccessoryResponse outValue = new C2SItemDecomposeAccessoryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 19, with C2SItemIntensifyAccessoryRequest and its matching response type.
    /// </summary>
    public override void IntensifyAccessory(IRpcController controller, C2SItemIntensifyAccessoryRequest request, System.Action<C2SItemIntensifyAccessoryResponse> done) {
      System.UInt32 methodIndex = 19;
      C2SItemIntensifyAccessoryResponse outValue = new C2SItemIntensifyAccessoryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 20 closes the first accessory block. Whatever the one-key upgrade covers has to fit in
    /// a single request object, since the call is one CallMethod with one index.
    /// </summary>
    public override void OneKeyUpgradeAccessory(IRpcController controller, C2SItemOneKeyUpgradeAccessoryRequest request, System.Action<C2SItemOneKeyUpgradeAccessoryResponse> done) {
      System.UInt32 methodIndex = 20;
      C2SItemOneKeyUpgradeAccessoryResponse outValue = new C2SItemOneKeyUpgradeAccessoryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 21, the second operation whose request type starts with S2C and whose response is a
    /// new Void object. It is forwarded exactly like the other calls.
    /// </summary>
    public override void PickDropItemNtf(IRpcController controller, S2CPickDropItemNtf request, System.Action<Void> done) {
      System.UInt32 methodIndex = 21;
      Void outValue = new Void();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 22. The request and response are C2SItemWingcombInfo types, separate from GetWingItem
    /// at 36.
    /// </summary>
    public override void WingcombInfo(IRpcController controller, C2SItemWingcombInfoRequest request, System.Action<C2SItemWingcombInfoResponse> done) {
      System.UInt32 methodIndex = 22;
      C2SItemWingcombInfoResponse outValue = new C2SItemWingcombInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 23. GateItemAddStar and GateItemStarUp (41) have different message types and numbers,
    /// so the channel treats them as different operations.
    /// </summary>
    public override void GateItemAddStar(IRpcController controller, C2SItemGateItemAddStarRequest request, System.Action<C2SItemGateItemAddStarResponse> done) {
      System.UInt32 methodIndex = 23;
      C2SItemGateItemAddStarResponse outValue = new C2SItemGateItemAddStarResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 24. GetPropItem, GetGateItem and GetFashionItem take 24 to 26, while the jewelry,
    /// topstone, accessory and wing getters take 33 to 36. Each sends its own C2SGet...InfoRequest.
    /// </summary>
    public override void GetPropItem(IRpcController controller, C2SGetPropInfoRequest request, System.Action<C2SGetPropInfoResponse> done) {
      System.UInt32 methodIndex = 24;
      C2SGetPropInfoResponse outValue = new C2SGetPropInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 25. Its request and response types are C2SGetGateInfoRequest and
    /// C2SGetGateInfoResponse.
    /// </summary>
    public override void GetGateItem(IRpcController controller, C2SGetGateInfoRequest request, System.Action<C2SGetGateInfoResponse> done) {
      System.UInt32 methodIndex = 25;
      C2SGetGateInfoResponse outValue = new C2SGetGateInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 26, the last getter before the run of fashion operations.
    /// </summary>
    public override void GetFashionItem(IRpcController controller, C2SGetFashionInfoRequest request, System.Action<C2SGetFashionInfoResponse> done) {
      System.UInt32 methodIndex = 26;
      C2SGetFashionInfoResponse outValue = new C2SGetFashionInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Indexes 27 to 32 are the fashion operations, each with its own request and response pair.
    /// </summary>
    public override void FashionActive(IRpcController controller, C2SFashionActiveRequest request, System.Action<C2SFashionActiveResponse> done) {
      System.UInt32 methodIndex = 27;
      C2SFashionActiveResponse outValue = new C2SFashionActiveResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 28. The call has a fresh C2SFashionCardResponse and the wrapped callback.
    /// </summary>
    public override void FashionCard(IRpcController controller, C2SFashionCardRequest request, System.Action<C2SFashionCardResponse> done) {
      System.UInt32 methodIndex = 28;
      C2SFashionCardResponse outValue = new C2SFashionCardResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 29. FashionStore and FashionStoreExchange (30) are separate calls with separate
    /// numbers.
    /// </summary>
    public override void FashionStore(IRpcController controller, C2SFashionStoreRequest request, System.Action<C2SFashionStoreResponse> done) {
      System.UInt32 methodIndex = 29;
      C2SFashionStoreResponse outValue = new C2SFashionStoreResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 30. The request type is C2SFashionExchangeRequest, whose name differs from the
    /// method's, because the base signature fixes it.
    /// </summary>
    public override void FashionStoreExchange(IRpcController controller, C2SFashionExchangeRequest request, System.Action<C2SFashionExchangeResponse> done) {
      System.UInt32 methodIndex = 30;
      C2SFashionExchangeResponse outValue = new C2SFashionExchangeResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 31. The piece store and its exchange take 31 and 32, right after the store pair at 29
    /// and 30.
    /// </summary>
    public override void FashionPieceStore(IRpcController controller, C2SFashionPieceStoreRequest request, System.Action<C2SFashionPieceStoreResponse> done) {
      System.UInt32 methodIndex = 31;
      C2SFashionPieceStoreResponse outValue = new C2SFashionPieceStoreResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 32 closes the fashion run.
    /// </summary>
    public override void FashionPieceStoreExchange(IRpcController controller, C2SFashionPieceExchangeRequest request, System.Action<C2SFashionPieceExchangeResponse> done) {
      System.UInt32 methodIndex = 32;
      C2SFashionPieceExchangeResponse outValue = new C2SFashionPieceExchangeResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 33 resumes the getters after the fashion block.
    /// </summary>
    public override void GetJewelryItem(IRpcController controller, C2SGetJewelryInfoRequest request, System.Action<C2SGetJewelryInfoResponse> done) {
      System.UInt32 methodIndex = 33;
      C2SGetJewelryInfoResponse outValue = new C2SGetJewelryInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 34. The request and response are C2SGetTopstoneInfo types.
    /// </summary>
    public override void GetTopstoneItem(IRpcController controller, C2SGetTopstoneInfoRequest request, System.Action<C2SGetTopstoneInfoResponse> done) {
      System.UInt32 methodIndex = 34;
      C2SGetTopstoneInfoResponse outValue = new C2SGetTopstoneInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 35. The request and response are C2SGetAccessoryInfo types.
    /// </summary>
    public override void GetAccessoryItem(IRpcController controller, C2SGetAccessoryInfoRequest request, System.Action<C2SGetAccessoryInfoResponse> done) {
      System.UInt32 methodIndex = 35;
      C2SGetAccessoryInfoResponse outValue = new C2SGetAccessoryInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 36, the last getter in this run.
    /// </summary>
    public override void GetWingItem(IRpcController controller, C2SGetWingInfoRequest request, System.Action<C2SGetWingInfoResponse> done) {
      System.UInt32 methodIndex = 36;
      C2SGetWingInfoResponse outValue = new C2SGetWingInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 37. GateItemAct here and GateItemActive at 42 are distinct operations with different
    /// message types despite their similar names.
    /// </summary>
    public override void GateItemAct(IRpcController controller, C2SGateItemActRequest request, System.Action<C2SGateItemActResponse> done) {
      System.UInt32 methodIndex = 37;
      C2SGateItemActResponse outValue = new C2SGateItemActResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 38, the third Void-response operation whose request type starts with S2C.
    /// </summary>
    public override void ItemChgNtf(IRpcController controller, S2CItemChgNtf request, System.Action<Void> done) {
      System.UInt32 methodIndex = 38;
      Void outValue = new Void();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// From index 39 to 44 the response types are named with S2C rather than C2S. The body does not
    /// depend on the prefix, only on the type the base signature gives.
    /// </summary>
    public override void GateItemLevelUp(IRpcController controller, C2SGateItemLevelUpRequest request, System.Action<S2CGateItemLevelUpResponse> done) {
      System.UInt32 methodIndex = 39;
      S2CGateItemLevelUpResponse outValue = new S2CGateItemLevelUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 40. The response type is S2CGateItemEffLevelUpResponse, and the call is otherwise the
    /// same as GateItemLevelUp at 39.
    /// </summary>
    public override void GateItemEffLevelUp(IRpcController controller, C2SGateItemEffLevelUpRequest request, System.Action<S2CGateItemEffLevelUpResponse> done) {
      System.UInt32 methodIndex = 40;
      S2CGateItemEffLevelUpResponse outValue = new S2CGateItemEffLevelUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 41. It is not GateItemAddStar, which has index 23.
    /// </summary>
    public override void GateItemStarUp(IRpcController controller, C2SGateItemStarUpRequest request, System.Action<S2CGateItemStarUpResponse> done) {
      System.UInt32 methodIndex = 41;
      S2CGateItemStarUpResponse outValue = new S2CGateItemStarUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 42. Its response type is S2CGateItemActiveResponse, unlike GateItemAct at 37, which
    /// uses C2SGateItemActResponse.
    /// </summary>
    public override void GateItemActive(IRpcController controller, C2SGateItemActiveRequest request, System.Action<S2CGateItemActiveResponse> done) {
      System.UInt32 methodIndex = 42;
      S2CGateItemActiveResponse outValue = new S2CGateItemActiveResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 43. StoneOneKeyCombie and OnekeyCombineStone at 70 use different message types and
    /// numbers, so the channel keeps them apart.
    /// </summary>
    public override void StoneOneKeyCombie(IRpcController controller, C2SStoneOneKeyCombieRequest request, System.Action<S2CStoneOneKeyCombieResponse> done) {
      System.UInt32 methodIndex = 43;
      S2CStoneOneKeyCombieResponse outValue = new S2CStoneOneKeyCombieResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 44 is the last S2C-named response in the 39 to 44 run.
    /// </summary>
    public override void ItemTransform(IRpcController controller, C2SItemTransformRequest request, System.Action<S2CItemTransformResponse> done) {
      System.UInt32 methodIndex = 44;
      S2CItemTransformResponse outValue = new S2CItemTransformResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Indexes 45 to 56 are the artifact operations. Those from 45 to 54 use C2S request and
    /// response pairs.
    /// </summary>
    public override void ArtifactInfo(IRpcController controller, C2SArtifactInfoRequest request, System.Action<C2SArtifactInfoResponse> done) {
      System.UInt32 methodIndex = 45;
      C2SArtifactInfoResponse outValue = new C2SArtifactInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 46. The request and response types are C2SArtifactCombie types.
    /// </summary>
    public override void ArtifactCombie(IRpcController controller, C2SArtifactCombieRequest request, System.Action<C2SArtifactCombieResponse> done) {
      System.UInt32 methodIndex = 46;
      C2SArtifactCombieResponse outValue = new C2SArtifactCombieResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 47. Level, quality and grade changes take 47, 48 and 49, each with its own request
    /// type.
    /// </summary>
    public override void ArtifactLevelUp(IRpcController controller, C2SArtifactLevelUpRequest request, System.Action<C2SArtifactLevelUpResponse> done) {
      System.UInt32 methodIndex = 47;
      C2SArtifactLevelUpResponse outValue = new C2SArtifactLevelUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 48, with C2SArtifactQualityUpResponse as the response instance.
    /// </summary>
    public override void ArtifactQualityUp(IRpcController controller, C2SArtifactQualityUpRequest request, System.Action<C2SArtifactQualityUpResponse> done) {
      System.UInt32 methodIndex = 48;
      C2SArtifactQualityUpResponse outValue = new C2SArtifactQualityUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 49, with C2SArtifactGradeUpResponse as the response instance.
    /// </summary>
    public override void ArtifactGradeUp(IRpcController controller, C2SArtifactGradeUpRequest request, System.Action<C2SArtifactGradeUpResponse> done) {
      System.UInt32 methodIndex = 49;
      C2SArtifactGradeUpResponse outValue = new C2SArtifactGradeUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 50, with C2SArtifactActiveRequest and its matching response.
    /// </summary>
    public override void ArtifactActive(IRpcController controller, C2SArtifactActiveRequest request, System.Action<C2SArtifactActiveResponse> done) {
      System.UInt32 methodIndex = 50;
      C2SArtifactActiveResponse outValue = new C2SArtifactActiveResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 51, with C2SArtifactSlimRequest and its matching response.
    /// </summary>
    public override void ArtifactSlim(IRpcController controller, C2SArtifactSlimRequest request, System.Action<C2SArtifactSlimResponse> done) {
      System.UInt32 methodIndex = 51;
      C2SArtifactSlimResponse outValue = new C2SArtifactSlimResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 52, with C2SArtifactReplaceRequest and its matching response.
    /// </summary>
    public override void ArtifactReplace(IRpcController controller, C2SArtifactReplaceRequest request, System.Action<C2SArtifactReplaceResponse> done) {
      System.UInt32 methodIndex = 52;
      C2SArtifactReplaceResponse outValue = new C2SArtifactReplaceResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 53. ArtifactLock and DemonLock (66) are different operations with different numbers.
    /// </summary>
    public override void ArtifactLock(IRpcController controller, C2SArtifactLockRequest request, System.Action<C2SArtifactLockResponse> done) {
      System.UInt32 methodIndex = 53;
      C2SArtifactLockResponse outValue = new C2SArtifactLockResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 54. BuyItem at 72 is a separate call with its own message types.
    /// </summary>
    public override void ArtifactBuy(IRpcController controller, C2SArtifactBuyRequest request, System.Action<C2SArtifactBuyResponse> done) {
      System.UInt32 methodIndex = 54;
      C2SArtifactBuyResponse outValue = new C2SArtifactBuyResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 55. The request type is S2CArtifactNfy and the response is Void, so the callback is
    /// typed Action&lt;Void&gt;.
    /// </summary>
    public override void ArtifactNtf(IRpcController controller, S2CArtifactNfy request, System.Action<Void> done) {
      System.UInt32 methodIndex = 55;
      Void outValue = new Void();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 56, another Void-response operation, whose request type is S2CInRoomChgArtifactNtf.
    /// </summary>
    public override void InRoomChgArtifactNtf(IRpcController controller, S2CInRoomChgArtifactNtf request, System.Action<Void> done) {
      System.UInt32 methodIndex = 56;
      Void outValue = new Void();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 57 begins the second block of accessory operations, which runs to 60, with 63 added
    /// later.
    /// </summary>
    public override void NewRefineAccessory(IRpcController controller, C2SItemNewRefineAccessoryRequest request, System.Action<C2SItemNewRefineAccessoryResponse> done) {
      System.UInt32 methodIndex = 57;
      C2SItemNewRefineAccessoryResponse outValue = new C2SItemNewRefineAccessoryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 58, with C2SItemSmeltAccessoryRequest and its matching response.
    /// </summary>
    public override void SmeltAccessory(IRpcController controller, C2SItemSmeltAccessoryRequest request, System.Action<C2SItemSmeltAccessoryResponse> done) {
      System.UInt32 methodIndex = 58;
      C2SItemSmeltAccessoryResponse outValue = new C2SItemSmeltAccessoryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 59. The name covers two choices but the method has a single index, so whatever
    /// separates confirm from cancel can only travel in the request or controller.
    /// </summary>
    public override void ConfirmOrCancelReserveProp(IRpcController controller, C2SItemConfirmOrCancelReservePropRequest request, System.Action<C2SItemConfirmOrCancelReservePropResponse> done) {
      System.UInt32 methodIndex = 59;
      C2SItemConfirmOrCancelReservePropResponse outValue = new C2SItemConfirmOrCancelReservePropResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 60, with C2SItemHeritageAccessoryRequest and its matching response.
    /// </summary>
    public override void HeritageAccessory(IRpcController controller, C2SItemHeritageAccessoryRequest request, System.Action<C2SItemHeritageAccessoryResponse> done) {
      System.UInt32 methodIndex = 60;
      C2SItemHeritageAccessoryResponse outValue = new C2SItemHeritageAccessoryResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 61. Setting up and switching a gate item suit take 61 and 62, each with its own
    /// request type.
    /// </summary>
    public override void SetupGateItemSuit(IRpcController controller, C2SItemSetupGateItemSuitRequest request, System.Action<C2SItemSetupGateItemSuitResponse> done) {
      System.UInt32 methodIndex = 61;
      C2SItemSetupGateItemSuitResponse outValue = new C2SItemSetupGateItemSuitResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 62, with C2SItemSwitchGateItemSuitResponse as the response instance.
    /// </summary>
    public override void SwitchGateItemSuit(IRpcController controller, C2SItemSwitchGateItemSuitRequest request, System.Action<C2SItemSwitchGateItemSuitResponse> done) {
      System.UInt32 methodIndex = 62;
      C2SItemSwitchGateItemSuitResponse outValue = new C2SItemSwitchGateItemSuitResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 63, which sits after the suit operations rather than next to NewRefineAccessory at 57.
    /// </summary>
    public override void NewRefineAccessoryLock(IRpcController controller, C2SItemNewRefineAccessoryLockRequest request, System.Action<C2SItemNewRefineAccessoryLockResponse> done) {
      System.UInt32 methodIndex = 63;
      C2SItemNewRefineAccessoryLockResponse outValue = new C2SItemNewRefineAccessoryLockResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Indexes 64 to 69 and 81 to 87 are the demon operations, split by the stone, buy and fight
    /// soul calls between them.
    /// </summary>
    public override void DemonGet(IRpcController controller, C2SDemonGetRequest request, System.Action<C2SDemonGetResponse> done) {
      System.UInt32 methodIndex = 64;
      C2SDemonGetResponse outValue = new C2SDemonGetResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 65, with C2SDemonIntensifyRequest and its matching response.
    /// </summary>
    public override void DemonIntensify(IRpcController controller, C2SDemonIntensifyRequest request, System.Action<C2SDemonIntensifyResponse> done) {
      System.UInt32 methodIndex = 65;
      C2SDemonIntensifyResponse outValue = new C2SDemonIntensifyResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 66, with C2SDemonLockRequest and its matching response.
    /// </summary>
    public override void DemonLock(IRpcController controller, C2SDemonLockRequest request, System.Action<C2SDemonLockResponse> done) {
      System.UInt32 methodIndex = 66;
      C2SDemonLockResponse outValue = new C2SDemonLockResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 67, with C2SDemonShowRequest and its matching response.
    /// </summary>
    public override void DemonShow(IRpcController controller, C2SDemonShowRequest request, System.Action<C2SDemonShowResponse> done) {
      System.UInt32 methodIndex = 67;
      C2SDemonShowResponse outValue = new C2SDemonShowResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 68, with C2SDemonTogetherRequest and its matching response.
    /// </summary>
    public override void DemonTogether(IRpcController controller, C2SDemonTogetherRequest request, System.Action<C2SDemonTogetherResponse> done) {
      System.UInt32 methodIndex = 68;
      C2SDemonTogetherResponse outValue = new C2SDemonTogetherResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 69, the last Void-response operation. Its request type is S2CDemonUpdateNtf.
    /// </summary>
    public override void DemonUpdate(IRpcController controller, S2CDemonUpdateNtf request, System.Action<Void> done) {
      System.UInt32 methodIndex = 69;
      Void outValue = new Void();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 70. The response type name is spelled differently from the request type name, and both
    /// come from the base signature.
    /// </summary>
    public override void OnekeyCombineStone(IRpcController controller, C2SOnekeyCombineStoneRequest request, System.Action<C2SOnekeyConmbineStoneResponse> done) {
      System.UInt32 methodIndex = 70;
      C2SOnekeyConmbineStoneResponse outValue = new C2SOnekeyConmbineStoneResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 71. BuyItemInfo and BuyItem (72) are two separate calls.
    /// </summary>
    public override void BuyItemInfo(IRpcController controller, C2SBuyItemInfoRequest request, System.Action<C2SBuyItemInfoResponse> done) {
      System.UInt32 methodIndex = 71;
      C2SBuyItemInfoResponse outValue = new C2SBuyItemInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 72, with C2SBuyItemResponse created fresh for each call.
    /// </summary>
    public override void BuyItem(IRpcController controller, C2SBuyItemRequest request, System.Action<C2SBuyItemResponse> done) {
      System.UInt32 methodIndex = 72;
      C2SBuyItemResponse outValue = new C2SBuyItemResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Indexes 73 to 80 are the fight soul operations, each with its own request type.
    /// </summary>
    public override void UpgradeFightSoul(IRpcController controller, C2SItemUpgradeFightSoulRequest request, System.Action<C2SItemUpgradeFightSoulResponse> done) {
      System.UInt32 methodIndex = 73;
      C2SItemUpgradeFightSoulResponse outValue = new C2SItemUpgradeFightSoulResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 74, with C2SFightSoulStarUpRequest and its matching response.
    /// </summary>
    public override void FightSoulStarUp(IRpcController controller, C2SFightSoulStarUpRequest request, System.Action<C2SFightSoulStarUpResponse> done) {
      System.UInt32 methodIndex = 74;
      C2SFightSoulStarUpResponse outValue = new C2SFightSoulStarUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 75, with C2SFightSoulScoreStarUpRequest and its matching response.
    /// </summary>
    public override void FightSoulScoreStarUp(IRpcController controller, C2SFightSoulScoreStarUpRequest request, System.Action<C2SFightSoulScoreStarUpResponse> done) {
      System.UInt32 methodIndex = 75;
      C2SFightSoulScoreStarUpResponse outValue = new C2SFightSoulScoreStarUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 76, with C2SFightSoulScoreLevelUpRequest and its matching response.
    /// </summary>
    public override void FightSoulScoreLevelUp(IRpcController controller, C2SFightSoulScoreLevelUpRequest request, System.Action<C2SFightSoulScoreLevelUpResponse> done) {
      System.UInt32 methodIndex = 76;
      C2SFightSoulScoreLevelUpResponse outValue = new C2SFightSoulScoreLevelUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 77, with C2SItemDecomposeFightSoulRequest and its matching response.
    /// </summary>
    public override void DecomposeFightSoul(IRpcController controller, C2SItemDecomposeFightSoulRequest request, System.Action<C2SItemDecomposeFightSoulResponse> done) {
      System.UInt32 methodIndex = 77;
      C2SItemDecomposeFightSoulResponse outValue = new C2SItemDecomposeFightSoulResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 78, with C2SItemFightSoulRefineInfoRequest and its matching response.
    /// </summary>
    public override void FightSoulRefineInfo(IRpcController controller, C2SItemFightSoulRefineInfoRequest request, System.Action<C2SItemFightSoulRefineInfoResponse> done) {
      System.UInt32 methodIndex = 78;
      C2SItemFightSoulRefineInfoResponse outValue = new C2SItemFightSoulRefineInfoResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 79. The single refine and the one-key refine (80) have distinct numbers and types.
    /// </summary>
    public override void FightSoulRefine(IRpcController controller, C2SItemFightSoulRefineRequest request, System.Action<C2SItemFightSoulRefineResponse> done) {
      System.UInt32 methodIndex = 79;
      C2SItemFightSoulRefineResponse outValue = new C2SItemFightSoulRefineResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 80 closes the fight soul run.
    /// </summary>
    public override void FightSoulOneKeyRefine(IRpcController controller, C2SItemFightSoulOneKeyRefineRequest request, System.Action<C2SItemFightSoulOneKeyRefineResponse> done) {
      System.UInt32 methodIndex = 80;
      C2SItemFightSoulOneKeyRefineResponse outValue = new C2SItemFightSoulOneKeyRefineResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 81 resumes the demon operations after the gap from 70 to 80.
    /// </summary>
    public override void DemonLevelUp(IRpcController controller, C2SDemonLevelUpRequest request, System.Action<C2SDemonLevelUpResponse> done) {
      System.UInt32 methodIndex = 81;
      C2SDemonLevelUpResponse outValue = new C2SDemonLevelUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 82, with C2SDemonStarUpRequest and its matching response.
    /// </summary>
    public override void DemonStarUp(IRpcController controller, C2SDemonStarUpRequest request, System.Action<C2SDemonStarUpResponse> done) {
      System.UInt32 methodIndex = 82;
      C2SDemonStarUpResponse outValue = new C2SDemonStarUpResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 83, with C2SDemonAttrLockRequest and its matching response.
    /// </summary>
    public override void DemonAttrLock(IRpcController controller, C2SDemonAttrLockRequest request, System.Action<C2SDemonAttrLockResponse> done) {
      System.UInt32 methodIndex = 83;
      C2SDemonAttrLockResponse outValue = new C2SDemonAttrLockResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 84. DemonRefine and DemonRefineResult (85) are separate calls, each with its own
    /// index.
    /// </summary>
    public override void DemonRefine(IRpcController controller, C2SDemonRefineRequest request, System.Action<C2SDemonRefineResponse> done) {
      System.UInt32 methodIndex = 84;
      C2SDemonRefineResponse outValue = new C2SDemonRefineResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 85. Its request and response types are C2SDemonRefineResuleRequest and
    /// C2SDemonRefineResuleResponse.
    /// </summary>
    public override void DemonRefineResult(IRpcController controller, C2SDemonRefineResuleRequest request, System.Action<C2SDemonRefineResuleResponse> done) {
      System.UInt32 methodIndex = 85;
      C2SDemonRefineResuleResponse outValue = new C2SDemonRefineResuleResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 86, with C2SDemonDecomposeRequest and its matching response.
    /// </summary>
    public override void DemonDecompose(IRpcController controller, C2SDemonDecomposeRequest request, System.Action<C2SDemonDecomposeResponse> done) {
      System.UInt32 methodIndex = 86;
      C2SDemonDecomposeResponse outValue = new C2SDemonDecomposeResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
    
    /// <summary>
    /// Index 87 is the highest number in use, and every number from 0 up to it is taken exactly
    /// once in this class.
    /// </summary>
    public override void DemonOneKeyCombie(IRpcController controller, C2SDemonOneKeyCombineRequest request, System.Action<C2SDemonOneKeyCombineResponse> done) {
      System.UInt32 methodIndex = 87;
      C2SDemonOneKeyCombineResponse outValue = new C2SDemonOneKeyCombineResponse();
      channel.CallMethod(service_index, methodIndex, controller, request, outValue, RpcUtil.GeneralizeCallback(done, outValue));
    }
  }
}

#endregion
