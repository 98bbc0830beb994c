/*
 * Holds how a buff's stack count is added or reduced, by how much, and whether the buff ends when
 * no count is left. It copies these from another instance and writes them as an Int32, one byte
 * and a bool, in that order.
 */
using System;
using System.IO;

namespace GameData
{
	public partial class BuffReduceAddParam : DataStructure
	{
		[PartialSection("Serialize")]
		// buff叠加或者消失
		public BuffReduceAddType buffReduceAddType;
		[PartialSection("Serialize")]
		// buff叠加或者消失 的Count
		public byte byteBuffReduceAddCount = 0;
		[PartialSection("Serialize")]
		// 消失的时候如果无count就自动结束
		public bool bAutoEndWhileNoCount = false;

		public virtual void Overwrite(BuffReduceAddParam other)
		{
			if (HasOverwrite(this))
				return;
			buffReduceAddType              = other.buffReduceAddType              ;
			byteBuffReduceAddCount         = other.byteBuffReduceAddCount         ;
			bAutoEndWhileNoCount           = other.bAutoEndWhileNoCount           ;
			Overwrite_Custom(other);
		}
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write((System.Int32)buffReduceAddType);

			// Written as a single byte, so the count ranges from 0 to 255, and Deserialize must
			// read it back with ReadByte.
			bw.Write(byteBuffReduceAddCount);

			bw.Write(bAutoEndWhileNoCount);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			buffReduceAddType = (BuffReduceAddType)(br.ReadInt32());

			byteBuffReduceAddCount = br.ReadByte();

			bAutoEndWhileNoCount = br.ReadBoolean();

		    Deserialize_End();
		}

		public BuffReduceAddParam()
		{
			buffReduceAddType = BuffReduceAddType.none;
			byteBuffReduceAddCount = 0;
			bAutoEndWhileNoCount = false;
		}
	}
}
