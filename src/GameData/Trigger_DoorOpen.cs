/*
 * One-shot trigger that fires once the reported index equals nDoorID.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_DoorOpen : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public int nDoorID;

        /// <summary>
        /// arg[0] must be a boxed Int64 even though nDoorID is an int, which is widened for the
        /// comparison. After the first match bIsActive stays true, and calls return false until
        /// Reset.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            Int64 nIndex = (Int64)(arg[0]);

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
