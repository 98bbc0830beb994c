/*
 * Holds one table row of seven fields and copies it to and from a binary stream. Deserialize reads
 * the fields in exactly the order Serialize writes them: integers as four-byte values through
 * BinaryReader and BinaryWriter, and strings through DataUtil. Any field that is added or moved
 * must change both methods together.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    /// <summary>
    ///  凡人历练表 结构体
    /// </summary>
    [Serializable]
    public class StrucCTblBuddyTSports
    {
        /// <summary>
        /// 点击排序 从上到下结算排序
        /// </summary>
        public int m_nSortID;

        /// <summary>
        /// 模型
        /// </summary>
        public int m_nTemplateID;

        /// <summary>
        /// 姓名
        /// </summary>
        public string m_strName;

        /// <summary>
        /// 超级英雄 1超级英雄 0其余
        /// </summary>
        public int m_nSuperHero;

        /// <summary>
        /// 造型
        /// </summary>
        public int m_nCamp;

        /// <summary>
        /// 是否免费
        /// </summary>
        public int m_nFree;

        /// <summary>
        /// 属性 造型类+编号
        /// </summary>
        public string m_strAttrs;

        /// <summary>
        ///  构造函数
        /// </summary>
        public StrucCTblBuddyTSports()
        {
            // Numbers start at 0 and strings start empty rather than null, so a row that is never
            // deserialized holds no null string.
            m_nSortID = 0;
            m_nTemplateID = 0;
            m_strName = "";
            m_nSuperHero = 0;
            m_nCamp = 0;
            m_nFree = 0;
            m_strAttrs = "";
        }
        /// <summary>
        /// Reads forward from the current stream position with no length or field check. The stream
        /// must already hold these fields in this order.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nSortID = br.ReadInt32();
            m_nTemplateID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_nSuperHero = br.ReadInt32();
            m_nCamp = br.ReadInt32();
            m_nFree = br.ReadInt32();
            m_strAttrs = DataUtil.ReadString(br);
        }

        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nSortID);
            bw.Write(m_nTemplateID);
            DataUtil.Write(bw, m_strName);
            bw.Write(m_nSuperHero);
            bw.Write(m_nCamp);
            bw.Write(m_nFree);
            DataUtil.Write(bw, m_strAttrs);

        }
    };
}
