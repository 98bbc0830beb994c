// The messages of C2SItemService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares the contracts whose names cover artifacts, demons, fashion, fight souls, gate
    /// items, accessories and other items; each is a protobuf-net class on Extensible with no
    /// declared member. Most come in Request/Response name pairs, but a few requests have a
    /// same-stem type under the S2C prefix further down instead of a C2S response. As in the other
    /// message files, a payload's fields are kept as extension data and written back on re-encode.
    /// The bytes never identify which class they belong to.
    /// </summary>
    [ProtoContract]
    public class C2SArtifactActiveRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactActiveResponse : Extensible { }

    [ProtoContract]
    public class C2SArtifactBuyRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactBuyResponse : Extensible { }

    /// <summary>
    /// Renaming this class or any other here changes nothing on the wire, because protobuf encodes
    /// only field numbers. Any code that refers to the type by name would still have to change with
    /// it.
    /// </summary>
    [ProtoContract]
    public class C2SArtifactCombieRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactCombieResponse : Extensible { }

    [ProtoContract]
    public class C2SArtifactGradeUpRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactGradeUpResponse : Extensible { }

    [ProtoContract]
    public class C2SArtifactInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SArtifactLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactLevelUpResponse : Extensible { }

    [ProtoContract]
    public class C2SArtifactLockRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactLockResponse : Extensible { }

    [ProtoContract]
    public class C2SArtifactQualityUpRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactQualityUpResponse : Extensible { }

    [ProtoContract]
    public class C2SArtifactReplaceRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactReplaceResponse : Extensible { }

    [ProtoContract]
    public class C2SArtifactSlimRequest : Extensible { }

    [ProtoContract]
    public class C2SArtifactSlimResponse : Extensible { }

    /// <summary>
    /// A payload of 08 E9 07 10 02 (field 1 = 1001, field 2 = 2) decoded into this type keeps both
    /// values in extension storage. They are read back with Extensible.GetValue&lt;int&gt;(msg, 1)
    /// and GetValue&lt;int&gt;(msg, 2).
    /// </summary>
    [ProtoContract]
    public class C2SBuyItemInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SBuyItemInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SBuyItemRequest : Extensible { }

    [ProtoContract]
    public class C2SBuyItemResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonAttrLockRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonAttrLockResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonDecomposeRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonDecomposeResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonGetRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonGetResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonIntensifyRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonIntensifyResponse : Extensible { }

    /// <summary>
    /// A negative int written into extension field 1 through Extensible.AppendValue is encoded as a
    /// ten-byte varint, because protobuf's int32 encoding sign-extends rather than zigzagging. With
    /// its tag byte, -1 therefore takes eleven bytes.
    /// </summary>
    [ProtoContract]
    public class C2SDemonLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonLevelUpResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonLockRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonLockResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonOneKeyCombineRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonOneKeyCombineResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonRefineRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonRefineResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonRefineResuleRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonRefineResuleResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonShowRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonShowResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonStarUpRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonStarUpResponse : Extensible { }

    [ProtoContract]
    public class C2SDemonTogetherRequest : Extensible { }

    [ProtoContract]
    public class C2SDemonTogetherResponse : Extensible { }

    /// <summary>
    /// Extensible.GetValue on a field that was never sent returns the type's default, so a missing
    /// field 1 reads as 0 for int and null for string. The return value cannot tell a missing field
    /// from a sent default, but TryGetValue reports whether the field was present.
    /// </summary>
    [ProtoContract]
    public class C2SFashionActiveRequest : Extensible { }

    [ProtoContract]
    public class C2SFashionActiveResponse : Extensible { }

    [ProtoContract]
    public class C2SFashionCardRequest : Extensible { }

    [ProtoContract]
    public class C2SFashionCardResponse : Extensible { }

    [ProtoContract]
    public class C2SFashionExchangeRequest : Extensible { }

    [ProtoContract]
    public class C2SFashionExchangeResponse : Extensible { }

    [ProtoContract]
    public class C2SFashionPieceExchangeRequest : Extensible { }

    [ProtoContract]
    public class C2SFashionPieceExchangeResponse : Extensible { }

    [ProtoContract]
    public class C2SFashionPieceStoreRequest : Extensible { }

    [ProtoContract]
    public class C2SFashionPieceStoreResponse : Extensible { }

    [ProtoContract]
    public class C2SFashionStoreRequest : Extensible { }

    [ProtoContract]
    public class C2SFashionStoreResponse : Extensible { }

    [ProtoContract]
    public class C2SFightSoulScoreLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SFightSoulScoreLevelUpResponse : Extensible { }

    [ProtoContract]
    public class C2SFightSoulScoreStarUpRequest : Extensible { }

    [ProtoContract]
    public class C2SFightSoulScoreStarUpResponse : Extensible { }

    [ProtoContract]
    public class C2SFightSoulStarUpRequest : Extensible { }

    [ProtoContract]
    public class C2SFightSoulStarUpResponse : Extensible { }

    /// <summary>
    /// C2SGateItemActRequest and C2SGateItemActiveRequest are separate classes. Both are empty, so
    /// a payload meant for one decodes into the other without error, and only the type the receiver
    /// chooses decides the meaning.
    /// </summary>
    [ProtoContract]
    public class C2SGateItemActRequest : Extensible { }

    [ProtoContract]
    public class C2SGateItemActResponse : Extensible { }

    /// <summary>
    /// This request has no C2S-prefixed response; S2CGateItemActiveResponse further down is its
    /// same-stem counterpart. The same holds for the effect level-up, level-up and star-up requests
    /// that follow.
    /// </summary>
    [ProtoContract]
    public class C2SGateItemActiveRequest : Extensible { }

    [ProtoContract]
    public class C2SGateItemEffLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SGateItemLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SGateItemStarUpRequest : Extensible { }

    [ProtoContract]
    public class C2SGetAccessoryInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetAccessoryInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetFashionInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetFashionInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetGateInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetGateInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetJewelryInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetJewelryInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetPropInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetPropInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetTopstoneInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetTopstoneInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SGetWingInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGetWingInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SItemClickRequest : Extensible { }

    [ProtoContract]
    public class C2SItemClickResponse : Extensible { }

    [ProtoContract]
    public class C2SItemCombieRequest : Extensible { }

    [ProtoContract]
    public class C2SItemCombieResponse : Extensible { }

    /// <summary>
    /// A flag sent as field 1, for example bool true encoded as 08 01, can be read with
    /// Extensible.GetValue&lt;bool&gt;(msg, 1). An omitted field reads as false.
    /// </summary>
    [ProtoContract]
    public class C2SItemConfirmOrCancelReservePropRequest : Extensible { }

    [ProtoContract]
    public class C2SItemConfirmOrCancelReservePropResponse : Extensible { }

    [ProtoContract]
    public class C2SItemDecomposeAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemDecomposeAccessoryResponse : Extensible { }

    [ProtoContract]
    public class C2SItemDecomposeFightSoulRequest : Extensible { }

    [ProtoContract]
    public class C2SItemDecomposeFightSoulResponse : Extensible { }

    [ProtoContract]
    public class C2SItemDecomposeJewelryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemDecomposeJewelryResponse : Extensible { }

    [ProtoContract]
    public class C2SItemDecomposeRequest : Extensible { }

    [ProtoContract]
    public class C2SItemDecomposeResponse : Extensible { }

    [ProtoContract]
    public class C2SItemDrawForgeRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SItemDrawForgeRewardResponse : Extensible { }

    /// <summary>
    /// Serializing one of these types into a memory stream and taking its length gives the exact
    /// payload size. With only extension field 1 = 300 set as an int, that is three bytes: 08 AC
    /// 02.
    /// </summary>
    [ProtoContract]
    public class C2SItemFightSoulOneKeyRefineRequest : Extensible { }

    [ProtoContract]
    public class C2SItemFightSoulOneKeyRefineResponse : Extensible { }

    [ProtoContract]
    public class C2SItemFightSoulRefineInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SItemFightSoulRefineInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SItemFightSoulRefineRequest : Extensible { }

    [ProtoContract]
    public class C2SItemFightSoulRefineResponse : Extensible { }

    [ProtoContract]
    public class C2SItemForgeAllInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SItemForgeAllInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SItemGateItemAddStarRequest : Extensible { }

    [ProtoContract]
    public class C2SItemGateItemAddStarResponse : Extensible { }

    [ProtoContract]
    public class C2SItemHeritageAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemHeritageAccessoryResponse : Extensible { }

    [ProtoContract]
    public class C2SItemIntensifyAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemIntensifyAccessoryResponse : Extensible { }

    /// <summary>
    /// All repeated values under one tag, as in 08 01 08 02 08 03, are kept, and
    /// Extensible.GetValues&lt;int&gt;(msg, 1) returns 1, 2 and 3.
    /// </summary>
    [ProtoContract]
    public class C2SItemMultiDecomposeRequest : Extensible { }

    [ProtoContract]
    public class C2SItemMultiDecomposeResponse : Extensible { }

    [ProtoContract]
    public class C2SItemNewRefineAccessoryLockRequest : Extensible { }

    [ProtoContract]
    public class C2SItemNewRefineAccessoryLockResponse : Extensible { }

    [ProtoContract]
    public class C2SItemNewRefineAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemNewRefineAccessoryResponse : Extensible { }

    [ProtoContract]
    public class C2SItemOneKeyUpgradeAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemOneKeyUpgradeAccessoryResponse : Extensible { }

    /// <summary>
    /// Each instance keeps its own extension data, so a request object reused for a second send
    /// still carries the fields appended for the first. A new instance starts empty.
    /// </summary>
    [ProtoContract]
    public class C2SItemPutGateOnBattleRequest : Extensible { }

    [ProtoContract]
    public class C2SItemPutGateOnBattleResponse : Extensible { }

    [ProtoContract]
    public class C2SItemRefineAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemRefineAccessoryResponse : Extensible { }

    [ProtoContract]
    public class C2SItemRefineJewelryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemRefineJewelryResponse : Extensible { }

    [ProtoContract]
    public class C2SItemRefineTopstoneRequest : Extensible { }

    [ProtoContract]
    public class C2SItemRefineTopstoneResponse : Extensible { }

    [ProtoContract]
    public class C2SItemResetAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemResetAccessoryResponse : Extensible { }

    [ProtoContract]
    public class C2SItemResetJewelryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemResetJewelryResponse : Extensible { }

    [ProtoContract]
    public class C2SItemResetTopstoneRequest : Extensible { }

    [ProtoContract]
    public class C2SItemResetTopstoneResponse : Extensible { }

    /// <summary>
    /// Adding a [ProtoMember] to this class changes only its own schema. A reader built from the
    /// member-less form of the class keeps the new field as extension data, so both forms can
    /// decode each other's bytes.
    /// </summary>
    [ProtoContract]
    public class C2SItemSellRequest : Extensible { }

    [ProtoContract]
    public class C2SItemSellResponse : Extensible { }

    [ProtoContract]
    public class C2SItemSetupGateItemSuitRequest : Extensible { }

    [ProtoContract]
    public class C2SItemSetupGateItemSuitResponse : Extensible { }

    [ProtoContract]
    public class C2SItemSmeltAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SItemSmeltAccessoryResponse : Extensible { }

    [ProtoContract]
    public class C2SItemSpeedupForgeRequest : Extensible { }

    [ProtoContract]
    public class C2SItemSpeedupForgeResponse : Extensible { }

    [ProtoContract]
    public class C2SItemSwitchGateItemSuitRequest : Extensible { }

    [ProtoContract]
    public class C2SItemSwitchGateItemSuitResponse : Extensible { }

    /// <summary>
    /// This request has no C2S response with the same stem; S2CItemTransformResponse near the end
    /// is the type with that stem.
    /// </summary>
    [ProtoContract]
    public class C2SItemTransformRequest : Extensible { }

    [ProtoContract]
    public class C2SItemUpgradeFightSoulRequest : Extensible { }

    [ProtoContract]
    public class C2SItemUpgradeFightSoulResponse : Extensible { }

    [ProtoContract]
    public class C2SItemUseRequest : Extensible { }

    [ProtoContract]
    public class C2SItemUseResponse : Extensible { }

    [ProtoContract]
    public class C2SItemWingcombInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SItemWingcombInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SOnekeyCombineStoneRequest : Extensible { }

    [ProtoContract]
    public class C2SOnekeyConmbineStoneResponse : Extensible { }

    /// <summary>
    /// This class is distinct from C2SOnekeyCombineStoneRequest above. Its same-stem counterpart is
    /// S2CStoneOneKeyCombieResponse at the end of the list.
    /// </summary>
    [ProtoContract]
    public class C2SStoneOneKeyCombieRequest : Extensible { }

    [ProtoContract]
    public class S2CArtifactNfy : Extensible { }

    /// <summary>
    /// The S2C types that follow are as empty as the requests. A notification's payload is readable
    /// only through the Extensible helpers, or after members are declared with fresh field numbers.
    /// </summary>
    [ProtoContract]
    public class S2CBagInfoNtf : Extensible { }

    [ProtoContract]
    public class S2CDemonUpdateNtf : Extensible { }

    [ProtoContract]
    public class S2CGateItemActiveResponse : Extensible { }

    [ProtoContract]
    public class S2CGateItemEffLevelUpResponse : Extensible { }

    [ProtoContract]
    public class S2CGateItemLevelUpResponse : Extensible { }

    [ProtoContract]
    public class S2CGateItemStarUpResponse : Extensible { }

    [ProtoContract]
    public class S2CInRoomChgArtifactNtf : Extensible { }

    [ProtoContract]
    public class S2CItemChgNtf : Extensible { }

    [ProtoContract]
    public class S2CItemTransformResponse : Extensible { }

    [ProtoContract]
    public class S2CPickDropItemNtf : Extensible { }

    /// <summary>
    /// A new contract added to this namespace needs the [ProtoContract] attribute, because
    /// protobuf-net does not serialize an unmarked class by default.
    /// </summary>
    [ProtoContract]
    public class S2CStoneOneKeyCombieResponse : Extensible { }
}
