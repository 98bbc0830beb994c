using System.IO;
using System;











namespace Tableload
{
    /// <summary>
	/// A chat quick message
    /// </summary>
    [Serializable]
	public class StrucCTblChatQuickMsg
	{
		/// <summary>
		/// Strings start as "" so serialization and saving never see null.
		/// </summary>
		public StrucCTblChatQuickMsg()
		{
	
			m_nChatTypeID= 0;
			m_nIndex= 0;
			m_strMessage = "";
			m_nPrintSizeX= 0;
			m_nRowCountMax= 0;
			m_strEmotionOffset = "";
			m_nShowEmotion= 0;
		}
			
	
		/// <summary>
		/// The chat type id
		/// </summary>
		public int m_nChatTypeID;
		/// <summary>
		///  The message index
		/// </summary>
		public int m_nIndex;
		/// <summary>
		/// The messge content
		/// </summary>
		public string m_strMessage;
		/// <summary>
		/// The message width
		/// </summary>
		public int m_nPrintSizeX;
		/// <summary>
		/// The row count in the print
		/// </summary>
		public int m_nRowCountMax;
		/// <summary>
		/// The emotion offset
		/// </summary>
		public string m_strEmotionOffset;
		public int m_nShowEmotion;


		/// <summary>
		/// The field order must match Serialize exactly, two ints then a string, two ints, a string
		/// and an int; any mismatch shifts every following value.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nChatTypeID = br.ReadInt32();
			m_nIndex = br.ReadInt32();
			m_strMessage = GameData.DataUtil.ReadString(br);
			m_nPrintSizeX = br.ReadInt32();
			m_nRowCountMax = br.ReadInt32();
			m_strEmotionOffset = GameData.DataUtil.ReadString(br);
			m_nShowEmotion = br.ReadInt32();
		}
		
		/// <summary>
		/// serialize current class instance object
		/// </summary>
		/// <param name="bw">the instance of BinaryWriter </param>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nChatTypeID);
			bw.Write(m_nIndex);
			GameData.DataUtil.Write(bw, m_strMessage);
			bw.Write(m_nPrintSizeX);
			bw.Write(m_nRowCountMax);
			GameData.DataUtil.Write(bw, m_strEmotionOffset);
			bw.Write(m_nShowEmotion);
		}					
		
	}
}	
