/*
 * Plain packet classes of public fields for club requests and replies. Many replies carry an rlt
 * code with a matching text field, and several carry version numbers next to the data they
 * describe. Some classes add a ToString with labelled lines for logging.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Game.Data.ClubDef
{
    /// <summary>
    /// Carries only a name and notice; it is separate from the Club.CreateClub factory, which also
    /// takes a card count.
    /// </summary>
    public class CreateClub
    {
        public string name;
        public string notice;

        public CreateClub()
        { }

        public CreateClub(string name,string notice)
        {
            this.name = name;
            this.notice = notice;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("name:");
            sb.AppendLine(name);
            sb.Append("notice:");
            sb.AppendLine(notice);
            return sb.ToString();
        }
    }
    public class GetClubBasicInfo
    {
        public ulong cacherver;
        public int clubid;
    }
    public class GetClubPlayWay
    {
        public ulong playWayVer;
        public int clubid;
        /// <summary>
        /// Carries the play-way version together with the list it describes.
        /// </summary>
        public List<PlayWay> playWays;
    }
    /// <summary>
    /// Describes one edit to a club play way, with the rule to apply and the result fields for the
    /// reply.
    /// </summary>
    public class EditorWay
	{
		public int type;
		public int clubid;
		public int game_serid;
		public string playwayid;
		public int maxver;
		public DeskRule deskRule;
		public int rlt;
		public string rltStr;
	}
    public class EditorBasicInfo
    {
        public int clubid;
        public string notice;
        public int rlt;
        public string rltstr;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("俱乐部id:");
            sb.AppendLine(clubid.ToString());
            sb.Append("公告:");
            sb.AppendLine(notice);
            return sb.ToString();
        }
    }
    public class PayCard
    {
        public int clubid;
        public int cardCnt;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("俱乐部id:");
            sb.AppendLine(clubid.ToString());
            sb.Append("房卡数量:");
            sb.AppendLine(cardCnt.ToString());
            return sb.ToString();
        }
    }
    public class ClubMessage
    {
        public int id;
        public int style; //1 请求加入 2 邀请进入
        public int state; //0 待处理  1过期 2已处理
        public DateTime sendTime;
        public DateTime doTime;
        public int doman;
        public string domanname;
        public int reciveid;
        public int sendid;
        public string sendname;
        public string content;

        /// <summary>
        /// Maps states 0, 1 and 2 to their labels; any other value gives an empty string.
        /// </summary>
        public string GetStateName()
        {
            switch (state)
            {
                case 0:
                    return "待处理";
                case 1:
                    return "已过期";
                case 2:
                    return "处理完成";
                default:
                    return string.Empty;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("消息类型:");
            // Prints style as its raw number, not as a label.
            sb.AppendLine(style.ToString());
            sb.Append("消息内容:");
            sb.AppendLine(content);
            sb.Append("消息id:");
            sb.AppendLine(id.ToString());
            sb.Append("消息状态:");
            sb.AppendLine(GetStateName());
            sb.Append("发起时间:");
            sb.AppendLine(sendTime.ToString());
            sb.Append("处理时间:");
            sb.AppendLine(doTime.ToString());
            sb.Append("发送者名称:");
            sb.AppendLine(sendname);
            sb.Append("发送者id:");
            sb.AppendLine(sendid.ToString());
            sb.Append("处理者名称:");
            sb.AppendLine(domanname);
            sb.Append("处理者id");
            sb.AppendLine(doman.ToString());
            return sb.ToString();
        }
    }
    public class ColleMessage
    {
        public int clubid;
        public ulong msgVer;
        public List<ClubMessage> msgs;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("俱乐部id:");
            sb.AppendLine(clubid.ToString());
            sb.Append("消息版本:");
            sb.AppendLine(msgVer.ToString());
            sb.Append("消息数量");
            // msgs must be non-null here, or this line throws NullReferenceException.
            sb.AppendLine(msgs.Count.ToString());
            return sb.ToString();
        }
    }
    public class DoClubMessage
    {
        public int id;
        public int rlt;
        public string rltstr;
    }
    /// <summary>
    /// One page of club members; the nested ClubPlayer shadows Game.Data.ClubDef.ClubPlayer inside
    /// this class and pairs a user id and nickname with that user's per-club record.
    /// </summary>
    public class ClubPlayersPack
    {
        public int clubid;
        public int page;
        public int pagePlayerCnt;
        public int MaxPage;
        public int manCnt;
        public List<ClubPlayer> pls;
        public class ClubPlayer
        {
            public int userid;
            public string nickname;
            public playerofClub info;
        }
    }
    public class FightRecordsPk
    {
        public int style;//0:从从开始取   1：从大到小取
        public int lastCnt;
        public int clubid;
    }
    public class AllClubBasicInfo
    {
        /// <summary>
        /// Club entries serialize only their basic fields and basicVer, because Club marks its
        /// lists and other counters JsonIgnore.
        /// </summary>
        public List<Club> club;
    }
    public class JoinClubPk
    {
        public int clubid;
        public int rlt;
        public string rltString;
    }
    public class QuitClub
    {
        public int clubid;
        public int userid;
        public int sty;
        public int rlt;
        public string rltstr;
    }
    public class EditorClubPlayer
    {

        public int clubid;
        public int userid;
        public int inGmae;
        public int editorSty;
        public string remark;
        public int rlt;
        public string rltstr;
    }
    /// <summary>
    /// A second edit packet, with an integer way id where EditorWay uses a string play-way id.
    /// </summary>
    public class EditWay
	{
		public int sty;
		public int clubid;
		public int wayid;
		public int sergameid;
		public DeskRule dskRule;
	}
    public class ClubFightRecordPack
    {
        public int clubid;
        public ulong recordVer;
        public int startId;
        public List<FightScore> records;
    }
    /// <summary>
    /// Per-member counts for the club, each keyed by user id with a nickname and remark.
    /// </summary>
    public class ClubBigWinerPack
    {
        public int clubid;
        public int style;
        public List<BigWinerData> bws;
        public class BigWinerData
        {
            public int userid;
            public string nickname;
            public string remark;
            public int count;
        }
    }
    /// <summary>
    /// Groups a club's version counters so they can travel together in one packet.
    /// </summary>
    public class ClubVers
    {
        public int clubid;
        public ulong myPlayerVer;
        public ulong basicVer;
        public ulong playWayVer;
        public ulong fightRecordVer;
    }

}
