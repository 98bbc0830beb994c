// Messages used by more than one service: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class S2CBagItemsChangesNtf : Extensible { }
}
