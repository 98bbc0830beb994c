/*
 * Holds a replay as an ordered list of entries, each a type number with a string payload.
 */
using System.Collections.Generic;

namespace Game.Data
{
    /// <summary>
    /// 战局重播数据
    /// </summary>
    public class FightData
    {
        public List<fightdataone> fightPack=new List<fightdataone>();
    }

    /// <summary>
    /// 眼下写段code中
    /// </summary>
    public class fightdataone
    {
        public int lx;
        public string data;
    }
}
