/*
 * A dictionary from string key to BehaviorData that writes itself to and reads itself from a byte
 * buffer through GFramework.SnapshotUtils.
 */
using System;
using System.Collections.Generic;
using GFramework;

namespace GameData
{
    public class BehaviorSet : Dictionary<string, BehaviorData>, ISnapshotable
    {
        #region Overwrite
        public virtual void Overwrite(BehaviorSet other)
        {
            // HasOverwrite here always returns false, so Overwrite always reaches
            // Overwrite_Custom, which is empty in this class; no dictionary entries are copied by
            // Overwrite itself.
            if (HasOverwrite(this))
                return;
            this.Overwrite_Custom(other);
        }

        /// <summary>
        /// A new Guid is assigned once per instance and cannot be changed afterwards.
        /// </summary>
        public Guid objectId { get; } = Guid.NewGuid();
        #endregion

        /// <summary>
        /// offset is passed by ref so consecutive captures and restores advance through the same
        /// buffer.
        /// </summary>
        public void CaptureSnapshot(byte[] buffer, ref int offset)
        {
            GFramework.SnapshotUtils.CaptureToBuffer(this, buffer, ref offset);
        }

        public void RestoreSnapshot(byte[] buffer, ref int offset)
        {
            GFramework.SnapshotUtils.RestoreFromBuffer(this, buffer, ref offset);
        }

        public static bool HasOverwrite(BehaviorSet obj)
        {
            return false;
        }

        public virtual void Overwrite_Custom(BehaviorSet other)
        {
        }
    }
}
