/*
 * Logic-free Moba settings holders: fight-time limit, MVP grade weights and revive times; mvpGrade
 * and reviveTime start null.
 */
using System.Collections.Generic;

namespace GameData
{
	public class Moba_mvp_grade{
		public float  base_score = 0.0f;
		public float  kd_ratio = 0.0f;
		public float  destoryTower_ratio = 0.0f;
		public float  dead_base_ratio = 0.0f;
    }
	public class MobaConfigData
	{
        public int maxFightTime = 0;
        public Moba_mvp_grade mvpGrade;
        public List<int>    reviveTime;
    }

}
