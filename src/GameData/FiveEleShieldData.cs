/*
 * Holds a five-element value and a shield value, written and read as two Int32 values after the
 * base data.
 */
using System.IO;

namespace GameData
{
	public partial class FiveEleShieldData : DataStructure
	{
		[PartialSection("Serialize")]
		public int nFiveElements = 0;
		[PartialSection("Serialize")]
		public int nFiveEleShieldValue = 0;


		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			// Deserialize also reads nFiveElements first; swapping the order on either side would
			// exchange the two values.
			bw.Write(this.nFiveElements);

			bw.Write(this.nFiveEleShieldValue);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			this.nFiveElements = br.ReadInt32();
			
			this.nFiveEleShieldValue = br.ReadInt32();

		    Deserialize_End();
		}
	}
}
