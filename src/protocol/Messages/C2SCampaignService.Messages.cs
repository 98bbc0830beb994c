// The messages of C2SCampaignService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Declares protobuf-net contracts for campaign requests and responses. None has members of its
    /// own, so the Extensible base keeps every incoming field as extension data and reserializes it
    /// as received. Most types pair up by a shared stem ending in Request and Response. One pair
    /// breaks the prefix pattern: the deluxe fund purchase request is CampaignFundBuyDeluxeRequest
    /// without C2S and is declared last, while its response keeps the C2S prefix, so anything that
    /// forms a type name by adding C2S to a stem will not reach that request.
    /// </summary>
    [ProtoContract]
    public class C2SCampaignChallengeInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignChallengeInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignChallengeLevelRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignChallengeLevelRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignChallengeMissionRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignChallengeMissionRewardResponse : Extensible { }

    /// <summary>
    /// Paired with CampaignFundBuyDeluxeRequest at the end of this file, which lacks the C2S
    /// prefix; protobuf-net never writes class names, so the bytes are unaffected.
    /// </summary>
    [ProtoContract]
    public class C2SCampaignFundBuyDeluxeResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignFundInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignFundInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignFundRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignFundRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignLoginInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignLoginInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignLoginRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignLoginRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignOnlineInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignOnlineInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignOnlineRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignOnlineRewardResponse : Extensible { }

    /// <summary>
    /// A field number absent from the extension data reads back as absent, not as zero; a sent zero
    /// and an unsent field can only be told apart through Extensible.TryGetValue.
    /// </summary>
    [ProtoContract]
    public class C2SCampaignRankInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignRankInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignRankRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignRankRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignRankTopInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignRankTopInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignScheduleRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignScheduleResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignStoreConfRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignStoreConfResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignTaskInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignTaskInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignTaskRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignTaskRewardResponse : Extensible { }

    /// <summary>
    /// Serializing a received instance writes the stored extension bytes back, so forwarding or
    /// logging the message keeps fields this class does not declare.
    /// </summary>
    [ProtoContract]
    public class C2SCampaignTurnDrawRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignTurnDrawResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignTurnInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignTurnInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SCampaignTurnRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SCampaignTurnRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SGetCampaignNumRequest : Extensible { }

    [ProtoContract]
    public class C2SGetCampaignNumResponse : Extensible { }

    /// <summary>
    /// Declared without the C2S prefix that every other type in this file carries; its response is
    /// C2SCampaignFundBuyDeluxeResponse above.
    /// </summary>
    [ProtoContract]
    public class CampaignFundBuyDeluxeRequest : Extensible { }
}
