/*
 * Holds one row of Tableload.StrucCTblItemTryout: item id, origin id, time limit and two tip
 * strings. The table constructor fills it, Overwrite keeps it in step with another instance, and
 * VerifyOverwrite reports each field that differs through OverwriteManager.
 */
namespace GameData
{
    // 因为没有写Serialize 因此不能修改
    public class TryoutData : GFramework.ISnapshotData
    {
        public int itemID;
        public int originID;
        public int timeLimit;
        public string activeTip;
        public string ownedTip;

        /// <summary>
        /// Returns early when HasOverwrite(this) is true. Otherwise it assigns every field from
        /// other, strings by reference, then calls Overwrite_Custom.
        /// </summary>
        public virtual void Overwrite(TryoutData other)
        {
            if (OverwriteManager.HasOverwrite(this)) return;
            itemID = other.itemID;
            originID = other.originID;
            timeLimit = other.timeLimit;
            activeTip = other.activeTip;
            ownedTip = other.ownedTip;
            Overwrite_Custom(other);
        }
        /// <summary>
        /// Compares each field with == and reports each mismatch separately under path plus the
        /// field name.
        /// </summary>
        public virtual void VerifyOverwrite(string path, TryoutData other)
        {
            if (!(itemID == other.itemID))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-itemID", itemID.ToString(), other.itemID.ToString());
            }
            if (!(originID == other.originID))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-originID", originID.ToString(), other.originID.ToString());
            }
            if (!(timeLimit == other.timeLimit))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-timeLimit", timeLimit.ToString(), other.timeLimit.ToString());
            }
            if (!(activeTip == other.activeTip))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-activeTip", activeTip.ToString(), other.activeTip.ToString());
            }
            if (!(ownedTip == other.ownedTip))
            {
                OverwriteManager.PushErrorOverwrite($"{path}-ownedTip", ownedTip.ToString(), other.ownedTip.ToString());
            }
        }

        /// <summary>
        /// Leaves the ints at zero and the strings null.
        /// </summary>
        public TryoutData()
        {
        }

        /// <summary>
        /// Copies the five table columns one for one, with no parsing or checks.
        /// </summary>
        public TryoutData(Tableload.StrucCTblItemTryout tbl)
        {
            this.itemID = tbl.m_nItemID;
            this.originID = tbl.m_nOriginID;
            this.timeLimit = tbl.m_nTimeLimit;
            this.activeTip = tbl.m_strActiveTip;
            this.ownedTip = tbl.m_strOwnedTip;
        }
    }
}
