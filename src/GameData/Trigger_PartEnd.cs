/*
 * One-shot trigger that fires when the reported part id equals m_nPartID.
 */
using System;

namespace GameData
{
    [Serializable]
    /// <summary>
    /// 条幅移动完成之后调用
    /// </summary>
    public class Trigger_PartEnd : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public int m_nPartID = 0;

        /// <summary>
        /// arg[0] must be a boxed int. With m_nPartID at its default of 0, a reported part 0 fires.
        /// The match sets bIsActive, so later calls return false until Reset.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            int nPartID = (int)(arg[0]);
            if (nPartID == m_nPartID)
            {
                bIsActive = true;
                return true;
            }

            return false;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(m_nPartID);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            m_nPartID = br.ReadInt32();
            this.Deserialize_End();
        }

    }
}
