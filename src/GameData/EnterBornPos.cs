/*
 * Holds the min and max bounds of an entry position range and writes both as vectors through
 * DataUtil, min first, after the base fields.
 */
using System.IO;

namespace GameData
{
	public class EnterBornPos : DataStructure
	{
		[PartialSection("Serialize")]
		public LSVector enterPosMin;
		
		[PartialSection("Serialize")]
		public LSVector enterPosMax;
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			DataUtil.Write(bw, enterPosMin);
			DataUtil.Write(bw, enterPosMax);
		}
		
		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			enterPosMin = DataUtil.ReadLSVector(br);
			enterPosMax = DataUtil.ReadLSVector(br);
			this.Deserialize_End();
		}
	}
}
