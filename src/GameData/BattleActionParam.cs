/*
 * Describes one battle action as a type plus four integer parameters. Values come either from a
 * comma-separated string through Parse or from a binary stream through Deserialize, which reads
 * the five Int32 values in the order Serialize writes them after the base data. Overwrite copies
 * all five from another instance, and VerifyOverwrite compares them to report each mismatch.
 */
using System;
using System.IO;

namespace GameData
{
	public partial class BattleActionParam : DataStructure
	{
		[PartialSection("Serialize")]
        public LSBattleActionDefine actionType = 0;
		[PartialSection("Serialize")]
		/// <summary>
        /// 整形参数1
        /// </summary>
        public int   intParam1 = 0;
		[PartialSection("Serialize")]
		/// <summary>
        /// 整形参数2
        /// </summary>
        public int   intParam2 = 0;
		[PartialSection("Serialize")]
		/// <summary>
        /// 整形参数3
        /// </summary>
        public int   intParam3 = 0;
		[PartialSection("Serialize")]
		/// <summary>
        /// 整形参数4
        /// </summary>
        public int   intParam4 = 0;


		public virtual void Overwrite(BattleActionParam other)
		{
			if (HasOverwrite(this))
				return;

			actionType                     = other.actionType                     ;
			intParam1                      = other.intParam1                      ;
			intParam2                      = other.intParam2                      ;
			intParam3                      = other.intParam3                      ;
			intParam4                      = other.intParam4                      ;
			Overwrite_Custom(other);
		}
		
		/// <summary>
		/// Checks every field on its own and does not stop at the first difference, and equal
		/// fields push nothing. For example, path "root" with intParam2 of 5 here and 7 in other
		/// pushes key "root-intParam2" with "5" and "7". Base-class fields are not compared.
		/// </summary>
		public virtual void VerifyOverwrite(string path, BattleActionParam other)
		{
            if(actionType                     != other.actionType                    ) {OverwriteManager.PushErrorOverwrite($"{path}-actionType", actionType                    .ToString(), other.actionType                    .ToString() );}
            if(intParam1                      != other.intParam1                     ) {OverwriteManager.PushErrorOverwrite($"{path}-intParam1", intParam1                     .ToString(), other.intParam1                     .ToString() );}
            if(intParam2                      != other.intParam2                     ) {OverwriteManager.PushErrorOverwrite($"{path}-intParam2", intParam2                     .ToString(), other.intParam2                     .ToString() );}
            if(intParam3                      != other.intParam3                     ) {OverwriteManager.PushErrorOverwrite($"{path}-intParam3", intParam3                     .ToString(), other.intParam3                     .ToString() );}
            if(intParam4                      != other.intParam4                     ) {OverwriteManager.PushErrorOverwrite($"{path}-intParam4", intParam4                     .ToString(), other.intParam4                     .ToString() );}
		}
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write((System.Int32)actionType);

			bw.Write(this.intParam1);

			bw.Write(this.intParam2);

			bw.Write(this.intParam3);

			bw.Write(this.intParam4);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			actionType = (LSBattleActionDefine)br.ReadInt32();
			
			this.intParam1 = br.ReadInt32();
			
			this.intParam2 = br.ReadInt32();
			
			this.intParam3 = br.ReadInt32();
			
			this.intParam4 = br.ReadInt32();

		    Deserialize_End();
		}
		
		public virtual void Parse(string str)
		{
			// Fills fields by position and leaves any field with no matching piece unchanged.
			// "3,10,20" sets actionType to 3, intParam1 to 10 and intParam2 to 20, while intParam3
			// and intParam4 keep their previous values. Pieces after the fifth are ignored. An
			// empty piece, as in "3,,5", or an empty string makes int.Parse throw FormatException.
			System.String[] vv = str.Split(',');
			if(vv.Length > 0)	//紧凑数值
				this.actionType = (LSBattleActionDefine)int.Parse(vv[0]);
			if(vv.Length >1)	//紧凑数值
				this.intParam1 = int.Parse(vv[1]);
			if(vv.Length >2)	//紧凑数值
				this.intParam2 = int.Parse(vv[2]);
			if(vv.Length >3)	//紧凑数值
				this.intParam3 = int.Parse(vv[3]);
			if(vv.Length >4)	//紧凑数值
				this.intParam4 = int.Parse(vv[4]);
		}
	}
}
