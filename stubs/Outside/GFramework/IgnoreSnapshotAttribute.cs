// Stands in for GFramework's IgnoreSnapshotAttribute (the lock-step snapshot framework, not to be had):
// a field so marked is left out of a snapshot (SnapshotUtils skips it).
using System;

namespace GFramework
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class IgnoreSnapshotAttribute : Attribute
    {
    }
}
