/*
 * Tracks one talent of a copy item: its effect ID, current level and lock state, with the table
 * entry kept in tblInfo. RefreshInfo updates the level. The row getter reads through tblInfo, and
 * the description getters read through the shared copyItemDevData model.
 */
using GFramework;

namespace GameData
{
    public class CopyItemTalentInfo : GFramework.ISnapshotData
    {
        public CopyItemLockState lockState;
        private CopyItemDevData _devModel;

        public CopyItemTalentInfo(CopyItemEffectInfo info, int copyItemID)
        {
            id = info.effectId;
            lv = 0;
            tblInfo = info;
            copyItemId = copyItemID;
        }

        public int copyItemId { get; private set; }

        public int id { get; private set; }

        public int lv { get; private set; }

        /// <summary>
        /// LvMax counts as unlocked, the same as Unlock.
        /// </summary>
        public bool IsUnlock
        {
            get
            {
                return lockState == CopyItemLockState.Unlock || lockState == CopyItemLockState.LvMax;
            }
        }

        public CopyItemEffectInfo tblInfo { get; private set; }

        public void RefreshInfo(int lv)
        {
            this.lv = lv;
        }

        /// <summary>
        /// Fetched from DataLayer on first access and cached; while it is still null, the next
        /// access fetches again.
        /// </summary>
        private CopyItemDevData devModel
        {
            get
            {
                if (_devModel == null)
                {
                    _devModel = DataLayer.Instance.copyItemDevData;
                }
                return _devModel;
            }
        }

        public CopyItemEffectRow GetRow()
        {
            if (tblInfo != null)
            {
                return tblInfo.GetRow(lv);
            }
            return null;
        }


        public string GetDes()
        {
            // A level of 0 or below means the talent is not learned yet, so the text for level 1
            // is shown; e.g. lv 0 reads level 1 and lv 3 reads level 3.
            int lv = this.lv;
            if (!(this.lv > 0))
            {
                lv = 1;
            }
            return devModel.GetTalentDes(id, lv);
        }

        //获取 添加等级后的 天赋描述
        public string GetAddDes()
        {
            return devModel.GetTalentAddDes(id, lv);
        }

        // 获取前置Id
        public int GetPreEffectId()
        {
            // The prerequisite comes from the level 0 row; with no row, 0 is returned.
            CopyItemEffectRow row = devModel.GetTalentRowInfo(id, 0);
            return row != null ? row.preEffectId : 0;
        }
    }
}
