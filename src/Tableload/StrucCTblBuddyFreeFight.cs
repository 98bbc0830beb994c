/*
 * Holds one row of a free-fight table, five integers and two strings, and copies it to and from a
 * binary stream, with the strings passing through DataUtil.
 */
using System;
using System.IO;
using GameData;

namespace Tableload
{
    [Serializable]
    public class StrucCTblBuddyFreeFight
    {
        public int m_nSortID; //入框顺序
        public int m_nTemplateID; //符灵ID
        public string m_strName; //符灵名称
        public int m_nSuperHero; //超英ID（没有对应超英，写-1）
        public int m_nCamp; //阵营
        public int m_nFree; //可体验次数（-1表示无限次，这期长期开放）
        public string m_strAttrs; //UI属性加点，{TablePropByID}:100,{TablePropByID}:96（100代表当前5星，96代表突破4星）

        public StrucCTblBuddyFreeFight()
        {
            m_nSortID = 0;
            m_nTemplateID = 0;
            m_strName = "";
            m_nSuperHero = 0;
            m_nCamp = 0;
            m_nFree = 0;
            m_strAttrs = "";
        }
        /// <summary>
        /// Reads fields in the order Serialize writes them: integers as 4-byte ints, strings in
        /// whatever form DataUtil uses. The two methods must change together, or every field after
        /// the change is misread.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nSortID = br.ReadInt32();
            m_nTemplateID = br.ReadInt32();
            m_strName = DataUtil.ReadString(br);
            m_nSuperHero = br.ReadInt32();
            m_nCamp = br.ReadInt32();
            m_nFree = br.ReadInt32();
            m_strAttrs = DataUtil.ReadString(br);
        }

        public void Serialize(BinaryWriter bw)
        {
            bw.Write((int)m_nSortID);
            bw.Write((int)m_nTemplateID);
            DataUtil.Write(bw, m_strName);
            bw.Write((int)m_nSuperHero);
            bw.Write((int)m_nCamp);
            bw.Write((int)m_nFree);
            DataUtil.Write(bw, m_strAttrs);
        }

    }
}
