// The messages of C2SGuideService: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// Defines the guide contracts; two of them declare typed fields, and the rest keep any data in
    /// Extensible storage.
    /// </summary>
    [ProtoContract]
    public class C2SFinishGuideRequest : Extensible
    {
        /// <summary>
        /// Written as tag byte 0x08 followed by a varint, so guide_id 5 encodes as 08 05; a value
        /// of 0 is not written at all.
        /// </summary>
        [ProtoMember(1)]
        public int guide_id;
    }

    [ProtoContract]
    public class C2SFinishGuideResponse : Extensible { }

    [ProtoContract]
    public class C2SGuideChangeSettingsRequest : Extensible { }

    [ProtoContract]
    public class C2SGuideChangeSettingsResponse : Extensible { }

    [ProtoContract]
    public class C2SGuideInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuideInfoResponse : Extensible
    {
        /// <summary>
        /// Each GuideInfo is written as its own tag-1 length-delimited entry. An empty list writes
        /// nothing, and because of the initializer it decodes back as an empty list rather than
        /// null.
        /// </summary>
        [ProtoMember(1)]
        public List<GuideInfo> response = new List<GuideInfo>();
    }

    [ProtoContract]
    public class C2SGuideSettingsInfoRequest : Extensible { }

    [ProtoContract]
    public class C2SGuideSettingsInfoResponse : Extensible { }
}
