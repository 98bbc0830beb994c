/*
 * Tracks a list of IDs that must all be removed before a trigger fires: IsTrigger removes the
 * first entry equal to the given ID and returns true once the list is empty, while Overwrite
 * copies the list from another instance.
 */
using System.Collections.Generic;
using GFramework;

namespace GameData 
{
    public class DeadKillTri : ISnapshotData
    {
        public List<int> KillPIDList;

        public virtual void Overwrite(DeadKillTri other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            if (other.KillPIDList == null)
            {
                this.KillPIDList = null;
            }
            else
            {
                if (this.KillPIDList == null) this.KillPIDList = new List<int>();
                this.KillPIDList.Overwrite(other.KillPIDList);
            }
            Overwrite_Custom(other);
        }

        public bool IsTrigger(long pid)
        {
            if (KillPIDList == null) return false;

            for (int i = 0; i < KillPIDList.Count; ++i)
            {
                if (KillPIDList[i] == pid)
                {
                    KillPIDList.RemoveAt(i);
                    break;
                }
            }

            // An empty list returns true whether or not pid matched, including a list that was
            // already empty.
            if (KillPIDList.Count == 0)
            {
                return true;
            }

            return false;
        }
    }
}
