/*
 * Defines the serializable base for buff triggers: a trigger type, buff id, condition parameter
 * and active flag. Overwrite copies these fields, and Serialize and Deserialize write and read
 * them in one fixed order. Subclasses override CheckBuffTrigger to decide firing and Start to arm
 * themselves from contiditon_param, while the base never fires.
 */
using System.IO;
using GameData;

namespace GameData
{
	public class BuffTrigger : DataStructure
	{
		[PartialSectionAttribute("Serialize")]
		public eBuffTriggerType buffTriType;
		[PartialSectionAttribute("Serialize")]
		public int buffId;
		[PartialSectionAttribute("Serialize")]
		public int contiditon_param;
		
		[PartialSectionAttribute("Serialize")]
		public bool bActiveTrigger = false;
		
		public virtual void Overwrite(BuffTrigger other)
		{
			if (HasOverwrite(this))
				return;
			buffTriType = other.buffTriType;
			buffId = other.buffId;
			contiditon_param = other.contiditon_param;
            bActiveTrigger = other.bActiveTrigger;
			Overwrite_Custom(other);
		}

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			// The enum is stored as an Int32, and Deserialize must read the four fields back in
			// this same order.
			bw.Write((int)buffTriType);
			bw.Write(buffId);
			bw.Write(contiditon_param);
			bw.Write(bActiveTrigger);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			buffTriType = (eBuffTriggerType)br.ReadInt32();
			buffId = br.ReadInt32();
			contiditon_param = br.ReadInt32();
			bActiveTrigger = br.ReadBoolean();
			Deserialize_End();
		}

		public virtual bool CheckBuffTrigger(int param = 0)
		{
			return false;
		}

		public virtual void Start(int frameIndex = 0)
		{
			bActiveTrigger = true;
		}

		public virtual void Stop()
		{
			bActiveTrigger = false;
		}
	}
}
