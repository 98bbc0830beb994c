/*
 * Holds one table row of ItemId, Level and two attribute strings, defaulting to 0 and empty
 * strings, and reads or writes it as binary in that field order.
 */
namespace Tableload
{
    using System.IO;
    using GameData;

    [System.Serializable]
    public class StrucCTblGateItemLevelUpAttr
    {
        public int m_nItemId;
        public int m_nLevel;
        public string m_strBaseAttr;
        public string m_strAddAttr;

        public StrucCTblGateItemLevelUpAttr()
        {
            m_nItemId = 0;
            m_nLevel = 0;
            m_strBaseAttr = "";
            m_strAddAttr = "";
        }

        /// <summary>
        /// Reads the fields in the same order Serialize writes them; changing one without the other
        /// shifts every later field.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nItemId = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_strBaseAttr = DataUtil.ReadString(br);
            m_strAddAttr = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nItemId);
            bw.Write(m_nLevel);
            DataUtil.Write(bw, m_strBaseAttr);
            DataUtil.Write(bw, m_strAddAttr);
        }
    }
}
