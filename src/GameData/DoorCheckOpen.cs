/*
 * Holds a door-opening check as four integers: a check type, a monster ID, a rudder value and a
 * count of players. Overwrite copies all four, and Serialize and Deserialize write and read them
 * in the same order after the base class data.
 */
using System.IO;
namespace GameData
{
    public class DoorCheckOpen:DataStructure
    {
		[PartialSection("Serialize")]
		public int CheckType;
		[PartialSection("Serialize")]
		public int MonsterId;
		[PartialSection("Serialize")]
		public int RudderValue;
		[PartialSection("Serialize")]
		public int PlayerOnCount;

		public virtual void Overwrite(DoorCheckOpen other)
		{
            ///<summary>
            /// 已经是继承数据则不能往下继承， 程序返回
            ///</summary>  
            if(HasOverwrite(this))return;

			CheckType = other.CheckType;
			MonsterId = other.MonsterId;
			RudderValue = other.RudderValue;
			PlayerOnCount = other.PlayerOnCount;
			Overwrite_Custom(other);
		}public override void Serialize(BinaryWriter bw)
		{
            base.Serialize(bw);
 			// This order must match Deserialize exactly, because the stream carries no field
 			// names.
 			bw.Write(CheckType);
			bw.Write(MonsterId);
			bw.Write(RudderValue);
			bw.Write(PlayerOnCount);
		}

		public override void Deserialize(BinaryReader br)
		{
            base.Deserialize(br);
 			CheckType = br.ReadInt32();
			MonsterId = br.ReadInt32();
			RudderValue = br.ReadInt32();
			PlayerOnCount = br.ReadInt32();
            Deserialize_End();
		} 

		public DoorCheckOpen()
		{
			
		}
    }
}
