/*
 * Pairs a stack value with the id of a buff to trigger, copies both from another instance, and
 * moves them through a binary stream as two Int32 values.
 */
using System.IO;

namespace GameData
{
	public partial class OverLayTriggerBuff : DataStructure
	{
		[PartialSection("Serialize")]
		// 叠加值
		public int nOverLayValue;
		[PartialSection("Serialize")]
		// 触发的BuffId
		public int nTriggerBuffId;
		
		public virtual void Overwrite(OverLayTriggerBuff other)
		{
			if (HasOverwrite(this))
				return;
			nOverLayValue                  = other.nOverLayValue                  ;
			nTriggerBuffId                 = other.nTriggerBuffId                 ;
			Overwrite_Custom(other);
		}
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			// nOverLayValue comes before nTriggerBuffId here and in Deserialize, and the two
			// orders must stay matched.
			bw.Write(this.nOverLayValue);

			bw.Write(this.nTriggerBuffId);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			this.nOverLayValue = br.ReadInt32();
			
			this.nTriggerBuffId = br.ReadInt32();

		    Deserialize_End();
		}
	}
}
