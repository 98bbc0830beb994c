/*
 * One-shot trigger that fires when a reported position falls inside a rectangle on the x and z
 * axes.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_StagePosRange : Stage_TriggerUnit
    {
        /// <summary>
        /// The rectangle is packed as x = min x, y = max x, z = min z and w = max z, with all
        /// bounds inclusive.
        /// </summary>
        [PartialSection("Serialize")]
        public LVector4 vecDesPos;

        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            // arg[0] must be a boxed LVector3, and its y is ignored. For example, with bounds (0,
            // 10, 5, 8), a position at x 10, z 5 fires, while one at x 11 does not.
            LVector3 vecPos = (LVector3)arg[0];

            if (vecPos.x >= vecDesPos.x && vecPos.x <= vecDesPos.y && vecPos.z >= vecDesPos.z && vecPos.z <= vecDesPos.w)
            {
                bIsActive = true;
                return true;
            }

            return false;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, vecDesPos);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            vecDesPos = DataUtil.ReadVector4(br);
            this.Deserialize_End();
        }
    }
}
