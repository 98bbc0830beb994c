/*
 * Records one door-opening condition and stores it in a binary stream in declaration order: a text
 * parameter, progress against a maximum, a time limit, and finish and fail flags.
 */
using System.IO;

namespace GameData {
	public class DoorOpenCondition: DataStructure {
		[PartialSection("Serialize")]
		public DoorOpenCond eConditionType = DoorOpenCond.ALWAYS_OPEN;
		
		[PartialSection("Serialize")]
		public string sConditionParam = "";
		
		[PartialSection("Serialize")]
		public long progress = 0L;
		
		[PartialSection("Serialize")]
		public long progressMax = 0L;
		
		[PartialSection("Serialize")]
		public int progressLimitTime = 0;
		
		[PartialSection("Serialize")]
		public bool isFinish = false;
		
		[PartialSection("Serialize")]
		public bool failed = false;
		
		
		public override void Serialize(BinaryWriter bw) {
			base.Serialize(bw);
			// The enum is stored as its int value, so renumbering DoorOpenCond members changes how
			// existing data is read back.
			bw.Write((int)eConditionType);
			DataUtil.Write(bw, sConditionParam);
			// Progress values are 8-byte longs and must be read back with ReadInt64.
			bw.Write(progress);
			bw.Write(progressMax);
			bw.Write(progressLimitTime);
			bw.Write(isFinish);
			bw.Write(failed);
		}
		
		public override void Deserialize(BinaryReader br) {
			base.Deserialize(br);
			eConditionType = (DoorOpenCond)br.ReadInt32();
			sConditionParam = DataUtil.ReadString(br);
			progress = br.ReadInt64();
			progressMax = br.ReadInt64();
			progressLimitTime = br.ReadInt32();
			isFinish = br.ReadBoolean();
			failed = br.ReadBoolean();
			this.Deserialize_End();
		}
	}
}
