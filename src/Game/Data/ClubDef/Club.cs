/*
 * Holds one club's data: basic fields, a member id list, play ways and fight records, plus four
 * version counters. Only the basic fields and basicVer go to JSON, because the lists and the other
 * counters are marked JsonIgnore. CreateClub calls Init so that every counter starts at 1.
 * AddPlayer and RemovePlayer keep mancnt in step with mansid. GetBasicInfo returns a fresh copy
 * that carries only the serializable basic fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Text;



namespace Game.Data.ClubDef
{
    public class Club
    {
        /// <summary>
        /// Starting value for wayVer in every new instance.
        /// </summary>
        public const int allServerVer = 1;

        /// <summary>
        /// The msgVer, playWayVer and fightRecordVer counters are left out of JSON, so a
        /// deserialized club has them at 0 until Init or other code sets them.
        /// </summary>
        [JsonIgnore]
        public ulong msgVer;
        [JsonIgnore]
        public ulong playWayVer;
        [JsonIgnore]
        public ulong fightRecordVer;

        public ulong basicVer;

        public int id;
        public string clubname;
        public string leadername;
        public string notice;
        public int card;
        /// <summary>
        /// Serialized even though mansid is not, so the member count survives a JSON round trip
        /// while the member list does not.
        /// </summary>
        public int mancnt;
        public DateTime createTime;

        [JsonIgnore]
        public int wayVer = allServerVer;

        [JsonIgnore]
        public List<int> mansid= new List<int>();

        [JsonIgnore]
        public List<PlayWay> ways= new List<PlayWay>();

        [JsonIgnore]
        public List<FightScore> fightRecords= new List<FightScore>();

        //初始化函数直接初始化版本号为1
        public void Init()
        {
            basicVer = 1;
            msgVer = 1;
            playWayVer = 1;
            fightRecordVer = 1;
        }
        
        /// <summary>
        /// Linear scan comparing weiyima with string equality; returns the first match, or null
        /// when no way has that id.
        /// </summary>
        public PlayWay FindPlayWay(string wayid)
        {
            int size = ways.Count;
            for (int i = 0; i < size; i++)
            {
                if (ways[i].weiyima == wayid)
                {
                    return ways[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first matching way and returns straight after RemoveAt, so the size
        /// cached before the loop is never used past the removal.
        /// </summary>
        public bool RemovePlayWay(string wayid)
        {
            int size = ways.Count;
            for (int i = 0; i < size; i++)
            {
                if (ways[i].weiyima == wayid)
                {
                    ways.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the list position of the replaced way; the new way's own weiyima is not compared
        /// with wayid.
        /// </summary>
        public bool ReplacePlayWay(string wayid, PlayWay way)
        {
            int size = ways.Count;
            for (int i = 0; i < size; i++)
            {
                if (ways[i].weiyima == wayid)
                {
                    ways[i] = way;
                    return true;
                }
            }
            return false;
        }

        public bool isContain(int userid)
        {
            int size = mansid.Count;
            for (int i = 0; i < size; i++)
            {
                if (mansid[i] == userid)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A duplicate id returns false and changes neither mansid nor mancnt.
        /// </summary>
        public bool AddPlayer(int userid)
        {
            if (isContain(userid))
                return false;
            else
            {
                mansid.Add(userid);
                ++mancnt;
                return true;
            }
        }

        public bool RemovePlayer(int userid)
        {
            // List.Remove drops the first occurrence only; mancnt goes down only when something
            // was removed.
            bool v= mansid.Remove(userid);
			if(v)
				--mancnt;
			return v;
        }


        /// <summary>
        /// The new Club's field initializers allocate fresh lists; mansid and ways are then set to
        /// null so the copy carries basic fields only, while its other version counters stay 0.
        /// </summary>
        public Club GetBasicInfo()
        {
            Club club = new Club();
            club.basicVer = this.basicVer;
            club.id = this.id;
            club.card = this.card;
            club.clubname = this.clubname;
            club.leadername = this.leadername;
            club.notice = this.notice;
            club.card = this.card;
            club.mancnt = this.mancnt;
            club.createTime = this.createTime;
            club.mansid = null;
            club.ways = null;
            return club;
        }


        /// <summary>
        /// Leaves id and createTime at their defaults for the caller to fill; leadername starts
        /// empty.
        /// </summary>
        public static Club CreateClub(string clubname, string notice,int cardcnt)
        {
            Club club = new Club();
            club.Init();
            club.clubname = clubname;
			club.notice=notice;
			club.leadername = string.Empty;
            club.card = cardcnt;
            return club;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("basicVer:");
            sb.AppendLine(basicVer.ToString());
            sb.Append("clubid:");
            sb.AppendLine(id.ToString());
            sb.Append("clubname:");
            sb.AppendLine(clubname);
            sb.Append("会长:");
            sb.AppendLine(leadername);
            sb.Append("公告:");
            sb.AppendLine(notice);
            sb.Append("房卡数量:");
            sb.AppendLine(card.ToString());
            sb.Append("玩家数量:");
            sb.AppendLine(mancnt.ToString());
            sb.Append("创建时间:");
            sb.AppendLine(createTime.ToString());
            // Each play way follows a heading line with its zero-based index.
            int count= ways.Count;
            for (int i = 0; i < count; ++i)
            {
                sb.AppendLine("玩法:" + i);
                sb.Append(ways[i].ToString());
            }
            return sb.ToString();
        }

    }
}
