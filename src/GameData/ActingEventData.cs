/*
 * Carries one trigger frame number, written as a single Int32 after the base DataStructure fields
 * and read back in that order.
 */
namespace GameData {
public class ActingEventData : DataStructure{
		[PartialSection("Serialize")]
		public int nTriggerFrame;

		public override void Serialize(System.IO.BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(nTriggerFrame);

		}

		public override void Deserialize(System.IO.BinaryReader br)
		{
			base.Deserialize(br);
			nTriggerFrame = br.ReadInt32();

			Deserialize_End();
		}
}
        
}
