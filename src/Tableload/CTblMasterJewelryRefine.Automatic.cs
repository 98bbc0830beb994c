/*
 * Defines one row of the jewelry refine table as a serializable record. Its fields start at 0 or
 * an empty string and move to and from a binary stream in declaration order.
 */
using System;
using System.IO;

namespace Tableload
{
	[System.Serializable]
	public class StrucCTblMasterJewelryRefine
	{
		public Int32 m_nQuality;
		public Int32 m_nRefineLevel;
		public System.String m_strConsumeCCY;
		public Int32 m_nConsumeJLStone;
		public Int32 m_nConsumeJewelry;
		public System.String m_strConsumeItem;
		public StrucCTblMasterJewelryRefine()
		{
			m_nQuality = 0;
			m_nRefineLevel = 0;
			m_strConsumeCCY = "";
			m_nConsumeJLStone = 0;
			m_nConsumeJewelry = 0;
			m_strConsumeItem = "";
		}
		
		/// <summary>
		/// Reads fields in the order Serialize writes them; changing either order without the other
		/// misaligns every later field.
		/// </summary>
		public void Deserialize(BinaryReader br)
		{
			m_nQuality=(System.Int32)br.ReadInt32();
			m_nRefineLevel=(System.Int32)br.ReadInt32();
			m_strConsumeCCY=(System.String)GameData.DataUtil.ReadString(br);
			m_nConsumeJLStone=(System.Int32)br.ReadInt32();
			m_nConsumeJewelry=(System.Int32)br.ReadInt32();
			m_strConsumeItem=(System.String)GameData.DataUtil.ReadString(br);
		}
		
		public void Serialize( BinaryWriter bw)
		{
			bw.Write(m_nQuality);
			bw.Write(m_nRefineLevel);
			GameData.DataUtil.Write(bw, m_strConsumeCCY);
			bw.Write(m_nConsumeJLStone);
			bw.Write(m_nConsumeJewelry);
			GameData.DataUtil.Write(bw, m_strConsumeItem);
		}
	}
}
