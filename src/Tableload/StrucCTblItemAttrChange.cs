/*
 * Holds one row of the item attribute change table in public fields, filled either by
 * CTblItemAttrChange from text or by Deserialize from a binary stream. The constructor sets
 * integers to 0 and strings to "", so cells missing from a text row keep those values. Serialize
 * writes the fields in the order Deserialize reads them, and changing one order without the other
 * misreads every later field.
 */
using System;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// Declares no equality override, so the loader's dictionaries keyed by these objects compare
    /// them by reference.
    /// </summary>
    [Serializable]
    public class StrucCTblItemAttrChange
    {
        public StrucCTblItemAttrChange()
        {
            m_nID = 0;
            m_strDesc = "";
            m_strRatio = "";
            m_strfightRatio = "";
            m_strViewRule = "";
            m_nType = 0;
            m_nSort = 0;
            m_strLanguageName = "";
            m_strIsUse = "";
            m_strAttrIcon = "";
        }

        /// <summary>
        /// Integers are read with ReadInt32 as four bytes each; strings go through
        /// DataUtil.ReadString, matching DataUtil.Write in Serialize.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nID = br.ReadInt32();
            m_strDesc = global::GameData.DataUtil.ReadString(br);
            m_strRatio = global::GameData.DataUtil.ReadString(br);
            m_strfightRatio = global::GameData.DataUtil.ReadString(br);
            m_strViewRule = global::GameData.DataUtil.ReadString(br);
            m_nType = br.ReadInt32();
            m_nSort = br.ReadInt32();
            m_strLanguageName = global::GameData.DataUtil.ReadString(br);
            m_strIsUse = global::GameData.DataUtil.ReadString(br);
            m_strAttrIcon = global::GameData.DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nID);
            global::GameData.DataUtil.Write(bw, m_strDesc);
            global::GameData.DataUtil.Write(bw, m_strRatio);
            global::GameData.DataUtil.Write(bw, m_strfightRatio);
            global::GameData.DataUtil.Write(bw, m_strViewRule);
            bw.Write(m_nType);
            bw.Write(m_nSort);
            global::GameData.DataUtil.Write(bw, m_strLanguageName);
            global::GameData.DataUtil.Write(bw, m_strIsUse);
            global::GameData.DataUtil.Write(bw, m_strAttrIcon);
        }

        public int m_nID;
        public String m_strDesc;
        public String m_strRatio;
        public String m_strfightRatio;
        public String m_strViewRule;
        public int m_nType;
        public int m_nSort;
        public String m_strLanguageName;
        public String m_strIsUse;
        public String m_strAttrIcon;
    }
}
