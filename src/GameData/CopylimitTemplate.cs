/*
 * A binary-serialized copy limit record holding an ID, a limit type, a limit parameter and two
 * description strings.
 */
using System.IO;

namespace GameData
{
    public class CopylimitTemplate : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int nCopyId;
        [PartialSectionAttribute("Serialize")]
        public int nlimitType;
        [PartialSectionAttribute("Serialize")]
        public int nlimitParam;
        [PartialSectionAttribute("Serialize")]
        public string slimitDesc;
        [PartialSectionAttribute("Serialize")]
        public string sDialogDesc;

        /// <summary>
        /// After the base fields, the write order must match Deserialize exactly, with integers
        /// written directly and strings through DataUtil. Adding a field means placing it at the
        /// same position in both methods.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nCopyId);
            bw.Write(nlimitType);
            bw.Write(nlimitParam);
            DataUtil.Write(bw, slimitDesc);
            DataUtil.Write(bw, sDialogDesc);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            nCopyId = br.ReadInt32();
            nlimitType = br.ReadInt32();
            nlimitParam = br.ReadInt32();
            slimitDesc = DataUtil.ReadString(br);
            sDialogDesc = DataUtil.ReadString(br);
            // Runs only after every field has been assigned.
            Deserialize_End();
        }
    }
}
