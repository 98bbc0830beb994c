/*
 * Holds the triggers for one stage and stores them in binary form, writing each trigger's runtime
 * type name before its fields so the matching Stage_TriggerUnit subclass is rebuilt on load. Reset
 * clears the runtime state of every trigger in list order. GetTriggerByType maps a numeric trigger
 * type to a new instance of its subclass. The write and read paths must keep the same order: base
 * data, nStageID, then the count and entries.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    [Serializable]
    //关卡触发器
    public class StageTrigger : DataStructure
    {
        [PartialSection("Serialize")]
        public int nStageID;
        [PartialSection("Serialize")]
        public List<Stage_TriggerUnit> m_stageTrigger;

        public StageTrigger()
        {
            m_stageTrigger = new List<Stage_TriggerUnit>();
        }

        public void Reset()
        {
            for (int i = 0; i < m_stageTrigger.Count; i++)
            {
                m_stageTrigger[i].Reset();
            }
        }

        /// <summary>
        /// Maps type codes 1 through 16 each to a fresh instance of one subclass; for example, 3
        /// gives a Trigger_BossLife and 16 a Trigger_PartMonsterDeath. Any other code, including 0
        /// and negatives, returns null.
        /// </summary>
        Stage_TriggerUnit GetTriggerByType(int nType)
        {
            Stage_TriggerUnit value = null;
            if (nType == 3) value = new Trigger_BossLife();
            else if (nType == 1) value = new Trigger_StageEnter();
            else if (nType == 2) value = new Trigger_MonsterCount();
            else if (nType == 4) value = new Trigger_StagePosRange();
            else if (nType == 5) value = new Trigger_EntityAppear();
            else if (nType == 6) value = new Trigger_Guide();
            else if (nType == 7) value = new Trigger_MonsterDeath();
            else if (nType == 8) value = new Trigger_PushMap();
            else if (nType == 9) value = new Trigger_PartEnd();
            else if (nType == 10) value = new Trigger_HeroEnterEnd();
            else if (nType == 11) value = new Trigger_RurderEnd();
            else if (nType == 12) value = new Trigger_DoorOpen();
            else if (nType == 13) value = new Trigger_StageLeave();
            else if (nType == 14) value = new Trigger_CopyLeave();
            else if (nType == 15) value = new Trigger_ScenarioEnd();
            else if (nType == 16) value = new Trigger_PartMonsterDeath();

            return value;
        }

        /// <summary>
        /// A null list is written as a count of -1. Each entry gets a presence flag, and present
        /// entries add their type's full name and then their own serialized fields.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nStageID);
            if (m_stageTrigger != null)
            {
                bw.Write(m_stageTrigger.Count);
                for (int i = 0; i < m_stageTrigger.Count; i++)
                {
                    if (m_stageTrigger[i] != null)
                    {
                        bw.Write(true);
                        DataUtil.Write(bw, m_stageTrigger[i].GetType().FullName);
                        m_stageTrigger[i].Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
        }
        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);
            nStageID = br.ReadInt32();
            // A count of -1 leaves m_stageTrigger as it was, which on a freshly constructed
            // instance is the constructor's empty list, so a null list comes back empty.
            int nCount = br.ReadInt32();
            if (nCount != -1)
            {
                m_stageTrigger = new List<Stage_TriggerUnit>();
                for (int i = 0; i < nCount; i++)
                {
                    Stage_TriggerUnit value = null;
                    if (br.ReadBoolean())
                    {
                        string fullName = DataUtil.ReadString(br);
                        // Resolving by full name alone finds types only in the calling assembly or
                        // the core library.
                        Type type = Type.GetType(fullName);
                        // The entry's bytes carry no length, so a type name that cannot be resolved
                        // cannot be skipped; only entries written as null stay null.
                        if (type != null)
                        {
                            value = Activator.CreateInstance(type) as Stage_TriggerUnit;
                            value.Deserialize(br);
                        }
                        else
                        {
                            throw new System.IO.InvalidDataException("Unknown trigger type: " + fullName);
                        }
                    }
                    m_stageTrigger.Add(value);
                }
            }
            this.Deserialize_End();
        }
    }
}
