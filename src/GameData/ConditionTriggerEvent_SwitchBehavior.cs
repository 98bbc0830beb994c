/*
 * Condition event that carries a switchBehavior string in addition to the base event type.
 */
using System;
using GFramework;

namespace GameData
{
	public partial class ConditionTriggerEvent_SwitchBehavior : ConditionTriggerEvent
	{
		public String switchBehavior;
		public override void Overwrite(ConditionTriggerEvent other)
		{
			if (OverwriteManager.HasOverwrite(this))
				return;
			// switchBehavior is copied only when other is the same subtype; for any other event,
			// only the base event type is copied.
			if(other is ConditionTriggerEvent_SwitchBehavior)
			{
				ConditionTriggerEvent_SwitchBehavior o = other as ConditionTriggerEvent_SwitchBehavior;
				switchBehavior                 = o.switchBehavior                 ;
				
			}
			base.Overwrite(other);
			Overwrite_Custom(other);
		}
	}
}
