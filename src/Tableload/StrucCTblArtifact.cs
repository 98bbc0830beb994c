/*
 * Holds one row of an artifact table and converts it to and from a binary stream. Serialize and
 * Deserialize walk the same fields in the same fixed order. The stream holds no field names or
 * count, so that shared order alone lines each value up with its field. Integers go through
 * BinaryReader and BinaryWriter directly, and every string goes through DataUtil.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
	[Serializable]
	public class StrucCTblArtifact
	{
		public int m_nId;
		public string m_strName;
		public string m_strImgSp;
		public string m_strImgEffect;
		public string m_strnoImgSp;
		public string m_strnoImgEffect;
		public int m_nIsOpen;
		public string m_strnoOpenSuo;
		public string m_strAttrIcon;
		public string m_strpowerIcon;
		public string m_stropenBg;
		public string m_strnoOpenBg;
		public string m_strpowerDesc;
		public string m_strpowerDesc_Note;
		public int m_nQualityItem;
		public string m_strQualityComsume;
		public int m_nQualityItem2;
		public string m_strQualityComsume2;
		public string m_strSkillDamageRatio;
		public string m_strQualityLevelLimit;
		public int m_nSkillId;
		public int m_nSprint_SkillId;
		public string m_strSkillName;
		public string m_strSkillName_Note;
		public string m_strEffect;
		public string m_strEffect_Note;
		public int m_nDecompose;

		/// <summary>
		/// Every field starts at 0 or an empty string, so a row that is serialized without being
		/// filled writes those values.
		/// </summary>
		public StrucCTblArtifact()
		{
			m_nId = 0;
			m_strName = "";
			m_strImgSp = "";
			m_strImgEffect = "";
			m_strnoImgSp = "";
			m_strnoImgEffect = "";
			m_nIsOpen = 0;
			m_strnoOpenSuo = "";
			m_strAttrIcon = "";
			m_strpowerIcon = "";
			m_stropenBg = "";
			m_strnoOpenBg = "";
			m_strpowerDesc = "";
			m_strpowerDesc_Note = "";
			m_nQualityItem = 0;
			m_strQualityComsume = "";
			m_nQualityItem2 = 0;
			m_strQualityComsume2 = "";
			m_strSkillDamageRatio = "";
			m_strQualityLevelLimit = "";
			m_nSkillId = 0;
			m_nSprint_SkillId = 0;
			m_strSkillName = "";
			m_strSkillName_Note = "";
			m_strEffect = "";
			m_strEffect_Note = "";
			m_nDecompose = 0;
		}

        /// <summary>
        /// Reads each int as four bytes and each string through DataUtil, in the order Serialize
        /// writes them. A stream written with a different order or field set would shift every
        /// value after the first difference.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nId = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_strImgSp = DataUtil.ReadString(br);
            m_strImgEffect = DataUtil.ReadString(br);
            m_strnoImgSp = DataUtil.ReadString(br);
            m_strnoImgEffect = DataUtil.ReadString(br);
            m_nIsOpen = br.ReadInt32();
            m_strnoOpenSuo = DataUtil.ReadString(br);
            m_strAttrIcon = DataUtil.ReadString(br);
            m_strpowerIcon = DataUtil.ReadString(br);
            m_stropenBg = DataUtil.ReadString(br);
            m_strnoOpenBg = DataUtil.ReadString(br);
            m_strpowerDesc = DataUtil.ReadString(br);
            m_strpowerDesc_Note = DataUtil.ReadString(br);
            m_nQualityItem = br.ReadInt32();
            m_strQualityComsume = DataUtil.ReadString(br);
            m_nQualityItem2 = br.ReadInt32();
            m_strQualityComsume2 = DataUtil.ReadString(br);
            m_strSkillDamageRatio = DataUtil.ReadString(br);
            m_strQualityLevelLimit = DataUtil.ReadString(br);
            m_nSkillId = br.ReadInt32();
            m_nSprint_SkillId = br.ReadInt32();
            m_strSkillName = DataUtil.ReadString(br);
            m_strSkillName_Note = DataUtil.ReadString(br);
            m_strEffect = DataUtil.ReadString(br);
            m_strEffect_Note = DataUtil.ReadString(br);
            m_nDecompose = br.ReadInt32();
        }

        /// <summary>
        /// Writes the fields in the order Deserialize reads them. Adding or moving a field needs
        /// the same change in both methods, and streams written before the change would no longer
        /// match.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nId);
            DataUtil.Write(bw, m_strName);
            DataUtil.Write(bw, m_strImgSp);
            DataUtil.Write(bw, m_strImgEffect);
            DataUtil.Write(bw, m_strnoImgSp);
            DataUtil.Write(bw, m_strnoImgEffect);
            bw.Write(m_nIsOpen);
            DataUtil.Write(bw, m_strnoOpenSuo);
            DataUtil.Write(bw, m_strAttrIcon);
            DataUtil.Write(bw, m_strpowerIcon);
            DataUtil.Write(bw, m_stropenBg);
            DataUtil.Write(bw, m_strnoOpenBg);
            DataUtil.Write(bw, m_strpowerDesc);
            DataUtil.Write(bw, m_strpowerDesc_Note);
            bw.Write(m_nQualityItem);
            DataUtil.Write(bw, m_strQualityComsume);
            bw.Write(m_nQualityItem2);
            DataUtil.Write(bw, m_strQualityComsume2);
            DataUtil.Write(bw, m_strSkillDamageRatio);
            DataUtil.Write(bw, m_strQualityLevelLimit);
            bw.Write(m_nSkillId);
            bw.Write(m_nSprint_SkillId);
            DataUtil.Write(bw, m_strSkillName);
            DataUtil.Write(bw, m_strSkillName_Note);
            DataUtil.Write(bw, m_strEffect);
            DataUtil.Write(bw, m_strEffect_Note);
            bw.Write(m_nDecompose);
        }

	}
}
