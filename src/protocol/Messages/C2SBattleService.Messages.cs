// The messages of C2SBattleService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class C2SBattleGetScoreRequest : Extensible { }

    [ProtoContract]
    public class C2SBattleGetScoreResponse : Extensible { }

    [ProtoContract]
    public class C2SBattleGiveUpRequest : Extensible { }

    [ProtoContract]
    public class C2SBattleGiveUpResponse : Extensible { }
}
