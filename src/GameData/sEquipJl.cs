/*
 * Holds one set of equipment values (quality, step, yl, consume counts, ratio and probability) and
 * copies them from another instance.
 */
using GFramework;
using ProtoBuf;

namespace GameData
{
    public class sEquipJl : ISnapshotData
    {
        public int quality;
        public int step;
        public int yl;
        public int consumeNum;
        public float ratio;
        public int probability;
        public int consumeItemNum = 0;

        #region Overwrite
        public virtual void Overwrite(sEquipJl other)
        {
            // Returns early when OverwriteManager.HasOverwrite reports this object; otherwise all
            // seven fields are copied before Overwrite_Custom runs.
            if (OverwriteManager.HasOverwrite(this))
                return;

            quality = other.quality;

            step = other.step;

            yl = other.yl;

            consumeNum = other.consumeNum;

            ratio = other.ratio;

            probability = other.probability;

            consumeItemNum = other.consumeItemNum;

            this.Overwrite_Custom(other);
        }
        #endregion

    }
}
