/*
 * One-shot trigger that fires when the reported actor id equals nActorID.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_MonsterDeath : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public Int64 nActorID;

        /// <summary>
        /// arg[0] must be a boxed Int64. The first match sets bIsActive, and later calls return
        /// false until Reset clears it.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            Int64 nID = (Int64)(arg[0]);

            if (nActorID == nID)
            {
                bIsActive = true;
                return true;
            }

            return false;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nActorID);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nActorID = br.ReadInt64();
            this.Deserialize_End();
        }
    }
}
