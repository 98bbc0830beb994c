/*
 * One-shot trigger that fires when the reported index equals nDoorID.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_StageLeave : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public int nDoorID;

        /// <summary>
        /// Unlike the door-open trigger, arg[0] here must be a boxed int, not an Int64. The first
        /// match sets bIsActive, and later calls return false until Reset.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            int nIndex = (int)(arg[0]);

            if (nDoorID == nIndex)
            {
                bIsActive = true;
                return true;
            }

            return false;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nDoorID);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nDoorID = br.ReadInt32();
            this.Deserialize_End();
        }
    }
}
