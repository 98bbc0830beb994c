/*
 * Holds a skill id and a cooldown value and round-trips them through a binary stream as two 4-byte
 * integers after the base fields.
 */
using System.IO;

namespace GameData
{
	public class DecreaseCDParam : DataStructure
	{
		[PartialSection("Serialize")]
		public int nSkillId;
		
		[PartialSection("Serialize")]
		public int CdTime;
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(nSkillId);
			bw.Write(CdTime);
		}
		
		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			nSkillId = br.ReadInt32();
			CdTime = br.ReadInt32();
			this.Deserialize_End();
		}
	}
}
