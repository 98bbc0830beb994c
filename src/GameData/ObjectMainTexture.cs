/*
 * Two small records that write their own fields to a binary stream after the base record's data
 * and read them back in the same order.
 */
using System.IO;

namespace GameData
{
    public class ObjectMainTexture : DataStructure
    {
        [PartialSection("Serialize")]
        public string name;

        [PartialSection("Serialize")]
        public string texture;

        /// <summary>
        /// Field order here must match Deserialize exactly, because fields are read back by
        /// position.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, name);
            DataUtil.Write(bw, texture);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);

            name = DataUtil.ReadString(br);
            texture = DataUtil.ReadString(br);

            // Runs only after every field has been read, so it sees the filled values.
            Deserialize_End();
        }
    }
    
    public class SceneObjectShowOrHide : DataStructure
    {
        [PartialSection("Serialize")]
        public string strObjectRes;

        [PartialSection("Serialize")]
        public bool bIsShow;

        public override void Serialize(System.IO.BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, strObjectRes);
            // BinaryWriter stores the bool as one byte, which ReadBoolean in Deserialize reads
            // back.
            bw.Write(bIsShow);
        }

        public override void Deserialize(System.IO.BinaryReader br)
        {
            base.Deserialize(br);

            strObjectRes = DataUtil.ReadString(br);
            bIsShow = br.ReadBoolean();

            Deserialize_End();
        }
    }
}
