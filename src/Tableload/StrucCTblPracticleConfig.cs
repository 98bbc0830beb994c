/*
 * Holds a record of an integer ID and a string, and writes or reads them to a binary stream in one
 * fixed order: the 32-bit ID first, then the string through DataUtil.
 */
using System;
using System.IO;
namespace Tableload
{
    [System.Serializable]
    public class StrucCTblPracticleConfig
    {
        public int m_nID;
        public string m_strBossList;
        /// <summary>
        /// Starts at 0 and an empty string, so a new record never holds a null string.
        /// </summary>
        public StrucCTblPracticleConfig()
        {
            m_nID = 0;
            
            m_strBossList = "";
            
        }
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strBossList = GameData.DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(this.m_nID);
            GameData.DataUtil.Write(bw, this.m_strBossList);
        }
    }
}
