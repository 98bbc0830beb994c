/*
 * Defines one row of the card-draw pool table and its binary form: eight Int32 fields and two
 * strings, written by Serialize and read back by Deserialize in declaration order.
 */
using GameData;
using System;
using System.IO;
using Object = System.Object;

namespace Tableload
{
    /// <summary>
    /// The constructor sets numbers to 0 and strings to empty, so a freshly built row holds no null
    /// strings.
    /// </summary>
    [Serializable]
    public class StrucCTblCardDrawPool
    {
        public Int32 m_nPoolID;							//池子ID
        public Int32 m_nSDropID;							//保底掉落表ID
        public Int32 m_nProbType;							//概率方式
        public Int32 m_nOtherDropID;							//非首次及保底掉落表ID
        public Int32 m_nSMax;							//保底次数
        public Int32 m_nAPercent;							//概率
        public Int32 m_nAMax;							//活动中某限时物品第一次必定出现次数
        public Int32 m_nADropID;							//活动围绕掉落表ID
        public String m_strDropShow;							//抽奖界面展示掉落
        public String m_strDesc;							//池子描述
        public StrucCTblCardDrawPool()
        {
            m_nPoolID = 0;
            m_nSDropID = 0;
            m_nProbType = 0;
            m_nOtherDropID = 0;
            m_nSMax = 0;
            m_nAPercent = 0;
            m_nAMax = 0;
            m_nADropID = 0;
            m_strDropShow = "";
            m_strDesc = "";
        }
        /// <summary>
        /// Must read in exactly the order Serialize writes. The eight integers take four bytes
        /// each, so the two strings start 32 bytes into the record.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nPoolID = br.ReadInt32();
            m_nSDropID = br.ReadInt32();
            m_nProbType = br.ReadInt32();
            m_nOtherDropID = br.ReadInt32();
            m_nSMax = br.ReadInt32();
            m_nAPercent = br.ReadInt32();
            m_nAMax = br.ReadInt32();
            m_nADropID = br.ReadInt32();
            m_strDropShow = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
        }
        /// <summary>
        /// A field added here needs the matching read at the same position in Deserialize.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nPoolID);
            bw.Write(m_nSDropID);
            bw.Write(m_nProbType);
            bw.Write(m_nOtherDropID);
            bw.Write(m_nSMax);
            bw.Write(m_nAPercent);
            bw.Write(m_nAMax);
            bw.Write(m_nADropID);
            DataUtil.Write(bw, m_strDropShow);
            DataUtil.Write(bw, m_strDesc);
        }
    }
}
