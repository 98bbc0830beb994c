using System.Collections.Generic;

namespace GameData
{
    /// <summary>
    /// 引导触发检查条件: a condition type with its parameters as written in the table
    /// ("3;10;20" gives type 3 and params "10", "20").
    /// </summary>
    public class GuideTriCheckData
    {
        public int iType;
        public List<string> Param;
    }
}
