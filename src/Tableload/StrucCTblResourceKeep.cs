/*
 * Holds one row of a resource-keep table as eight 32-bit integers, with a constructor that zeroes
 * them and a pair of methods that read and write them through binary streams. Deserialize and
 * Serialize use the same field order, so a record written by one reads back with the other.
 */
using System;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// 结构 资源保有表
    /// </summary>
    [Serializable]
    public class StrucCTblResourceKeep
    {
        /// <summary>
        /// 表格编号
        /// </summary>
        public Int32  m_nId;
        /// <summary>
        /// 等级
        /// </summary>
        public Int32  m_nLevel;
        /// <summary>
        /// 经验道具数量保有限制
        /// </summary>
        public Int32  m_nExp;
        /// <summary>
        /// 经验道具对应转盘石头
        /// </summary>
        public Int32  m_nExpDiamond;
        /// <summary>
        /// 金币数量保有限制
        /// </summary>
        public Int32  m_nGold;
        /// <summary>
        /// 金币对应转盘石头
        /// </summary>
        public Int32  m_nGoldDiamond;
        /// <summary>
        /// 转换间隔天数
        /// </summary>
        public Int32  m_nDaysLimit;
        /// <summary>
        /// 钻石保有上限
        /// </summary>
        public Int32  m_nMaxDiamond;


        /// <summary>
        /// 设定结构内容默认值
        /// </summary>
        public StrucCTblResourceKeep()
        {
            m_nId = 0;
            m_nLevel = 0;
            m_nExp = 0;
            m_nExpDiamond = 0;
            m_nGold = 0;
            m_nGoldDiamond = 0;
            m_nDaysLimit = 0;
            m_nMaxDiamond = 0;
        }

        /// <summary>
        /// BinaryReader读取
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            // Reads eight Int32 values, 32 bytes in all, in the same order Serialize writes them;
            // reordering fields in only one of the two methods shifts every later value. If the
            // stream ends early, BinaryReader throws EndOfStreamException and the fields already
            // read keep their new values.
            m_nId = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_nExp = br.ReadInt32();
            m_nExpDiamond = br.ReadInt32();
            m_nGold = br.ReadInt32();
            m_nGoldDiamond = br.ReadInt32();
            m_nDaysLimit = br.ReadInt32();
            m_nMaxDiamond = br.ReadInt32();
        }

        /// <summary>
        /// BinaryWriter序列化
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nId);
            bw.Write(m_nLevel);
            bw.Write(m_nExp);
            bw.Write(m_nExpDiamond);
            bw.Write(m_nGold);
            bw.Write(m_nGoldDiamond);
            bw.Write(m_nDaysLimit);
            bw.Write(m_nMaxDiamond);
        }
    }
}
