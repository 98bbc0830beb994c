/*
 * Holds an id, a type code and a string value. They are written after the base data as two 4-byte
 * ints and a string, and read back in the same order before Deserialize_End.
 */
using System.IO;

namespace GameData
{
    public class VersionParam : DataStructure
    {
        #region Serialize
        [PartialSection("Serialize")]
        public int id;
        [PartialSection("Serialize")]
        public int type;
        [PartialSection("Serialize")]
        public string value;
        #endregion
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            bw.Write(id);
			bw.Write(type);
			DataUtil.Write(bw, value);
        }
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            id = br.ReadInt32();
            type = br.ReadInt32();
            value = DataUtil.ReadString(br);
            Deserialize_End();
        }

    }
}
