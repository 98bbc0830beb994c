/*
 * Base of the stage triggers: it holds the fields every trigger shares, a per-instance delay
 * counter, and the serialized layout that subclasses extend by writing their own fields after
 * these.
 */
using System;

namespace GameData
{
    [Serializable]
    public class Stage_TriggerUnit : DataStructure
    {
        [PartialSection("Serialize")]
        public int nType;
        [PartialSection("Serialize")]
        public bool bIsActive;
        [PartialSection("Serialize")]
        public int nScenarioID;
        [PartialSection("Serialize")]
        public int trigger = 1;
        [PartialSection("Serialize")]
        public int id = 1;
        [PartialSection("Serialize")]
        public int nDelayTime;
        [PartialSection("Serialize")]
        public int nActorType;
        /// <summary>
        /// The delay counter is not serialized, so it starts at 0 after construction or loading.
        /// </summary>
        int timer = 0;


        /// <summary>
        /// Subclasses override this to test event arguments; the base version never fires.
        /// </summary>
        public virtual bool CheckIsTrigger(object[] arg)
        {
            return false;
        }

        /// <summary>
        /// Counts one step per call and fires on the call where the counter reaches the converted
        /// nDelayTime, then restarts. For example, if the conversion gives 3, calls return false,
        /// false, then true. A converted value of 0 or below fires on every call.
        /// </summary>
        public virtual bool CheckDelayTrigger()
        {
            timer++;
            if (timer >= LSDefine.MilliSecondToFrame(nDelayTime))
            {
                timer = 0;
                return true;
            }

            return false;

        }

        public Stage_TriggerUnit()
        {
            timer = 0;
            bIsActive = false;
        }

        public virtual void Reset()
        {
            timer = 0;
            bIsActive = false;
        }

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nType);
            bw.Write(bIsActive);
            bw.Write(nScenarioID);
            bw.Write(trigger);
            bw.Write(id);
            bw.Write(nDelayTime);
            bw.Write(nActorType);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nType = br.ReadInt32();
            bIsActive = br.ReadBoolean();
            nScenarioID = br.ReadInt32();
            trigger = br.ReadInt32();
            id = br.ReadInt32();
            nDelayTime = br.ReadInt32();
            nActorType = br.ReadInt32();
            this.Deserialize_End();
        }
    }
}
