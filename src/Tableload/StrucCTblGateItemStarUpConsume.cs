/*
 * Holds one row of the star-up consumption table, with quality, star, a base-consume string, part
 * count and book exp, and moves it to and from a binary stream in a fixed field order.
 */
using System;
using System.IO;

namespace Tableload
{
    [System.Serializable]
    public class StrucCTblGateItemStarUpConsume
    {
        public int m_nQuality;  //品质
        public int m_nStar; //星级
        public string m_strBaseConsume; //通用消耗材料
        public int m_nPartCount;    //碎片的个数
        public int m_nBookExp;  //图鉴Exp
        public StrucCTblGateItemStarUpConsume()
        {
            	m_nQuality = 0;
				m_nStar = 0;
				m_strBaseConsume = "";
				m_nPartCount = 0;
				m_nBookExp = 0;
        }
        public void Deserialize(BinaryReader br)
        {
			m_nQuality = br.ReadInt32();
			m_nStar = br.ReadInt32();
			m_strBaseConsume = GameData.DataUtil.ReadString(br);
			m_nPartCount = br.ReadInt32();
			m_nBookExp = br.ReadInt32();
        }
		/// <summary>
		/// Writes the fields in the same order Deserialize reads them, with the string third, so
		/// both must change together.
		/// </summary>
		public void Serialize(BinaryWriter bw)
		{
			bw.Write(m_nQuality);
			bw.Write(m_nStar);
			GameData.DataUtil.Write(bw, m_strBaseConsume);
			bw.Write(m_nPartCount);
			bw.Write(m_nBookExp);
		}
    }
}
