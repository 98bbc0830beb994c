/*
 * Holds one card table row as five ints and converts it to and from a binary stream. The zero
 * defaults match what LoadFromFile leaves for blank or unparsable cells.
 */
using System;
using System.IO;

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblCard
    {
        public int m_nCount; //卡池
        public int m_nGoldDropID; //金币抽卡，dropID
        public int m_nYBDropID; //钻石抽卡，dropID
        public int m_nFellowDropID; //友情值抽卡，dropID
        public int m_nLimitDropID; //达到友情值阈值，dropID
        public StrucCTblCard()
        {

            m_nCount = 0;
            m_nGoldDropID = 0;
            m_nYBDropID = 0;
            m_nFellowDropID = 0;
            m_nLimitDropID = 0;

        }

        //反序列化
        public void Deserialize(BinaryReader br)
        {


            // Reads the fields in the same order Serialize writes them, four bytes each. Changing
            // one order without the other misreads stored data.
            m_nCount = br.ReadInt32();
            m_nGoldDropID = br.ReadInt32();
            m_nYBDropID = br.ReadInt32();
            m_nFellowDropID = br.ReadInt32();
            m_nLimitDropID = br.ReadInt32();

        }

        //序列化
        public void Serialize(BinaryWriter bw)
        {

            bw.Write(m_nCount);
            bw.Write(m_nGoldDropID);
            bw.Write(m_nYBDropID);
            bw.Write(m_nFellowDropID);
            bw.Write(m_nLimitDropID);
        }

    }
}
