/*
 * CopyTipsTemplate is a binary-serialized stage prompt record with IDs, a prompt type, an icon and
 * dialog text. WaitOpenDoor is a plain pair of a door ID and a frame count with no serialization.
 */
using System.IO;
using Tableload;

namespace GameData
{
    public class CopyTipsTemplate : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int nStageId;
        [PartialSectionAttribute("Serialize")]
        public string sPromptName;
        [PartialSectionAttribute("Serialize")]
        public int nPromptType;
        [PartialSectionAttribute("Serialize")]
        public int nPromptTargetID;
        [PartialSectionAttribute("Serialize")]
        public string sPromptDesc;
        [PartialSectionAttribute("Serialize")]
        public string sAtlasName;
        [PartialSectionAttribute("Serialize")]
        public string sIcon;
        [PartialSectionAttribute("Serialize")]
        public string sDialogTitle;
        [PartialSectionAttribute("Serialize")]
        public string sDialogDesc;
        [PartialSectionAttribute("Serialize")]
        public string sLockedReason;

        /// <summary>
        /// Writes the base fields first, then each field in the exact order Deserialize reads them.
        /// Moving one field on either side shifts every field after it.
        /// </summary>
        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(nStageId);
            DataUtil.Write(bw, sPromptName);
            bw.Write(nPromptType);
            bw.Write(nPromptTargetID);
            DataUtil.Write(bw, sPromptDesc);
            DataUtil.Write(bw, sAtlasName);
            DataUtil.Write(bw, sIcon);
            DataUtil.Write(bw, sDialogTitle);
            DataUtil.Write(bw, sDialogDesc);
            DataUtil.Write(bw, sLockedReason);
        }

        public override void Deserialize(BinaryReader br)
        {
            // Mirrors Serialize. A stream written with a different field order or count misreads
            // every later field.
            base.Deserialize(br);
            nStageId = br.ReadInt32();
            sPromptName = DataUtil.ReadString(br);
            nPromptType = br.ReadInt32();
            nPromptTargetID = br.ReadInt32();
            sPromptDesc = DataUtil.ReadString(br);
            sAtlasName = DataUtil.ReadString(br);
            sIcon = DataUtil.ReadString(br);
            sDialogTitle = DataUtil.ReadString(br);
            sDialogDesc = DataUtil.ReadString(br);
            sLockedReason = DataUtil.ReadString(br);
            Deserialize_End();
        }
    }

    /// <summary>
    /// Unlike the template above, this holder is not serialized.
    /// </summary>
    public class WaitOpenDoor
    {
        public int doorId;
        public int waitTimeFrame;
    }
}
