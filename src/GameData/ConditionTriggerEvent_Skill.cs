/*
 * Condition event that carries a skill id in addition to the base event type.
 */
using System;
using GFramework;

namespace GameData
{
	public partial class ConditionTriggerEvent_Skill : ConditionTriggerEvent
	{
		public Int32   skillId;
		public override void Overwrite(ConditionTriggerEvent other)
		{
			if (OverwriteManager.HasOverwrite(this))
				return;
			// skillId is copied only when other is also a skill event; the base Overwrite then
			// copies the event type in either case.
			if(other is ConditionTriggerEvent_Skill)
			{
				ConditionTriggerEvent_Skill o = other as ConditionTriggerEvent_Skill;
				skillId                        = o.skillId                        ;
				
			}
			base.Overwrite(other);
			Overwrite_Custom(other);
		}
	}
}
