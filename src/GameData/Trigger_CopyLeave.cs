/*
 * Trigger holding a copy id that fires on every check.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_CopyLeave : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public int nCopyID;

        /// <summary>
        /// Ignores arg, nCopyID and bIsActive, so each call returns true.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            return true;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nCopyID);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nCopyID = br.ReadInt32();
            this.Deserialize_End();
        }
    }
}
