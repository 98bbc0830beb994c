// A server data type GameData reads (HeaderData.UpdateItemData): protobuf-net contract, fields numbered in declaration order.
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class ItemInfo : Extensible
    {
        [ProtoMember(1)]
        public long item_guid;
        [ProtoMember(2)]
        public int template_id;
        [ProtoMember(3)]
        public long count;
        [ProtoMember(4)]
        public int end_timestamp;
    }
}
