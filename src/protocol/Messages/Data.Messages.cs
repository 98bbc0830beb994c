// Nested data types the messages and GameData use: protobuf-net contracts, fields numbered in declaration order.
using System.Collections.Generic;
using ProtoBuf;

namespace protocol
{
    /// <summary>
    /// GameServer's GuideService fills one entry per key of its finished map, with count set to how
    /// many FinishGuide calls carried that id. Two calls with guide_id 5 come back as {guide_id 5,
    /// count 2}.
    /// </summary>
    [ProtoContract]
    public class GuideInfo : Extensible
    {
        [ProtoMember(1)]
        public int guide_id;
        [ProtoMember(2)]
        public int count;
    }

    /// <summary>
    /// Members are numbered 1 to 13. Changing a ProtoMember number makes bytes written with the old
    /// number land in extension data instead of the member.
    /// </summary>
    [ProtoContract]
    public class GateItemInfo : Extensible
    {
        [ProtoMember(1)]
        public int item_id;
        /// <summary>
        /// A long, so ids beyond the int range round-trip. A negative value takes the full ten-byte
        /// varint under protobuf-net's default encoding.
        /// </summary>
        [ProtoMember(2)]
        public long item_guid;
        [ProtoMember(3)]
        public int count;
        [ProtoMember(4)]
        public int pcount;
        [ProtoMember(5)]
        public long status;
        [ProtoMember(6)]
        public int level;
        [ProtoMember(7)]
        public int star_level;
        [ProtoMember(8)]
        public int exp;
        [ProtoMember(9)]
        public int time_limit;
        /// <summary>
        /// is_forever and is_new are held as int, not bool, so any integer value round-trips, where
        /// a bool member would carry only true or false.
        /// </summary>
        [ProtoMember(10)]
        public int is_forever;
        [ProtoMember(11)]
        public int is_new;
        /// <summary>
        /// Both lists are created by their initializers, and protobuf-net runs the constructor by
        /// default. After a read they are empty rather than null when the field is absent, and
        /// repeated entries are appended in wire order.
        /// </summary>
        [ProtoMember(12)]
        public List<ItemEffInfo> effs = new List<ItemEffInfo>();
        [ProtoMember(13)]
        public List<GateItemProp> prop_list = new List<GateItemProp>();
    }

    [ProtoContract]
    public class GateItemProp : Extensible
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public int value;
    }

    [ProtoContract]
    public class ItemEffInfo : Extensible
    {
        [ProtoMember(1)]
        public int item_eff_id;
        [ProtoMember(2)]
        public int item_lvl;
    }

    [ProtoContract]
    public class DropItem : Extensible
    {
        [ProtoMember(1)]
        public int pid;
        [ProtoMember(2)]
        public int template_id;
        [ProtoMember(3)]
        public int count;
        [ProtoMember(4)]
        public int pos;
    }

    /// <summary>
    /// A single repeated field. An empty list writes no bytes, so a PrizeInfo with no items and a
    /// new one look the same on the wire.
    /// </summary>
    [ProtoContract]
    public class PrizeInfo : Extensible
    {
        [ProtoMember(1)]
        public List<PrizeShowItem> prize_show_item = new List<PrizeShowItem>();
    }

    [ProtoContract]
    public class PrizeShowItem : Extensible
    {
        [ProtoMember(1)]
        public int item_id;
        [ProtoMember(2)]
        public int count;
    }

    [ProtoContract]
    public class ProgressRewardInfo : Extensible
    {
        [ProtoMember(1)]
        public int index;
        [ProtoMember(2)]
        public int has_get;
    }

    /// <summary>
    /// MythicInfo, MythicScoreInfo and TeamScoreInfo declare no members. Whatever a peer sends in
    /// them is kept only as Extensible extension data.
    /// </summary>
    [ProtoContract]
    public class MythicInfo : Extensible { }

    [ProtoContract]
    public class MythicScoreInfo : Extensible { }

    [ProtoContract]
    public class TeamScoreInfo : Extensible { }

    [ProtoContract]
    public class GroupReward : Extensible
    {
        [ProtoMember(1)]
        public int index;
        [ProtoMember(2)]
        public int level;
    }

    /// <summary>
    /// three_star_reward_received is a bool, and false is written as nothing. A level that has not
    /// received the reward costs no bytes for that field.
    /// </summary>
    [ProtoContract]
    public class LevelCopy : Extensible
    {
        [ProtoMember(1)]
        public int level;
        [ProtoMember(2)]
        public int star;
        [ProtoMember(3)]
        public int times;
        [ProtoMember(4)]
        public int reset_times;
        [ProtoMember(5)]
        public bool three_star_reward_received;
    }

    /// <summary>
    /// level_info has no initializer, so it stays null when field 2 is absent. level_infos, by
    /// contrast, always holds a list, so only the single member needs a null check.
    /// </summary>
    [ProtoContract]
    public class PropertyCopy : Extensible
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public LevelCopy level_info;
        [ProtoMember(3)]
        public List<LevelCopy> level_infos = new List<LevelCopy>();
    }

    /// <summary>
    /// Nesting runs PlayerCopyInfo to PropertyCopy to LevelCopy. Each level is written as a
    /// length-delimited sub-message inside copy_items, and copy_reward_drawed is a separate list of
    /// GroupReward index and level pairs.
    /// </summary>
    [ProtoContract]
    public class PlayerCopyInfo : Extensible
    {
        [ProtoMember(1)]
        public int groupid;
        [ProtoMember(2)]
        public int open_count;
        [ProtoMember(3)]
        public List<GroupReward> copy_reward_drawed = new List<GroupReward>();
        [ProtoMember(4)]
        public List<PropertyCopy> copy_items = new List<PropertyCopy>();
    }

    /// <summary>
    /// NightmareTeamCopyInfo and EliteTeamCopyInfo use the same five numbers and types. Bytes
    /// written from one read field by field into the other, and the same holds for the two Info
    /// wrappers.
    /// </summary>
    [ProtoContract]
    public class NightmareTeamCopyInfo : Extensible
    {
        [ProtoMember(1)]
        public int copy_id;
        [ProtoMember(2)]
        public int star;
        [ProtoMember(3)]
        public int battle_times;
        [ProtoMember(4)]
        public int reset_times;
        [ProtoMember(5)]
        public bool three_star_reward_received;
    }

    [ProtoContract]
    public class NightmareTeamInfo : Extensible
    {
        [ProtoMember(1)]
        public int group_id;
        [ProtoMember(2)]
        public int open_count;
        [ProtoMember(3)]
        public List<NightmareTeamCopyInfo> copy_info = new List<NightmareTeamCopyInfo>();
    }

    [ProtoContract]
    public class EliteTeamCopyInfo : Extensible
    {
        [ProtoMember(1)]
        public int copy_id;
        [ProtoMember(2)]
        public int star;
        [ProtoMember(3)]
        public int battle_times;
        [ProtoMember(4)]
        public int reset_times;
        [ProtoMember(5)]
        public bool three_star_reward_received;
    }

    [ProtoContract]
    public class EliteTeamInfo : Extensible
    {
        [ProtoMember(1)]
        public int group_id;
        [ProtoMember(2)]
        public int open_count;
        [ProtoMember(3)]
        public List<EliteTeamCopyInfo> copy_info = new List<EliteTeamCopyInfo>();
    }

    /// <summary>
    /// rewards holds one ProgressRewardInfo per index, with has_get held as an int. GuildGroupInfo
    /// groups these by its own id in copy_list.
    /// </summary>
    [ProtoContract]
    public class GuildCopyInfo : Extensible
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public int progress;
        [ProtoMember(3)]
        public int day_progress;
        [ProtoMember(4)]
        public bool is_loop;
        [ProtoMember(5)]
        public List<ProgressRewardInfo> rewards = new List<ProgressRewardInfo>();
    }

    [ProtoContract]
    public class GuildGroupInfo : Extensible
    {
        [ProtoMember(1)]
        public int id;
        [ProtoMember(2)]
        public List<GuildCopyInfo> copy_list = new List<GuildCopyInfo>();
    }

    /// <summary>
    /// next_pk_time and next_refresh_time are longs and async_times and buy_times ints. When a
    /// value is zero, the field is absent from the bytes and reads back as zero.
    /// </summary>
    [ProtoContract]
    public class AsyncInfo : Extensible
    {
        [ProtoMember(1)]
        public int async_times;
        [ProtoMember(2)]
        public int buy_times;
        [ProtoMember(3)]
        public long next_pk_time;
        [ProtoMember(4)]
        public long next_refresh_time;
        [ProtoMember(5)]
        public int async_rank;
    }

    /// <summary>
    /// AsyncPlayer carries master, left and right entities, each with its fashion and star, under
    /// numbers 6 to 14. AsyncReport holds the same entity groups without fashion and under
    /// different numbers, so neither can be read as the other.
    /// </summary>
    [ProtoContract]
    public class AsyncPlayer : Extensible
    {
        [ProtoMember(1)]
        public long player_id;
        [ProtoMember(2)]
        public int level;
        [ProtoMember(3)]
        public string name;
        [ProtoMember(4)]
        public int head_icon;
        [ProtoMember(5)]
        public int fight;
        [ProtoMember(6)]
        public int master_entity;
        [ProtoMember(7)]
        public int master_entity_fashion;
        [ProtoMember(8)]
        public int master_entity_star;
        [ProtoMember(9)]
        public int left_entity;
        [ProtoMember(10)]
        public int left_entity_fashion;
        [ProtoMember(11)]
        public int left_entity_star;
        [ProtoMember(12)]
        public int right_entity;
        [ProtoMember(13)]
        public int right_entity_fashion;
        [ProtoMember(14)]
        public int right_entity_star;
        [ProtoMember(15)]
        public int rouse;
        [ProtoMember(16)]
        public int breakthrough;
        [ProtoMember(17)]
        public int rank;
    }

    [ProtoContract]
    public class AsyncReport : Extensible
    {
        [ProtoMember(1)]
        public long player_id;
        [ProtoMember(2)]
        public int level;
        [ProtoMember(3)]
        public string name;
        [ProtoMember(4)]
        public int fight;
        [ProtoMember(5)]
        public int master_entity;
        [ProtoMember(6)]
        public int master_entity_star;
        [ProtoMember(7)]
        public int left_entity;
        [ProtoMember(8)]
        public int left_entity_star;
        [ProtoMember(9)]
        public int right_entity;
        [ProtoMember(10)]
        public int right_entity_star;
        [ProtoMember(11)]
        public int rouse;
        [ProtoMember(12)]
        public int breakthrough;
        [ProtoMember(13)]
        public long battle_time;
        [ProtoMember(14)]
        public int method;
        [ProtoMember(15)]
        public bool result;
        [ProtoMember(16)]
        public int change_rank;
    }

    /// <summary>
    /// InvadeBuddyInfo has no members. Each entry in InvadeItem.buddys is still written as a tag
    /// and a zero length, so the number of entries survives a round trip.
    /// </summary>
    [ProtoContract]
    public class InvadeBuddyInfo : Extensible { }

    [ProtoContract]
    public class InvadeItem : Extensible
    {
        [ProtoMember(1)]
        public int copy_id;
        [ProtoMember(2)]
        public int span_time;
        [ProtoMember(3)]
        public long start_time;
        /// <summary>
        /// InvadeCopyState declares no named values, so this member defaults to the unnamed value
        /// 0.
        /// </summary>
        [ProtoMember(4)]
        public InvadeCopyState state;
        [ProtoMember(5)]
        public List<InvadeBuddyInfo> buddys = new List<InvadeBuddyInfo>();
    }

    /// <summary>
    /// int_val and str_val are both present on every value. A null str_val is not written and reads
    /// back as null, not as an empty string.
    /// </summary>
    [ProtoContract]
    public class HotMiscValue : Extensible
    {
        [ProtoMember(1)]
        public int misc_id;
        [ProtoMember(2)]
        public int int_val;
        [ProtoMember(3)]
        public string str_val;
    }

    [ProtoContract]
    public class PlayerSeedData : Extensible { }

    [ProtoContract]
    public class BattleSeedData : Extensible { }

    [ProtoContract]
    public class BattlePropItem : Extensible { }

    [ProtoContract]
    public class BuddyBuff : Extensible { }

    [ProtoContract]
    public class MasterShowInfo : Extensible
    {
        [ProtoMember(1)]
        public int image;
    }

    [ProtoContract]
    public class AccessoryInfo : Extensible { }

    [ProtoContract]
    public class SyncCommonData : Extensible { }

    /// <summary>
    /// Floats are written as fixed 32-bit values, so each nonzero coordinate costs five bytes with
    /// its tag. For example, (1, 0, 2) takes ten bytes, because the zero y is omitted.
    /// </summary>
    [ProtoContract]
    public class Vect3 : Extensible
    {
        [ProtoMember(1)]
        public float x;
        [ProtoMember(2)]
        public float y;
        [ProtoMember(3)]
        public float z;
    }

    /// <summary>
    /// An enum with no members and no ProtoContract attribute. Its values are plain integers, and
    /// InvadeItem.state holds one.
    /// </summary>
    public enum InvadeCopyState
    {
    }
}
