/*
 * Holds an effect id, a time and a position offset, serialized after the base data as a DataUtil
 * string, a 4-byte float and a DataUtil vector, and read back in that order.
 */
using System.IO;

namespace GameData
{
	public partial class effectWarningItem : DataStructure
	{
		[PartialSection("Serialize")]
		public string effectid;
		[PartialSection("Serialize")]
		public float time;
		[PartialSection("Serialize")]
		public LVector3 deltaPos;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			DataUtil.Write(bw, this.effectid);

			bw.Write(this.time);

			DataUtil.Write(bw, this.deltaPos);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			this.effectid = DataUtil.ReadString(br);
			
			this.time = br.ReadSingle();

			this.deltaPos = DataUtil.ReadVector3(br);

		    Deserialize_End();
		}

        /// <summary>
        /// Leaves every field at its default, for callers that fill it afterwards, such as through
        /// Deserialize.
        /// </summary>
        public effectWarningItem()
        {
            
        }

        public effectWarningItem(string effectid, float time, LVector3 deltaPos)
        {
            this.effectid = effectid;
            this.time = time;
            this.deltaPos = deltaPos;
        }
    }
}
