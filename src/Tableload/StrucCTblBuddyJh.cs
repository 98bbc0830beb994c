/*
 * Holds one row of a buddy table, with int and string fields mixed. The constructor starts every
 * int at 0 and every string as empty. Serialize writes all fields in declaration order, the ints
 * through BinaryWriter and the strings through DataUtil, and Deserialize reads them back in that
 * same order. The binary form carries no field names, so the field list and both methods must be
 * kept in step: a field inserted or moved in one place makes every later field be read from the
 * wrong bytes.
 */
using System;
using GameData;
using System.IO;
using System.IO.Compression;


namespace Tableload
{
    [Serializable]
    public class StrucCTblBuddyJh
    {
		public int m_nBuddyTemplateID;
		public int m_nDisplayID;
		public string m_strName;
		public string m_strBuddyZi;
		public string m_strBuddyDesc;
		public string m_strName_Note;
		public string m_strTagDesc;
		public string m_strJiHuoCondition;
		public string m_strJumpCondition;
		public string m_strExchangeItem;
		public int m_nInitStar;
		public int m_nCardID;
		public int m_nSortID;
		public int m_nCampID;
		public int m_nBuddyFrag;
		public string m_strCardQuality;
		public string m_strHeadQuality;
		public string m_strBuddyGrade;
		public int m_nBuddyGradeVal;
		public string m_strBuddyHalfBodyIcon;
		public int m_nSex;
		public string m_strMagicItemRatio;
		public string m_strBaseAttr;
		public string m_strAddAttr;
		public string m_strTalentSkill1st;
		public string m_strPassiveIDs;
		public string m_strSkillNeedShow;
		public string m_strEnemyBreakHalfBodyIcon;
		public int m_nBuddyQuality;
		public int m_nUISceneId;
		public string m_strBuddyBrief;
		public string m_strShieldBreaker;

        /// <summary>
        /// Strings start empty rather than null, so code that reads a fresh instance can use them
        /// directly.
        /// </summary>
        public StrucCTblBuddyJh()
        {
			m_nBuddyTemplateID = 0;
			m_nDisplayID = 0;
			m_strName = "";
			m_strBuddyZi = "";
			m_strBuddyDesc = "";
			m_strName_Note = "";
			m_strTagDesc = "";
			m_strJiHuoCondition = "";
			m_strJumpCondition = "";
			m_strExchangeItem = "";
			m_nInitStar = 0;
			m_nCardID = 0;
			m_nSortID = 0;
			m_nCampID = 0;
			m_nBuddyFrag = 0;
			m_strCardQuality = "";
			m_strHeadQuality = "";
			m_strBuddyGrade = "";
			m_nBuddyGradeVal = 0;
			m_strBuddyHalfBodyIcon = "";
			m_nSex = 0;
			m_strMagicItemRatio = "";
			m_strBaseAttr = "";
			m_strAddAttr = "";
			m_strTalentSkill1st = "";
			m_strPassiveIDs = "";
			m_strSkillNeedShow = "";
			m_strEnemyBreakHalfBodyIcon = "";
			m_nBuddyQuality = 0;
			m_nUISceneId = 0;
			m_strBuddyBrief = "";
			m_strShieldBreaker = "";
        }

        /// <summary>
        /// Reads all 32 fields, 11 ints and 21 strings; the ints take 4 bytes each (44 in all), so
        /// the stream must be positioned at the start of a record.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
			m_nBuddyTemplateID = br.ReadInt32();
			m_nDisplayID = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_strBuddyZi = DataUtil.ReadString(br);
			m_strBuddyDesc = DataUtil.ReadString(br);
			m_strName_Note = DataUtil.ReadString(br);
			m_strTagDesc = DataUtil.ReadString(br);
			m_strJiHuoCondition = DataUtil.ReadString(br);
			m_strJumpCondition = DataUtil.ReadString(br);
			m_strExchangeItem = DataUtil.ReadString(br);
			// These five ints sit between string fields, so changing any of them to a string, or
			// the reverse, shifts every later read.
			m_nInitStar = br.ReadInt32();
			m_nCardID = br.ReadInt32();
			m_nSortID = br.ReadInt32();
			m_nCampID = br.ReadInt32();
			m_nBuddyFrag = br.ReadInt32();
			m_strCardQuality = DataUtil.ReadString(br);
			m_strHeadQuality = DataUtil.ReadString(br);
			m_strBuddyGrade = DataUtil.ReadString(br);
			m_nBuddyGradeVal = br.ReadInt32();
			m_strBuddyHalfBodyIcon = DataUtil.ReadString(br);
			m_nSex = br.ReadInt32();
			m_strMagicItemRatio = DataUtil.ReadString(br);
			m_strBaseAttr = DataUtil.ReadString(br);
			m_strAddAttr = DataUtil.ReadString(br);
			m_strTalentSkill1st = DataUtil.ReadString(br);
			m_strPassiveIDs = DataUtil.ReadString(br);
			m_strSkillNeedShow = DataUtil.ReadString(br);
			m_strEnemyBreakHalfBodyIcon = DataUtil.ReadString(br);
			m_nBuddyQuality = br.ReadInt32();
			m_nUISceneId = br.ReadInt32();
			m_strBuddyBrief = DataUtil.ReadString(br);
			m_strShieldBreaker = DataUtil.ReadString(br);

        }

        /// <summary>
        /// Writes the fields in the same order that Deserialize reads them; BinaryWriter.Write(int)
        /// always emits four little-endian bytes.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
			bw.Write(m_nBuddyTemplateID);
			bw.Write(m_nDisplayID);
			DataUtil.Write(bw, m_strName);
			DataUtil.Write(bw, m_strBuddyZi);
			DataUtil.Write(bw, m_strBuddyDesc);
			DataUtil.Write(bw, m_strName_Note);
			DataUtil.Write(bw, m_strTagDesc);
			DataUtil.Write(bw, m_strJiHuoCondition);
			DataUtil.Write(bw, m_strJumpCondition);
			DataUtil.Write(bw, m_strExchangeItem);
			bw.Write(m_nInitStar);
			bw.Write(m_nCardID);
			bw.Write(m_nSortID);
			bw.Write(m_nCampID);
			bw.Write(m_nBuddyFrag);
			DataUtil.Write(bw, m_strCardQuality);
			DataUtil.Write(bw, m_strHeadQuality);
			DataUtil.Write(bw, m_strBuddyGrade);
			bw.Write(m_nBuddyGradeVal);
			DataUtil.Write(bw, m_strBuddyHalfBodyIcon);
			bw.Write(m_nSex);
			DataUtil.Write(bw, m_strMagicItemRatio);
			DataUtil.Write(bw, m_strBaseAttr);
			DataUtil.Write(bw, m_strAddAttr);
			DataUtil.Write(bw, m_strTalentSkill1st);
			DataUtil.Write(bw, m_strPassiveIDs);
			DataUtil.Write(bw, m_strSkillNeedShow);
			DataUtil.Write(bw, m_strEnemyBreakHalfBodyIcon);
			bw.Write(m_nBuddyQuality);
			bw.Write(m_nUISceneId);
			DataUtil.Write(bw, m_strBuddyBrief);
			DataUtil.Write(bw, m_strShieldBreaker);
        }

    }
}
