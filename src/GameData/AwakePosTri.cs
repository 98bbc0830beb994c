/*
 * Tests whether a position lies inside a circle on the x–z plane whose centre and radius come from
 * posParam. Overwrite copies posParam into the existing instance, or clears it when the source has
 * none.
 */
using GFramework;
using ProtoBuf;

namespace GameData
{
    public class AwakePosTri : ISnapshotData
    {
        public AwakePosParam posParam;

        #region Overwrite
        public virtual void Overwrite(AwakePosTri other)
        {
            if (OverwriteManager.HasOverwrite(this))
                return;

            if (other.posParam == null)
            {
                this.posParam = null;
            }
            else
            {
                // An existing posParam is overwritten rather than replaced, so the same object
                // stays attached to this trigger.
                if (this.posParam == null)
                    this.posParam = new AwakePosParam();
                this.posParam.Overwrite(other.posParam);
            }


            this.Overwrite_Custom(other);
        }
        #endregion


        /// <summary>
        /// 是否触发
        /// </summary>
        public bool IsTrigger(LSVector vecPos)
        {
            return IsPosInCircle(vecPos);
        }

        /// <summary>
        /// 圆形判断
        /// </summary>
        public bool IsPosInCircle(LSVector vecPos)
        {
            // Squared distance over x and z only; y plays no part. Example: position (3, _, 4)
            // against centre (0, 0) gives 9 + 16 = 25.
            long fDistance = (vecPos.x - posParam.fPosX) * (vecPos.x - posParam.fPosX) + (vecPos.z - posParam.fPosZ) * (vecPos.z - posParam.fPosZ);
            // Comparing squared values avoids a square root; with radius 5 the 25 above passes
            // because the test is inclusive. posParam must be non-null here.
            if (fDistance <= (long)posParam.fRadiusRange * (long)posParam.fRadiusRange)
            {
                return true;
            }

            return false;
        }

    }
}
