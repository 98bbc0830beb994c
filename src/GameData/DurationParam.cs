/*
 * Holds a duration, a delay time and two short count thresholds, stored as two 4-byte floats and
 * two 2-byte shorts.
 */
using System.IO;

namespace GameData
{
	public class DurationParam : DataStructure
	{
		[PartialSection("Serialize")]
		public float fDuration = 0F;
		
		[PartialSection("Serialize")]
		public float fDelayTime = 0;
		
		[PartialSection("Serialize")]
		public short nDelayNeedCount = 0;
		
		[PartialSection("Serialize")]
		public short nNextNeedCount = 0;
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(fDuration);
			bw.Write(fDelayTime);
			// The counts are shorts and must be read back with ReadInt16; reading them as Int32
			// would consume the wrong number of bytes.
			bw.Write(nDelayNeedCount);
			bw.Write(nNextNeedCount);
		}
		
		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			fDuration = br.ReadSingle();
			fDelayTime = br.ReadSingle();
			nDelayNeedCount = br.ReadInt16();
			nNextNeedCount = br.ReadInt16();
			this.Deserialize_End();
		}
	}
}
