/*
 * Holds one development level's numbers and a consume string. Fields are serialized in declaration
 * order, with the string written through DataUtil.
 */
using LitJson;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
	public class SkillLevelDevelop : DataStructure
    {
		[PartialSectionAttribute("Serialize")]
		public int level;
		[PartialSectionAttribute("Serialize")]
		public int s_percent;
		[PartialSectionAttribute("Serialize")]
		public int s_value;
		[PartialSectionAttribute("Serialize")]
		public string s_consume;
		[PartialSectionAttribute("Serialize")]
		public int s_fightScore;

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			bw.Write(level);
			bw.Write(s_percent);
			bw.Write(s_value);
			DataUtil.Write(bw, s_consume);
			bw.Write(s_fightScore);
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);
			level = br.ReadInt32();
			s_percent = br.ReadInt32();
			s_value = br.ReadInt32();
			s_consume = DataUtil.ReadString(br);
			s_fightScore = br.ReadInt32();
			Deserialize_End();
		}

		public int GetGold()
		{
			// Parses s_consume again on every call and returns the count of the first item whose
			// ID equals ItemDefine.g_Item_JB_ID, or 0 when there is no such item.
			List<ItemDataClass> listItem = ItemDataClass.ParseReward(s_consume);
			foreach (ItemDataClass dataClass in listItem)
			{
				if (dataClass.id == ItemDefine.g_Item_JB_ID)
				{
					return dataClass.count;
				}
			}
			return 0;
		}
	}
}
