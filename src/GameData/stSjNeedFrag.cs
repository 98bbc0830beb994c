/*
 * Holds a fragment id and count as two 16-bit unsigned values, written and read after the base
 * data. The static Clear property returns a new zeroed instance on each read.
 */
using System.IO;

namespace GameData 
{
    public class stSjNeedFrag : DataStructure
    {
        #region Serialize

        [PartialSection("Serialize")]
        public ushort m_nFrag;
        [PartialSection("Serialize")]
        public ushort m_nFragCount;

        #endregion
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            // Both values are ushort, so the stream holds 2 bytes for each and the reader must use
            // ReadUInt16, not ReadInt32.
            bw.Write(m_nFrag);
            bw.Write(m_nFragCount);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            m_nFrag = br.ReadUInt16();
            m_nFragCount = br.ReadUInt16();
            Deserialize_End();
        }
        //清除副本宝箱碎片
        public static stSjNeedFrag Clear
        {
            get
            {
                return new stSjNeedFrag()
                {
                    m_nFrag = 0,
                    m_nFragCount = 0
                };
            }
        }
    }
}
