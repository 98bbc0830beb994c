/*
 * Stores a node name and two vectors, offsets for position and rotation, serialized after the base
 * data in a fixed order. Both vectors start at Zero until a stream or caller overwrites them.
 */
using System.IO;

namespace GameData
{
	public class BoundingData : DataStructure
	{
		[PartialSection("Serialize")]
		public string boundingNode;

		[PartialSection("Serialize")]
		public LSVector posOffset = LSVector.Zero;

		[PartialSection("Serialize")]
		public LSVector rotationOffset = LSVector.Zero;
	
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			DataUtil.Write(bw, boundingNode);
			DataUtil.Write(bw, posOffset);
			DataUtil.Write(bw, rotationOffset);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			boundingNode = DataUtil.ReadString(br);
			posOffset = DataUtil.ReadLSVector(br);
			rotationOffset = DataUtil.ReadLSVector(br);
			Deserialize_End();
		}
	}
}
