/*
 * Describes a stage: an ID, a type, an index, a birth point vector and a list of sPartDirInfo
 * entries. The entries are serialized inline after the scalar fields.
 */
using System.Collections.Generic;
using System.IO;

namespace GameData
{
    public class sStageInfo : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int nStageID = 0;
		[PartialSectionAttribute("Serialize")]
		public int nType = 0;
		[PartialSectionAttribute("Serialize")]
		public int nIndex = 0;
		[PartialSectionAttribute("Serialize")]
		public LVector3 borthPoint = LVector3.zero;
		[PartialSectionAttribute("Serialize")]
		public List<GameData.sPartDirInfo> listPartInfo = null;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
			bw.Write(nStageID);
			bw.Write(nType);
			bw.Write(nIndex);
			DataUtil.Write(bw, borthPoint);
			// -1 marks a null list, which is kept distinct from a count of 0. Each element carries
			// a presence flag, so null entries survive the round trip.
			if (listPartInfo != null)
			{
				bw.Write(listPartInfo.Count);
				for (int i = 0; i < listPartInfo.Count; ++i)
				{
					if (listPartInfo[i] != null)
					{
						bw.Write(true);
						listPartInfo[i].Serialize(bw);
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
			nStageID = br.ReadInt32();
			nType = br.ReadInt32();
			nIndex = br.ReadInt32();
			borthPoint = DataUtil.ReadVector3(br);
			int listPartInfoLength = br.ReadInt32();
			// On -1 the field is not assigned and keeps its prior value, which is null for a new
			// instance.
			if (listPartInfoLength != -1)
			{
				listPartInfo = new List<sPartDirInfo>();
				for (int i = 0; i < listPartInfoLength; ++i)
				{
					sPartDirInfo dirInfo = null;
					if (br.ReadBoolean())
					{
						dirInfo = new sPartDirInfo();
						dirInfo.Deserialize(br);
					}
					listPartInfo.Add(dirInfo);
				}
			}
			Deserialize_End();
		}
    }
}
