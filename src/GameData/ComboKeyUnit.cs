/*
 * Describes one step of a key combo: the key, the kind of key action expected, a time limit, and
 * per-attempt state made up of accumulated time and break and pass flags. ComboKeySequence numbers
 * and links its units and calls OnUnitBegin and OnUnitEnd as it moves between steps. This class
 * only stores and resets that state and round-trips it through a binary stream.
 */
using System.IO;

namespace GameData
{
    public class ComboKeyUnit : DataStructure
    {
        [PartialSection("Serialize")]
        public bool                                     m_bNeedReverseDir;
        [PartialSection("Serialize")]
        public int                                      nSequenceID;
        [PartialSection("Serialize")]
        private int                                     m_uiUnitID;
        [PartialSection("Serialize")]
        public int                                      m_nKey;
        [PartialSection("Serialize")]
        public KeyActionType m_kState;
        [PartialSection("Serialize")]
        public float                                    m_fDuration;
        [PartialSection("Serialize")]
        public float                                    m_fAccumTime;
        [PartialSection("Serialize")]
        public bool                                     m_bBreak;
        [PartialSection("Serialize")]
        public bool                                     m_bPass;
        public ComboKeyUnit                                m_FrontUnit;

        /// <summary>
        /// Defaults to key 0, a was-pressed action and a duration of 100000000, the same value as
        /// the other constructor's default of 100 * 1000 * 1000.
        /// </summary>
        public ComboKeyUnit()
        {
            m_nKey = 0;
            m_kState = KeyActionType.KAT_WasPressed;
            m_fDuration = 100000000.0f;
            m_fAccumTime = 0.0f;
            m_bBreak = false;
            m_bPass = false;
            m_bNeedReverseDir = false;
        }
        public ComboKeyUnit(
                            int nKey,                
                            KeyActionType kState = KeyActionType.KAT_WasPressed,
                            float fDuration = (float)(100 * 1000 * 1000),
                            bool bNeedReverseDir = false)
        {
            m_nKey = nKey;
            m_kState = kState;
            m_fDuration = fDuration;
            m_fAccumTime = 0.0f;
            m_bBreak = false;
            m_bPass = false;
            m_bNeedReverseDir = bNeedReverseDir;
        }

        // Constructor for mirro clone
        public ComboKeyUnit(ref ComboKeyUnit theMother)
        {
            // Copies the key, action, timing and flags but leaves the sequence ID, unit ID and
            // front unit unset; AppendComboKeyUnit fills the first two when the copy is added to a
            // sequence.
            m_nKey = theMother.m_nKey;
            m_kState = theMother.m_kState;
            m_fDuration = theMother.m_fDuration;
            m_fAccumTime = theMother.m_fAccumTime;
            m_bBreak = theMother.m_bBreak;
            m_bPass = theMother.m_bPass;
            m_bNeedReverseDir = theMother.m_bNeedReverseDir;
        }
        /// <summary>
        /// Clears the per-attempt state so the step can be tried again; ComboKeySequence calls it
        /// whenever a step becomes current.
        /// </summary>
        public void OnUnitBegin()
        {
            m_bBreak = false;
            m_bPass = false;
            m_fAccumTime = 0.0f;
        }
        
        /// <summary>
        /// Has no body; NextUnit calls it on the step being left.
        /// </summary>
        public void OnUnitEnd()
        {
            
        }

        public bool Break()
        {
            return m_bBreak;
        }
        public bool Pass()
        {
            return m_bPass;
        }
        
        public void SetUnitID(int uiID)
        {
            m_uiUnitID = uiID;
        }
        public int GetUnitID()
        {
            return m_uiUnitID;
        }
        public int GetKey()
        {
            return m_nKey;
        }

        public void SetKey(int nKey)
        {
            m_nKey = nKey;
        }

        public KeyActionType GetKeyActionType()
        {
            return m_kState;
        }

        /// <summary>
        /// Writes every field marked for serialization, with the enum stored as its int value.
        /// m_FrontUnit is not written, so the link between units does not survive a round trip.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(m_bNeedReverseDir);
            bw.Write(nSequenceID);
            bw.Write(m_uiUnitID);
            bw.Write(m_nKey);
            bw.Write((int)m_kState);
            bw.Write(m_fDuration);
            bw.Write(m_fAccumTime);
            bw.Write(m_bBreak);
            bw.Write(m_bPass);
        }

        /// <summary>
        /// Reads in the same order Serialize writes, so reordering a field in either method shifts
        /// all later reads.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            m_bNeedReverseDir = br.ReadBoolean();
            nSequenceID = br.ReadInt32();
            m_uiUnitID = br.ReadInt32();
            m_nKey = br.ReadInt32();
            m_kState = (KeyActionType)br.ReadInt32();
            m_fDuration = br.ReadSingle();
            m_fAccumTime = br.ReadSingle();
            m_bBreak = br.ReadBoolean();
            m_bPass = br.ReadBoolean();
            Deserialize_End();
        }
    }
}
