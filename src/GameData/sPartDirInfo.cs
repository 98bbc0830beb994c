/*
 * Pairs a part ID with a part name, written as an Int32 then a string and read back in the same
 * order.
 */
using System.IO;

namespace GameData
{
    public class sPartDirInfo : DataStructure
    {
		[PartialSectionAttribute("Serialize")]
		public int nPartID;
		[PartialSectionAttribute("Serialize")]
		public string strPartName;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
			bw.Write(nPartID);
			DataUtil.Write(bw, strPartName);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
			nPartID = br.ReadInt32();
			strPartName = DataUtil.ReadString(br);
			Deserialize_End();
        }

        /// <summary>
        /// Each get builds a new instance with ID 0 and an empty name instead of null.
        /// </summary>
        public static sPartDirInfo Clear
		{
			get
			{
				sPartDirInfo hInfo = new sPartDirInfo();
				hInfo.nPartID = 0;
				hInfo.strPartName = "";
				return hInfo;
			}
		}
	}
}
