/*
 * Stores one player id and reports a trigger when a given id equals it; Overwrite copies that id
 * from another instance.
 */
using GFramework;
using ProtoBuf;

namespace GameData
{
    public class AwakeKillTri : ISnapshotData
    {
        public long nKillPID;

        #region Overwrite
        public virtual void Overwrite(AwakeKillTri other)
        {
            if (OverwriteManager.HasOverwrite(this))
                return;

            nKillPID = other.nKillPID;

            this.Overwrite_Custom(other);
        }
        #endregion


        /// <summary>
        /// 是否触发
        /// </summary>
        public bool IsTrigger(long pid)
        {
            //判断玩家ID
            if (nKillPID == pid)
            {
                // Only an exact match returns true; an unset nKillPID is 0 and matches a pid of 0.
                return true;
            }

            return false;
        }

    }
}
