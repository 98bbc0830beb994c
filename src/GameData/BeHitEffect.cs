/*
 * Holds one hit effect entry: an effect id plus two integers for time and color effect type. The
 * fields are written after the base class data and read back in the same order before
 * Deserialize_End.
 */
using System.IO;

namespace GameData
{
	public class BeHitEffect : DataStructure
	{
		[PartialSection("Serialize")]
		public string effectId;

		[PartialSection("Serialize")]
		public int effectTime;

		[PartialSection("Serialize")]
		public int colorEffectType;
	
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			DataUtil.Write(bw, effectId);
			bw.Write(effectTime);
			bw.Write(colorEffectType);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			effectId = DataUtil.ReadString(br);
			effectTime = br.ReadInt32();
			colorEffectType = br.ReadInt32();

			Deserialize_End();
		}
	}
}
