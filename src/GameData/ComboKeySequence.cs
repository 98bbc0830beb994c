/*
 * Models a key combo as an ordered list of ComboKeyUnit steps, plus related IDs, a skill input
 * binding and progress flags. AppendComboKeyUnit adds units and stamps each with the sequence ID
 * and its list index. ResetUnit then starts at step 0, and each NextUnit call ends the current
 * step and begins the next until passing the last one sets the finish flag. CreateMirroClone
 * builds a copy with left and right keys swapped, and Serialize and Deserialize persist the lists
 * and progress state.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class ComboKeySequence : DataStructure
    {
        [PartialSection("Serialize")]
        private int                                     m_nSequenceID;

        [PartialSection("Serialize")]
        public List<ComboKeyUnit>                       m_ComboKeyUnits;

        [PartialSection("Serialize")]
        public List<int>                                m_RelateIDList;

        [PartialSection("Serialize")]
        public int                                      m_uiCurrentUnit;

        [PartialSection("Serialize")]
        public bool                                     m_bBreak;

        [PartialSection("Serialize")]
        public bool                                     m_bFinish;

        [PartialSection("Serialize")]
        public InputKeyDefine                           m_strSkillInputDefine = InputKeyDefine.EINPUTKEY_INVAILD;

        [PartialSection("Serialize")]
        public bool                                     m_bLocked;

        /// <summary>
        /// Both lists start empty, so AppendComboKeyUnit and InsertRelateID can be called straight
        /// away; the skill input stays EINPUTKEY_INVAILD until SetSkillDefine is called.
        /// </summary>
        public ComboKeySequence(int nSeqID)
        {
            m_nSequenceID = nSeqID;
            m_ComboKeyUnits = new List<ComboKeyUnit>();
            m_RelateIDList = new List<int>();
        }

        /// <summary>
        /// The unit's ID is the list count before adding, so IDs run 0, 1, 2 in append order. Every
        /// unit after the first gets the list's first unit as m_FrontUnit, and the first unit's
        /// front unit is left as it was.
        /// </summary>
        public void AppendComboKeyUnit(ComboKeyUnit unit)
        {
            unit.nSequenceID = m_nSequenceID;
            unit.SetUnitID(m_ComboKeyUnits.Count);
            if (0 != m_ComboKeyUnits.Count)
            {
                unit.m_FrontUnit = m_ComboKeyUnits[0];
            }

            m_ComboKeyUnits.Add(unit);
        }

        public void InsertRelateID(int nRelateID)
        {
            m_RelateIDList.Add(nRelateID);
        }

        /// <summary>
        /// Needs at least one unit, because indexing step 0 on an empty list throws; it clears both
        /// flags and restarts the first unit's timer and pass state.
        /// </summary>
        public void ResetUnit()
        {
            m_bBreak = false;
            m_bFinish = false;
            m_uiCurrentUnit = 0;
            m_ComboKeyUnits[m_uiCurrentUnit].OnUnitBegin();
        }

        /// <summary>
        /// With three units, calls starting at index 0 move to 1, then 2, then wrap to 0 with
        /// m_bFinish set. On the wrap no OnUnitBegin runs, so ResetUnit is needed before the
        /// sequence is used again.
        /// </summary>
        public void NextUnit()
        {
            m_ComboKeyUnits[m_uiCurrentUnit].OnUnitEnd();
            m_uiCurrentUnit++;
            if (m_uiCurrentUnit >= m_ComboKeyUnits.Count)
            {
                m_uiCurrentUnit = 0;
                m_bBreak = false;
                m_bFinish = true;
            }
            else m_ComboKeyUnits[m_uiCurrentUnit].OnUnitBegin();
        }

        public bool Break() { return m_bBreak; }
        public bool Finish() { return m_bFinish; }

        public void SetSkillDefine(InputKeyDefine InputId) { m_strSkillInputDefine = InputId; }

        public InputKeyDefine GetSkillDefine() { return m_strSkillInputDefine; }

        public void SetSequenceID(int nID) { m_nSequenceID = nID; }
        public int GetSequenceID() { return m_nSequenceID; }

        public int GetUnitCount() { return m_ComboKeyUnits.Count; }

        public void SetLocked(bool bLocked) { m_bLocked = bLocked; }

        public bool GetLocked() { return m_bLocked; }

        /// <summary>
        /// Returns null when no unit uses the left or right key, since mirroring would change
        /// nothing. The copy keeps the sequence ID and skill input but not the related IDs or lock
        /// state. Each unit is copied through the copy constructor, has its left or right key
        /// swapped, and is re-appended so it gets a fresh unit ID, sequence ID and front unit.
        /// </summary>
        public ComboKeySequence CreateMirroClone()
        {
            bool CanBeMirroCloned = false;
            for(int i = 0; i < m_ComboKeyUnits.Count; i++)
            {
                if (m_ComboKeyUnits[i].GetKey() == (int)InputKeyDefine.EINPUTKEY_LEFT
                    || m_ComboKeyUnits[i].GetKey() == (int)InputKeyDefine.EINPUTKEY_RIGHT)
                {
                    CanBeMirroCloned = true;
                    break;
                }
            }

            if (!CanBeMirroCloned)
                return null;

            ComboKeySequence pMirroClone = new ComboKeySequence(m_nSequenceID);

            pMirroClone.SetSkillDefine(m_strSkillInputDefine);

            for(int i = 0; i < m_ComboKeyUnits.Count; i++)
            {
                ComboKeyUnit kuit = m_ComboKeyUnits[i];
                ComboKeyUnit kuitClone = new ComboKeyUnit(ref kuit);
                if (kuitClone.GetKey() == (int)InputKeyDefine.EINPUTKEY_LEFT)
                    kuitClone.SetKey((int)InputKeyDefine.EINPUTKEY_RIGHT);
                else if (kuitClone.GetKey() == (int)InputKeyDefine.EINPUTKEY_RIGHT)
                    kuitClone.SetKey((int)InputKeyDefine.EINPUTKEY_LEFT);

                pMirroClone.AppendComboKeyUnit(kuitClone);
            }

            return pMirroClone;
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(m_nSequenceID);
            bw.Write((int)m_strSkillInputDefine);
            // A null list writes -1 as its count so Deserialize can tell it from an empty one, and
            // each element is preceded by a bool that is false for a null entry.
            if (m_ComboKeyUnits != null)
            {
                bw.Write(m_ComboKeyUnits.Count);
                for (int i = 0; i < m_ComboKeyUnits.Count; i++)
                {
                    if (m_ComboKeyUnits[i] != null)
                    {
                        bw.Write(true);
                        m_ComboKeyUnits[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }

            if (m_RelateIDList != null)
            {
                bw.Write(m_RelateIDList.Count);
                for (int i = 0; i < m_RelateIDList.Count; i++)
                {
                    bw.Write(m_RelateIDList[i]);
                }
            }
            else
            {
                bw.Write(-1);
            }
            bw.Write(m_uiCurrentUnit);
            bw.Write(m_bBreak);
            bw.Write(m_bFinish);
            bw.Write(m_bLocked);
        }
        /// <summary>
        /// When a stored count is -1, the matching list is not replaced and keeps whatever it held
        /// before. Units' m_FrontUnit is not part of the stream, so this method links no front
        /// units on restored units.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            m_nSequenceID = br.ReadInt32();
            m_strSkillInputDefine = (InputKeyDefine)br.ReadInt32();
            int length = br.ReadInt32();
            if (length != -1)
            {
                m_ComboKeyUnits = new List<ComboKeyUnit>();
                for (int i = 0; i < length; i++)
                {
                    ComboKeyUnit item = null;
                    if (br.ReadBoolean())
                    {
                        item = new ComboKeyUnit();
                        item.Deserialize(br);
                    }
                    m_ComboKeyUnits.Add(item);
                }
            }
            int relateIdCount = br.ReadInt32();
            if (relateIdCount != -1)
            {
                m_RelateIDList = new List<int>();
                for (int i = 0; i < relateIdCount; i++)
                {
                    int relateId = br.ReadInt32();
                    m_RelateIDList.Add(relateId);
                }
            }
            m_uiCurrentUnit = br.ReadInt32();
            m_bBreak = br.ReadBoolean();
            m_bFinish = br.ReadBoolean();
            m_bLocked = br.ReadBoolean();
            Deserialize_End();
        }
    }
}
