/*
 * Writes and reads one hero star record as a binary stream: the base fields first, then id,
 * bigStar, the heroAttr map, the consume list and describe. Deserialize must read in exactly the
 * order Serialize writes, since nothing in the stream marks where one field ends.
 */
using System.Collections.Generic;
using System.IO;
using System;
using GFramework;

namespace GameData
{
	public class HeroStar : DataStructure
	{
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(id);
			bw.Write(bigStar);
			// A null map is written as count -1 in place of a count, and Deserialize then keeps
			// the field's existing value.
			if (heroAttr != null)
			{
				bw.Write(heroAttr.Count);
				// Each entry is two Int32s, key then value, so a map holding 5→10 writes 1, 5, 10.
				foreach(KeyValuePair<int, int> pair in heroAttr)
				{
					bw.Write(pair.Key);
					bw.Write(pair.Value);
				}
			}
			else
			{
				bw.Write(-1);
			}
			if (consume != null)
			{
				bw.Write(consume.Count);
				for (int i = 0; i < consume.Count; i++)
				{
					bw.Write(consume[i].Key);
					bw.Write(consume[i].Value);
				}
			}
			else
			{
				bw.Write(-1);
			}
			DataUtil.Write(bw, describe);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			id = br.ReadInt32();
			bigStar = br.ReadInt32();
			var heroAttrNum = br.ReadInt32();
			if (heroAttrNum != -1)
			{
				heroAttr = new Dictionary<int, int>(heroAttrNum);
				for (int i = 0; i < heroAttrNum; i++)
				{
					var temp_key = br.ReadInt32();
					var temp_value = br.ReadInt32();
					// Add throws if the stream repeats a key.
					heroAttr.Add(temp_key, temp_value);
				}
			}
			var consumeNum = br.ReadInt32();
			if (consumeNum != -1)
			{
				consume = new List<KeyValuePair<int, int>>();
				for (int i = 0; i < consumeNum; i++)
				{
					KeyValuePair<int, int> temp_value;
					var item_id = br.ReadInt32();
					var item_count = br.ReadInt32();
					temp_value = new KeyValuePair<int, int>(item_id, item_count);
					consume.Add(temp_value);
				}
			}
			describe = DataUtil.ReadString(br);
			// Runs only after every field has been read.
			Deserialize_End();
		}

		[PartialSectionAttribute("Serialize")]
		public int id;
		[PartialSectionAttribute("Serialize")]
		public int bigStar;
		[PartialSectionAttribute("Serialize")]
		public Dictionary<int, int> heroAttr = new Dictionary<int, int>();
		[PartialSectionAttribute("Serialize")]
		public List<KeyValuePair<int, int>> consume = new List<KeyValuePair<int, int>>();
		[PartialSectionAttribute("Serialize")]
		public string describe;
	}
}
