/*
 * Holds a follow-up skill ID and a wait cooldown, written and read as two Int32s after the base
 * data. SkillLevelBaseData fills it from its use-again column.
 */
using System.IO;

namespace GameData
{
	public class SkillUseAgain : DataStructure
	{
		[PartialSectionAttribute("Serialize")]
		public int nUseSkillId;
		[PartialSectionAttribute("Serialize")]
		public int nWaitCd;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(nUseSkillId);
			bw.Write(nWaitCd);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			nUseSkillId = br.ReadInt32();
			nWaitCd = br.ReadInt32();
			Deserialize_End();
		}
	}
}
