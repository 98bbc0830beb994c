/*
 * Stores a delegated task record and round-trips it through a binary stream: a copy id, three
 * prize pairs, buddy limits, a special buddy, ratio and box, and a list of time/VIP pairs.
 * Serialize and Deserialize must visit the fields in the same order after the base fields. Each
 * nullable object is preceded by a bool presence flag. The list is preceded by a count, where -1
 * marks a null list.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GameData {
	public class DelegateTaskTemplate: DataStructure {
		[PartialSection("Serialize")]
		public int nCopyID = 0;
		[PartialSection("Serialize")]
		public DoubleIntClass firstPrize = new DoubleIntClass();
		[PartialSection("Serialize")]
		public DoubleIntClass secondPrize = new DoubleIntClass();
		[PartialSection("Serialize")]
		public DoubleIntClass thirdPrize= new DoubleIntClass();
		[PartialSection("Serialize")]
		public int nMaxBuddyCount = 0;
		[PartialSection("Serialize")]
		public int nSpecialBuddyID = 0;
		[PartialSection("Serialize")]
		public float fSpecialBuddyRatio = 0.0f;
		[PartialSection("Serialize")]
		public int nSpecialBoxID = 0;
		[PartialSection("Serialize")]
		public List<DoubleIntClass> time_vip_list = new List<DoubleIntClass>();


		public override void Serialize(BinaryWriter bw) {
			base.Serialize(bw);
			bw.Write(nCopyID);
			// Each prize is framed by a presence flag so a null prize survives the round trip;
			// dropping the flag on one side would shift every later field.
			if (firstPrize != null)
			{
				bw.Write(true);
				firstPrize.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			if (secondPrize != null)
			{
				bw.Write(true);
				secondPrize.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			if (thirdPrize != null)
			{
				bw.Write(true);
				thirdPrize.Serialize(bw);
			}
			else
			{
				bw.Write(false);
			}
			bw.Write(nMaxBuddyCount);
			bw.Write(nSpecialBuddyID);
			bw.Write(fSpecialBuddyRatio);
			bw.Write(nSpecialBoxID);
			// A null list is written as count -1, which differs from an empty list: that writes 0
			// and no entries.
			if (time_vip_list != null)
			{
				bw.Write(time_vip_list.Count);
				for (int i = 0; i < time_vip_list.Count; i++)
				{
					if (time_vip_list[i] != null)
					{
						bw.Write(true);
						time_vip_list[i].Serialize(bw);
					}
					else
					{
						bw.Write(false);
					}
				}
			}else
			{
				bw.Write(-1);
			}
		}

		public override void Deserialize(BinaryReader br) {
			base.Deserialize(br);
			nCopyID = br.ReadInt32();
			// On a false flag the prize is not assigned, so it keeps whatever value it already
			// held, which on a fresh object is the initializer's empty instance.
			if (br.ReadBoolean())
			{
				firstPrize= new DoubleIntClass();
				firstPrize.Deserialize(br);
			}
			if (br.ReadBoolean())
			{
				secondPrize= new DoubleIntClass();
				secondPrize.Deserialize(br);
			}
			if (br.ReadBoolean())
			{
				thirdPrize= new DoubleIntClass();
				thirdPrize.Deserialize(br);
			}
			nMaxBuddyCount = br.ReadInt32();
			nSpecialBuddyID = br.ReadInt32();
			fSpecialBuddyRatio = br.ReadSingle();
			nSpecialBoxID = br.ReadInt32();
			int count_time_vip_list = br.ReadInt32();
			if (count_time_vip_list != -1)
			{
				time_vip_list = new List<DoubleIntClass>();
				for (int i = 0; i < count_time_vip_list; i++)
				{
					// An entry whose flag is false is added as null, so the list length and
					// positions match what was written.
					DoubleIntClass temp_time_vip_list = null;
					if (br.ReadBoolean())
					{
						temp_time_vip_list = new DoubleIntClass();
						temp_time_vip_list.Deserialize(br);
					}
					time_vip_list.Add(temp_time_vip_list);
				}
			}
			this.Deserialize_End();
		}
	}
}
