/*
 * Pairs a missile template ID with an integer value. Serialize writes both as Int32s after the
 * base data, Deserialize reads them back in the same order, and AddDrop sets the two fields
 * together.
 */
using System.IO;

namespace GameData
{
    public class SMissileLaunchPropGroup : DataStructure
    {
		[PartialSectionAttribute("Serialize")]
		public int nMissileTplID;
		[PartialSectionAttribute("Serialize")]
		public int fProp;
        public override void Serialize(BinaryWriter bw)
            {
                base.Serialize(bw);
                bw.Write(nMissileTplID);
                bw.Write(fProp);
            }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nMissileTplID = br.ReadInt32();
            fProp = br.ReadInt32();
            Deserialize_End();
        }

        public void AddDrop(int missileTplID, int Prop)
		{
			nMissileTplID = missileTplID;
			fProp = Prop;
		}
	}
}
