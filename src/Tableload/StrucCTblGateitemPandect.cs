/*
 * Holds one table row of Level, Exp and an Attr string, defaulting to 0, 0 and an empty string,
 * with binary read and write in the order Level, Exp, Attr.
 */
namespace Tableload
{
    using System.IO;
    using GameData;

    [System.Serializable]
    public class StrucCTblGateitemPandect
    {
        public int m_nLevel;
        public int m_nExp;
        public string m_strAttr;

        public StrucCTblGateitemPandect()
        {
            m_nLevel = 0;
            m_nExp = 0;
            m_strAttr = "";
        }

        /// <summary>
        /// The read order must mirror Serialize, or every later field shifts.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nLevel = br.ReadInt32();
            m_nExp = br.ReadInt32();
            m_strAttr = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nLevel);
            bw.Write(m_nExp);
            DataUtil.Write(bw, m_strAttr);
        }
    }
}
