/*
 * Holds the action and audio names for one template id, including two string lists, and moves them
 * to and from a binary stream. Each list is written as a count followed by its strings, and a
 * count of -1 marks a null list. The reader follows the writer's order exactly, with the plain
 * strings between the two lists.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
	public class BuddyAct : DataStructure
	{
		[PartialSection("Serialize")]
		public int templateid;
		
		[PartialSection("Serialize")]
		public string strName;

		[PartialSection("Serialize")]
		public List<string> list_randomAct;

		[PartialSection("Serialize")]
		public string strUpLevelAct;

		[PartialSection("Serialize")]
		public string strSwopAct;

		[PartialSection("Serialize")]
		public string strTupoAct;

		[PartialSection("Serialize")]
		public string strSwopAudio;

		[PartialSection("Serialize")]
		public string strFashionAct;

		[PartialSection("Serialize")]
		public string strRecruitAct;

		[PartialSection("Serialize")]
		public List<string> list_randomAudio;
			
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
            bw.Write(templateid);
			DataUtil.Write(bw, strName);
			// Writing -1 for a null list lets the reader tell null apart from an empty list; an
			// empty list writes count 0 and no strings.
			if (list_randomAct != null)
			{
				bw.Write(list_randomAct.Count);
				for (int i = 0; i < list_randomAct.Count; i++)
				{
					DataUtil.Write(bw, list_randomAct[i]);
				}
			}
			else
			{
				bw.Write(-1);
			}
			DataUtil.Write(bw, strUpLevelAct);
			DataUtil.Write(bw, strSwopAct);
			DataUtil.Write(bw, strTupoAct);
			DataUtil.Write(bw, strSwopAudio);
			DataUtil.Write(bw, strFashionAct);
			DataUtil.Write(bw, strRecruitAct);

			if (list_randomAudio != null)
			{
				bw.Write(list_randomAudio.Count);
				for (int i = 0; i < list_randomAudio.Count; i++)
				{
					DataUtil.Write(bw, list_randomAudio[i]);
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
            templateid = br.ReadInt32();
			strName = DataUtil.ReadString(br);
			// Only -1 leaves list_randomAct null; any other count, including 0, creates a list.
			// For example, a count of 2 reads two strings in order.
			int length = br.ReadInt32();
			if (length != -1)
			{
				list_randomAct = new List<string>();
				for (int i = 0; i < length; i++)
				{
					string str = DataUtil.ReadString(br);
					list_randomAct.Add(str);
				}
			}
			strUpLevelAct = DataUtil.ReadString(br);
			strSwopAct = DataUtil.ReadString(br);
			strTupoAct = DataUtil.ReadString(br);
			strSwopAudio = DataUtil.ReadString(br);
			strFashionAct = DataUtil.ReadString(br);
			strRecruitAct = DataUtil.ReadString(br);
			// Same -1 convention as the action list. A null list_randomAudio round-trips as null,
			// and an empty one as an empty list.
			int nLength = br.ReadInt32();
			if (nLength != -1)
			{
				list_randomAudio = new List<string>();
				for (int i = 0; i < nLength; i++)
				{
					string str = DataUtil.ReadString(br);
					list_randomAudio.Add(str);
				}
			}
			Deserialize_End();
		}
	}
}
