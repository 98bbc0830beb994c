/*
 * Base type for buff conditions. It holds a condition type, a buff id and a free-form parameter
 * string, serializes them as Int32, Int32 and a DataUtil string in that order after the base data,
 * and reports through the overridable CheckCanDoBuff whether a buff may apply.
 */
using System;
using System.IO;

namespace GameData
{
	public partial class BuffCondition : DataStructure
	{
		[PartialSection("Serialize")]
		public eBuffConditionType buffConditionType;
		[PartialSection("Serialize")]
		public int buffID;
		[PartialSection("Serialize")]
		public string conditionParam;
		
		public virtual void Overwrite(BuffCondition other)
		{
			if (HasOverwrite(this))
				return;
			buffConditionType              = other.buffConditionType              ;
			buffID                         = other.buffID                         ;
			conditionParam                 = other.conditionParam                 ;
			Overwrite_Custom(other);
		}
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write((System.Int32)buffConditionType);

			bw.Write(buffID);

			DataUtil.Write(bw, conditionParam);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			buffConditionType = (eBuffConditionType)br.ReadInt32();
			
			buffID = br.ReadInt32();

			conditionParam = DataUtil.ReadString(br);

		    Deserialize_End();
		}

		/// <summary>
		/// Resets to the none type with an empty parameter string, keeping only the given buff id.
		/// </summary>
		public void InitData(int buffId)
		{
			buffConditionType = eBuffConditionType.none;
			buffID = buffId;
			conditionParam = "";
		}

		public virtual bool CheckCanDoBuff(object param)
		{
			// The base condition places no restriction, so the buff is always allowed.
			return true;
		}
	}
}
