/**use autotool generate cs code. please do not modifed it!! warnning save it as gb2312 manually!!!!**/
using System;
using System.IO;
using GameData;


namespace Tableload
{   
    /// <summary>
    /// Holds one row of a table: a template ID, a level, a text, two speed ratios and integer
    /// settings. Deserialize and Serialize handle the fields in the same fixed order with the same
    /// binary types, so a change to one must be matched in the other, and data already written in
    /// the old layout would no longer read correctly.
    /// </summary>
    [Serializable]
    public class StrucCTblBerserk              {                          /**<第0列为键值头*/
        public int m_nTemplateID;              /**<第0列为键值头*/
        public int m_nLevel;                   /**<第1列为默认值，不能为空*/
        public string m_strDesc;               /**<第1列为默认值，不能为空*/
        public double m_dMoveSpeedRatio;       /**<第1列为默认值，不能为空*/
        public double m_dActionSpeedRatio;     /**<第1列为默认值，不能为空*/
        public int m_nBuffID;                  /**<第2列为次要属性，允许为空，使用默认值*/
        public int m_nUpperLimit;              /**<第3列为次要属性，允许为空，使用默认值*/
        public int m_nAccumulateAfterComboCount;/**<第4列为次要属性，允许为空，使用默认值*/
        public int m_nAccumulateByHitExceed;   /**<第5列为次要属性，允许为空，使用默认值*/
        public int m_nAccumulateByLastTime;    /**<第6列为次要属性，允许为空，使用默认值*/
        public int m_nUpdateCount;             /**<第7列为次要属性，允许为空，使用默认值*/
        public int m_nKeepTime;                /**<第8列为次要属性，允许为空，使用默认值*/
        public int m_nComboAccumulate;         /**<第9列为次要属性，允许为空，使用默认值*/
        public int m_nHitAccumulate;           /**<第10列为次要属性，允许为空，使用默认值*/
        public int m_nSpecialAccumulate;       /**<第11列为次要属性，允许为空，使用默认值*/
        public int m_nTimeAccumulate;          /**<第12列为次要属性，允许为空，使用默认值*/

        /// <summary>
        /// Sets every number to 0 and the text to an empty string, so a new item never holds null
        /// text.
        /// </summary>
        public StrucCTblBerserk()
        {
            m_nTemplateID = 0;
            m_nLevel = 0;
            m_strDesc = "";
            m_dMoveSpeedRatio = 0;
            m_dActionSpeedRatio = 0;
            m_nBuffID = 0;
            m_nUpperLimit = 0;
            m_nAccumulateAfterComboCount = 0;
            m_nAccumulateByHitExceed = 0;
            m_nAccumulateByLastTime = 0;
            m_nUpdateCount = 0;
            m_nKeepTime = 0;
            m_nComboAccumulate = 0;
            m_nHitAccumulate = 0;
            m_nSpecialAccumulate = 0;
            m_nTimeAccumulate = 0;
        }

        /// <summary>
        /// Reads the fields in declaration order, taking each integer as a four-byte little-endian
        /// value and each ratio as an eight-byte double. A stream that ends early makes the
        /// BinaryReader calls throw EndOfStreamException.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            // The text is the only field without a fixed width, and its layout is left to
            // DataUtil.
            m_strDesc = DataUtil.ReadString(br);
            m_dMoveSpeedRatio = br.ReadDouble();
            m_dActionSpeedRatio = br.ReadDouble();
            m_nBuffID = br.ReadInt32();
            m_nUpperLimit = br.ReadInt32();
            m_nAccumulateAfterComboCount = br.ReadInt32();
            m_nAccumulateByHitExceed = br.ReadInt32();
            m_nAccumulateByLastTime = br.ReadInt32();
            m_nUpdateCount = br.ReadInt32();
            m_nKeepTime = br.ReadInt32();
            m_nComboAccumulate = br.ReadInt32();
            m_nHitAccumulate = br.ReadInt32();
            m_nSpecialAccumulate = br.ReadInt32();
            m_nTimeAccumulate = br.ReadInt32();
        }

        /// <summary>
        /// Writes the fields in the same order and with the same types that Deserialize reads them,
        /// with the text written through DataUtil in the third position.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTemplateID);
            bw.Write(m_nLevel);
            DataUtil.Write(bw, m_strDesc);
            bw.Write(m_dMoveSpeedRatio);
            bw.Write(m_dActionSpeedRatio);
            bw.Write(m_nBuffID);
            bw.Write(m_nUpperLimit);
            bw.Write(m_nAccumulateAfterComboCount);
            bw.Write(m_nAccumulateByHitExceed);
            bw.Write(m_nAccumulateByLastTime);
            bw.Write(m_nUpdateCount);
            bw.Write(m_nKeepTime);
            bw.Write(m_nComboAccumulate);
            bw.Write(m_nHitAccumulate);
            bw.Write(m_nSpecialAccumulate);
            bw.Write(m_nTimeAccumulate);
        }

    }
}
