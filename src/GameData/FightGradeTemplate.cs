/*
 * Per-level fight grade row: a level, a recommended fight value and four grade values.
 */
using System.IO;

namespace GameData
{
	public class FightGradeTemplate : DataStructure
	{
		[PartialSection("Serialize")]
		public int nLevel = 0;

		[PartialSection("Serialize")]
		public int nRecommendFight = 0;

		[PartialSection("Serialize")]
		public int nCgrade = 0;

		[PartialSection("Serialize")]
		public int nBgrade = 0;

		[PartialSection("Serialize")]
		public int nAgrade = 0;

		[PartialSection("Serialize")]
		public int nSgrade = 0;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			// Six 4-byte integers follow the base data. Deserialize reads them in the same order,
			// so adding or reordering a field must change both methods.
			bw.Write(nLevel);
			bw.Write(nRecommendFight);
			bw.Write(nCgrade);
			bw.Write(nBgrade);
			bw.Write(nAgrade);
			bw.Write(nSgrade);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);

			nLevel = br.ReadInt32();
			nRecommendFight = br.ReadInt32();
			nCgrade = br.ReadInt32();
			nBgrade = br.ReadInt32();
			nAgrade = br.ReadInt32();
			nSgrade = br.ReadInt32();

			Deserialize_End();
		}
	}
}
