// A server data type GameData reads (CDesignationInfo.SetInfo): protobuf-net contract, fields numbered in declaration order.
using ProtoBuf;

namespace protocol
{
    [ProtoContract]
    public class DesignationInfo : Extensible
    {
        [ProtoMember(1)]
        public int status;
        [ProtoMember(2)]
        public long time;
        [ProtoMember(3)]
        public long expire_time;
    }
}
