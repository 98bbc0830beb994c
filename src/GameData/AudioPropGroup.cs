/*
 * One weighted option of a random audio entry. AudioRandom stores here the running total of
 * weights up to and including this option, not the option's own weight. The ID is written before
 * the float.
 */
using System.IO;

namespace GameData
{
    public class AudioPropGroup : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public string m_strAudioID;
        [PartialSectionAttribute("Serialize")]
        public float m_fProp;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            DataUtil.Write(bw, m_strAudioID);
            bw.Write(m_fProp);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            m_strAudioID = DataUtil.ReadString(br);
            m_fProp = br.ReadSingle();
            Deserialize_End();
        }

        public void AddDrop(string strAudioID, float fProp)
        {
            m_strAudioID = strAudioID;
            m_fProp = fProp;
        }
    }
}
