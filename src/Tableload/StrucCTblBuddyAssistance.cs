/*
 * Holds one assistance row of quality, star and attribute text, read and written as two 32-bit
 * integers followed by a DataUtil string, with Deserialize and Serialize using the same order.
 */
using System.IO;
using GameData;

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblBuddyAssistance
    {
        /// <summary>品级
        /// </summary>
        public int m_nQuality;
        /// <summary>星级/// </summary>
        public int m_nStar;
        /// <summary>加成属性
        /// </summary>
        public string m_strAttr;

        /// <summary>
        /// Zero defaults let the table loader treat a row with no Quality value as a continuation
        /// of the previous group.
        /// </summary>
        public StrucCTblBuddyAssistance()
        {
            m_nQuality = 0;
            m_nStar = 0;
            m_strAttr = "";
        }

        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nQuality = br.ReadInt32();
            m_nStar = br.ReadInt32();
            m_strAttr = DataUtil.ReadString(br);
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nQuality);
            bw.Write(m_nStar);
            DataUtil.Write(bw, m_strAttr);
        }
    }
}
