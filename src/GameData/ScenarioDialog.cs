/*
 * Defines a dialog as an id plus an ordered list of sentences, and a scenario unit as ids, a skip
 * flag and two lists of step units. Both classes serialize their lists with the same layout: a
 * count (or -1 for a null list), then a presence flag and body per element. On reading they
 * rebuild the lists in that order. GetSentence gives indexed access to the dialog's sentences.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    //剧情对话
    public class ScenarioDialog : DataStructure
    {
        [PartialSection("Serialize")]
        public int nDialogID;
        [PartialSection("Serialize")]
        public List<Sentence> m_listSentence;

        public ScenarioDialog()
        {
            m_listSentence = new List<Sentence>();
        }

        /// <summary>
        /// Example: with three sentences, index 2 returns the last one and index 3 returns null
        /// instead of throwing. A negative index goes straight to the list indexer, and a null
        /// element comes back as null.
        /// </summary>
        public Sentence GetSentence(int nIndex)
        {
            if (nIndex < m_listSentence.Count)
            {
                return m_listSentence[nIndex];
            }

            return null;
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write( nDialogID);
            // Example: [s0, null] writes 2, true, s0's body, then false.
            if( m_listSentence != null )
            {
                bw.Write(m_listSentence.Count);
                for (int i = 0; i < m_listSentence.Count; ++i )
                {
                    if (m_listSentence[i] != null)
                    {
                        bw.Write(true);
                        m_listSentence[i].Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nDialogID = br.ReadInt32();
            {
                // On -1 the list built by the constructor is kept. Any other count replaces it
                // with a new list.
                int nCount = br.ReadInt32();
                if( nCount != -1 )
                {
                    m_listSentence = new List<Sentence>();
                    for (int i = 0; i < nCount; ++i )
                    {
                        Sentence value = null;
                        if( br.ReadBoolean())
                        {
                            value = new Sentence();
                            value.Deserialize(br);
                        }
                        // Null entries are added in place, so indexes match the written order.
                        m_listSentence.Add(value);
                    }
                }
            }
            Deserialize_End();
        }
    }

    //剧情单元
    public class ScenarioUnit  : DataStructure
    {
        [PartialSection("Serialize")]    
        public int dyTriggerId;
        [PartialSection("Serialize")]    
        public int nScenarioID;
        [PartialSection("Serialize")]    
        public int nNeedNewStageID;    //是否涉及过载远景层，如果涉及，则取有效ID
        //是否能跳过剧情
        [PartialSection("Serialize")]    
        public Boolean canSkip;
        [PartialSection("Serialize")]
        public List<StepUnit> listStep;

        [PartialSection("Serialize")]    
        public List<StepUnit> listEndStep;

        /// <summary>
        /// Both lists start empty, so a new unit serializes them as two zero counts rather than -1.
        /// </summary>
        public ScenarioUnit()
        {
            listStep = new List<StepUnit>();
            listEndStep = new List<StepUnit>();
        }

        /// <summary>
        /// Writes the four scalar fields, then listStep, then listEndStep. Deserialize reads them
        /// in the same sequence.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(dyTriggerId);
            bw.Write(nScenarioID);
            bw.Write(nNeedNewStageID);
            bw.Write(canSkip);
            if( listStep != null )
            {
                bw.Write(listStep.Count);
                for (int i = 0; i < listStep.Count; ++i )
                {
                    if (listStep[i] != null)
                    {
                        bw.Write(true);
                        listStep[i].Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
            // listEndStep gets its own count prefix, written right after the last listStep
            // element.
            if( listEndStep != null )
            {
                bw.Write(listEndStep.Count);
                for (int i = 0; i < listEndStep.Count; ++i )
                {
                    if (listEndStep[i] != null)
                    {
                        bw.Write(true);
                        listEndStep[i].Serialize(bw);
                    }
                    else
                        bw.Write(false);
                }
            }
            else
                bw.Write(-1);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            dyTriggerId = br.ReadInt32();
            nScenarioID = br.ReadInt32();
            nNeedNewStageID = br.ReadInt32();
            canSkip = br.ReadBoolean();
            {
                // On -1 listStep keeps the constructor's empty list. Otherwise a new list holds
                // exactly nCount entries, with nulls where the flag was false.
                int nCount = br.ReadInt32();
                if( nCount != -1 )
                {
                    listStep = new List<StepUnit>();
                    for (int i = 0; i < nCount; ++i )
                    {
                        StepUnit value = null;
                        if( br.ReadBoolean())
                        {
                            value = new StepUnit();
                            value.Deserialize(br);
                        }
                        listStep.Add(value);
                    }
                }
            }
            {
                // This count is read immediately after the last listStep element, so the first
                // list must be consumed in full first.
                int nCount = br.ReadInt32();
                if( nCount != -1 )
                {
                    listEndStep = new List<StepUnit>();
                    for (int i = 0; i < nCount; ++i )
                    {
                        StepUnit value = null;
                        if( br.ReadBoolean())
                        {
                            value = new StepUnit();
                            value.Deserialize(br);
                        }
                        listEndStep.Add(value);
                    }
                }
            }
            // Runs only after both step lists have been read.
            Deserialize_End();
        }
    }

    
}
