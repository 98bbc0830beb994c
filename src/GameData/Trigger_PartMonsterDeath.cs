/*
 * One-shot trigger that fires when the reported part id equals nPartId.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_PartMonsterDeath : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public int nPartId;

        /// <summary>
        /// arg[0] must be a boxed int. The first match sets bIsActive, and calls after that return
        /// false until Reset.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            int id = (int)(arg[0]);

            if (nPartId == id)
            {
                bIsActive = true;
                return true;
            }

            return false;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nPartId);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nPartId = br.ReadInt32();
            this.Deserialize_End();
        }
    }
}
