/*
 * Holds one user's membership in one club: join time, position, inGame flag and remark. The
 * factory stamps joinTime with local time, sets inGame to 1 and starts with an empty remark.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace Game.Data.ClubDef
{
    public class playerofClub
    {
		public int clubid;
		
		public DateTime joinTime;
		
		public int position;
		
		public int inGame;
		
		public string remark;
		
		public string GetPositionStr()
		{
		    string pstr=string.Empty;
			
			// Position 0 and 5 get labels; 1 and any other value return an empty string.
			switch(position)
			{
			   case 0:
			   pstr="会长";
				   break;
			   case 1:
				   break;
		       case 5:
			   pstr="成员";
				   break;
			}
		
		  return pstr;
		}
		

	
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("clubid:");
            sb.AppendLine(this.clubid.ToString());
            sb.Append("入会时间:");
            sb.AppendLine(this.joinTime.ToString());
            sb.Append("职位:");
            sb.AppendLine(this.position.ToString());
            sb.Append("是否允许进入游戏:");
            sb.AppendLine(this.inGame.ToString());
            sb.Append("备注:");
            sb.AppendLine(this.remark);
            return sb.ToString();
        }

        public static playerofClub CreatePlayerOfClub(int clubid, int position)
		{
			return new playerofClub()
		{
			clubid = clubid,
			joinTime = DateTime.Now,
			position =position,
			inGame = 1,
			remark =string.Empty,
		};
		}
    }
}
