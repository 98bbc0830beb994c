/*
 * Turns the entity-group behavior table into a map from group type to a list of GroupBehaviorType
 * values and answers lookups from it. Initialize creates the map and parses the table once, then
 * clears the table reference.
 */
using System;
using System.Collections.Generic;
using Tableload;
using GFramework;

namespace GameData
{
    public class EntityGroupData : StaticData
    {
        Dictionary<int, List<GroupBehaviorType>> m_dictEntityGroup;
        public override bool Initialize()
        {
            m_dictEntityGroup = new Dictionary<int, List<GroupBehaviorType>>();
            
            ParseEntityGroupBehavior();
            return true;
        }

        public void ParseEntityGroupBehavior()
        {
            Dictionary<int, StrucCTblEntityGroupBehavior> dictBehavior =  tablemgr.Instance.g_oTblEntityGroupBehavior.m_hTblEntityGroupBehavior;
            foreach(KeyValuePair<int, StrucCTblEntityGroupBehavior> kv in dictBehavior)
            {
                StrucCTblEntityGroupBehavior tbl = kv.Value;

                String sourcestr = tbl.m_strGroupBehavior;
                // The column holds '|'-separated integers cast straight to the enum, so "1|3"
                // gives a two-item list. A piece that is not an integer makes int.Parse throw.
                string[] buhaviors = sourcestr.Split('|');
                List<GroupBehaviorType> list = new List<GroupBehaviorType>();
                for (int i = 0; i < buhaviors.Length; ++i)
                {
                    list.Add((GroupBehaviorType)int.Parse(buhaviors[i]));
                }
                // This is an indexer assignment, so a later row with the same group type replaces
                // the earlier list.
                m_dictEntityGroup[tbl.m_nGroupType] = list;
            }
            tablemgr.Instance.g_oTblEntityGroupBehavior = null;
        }

        public List<GroupBehaviorType> GetEntityGroupBehavior(int GroupType)
        {
            List<GroupBehaviorType> res = null;
            // A missing group type is logged as an error, and the method returns null.
            if(!m_dictEntityGroup.TryGetValue(GroupType, out res))
            {
                LSLog.LogError("not find group type" + GroupType);
            }

            return res;
        }
        public override void Finalized()
        {
        }
    }


}
