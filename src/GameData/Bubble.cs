/*
 * Holds one speech bubble: an id, a left-side flag and its text, written after the base data and
 * read back in the same order.
 */
using System.IO;

namespace GameData
{
	public class Bubble : DataStructure
	{
		[PartialSection("Serialize")]
		public int nBubbleID;

		[PartialSection("Serialize")]
		public bool bLeft;

		[PartialSection("Serialize")]
		public string strContext;
	
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(nBubbleID);
			bw.Write(bLeft);
			DataUtil.Write(bw, strContext);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			nBubbleID = br.ReadInt32();
			bLeft = br.ReadBoolean();
			strContext = DataUtil.ReadString(br);
			Deserialize_End();
		}
	}
}
