/*
 * Holds the four fields of one StrucCTblMoneyStoreList row and moves them to and from a binary
 * stream. Deserialize reads in exactly the order Serialize writes, with the string going through
 * DataUtil, so the two methods must change together.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using GameData;


namespace Tableload {
    [Serializable]
    public class StrucCTblMoneyStoreList
    {
        public StrucCTblMoneyStoreList()
        {
            m_nStoreID = 0;
                m_strStoreName = "";
                m_nSystemID = 0;
                m_nSortId = 0;
        }

        public void Deserialize(BinaryReader br)
        {
              m_nStoreID = br.ReadInt32();
              m_strStoreName = DataUtil.ReadString(br);
              m_nSystemID = br.ReadInt32();
              m_nSortId = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
           bw.Write(m_nStoreID);
           DataUtil.Write(bw, m_strStoreName);
           bw.Write(m_nSystemID);
           bw.Write(m_nSortId);
        }
        public int m_nStoreID;
        public String m_strStoreName;
        public int m_nSystemID;
        public int m_nSortId;
    }
}
