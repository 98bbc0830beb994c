/*
 * Holds one row of the camp-book table: an int Id and six text fields, which start as 0 and empty
 * strings. The row also has a binary form, in which Deserialize reads the fields in exactly the
 * order Serialize writes them, so the two methods must change together.
 */
using System;
using GameData;
using System.IO;

namespace Tableload
{
    [Serializable]
    public class StrucCTblBuddyCampBook
    {
		public int m_nId;
		public string m_strName;
		public string m_strHeroIds;
		public string m_strStarLevel;
		public string m_strBaseAttr;
		public string m_strAddAttr;
		public string m_strDesc;

        public StrucCTblBuddyCampBook()
        {
			m_nId = 0;
			m_strName = "";
			m_strHeroIds = "";
			m_strStarLevel = "";
			m_strBaseAttr = "";
			m_strAddAttr = "";
			m_strDesc = "";
        }

        /// <summary>
        /// A field added to one method must go at the same position in the other, or every later
        /// field is misread.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
			m_nId = br.ReadInt32();
			m_strName = DataUtil.ReadString(br);
			m_strHeroIds = DataUtil.ReadString(br);
			m_strStarLevel = DataUtil.ReadString(br);
			m_strBaseAttr = DataUtil.ReadString(br);
			m_strAddAttr = DataUtil.ReadString(br);
			m_strDesc = DataUtil.ReadString(br);

        }

        public void Serialize(BinaryWriter bw)
        {
			bw.Write(m_nId);
			DataUtil.Write(bw, m_strName);
			DataUtil.Write(bw, m_strHeroIds);
			DataUtil.Write(bw, m_strStarLevel);
			DataUtil.Write(bw, m_strBaseAttr);
			DataUtil.Write(bw, m_strAddAttr);
			DataUtil.Write(bw, m_strDesc);
        }

    }
}
