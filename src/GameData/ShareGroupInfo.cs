/*
 * Holds a group ID with a picture path and picture index, built from a semicolon-separated string
 * or read from a binary stream. Group ID, path and index are written and read in that order after
 * the base data.
 */
using System;
using System.IO;

namespace GameData
{
    /// <summary>
    /// 关于【分享】一次设计的表格数据
    /// </summary>
    public class ShareGroupInfo : DataStructure
    {
        [PartialSectionAttribute("Serialize")]
        public int groupID = 0;
        [PartialSectionAttribute("Serialize")]
        public string picturePath = null;
        [PartialSectionAttribute("Serialize")]
        public int pictureIndex = 0;

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
            bw.Write(this.groupID);
            DataUtil.Write(bw, this.picturePath);
            bw.Write(this.pictureIndex);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            this.groupID = br.ReadInt32();
            this.picturePath = DataUtil.ReadString(br);
            this.pictureIndex = br.ReadInt32();
            Deserialize_End();
        }

        public ShareGroupInfo()
        { }

        public ShareGroupInfo(int groupID, string str)
        {
            this.groupID = groupID;
            // Example: " pic;3 " trims to "pic;3", giving path pic and index 3. A string with no
            // semicolon leaves the index 0, text after a second semicolon is ignored, and a
            // non-integer index makes int.Parse throw.
            string[] parts = str.Trim().Split(';');
            this.picturePath = parts[0];
            if (parts.Length > 1)
            {
                this.pictureIndex = int.Parse(parts[1]);
            }
        }
    }
}
