// The messages of C2SGmService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Holds the contracts named for GM operations, each a member-less protobuf-net class deriving
    /// from Extensible, mostly in Request/Response name pairs. With no [ProtoMember] declared, any
    /// field a peer sends lands in extension storage instead of being dropped, and a later
    /// serialize of the same object emits those fields again unchanged.
    /// </summary>
    [ProtoContract]
    public class C2SGmAddExpRequest : Extensible { }

    [ProtoContract]
    public class C2SGmAddExpResponse : Extensible { }

    [ProtoContract]
    public class C2SGmAddGradeRequest : Extensible { }

    [ProtoContract]
    public class C2SGmAddGradeResponse : Extensible { }

    [ProtoContract]
    public class C2SGmAddItemRequest : Extensible { }

    [ProtoContract]
    public class C2SGmAddItemResponse : Extensible { }

    [ProtoContract]
    public class C2SGmBuddyLevelUpRequest : Extensible { }

    [ProtoContract]
    public class C2SGmBuddyLevelUpResponse : Extensible { }

    [ProtoContract]
    public class C2SGmChangeRequest : Extensible { }

    [ProtoContract]
    public class C2SGmChangeResponse : Extensible { }

    [ProtoContract]
    public class C2SGmClearParkourCoolingRequest : Extensible { }

    [ProtoContract]
    public class C2SGmClearParkourCoolingResponse : Extensible { }

    /// <summary>
    /// If a typed field is added here, marking it [ProtoMember(1)] makes incoming field 1 bind to
    /// that member instead of to extension storage. Peers see the number, not the member name, so
    /// an existing number must not be reused for a different type.
    /// </summary>
    [ProtoContract]
    public class C2SGmCmdRequest : Extensible { }

    [ProtoContract]
    public class C2SGmCmdResponse : Extensible { }

    [ProtoContract]
    public class C2SGmDressSuperEquipRequest : Extensible { }

    [ProtoContract]
    public class C2SGmDressSuperEquipResponse : Extensible { }

    [ProtoContract]
    public class C2SGmFinishCopyRequest : Extensible { }

    [ProtoContract]
    public class C2SGmFinishCopyResponse : Extensible { }

    [ProtoContract]
    public class C2SGmGoMapRequest : Extensible { }

    [ProtoContract]
    public class C2SGmGoMapResponse : Extensible { }

    [ProtoContract]
    public class C2SGmGuildPreRankRequest : Extensible { }

    [ProtoContract]
    public class C2SGmGuildPreRankResponse : Extensible { }

    [ProtoContract]
    public class C2SGmGuildTopEightMemberOffBoardRequest : Extensible { }

    [ProtoContract]
    public class C2SGmGuildTopEightMemberOffBoardResponse : Extensible { }

    [ProtoContract]
    public class C2SGmGuildTopEightMemberOnBoardRequest : Extensible { }

    [ProtoContract]
    public class C2SGmGuildTopEightMemberOnBoardResponse : Extensible { }

    [ProtoContract]
    public class C2SGmOnekeyDevelopRequest : Extensible { }

    [ProtoContract]
    public class C2SGmOnekeyDevelopResponse : Extensible { }

    /// <summary>
    /// Protobuf-net creates these objects through the implicit public parameterless constructor.
    /// Adding only a constructor with parameters would stop this type from deserializing unless the
    /// contract is set to skip constructors.
    /// </summary>
    [ProtoContract]
    public class C2SGmSendCommonMailRequest : Extensible { }

    [ProtoContract]
    public class C2SGmSendCommonMailResponse : Extensible { }

    [ProtoContract]
    public class C2SGmSendMailRequest : Extensible { }

    [ProtoContract]
    public class C2SGmSendMailResponse : Extensible { }

    [ProtoContract]
    public class C2SGmSendNoticeRequest : Extensible { }

    [ProtoContract]
    public class C2SGmSendNoticeResponse : Extensible { }
}
