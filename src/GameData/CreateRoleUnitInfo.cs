/*
 * Holds one role-creation choice (template ID, name, description, sort ID and icon) and
 * round-trips it through a binary stream after the base class's data.
 */
using System.IO;

namespace GameData
{
    public class CreateRoleUnitInfo : DataStructure
    {
        [PartialSection("Serialize")]
        public int tempId;
        [PartialSection("Serialize")]
        public string name;
        [PartialSection("Serialize")]
        public string desc;
        [PartialSection("Serialize")]
        public int sortID;
        [PartialSection("Serialize")]
        public string icon;

        /// <summary>
        /// Ints and DataUtil-written strings alternate here, so Deserialize must read them in
        /// exactly this order.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(tempId);
            DataUtil.Write(bw, name);
            DataUtil.Write(bw, desc);
            bw.Write(sortID);
            DataUtil.Write(bw, icon);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            tempId = br.ReadInt32();
            name = DataUtil.ReadString(br);
            desc = DataUtil.ReadString(br);
            sortID = br.ReadInt32();
            icon = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
