/*
 * Holds one card flash row, two of its fields text, and converts it to and from a binary stream.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblCardFlash
    {
        public int m_nId; //ID
        public string m_strStartTime; //开服时间，时间戳
        public string m_strEndTime; //结束时间,时间戳
        public int m_nBuddyId; //刷新的卡牌id
        public int m_nProbability; //随机概率
        public StrucCTblCardFlash()
        {

            m_nId = 0;
            // The strings start empty, not null, so SaveToFile's ToString calls work on a default
            // row.
            m_strStartTime = "";
            m_strEndTime = "";
            m_nBuddyId = 0;
            m_nProbability = 0;

        }

        //反序列化
        public void Deserialize(BinaryReader br)
        {


            // The read order must match Serialize field by field. The strings use
            // DataUtil.ReadString, paired with DataUtil.Write.
            m_nId = br.ReadInt32();
            m_strStartTime = DataUtil.ReadString(br);
            m_strEndTime = DataUtil.ReadString(br);
            m_nBuddyId = br.ReadInt32();
            m_nProbability = br.ReadInt32();

        }

        //序列化
        public void Serialize(BinaryWriter bw)
        {

            bw.Write(m_nId);
            DataUtil.Write(bw, m_strStartTime);
            DataUtil.Write(bw, m_strEndTime);
            bw.Write(m_nBuddyId);
            bw.Write(m_nProbability);
        }

    }
}
