/*
 * Pairs a lay-times count with a skill ID; Overwrite copies both ints unless
 * OverwriteManager.HasOverwrite(this) returns true.
 */
using GFramework;

namespace GameData
{
public class BehaviorLayTimesSkillData : ISnapshotData
{
    public int nLayTimes;
    public int nSkillId;

    public virtual void Overwrite(BehaviorLayTimesSkillData other)
    {
        if (OverwriteManager.HasOverwrite(this)) return;
        nLayTimes = other.nLayTimes;
        nSkillId = other.nSkillId;
        Overwrite_Custom(other);
    }
}
}
