// The messages of C2SVipService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Every Vip request here has a same-named Response type, and none of the pairs declares a
    /// field. A reply built as a new response instance therefore serializes to zero bytes.
    /// </summary>
    [ProtoContract]
    public class C2SDailyCostInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SDailyCostInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SDailyCostRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SDailyCostRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SVipBuyBreakthroughRequest : Extensible { }

    [ProtoContract]
    public class C2SVipBuyBreakthroughResponse : Extensible { }

    [ProtoContract]
    public class C2SVipBuyFightSoulExpRequest : Extensible { }

    [ProtoContract]
    public class C2SVipBuyFightSoulExpResponse : Extensible { }

    [ProtoContract]
    public class C2SVipBuyGoldRequest : Extensible { }

    [ProtoContract]
    public class C2SVipBuyGoldResponse : Extensible { }

    [ProtoContract]
    public class C2SVipBuyThewRequest : Extensible { }

    [ProtoContract]
    public class C2SVipBuyThewResponse : Extensible { }

    [ProtoContract]
    public class C2SVipBuyVigorRequest : Extensible { }

    [ProtoContract]
    public class C2SVipBuyVigorResponse : Extensible { }

    [ProtoContract]
    public class C2SVipCardInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SVipCardInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SVipFirstCostRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SVipFirstCostRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SVipFirstMonthCardRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SVipFirstMonthCardRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SVipInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SVipInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SVipLevelRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SVipLevelRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SVipMonthCardRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SVipMonthCardRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SVipPayActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SVipPayActivityInfoResponse : Extensible { }

    [ProtoContract]
    public class C2SVipPayActivityRewardRequest : Extensible { }

    [ProtoContract]
    public class C2SVipPayActivityRewardResponse : Extensible { }

    [ProtoContract]
    public class C2SVipPayRankActivityInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SVipPayRankActivityInfoResponse : Extensible { }

    /// <summary>
    /// C2SVipPayRequest and C2SZoneVipPayRequest have identical empty layouts. Bytes written from
    /// one deserialize into the other without error, so the choice rests on the method number, not
    /// the payload.
    /// </summary>
    [ProtoContract]
    public class C2SVipPayRequest : Extensible { }

    [ProtoContract]
    public class C2SVipPayResponse : Extensible { }

    /// <summary>
    /// The RandPay confirm, give-up and turn-over pairs are three separate types with one wire
    /// form. A peer's extra fields survive a read and re-serialize through Extensible without being
    /// visible as members.
    /// </summary>
    [ProtoContract]
    public class C2SVipRandPayConfirmRequest : Extensible { }

    [ProtoContract]
    public class C2SVipRandPayConfirmResponse : Extensible { }

    [ProtoContract]
    public class C2SVipRandPayGiveUpRequest : Extensible { }

    [ProtoContract]
    public class C2SVipRandPayGiveUpResponse : Extensible { }

    [ProtoContract]
    public class C2SVipRandPayTurnOverRequest : Extensible { }

    [ProtoContract]
    public class C2SVipRandPayTurnOverResponse : Extensible { }

    [ProtoContract]
    public class C2SZoneVipPayRequest : Extensible { }

    [ProtoContract]
    public class C2SZoneVipPayResponse : Extensible { }

    /// <summary>
    /// The five S2CVip notifications declare nothing. A client receiving one gets a fresh instance
    /// plus whatever unknown fields the sender wrote.
    /// </summary>
    [ProtoContract]
    public class S2CVipCardInfoNtf : Extensible { }

    [ProtoContract]
    public class S2CVipPayOrderInfoNtf : Extensible { }

    [ProtoContract]
    public class S2CVipPayProductNtf : Extensible { }

    [ProtoContract]
    public class S2CVipRandPayAskNtf : Extensible { }

    [ProtoContract]
    public class S2CVipRandPayValNtf : Extensible { }
}
