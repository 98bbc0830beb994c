/*
 * Indexes an action template's attack boxes by box name and then by frame index, so a caller can
 * fetch every frame at which one named box is active. ParseAttackBox walks the template's frames
 * and fills the dictionary, and GetAttackBox reads it back. Repeated parses add to the same
 * dictionary.
 */
namespace GameData
{
    using System.Collections.Generic;
    using static GameData.XplActTemplate;

    public class AttackBoxData
    {
        /// <summary>
        /// If frame 3 holds boxes A and B and frame 5 holds A, this ends as A→{3,5} and B→{3}.
        /// </summary>
        public Dictionary<string, Dictionary<int, StructActTemplate.FrameData.ActingAttackBox>> dictAttackBoxFrame = new Dictionary<string, Dictionary<int, StructActTemplate.FrameData.ActingAttackBox>>();

        public void ParseAttackBox(StructActTemplate xplAct)
        {
            for (int i = 0; i < xplAct.m_oFrameDatas.Count; i++)
            {
                int key = xplAct.m_oFrameDatas[i].m_nFrameIndex;
                if (xplAct.m_oFrameDatas[i].m_oActingAttackBoxs != null)
                {
                    for (int j = 0; j < xplAct.m_oFrameDatas[i].m_oActingAttackBoxs.Count; j++)
                    {
                        StructActTemplate.FrameData.ActingAttackBox box = xplAct.m_oFrameDatas[i].m_oActingAttackBoxs[j];
                        Dictionary<int, StructActTemplate.FrameData.ActingAttackBox> frameBoxes = null;
                        if (this.dictAttackBoxFrame.TryGetValue(box.m_strBoxName, out frameBoxes))
                        {
                            // When a name repeats in one frame, or across parses, the first box
                            // stored for that frame is kept.
                            if (!frameBoxes.ContainsKey(key))
                            {
                                frameBoxes.Add(key, box);
                            }
                        }
                        else
                        {
                            frameBoxes = new Dictionary<int, StructActTemplate.FrameData.ActingAttackBox>();
                            frameBoxes.Add(key, box);
                            this.dictAttackBoxFrame.Add(box.m_strBoxName, frameBoxes);
                        }
                    }
                }
            }
        }

        public Dictionary<int, StructActTemplate.FrameData.ActingAttackBox> GetAttackBox(string boxName)
        {
            // Returns null, not an empty map, for a name never parsed.
            if (this.dictAttackBoxFrame.ContainsKey(boxName))
            {
                return this.dictAttackBoxFrame[boxName];
            }
            return null;
        }
    }
}
