/*
 * Holds one row of a star table as five integers and twelve slot attribute strings, and copies it
 * to and from a binary stream. Deserialize reads the fields in exactly the order Serialize writes
 * them, so a field added, removed or moved in one method must be mirrored in the other.
 */
using System;
using System.IO;


namespace Tableload
{
    /// <summary>
    /// Marked serializable so the whole object can also be handled by .NET serializers, separately
    /// from the manual binary methods below.
    /// </summary>
    [Serializable]
    public class StrucCTblMasterEquipStar
    {
        public int m_nLevel;
        public int m_nQuality;
        public int m_nStar;
        public int m_nExp;
        public int m_nNeedPlayerLevel;
        public string m_strSlot1BaseAttr;
        public string m_strSlot1PercentAttr;
        public string m_strSlot2BaseAttr;
        public string m_strSlot2PercentAttr;
        public string m_strSlot3BaseAttr;
        public string m_strSlot3PercentAttr;
        public string m_strSlot4BaseAttr;
        public string m_strSlot4PercentAttr;
        public string m_strSlot5BaseAttr;
        public string m_strSlot5PercentAttr;
        public string m_strSlot6BaseAttr;
        public string m_strSlot6PercentAttr;

        /// <summary>
        /// Starts numbers at 0 and strings as empty rather than null, so an unfilled row reports
        /// blanks.
        /// </summary>
        public StrucCTblMasterEquipStar()
        {
            m_nLevel = 0;
            m_nQuality = 0;
            m_nStar = 0;
            m_nExp = 0;
            m_nNeedPlayerLevel = 0;
            m_strSlot1BaseAttr = "";
            m_strSlot1PercentAttr = "";
            m_strSlot2BaseAttr = "";
            m_strSlot2PercentAttr = "";
            m_strSlot3BaseAttr = "";
            m_strSlot3PercentAttr = "";
            m_strSlot4BaseAttr = "";
            m_strSlot4PercentAttr = "";
            m_strSlot5BaseAttr = "";
            m_strSlot5PercentAttr = "";
            m_strSlot6BaseAttr = "";
            m_strSlot6PercentAttr = "";
        }

        /// <summary>
        /// Reads five 32-bit integers and then twelve strings through GameData.DataUtil. The stream
        /// must be positioned at the start of a row written by Serialize.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nLevel = br.ReadInt32();
            m_nQuality = br.ReadInt32();
            m_nStar = br.ReadInt32();
            m_nExp = br.ReadInt32();
            m_nNeedPlayerLevel = br.ReadInt32();
            m_strSlot1BaseAttr = GameData.DataUtil.ReadString(br);
            m_strSlot1PercentAttr = GameData.DataUtil.ReadString(br);
            m_strSlot2BaseAttr = GameData.DataUtil.ReadString(br);
            m_strSlot2PercentAttr = GameData.DataUtil.ReadString(br);
            m_strSlot3BaseAttr = GameData.DataUtil.ReadString(br);
            m_strSlot3PercentAttr = GameData.DataUtil.ReadString(br);
            m_strSlot4BaseAttr = GameData.DataUtil.ReadString(br);
            m_strSlot4PercentAttr = GameData.DataUtil.ReadString(br);
            m_strSlot5BaseAttr = GameData.DataUtil.ReadString(br);
            m_strSlot5PercentAttr = GameData.DataUtil.ReadString(br);
            m_strSlot6BaseAttr = GameData.DataUtil.ReadString(br);
            m_strSlot6PercentAttr = GameData.DataUtil.ReadString(br);
        }


        /// <summary>
        /// Writes the fields in the same order Deserialize reads them: five integers, then slot 1
        /// to 6, each base attribute followed by its percent attribute.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nLevel);
            bw.Write(m_nQuality);
            bw.Write(m_nStar);
            bw.Write(m_nExp);
            bw.Write(m_nNeedPlayerLevel);
            GameData.DataUtil.Write(bw, m_strSlot1BaseAttr);
            GameData.DataUtil.Write(bw, m_strSlot1PercentAttr);
            GameData.DataUtil.Write(bw, m_strSlot2BaseAttr);
            GameData.DataUtil.Write(bw, m_strSlot2PercentAttr);
            GameData.DataUtil.Write(bw, m_strSlot3BaseAttr);
            GameData.DataUtil.Write(bw, m_strSlot3PercentAttr);
            GameData.DataUtil.Write(bw, m_strSlot4BaseAttr);
            GameData.DataUtil.Write(bw, m_strSlot4PercentAttr);
            GameData.DataUtil.Write(bw, m_strSlot5BaseAttr);
            GameData.DataUtil.Write(bw, m_strSlot5PercentAttr);
            GameData.DataUtil.Write(bw, m_strSlot6BaseAttr);
            GameData.DataUtil.Write(bw, m_strSlot6PercentAttr);
        }
    }
}
