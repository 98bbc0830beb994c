
/*
 * Gives the GUID counter and jump point data their overwrite behaviour: copying state from another
 * instance unless HasOverwrite on OverwriteManager or DataStructure returns true for it, checking
 * the counter against another copy, and handing out negative IDs.
 */
namespace GameData {
    public partial class GuidMaker : GFramework.ISnapshotData {
        [GFramework.IgnoreSnapshot]
        public const int ALLOT_DEFAULT_GUID = -10000;

        public virtual void Overwrite(GuidMaker other) {
            if (OverwriteManager.HasOverwrite(this))
                return;
            ACC_GUID = other.ACC_GUID;
            Overwrite_Custom(other);
        }

        public virtual void VerifyOverwrite(string path, GuidMaker other) {
            if (ACC_GUID != other.ACC_GUID) {
                OverwriteManager.PushErrorOverwrite(path + "-ACC_GUID", ACC_GUID.ToString(), other.ACC_GUID.ToString());
            }
        }

        int ACC_GUID = ALLOT_DEFAULT_GUID;

        /// <summary>
        /// Each read advances the counter: values run from -9999 up to -1, then the step to 0
        /// resets the counter and returns -10000.
        /// </summary>
        public int GUID {
            get {
                ACC_GUID++;
                if (ACC_GUID >= 0)
                    ACC_GUID = ALLOT_DEFAULT_GUID;
                return ACC_GUID;
            }
        }

        public void ResetGuid() {
            ACC_GUID = ALLOT_DEFAULT_GUID;
        }
    }

    public partial class JumpPointInfo : ObjInfo {       
        public override void Overwrite(ObjInfo other) {
            if (DataStructure.HasOverwrite(this))
                return;
            base.Overwrite(other);
            Overwrite_Custom(other);
        }
    }
}
