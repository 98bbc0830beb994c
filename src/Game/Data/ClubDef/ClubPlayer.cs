/*
 * Tracks one user's clubs as two lists of per-club records, owned clubs in myClubs and joined
 * clubs in joinClubs, along with fight record ids and a version counter. CreatePlayer allocates
 * all three lists, and ToString needs them to be non-null. Lookups and removals search myClubs
 * before joinClubs, and only a successful removal increments ver.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Text;

namespace Game.Data.ClubDef
{
	public class ClubPlayer
	{
		public int userid;
		public List<int> fightRecordids;
		public string nickname;
		
		public List<playerofClub> myClubs;
		
		public List<playerofClub> joinClubs;
		
		public ulong ver = 1;
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("userid:");
            sb.AppendLine(userid.ToString());
            sb.Append("战斗记录数量:");
            sb.AppendLine(fightRecordids.Count.ToString());
            sb.Append("nickname:");
            sb.AppendLine(nickname);
            sb.Append("我的俱乐部数量:");
            sb.AppendLine(myClubs.Count.ToString());
            sb.Append("我加入的俱乐部数量:");
            sb.AppendLine(joinClubs.Count.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Objects built with new directly have null lists, so use this factory before calling
        /// ToString or the lookup methods.
        /// </summary>
        public static ClubPlayer CreatePlayer(int userid)
        {
            ClubPlayer cp = new ClubPlayer();
            cp.ver = 1;
            cp.userid = userid;
            cp.fightRecordids = new List<int>();
            cp.myClubs = new List<playerofClub>();
            cp.joinClubs = new List<playerofClub>();
            return cp;
        }

        /// <summary>
        /// Returns the first match, checking owned clubs before joined ones; null when the user has
        /// no record for clubid.
        /// </summary>
        public playerofClub GetPlayerofClub(int clubid)
        {
            int count = myClubs.Count;
            for (int i = 0; i < count; ++i)
            {
                if (myClubs[i].clubid == clubid)
                    return myClubs[i];
            }

            count = joinClubs.Count;
            for (int i = 0; i < count; ++i)
            {
                if (joinClubs[i].clubid == clubid)
                    return joinClubs[i];
            }
            return null;
        }

        /// <summary>
        /// Removes the first match in the same order as GetPlayerofClub; ver goes up only when a
        /// record is removed, and absence returns null.
        /// </summary>
        public playerofClub RemovePlayerOfClub(int clubid)
        {
            playerofClub pc=null;
            int count = myClubs.Count;
            for (int i = 0; i < count; ++i)
            {
                if (myClubs[i].clubid == clubid)
                {
                    pc = myClubs[i];
                    myClubs.RemoveAt(i);
                    ++ver;
                    return pc;
                }
            }

            count = joinClubs.Count;
            for (int i = 0; i < count; ++i)
            {
                if (joinClubs[i].clubid == clubid)
                {
                    pc = joinClubs[i];
                    joinClubs.RemoveAt(i);
                    ++ver;
                    return pc;
                }
            }
            return pc;
        }
		
	}
}
