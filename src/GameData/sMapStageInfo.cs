/*
 * Holds a stage ID with a UI key, a name and tip text, serialized as an Int32 followed by three
 * strings in that order.
 */
using System.IO;

namespace GameData
{
    public class sMapStageInfo : DataStructure
    {
		[PartialSectionAttribute("Serialize")]
		public int nStageID;
		[PartialSectionAttribute("Serialize")]
		public string uiKey;
		[PartialSectionAttribute("Serialize")]
		public string name;
		[PartialSectionAttribute("Serialize")]
		public string tipdes;

		public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
			bw.Write(nStageID);
			DataUtil.Write(bw, uiKey);
			DataUtil.Write(bw, name);
			DataUtil.Write(bw, tipdes);
		}

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
			nStageID = br.ReadInt32();
			uiKey = DataUtil.ReadString(br);
			name = DataUtil.ReadString(br);
			tipdes = DataUtil.ReadString(br);
			Deserialize_End();
		}


		/// <summary>
		/// Each get returns a new instance with ID 0 and empty strings instead of nulls, so
		/// changing it does not affect other callers.
		/// </summary>
		public static sMapStageInfo Clear
		{
			get
			{
				sMapStageInfo hInfo = new sMapStageInfo();
				hInfo.nStageID = 0;
				hInfo.uiKey = "";
				hInfo.name = "";
				hInfo.tipdes = "";
				return hInfo;
			}
		}

	}
}
