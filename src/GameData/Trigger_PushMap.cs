/*
 * One-shot trigger that fires when both a reported part id and an end flag match the configured
 * pair.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_PushMap : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public bool m_bPushEnd;

        [PartialSection("Serialize")]
        public int m_nPartID;

        /// <summary>
        /// The arguments are in the opposite order of the fields: arg[0] is the boxed bool compared
        /// with m_bPushEnd, and arg[1] is the boxed int compared with m_nPartID. For example, with
        /// part 2 and end true, (true, 2) fires and (false, 2) does not.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            int nPartID = (int)(arg[1]);
            bool bIsEnd = (bool)(arg[0]);

            if (nPartID == m_nPartID && bIsEnd == m_bPushEnd)
            {
                bIsActive = true;
                return true;
            }

            return false;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(m_bPushEnd);
            bw.Write(m_nPartID);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            m_bPushEnd = br.ReadBoolean();
            m_nPartID = br.ReadInt32();
            this.Deserialize_End();
        }
    }
}
