/*
 * Holds one row of a table, with an integer template id and eight string fields, and reads or
 * writes that row in binary form. Deserialize must read the fields in exactly the order Serialize
 * writes them: the id as a 4-byte integer first, then each string through GameData.DataUtil in the
 * same sequence.
 */
using System;
using System.IO;

namespace Tableload
{
	[Serializable]
	public class StrucCTblSoulEffect
	{
		public int			m_nTemplateID;
		public string			m_strName;
		public string			m_strDescription;
		public string			m_strKind;
		public string			m_strMainAssetID;
		public string			m_strEffectID;
		public string			m_strFlySoundID;
		public string			m_strFadeEffectID;
		public string			m_strFadeSoundID;
		
		/// <summary>
		/// Every string starts empty rather than null, so code reading a new row that was never
		/// deserialized sees empty text.
		/// </summary>
		public StrucCTblSoulEffect()
		{
			m_nTemplateID = 0;
			m_strName			=	"";
			m_strDescription			=	"";
			m_strKind			=	"";
			m_strMainAssetID			=	"";
			m_strEffectID			=	"";
			m_strFlySoundID			=	"";
			m_strFadeEffectID			=	"";
			m_strFadeSoundID			=	"";
			
		}
		
		public void Deserialize(BinaryReader br)
		{
			m_nTemplateID	= br.ReadInt32();
			m_strName = GameData.DataUtil.ReadString(br);
			m_strDescription = GameData.DataUtil.ReadString(br);
			m_strKind = GameData.DataUtil.ReadString(br);
			m_strMainAssetID = GameData.DataUtil.ReadString(br);
			m_strEffectID = GameData.DataUtil.ReadString(br);
			m_strFlySoundID = GameData.DataUtil.ReadString(br);
			m_strFadeEffectID = GameData.DataUtil.ReadString(br);
			m_strFadeSoundID = GameData.DataUtil.ReadString(br);
		}

		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nTemplateID);
			GameData.DataUtil.Write(bw, m_strName);
			GameData.DataUtil.Write(bw, m_strDescription);
			GameData.DataUtil.Write(bw, m_strKind);
			GameData.DataUtil.Write(bw, m_strMainAssetID);
			GameData.DataUtil.Write(bw, m_strEffectID);
			GameData.DataUtil.Write(bw, m_strFlySoundID);
			GameData.DataUtil.Write(bw, m_strFadeEffectID);
			GameData.DataUtil.Write(bw, m_strFadeSoundID);
		}
	}
}
