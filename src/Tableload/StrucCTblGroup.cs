/*
 * Defines one group record with eleven fields, defaulting numbers to 0 and strings to empty, and
 * reads or writes it as binary in one fixed field order.
 */
using System;
using System.IO;
//Gen By Tool. Don't modify it!!
namespace Tableload
{
    [Serializable]
    public class StrucCTblGroup
    {
        
        public int m_nGroupID;
        public string m_strName;
        public int m_nOrder;
        public string m_strLanguageTitle;
        public string m_strLanguageDescript;
        public string m_strDescription;
        public int m_nTypeID;
        public string m_strCopyID;
        public string m_strTargetReward;
        public string m_strElitTargetReward;
        public string m_strOpenCond;
        
        public StrucCTblGroup()
        {
                    
            this.m_nGroupID = 0;
            this.m_strName = "";
            this.m_nOrder = 0;
            this.m_strLanguageTitle = "";
            this.m_strLanguageDescript = "";
            this.m_strDescription = "";
            this.m_nTypeID = 0;
            this.m_strCopyID = "";
            this.m_strTargetReward = "";
            this.m_strElitTargetReward = "";
            this.m_strOpenCond = "";
        }

        /// <summary>
        /// Reads integers as 4-byte values with ReadInt32 and strings through DataUtil. The order
        /// must match Serialize exactly, or every field after the first difference is read from the
        /// wrong bytes.
        /// </summary>
        public void Deserialize(System.IO.BinaryReader br)
        {
            this.m_nGroupID = br.ReadInt32();
            this.m_strName = GameData.DataUtil.ReadString(br);
            this.m_nOrder = br.ReadInt32();
            this.m_strLanguageTitle = GameData.DataUtil.ReadString(br);
            this.m_strLanguageDescript = GameData.DataUtil.ReadString(br);
            this.m_strDescription = GameData.DataUtil.ReadString(br);
            this.m_nTypeID = br.ReadInt32();
            this.m_strCopyID = GameData.DataUtil.ReadString(br);
            this.m_strTargetReward = GameData.DataUtil.ReadString(br);
            this.m_strElitTargetReward = GameData.DataUtil.ReadString(br);
            this.m_strOpenCond = GameData.DataUtil.ReadString(br);
        }
        
        /// <summary>
        /// Writes the fields in the same order Deserialize reads them. After adding, removing or
        /// reordering a field, binary data written in the old order no longer reads back correctly.
        /// </summary>
        public void Serialize(System.IO.BinaryWriter bw)
        {
            bw.Write(this.m_nGroupID);
            GameData.DataUtil.Write(bw,this.m_strName);
            bw.Write(this.m_nOrder);
            GameData.DataUtil.Write(bw,this.m_strLanguageTitle);
            GameData.DataUtil.Write(bw,this.m_strLanguageDescript);
            GameData.DataUtil.Write(bw,this.m_strDescription);
            bw.Write(this.m_nTypeID);
            GameData.DataUtil.Write(bw,this.m_strCopyID);
            GameData.DataUtil.Write(bw,this.m_strTargetReward);
            GameData.DataUtil.Write(bw,this.m_strElitTargetReward);
            GameData.DataUtil.Write(bw,this.m_strOpenCond);
        }
    };
}
