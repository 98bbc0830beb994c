// The messages of C2SFowardService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class S2CInRoomChgGateItemNtf : Extensible { }

    [ProtoContract]
    public class S2CInRoomPutBuddyNtf : Extensible { }
}
