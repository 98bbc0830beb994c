/*
 * Picks among several audio IDs by weight. AddItem accumulates each weight into m_fTotalProp and
 * stores the running total on the new option, so the options form consecutive ranges.
 * GetRamdomAudioID matches a draw scaled by the total against those ranges.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class AudioRandom : AudioResBase
    {
        [PartialSectionAttribute("Serialize")]
        public float m_fTotalProp;
        [PartialSectionAttribute("Serialize")]
        public List<AudioPropGroup> m_listAudioRandom = new List<AudioPropGroup>();

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(m_fTotalProp);
            // -1 marks a null list. Each option is preceded by a presence flag, so null options
            // round-trip as null.
            if (m_listAudioRandom != null)
            {
                bw.Write(m_listAudioRandom.Count);
                for (int i = 0; i < m_listAudioRandom.Count; i++)
                {
                    if (m_listAudioRandom[i] != null)
                    {
                        bw.Write(true);
                        m_listAudioRandom[i].Serialize(bw);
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
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            m_fTotalProp = br.ReadSingle();
            int nCountListAudioRandom = br.ReadInt32();
            // -1 keeps the list made by the field initializer. Otherwise a new list is built, with
            // null options kept in place.
            if (nCountListAudioRandom != -1)
            {
                m_listAudioRandom = new List<AudioPropGroup>();
                for (int i = 0; i < nCountListAudioRandom; i++)
                {
                    AudioPropGroup value = null;
                    if (br.ReadBoolean())
                    {
                        value = new AudioPropGroup();
                        value.Deserialize(br);
                    }
                    m_listAudioRandom.Add(value);
                }
            }
            Deserialize_End();
        }

        public void AddItem(string strAudioID, float fProp)
        {
            AudioPropGroup _item = new AudioPropGroup();
            m_fTotalProp += fProp;
            // Example: weights 2 then 3 store 2 and 5, giving ranges [0,2] and [2,5] with a total
            // of 5.
            _item.AddDrop(strAudioID, m_fTotalProp);
            m_listAudioRandom.Add(_item);
        }

        string GetRamdomAudioID()
        {
            if (m_listAudioRandom.Count == 0 || m_fTotalProp == 0)
                return null;
            // If the scaled draw is 3.1, the range [0,2] fails and [2,5] matches, so the second ID
            // is returned. A draw exactly on a boundary, such as 2, returns the earlier option
            // because the scan stops at the first match.
            float prop = LSAI_Port.MathRandom()*m_fTotalProp;
            for (int i = 0; i < m_listAudioRandom.Count; i++)
            {
                float left = i == 0 ? 0 : m_listAudioRandom[i - 1].m_fProp;
                float right = m_listAudioRandom[i].m_fProp;
                if (prop >= left && prop <= right)
                    return m_listAudioRandom[i].m_strAudioID;
            }
            // Reached when the draw lies outside every range.
            return null;
        }

        public List<AudioPropGroup> GetRandomAudio()
        {
            return m_listAudioRandom;
        }
    }
}
