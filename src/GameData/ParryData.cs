/*
 * Holds parry and counter values as floats; Overwrite copies both unless
 * OverwriteManager.HasOverwrite(this) returns true.
 */
using GFramework;

namespace GameData
{
public class ParryData: ISnapshotData
{

    public float fParryProp;
    public float fCounterProp;
    public virtual void Overwrite(ParryData other)
    {
        if (OverwriteManager.HasOverwrite(this)) return;
        fParryProp = other.fParryProp;
        fCounterProp = other.fCounterProp;
        Overwrite_Custom(other);
    }
}
}
