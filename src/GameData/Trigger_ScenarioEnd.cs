/*
 * Trigger that fires when the reported scenario id equals m_scenarioId.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Trigger_ScenarioEnd : Stage_TriggerUnit
    {
        [PartialSection("Serialize")]
        public int m_scenarioId;

        /// <summary>
        /// arg[0] must be a boxed int. This check does not set bIsActive, so each matching call
        /// returns true while bIsActive is false.
        /// </summary>
        public override bool CheckIsTrigger(object[] arg)
        {
            if (bIsActive == true)
                return false;

            int nScenarioID = (int)(arg[0]);

            return m_scenarioId == nScenarioID;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(m_scenarioId);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            m_scenarioId = br.ReadInt32();
            this.Deserialize_End();
        }
    }
}
