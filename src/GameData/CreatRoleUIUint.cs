/*
 * Holds one role-creation UI entry, a hero template ID and four strings, written to and read from
 * a binary stream after the base class's data in one fixed order.
 */
using System.IO;

namespace GameData
{
    public class CreatRoleUIUint : DataStructure
    {
        [PartialSection("Serialize")]
        public int nHeroTplID;
        [PartialSection("Serialize")]
        public string strName;
        [PartialSection("Serialize")]
        public string strPoster;
        [PartialSection("Serialize")]
        public string prop;
        [PartialSection("Serialize")]
        public string desc;
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nHeroTplID);
            DataUtil.Write(bw, strName);
            DataUtil.Write(bw, strPoster);
            DataUtil.Write(bw, prop);
            DataUtil.Write(bw, desc);
        }

        /// <summary>
        /// Strings are read back through DataUtil in the same order Serialize wrote them, so
        /// changing one method's order without the other misreads every later field.
        /// </summary>
        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nHeroTplID = br.ReadInt32();
            strName = DataUtil.ReadString(br);
            strPoster = DataUtil.ReadString(br);
            prop = DataUtil.ReadString(br);
            desc = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }
}
