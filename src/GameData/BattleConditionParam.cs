using System;
using System.IO;

namespace GameData
{
	/// <summary>
	/// One condition of a BattleConditionActionCell: the condition type, whether it joins the
	/// conditions before it by and (0) or or (1), and its integer parameter.
	/// </summary>
	public class BattleConditionParam : DataStructure
	{
		[PartialSection("Serialize")]
		public LSBattleConditionDefine conditionEventType = 0;
		[PartialSection("Serialize")]
		/// <summary>
        /// 与或：0 与，1 或（默认或）
        /// </summary>
		public int andOr = 1;
		[PartialSection("Serialize")]
		/// <summary>
        /// 整形参数1
        /// </summary>
		public int intParam1 = 0;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write((System.Int32)conditionEventType);

			bw.Write(this.andOr);

			bw.Write(this.intParam1);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);

			conditionEventType = (LSBattleConditionDefine)br.ReadInt32();

			this.andOr = br.ReadInt32();

			this.intParam1 = br.ReadInt32();

			Deserialize_End();
		}

		/// <summary>
		/// Comma-separated "type,p1", for example "5,3000". A missing parameter keeps its value.
		/// </summary>
		public virtual void Parse(string str)
		{
			System.String[] vv = str.Split(',');
			if(vv.Length > 0)
				this.conditionEventType = (LSBattleConditionDefine)int.Parse(vv[0]);
			if(vv.Length >1)
				this.intParam1 = int.Parse(vv[1]);
		}
	}
}
