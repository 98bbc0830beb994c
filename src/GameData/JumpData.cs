/*
 * Copies every row of the jump config table into a lookup keyed by that table's own key, then
 * answers queries by id. Initialize must run first: it clears and refills the lookup before
 * calling the base initializer. GetJumpDataById returns null for an id that was never loaded.
 */
using System.Collections.Generic;

namespace GameData
{
    public class JumpDataUnit
    {
        public int jumpId;
        public EJumpType type;
        public string param;
        public EJumpConditionType conditionType;
        public string conditionParam;
    }

    public class JumpData : StaticData
    {
        Dictionary<int, JumpDataUnit> dictAllJumpData = new Dictionary<int, JumpDataUnit>();

        public override bool Initialize()
        {
            ParseConfig();
            return base.Initialize();
        }

        void ParseConfig()
        {
            dictAllJumpData.Clear();

            var iter = tablemgr.Instance.g_oTblJumpConfig.m_hTblJumpConfig.GetEnumerator();

            while (iter.MoveNext())
            {
                var config = iter.Current.Value;
                var unit = new JumpDataUnit();
                unit.jumpId = config.m_nJumpId;
                // The casts are unchecked, so a number with no matching enum member is kept as an
                // unnamed enum value.
                unit.type = (EJumpType)config.m_nJumpType;
                unit.param = config.m_strJumpParam;
                unit.conditionType = (EJumpConditionType)config.m_nJumpConditionType;
                unit.conditionParam = config.m_strJumpConditionParam;
                // The key comes from the table entry's key, not from m_nJumpId, so the two can
                // differ; Add throws if a key repeats.
                dictAllJumpData.Add(iter.Current.Key, unit);
            }

            iter.Dispose();
        }

        public JumpDataUnit GetJumpDataById(int id)
        {
            JumpDataUnit unit = null;
            dictAllJumpData.TryGetValue(id, out unit);
            return unit;
        }
    }
}
