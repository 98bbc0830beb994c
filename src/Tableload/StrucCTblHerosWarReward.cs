/*
 * Holds one row of the hero war reward table, two integers and two strings, which the constructor
 * sets to 0 and empty strings.
 */
using System;
using System.IO;
using Tableload;
using GameData;

namespace Tableload
{
    [Serializable]
    public class StrucCTblHerosWarReward
    {
        public Int32 m_nCity;
        public Int32 m_nRank;
        public string m_strBaseReward;
        public string m_strGuildReward;

        public StrucCTblHerosWarReward()
        {
            m_nCity = 0;
            m_nRank = 0;
            m_strBaseReward = "";
            m_strGuildReward = "";

        }
      
        /// <summary>
        /// Reads the fields in the order Serialize writes them, integers via BinaryReader and
        /// strings via DataUtil, so the two methods must change together.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nCity = br.ReadInt32();
            m_nRank = br.ReadInt32();
            m_strBaseReward = DataUtil.ReadString(br);
            m_strGuildReward = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nCity);
            bw.Write(m_nRank);
            DataUtil.Write(bw, m_strBaseReward);
            DataUtil.Write(bw, m_strGuildReward);
        }
    }
}
