/*
 * Holds four long bounds and copies, writes and reads them. Serialize writes the base data, then
 * MinX, MinY, MaxX and MaxY as 64-bit values, and Deserialize must read them back in that same
 * order.
 */
using System.IO;
using ProtoBuf;

namespace GameData {
	public class Matrix2x2 : DataStructure {
		[PartialSectionAttribute("Serialize")]
		public long MinX;
		[PartialSectionAttribute("Serialize")]
		public long MinY;
		[PartialSectionAttribute("Serialize")]
		public long MaxX;
		[PartialSectionAttribute("Serialize")]
		public long MaxY;

		public virtual void Overwrite(Matrix2x2 other)
		{
			if (HasOverwrite(this)) return;
			this.MinX=other.MinX;
			this.MinY=other.MinY;
			this.MaxX=other.MaxX;
			this.MaxY=other.MaxY;
			Overwrite_Custom(other);
		}

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw); //调用扩展自定义Begin
			bw.Write(MinX);
			bw.Write(MinY);
			bw.Write(MaxX);
			bw.Write(MaxY);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			MinX = br.ReadInt64();
			MinY = br.ReadInt64();
			MaxX = br.ReadInt64();
			MaxY = br.ReadInt64();
			Deserialize_End();
		}
     }

	

}
