/*
 * Holds one trigger rule (a type, an integer parameter, a comparison flag and a list of condition
 * events) and copies another instance's values into this one through Overwrite, which ends with
 * Overwrite_Custom.
 */
using System;
using System.Collections.Generic;
using GFramework;

namespace GameData
{
	public partial class ActionTriggerData : ISnapshotData
	{
		public Int32   nTriType;
		public Int32   fParam;
		public Boolean bIsMoreThen;
		public List<ConditionTriggerEvent> actions;
		public virtual void Overwrite(ActionTriggerData other)
		{
			if (OverwriteManager.HasOverwrite(this))
				return;
			nTriType                       = other.nTriType                       ;
			fParam                         = other.fParam                         ;
			bIsMoreThen                    = other.bIsMoreThen                    ;
			if (other.actions == null)
			{
				actions = null;
			}
			else
			{
				// Keeps the existing list object when there is one, so actions never ends up
				// referencing other.actions itself.
				if (actions == null) actions = new List<ConditionTriggerEvent>();
				actions.Overwrite(other.actions);
			}

			Overwrite_Custom(other);
		}
	}
}
