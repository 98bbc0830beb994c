/*
 * Game event text entry: a type, a description, a voice name and a duration. Three strings are
 * written after the base data, followed by a 4-byte float, and they are read back in that order.
 */
using System.IO;

namespace GameData
{
    public class Mobalanguage_GameEvent : DataStructure
    {
        [PartialSection("Serialize")]
        public string type;
        [PartialSection("Serialize")]
        public string desc;
        [PartialSection("Serialize")]
        public string voice;
        [PartialSection("Serialize")]
        public float lastTime;


        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);

            DataUtil.Write(bw, type);
            DataUtil.Write(bw, desc);
            DataUtil.Write(bw, voice);
            // Written as a 4-byte single-precision value; reading it with any other width would
            // misalign whatever follows in the stream.
            bw.Write(lastTime);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);

            type = DataUtil.ReadString(br);
            desc = DataUtil.ReadString(br);
            voice = DataUtil.ReadString(br);
            lastTime = br.ReadSingle();

            Deserialize_End();
        }
    }
}
