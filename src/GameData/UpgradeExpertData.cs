/*
 * Stores one type and level entry with two description strings; the constructor creates empty
 * condition and attribute collections so neither starts null.
 */
using System.Collections.Generic;

namespace GameData
{
    public class UpgradeExpertData
    {
        public int nType;
        public int nLevel;
        public string strDesc0;
        public string strDesc1;
        public List<ConditionStrcut> conditionList;
        public Dictionary<int, int> attrDict;

        public UpgradeExpertData()
        {
            conditionList = new List<ConditionStrcut>();
            attrDict = new Dictionary<int, int>();
        }
    }
}
