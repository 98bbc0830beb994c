/*
 * Growth guide task row: a guide ID, a system ID, a guide name and a list of second-level guide
 * IDs, serialized after the base data in that order.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
	public class GrowthGuideTaskTemplate : DataStructure
	{
		[PartialSection("Serialize")]
		public int nGuideID;

		[PartialSection("Serialize")]
		public int nSystemID;

		[PartialSection("Serialize")]
		public string strGuideName;

		[PartialSection("Serialize")]
		public List<int> listSecondGuideID = new List<int>();

		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);

			bw.Write(nGuideID);
			bw.Write(nSystemID);
			DataUtil.Write(bw, strGuideName);
			// The list is written as a 4-byte count then one int per ID, or as -1 for null; for
			// example, [3, 8] is written as 2, 3, 8. Reading -1 keeps the existing list.
			if (listSecondGuideID != null)
			{
				bw.Write(listSecondGuideID.Count);
				for (int i = 0; i < listSecondGuideID.Count; i++)
				{
					bw.Write(listSecondGuideID[i]);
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
				listSecondGuideID = new List<int>();
				for (int i = 0; i < count; i++)
				{
					int nTemp = br.ReadInt32();
					listSecondGuideID.Add(nTemp);
				}
			}

			Deserialize_End();
		}
	}
}
