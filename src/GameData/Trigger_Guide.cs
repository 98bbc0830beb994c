/*
 * One-shot trigger that fires when the reported id equals guideId.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_Guide : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public int guideId;

        /// <summary>
        /// arg[0] must be a boxed int. A match sets bIsActive, after which calls return false until
        /// Reset clears it.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            // This local hides the inherited id field, so the comparison uses the argument, not
            // the serialized id.
            int id = (int)arg[0];

            if (id == guideId)
            {
                bIsActive = true;
                return true;
            }

            return false;

        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(guideId);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            guideId = br.ReadInt32();
            this.Deserialize_End();
        }

    }
}
