/*
 * Holds one table row of a Level and a Consume string, defaulting to 0 and an empty string, with
 * binary read and write in that order.
 */
namespace Tableload
{
    using System.IO;
    using GameData;

    [System.Serializable]
    public class StrucCTblGateItemLevelUpConsume
    {
        public int m_nLevel;
        public string m_strConsume;

        public StrucCTblGateItemLevelUpConsume()
        {
            m_nLevel = 0;
            m_strConsume = "";
        }

        /// <summary>
        /// The read order must match Serialize.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nLevel = br.ReadInt32();
            m_strConsume = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nLevel);
            DataUtil.Write(bw, m_strConsume);
        }
    }
}
