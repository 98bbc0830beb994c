/*
 * Adds a dropIndex to copy item data. Overwrite copies it before the base class copies the rest.
 * VerifyOverwrite reports a differing dropIndex under the key "path-dropIndex" and then lets the
 * base class check the remaining fields.
 */
using GFramework;

namespace GameData
{
    public class BattleCopyItem : CopyItemData
    {
        public int dropIndex = 0;

        public override void Overwrite(BaseItem other)
        {
            /// 已经是继承数据则不能往下继承， 程序返回
            if (HasOverwrite(this))
                return;
            // Only a BattleCopyItem source supplies dropIndex; any other item type only goes
            // through the base copy.
            if(other is BattleCopyItem)
            {
                BattleCopyItem tempData = other as BattleCopyItem;
                this.dropIndex = tempData.dropIndex;
            }

            base.Overwrite(other);
            Overwrite_Custom(other);
        }

        public override void VerifyOverwrite(string path, BaseItem other)
        {
            if (other is BattleCopyItem)
            {
                BattleCopyItem tempData = other as BattleCopyItem;
                if (this.dropIndex != tempData.dropIndex)
                {
                    // For a path "stage1", the mismatch is pushed as "stage1-dropIndex" with this
                    // value first and the other value second.
                    OverwriteManager.PushErrorOverwrite(string.Format("{0}-dropIndex", path), dropIndex.ToString(), tempData.dropIndex.ToString());
                }

            }
            base.VerifyOverwrite(path, other);
        }
    }
}
