/*
 * Converts one running-hero ability record to and from a binary stream. Deserialize reads the
 * fields in exactly the order Serialize writes them: an int id, three strings, two ints, then one
 * more string. Changing the order or a type in one method without the other misreads every field
 * after the change.
 */
using Tableload;
using System;
using System.IO;
using LitJson;
using System.Xml.Serialization;

namespace Tableload
{
    [Serializable]
    public class StrucCTblRunningHeroAbility
    {
        public int m_nAbilityId;
        public string m_strAbilityName;
        public string m_strIcon;
        public string m_strDesc;
        public int m_nBuffId;
        public int m_nLevel;
        public string m_strNameNotes;
        /// <summary>
        /// A new record holds 0 in every int field and empty strings, not null, until Deserialize
        /// fills it.
        /// </summary>
        public StrucCTblRunningHeroAbility()
        {
            m_nAbilityId = 0;
            m_strAbilityName = "";
            m_strIcon = "";
            m_strDesc = "";
            m_nBuffId = 0;
            m_nLevel = 0;
            m_strNameNotes = "";
        }

        /// <summary>
        /// Function
        /// Read
        /// </summary>
        /// <param name="br">
        /// Binary Read
        /// </param>
        public void Deserialize(System.IO.BinaryReader br)
        {
            m_nAbilityId = br.ReadInt32();
            m_strAbilityName = GameData.DataUtil.ReadString(br);
            m_strIcon = GameData.DataUtil.ReadString(br);
            m_strDesc = GameData.DataUtil.ReadString(br);
            m_nBuffId = br.ReadInt32();
            m_nLevel = br.ReadInt32();
            m_strNameNotes = GameData.DataUtil.ReadString(br);
        }

        /// <summary>
        /// Function
        /// Write
        /// </summary>
        /// <param name="bw">
        /// Binary Write
        /// </param>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            // Each int is written as four little-endian bytes, the format br.ReadInt32 reads back.
            bw.Write(m_nAbilityId);
            GameData.DataUtil.Write(bw, m_strAbilityName);
            GameData.DataUtil.Write(bw, m_strIcon);
            GameData.DataUtil.Write(bw, m_strDesc);
            bw.Write(m_nBuffId);
            bw.Write(m_nLevel);
            GameData.DataUtil.Write(bw, m_strNameNotes);
        }
    };
}
