/*
 * Holds an action event type and writes it as one Int32 after the base class's data, reading it
 * back from the same position.
 */
using System;
using System.IO;

namespace GameData
{
	public partial class EventActionEventBase : DataStructure
	{
		[PartialSection("Serialize")]
		public eActionEvent eventType;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write((System.Int32)eventType);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			eventType = (eActionEvent)(br.ReadInt32());

		    Deserialize_End();
		}
	}
}
