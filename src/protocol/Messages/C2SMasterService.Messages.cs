// The messages of C2SMasterService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Memberless, so every tag received is held as unknown data by the Extensible base and emitted
    /// again when the instance is serialized. Nothing here checks which tags arrive or what they
    /// contain; any payload that parses as protobuf is accepted.
    /// </summary>
    [ProtoContract]
    public class C2SHeadFrameActiveRequest : Extensible { }

    [ProtoContract]
    public class C2SHeadFrameActiveResponse : Extensible { }

    [ProtoContract]
    public class C2SHeadFramePutOffRequest : Extensible { }

    [ProtoContract]
    public class C2SHeadFramePutOffResponse : Extensible { }

    [ProtoContract]
    public class C2SHeadFramePutOnRequest : Extensible { }

    [ProtoContract]
    public class C2SHeadFramePutOnResponse : Extensible { }

    /// <summary>
    /// Request and Response with the same stem are separate types with no link in code. Which
    /// response answers which request is decided outside these contracts.
    /// </summary>
    [ProtoContract]
    public class C2SMasterDesignationActiveRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterDesignationActiveResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterDesignationInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterDesignationInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterDesignationQueryRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterDesignationQueryResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterDesignationUseItemRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterDesignationUseItemResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterEnableFightSoulSchemeRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterEnableFightSoulSchemeResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterEquipElevationRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterEquipElevationResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterEquipStarUseItemRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterEquipStarUseItemResponse : Extensible { }

    /// <summary>
    /// No type name reaches the wire, so bytes meant for any other contract in this namespace
    /// decode into this one without error. The caller choosing the right type is the only guard
    /// against a mismatch.
    /// </summary>
    [ProtoContract]
    public class C2SMasterGetAllRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterGetAllResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterHalidomStarUpRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterHalidomStarUpResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterInlayStoneRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterInlayStoneResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterIntensifyEquipRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterIntensifyEquipResponse : Extensible { }

    /// <summary>
    /// Adding a [ProtoMember(n)] field to a contract like this one takes tag n out of the unknown
    /// data and binds it to that field. The number and type must match what the peer already sends
    /// under tag n.
    /// </summary>
    [ProtoContract]
    public class C2SMasterOneKeyIntensifyEquipRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterOneKeyIntensifyEquipResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterOneKeyPutOnFightSoulRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterOneKeyPutOnFightSoulResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterPutDownAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterPutDownAccessoryResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterPutDownFightSoulRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterPutDownFightSoulResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterPutDownJewelryRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterPutDownJewelryResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterPutDownTopstoneRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterPutDownTopstoneResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterPutOnAccessoryRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterPutOnAccessoryResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterPutOnFightSoulRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterPutOnFightSoulResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterPutOnJewelryRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterPutOnJewelryResponse : Extensible { }

    /// <summary>
    /// Extensible.AppendValue(instance, tag, value) lets a sender add fields without declaring
    /// them. On these memberless contracts, such appended fields are the entire message.
    /// </summary>
    [ProtoContract]
    public class C2SMasterPutOnTopstoneRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterPutOnTopstoneResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterTopstoneActiveRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterTopstoneActiveResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterTopstonePosInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterTopstonePosInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterUpgradeStoneRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterUpgradeStoneResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterWuXingLuLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterWuXingLuLevelUpResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterWuXingLuStarUpRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterWuXingLuStarUpResponse : Extensible { }

    [ProtoContract]
    public class C2SMasterWuXingLuStudyUpRequest : Extensible { }

    [ProtoContract]
    public class C2SMasterWuXingLuStudyUpResponse : Extensible { }

    /// <summary>
    /// Unlike its neighbours, this name has no Master part. Names never reach the wire, so this has
    /// no bearing on encoding or decoding.
    /// </summary>
    [ProtoContract]
    public class C2SPutOnRuneRequest : Extensible { }

    [ProtoContract]
    public class C2SPutOnRuneResponse : Extensible { }

    [ProtoContract]
    public class C2SRouseRequest : Extensible { }

    [ProtoContract]
    public class C2SRouseResponse : Extensible { }

    [ProtoContract]
    public class C2STitleActiveRequest : Extensible { }

    [ProtoContract]
    public class C2STitleActiveResponse : Extensible { }

    [ProtoContract]
    public class C2STitlePutOffRequest : Extensible { }

    [ProtoContract]
    public class C2STitlePutOffResponse : Extensible { }

    [ProtoContract]
    public class C2STitlePutOnRequest : Extensible { }

    [ProtoContract]
    public class C2STitlePutOnResponse : Extensible { }

    [ProtoContract]
    public class C2SUpgradeExpertInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SUpgradeExpertInfoResponse : Extensible { }

    /// <summary>
    /// Carries the S2C prefix although it sits among C2S contracts. Serialization depends only on
    /// the [ProtoContract] and [ProtoMember] attributes, not on the prefix.
    /// </summary>
    [ProtoContract]
    public class S2CMasterDesignationNtf : Extensible { }
}
