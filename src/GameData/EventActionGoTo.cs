/*
 * Go-to event action that stores the step index to jump to, parsed from its parameter string and
 * serialized after the base data.
 */
using System.IO;

namespace GameData
{
	public class EventActionGoTo : EventActionEventBase
	{
		[PartialSection("Serialize")]
		public int nextStepIndex;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			bw.Write(nextStepIndex);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);

			nextStepIndex = br.ReadInt32();

			Deserialize_End();
		}

		public static EventActionGoTo Clear
		{
			get
			{
				return new EventActionGoTo("");
			}
		}

		public EventActionGoTo(string param)
		{
			eventType = eActionEvent.GoTo;

			int temp = 0;
			// TryParse sets temp to 0 on failure, so Clear's empty string gives step 0.
			int.TryParse(param, out temp);

			nextStepIndex = temp;
		}
	}
}
