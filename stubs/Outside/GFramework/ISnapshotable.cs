// Stands in for GFramework's ISnapshotable (the lock-step snapshot framework, not to be had): an object
// with an identity that writes its state into a snapshot buffer and reads it back.
using System;

namespace GFramework
{
    public interface ISnapshotable
    {
        Guid objectId { get; }

        void CaptureSnapshot(byte[] buffer, ref int offset);

        void RestoreSnapshot(byte[] buffer, ref int offset);
    }
}
