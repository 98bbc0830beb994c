/*
 * Stores one player id and reports a trigger when a given id equals it; Overwrite copies that id
 * from another instance.
 */
using GFramework;
using ProtoBuf;

namespace GameData
{
    public class AwakeBeHitTri : ISnapshotData
    {
        public long nBeHitPID;

        #region Overwrite
        public virtual void Overwrite(AwakeBeHitTri other)
        {
            if (OverwriteManager.HasOverwrite(this))
                return;

            nBeHitPID = other.nBeHitPID;

            this.Overwrite_Custom(other);
        }
        #endregion


        /// <summary>
        /// 是否触发
        /// </summary>
        public bool IsTrigger(long pid)
        {
            //判断玩家ID
            if (nBeHitPID == pid)
            {
                // Only an exact match returns true; an unset nBeHitPID is 0, so it matches a pid
                // of 0.
                return true;
            }

            return false;
        }

    }
}
