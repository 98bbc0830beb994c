/*
 * Holds one row of an item table made of integer and text fields, and writes it to or reads it
 * back from a binary stream. Serialize and Deserialize go through the fields in the same order,
 * integers through BinaryWriter and BinaryReader and strings through DataUtil. Any added field has
 * to go into both methods at the same position.
 */
using System.IO;
using System;
using GameData;

namespace Tableload
{
    /// <summary>
    /// 顶石表技能项
    /// </summary>
    [Serializable]
    public class StrucCTblTopstone
    {
        //顶石编号
        public int m_nItemID;
        //顶石名称
        public string m_strName;
        //顶石描述
        public string m_strDesc;
        //顶石类型
        public int m_nType;
        //鼐等级
        public int m_nMaxLevel;
        //基础属性&数值
        public string m_strBaseAttr;
        //成长属性&数值
        public string m_strAddAttr;
        //部位0-7
        public int m_nBest;
        //部位Icon
        public string m_strBestIcon;
        //所属水晶ID
        public int m_nFragID;
        //重置碎片信息
        public string m_strResetItem;

        /// <summary>
        /// Every number starts at 0 and every string starts as empty rather than null.
        /// </summary>
        public StrucCTblTopstone()
        {
            m_nItemID = 0;
            m_strName = "";
            m_strDesc = "";
            m_nType = 0;
            m_nMaxLevel = 0;
            m_strBaseAttr = "";
            m_strAddAttr = "";
            m_nBest = 0;
            m_strBestIcon = "";
            m_nFragID = 0;
            m_strResetItem = "";
        }
        #region IWritable

        /// <summary>
        /// Reads in exactly the order Serialize writes; if one field is out of place, every field
        /// after it is read wrong.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nItemID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
            m_nMaxLevel = br.ReadInt32();
            m_strBaseAttr = DataUtil.ReadString(br);
            m_strAddAttr = DataUtil.ReadString(br);
            m_nBest = br.ReadInt32();
            m_strBestIcon = DataUtil.ReadString(br);
            m_nFragID = br.ReadInt32();
            m_strResetItem = DataUtil.ReadString(br);
        }
        /// <summary>
        /// Each int takes four bytes through BinaryWriter, and the strings are written by DataUtil
        /// between them.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nItemID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strDesc);
            bw.Write(m_nType);
            bw.Write(m_nMaxLevel);
            DataUtil.Write(bw, m_strBaseAttr);
            DataUtil.Write(bw, m_strAddAttr);
            bw.Write(m_nBest);
            DataUtil.Write(bw, m_strBestIcon);
            bw.Write(m_nFragID);
            DataUtil.Write(bw, m_strResetItem);
        }

        #endregion

    }
}
