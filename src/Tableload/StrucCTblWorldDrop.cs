/*
 * Holds one row of a table with an int m_nTemplateID, a description, the ints m_nMINDiff and
 * m_nMAXDiff and a drop id string, and converts it to and from a binary stream. Deserialize reads
 * fields in the same order Serialize writes them, so both must change together; strings go through
 * GameData.DataUtil.
 */
using System;
using System.IO;

// table自动生成工具生成的代码
namespace Tableload
{
    [System.Serializable]
    public class StrucCTblWorldDrop
    {
        public int m_nTemplateID;
        public string m_strDescription;
        public int m_nMINDiff;
        public int m_nMAXDiff;
        public string m_strDropID;

        public StrucCTblWorldDrop()
        {
            m_nTemplateID = 0;
            m_strDescription = "";
            m_nMINDiff = 0;
            m_nMAXDiff = 0;
            m_strDropID = "";
        }
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32();
            m_strDescription = GameData.DataUtil.ReadString(br);
            m_nMINDiff = br.ReadInt32();
            m_nMAXDiff = br.ReadInt32();
            m_strDropID = GameData.DataUtil.ReadString(br);
        }
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTemplateID);
            GameData.DataUtil.Write(bw, m_strDescription);
            bw.Write(m_nMINDiff);
            bw.Write(m_nMAXDiff);
            GameData.DataUtil.Write(bw, m_strDropID);
        }
    }
}
