/*
 * Holds one jump point template row, an int ID plus string fields, and converts it to and from a
 * binary stream. Deserialize reads the fields in exactly the order Serialize writes them. The two
 * methods must therefore change together whenever a field is added, removed or moved, or every
 * later field is read from the wrong place.
 */
using System;
using System.IO;

using GameData;

namespace Tableload
{
	[Serializable]
	public class StrucCTblTempJumpPoint
	{

		public int m_nTemplateID;
		public string m_strDescription;
		public string m_strName;
		public string m_strKind;
		public string m_strMainAssetID;
		public string m_strOpenEffect;
        public string m_strOpenEffectDiscontent;
        public string m_strCloseEffect;
		public string m_strRemindEffect;
		public string m_strGoGoEffect;
		public string m_strArea;
		public string m_strModelName;
		public string m_strBoxName;
		public string m_strScale;
		public string m_strOffsetPos;

		/// <summary>
		/// Strings start empty rather than null, so code reading a fresh instance sees empty
		/// strings.
		/// </summary>
		public StrucCTblTempJumpPoint()
		{
			m_nTemplateID = 0;
			m_strDescription = "";
			m_strName = "";
			m_strKind = "";
			m_strMainAssetID = "";
			m_strOpenEffect = "";
			m_strOpenEffectDiscontent = "";
			m_strCloseEffect = "";
			m_strRemindEffect = "";
			m_strGoGoEffect = "";
			m_strArea = "";
			m_strModelName = "";
			m_strBoxName = "";
			m_strScale = "";
			m_strOffsetPos = "";
		}

		public void Deserialize(System.IO.BinaryReader br)
		{
			// BinaryReader reads the ID as a 4-byte little-endian int. Every string goes through
			// DataUtil.ReadString, whose format must match DataUtil.Write in Serialize.
			m_nTemplateID = br.ReadInt32();
			m_strDescription = DataUtil.ReadString(br);
			m_strName = DataUtil.ReadString(br);
			m_strKind = DataUtil.ReadString(br);
			m_strMainAssetID = DataUtil.ReadString(br);
			m_strOpenEffect = DataUtil.ReadString(br);
		    m_strOpenEffectDiscontent = DataUtil.ReadString(br);
            m_strCloseEffect = DataUtil.ReadString(br);
			m_strRemindEffect = DataUtil.ReadString(br);
			m_strGoGoEffect = DataUtil.ReadString(br);
			m_strArea = DataUtil.ReadString(br);
			m_strModelName = DataUtil.ReadString(br);
			m_strBoxName = DataUtil.ReadString(br);
			m_strScale = DataUtil.ReadString(br);
			m_strOffsetPos = DataUtil.ReadString(br);
		}

		public void Serialize(System.IO.BinaryWriter bw)
		{
			// Writes the same field sequence Deserialize reads. No count or version is written, so
			// the reader relies on field order alone.
			bw.Write(m_nTemplateID);
			DataUtil.Write(bw, m_strDescription);
			DataUtil.Write(bw, m_strName);
			DataUtil.Write(bw, m_strKind);
			DataUtil.Write(bw, m_strMainAssetID);
			DataUtil.Write(bw, m_strOpenEffect);
            DataUtil.Write(bw, m_strOpenEffectDiscontent);
            DataUtil.Write(bw, m_strCloseEffect);
			DataUtil.Write(bw, m_strRemindEffect);
			DataUtil.Write(bw, m_strGoGoEffect);
			DataUtil.Write(bw, m_strArea);
			DataUtil.Write(bw, m_strModelName);
			DataUtil.Write(bw, m_strBoxName);
			DataUtil.Write(bw, m_strScale);
			DataUtil.Write(bw, m_strOffsetPos);
		}
	}
} // namespace Tableload
