/*
 * Holds one row of the act table, an integer template ID followed by nine text fields, and
 * converts it to and from a binary stream with Serialize and Deserialize using the same field
 * order.
 */
using System.IO;
using GameData;

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblBuddyAct
    {
        /// <summary>伙伴模板ID/// </summary>
        public int m_nTemplateID;
        /// <summary>动作文件名/// </summary>
        public string m_strName;
        /// <summary>点击随机动作/// </summary>
        public string m_strClickRandomAct;
        /// <summary>升级动作/// </summary>
        public string m_strUplevelAct;
        /// <summary>交换动作/// </summary>
        public string m_strSwopAct;
        /// <summary>突破动作/// </summary>
        public string m_strTupoAct;
        /// <summary>时装动作/// </summary>
        public string m_strFashionAct;
        /// <summary>招募动作/// </summary>
        public string m_strRecruitAct;
        /// <summary>交换音效/// </summary>
        public string m_strSwopAudio;
        /// <summary>点击随机音效/// </summary>
        public string m_strClickRandomAudio;
        /// <summary>
        /// Text fields start as "" and the ID as 0, so a row whose file lacks a column still has
        /// non-null text, which the table's save relies on when it calls ToString.
        /// </summary>
        public StrucCTblBuddyAct()
        {
            m_nTemplateID = 0;
            m_strName = "";
            m_strClickRandomAct = "";
            m_strUplevelAct = "";
            m_strSwopAct = "";
            m_strTupoAct = "";
            m_strFashionAct = "";
            m_strRecruitAct = "";
            m_strSwopAudio = "";
            m_strClickRandomAudio = "";
        }
        /// <summary>
        /// Reads the ID as a 32-bit integer, then the nine strings through DataUtil; the order must
        /// match Serialize exactly, since the stream carries no field names.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strClickRandomAct = DataUtil.ReadString(br);
            m_strUplevelAct = DataUtil.ReadString(br);
            m_strSwopAct = DataUtil.ReadString(br);
            m_strTupoAct = DataUtil.ReadString(br);
            m_strFashionAct = DataUtil.ReadString(br);
            m_strRecruitAct = DataUtil.ReadString(br);
            m_strSwopAudio = DataUtil.ReadString(br);
            m_strClickRandomAudio = DataUtil.ReadString(br);
        }

        /// <summary>
        /// Writes the fields in the order Deserialize reads them, so adding or reordering a field
        /// means changing both methods together.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(m_nTemplateID);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strClickRandomAct);
            DataUtil.Write(bw, m_strUplevelAct);
            DataUtil.Write(bw, m_strSwopAct);
            DataUtil.Write(bw, m_strTupoAct);
            DataUtil.Write(bw, m_strFashionAct);
            DataUtil.Write(bw, m_strRecruitAct);
            DataUtil.Write(bw, m_strSwopAudio);
            DataUtil.Write(bw, m_strClickRandomAudio);
        }
    }
}
