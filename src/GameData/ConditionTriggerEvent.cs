/*
 * Base condition event that holds only its event type; subclasses override Overwrite to copy their
 * own fields and then call this one.
 */
using GFramework;

namespace GameData
{
	public partial class ConditionTriggerEvent : ISnapshotData
	{
		public ConditionEventType conditionEventType;
		public virtual void Overwrite(ConditionTriggerEvent other)
		{
			if (OverwriteManager.HasOverwrite(this))
				return;
			conditionEventType             = other.conditionEventType             ;
			Overwrite_Custom(other);
		}
	}
}
