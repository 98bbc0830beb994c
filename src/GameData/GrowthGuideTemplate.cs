/*
 * Growth guide with an ID, a system ID, a name and a list of growth path templates. Each path
 * serializes itself in turn inside this record's stream, and Clear resets the guide to its initial
 * values.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameData
{
	public class GrowthGuideTemplate : DataStructure
	{
		[PartialSection("Serialize")]
		public int nGuideID = 0;			// 引导ID

		[PartialSection("Serialize")]
		public int nSystemID = 0;			// 系统ID

		[PartialSection("Serialize")]
		public string strGuideName = string.Empty; // 引导name

		[PartialSection("Serialize")]
		public List<GrowthPathTemplate> growthPathList = new List<GrowthPathTemplate>();

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			bw.Write(nGuideID);
			bw.Write(nSystemID);
			DataUtil.Write(bw, strGuideName);
			if (growthPathList != null)
			{
				bw.Write(growthPathList.Count);
				for (int i = 0; i < growthPathList.Count; i++)
				{
					// Each entry carries a presence flag so that null entries survive the round
					// trip: they are read back as null at the same index.
					if (growthPathList[i] != null)
					{
						bw.Write(true);
						growthPathList[i].Serialize(bw);
					}
					else
					{
						bw.Write(false);
					}
				}
			}
			else
			{
				bw.Write(-1);
			}
		}

		public override void Deserialize(BinaryReader br)
		{
			base.Deserialize(br);

			nGuideID = br.ReadInt32();
			nSystemID = br.ReadInt32();
			strGuideName = DataUtil.ReadString(br);
			int count = br.ReadInt32();
			if (count != -1)
			{
				growthPathList = new List<GrowthPathTemplate>();
				for (int i = 0; i < count; i++)
				{
					GrowthPathTemplate data = null;
					if (br.ReadBoolean())
					{
						data = new GrowthPathTemplate();
						data.Deserialize(br);
					}
					growthPathList.Add(data);
				}
			}

			Deserialize_End();
		}

		public void Clear()
		{
			nGuideID = 0;
			nSystemID = 0;
			strGuideName = string.Empty;
			// The list is emptied in place, so any other holder of the same list also sees it
			// emptied.
			growthPathList.Clear();
		}
	}
}
