// Stands in for GFramework's ISnapshotData (the lock-step snapshot framework, not to be had): the base
// class of the data that a snapshot copies from one instance onto another. Overwrite copies the
// generated fields; Overwrite_Custom is the hook a class overrides for what the generated copy leaves
// out (fields marked IgnoreSnapshot). Here only the members the client calls.
namespace GFramework
{
    public class ISnapshotData
    {
        public virtual void Overwrite_Custom(ISnapshotData other)
        {
        }
    }
}
