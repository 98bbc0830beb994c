/*
 * Keeps the list of video tags and streams it as a count, or -1 when the list is null, followed by
 * a presence flag and the bytes for each tag. It also finds the text for a given result and pair
 * of hero counts.
 */
using System.IO;
using System.Collections.Generic;

namespace GameData
{
    public class VideoTagLanguage : DataStructure
    {
        #region Serialize
        [PartialSection("Serialize")]
        public List<VideoTag> lstVideoTags = new List<VideoTag>();	//视频配置标签
        #endregion

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            if(lstVideoTags != null)
            {
                bw.Write(lstVideoTags.Count);
                for(int i = 0; i < lstVideoTags.Count; ++i)
                {
                    if(lstVideoTags[i] != null)
                    {
                        bw.Write(true);
                        lstVideoTags[i].Serialize(bw);
                    }
                    else
                    {
                        bw.Write(false);
                    }
                }
            }
            else
            {
                bw.Write(-1);
            }
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            int nCount = br.ReadInt32();
            // On -1 the existing list is kept, which on a fresh instance is the empty one from the
            // initializer.
            if(nCount != -1)
            {
                lstVideoTags = new List<VideoTag>();
                VideoTag tag = null;
                for(int i = 0; i < nCount; ++i)
                {
                    // Tags written as null are read back as null entries at the same positions.
                    tag = null;
                    if (br.ReadBoolean())
                    {
                        tag = new VideoTag();
                        tag.Deserialize(br);
                    }
                    lstVideoTags.Add(tag);
                }
            }
            Deserialize_End();
        }

        public void Clear()
        {
            lstVideoTags.Clear();
        }

        /// <summary>
        /// Scans in list order and returns the first tag whose three values all match, so an
        /// earlier duplicate hides later ones. No match gives an empty string. Example: tags
        /// (1,3,0,"a") and (1,3,0,"b") give "a" for (1,3,0).
        /// </summary>
        public string GetVideoTag(int result, int self_alive_hero_num, int enemy_alive_hero_num)
        {
            for (int i = 0; i < lstVideoTags.Count; ++i)
            {
                if (lstVideoTags[i].result == result &&
                    lstVideoTags[i].self_alive_hero_num == self_alive_hero_num &&
                    lstVideoTags[i].enemy_alive_hero_num == enemy_alive_hero_num)
                    return lstVideoTags[i].desc;
            }
            return "";
        }
    }
}
