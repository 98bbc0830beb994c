/*
 * One club play way, found by its weiyima string in Club's lookup, remove and replace methods.
 */
using System;
namespace Game.Data.ClubDef
{  
	public class PlayWay
	{
		public int enable;
		public string weiyima;
		public int ver;
		public int sergameid;
		public int deskcnt;
		public int playerCnt;//玩家数量
		public int Clubid;
		public DeskRule dskrule;
		public DateTime editorTime;
        public override string ToString()
        {
            // Leaves out enable and editorTime.
            return string.Format("[PlayWay Weiyima={0}, Ver={1}, Sergameid={2}, Deskcnt={3}, PlayerCnt={4}, Clubid={5}, Dskrule={6}]",
                 weiyima, ver,sergameid, deskcnt,playerCnt,Clubid, dskrule);
        }
	}
}
