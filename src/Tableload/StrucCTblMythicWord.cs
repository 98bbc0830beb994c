/*
 * Holds one row of the mythic word table and converts it to and from a binary form, which stores
 * an int, five strings and two ints in field order.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    [Serializable]
    public class StrucCTblMythicWord
    {
        public int m_nWord;             //词条ID
        public string m_strName;             //名字
        public string m_strDesc;             //常规文本描述
        public string m_strLevelDesc;             //旗标词条详细描述
        public string m_strAtlas;             //图集名字
        public string m_strIcon;             //图标名字
        public int m_nBuffID;             //关联buffid
        public int m_nAffixType;             //储器类型，伏旗0  藏旗1，默认0
        /// <summary>
        /// Strings start as empty rather than null, so code that reads a fresh object does not get
        /// null for them.
        /// </summary>
        public StrucCTblMythicWord()
        {
            m_nWord = 0;
            m_strName = "";
            m_strDesc = "";
            m_strLevelDesc = "";
            m_strAtlas = "";
            m_strIcon = "";
            m_nBuffID = 0;
            m_nAffixType = 0;
        }

        /// <summary>
        /// Must read in the same order and types that Serialize writes: m_nWord, the five strings
        /// through DataUtil, then m_nBuffID and m_nAffixType. Adding a field means changing both
        /// methods together.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nWord = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strDesc = DataUtil.ReadString(br);
            m_strLevelDesc = DataUtil.ReadString(br);
            m_strAtlas = DataUtil.ReadString(br);
            m_strIcon = DataUtil.ReadString(br);
            m_nBuffID = br.ReadInt32();
            m_nAffixType = br.ReadInt32();
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nWord);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strDesc);
            DataUtil.Write(bw, m_strLevelDesc);
            DataUtil.Write(bw, m_strAtlas);
            DataUtil.Write(bw, m_strIcon);
            bw.Write(m_nBuffID);
            bw.Write(m_nAffixType);
        }
    }
}
