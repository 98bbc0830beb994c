/*
 * Holds a list of condition description keys and a show-part number, serialized as a
 * count-prefixed string list followed by one int.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace GameData {
	public class DoorOpenConditionDesc: DataStructure {
		[PartialSection("Serialize")]
		public List<string> sListConditionDescKey;
		
		[PartialSection("Serialize")]
		public int nShowPart = 0;
		
		
		public override void Serialize(BinaryWriter bw) {
			base.Serialize(bw);
			// A null list writes -1 and reads back as null; an empty list writes 0 and reads back
			// as an empty list.
			if (sListConditionDescKey != null)
			{
				bw.Write(sListConditionDescKey.Count);
				for (int i = 0; i < sListConditionDescKey.Count; i++)
				{
					DataUtil.Write(bw, sListConditionDescKey[i]);
				}
			}else
			{
				bw.Write(-1);
			}
			bw.Write(nShowPart);
		}
		
		public override void Deserialize(BinaryReader br) {
			base.Deserialize(br);
			int count_sListConditionDescKey = br.ReadInt32();
			if (count_sListConditionDescKey != -1)
			{
				sListConditionDescKey = new List<string>();
				for (int i = 0; i < count_sListConditionDescKey; i++)
				{
					string temp_sListConditionDescKey = DataUtil.ReadString(br);
					sListConditionDescKey.Add(temp_sListConditionDescKey);
				}
			}
			// nShowPart comes after the list, so it is read correctly only if every list string
			// was consumed first.
			nShowPart = br.ReadInt32();
			this.Deserialize_End();
		}
	}
}
