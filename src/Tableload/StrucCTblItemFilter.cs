/*
 * Holds one row of the item filter table, filled either by CTblItemFilter from text or by
 * Deserialize from a binary stream. Deserialize reads the fields in the order Serialize writes
 * them, so the two must change together.
 */
using System;
using System.IO;

namespace Tableload
{
    /// <summary>
    /// Declares no equality override, so the loader looks these objects up by reference.
    /// </summary>
    [Serializable]
    public class StrucCTblItemFilter
    {
        public StrucCTblItemFilter()
        {
            // A FilterType of 0 is what CTblItemFilter treats as a continuation row.
            m_nFilterType = 0;
            m_strComment = "";
            m_nFilterID = 0;
            m_strTitle = "";
            m_strTabName = "";
            m_nSystemID = 0;
        }

        public void Deserialize(BinaryReader br)
        {
            m_nFilterType = br.ReadInt32();
            m_strComment = global::GameData.DataUtil.ReadString(br);
            m_nFilterID = br.ReadInt32();
            m_strTitle = global::GameData.DataUtil.ReadString(br);
            m_strTabName = global::GameData.DataUtil.ReadString(br);
            m_nSystemID = br.ReadInt32();
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nFilterType);
            global::GameData.DataUtil.Write(bw, m_strComment);
            bw.Write(m_nFilterID);
            global::GameData.DataUtil.Write(bw, m_strTitle);
            global::GameData.DataUtil.Write(bw, m_strTabName);
            bw.Write(m_nSystemID);
        }

        public int m_nFilterType;
        public String m_strComment;
        public int m_nFilterID;
        public String m_strTitle;
        public String m_strTabName;
        public int m_nSystemID;
    }
}
