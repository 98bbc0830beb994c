/*
 * Allows a buff only when at least one of the ids listed in conditionParam is among the ids the
 * caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameData
{
	public partial class BuffCondition_PreBuff : BuffCondition
	{
		public override void Overwrite(BuffCondition other)
		{
			if (HasOverwrite(this))
				return;
			if(other is BuffCondition_PreBuff)
            {
				BuffCondition_PreBuff o = other as BuffCondition_PreBuff;

            }
			base.Overwrite(other);
			Overwrite_Custom(other);
		}
		
		public override bool CheckCanDoBuff(object param)
        {
            bool bCanDo = false;
            // Ids are separated by '|' and empty pieces are skipped, so "101||102" yields 101 and
            // 102. An empty conditionParam yields no ids, and the check then returns false.
            var paramStrs = conditionParam.Split('|');
            List<int> buffIds = new List<int>();
            foreach (var str in paramStrs)
            {
                if(!string.IsNullOrEmpty(str))
                {
                    buffIds.Add(int.Parse(str));
                }
            }
            // param is expected to be a List<int> of the ids to match against.
            var preIds = param as List<int>;
            foreach (var id in buffIds)
            {
                if(preIds.Contains(id))
                {
                    bCanDo = true;
                    break;
                }
            }
            return bCanDo;
        }
	}
}
