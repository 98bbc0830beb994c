/*
 * Holds three integers for quality level, star level and added attribute, written after the base
 * data and read back in the same order.
 */
using System.IO;

namespace GameData
{
	public class BuddyAddStarInstanceData : DataStructure
	{
		[PartialSection("Serialize")]
		public int m_nQualityLevel;

		[PartialSection("Serialize")]
		public int m_nStarLevel;

		[PartialSection("Serialize")]
		public int m_nAddAttr;
	
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(m_nQualityLevel);
			bw.Write(m_nStarLevel);
			bw.Write(m_nAddAttr);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			m_nQualityLevel = br.ReadInt32();
			m_nStarLevel = br.ReadInt32();
			m_nAddAttr = br.ReadInt32();
			Deserialize_End();
		}
	}
}
