/*
 * Pairs an integer blood id with an icon string, written after the base data and read back in the
 * same order.
 */
using System.IO;

namespace GameData
{
	public class BloodDataInfo : DataStructure
	{
		[PartialSection("Serialize")]
		public int nBloodID;

		[PartialSection("Serialize")]
		public string strIcon;
	
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(nBloodID);
			DataUtil.Write(bw, strIcon);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			nBloodID = br.ReadInt32();
			strIcon = DataUtil.ReadString(br);
			Deserialize_End();
		}
	}
}
