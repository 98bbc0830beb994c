/*
 * Holds one guild player skill level record and converts it to and from a binary stream.
 */
using System.IO;
using System;

namespace Tableload
{
    /// <summary>
    /// Four 32-bit integers are written first, then six strings through GameData.DataUtil, and
    /// Deserialize reads them in the same order. Adding or moving a field means changing both
    /// methods together.
    /// </summary>
    [Serializable]
    public class StrucCTblGuildPlayerSkillLevel
    {
        public int m_nID;
        public int m_nLevel;
        public int m_nTrainingLevel;
        public int m_nPlayerLevel;
        public string m_strName;
        public string m_strAtlas;
        public string m_strIcon;
        public string m_strDesc;
        public string m_strConsume;
        public string m_strAttr;

        /// <summary>
        /// Fields start at 0 and empty strings, which a record keeps for anything never read into
        /// it.
        /// </summary>
        public StrucCTblGuildPlayerSkillLevel()
        {
            m_nID = 0;
            m_nLevel = 0;
            m_nTrainingLevel = 0;
            m_nPlayerLevel = 0;
            m_strName = "";
            m_strAtlas = "";
            m_strIcon = "";
            m_strDesc = "";
            m_strConsume = "";
            m_strAttr = "";
        }

        /// <summary>
        /// Reads ID, Level, TrainingLevel and PlayerLevel as little-endian Int32 values, then the
        /// six strings. A stream written in another field order misreads every later value.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_nTrainingLevel = br.ReadInt32();
            m_nPlayerLevel = br.ReadInt32();
            m_strName = GameData.DataUtil.ReadString(br);
            m_strAtlas = GameData.DataUtil.ReadString(br);
            m_strIcon = GameData.DataUtil.ReadString(br);
            m_strDesc = GameData.DataUtil.ReadString(br);
            m_strConsume = GameData.DataUtil.ReadString(br);
            m_strAttr = GameData.DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(this.m_nID);
            bw.Write(this.m_nLevel);
            bw.Write(this.m_nTrainingLevel);
            bw.Write(this.m_nPlayerLevel);
            GameData.DataUtil.Write(bw, this.m_strName);
            GameData.DataUtil.Write(bw, this.m_strAtlas);
            GameData.DataUtil.Write(bw, this.m_strIcon);
            GameData.DataUtil.Write(bw, this.m_strDesc);
            GameData.DataUtil.Write(bw, this.m_strConsume);
            GameData.DataUtil.Write(bw, this.m_strAttr);
        }
    }
}
