/*
 * Defines one row of the guild challenge table as plain fields, with defaults of 0 and empty
 * strings, plus a binary form of the row. Serialize and Deserialize walk the thirteen fields in
 * the same fixed order, integers through BinaryWriter and BinaryReader and strings through
 * DataUtil, so the two methods must change together.
 */
using System;
using System.IO;
using GameData;
using Tableload;

namespace Tableload {
    [Serializable()]
    public class StrucCTblGuildChallenge {
        public int m_nChallengeId;
        public string m_strCopyIds;
        public string m_strName;
        public string m_strShowDesc;
        public string m_strDesc;
        public int m_nGuildLevel;
        public int m_nChallengeTimes;
        public int m_nAddActivation;
        public int m_nNeedUnlock;
        public int m_nConsumeActivation;
        public int m_nDuration;
        public string m_strDropItem;
        public int m_nCanBuyTimes;
        /// <summary>
        /// Strings start as empty text rather than null.
        /// </summary>
        public StrucCTblGuildChallenge() {
            m_nChallengeId = 0;
            m_strCopyIds = "";
            m_strName = "";
            m_strShowDesc = "";
            m_strDesc = "";
            m_nGuildLevel = 0;
            m_nChallengeTimes = 0;
            m_nAddActivation = 0;
            m_nNeedUnlock = 0;
            m_nConsumeActivation = 0;
            m_nDuration = 0;
            m_strDropItem = "";
            m_nCanBuyTimes = 0;
        }

        /// <summary>
        /// The stream has no field names, so each value is read by position: one integer, four
        /// strings, six integers, one string, then a final integer. A layout that differs from the
        /// writer's misreads every later field.
        /// </summary>
        public void Deserialize(BinaryReader br) {
            m_nChallengeId = br.ReadInt32();
            m_strCopyIds = DataUtil.ReadString(br);
            m_strName = DataUtil.ReadString(br);
            m_strShowDesc = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
            m_nGuildLevel = br.ReadInt32();
            m_nChallengeTimes = br.ReadInt32();
            m_nAddActivation = br.ReadInt32();
            m_nNeedUnlock = br.ReadInt32();
            m_nConsumeActivation = br.ReadInt32();
            m_nDuration = br.ReadInt32();
            m_strDropItem = DataUtil.ReadString(br);
            m_nCanBuyTimes = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw) {
            bw.Write(m_nChallengeId);
            DataUtil.Write(bw, m_strCopyIds);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strShowDesc);
            DataUtil.Write(bw, m_strDesc);
            bw.Write(m_nGuildLevel);
            bw.Write(m_nChallengeTimes);
            bw.Write(m_nAddActivation);
            bw.Write(m_nNeedUnlock);
            bw.Write(m_nConsumeActivation);
            bw.Write(m_nDuration);
            DataUtil.Write(bw, m_strDropItem);
            bw.Write(m_nCanBuyTimes);
        }
    }
}
