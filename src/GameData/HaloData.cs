/*
 * Halo data holding a single asset ID string, written and read after the base data.
 */
using System.IO;

namespace GameData
{
    public class HaloData : DataStructure
    {
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        [PartialSection("Serialize")]
        public string strAssetID = "";

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, strAssetID);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            strAssetID = DataUtil.ReadString(br);

            Deserialize_End();
        }
    }
}
