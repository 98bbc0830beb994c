/*
 * Holds one streak entry's three integer fields and converts them to and from a binary stream as
 * 32-bit integers: StreakTimes, Score, then Ratio, 12 bytes per record.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblPkWinStreakScoreAdd
    {
        public int m_nStreakTimes;		//连续对战胜利次数
        public int m_nScore;		//积分增益
        public int m_nRatio;		//增益概率

        public StrucCTblPkWinStreakScoreAdd()
        {
            m_nStreakTimes = 0;
            m_nScore = 0;
            m_nRatio = 0;
        }

        /// <summary>
        /// Must read in Serialize's order.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            this.m_nStreakTimes = br.ReadInt32();
            this.m_nScore = br.ReadInt32();
            this.m_nRatio = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nStreakTimes);
            bw.Write(m_nScore);
            bw.Write(m_nRatio);
        }
    }
    
}
